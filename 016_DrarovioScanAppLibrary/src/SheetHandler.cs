/*
 * A workflow activity that casts each object arriving on its SheetIn input to a Sheet, passes it
 * to every SheetReady subscriber, and sets its local state to Cancel when the sheet is null.
 */
using System;
using Kofax.Eclipse.Toolkit.Workflows;
using Kofax.Eclipse.Toolkit.Pages;
using Kofax.Eclipse.Toolkit;

namespace Drarovio.ScanApp.Library
{
    public class SheetHandler : InputOutput
    {
        public SheetHandler()
            : base()
        {
            Name = "SheetHandler";
            Input.Delegate = new InputDelegate(HandleSheet);
            Input.Name = "SheetIn";
        }

        public delegate void SheetReadyDelegate(Sheet sheet);
        private SheetReadyDelegate m_SheetDelegate;

        public event SheetReadyDelegate SheetReady
        {
            add
            {
                m_SheetDelegate += value;
            }
            remove
            {
                m_SheetDelegate -= value;
            }
        }

        public void HandleSheet(Object obj)
        {
            // A non-Sheet input throws InvalidCastException here; a null input passes the cast and
            // still reaches subscribers before the Cancel.
            Sheet s = (Sheet)obj;
            if (m_SheetDelegate != null)
                m_SheetDelegate(s);
            if (s==null)
                LocalState = ActivityState.Cancel;
        }
    }
}
