/*
 * Runs one scan at a time through the toolkit's ScanManager and relays its progress to delegates
 * supplied by the caller. ScanBatch or ScanSingleSheet reset the result flags, open a fresh
 * manager with a new temporary image folder, subscribe the private handlers and start a silent
 * scan. That scan's BatchProcessor hands each finished sheet to SheetReadyHandler. Manager events
 * are forwarded to the matching Event* properties, while counters and flags record sheets,
 * cancellation, paper and errors. Teardown happens in the ScanCompleted handler, or right after
 * StartScanSilent returns for a cancelled or unavailable-scanner status, and the flags stay
 * readable afterwards.
 */
namespace Drarovio.ScanApp.Library
{
    using Kofax.Eclipse.Toolkit;
    using System;
    using System.IO;
    using System.Windows.Forms;
    using Drarovio.ScanApp.Utility;

    public class ScanPagesWorker
    {
        /// <summary>
        /// Section name under which the server timeout is read from and saved to the configuration
        /// store.
        /// </summary>
        private const string APP_NAME = "Drarovio.ScanApp.Library";
        private const string CALLER_ID = "DRAROVIOProScan";
        private const string CONFIG_SETTINGS_VRSSERVERTIMEOUT = "DrarovioServerTimeout";
        /// <summary>
        /// Toolkit error code compared against ScanErrorArgs.KerrCode to tell an empty feeder apart
        /// from other scan errors.
        /// </summary>
        private const int KERR_SCANNER_OUT_OF_PAPER = -37;

        #region "  Private Fields  "
        private string                                m_ErrorMsg = string.Empty;
        private ScanManager                           m_ScanManager;
        private DrarovioCmdSettings                        m_DrarovioCommandSettings;
        private string                                m_TempImagePath;
        /// <summary>
        /// Reset to zero by each DoScan and incremented once per SheetAvailable event, so it counts
        /// the sheets of the current scan only.
        /// </summary>
        private int                                   m_NumSheetsScanned;
        /// <summary>
        /// Set by StopScan or a Cancelled status, and read by the reserved and started handlers to
        /// skip or stop work once a cancel is requested.
        /// </summary>
        private bool                                  m_CancelledFlag;
        private bool                                  m_OutOfPaperFlag;
        private bool                                  m_ScannerUnavailable;
        /// <summary>
        /// Cleared in InitializeToolkit rather than with the other flags in DoScan, and set when a
        /// scan error other than out-of-paper arrives.
        /// </summary>
        private bool                                  m_ScanError;
        private EventHandler                          m_EventFindingScanners;
        private EventHandler<ScannerSourceArgs>       m_EventReservingScanner;
        private EventHandler<ScannerSourceArgs>       m_EventScannerReserved;
        private EventHandler<SheetAvailableEventArgs> m_EventSheetAvailable;
        private EventHandler<ScannerSourceArgs> m_EventScanCompleted;
        private EventHandler<ScanErrorArgs> m_OutOfPaper;
        /// <summary>
        /// Receives each sheet that SheetReadyHandler passes on from the batch processor.
        /// </summary>
        private SheetHandler.SheetReadyDelegate m_SheetReady;
        #endregion

        #region "  Constructors  "
        /// <summary>
        /// Leaves the completion callback unset; a subclass can assign one through
        /// EventScanCompleted.
        /// </summary>
        protected ScanPagesWorker()
        { }

        public ScanPagesWorker( EventHandler<ScannerSourceArgs> scanCompletedCallback )
        {
            m_EventScanCompleted = scanCompletedCallback;
        }
        #endregion

        #region "  Private Methods  "
        private void InitializeToolkit()
        {
            // Each initialization picks a new random folder name under the temp directory, so
            // every scan writes its images to a separate folder and TempImagePath changes per
            // scan.
            m_TempImagePath = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );

            ToolkitManager.MessageBoxShowMethod = MessageBox.Show;
            ToolkitManager.ImageFolder = m_TempImagePath;
            ToolkitManager.CallerId = CALLER_ID;
            // The right side runs before the assignment, so the fallback inside
            // SetDrarovioServerTimeout reads whatever timeout the toolkit holds at that moment.
            ToolkitManager.DrarovioServerTimeout = SetDrarovioServerTimeout();

            // A new manager is opened for each scan; UninitializeToolkit closes it and clears the
            // field.
            m_ScanManager = ScanManager.Open();
            ScannerSource.AllowFolderScan = false;

            // Captured here and pushed to the manager in DoScan, after the scanner settings.
            m_DrarovioCommandSettings = AppStartupOptions.Instance.Profile.DrarovioCmdSettings;

            m_ScanError = false;

            // Each handler added here is removed in UninitializeToolkit before Close, so keep the
            // two lists in step when adding events.
            m_ScanManager.ScanCompleted += new EventHandler<ScannerSourceArgs>( m_ScanManager_ScanCompleted );
            m_ScanManager.FindingScanners += new EventHandler( m_ScanManager_FindingScanners );
            m_ScanManager.ReservingScanner += new EventHandler<ScannerSourceArgs>( m_ScanManager_ReservingScanner );
            m_ScanManager.ScannerReserved += new EventHandler<ScannerSourceArgs>( m_ScanManager_ScannerReserved );
            m_ScanManager.SheetAvailable += new EventHandler<SheetAvailableEventArgs>( m_ScanManager_SheetAvailable );
            m_ScanManager.ScanError += new EventHandler<ScanErrorArgs>( m_ScanManager_ScanError );
            m_ScanManager.ScanStarted += new EventHandler<ScannerSourceArgs>( m_ScanManager_ScanStarted );
        }

        /// <summary>
        /// Returns the configured timeout and treats -1 as not set. Example: with no stored value
        /// GetSetting yields -1, so the toolkit's current timeout is taken and saved, and the next
        /// call then reads it from configuration.
        /// </summary>
        private int SetDrarovioServerTimeout()
        {
            int timeout = Configuration.GetSetting( APP_NAME, CONFIG_SETTINGS_VRSSERVERTIMEOUT, -1 );

            if ( timeout == -1 )
            {
                //Use the default
                timeout = ToolkitManager.DrarovioServerTimeout;
                //Save the setting so it can be changed by hand later
                Configuration.SaveSetting( APP_NAME, CONFIG_SETTINGS_VRSSERVERTIMEOUT, timeout );

                return timeout;
            }

            return timeout;
        }


        /// <summary>
        /// Flags are reset before InitializeToolkit so the previous scan's results are cleared
        /// before this one starts; the sheet count is reset after it.
        /// </summary>
        private void DoScan( bool batchMode )
        {
            m_CancelledFlag = false;
            m_OutOfPaperFlag = false;
            m_ScannerUnavailable = false;
            m_ErrorMsg = string.Empty;
            InitializeToolkit();
            m_NumSheetsScanned = 0;
            m_ScanManager.ScannerSettings = AppStartupOptions.Instance.Profile.ScannerSettings;
            m_ScanManager.DrarovioCmdSettings = m_DrarovioCommandSettings;
            // Pins the preferred scanner to the manager's current one.
            m_ScanManager.PreferredScannerName = m_ScanManager.CurrentScanner.Name;
            // Assigned after ScannerSettings so these three actions are the ones in effect for
            // this scan, whatever the profile holds.
            m_ScanManager.ScannerSettings.OutOfPaperAction = ScannerSetting.ErrorAction.Return;
            m_ScanManager.ScannerSettings.PaperJamAction = ScannerSetting.ErrorAction.Return;
            m_ScanManager.ScannerSettings.CoverOpenAction = ScannerSetting.ErrorAction.Return;

            BatchProcessor batchProcessor = new BatchProcessor();

            ScanStatus status;

            // Sheets reach callers through this chain: batch processor, then
            // SheetHandler.SheetReady, then SheetReadyHandler, then EventSheetReady.
            batchProcessor.SheetHandler.SheetReady += new SheetHandler.SheetReadyDelegate( SheetReadyHandler );
            m_ScanManager.ScanProcessor = batchProcessor;
            // batchMode is the only difference between ScanBatch and ScanSingleSheet.
            status = m_ScanManager.StartScanSilent( batchMode );

            // Teardown after a normal finish is left to the ScanCompleted handler; only the
            // early-ending statuses are handled on return.
            ProcessScanStatus( status );
        }

        /// <summary>
        /// Handles the statuses that end a scan early by tearing down the manager and calling the
        /// completion callback itself with null event args, so that callback must accept a null
        /// ScannerSourceArgs. Other statuses take no action here.
        /// </summary>
        private void ProcessScanStatus(ScanStatus scanStatus)
        {
            switch ( scanStatus )
            {
                case ScanStatus.Cancelled:
                    m_CancelledFlag = true;
                    UninitializeToolkit();
                    if ( m_EventScanCompleted != null )
                    {
                        m_EventScanCompleted( this, null );
                    }
                    break;
                // All five statuses are treated alike and reported only through
                // ScannerUnavailable; the specific status is not kept.
                case ScanStatus.ScannerAccessDenied:
                case ScanStatus.ScanSourceNotAvailable:
                case ScanStatus.DrarovioError:
                case ScanStatus.AppNotLicensed:
                case ScanStatus.ScannerTimedOut:
                    m_ScannerUnavailable = true;
                    UninitializeToolkit();
                    if ( m_EventScanCompleted != null )
                    {
                        m_EventScanCompleted(this, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Can be called repeatedly, since after the first call the field is null and the block is
        /// skipped. Removing a freshly created delegate works because delegates with the same
        /// target and method compare equal.
        /// </summary>
        private void UninitializeToolkit()
        {
            if (m_ScanManager != null)
            {
                m_ScanManager.ScanCompleted -= new EventHandler<ScannerSourceArgs>( m_ScanManager_ScanCompleted );
                m_ScanManager.FindingScanners -= new EventHandler( m_ScanManager_FindingScanners );
                m_ScanManager.ReservingScanner -= new EventHandler<ScannerSourceArgs>( m_ScanManager_ReservingScanner );
                m_ScanManager.ScannerReserved -= new EventHandler<ScannerSourceArgs>( m_ScanManager_ScannerReserved );
                m_ScanManager.SheetAvailable -= new EventHandler<SheetAvailableEventArgs>( m_ScanManager_SheetAvailable );
                m_ScanManager.ScanError -= new EventHandler<ScanErrorArgs>( m_ScanManager_ScanError );
                m_ScanManager.ScanStarted -= new EventHandler<ScannerSourceArgs>( m_ScanManager_ScanStarted );

                m_ScanManager.Close();

                // Clearing the field turns StopScan and the ScanStarted handler into no-ops after
                // teardown.
                m_ScanManager = null;
            }
        }
        #endregion

        #region "  Public Properties  "
        /// <summary>
        /// Callers set these delegates before starting a scan. Each one holds a single delegate, so
        /// an assignment replaces the previous one rather than adding to it.
        /// </summary>
        public EventHandler EventFindingScanners
        {
            get { return m_EventFindingScanners; }
            set { m_EventFindingScanners = value; }
        }

        public EventHandler<ScannerSourceArgs> EventReservingScanner
        {
            get { return m_EventReservingScanner; }
            set { m_EventReservingScanner = value; }
        }

        public EventHandler<ScannerSourceArgs> EventScannerReserved
        {
            get { return m_EventScannerReserved; }
            set { m_EventScannerReserved = value; }
        }

        public EventHandler<SheetAvailableEventArgs> EventSheetAvailable
        {
            get { return m_EventSheetAvailable; }
            set { m_EventSheetAvailable = value; }
        }

        public EventHandler<ScannerSourceArgs> EventScanCompleted
        {
            get { return m_EventScanCompleted; }
            set { m_EventScanCompleted = value; }
        }

        public EventHandler<ScanErrorArgs> EventOutOfPaper
        {
            get { return m_OutOfPaper; }
            set { m_OutOfPaper = value; }
        }

        public SheetHandler.SheetReadyDelegate EventSheetReady
        {
            get { return m_SheetReady; }
            set { m_SheetReady = value; }
        }
        #endregion

        #region  "  Event Handlers  "

        #region  "  ScanManager Event Handlers  "

        void m_ScanManager_FindingScanners( object sender, EventArgs e )
        {
            if (m_EventFindingScanners != null)
                m_EventFindingScanners(sender, e);
        }

        void m_ScanManager_ReservingScanner( object sender, ScannerSourceArgs e )
        {
            if (m_EventReservingScanner != null)
                m_EventReservingScanner(sender, e);
        }

        /// <summary>
        /// Skips the profile update and the relay once a cancel has been requested.
        /// </summary>
        void m_ScanManager_ScannerReserved( object sender, ScannerSourceArgs e )
        {
            if (m_CancelledFlag)
                return;
            //Update the DRAROVIO Profile
            m_ScanManager.UpdateDrarovioSettings();

            if (m_EventScannerReserved != null)
                m_EventScannerReserved(sender, e);
        }

        void m_ScanManager_SheetAvailable( object sender, SheetAvailableEventArgs e )
        {
            // The count goes up before the relay, so a subscriber reading NumSheetsScanned already
            // sees this sheet included; for the first sheet it reads 1.
            m_NumSheetsScanned++;
            if ( m_EventSheetAvailable != null )
                m_EventSheetAvailable( sender, e );
        }

        /// <summary>
        /// Teardown runs before the callback, so when the caller reacts the manager is gone but
        /// TempImagePath and the flags remain.
        /// </summary>
        void m_ScanManager_ScanCompleted( object sender, ScannerSourceArgs e )
        {
            UninitializeToolkit();

            if ( m_EventScanCompleted != null )
                m_EventScanCompleted( sender, e );
        }

        void ScannerSource_ScanError( object sender, ScanErrorArgs e )
        {
            if ( m_NumSheetsScanned < 1 && e.KerrCode == KERR_SCANNER_OUT_OF_PAPER )
            {
                m_OutOfPaperFlag = true;
                if (m_OutOfPaper != null)
                    m_OutOfPaper(sender, e);
            }
        }

        /// <summary>
        /// Null sheets are dropped; any other sheet goes straight to EventSheetReady.
        /// </summary>
        public void SheetReadyHandler( Kofax.Eclipse.Toolkit.Pages.Sheet sheet )
        {
            if ( ( m_SheetReady != null ) && ( sheet != null ) )
            {
                m_SheetReady( sheet );
            }
        }

        /// <summary>
        /// Out of paper only raises the flag and relays the event. Any other error sets e.Cancel,
        /// sets ScanError and keeps its message in ErrorMsg.
        /// </summary>
        void m_ScanManager_ScanError( object sender, ScanErrorArgs e )
        {
            if ( e.KerrCode == KERR_SCANNER_OUT_OF_PAPER )
            {
                m_OutOfPaperFlag = true;
                if ( m_OutOfPaper != null )
                {
                    m_OutOfPaper( sender, e );
                }
            }
            else
            {
                e.Cancel = true;
                m_ScanError = true;
                m_ErrorMsg = e.Message;
            }
        }

        void m_ScanManager_ScanStarted( object sender, ScannerSourceArgs ev )
        {
            //If the user clicked close before the scan finished, we stop it here
            if ( m_CancelledFlag && m_ScanManager != null )
            {
                m_ScanManager.StopScan();
            }
        }
        #endregion
        #endregion

        #region  "  Public Methods  "
        public void ScanBatch()
        {
            DoScan(true);
        }

        public void ScanSingleSheet()
        {
            DoScan(false);
        }

        /// <summary>
        /// Does nothing when no scan is open, which includes before the first scan and after
        /// teardown, and ScanCancelledFlag is not set in that case.
        /// </summary>
        public void StopScan()
        {
            if (m_ScanManager != null)
            {
                m_ScanManager.StopScan();
                m_CancelledFlag = true;
            }
        }

        public string TempImagePath
        {
            get { return m_TempImagePath; }
        }

        /// <summary>
        /// Deletes only the folder of the most recent scan, since earlier scans used other random
        /// folders. Before any scan the path is null.
        /// </summary>
        public void DeleteTempImageFiles()
        {
            FileSystem.DirectoryDelete(m_TempImagePath);
        }

        public int NumSheetsScanned
        {
            get { return m_NumSheetsScanned; }
        }

        /// <summary>
        /// These results keep their values until the next ScanBatch or ScanSingleSheet resets them.
        /// </summary>
        public bool ScanCancelledFlag
        {
            get { return m_CancelledFlag; }
        }

        public bool OutOfPaperFlag
        {
            get { return m_OutOfPaperFlag; }
        }

        public bool ScannerUnavailable
        {
            get { return m_ScannerUnavailable; }
        }

        public bool ScanError
        {
            get { return m_ScanError; }
        }

        public string ErrorMsg
        {
            get { return m_ErrorMsg; }
        }
        #endregion
    }
}
