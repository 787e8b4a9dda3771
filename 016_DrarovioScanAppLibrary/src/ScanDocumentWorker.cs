/*
 * Runs one scan task from the UI side: it shows a progress popup, validates the profile, builds a
 * ScanPagesWorker wired to this class's handlers and starts either a single-sheet or a batch scan.
 * While the worker reports progress, the handlers update the popup through helpers that marshal
 * onto its thread. Each finished sheet is written beside its image as .results and .pageinfo files
 * and added to the task's document. On completion, the worker's flags decide whether the document
 * is marked cancelled with a message or, optionally, converted and linked. Temp images are then
 * deleted and the task-over callback fires, which HandleException also does for startup failures.
 */
using System;
using System.Windows.Forms;
using Kofax.Eclipse.Toolkit;
using static Kofax.Eclipse.Toolkit.ScannerSetting;
using Drarovio.ScanApp.Library.Properties;
using System.Threading;
using Drarovio.Shared.DataTypes;
using Kofax.Eclipse.Toolkit.DrarovioRequest;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Kofax.Eclipse.Toolkit.Pages;


namespace Drarovio.ScanApp.Library
{
    public class ScanDocumentWorker
    {
        private ScanProgressPopup m_ProgressPopup;
        private EventHandler m_TaskOverHandler;
        private EventHandler m_SheetReady;
        private ScanPagesWorker m_ScanPagesWorker;
        private ScanTaskParameters m_ScanTaskParameters;
        /// <summary>
        /// When true, a successful scan converts the document straight away inside
        /// ScanCompletedHandler.
        /// </summary>
        private bool m_AutomaticallyAcceptDocument;
        private readonly Form m_ownerForm;
        private EventHandler<SheetAvailableEventArgs> m_NewSheetAvailable;

        private delegate void CloseProgressBarThreadSafeDelegate();

        public ScanDocumentWorker(ScanTaskParameters scanTaskParameters, 
                                    EventHandler taskOverHandler, 
                                    bool automaticallyAcceptDocument,
                                    Form ownerForm)
        {
            m_ProgressPopup = new ScanProgressPopup(new EventHandler(CancelledEventHandler));
            ToolkitManager.CurrentControl = m_ProgressPopup;
            
            if (ownerForm != null)
            {
                m_ProgressPopup.Owner = ownerForm;
            }
            m_ownerForm = ownerForm;
            Application.DoEvents();

            SetProgressStatusThreadSafe(Resources.UIStrings_INITIALIZING);
            m_ScanTaskParameters = scanTaskParameters;
            m_TaskOverHandler = taskOverHandler;
            m_AutomaticallyAcceptDocument = automaticallyAcceptDocument;
        }

        private void CancelledEventHandler(object sender, EventArgs e)
        {
            // Triggered by the popup's cancel button; the outcome is decided later by the
            // completion handler from the worker's flags.
            m_ScanPagesWorker.StopScan();
        }

        private void ScanCompletedHandler(object sender, ScannerSourceArgs e)
        {
            m_ScanPagesWorker.EventScanCompleted -= new EventHandler<ScannerSourceArgs>(ScanCompletedHandler);

            string msg = string.Empty;

            //Every one of these means a document will not be created
            if (m_ScanPagesWorker.ScanCancelledFlag
                || m_ScanPagesWorker.ScannerUnavailable
                || (m_ScanPagesWorker.OutOfPaperFlag
                        && m_ScanPagesWorker.NumSheetsScanned < 1)
                || m_ScanPagesWorker.ScanError)
            {
                // Messages follow this priority: cancellation, unavailable scanner, out of paper,
                // then the worker's error text. Out of paper counts as a failure only when no
                // sheet was scanned; running out after one or more sheets falls through to the
                // success branch.
                if (m_ScanPagesWorker.ScanCancelledFlag)
                {
                    msg = Resources.UIStrings_CANCELED_BY_USER;
                }
                else if (m_ScanPagesWorker.ScannerUnavailable)
                {
                    msg = Resources.UIStrings_SCANNER_IS_UNAVAILABLE;
                }
                else if (m_ScanPagesWorker.OutOfPaperFlag)
                {
                    msg = Resources.UIStrings_OUT_OF_PAPER_CANCELED;
                }
                else if (m_ScanPagesWorker.ScanError)
                {
                    msg = m_ScanPagesWorker.ErrorMsg;
                }

                HideProgressBarThreadSafe();
                // The document is marked cancelled with the same text the message box shows.
                ScanTaskParameters.Document.MarkScanAsCancelled(msg);
                ShowMessageBoxThreadSafe(msg);
            }
            else if (m_ScanPagesWorker.NumSheetsScanned > 0)
            {
                // The popup offers no cancel button from here on, while the document is converted.
                ShowCancelButtonProgressStatusThreadSafe(false);
                //Accept the Document if required
                if (m_AutomaticallyAcceptDocument)
                {
                    // Both the startup option and the profile flag must allow linking;
                    // AcceptDocument checks the same pair before linking.
                    if (!AppStartupOptions.Instance.SuppressInsertAsLinkOption
                        && AppStartupOptions.Instance.Profile.AttachmentOptions.InsertAsLink)
                    {
                        SetProgressStatusThreadSafe(Resources.UIStrings_CREATING_UPLOADING_DOCUMENT);
                    }
                    else
                    {
                        SetProgressStatusThreadSafe(Resources.UIStrings_CREATING_DOCUMENT);
                    }
                    AcceptDocument();                        
                }
                // The done status is shown even when automatic acceptance is off or AcceptDocument
                // reported a failure.
                SetProgressStatusThreadSafe(Resources.UIStrings_DONE_SCANNING);
                HideProgressBarThreadSafe();
            }
            else //NumSheets == 0. Could happen by paper size mismatch
            {
                // No failure flag was set, yet no sheet was scanned; this is handled like a
                // cancellation with its own message.
                HideProgressBarThreadSafe();
                ScanTaskParameters.Document.MarkScanAsCancelled(Resources.UIStrings_SCANCOMPLETED_NOPAGESSCANNED);
                ShowMessageBoxThreadSafe(Resources.UIStrings_SCANCOMPLETED_NOPAGESSCANNED);
            }
            // Runs on every completion path, after any AcceptDocument call has returned.
            m_ScanPagesWorker.DeleteTempImageFiles();

            // Tells the owner that the task is over, passing null event args.
            m_TaskOverHandler(this, null);
        }

        private void FindingScannersHandler(object sender, EventArgs e)
        {
            SetProgressStatusThreadSafe(Resources.UIStrings_FINDING_SCANNER);
        }

        private void ReservingScannersHandler(object sender, ScannerSourceArgs e)
        {
            SetProgressStatusThreadSafe(Resources.UIStrings_RESERVING_SCANNER);
        }

        private void ScannerReservedHandler(object sender, ScannerSourceArgs e)
        {
            SetProgressStatusThreadSafe(Resources.UIStrings_SCANNING);
        }

        private void OutOfPaperHandler(object sender, ScanErrorArgs e)
        {
            // Every out-of-paper event is answered with Cancel set, rather than left to the
            // worker's default.
            e.Cancel = true;
        }

        /// <summary>
        /// Runs for each sheet the worker produces. For each side present, it writes any results to
        /// "&lt;image&gt;.results", deletes the image if the results say it is blank, and
        /// binary-serializes a PageInfo to "&lt;image&gt;.pageinfo". It then adds both PageInfos to
        /// the document, using a PageInfo built from null for a missing side.
        /// </summary>
        private void SheetReadyHandler(Sheet sheet)
        {
            #region Store PageInfo and results as file adjacent to converted image file
            if (sheet != null && ScanTaskParameters.Document != null)
            {
                PageInfo frontPageInfo = new PageInfo(null);
                PageInfo backPageInfo = new PageInfo(null);

                if (sheet.Front != null)
                {
                    if (sheet.Front.DrarovioResults != null)
                    {
                        TextSerializer serializer;
                        serializer = new TextSerializer(sheet.Front.OutputImage.Filename + ".results");
                        sheet.Front.DrarovioResults.Serialize(serializer);
                        serializer.Close();
                        if (sheet.Front.DrarovioResults.IsBlank) //if front image is blank, delete it here as we will not be included
                        {
                            File.Delete(sheet.Front.OutputImage.Filename);
                        }
                    }

                    // The PageInfo is built even when the image was just deleted as blank, so the
                    // document still receives an entry for that side.
                    frontPageInfo = new PageInfo(sheet.Front);

                    // BinaryFormatter requires PageInfo to be serializable, and FileMode.Create
                    // overwrites any earlier .pageinfo file for the same image.
                    IFormatter f = new BinaryFormatter();
                    Stream stream = new
                                    FileStream(sheet.Front.OutputImage.Filename + ".pageinfo", FileMode.Create, FileAccess.Write, FileShare.None);
                    f.Serialize(stream, frontPageInfo);
                    stream.Close();
                }
                if (sheet.Back != null)
                {
                    if (sheet.Back.DrarovioResults != null)
                    {
                        TextSerializer serializer;
                        serializer = new TextSerializer(sheet.Back.OutputImage.Filename + ".results");
                        sheet.Back.DrarovioResults.Serialize(serializer);
                        serializer.Close();

                        if (sheet.Back.DrarovioResults.IsBlank) //if back image is blank, delete it here as we will not be included
                        {
                            File.Delete(sheet.Back.OutputImage.Filename);
                        }
                    }

                    backPageInfo = new PageInfo(sheet.Back);

                    IFormatter f = new BinaryFormatter();
                    Stream stream = new
                                    FileStream(sheet.Back.OutputImage.Filename + ".pageinfo", FileMode.Create, FileAccess.Write, FileShare.None);
                    f.Serialize(stream, backPageInfo);
                    stream.Close();
                }
                // Called once per non-null sheet with a front and back pair, even for one-sided
                // sheets.
                ScanTaskParameters.Document.AddSheet(frontPageInfo, backPageInfo);

            }
            #endregion

            // Subscribers get a bare notification without sheet data, and a null sheet skips both
            // the file work and this call.
            if (sheet != null && m_SheetReady != null)
            {
                m_SheetReady(this, null);
            }
        }

        public EventHandler SheetReady
        {
            get
            {
                return m_SheetReady;
            }
            set
            {
                m_SheetReady = value;
            }
        }

        /// <summary>
        /// Counts SheetAvailable events so the status alternates: the first event (alt 1, odd)
        /// shows SCANNING2 and the second (alt 2) shows SCANNING.
        /// </summary>
        private int alt = 0;
        private void SheetAvailableHandler(object sender, SheetAvailableEventArgs e)
        {
            alt++;
            string s = string.Empty;
            if (alt % 2 == 0)
            {
                s = Resources.UIStrings_SCANNING;
            }
            else
            {
                s = Resources.UIStrings_SCANNING2;
            }
            SetProgressStatusThreadSafe(s);
        }        

        #region Thread Safe UI Updation
        /// <summary>
        /// Thread safe version of ScanProgressBar.Close()
        /// </summary>
        private void HideProgressBarThreadSafe()
        {
            // From another thread, this re-queues itself on the popup's thread with BeginInvoke
            // and returns at once, so the popup is hidden asynchronously.
            if (m_ProgressPopup.InvokeRequired)
            {
                m_ProgressPopup.BeginInvoke(new CloseProgressBarThreadSafeDelegate(HideProgressBarThreadSafe));
            }
            else
            {
                m_ProgressPopup.Hide();
            }
        }

        private delegate void SetProgressStatusThreadSafeDelegate(string msg);
        private void SetProgressStatusThreadSafe(string msg)
        {
            if (m_ProgressPopup.InvokeRequired)
            {
                // Cross-thread calls post SetStatusMsg asynchronously; only same-thread calls also
                // run DoEvents, so pending messages such as repaints are processed at once.
                m_ProgressPopup.BeginInvoke(new SetProgressStatusThreadSafeDelegate(m_ProgressPopup.SetStatusMsg), msg);
            }
            else
            {
                m_ProgressPopup.SetStatusMsg(msg);
                Application.DoEvents();
            }
        }

        private delegate void ShowCancelButtonProgressStatusThreadSafeDelegate(bool show);
        private void ShowCancelButtonProgressStatusThreadSafe(bool show)
        {
            if (m_ProgressPopup.InvokeRequired)
            {
                m_ProgressPopup.BeginInvoke(new ShowCancelButtonProgressStatusThreadSafeDelegate(m_ProgressPopup.ShowCancelButton), show);
            }
            else
            {
                m_ProgressPopup.ShowCancelButton(show);
            }
        }

        private void ShowMessageBoxThreadSafe(string msg)
        {
            // Unlike the popup helpers, this is shown with no owner and is not marshalled to
            // another thread.
            MessageBox.Show(null, msg, Resources.DRAROVIO_DRAROVIOProfessionalScan);
        }

        #endregion

        public void Run()
        {
            // A Flatbed feeder in the profile forces single-sheet scanning; any other feeder
            // leaves the choice to the SinglePageScan startup option inside Scan.
            Scan(this.ScanTaskParameters.AppStartupOptions.Profile.ScannerSettings.Feeder == Feeder.Flatbed);
        }

        public void RunScanSingleSheet()
        {
            Scan(true);
        }

        /// <summary>
        /// Validation runs before the popup is shown, so an invalid profile goes straight to
        /// HandleException. The profile name is saved as last used before scanning, which is what
        /// Profile.ExistingFromName falls back to. All handlers are attached before ScanSingleSheet
        /// or ScanBatch starts the worker.
        /// </summary>
        private void Scan(bool forceScanSingleSheet)
        {
            try
            {
                this.ScanTaskParameters.AppStartupOptions.Profile.ValidateForScan();

                m_ProgressPopup.ResetState();
                m_ProgressPopup.Show();
                Application.DoEvents();

                ProfileFileManager.LastUsedProfileName = AppStartupOptions.Instance.Profile.Name;

                m_ScanPagesWorker = new ScanPagesWorker(ScanCompletedHandler);
                m_ScanPagesWorker.EventFindingScanners = new EventHandler(FindingScannersHandler);
                m_ScanPagesWorker.EventReservingScanner = new EventHandler<ScannerSourceArgs>(ReservingScannersHandler);
                m_ScanPagesWorker.EventScannerReserved = new EventHandler<ScannerSourceArgs>(ScannerReservedHandler);
                m_ScanPagesWorker.EventSheetAvailable = new EventHandler<SheetAvailableEventArgs>(SheetAvailableHandler);
                m_ScanPagesWorker.EventOutOfPaper = new EventHandler<ScanErrorArgs>(OutOfPaperHandler);

                m_ScanPagesWorker.EventSheetReady = new SheetHandler.SheetReadyDelegate(SheetReadyHandler);

                if (forceScanSingleSheet || this.ScanTaskParameters.AppStartupOptions.SinglePageScan)
                {
                    m_ScanPagesWorker.ScanSingleSheet();
                }
                else
                {
                    m_ScanPagesWorker.ScanBatch();
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Hides the popup if it is visible, marks the document cancelled with the exception text,
        /// shows that text in an error box, then fires the task-over callback, as the completion
        /// handler does at its end.
        /// </summary>
        public void HandleException(Exception ex)
        {
            if (m_ProgressPopup != null && m_ProgressPopup.Visible)
            {
                HideProgressBarThreadSafe();
            }
            this.ScanTaskParameters.Document.MarkScanAsCancelled(ex.Message);
            MessageBox.Show(null, ex.Message, String.Format(Resources.UIStrings_ERRORMSGBOXCAPTION, Resources.DRAROVIO_DRAROVIOProfessionalScan));
            m_TaskOverHandler(this, null);
        }

        public EventHandler<SheetAvailableEventArgs> NewSheetAvailable
        {
            get
            {
                return m_NewSheetAvailable;
            }
            set
            {
                m_NewSheetAvailable = value;
            }
        }

        #region Upload and Accept/Reject

        public void AcceptDocument()
        {
            try
            {
                // Conversion uses the profile's output type and the task's base file name. Only if
                // it succeeds is the scan un-cancelled and, when enabled, the document inserted as
                // a link under the base directory.
                ScanTaskParameters.Document.ConvertDocument(ScanTaskParameters.AppStartupOptions.Profile.AttachmentOptions.DocOutputType.OutputType,
                                                            ScanTaskParameters.AttachmentBaseFileName, 0);
                ScanTaskParameters.Document.MarkScanAsUNCancelled();

                if (!AppStartupOptions.Instance.SuppressInsertAsLinkOption
                    && AppStartupOptions.Instance.Profile.AttachmentOptions.InsertAsLink)
                {
                    ScanTaskParameters.Document.InsertAsLink(AppStartupOptions.Instance.Profile.AttachmentOptions.SaveToBaseDirectoryURL);
                }
            }
            catch (Exception ex)
            {
                // A failure is shown to the user but not rethrown, and the document is not marked
                // cancelled.
                HideProgressBarThreadSafe();
                MessageBox.Show(null, ex.Message, Resources.UIStrings_CONVERTDOCUMENT_FAILED);
            }
        }

        public void RejectDocument()
        {
            // Only marks the scan cancelled; it deletes no files and does not fire the task-over
            // callback.
            ScanTaskParameters.Document.MarkScanAsCancelled(Resources.UIStrings_REJECTED_BY_USER);
        }
        #endregion

        public ScanTaskParameters ScanTaskParameters
        {
            get
            {
                return m_ScanTaskParameters;
            }
        }
    }
}
