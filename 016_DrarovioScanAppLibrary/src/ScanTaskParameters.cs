/*
 * Bundles what one scan task needs: the startup options, the attachment base file name, and either
 * an output Document or a sample image path. The attachment name comes from the command line when
 * it is not blank, otherwise from the last name stored in the registry.
 */
namespace Drarovio.ScanApp.Library
{
    using System;
    using Drarovio.Shared.DataTypes;
    using Drarovio.ScanApp.Utility;
    using Drarovio.ScanApp.Library.Properties;

    /// <summary>
    /// Information for each individual scan task
    /// </summary>
    public class ScanTaskParameters
    {
        Drarovio.Shared.DataTypes.Document m_Document;
        AppStartupOptions m_AppStartupOptions;
        private string m_SampleImagePath;
        /// <summary>
        /// This default is kept only by the protected constructor; both public constructors
        /// overwrite it.
        /// </summary>
        private string m_AttachmentBaseFileName = Resources.DRAROVIO_DefaultFileName;

        protected ScanTaskParameters() { }

        public ScanTaskParameters(AppStartupOptions appStartupOptions, bool cleanupOutputDirectoryFirst)
        {
            m_AppStartupOptions = appStartupOptions;
            //Delete any output directory files if specified
            if (cleanupOutputDirectoryFirst)
            {
                // Reads the output directory through the AppStartupOptions property, so
                // m_AppStartupOptions must already be assigned above.
                FileSystem.DirectoryDelete(AppStartupOptions.OutputDirectory);
            } 
            m_Document = new Drarovio.Shared.DataTypes.Document(m_AppStartupOptions.OutputDirectory);           
            // A name of only spaces counts as absent, and a given name is stored trimmed, so "
            // scan " becomes "scan".
            AttachmentBaseFileName = appStartupOptions.AttachmentName != null && appStartupOptions.AttachmentName.Trim().Length > 0 ? appStartupOptions.AttachmentName.Trim() : Library.ProfileFileManager.LastAttachmentFilename;           
        }

        /// <summary>
        /// Creates no Document, so Document returns null for tasks built this way, and the output
        /// directory is left untouched.
        /// </summary>
        public ScanTaskParameters(AppStartupOptions appStartupOptions, string sampleImagePath)
        {
            m_AppStartupOptions = appStartupOptions;
            SampleImagePath = sampleImagePath;          
            AttachmentBaseFileName = appStartupOptions.AttachmentName != null && appStartupOptions.AttachmentName.Trim().Length > 0 ? appStartupOptions.AttachmentName.Trim() : Library.ProfileFileManager.LastAttachmentFilename;                       
        }

        //--------------------------------------------------------
        public AppStartupOptions AppStartupOptions
        {
            get
            {
                return m_AppStartupOptions;
            }
        }
        //--------------------------------------------------------
        public Document Document
        {
            get
            {
                return m_Document;
            }
        }
        //--------------------------------------------------------
        public string SampleImagePath
        {
            get
            {
                return m_SampleImagePath;
            }
            set
            {
                m_SampleImagePath = value;
            }
        }
        //--------------------------------------------------------
        public string AttachmentBaseFileName
        {
            get
            {
                return m_AttachmentBaseFileName;
            }
            set
            {
                m_AttachmentBaseFileName = value;
            }
        }
    }
}
