/*
 * Contract for a view that starts scans or shows settings and reports completion through
 * callbacks.
 */
namespace Drarovio.ScanApp.Library
{
    using System;

    public interface IViewer
    {
        void StartScan(EventHandler terminateApplicationCallback);
        void ShowSettings(EventHandler interactiveViewerClosedCallback);
    }
}
