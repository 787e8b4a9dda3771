/*
 * Shows a modal list of one scanner's configured sources, read from a native configuration
 * library. The list lets the user create, delete and edit sources and choose which one is the
 * scanner's default. InitList rebuilds the tree from two semicolon-separated lists, names and
 * numeric types, paired by position. Each node is tagged with its name and type and gets image
 * index 1 if it is the default source. m_defaultSource tracks the scanner's default source, and
 * ToggleSourceIcon keeps node icons in step whenever a set call succeeds. DoButtons re-enables
 * selection-dependent buttons after each list change.
 */
using System;
using System.Drawing;
using System.Text;
using System.Runtime.InteropServices;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ScannerConfigUI
{
	/// <summary>
	/// Summary description for ConfigureSources.
	/// </summary>
	public class ConfigureSources : System.Windows.Forms.Form
	{
		public ScannerData.ScannerInfo GetScannerInfo()
		{
			return m_ScannerInfo;
		}

        public bool ClientIsAscent
        {
            get { return m_ClientIsAscent; }

            set { m_ClientIsAscent = value; }
        }

		/// <summary>
		/// Image indices into SourceListImages: 0 marks an ordinary source and 1 the default one.
		/// ToggleSourceIcon flips a node between the two.
		/// </summary>
		private const int c_nonDefaultInx = 0;
		private const int c_defaultInx    = 1;
		/// <summary>
		/// Used as both capacity and maximum capacity of the default-name buffer, and passed as
		/// that buffer's size to the native call.
		/// </summary>
		private const int c_nameMax         = 100;
		/// <summary>
		/// Caps the pieces Split returns. Past 99 separators, the rest of the list stays joined in
		/// the last element.
		/// </summary>
		private const int c_sourcesMax      = 100;
		/// <summary>
		/// InitList treats this return code as a warning and still shows whatever the native call
		/// wrote into the buffers.
		/// </summary>
		private const int c_tooManySourcesRc = -181;
		

		private System.Windows.Forms.Label lblSources;
		private System.Windows.Forms.ImageList SourceListImages;
		private System.Windows.Forms.Button SetDeviceDefaultSourceButton;
		private System.Windows.Forms.Button NewButton;
		private System.Windows.Forms.Button DeleteButton;
		private System.Windows.Forms.Button PropertiesButton;
		private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Button CreateStandardSourcesButton;

		/// <summary>
		/// Fills the two builders with ';'-separated names and type codes; sz and sz2 pass each
		/// builder's capacity.
		/// </summary>
		[DllImport("ScannerConfig.dll",CharSet=CharSet.Ansi, SetLastError=false, ThrowOnUnmappableChar=true)]
		private static extern int ScannerConfig_GetScannerSources(
			string scannerName,
			StringBuilder sourceNameList,
			int sz,
			StringBuilder sourceTypeList,
			int sz2);

        [DllImport("ScannerConfig.dll", CharSet=CharSet.Ansi, SetLastError=false, ThrowOnUnmappableChar=true)]
		private static extern int ScannerConfig_DeleteSource(string scannerName, string sourceName);
		
        /// <summary>
        /// Strings are marshalled as Ansi, like the imports around it.
        /// </summary>
        [DllImport("ScannerConfig.dll", CharSet=CharSet.Ansi)]
		private static extern int ScannerConfig_CreateStandardSources(string scannerName, string driverName);

        [DllImport("ScannerConfig.dll", CharSet=CharSet.Ansi, SetLastError=false, ThrowOnUnmappableChar=true)]
		private static extern int ScannerConfig_GetScannerDefaultSource(string scannerName, StringBuilder sbDefaultSourceName, int sz);

        [DllImport("ScannerConfig.dll", CharSet=CharSet.Ansi, SetLastError=false, ThrowOnUnmappableChar=true)]
		private static extern int ScannerConfig_SetScannerDefaultSource(string scannerName, string defaultSourceName);

		/// <summary>
		/// Keys are decimal strings of type codes, so every lookup converts the int with
		/// ToString(). The field stays null until the constructor's last step.
		/// </summary>
		private SourceTypeDictionary m_sourceTypeDictionary = null;

		private void initSourceTypeDictionary()
		{
			m_sourceTypeDictionary = new SourceTypeDictionary();
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_isis_drarovio_aipe.ToString(), "Software DRAROVIO -- ISIS scanning with Image Processing (AIPE)");
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_isis_drarovio.ToString(), "Software DRAROVIO -- ISIS scanning");
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_isis_aipe.ToString(), "ISIS scanning with Image Processing (AIPE)");
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_isis.ToString(), "ISIS scanning");

			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_twain_drarovio_aipe.ToString(), "Software DRAROVIO -- TWAIN scanning with Image Processing (AIPE)");
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_twain_drarovio.ToString(), "Software DRAROVIO -- TWAIN scanning");
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_twain_aipe.ToString(), "TWAIN scanning with Image Processing (AIPE)");
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_twain.ToString(), "TWAIN scanning");

			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_kfxscsi_aipe.ToString(), "Hardware DRAROVIO -- SCSI scanning with Image processing (AIPE)");
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_kfxscsi.ToString(), "Hardware  DRAROVIO -- SCSI scanning");

			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_file_import_aipe.ToString(), "Galtarix Software -- Import from disk with image processing");
			m_sourceTypeDictionary.Add(ScannerData.ScannerInfo.c_source_file_import.ToString(), "Galtarix Software -- Import from disk without image processing");
		}

		/// <summary>
		/// Returns empty until the dictionary is built. Otherwise it looks up by the code's decimal
		/// text, so code 12 is looked up under key "12".
		/// </summary>
		public string SourceTypeInt2String(int sourceType)
		{
			if (m_sourceTypeDictionary == null)
			{
				return "";
			}
			return m_sourceTypeDictionary[sourceType.ToString()];
		}

		/// <summary>
		/// Linear reverse lookup that compares each description exactly with the given text and
		/// parses the matching key back to an int. It returns -1 when no description matches and
		/// needs the dictionary to be built first.
		/// </summary>
		public int SourceTypeString2int(string sourceType)
		{
			foreach (System.Collections.DictionaryEntry s in m_sourceTypeDictionary)
			{
				if (s.Value.Equals(sourceType))
				{
					string sourceTypeStr = s.Key.ToString();
					int sourceTypeInt = Int32.Parse(sourceTypeStr);
					return sourceTypeInt;
				}
			}
		
			return -1;
		}

		private ScannerData.ScannerInfo m_ScannerInfo = null;

		/// <summary>
		/// Null until a default is known. Set from the native default in InitList or after a
		/// successful set call; cleared when the default source is deleted.
		/// </summary>
		private string m_defaultSource = null;

		private bool m_ClientIsAscent = false;



		/// <summary>
		/// Rebuilds the whole tree from the native lists, then keeps the earlier selection or
		/// highlights the default, and refreshes button states.
		/// </summary>
		private void InitList()
		{
			string[] sourceNames = null;
			string[] sourceTypes = null;

			// Captured before Clear so the same source can be reselected once the nodes are
			// rebuilt.
			string prevHilight = null;

			if (SourceList.SelectedNode != null)
			{
				prevHilight = SourceList.SelectedNode.Text;
			}

			SourceList.Nodes.Clear();

			// Capacity and maximum capacity are both 2000, matching the sizes passed to the native
			// call.
			StringBuilder sourceNameList = new StringBuilder(2000, 2000);
			StringBuilder sourceTypeList = new StringBuilder(2000, 2000);
			
			int rc = ScannerConfig_GetScannerSources(m_ScannerInfo.Name, sourceNameList, 2000, sourceTypeList, 2000);
			// The too-many-sources code only warns; processing continues with the partial lists.
			if (rc == c_tooManySourcesRc)
			{
				String msg = String.Format(StringResourceManager.getString("Warning.Too.Many.Sources.To.Display"), m_ScannerInfo.Name);
				MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else if (rc != 0)
			{
				String msg = String.Format(StringResourceManager.getString("Error.Failed.Get.Source.Info"), rc.ToString());
				MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);  
			}


			// With no names the tree is already cleared, so DoButtons sees no selection and
			// disables the selection-dependent buttons.
			if (sourceNameList.Length <= 0)
			{
				DoButtons();
				return;
			}


			StringBuilder sbDefaultSourceBuff = new StringBuilder(c_nameMax, c_nameMax);
			// On a nonzero return m_defaultSource keeps its previous value.
			rc = ScannerConfig_GetScannerDefaultSource(m_ScannerInfo.Name, sbDefaultSourceBuff, c_nameMax);
			if (rc == 0)
			{
				m_defaultSource = sbDefaultSourceBuff.ToString(0, sbDefaultSourceBuff.Length);
			}
			
			String sourceNamesStr = sourceNameList.ToString(0, sourceNameList.Length);
			// For names "A;B" and types "3;7", node "A" gets type 3 and node "B" type 7.
			// Int32.Parse needs a numeric entry at every name index.
			sourceNames = sourceNamesStr.Split(new Char [] {';'} , c_sourcesMax);

			String sourceTypesStr = sourceTypeList.ToString(0, sourceTypeList.Length);
			sourceTypes = sourceTypesStr.Split(new Char [] {';'} , c_sourcesMax);

			TreeNode nodeToHilight = null;
			if (sourceNames.Length > 0)
			{
				for (int inx = 0; inx < sourceNames.Length; inx++)
				{
					int imageInx = c_nonDefaultInx;
					if (m_defaultSource != null && sourceNames[inx].Equals(m_defaultSource))
					{
						imageInx = c_defaultInx;
					}

					TreeNode tn = new TreeNode(sourceNames[inx], imageInx, imageInx);

					int sourceTypeInt = Int32.Parse(sourceTypes[inx]);

					SourceListNodeTag tag = new SourceListNodeTag(sourceNames[inx], sourceTypeInt);
					tn.Tag = tag;

					this.SourceList.Nodes.Add(tn);
					// Either condition overwrites nodeToHilight, so the later of the previously
					// selected node and the default node in list order ends up selected.
					if (prevHilight != null && prevHilight.Equals(sourceNames[inx]))
					{
						nodeToHilight = tn; // hilight previously selected one
					}
					else if (imageInx == c_defaultInx)
					{
						nodeToHilight = tn; // otherwise hilight the default one
					}
				}
			}

			if (nodeToHilight != null)
			{
				SourceList.SelectedNode = nodeToHilight;
			}
			DoButtons();
		}

		/// <summary>
		/// InitializeComponent must run before InitList because InitList fills SourceList. The type
		/// dictionary is built afterwards and is first needed by tooltips and New.
		/// </summary>
		public  ConfigureSources(ScannerData.ScannerInfo scannerInfo)
		{
			m_ScannerInfo = scannerInfo;

			InitializeComponent();

			// Topic shared by the Help button and the F1 handler.
			c_helpTopic = StringResourceManager.getString("UI.Help.File.SCU.Dialog2.HTM");

			helpProvider1.HelpNamespace = ScannerConfigHelp.getHelpFilePath();

			this.Text = String.Format(StringResourceManager.getString("DialogTitle.ConfigureSourcesFor"), m_ScannerInfo.Name);

			InitList();

			initSourceTypeDictionary();
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.TreeView SourceList;
      /// <summary>
      /// Component Designer Initialization
      /// </summary>
#region Windows Form Designer generated code
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button myHelpButton;
        private System.Windows.Forms.ToolTip Source_Tooltip;
        /// <summary>
        /// Last cursor position in screen coordinates, kept so an unchanged position does not reset
        /// the tooltip.
        /// </summary>
        private Point m_SourceListPrevCursorPosition;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConfigureSources));
			this.lblSources = new System.Windows.Forms.Label();
			this.SourceListImages = new System.Windows.Forms.ImageList(this.components);
			this.SetDeviceDefaultSourceButton = new System.Windows.Forms.Button();
			this.NewButton = new System.Windows.Forms.Button();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.PropertiesButton = new System.Windows.Forms.Button();
			this.myHelpButton = new System.Windows.Forms.Button();
			this.CloseButton = new System.Windows.Forms.Button();
			this.CreateStandardSourcesButton = new System.Windows.Forms.Button();
			this.SourceList = new System.Windows.Forms.TreeView();
            this.Source_Tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// lblSources
			// 
			this.lblSources.AccessibleDescription = ((string)(resources.GetObject("lblSources.AccessibleDescription")));
			this.lblSources.AccessibleName = ((string)(resources.GetObject("lblSources.AccessibleName")));
			this.lblSources.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblSources.Anchor")));
			this.lblSources.AutoSize = ((bool)(resources.GetObject("lblSources.AutoSize")));
			this.lblSources.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblSources.Dock")));
			this.lblSources.Enabled = ((bool)(resources.GetObject("lblSources.Enabled")));
			this.lblSources.Font = ((System.Drawing.Font)(resources.GetObject("lblSources.Font")));
			this.helpProvider1.SetHelpKeyword(this.lblSources, ((string)(resources.GetObject("lblSources.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.lblSources, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("lblSources.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.lblSources, ((string)(resources.GetObject("lblSources.HelpString"))));
			this.lblSources.Image = ((System.Drawing.Image)(resources.GetObject("lblSources.Image")));
			this.lblSources.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSources.ImageAlign")));
			this.lblSources.ImageIndex = ((int)(resources.GetObject("lblSources.ImageIndex")));
			this.lblSources.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblSources.ImeMode")));
			this.lblSources.Location = ((System.Drawing.Point)(resources.GetObject("lblSources.Location")));
			this.lblSources.Name = "lblSources";
			this.lblSources.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSources.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.lblSources, ((bool)(resources.GetObject("lblSources.ShowHelp"))));
			this.lblSources.Size = ((System.Drawing.Size)(resources.GetObject("lblSources.Size")));
			this.lblSources.TabIndex = ((int)(resources.GetObject("lblSources.TabIndex")));
			this.lblSources.Text = resources.GetString("lblSources.Text");
			this.lblSources.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSources.TextAlign")));
            this.Source_Tooltip.SetToolTip(this.lblSources, resources.GetString("lblSources.ToolTip"));
			this.lblSources.Visible = ((bool)(resources.GetObject("lblSources.Visible")));
			// 
			// SourceListImages
			// 
			this.SourceListImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("SourceListImages.ImageSize")));
			this.SourceListImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SourceListImages.ImageStream")));
			this.SourceListImages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// SetDeviceDefaultSourceButton
			// 
			this.SetDeviceDefaultSourceButton.AccessibleDescription = ((string)(resources.GetObject("SetDeviceDefaultSourceButton.AccessibleDescription")));
			this.SetDeviceDefaultSourceButton.AccessibleName = ((string)(resources.GetObject("SetDeviceDefaultSourceButton.AccessibleName")));
			this.SetDeviceDefaultSourceButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SetDeviceDefaultSourceButton.Anchor")));
			this.SetDeviceDefaultSourceButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SetDeviceDefaultSourceButton.BackgroundImage")));
			this.SetDeviceDefaultSourceButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SetDeviceDefaultSourceButton.Dock")));
			this.SetDeviceDefaultSourceButton.Enabled = ((bool)(resources.GetObject("SetDeviceDefaultSourceButton.Enabled")));
			this.SetDeviceDefaultSourceButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("SetDeviceDefaultSourceButton.FlatStyle")));
			this.SetDeviceDefaultSourceButton.Font = ((System.Drawing.Font)(resources.GetObject("SetDeviceDefaultSourceButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.SetDeviceDefaultSourceButton, ((string)(resources.GetObject("SetDeviceDefaultSourceButton.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.SetDeviceDefaultSourceButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("SetDeviceDefaultSourceButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.SetDeviceDefaultSourceButton, ((string)(resources.GetObject("SetDeviceDefaultSourceButton.HelpString"))));
			this.SetDeviceDefaultSourceButton.Image = ((System.Drawing.Image)(resources.GetObject("SetDeviceDefaultSourceButton.Image")));
			this.SetDeviceDefaultSourceButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SetDeviceDefaultSourceButton.ImageAlign")));
			this.SetDeviceDefaultSourceButton.ImageIndex = ((int)(resources.GetObject("SetDeviceDefaultSourceButton.ImageIndex")));
			this.SetDeviceDefaultSourceButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SetDeviceDefaultSourceButton.ImeMode")));
			this.SetDeviceDefaultSourceButton.Location = ((System.Drawing.Point)(resources.GetObject("SetDeviceDefaultSourceButton.Location")));
			this.SetDeviceDefaultSourceButton.Name = "SetDeviceDefaultSourceButton";
			this.SetDeviceDefaultSourceButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SetDeviceDefaultSourceButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.SetDeviceDefaultSourceButton, ((bool)(resources.GetObject("SetDeviceDefaultSourceButton.ShowHelp"))));
			this.SetDeviceDefaultSourceButton.Size = ((System.Drawing.Size)(resources.GetObject("SetDeviceDefaultSourceButton.Size")));
			this.SetDeviceDefaultSourceButton.TabIndex = ((int)(resources.GetObject("SetDeviceDefaultSourceButton.TabIndex")));
			this.SetDeviceDefaultSourceButton.Text = resources.GetString("SetDeviceDefaultSourceButton.Text");
			this.SetDeviceDefaultSourceButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("SetDeviceDefaultSourceButton.TextAlign")));
            this.Source_Tooltip.SetToolTip(this.SetDeviceDefaultSourceButton, resources.GetString("SetDeviceDefaultSourceButton.ToolTip"));
			this.SetDeviceDefaultSourceButton.Visible = ((bool)(resources.GetObject("SetDeviceDefaultSourceButton.Visible")));
			this.SetDeviceDefaultSourceButton.Click += new System.EventHandler(this.SetDeviceDefaultSource_Clicked);
			// 
			// NewButton
			// 
			this.NewButton.AccessibleDescription = ((string)(resources.GetObject("NewButton.AccessibleDescription")));
			this.NewButton.AccessibleName = ((string)(resources.GetObject("NewButton.AccessibleName")));
			this.NewButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("NewButton.Anchor")));
			this.NewButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NewButton.BackgroundImage")));
			this.NewButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("NewButton.Dock")));
			this.NewButton.Enabled = ((bool)(resources.GetObject("NewButton.Enabled")));
			this.NewButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("NewButton.FlatStyle")));
			this.NewButton.Font = ((System.Drawing.Font)(resources.GetObject("NewButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.NewButton, ((string)(resources.GetObject("NewButton.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.NewButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("NewButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.NewButton, ((string)(resources.GetObject("NewButton.HelpString"))));
			this.NewButton.Image = ((System.Drawing.Image)(resources.GetObject("NewButton.Image")));
			this.NewButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NewButton.ImageAlign")));
			this.NewButton.ImageIndex = ((int)(resources.GetObject("NewButton.ImageIndex")));
			this.NewButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("NewButton.ImeMode")));
			this.NewButton.Location = ((System.Drawing.Point)(resources.GetObject("NewButton.Location")));
			this.NewButton.Name = "NewButton";
			this.NewButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("NewButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.NewButton, ((bool)(resources.GetObject("NewButton.ShowHelp"))));
			this.NewButton.Size = ((System.Drawing.Size)(resources.GetObject("NewButton.Size")));
			this.NewButton.TabIndex = ((int)(resources.GetObject("NewButton.TabIndex")));
			this.NewButton.Text = resources.GetString("NewButton.Text");
			this.NewButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("NewButton.TextAlign")));
            this.Source_Tooltip.SetToolTip(this.NewButton, resources.GetString("NewButton.ToolTip"));
			this.NewButton.Visible = ((bool)(resources.GetObject("NewButton.Visible")));
			this.NewButton.Click += new System.EventHandler(this.New_Clicked);
			// 
			// DeleteButton
			// 
			this.DeleteButton.AccessibleDescription = ((string)(resources.GetObject("DeleteButton.AccessibleDescription")));
			this.DeleteButton.AccessibleName = ((string)(resources.GetObject("DeleteButton.AccessibleName")));
			this.DeleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("DeleteButton.Anchor")));
			this.DeleteButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DeleteButton.BackgroundImage")));
			this.DeleteButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("DeleteButton.Dock")));
			this.DeleteButton.Enabled = ((bool)(resources.GetObject("DeleteButton.Enabled")));
			this.DeleteButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("DeleteButton.FlatStyle")));
			this.DeleteButton.Font = ((System.Drawing.Font)(resources.GetObject("DeleteButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.DeleteButton, ((string)(resources.GetObject("DeleteButton.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.DeleteButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("DeleteButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.DeleteButton, ((string)(resources.GetObject("DeleteButton.HelpString"))));
			this.DeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("DeleteButton.Image")));
			this.DeleteButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DeleteButton.ImageAlign")));
			this.DeleteButton.ImageIndex = ((int)(resources.GetObject("DeleteButton.ImageIndex")));
			this.DeleteButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("DeleteButton.ImeMode")));
			this.DeleteButton.Location = ((System.Drawing.Point)(resources.GetObject("DeleteButton.Location")));
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("DeleteButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.DeleteButton, ((bool)(resources.GetObject("DeleteButton.ShowHelp"))));
			this.DeleteButton.Size = ((System.Drawing.Size)(resources.GetObject("DeleteButton.Size")));
			this.DeleteButton.TabIndex = ((int)(resources.GetObject("DeleteButton.TabIndex")));
			this.DeleteButton.Text = resources.GetString("DeleteButton.Text");
			this.DeleteButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("DeleteButton.TextAlign")));
            this.Source_Tooltip.SetToolTip(this.DeleteButton, resources.GetString("DeleteButton.ToolTip"));
			this.DeleteButton.Visible = ((bool)(resources.GetObject("DeleteButton.Visible")));
			this.DeleteButton.Click += new System.EventHandler(this.Delete_Clicked);
			// 
			// PropertiesButton
			// 
			this.PropertiesButton.AccessibleDescription = ((string)(resources.GetObject("PropertiesButton.AccessibleDescription")));
			this.PropertiesButton.AccessibleName = ((string)(resources.GetObject("PropertiesButton.AccessibleName")));
			this.PropertiesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("PropertiesButton.Anchor")));
			this.PropertiesButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("PropertiesButton.BackgroundImage")));
			this.PropertiesButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("PropertiesButton.Dock")));
			this.PropertiesButton.Enabled = ((bool)(resources.GetObject("PropertiesButton.Enabled")));
			this.PropertiesButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("PropertiesButton.FlatStyle")));
			this.PropertiesButton.Font = ((System.Drawing.Font)(resources.GetObject("PropertiesButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.PropertiesButton, ((string)(resources.GetObject("PropertiesButton.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.PropertiesButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("PropertiesButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.PropertiesButton, ((string)(resources.GetObject("PropertiesButton.HelpString"))));
			this.PropertiesButton.Image = ((System.Drawing.Image)(resources.GetObject("PropertiesButton.Image")));
			this.PropertiesButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PropertiesButton.ImageAlign")));
			this.PropertiesButton.ImageIndex = ((int)(resources.GetObject("PropertiesButton.ImageIndex")));
			this.PropertiesButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("PropertiesButton.ImeMode")));
			this.PropertiesButton.Location = ((System.Drawing.Point)(resources.GetObject("PropertiesButton.Location")));
			this.PropertiesButton.Name = "PropertiesButton";
			this.PropertiesButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PropertiesButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.PropertiesButton, ((bool)(resources.GetObject("PropertiesButton.ShowHelp"))));
			this.PropertiesButton.Size = ((System.Drawing.Size)(resources.GetObject("PropertiesButton.Size")));
			this.PropertiesButton.TabIndex = ((int)(resources.GetObject("PropertiesButton.TabIndex")));
			this.PropertiesButton.Text = resources.GetString("PropertiesButton.Text");
			this.PropertiesButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("PropertiesButton.TextAlign")));
            this.Source_Tooltip.SetToolTip(this.PropertiesButton, resources.GetString("PropertiesButton.ToolTip"));
			this.PropertiesButton.Visible = ((bool)(resources.GetObject("PropertiesButton.Visible")));
			this.PropertiesButton.Click += new System.EventHandler(this.Properties_Click);
			// 
			// myHelpButton
			// 
			this.myHelpButton.AccessibleDescription = ((string)(resources.GetObject("myHelpButton.AccessibleDescription")));
			this.myHelpButton.AccessibleName = ((string)(resources.GetObject("myHelpButton.AccessibleName")));
			this.myHelpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("myHelpButton.Anchor")));
			this.myHelpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("myHelpButton.BackgroundImage")));
			this.myHelpButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("myHelpButton.Dock")));
			this.myHelpButton.Enabled = ((bool)(resources.GetObject("myHelpButton.Enabled")));
			this.myHelpButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("myHelpButton.FlatStyle")));
			this.myHelpButton.Font = ((System.Drawing.Font)(resources.GetObject("myHelpButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.myHelpButton, ((string)(resources.GetObject("myHelpButton.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.myHelpButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("myHelpButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.myHelpButton, ((string)(resources.GetObject("myHelpButton.HelpString"))));
			this.myHelpButton.Image = ((System.Drawing.Image)(resources.GetObject("myHelpButton.Image")));
			this.myHelpButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myHelpButton.ImageAlign")));
			this.myHelpButton.ImageIndex = ((int)(resources.GetObject("myHelpButton.ImageIndex")));
			this.myHelpButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("myHelpButton.ImeMode")));
			this.myHelpButton.Location = ((System.Drawing.Point)(resources.GetObject("myHelpButton.Location")));
			this.myHelpButton.Name = "myHelpButton";
			this.myHelpButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("myHelpButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.myHelpButton, ((bool)(resources.GetObject("myHelpButton.ShowHelp"))));
			this.myHelpButton.Size = ((System.Drawing.Size)(resources.GetObject("myHelpButton.Size")));
			this.myHelpButton.TabIndex = ((int)(resources.GetObject("myHelpButton.TabIndex")));
			this.myHelpButton.Text = resources.GetString("myHelpButton.Text");
			this.myHelpButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("myHelpButton.TextAlign")));
            this.Source_Tooltip.SetToolTip(this.myHelpButton, resources.GetString("myHelpButton.ToolTip"));
			this.myHelpButton.Visible = ((bool)(resources.GetObject("myHelpButton.Visible")));
			this.myHelpButton.Click += new System.EventHandler(this.Help_Clicked);
			// 
			// CloseButton
			// 
			this.CloseButton.AccessibleDescription = ((string)(resources.GetObject("CloseButton.AccessibleDescription")));
			this.CloseButton.AccessibleName = ((string)(resources.GetObject("CloseButton.AccessibleName")));
			this.CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CloseButton.Anchor")));
			this.CloseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CloseButton.BackgroundImage")));
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CloseButton.Dock")));
			this.CloseButton.Enabled = ((bool)(resources.GetObject("CloseButton.Enabled")));
			this.CloseButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("CloseButton.FlatStyle")));
			this.CloseButton.Font = ((System.Drawing.Font)(resources.GetObject("CloseButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.CloseButton, ((string)(resources.GetObject("CloseButton.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.CloseButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CloseButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.CloseButton, ((string)(resources.GetObject("CloseButton.HelpString"))));
			this.CloseButton.Image = ((System.Drawing.Image)(resources.GetObject("CloseButton.Image")));
			this.CloseButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CloseButton.ImageAlign")));
			this.CloseButton.ImageIndex = ((int)(resources.GetObject("CloseButton.ImageIndex")));
			this.CloseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CloseButton.ImeMode")));
			this.CloseButton.Location = ((System.Drawing.Point)(resources.GetObject("CloseButton.Location")));
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CloseButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.CloseButton, ((bool)(resources.GetObject("CloseButton.ShowHelp"))));
			this.CloseButton.Size = ((System.Drawing.Size)(resources.GetObject("CloseButton.Size")));
			this.CloseButton.TabIndex = ((int)(resources.GetObject("CloseButton.TabIndex")));
			this.CloseButton.Text = resources.GetString("CloseButton.Text");
			this.CloseButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CloseButton.TextAlign")));
            this.Source_Tooltip.SetToolTip(this.CloseButton, resources.GetString("CloseButton.ToolTip"));
			this.CloseButton.Visible = ((bool)(resources.GetObject("CloseButton.Visible")));
			this.CloseButton.Click += new System.EventHandler(this.Close_Click);
			// 
			// CreateStandardSourcesButton
			// 
			this.CreateStandardSourcesButton.AccessibleDescription = ((string)(resources.GetObject("CreateStandardSourcesButton.AccessibleDescription")));
			this.CreateStandardSourcesButton.AccessibleName = ((string)(resources.GetObject("CreateStandardSourcesButton.AccessibleName")));
			this.CreateStandardSourcesButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("CreateStandardSourcesButton.Anchor")));
			this.CreateStandardSourcesButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CreateStandardSourcesButton.BackgroundImage")));
			this.CreateStandardSourcesButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("CreateStandardSourcesButton.Dock")));
			this.CreateStandardSourcesButton.Enabled = ((bool)(resources.GetObject("CreateStandardSourcesButton.Enabled")));
			this.CreateStandardSourcesButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("CreateStandardSourcesButton.FlatStyle")));
			this.CreateStandardSourcesButton.Font = ((System.Drawing.Font)(resources.GetObject("CreateStandardSourcesButton.Font")));
			this.helpProvider1.SetHelpKeyword(this.CreateStandardSourcesButton, ((string)(resources.GetObject("CreateStandardSourcesButton.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.CreateStandardSourcesButton, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("CreateStandardSourcesButton.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.CreateStandardSourcesButton, ((string)(resources.GetObject("CreateStandardSourcesButton.HelpString"))));
			this.CreateStandardSourcesButton.Image = ((System.Drawing.Image)(resources.GetObject("CreateStandardSourcesButton.Image")));
			this.CreateStandardSourcesButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CreateStandardSourcesButton.ImageAlign")));
			this.CreateStandardSourcesButton.ImageIndex = ((int)(resources.GetObject("CreateStandardSourcesButton.ImageIndex")));
			this.CreateStandardSourcesButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("CreateStandardSourcesButton.ImeMode")));
			this.CreateStandardSourcesButton.Location = ((System.Drawing.Point)(resources.GetObject("CreateStandardSourcesButton.Location")));
			this.CreateStandardSourcesButton.Name = "CreateStandardSourcesButton";
			this.CreateStandardSourcesButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("CreateStandardSourcesButton.RightToLeft")));
			this.helpProvider1.SetShowHelp(this.CreateStandardSourcesButton, ((bool)(resources.GetObject("CreateStandardSourcesButton.ShowHelp"))));
			this.CreateStandardSourcesButton.Size = ((System.Drawing.Size)(resources.GetObject("CreateStandardSourcesButton.Size")));
			this.CreateStandardSourcesButton.TabIndex = ((int)(resources.GetObject("CreateStandardSourcesButton.TabIndex")));
			this.CreateStandardSourcesButton.Text = resources.GetString("CreateStandardSourcesButton.Text");
			this.CreateStandardSourcesButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("CreateStandardSourcesButton.TextAlign")));
            this.Source_Tooltip.SetToolTip(this.CreateStandardSourcesButton, resources.GetString("CreateStandardSourcesButton.ToolTip"));
			this.CreateStandardSourcesButton.Visible = ((bool)(resources.GetObject("CreateStandardSourcesButton.Visible")));
			this.CreateStandardSourcesButton.Click += new System.EventHandler(this.CreateStandardSources_Clicked);
			// 
			// SourceList
			// 
			this.SourceList.AccessibleDescription = ((string)(resources.GetObject("SourceList.AccessibleDescription")));
			this.SourceList.AccessibleName = ((string)(resources.GetObject("SourceList.AccessibleName")));
			this.SourceList.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("SourceList.Anchor")));
			this.SourceList.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("SourceList.BackgroundImage")));
			this.SourceList.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("SourceList.Dock")));
			this.SourceList.Enabled = ((bool)(resources.GetObject("SourceList.Enabled")));
			this.SourceList.Font = ((System.Drawing.Font)(resources.GetObject("SourceList.Font")));
			this.helpProvider1.SetHelpKeyword(this.SourceList, ((string)(resources.GetObject("SourceList.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this.SourceList, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("SourceList.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this.SourceList, ((string)(resources.GetObject("SourceList.HelpString"))));
			this.SourceList.HideSelection = false;
			this.SourceList.ImageIndex = ((int)(resources.GetObject("SourceList.ImageIndex")));
			this.SourceList.ImageList = this.SourceListImages;
			this.SourceList.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("SourceList.ImeMode")));
			this.SourceList.Indent = ((int)(resources.GetObject("SourceList.Indent")));
			this.SourceList.ItemHeight = ((int)(resources.GetObject("SourceList.ItemHeight")));
			this.SourceList.Location = ((System.Drawing.Point)(resources.GetObject("SourceList.Location")));
			this.SourceList.Name = "SourceList";
			this.SourceList.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("SourceList.RightToLeft")));
			this.SourceList.SelectedImageIndex = ((int)(resources.GetObject("SourceList.SelectedImageIndex")));
			this.helpProvider1.SetShowHelp(this.SourceList, ((bool)(resources.GetObject("SourceList.ShowHelp"))));
			this.SourceList.ShowLines = false;
			this.SourceList.ShowPlusMinus = false;
			this.SourceList.ShowRootLines = false;
			this.SourceList.Size = ((System.Drawing.Size)(resources.GetObject("SourceList.Size")));
			this.SourceList.Sorted = true;
			this.SourceList.TabIndex = ((int)(resources.GetObject("SourceList.TabIndex")));
			this.SourceList.Text = resources.GetString("SourceList.Text");
            this.Source_Tooltip.SetToolTip(this.SourceList, resources.GetString("SourceList.ToolTip"));
			this.SourceList.Visible = ((bool)(resources.GetObject("SourceList.Visible")));
            this.SourceList.MouseHover += new System.EventHandler(this.TreeView_MouseHover);
			this.SourceList.DoubleClick += new System.EventHandler(this.List_DoubleClick);
			this.SourceList.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.SourceList_AfterSelect);
            this.SourceList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TreeView_MouseMove);
			// 
			// helpProvider1
			// 
			this.helpProvider1.HelpNamespace = ((string)(resources.GetObject("helpProvider1.HelpNamespace")));
			// 
			// ConfigureSources
			// 
			this.AcceptButton = this.CloseButton;
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.CloseButton;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.SourceList);
			this.Controls.Add(this.CreateStandardSourcesButton);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.myHelpButton);
			this.Controls.Add(this.PropertiesButton);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.NewButton);
			this.Controls.Add(this.SetDeviceDefaultSourceButton);
			this.Controls.Add(this.lblSources);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.helpProvider1.SetHelpKeyword(this, ((string)(resources.GetObject("$this.HelpKeyword"))));
			this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.helpProvider1.SetHelpString(this, ((string)(resources.GetObject("$this.HelpString"))));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "ConfigureSources";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
            this.Source_Tooltip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Load += new System.EventHandler(this.ConfigureSources_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Dlg_HelpRequested);
			this.ResumeLayout(false);

		}
#endregion

        private void TreeView_MouseHover(object sender, EventArgs e)
        {
            UpdateListItemTooltip();
        }

        /// <summary>
        /// Called on both hover and mouse move. The node under the cursor counts only when the
        /// point lies inside its text bounds, not just its row. Its type description becomes the
        /// tooltip only if the cursor has moved since the last call; otherwise the tooltip is
        /// cleared.
        /// </summary>
        private void UpdateListItemTooltip()
        {
            TreeNode tn =
                SourceList.GetNodeAt(SourceList.PointToClient(Cursor.Position));

            if (tn != null)
            {
                if (tn.Bounds.Contains(SourceList.PointToClient(Cursor.Position)))
                {
                    if (this.m_SourceListPrevCursorPosition != Cursor.Position)
                    {
                        SourceListNodeTag nodeTag = (SourceListNodeTag) tn.Tag;

                        // Relies on every node carrying a SourceListNodeTag whose type code is a
                        // dictionary key.
                        this.Source_Tooltip.SetToolTip(this.SourceList, this.m_sourceTypeDictionary[nodeTag.m_sourceTypeInt.ToString()]);
                    }
                }
                else
                {
                    this.Source_Tooltip.SetToolTip(this.SourceList, "");
                }
            }
            else
            {
                this.Source_Tooltip.SetToolTip(this.SourceList, "");
            }

            // Stored on every call, including the clearing branches.
            this.m_SourceListPrevCursorPosition = Cursor.Position;
        }

        private void TreeView_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            UpdateListItemTooltip();
        }

        private void SourceList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Opens the properties dialog modally for the selected source name; the list is not
		/// rebuilt afterwards.
		/// </summary>
		private void Properties_Click(object sender, System.EventArgs e)
		{
			TreeNode tn = SourceList.SelectedNode;

			if (tn == null) 
			{
				return;
			}

			SourceListNodeTag nodeTag = (SourceListNodeTag) tn.Tag;

			string sourceName = nodeTag.m_sourceName;

			SourceProperties dlgSourceProperties = new SourceProperties(this, sourceName);

			dlgSourceProperties.ShowDialog();
		}

		private void Close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void ConfigureSources_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Set Default, Properties and Delete share one enabled state that is true only with a
		/// selection. Other buttons are left alone.
		/// </summary>
		void DoButtons ()
		{
			bool enabled = true;
			if (this.SourceList.SelectedNode == null)
			{
				enabled = false;
			}
			this.SetDeviceDefaultSourceButton.Enabled =
				this.PropertiesButton.Enabled =
				this.DeleteButton.Enabled = enabled;
		}
		
		private void SourceList_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			DoButtons();
		}

		/// <summary>
		/// Shows a wait cursor around the native call. The list is rebuilt even after a failure, so
		/// any sources that were created still appear.
		/// </summary>
		private void CreateStandardSources_Clicked(object sender, System.EventArgs e)
		{
			Cursor prevCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			
			int rc = ScannerConfig_CreateStandardSources(this.m_ScannerInfo.Name, m_ScannerInfo.Driver);
			if (rc != 0)
			{
				String msg = String.Format(StringResourceManager.getString("Error.Create.Standard.Sources"), rc.ToString());
				MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);  
			}
			InitList();

			Cursor.Current = prevCursor;
		}
		
		/// <summary>
		/// SourceList is Sorted, so Nodes[0] is the first name in sort order. Its icon is toggled
		/// from ordinary to default only after the native set succeeds.
		/// </summary>
		private void AssignFirstSourceAsDefaultSource()
		{
			if (this.SourceList.Nodes.Count <= 0)
			{
				return;
			}
			SourceListNodeTag nodeTag = (SourceListNodeTag) this.SourceList.Nodes[0].Tag;
			string sourceName = nodeTag.m_sourceName;
			int rc = ScannerConfig_SetScannerDefaultSource(this.m_ScannerInfo.Name, sourceName);
			if (rc == 0)
			{
				ToggleSourceIcon(sourceName);
				this.m_defaultSource = sourceName;
			}
			else
			{
				String msg = String.Format(StringResourceManager.getString("Error.Set.Device.Default.Source"), rc.ToString());
				MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);  
			}
		}

		private void Delete_Clicked(object sender, System.EventArgs e)
		{
			TreeNode tn = SourceList.SelectedNode;
				
			if (tn == null) 
			{
				return;
			}

			SourceListNodeTag nodeTag = (SourceListNodeTag) tn.Tag;
			string sourceName = nodeTag.m_sourceName;

			String msg = String.Format(StringResourceManager.getString("Warning.Delete.Source"), sourceName);
			DialogResult rc = MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Delete.Source"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			if (rc == DialogResult.No)
			{
				return;
			}
			
			// Checked before the native delete because m_defaultSource is compared with the name
			// that is about to disappear.
			bool deletedDefaultSource = false;
			if (m_defaultSource != null && sourceName.Equals(m_defaultSource))
			{
				deletedDefaultSource = true;
			}

			int rcDelete = ScannerConfig_DeleteSource(this.m_ScannerInfo.Name, sourceName);
			if (rcDelete != 0)
			{
				msg = String.Format(StringResourceManager.getString("Error.Delete.Source"), rcDelete.ToString());
				MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);  

				return; // not deleted, get out of here
			}

			// Removing the node first keeps Nodes[0] from being the deleted source when a new
			// default is picked below.
			this.SourceList.Nodes.Remove(tn); // need this for AssignFirstSourceAsDefaultSource(), but otherwise DoButtons() will handle this

			this.SourceList.SelectedNode = null;
			DoButtons();

			if (deletedDefaultSource)
			{
				// Cleared first so a failed reassignment leaves no stale default name.
				m_defaultSource = null;
				if (this.SourceList.Nodes.Count > 0)
				{
					AssignFirstSourceAsDefaultSource();
				}
			}
		}

		/// <summary>
		/// Flips the first node with the given name between the two icons. Both ImageIndex and
		/// SelectedImageIndex change, so the icon also holds while selected, and calling it twice
		/// restores the node.
		/// </summary>
		private void ToggleSourceIcon(string sourceName)
		{
			foreach(TreeNode tn in this.SourceList.Nodes)
			{
				SourceListNodeTag nodeTag = (SourceListNodeTag) tn.Tag;

				if (nodeTag.m_sourceName.Equals(sourceName))
				{
					int inx = tn.ImageIndex;
					if (inx == c_nonDefaultInx)
					{
						tn.ImageIndex = c_defaultInx;
						tn.SelectedImageIndex = c_defaultInx;
					}
					else
					{
						tn.ImageIndex = c_nonDefaultInx;
						tn.SelectedImageIndex = c_nonDefaultInx;
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Acts only on OK with a created source. The chosen type description is mapped back to a
		/// code, which is -1 if unmatched, and the node is added with the ordinary icon.
		/// </summary>
		private void New_Clicked(object sender, System.EventArgs e)
		{
			SourceProperties dlgSourceProperties = new SourceProperties(this, "");
			DialogResult rc = dlgSourceProperties.ShowDialog();
			if (rc == DialogResult.OK)
			{
				bool created = dlgSourceProperties.NewSourceCreated();
				if (created)
				{
					string sSourceName = dlgSourceProperties.GetSourceName();

					string sSourceType = dlgSourceProperties.GetSourceType();

					int sourceTypeInt = this.SourceTypeString2int(sSourceType);

	                TreeNode tn = new TreeNode(sSourceName, c_nonDefaultInx, c_nonDefaultInx);

					SourceListNodeTag nodeTag = new SourceListNodeTag(sSourceName, sourceTypeInt);
					tn.Tag = nodeTag;

					this.SourceList.Nodes.Add(tn);

					StringBuilder sbDefaultSourceBuff = new StringBuilder(c_nameMax, c_nameMax);
					int rcNew = ScannerConfig_GetScannerDefaultSource(this.m_ScannerInfo.Name, sbDefaultSourceBuff, c_nameMax);
					// Decides by the buffer length rather than the return code: an empty default
					// name makes the new source the scanner's default.
					if (sbDefaultSourceBuff.Length == 0)
					{
						rcNew = ScannerConfig_SetScannerDefaultSource(this.m_ScannerInfo.Name, sSourceName);
						if (rcNew == 0)
						{
							ToggleSourceIcon(sSourceName);
							this.m_defaultSource = sSourceName;
						}
						else
						{
							String msg = String.Format(StringResourceManager.getString("Error.Set.Device.Default.Source"), rcNew.ToString());
							MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);  
						}

					}
				}
			}
		}

		private void SetDeviceDefaultSource_Clicked(object sender, System.EventArgs e)
		{
			// cannot unset it if it is scanner's default source
			// need to specify new one first
			TreeNode tn = SourceList.SelectedNode;
				
			if (tn == null) 
			{
				return;
			}

			SourceListNodeTag nodeTag = (SourceListNodeTag) tn.Tag;

			string sourceName = nodeTag.m_sourceName;

			// On success the old default's icon is turned off before the new one is turned on. If
			// X is both, it goes ordinary and then default again, so it stays marked.
			int rc = ScannerConfig_SetScannerDefaultSource(this.m_ScannerInfo.Name, sourceName);
			if (rc == 0)
			{
				if (m_defaultSource != null)
				{
					ToggleSourceIcon(m_defaultSource);
				}
				this.m_defaultSource = sourceName;
				ToggleSourceIcon(sourceName);
				// Repaints so both changed icons show at once.
				this.SourceList.Refresh();
			}
			else
			{
				String msg = String.Format(StringResourceManager.getString("Error.Set.Device.Default.Source"), rc.ToString());
				MessageBox.Show(msg, StringResourceManager.getString("DialogTitle.Configuration.Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);  
			}
		}

		private void Help_Clicked(object sender, System.EventArgs e)
		{
			ScannerConfigHelp.ShowHelp(this, c_helpTopic);
		}

		private string c_helpTopic = null;

		private void Dlg_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ScannerConfigHelp.ShowHelp(this, c_helpTopic);
			// Marking the request handled keeps F1 from being processed further after the topic is
			// shown.
			hlpevent.Handled = true;
		}

		/// <summary>
		/// Double-clicking a source opens the same properties dialog as the Properties button.
		/// </summary>
		private void List_DoubleClick(object sender, System.EventArgs e)
		{
			this.Properties_Click(sender, e);
		}
	}
}
