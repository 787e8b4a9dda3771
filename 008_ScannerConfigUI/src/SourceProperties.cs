/*
 * Shows or edits one source of a scanner through the ScannerConfig.dll functions, in a dialog
 * opened by a ConfigureSources parent. The constructor reads an existing source's type, builds the
 * list of offered types from the scanner's support type and selects the current one. OK then
 * either creates the source or sets its type, and the dialog closes only on a zero return code.
 * The parent supplies the scanner info, the type display strings and whether the client is Ascent,
 * which disables editing. Afterwards the caller reads the outcome through NewSourceCreated,
 * GetSourceName and GetSourceType.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ScannerConfigUI
{
	/// <summary>
	/// The name and type of one source of the scanner that ConfigureSources shows, or of a new one
	/// when the source name is "". The type list box offers the source types of the scanner's
	/// support type, in the display strings of ConfigureSources' type table. A source's name is
	/// given when it is created; afterwards only its type changes. From Ascent the properties are
	/// shown only, as Ascent configures no sources.
	/// </summary>
	public class SourceProperties : System.Windows.Forms.Form
	{
		/// <summary>
		/// Each function returns 0 on success; any other code is shown in the error message.
		/// </summary>
		[DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_CreateSource(string scannerName, string sourceName, int sourceType);
		[DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_GetSourceType(string scannerName, string sourceName, out int sourceType);
		[DllImport("ScannerConfig.dll")]
		private static extern int ScannerConfig_SetSourceType(string scannerName, string sourceName, int sourceType);

		private System.Windows.Forms.Label SourceNameLabel;
		private System.Windows.Forms.TextBox SourceNameBox;
		private System.Windows.Forms.Label SourceTypeLabel;
		private System.Windows.Forms.ListBox SourceTypeList;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Button CancelDialogButton;

		private ConfigureSources m_parent = null;
		private ScannerData.ScannerInfo m_scannerInfo = null;
		/// <summary>
		/// True when the dialog was opened with an empty source name.
		/// </summary>
		private bool m_newSource = false;
		/// <summary>
		/// Set only when CreateSource returned 0; the caller checks it to learn whether a source
		/// was added.
		/// </summary>
		private bool m_created = false;
		/// <summary>
		/// Parallel to the list box: entry i is the type shown at list index i.
		/// </summary>
		private int[] m_sourceTypes = null;
		/// <summary>
		/// Stays -1 for a new source until OK succeeds, and also when reading an existing source's
		/// type fails.
		/// </summary>
		private int m_sourceType = -1;

		public SourceProperties(ConfigureSources parent, string sourceName)
		{
			m_parent = parent;
			m_scannerInfo = parent.GetScannerInfo();
			// Equals is called on the name, so callers pass "" rather than null for a new source.
			m_newSource = sourceName.Equals("");

			InitializeComponent();

			if (!m_newSource)
			{
				int sourceType;
				int rc = ScannerConfig_GetSourceType(m_scannerInfo.Name, sourceName, out sourceType);
				if (rc == 0)
				{
					m_sourceType = sourceType;
				}
				else
				{
					String msg = String.Format(StringResourceManager.getString("Error.Failed.Get.Source.Info"), rc.ToString());
					MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				this.Text = String.Format(StringResourceManager.getString("DialogTitle.Source.Properties"), sourceName);
			}
			else
			{
				this.Text = StringResourceManager.getString("DialogTitle.New.Source");
			}
			this.SourceNameBox.Text = sourceName;
			// A name is typed only for a new source and never under Ascent; an existing source
			// keeps its name.
			this.SourceNameBox.ReadOnly = !m_newSource || m_parent.ClientIsAscent;
			this.SourceTypeList.Enabled = !m_parent.ClientIsAscent;
			this.OKButton.Enabled = !m_parent.ClientIsAscent;

			// A current type outside the support type's list is appended, so it still shows and
			// stays selected.
			m_sourceTypes = SourceTypes(m_scannerInfo.DrarovioSupportType, m_sourceType);
			foreach (int type in m_sourceTypes)
			{
				this.SourceTypeList.Items.Add(m_parent.SourceTypeInt2String(type));
			}
			int selected = Array.IndexOf(m_sourceTypes, m_sourceType);
			// A current type of -1 is not in the list, so the first entry is selected. With an
			// empty list the index stays -1, which selects nothing.
			this.SourceTypeList.SelectedIndex = (selected >= 0 || m_sourceTypes.Length == 0) ? selected : 0;
		}

		/// <summary>
		/// The source types of a scanner's support type, with the source's own type when it is
		/// not one of them.
		/// </summary>
		private static int[] SourceTypes(int drarovioSupportType, int sourceType)
		{
			int[] types;
			// The aipe variants come first in each list, so a new source defaults to the first of
			// them.
			switch (drarovioSupportType)
			{
				case ScannerData.ScannerInfo.c_drarovio_isis:
				case ScannerData.ScannerInfo.c_drarovio_i600Toggle:
					types = new int[] { ScannerData.ScannerInfo.c_source_isis_drarovio_aipe, ScannerData.ScannerInfo.c_source_isis_drarovio,
						ScannerData.ScannerInfo.c_source_isis_aipe, ScannerData.ScannerInfo.c_source_isis };
					break;
				case ScannerData.ScannerInfo.c_drarovio_isisNoAipe:
					types = new int[] { ScannerData.ScannerInfo.c_source_isis_drarovio, ScannerData.ScannerInfo.c_source_isis };
					break;
				case ScannerData.ScannerInfo.c_drarovio_twain:
				case ScannerData.ScannerInfo.c_drarovio_i600:
					types = new int[] { ScannerData.ScannerInfo.c_source_twain_drarovio_aipe, ScannerData.ScannerInfo.c_source_twain_drarovio,
						ScannerData.ScannerInfo.c_source_twain_aipe, ScannerData.ScannerInfo.c_source_twain };
					break;
				case ScannerData.ScannerInfo.c_drarovio_kfxscsi:
					types = new int[] { ScannerData.ScannerInfo.c_source_kfxscsi_aipe, ScannerData.ScannerInfo.c_source_kfxscsi };
					break;
				case ScannerData.ScannerInfo.c_drarovio_fileImport:
					types = new int[] { ScannerData.ScannerInfo.c_source_file_import_aipe, ScannerData.ScannerInfo.c_source_file_import };
					break;
				default:
					types = new int[0];
					break;
			}
			// Example: support type kfxscsi with a stored twain type gives three entries, the two
			// kfxscsi types and then the stored one. A negative type is never appended.
			if (sourceType >= 0 && Array.IndexOf(types, sourceType) < 0)
			{
				int[] more = new int[types.Length + 1];
				types.CopyTo(more, 0);
				more[types.Length] = sourceType;
				types = more;
			}
			return types;
		}

		public bool NewSourceCreated()
		{
			return m_created;
		}

		public string GetSourceName()
		{
			return this.SourceNameBox.Text;
		}

		/// <summary>
		/// The type's display string; ConfigureSources maps it back with SourceTypeString2int.
		/// </summary>
		public string GetSourceType()
		{
			return m_parent.SourceTypeInt2String(m_sourceType);
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
			// -1 is passed to the library when no row is selected.
			int type = -1;
			if (this.SourceTypeList.SelectedIndex >= 0)
			{
				type = m_sourceTypes[this.SourceTypeList.SelectedIndex];
			}
			int rc;
			string errorKey;
			if (m_newSource)
			{
				rc = ScannerConfig_CreateSource(m_scannerInfo.Name, this.SourceNameBox.Text, type);
				errorKey = "Error.Create.Source";
				m_created = (rc == 0);
			}
			else
			{
				rc = ScannerConfig_SetSourceType(m_scannerInfo.Name, this.SourceNameBox.Text, type);
				errorKey = "Error.Set.Source.Type";
			}
			if (rc != 0)
			{
				String msg = String.Format(StringResourceManager.getString(errorKey), rc.ToString());
				MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The dialog stays open after an error, so the user can change the entry or
				// cancel.
				return;
			}
			// The chosen type is recorded only on success, so after a failed or cancelled dialog
			// GetSourceType reports the type read at start.
			m_sourceType = type;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void InitializeComponent()
		{
			this.SourceNameLabel = new System.Windows.Forms.Label();
			this.SourceNameBox = new System.Windows.Forms.TextBox();
			this.SourceTypeLabel = new System.Windows.Forms.Label();
			this.SourceTypeList = new System.Windows.Forms.ListBox();
			this.OKButton = new System.Windows.Forms.Button();
			this.CancelDialogButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			this.SourceNameLabel.Location = new Point(8, 11);
			this.SourceNameLabel.Size = new Size(90, 18);
			this.SourceNameLabel.Text = StringResourceManager.getString("UI.Source.Name");
			this.SourceNameBox.Location = new Point(100, 8);
			this.SourceNameBox.Size = new Size(332, 20);
			this.SourceNameBox.TabIndex = 0;
			this.SourceTypeLabel.Location = new Point(8, 40);
			this.SourceTypeLabel.Size = new Size(200, 18);
			this.SourceTypeLabel.Text = StringResourceManager.getString("UI.Source.Type");
			this.SourceTypeList.Location = new Point(8, 60);
			this.SourceTypeList.Size = new Size(424, 82);
			this.SourceTypeList.TabIndex = 1;
			this.OKButton.Location = new Point(270, 152);
			this.OKButton.Size = new Size(78, 24);
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = StringResourceManager.getString("UI.OK");
			this.OKButton.Click += new System.EventHandler(this.OK_Click);
			this.CancelDialogButton.DialogResult = DialogResult.Cancel;
			this.CancelDialogButton.Location = new Point(354, 152);
			this.CancelDialogButton.Size = new Size(78, 24);
			this.CancelDialogButton.TabIndex = 3;
			this.CancelDialogButton.Text = StringResourceManager.getString("UI.Cancel");
			this.AcceptButton = this.OKButton;
			this.CancelButton = this.CancelDialogButton;
			this.ClientSize = new Size(440, 184);
			this.Controls.Add(this.SourceNameLabel);
			this.Controls.Add(this.SourceNameBox);
			this.Controls.Add(this.SourceTypeLabel);
			this.Controls.Add(this.SourceTypeList);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.CancelDialogButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}
	}
}
