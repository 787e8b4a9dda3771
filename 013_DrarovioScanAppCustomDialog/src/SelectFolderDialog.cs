using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Drarovio.ScanApp.CustomDialog
{
    /// <summary>
    /// Open a folder dialog for multi-select
    /// </summary>
    public class SelectFolderDialog
    {
        private string m_title;
        private bool m_multiSelect;
        private string m_currentFolderName;
        private string[] m_folderNames;
        private bool m_validateFolder;

        /// <summary>
        /// Initializer
        /// </summary>
        public SelectFolderDialog()
        {
            this.m_title = string.Empty;
            // Single selection by default.
            this.m_multiSelect = false;
            this.m_currentFolderName = string.Empty;
            // Stays null until a selection is stored, so callers must check FolderNames for null
            // before reading it.
            this.m_folderNames = null;
            // Folder validation is on by default, so chosen folders are checked unless a caller
            // turns it off.
            this.m_validateFolder = true;
        }

        #region Properties

        public string Title
        {
            get { return this.m_title; }
            set { this.m_title = value; }
        }

        public bool Multiselect
        {
            get { return this.m_multiSelect; }
            set { this.m_multiSelect = value; }
        }

        public bool ValidateFolder
        {
            get { return m_validateFolder; }
            set { m_validateFolder = value; }
        }

        public string CurrentFolderName 
        {
            get { return m_currentFolderName; } 
            set { m_currentFolderName = value;}
        }

        /// <summary>
        /// Read-only here: callers cannot set the result, and the property returns the stored array
        /// itself.
        /// </summary>
        public string[] FolderNames 
        { 
            get { return m_folderNames; } 
        }
        #endregion

        /// <summary>
        /// Shows the folder browser at CurrentFolderName. On OK the chosen folder is split into its
        /// parent, which becomes CurrentFolderName without a closing separator (callers join the
        /// two with one), and its name, the one entry of FolderNames; a root folder stays whole in
        /// CurrentFolderName with no folder names. With ValidateFolder set, a folder that does not
        /// exist is not accepted and the result is Cancel.
        /// </summary>
        public DialogResult ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = this.m_title;
                dialog.SelectedPath = this.m_currentFolderName;
                DialogResult result = dialog.ShowDialog();
                if (result != DialogResult.OK)
                {
                    return result;
                }
                string folder = dialog.SelectedPath;
                if (this.m_validateFolder && !Directory.Exists(folder))
                {
                    return DialogResult.Cancel;
                }
                string parent = Path.GetDirectoryName(folder);
                if (string.IsNullOrEmpty(parent))
                {
                    this.m_currentFolderName = folder;
                    this.m_folderNames = new string[0];
                }
                else
                {
                    this.m_currentFolderName = parent.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    this.m_folderNames = new string[] { Path.GetFileName(folder) };
                }
                return result;
            }
        }
    }

}
