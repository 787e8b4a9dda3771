/*
 * Describes a panel that switches between a collapsed and an expanded height and carries a
 * settable handler for collapse changes.
 */
using System;

namespace Drarovio.ScanApp.Dialog.Controls
{
    interface ICollapsiblePanel
    {
        int CollapsedHeight
        {
            get;
        }
        int ExpandedHeight
        {
            get;
        }
        bool IsCollapsed
        {
            get;
            set;
        }

        EventHandler CollapseChangedHandler
        {
            get;
            set;
        }
    }
}
