using System;
using Drarovio.ScanApp.Library;

namespace Drarovio.ScanApp.ViewerFacade
{
    /// <summary>
    /// The scan application's side of the viewer (016 IViewer): each call opens a Viewer for the
    /// task's parameters and hands it the caller's handler, which the viewer calls when it ends.
    /// </summary>
    public class ViewerAdapter : IViewer
    {
        private ScanTaskParameters m_ScanTaskParameters;

        public ViewerAdapter(ScanTaskParameters scanTaskParameters)
        {
            m_ScanTaskParameters = scanTaskParameters;
        }

        /// <summary>
        /// Scans with the viewer hidden; the document is accepted as soon as the scan ends.
        /// </summary>
        public void StartScan(EventHandler terminateApplicationCallback)
        {
            new Viewer.Viewer().StartScan(m_ScanTaskParameters, terminateApplicationCallback, false);
        }

        /// <summary>
        /// Scans into the thumbnail viewer, where the user accepts or rejects the document.
        /// </summary>
        public void StartScanWithPreview(EventHandler terminateApplicationCallback)
        {
            new Viewer.Viewer().StartScan(m_ScanTaskParameters, terminateApplicationCallback, true);
        }

        public void ShowSettings(EventHandler interactiveViewerClosedCallback)
        {
            new Viewer.Viewer().ShowSettings(m_ScanTaskParameters, interactiveViewerClosedCallback);
        }
    }
}
