namespace Drarovio.ScanApp.Library
{
    using System;
    using Kofax.Eclipse.Toolkit.Drivers;
    using Kofax.Eclipse.Toolkit.Pages;
    using Kofax.Eclipse.Toolkit.Workflows;

    /// <summary>
    /// Root workflow component of the VirtualReScan sample application.
    /// </summary>
    public class BatchProcessor : Kofax.Eclipse.Toolkit.Workflows.InputSequence
    {
        private SheetHandler m_SheetHandler;

        public BatchProcessor()
        {
            Name = "BatchProcessor";

            //
            // Create child components.
            m_SheetHandler = new SheetHandler();

            Add(new Component[] {
				m_SheetHandler});

            // Every sheet leaving SheetHandler is routed to CompleteSheet, the last step in this
            // workflow.
            m_SheetHandler.Output.Delegate = new InputDelegate(CompleteSheet);
        }

        public SheetHandler SheetHandler
        {
            get
            {
                return m_SheetHandler;
            }
        }

        /// <summary>
        /// Automatically deletes all of the pages in a sheet.
        /// </summary>
        /// <param name="o">The Sheet object passed into this component from its predecessor.</param>
        private void CompleteSheet(object o)
        {
            // A null input is ignored so the sequence keeps running.
            if (o == null)
            {
                return;
            }
            Sheet sheet = (Sheet)o;
            // Frees the sheet's page data once it has been processed, so scanned sheets never
            // build up in the batch.
            sheet.DeleteData();
        }


    }
    //---------------------------------------------------------
}
