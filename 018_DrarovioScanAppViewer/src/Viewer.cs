/*
 * Hosts a scanned document in a window with two modes: a thumbnail mode for reviewing pages
 * (accept, reject, rescan, scan to end, delete, swap, rotate, move) and an interactive mode for
 * tuning processing settings, either for one page or for the startup profile. Scanning is
 * delegated to a ScanDocumentWorker created on the first scan; its SheetReady and completion
 * callbacks push the document into the thumbnail control and turn user input back on. Mode changes
 * always go through the ThumbnailMode flag followed by UpdateView, which shows one viewer,
 * relabels and re-lays out the buttons and sets menu and tool states. Before a page is edited, its
 * output image and results file are copied into a temp folder so Cancel can restore them, and the
 * selection is remembered so it can be restored on return. Window placement and zoom are read from
 * and written to one Configuration section, and the caller's termination handler is invoked and
 * then cleared when a session is accepted or rejected.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
using Drarovio.ScanApp.Controls;
using Drarovio.ScanApp.Library;
using Drarovio.ScanApp.Library.Properties;
using Drarovio.ScanApp.Utility;
using Drarovio.ScanApp.Viewer.InteractiveViewer;
using Drarovio.Shared.DataTypes;

namespace Drarovio.ScanApp.Viewer
{
    /// <summary>
    /// Only one window is tracked at a time: the constructor stores itself in m_instance and
    /// FormClosed clears it, and the static HandleException relies on that reference.
    /// </summary>
    public class Viewer : System.Windows.Forms.Form
    {
        #region == Constants ==

        /// <summary>
        /// Horizontal gap in pixels between the right-aligned command controls, e.g. Accept.Left =
        /// Cancel.Left - 20 - Accept.Width.
        /// </summary>
        private const int ButtonSpacing = 20;

        /// <summary>
        /// Section and keys under which GetConfigurationInformation reads, and
        /// SaveConfigurationInformation writes, the window bounds, window state and zoom values.
        /// </summary>
        private const string c_ViewerSection = "Drarovio.ScanApp.Viewer";
        private const string c_Left = "X";
        private const string c_Top = "Y";
        private const string c_Width = "W";
        private const string c_Height = "H";
        private const string c_State = "S";
        private const string c_ZoomSliderLevel = "ZoomSlider";
        private const string c_InteractiveViewerZoomLevel = "ZoomFactor";

        private const int c_MinimumViewerWidth = 150;
        private const int c_MinimumControlPanelWidth = 100;
        private const int c_MinimumControlPanelHeight = 100;
        private const int c_PanelFramePadding = 4;
        private const int c_SplitterSize = 4;
        private const int c_MinimumFormWidth = 258;
        private const int c_MinimumFormHeight = 150;
        private const int c_VertScrollWidth = 16;

        #endregion == Constants ==

        /// <summary>
        /// Public and static so HandleException can reach the live form; it is null before
        /// construction and after the form has closed.
        /// </summary>
        public static Viewer m_instance = null;

        /// <summary>
        /// Built up with += in StartScan and ShowSettings, then invoked once and set to null by
        /// Accept_Click or Cancel_Click, so the caller is notified once per session.
        /// </summary>
        private EventHandler m_terminationHandler = null;
        /// <summary>
        /// Created by DoScanHelper on the first scan and reused afterwards; the edit, rotate, swap,
        /// move and clean handlers dereference it, so they expect a scan to have been started.
        /// </summary>
        private ScanDocumentWorker m_ScanWorker = null;
        /// <summary>
        /// Lets UserInputAllowed re-post itself to the UI thread with its argument when it is
        /// called from another thread.
        /// </summary>
        private delegate void BooleanMethodInvoker(bool someValue);

        private ScanTaskParameters m_ScanTaskParameters = null;

        /// <summary>
        /// True shows the thumbnail view and false the interactive viewer; most handlers branch on
        /// it to decide what a click means.
        /// </summary>
        private bool m_bThumbnailMode = true;

        /// <summary>
        /// False means the scan runs with the form hidden: the worker is built with !m_showViewer,
        /// and ScanningDoneHandler accepts the document automatically instead of re-enabling input.
        /// </summary>
        private bool m_showViewer = true;

        /// <summary>
        /// True from RescanSelectedSheet until ScanningDoneHandler handles the rescan;
        /// SheetReadyHandler skips its update while it is set.
        /// </summary>
        private bool m_RescanSheetMode = false;

        private int m_Left = 0;
        private int m_Top = 0;
        /// <summary>
        /// Insert position of the sheet being rescanned; ScanningDoneHandler passes it to
        /// ReplaceSheetWithLastSheet.
        /// </summary>
        private int m_RescanSheetIndex = -1;
        /// <summary>
        /// Page count captured just before a rescan; the growth after the scan tells
        /// ScanningDoneHandler whether a sheet arrived and how many pages it added.
        /// </summary>
        private int m_LastDocumentPageCount = -1;
        private int m_Width = c_MinimumFormWidth; // minimum size
        private int m_Height = c_MinimumFormHeight;
        private int m_MinimumHeight = c_MinimumFormHeight; // minimum size
        private int m_MinimumWidth = 150;
        /// <summary>
        /// Set once a session has been accepted or rejected; Viewer_FormClosing cancels a close
        /// while it is still false.
        /// </summary>
        private bool m_FinishButtonClicked = false;
        /// <summary>
        /// Mirrors the last UserInputAllowed call; it is false while a scan is running, and
        /// Viewer_FormClosing uses it to choose its close behaviour.
        /// </summary>
        private bool m_UserInputAllowed = true;

        /// <summary>
        /// Selection captured when a page is opened for cleaning, and put back on the thumbnail
        /// control when the interactive view is left through Accept or Cancel.
        /// </summary>
        private List<int> pageToClean;

        #region == Context Sensitive Help Topics ==

        /// <summary>
        /// Help pages passed to DRAROVIOHelp.ShowHelp; HelpContents_Click picks one from the
        /// current mode.
        /// </summary>
        private const string INTERACTIVE_HELP_TOPIC = "Connectivity_Use/VirtualReScan_Interactive_Viewer_Overview.htm";
        private const string THUMBNAIL_HELP_TOPIC = "Desktop_Productivity/DRAROVIO_Thumbnail_Viewer.htm";

        #endregion == Context Sensitive Help Topics ==

        /// <summary>
        /// Temp folder and backup paths are filled in by the constructor; CleanWithDRAROVIO_Clicked
        /// writes the backups there and Cancel_Click copies them back.
        /// </summary>
        public static string m_TempFolder = string.Empty;
        public static string m_OriginalImageFile = string.Empty;
        public static string m_OriginalResultsFile = string.Empty;

        public delegate void ViewerClosedEventHandler(object sender, EventArgs ea);

        /// <summary>
        /// Null until ShowSettings or the first CleanWithDRAROVIO_Clicked creates it;
        /// UpdateStatusBar hides the status bar while it is null.
        /// </summary>
        private ScanAppSettings m_Settings = null;

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.StatusStrip m_statusBar;
        private System.Windows.Forms.Panel CommandsPanel;
        private System.Windows.Forms.Button Accept;
        private System.Windows.Forms.Panel ViewerPanel;
        private System.Windows.Forms.Button Reset;
        private System.Windows.Forms.Button Cancel;
        private Drarovio.ScanApp.Viewer.InteractiveViewer.InteractiveViewer m_InteractiveViewer;
        private System.Windows.Forms.ToolStripMenuItem FileMenu;
        private System.Windows.Forms.ToolStripMenuItem AcceptMenu;
        private System.Windows.Forms.ToolStripMenuItem RejectMenu;
        private System.Windows.Forms.ToolStripMenuItem RescanMenu;
        private System.Windows.Forms.ToolStripMenuItem ScanToEndMenu;
        private System.Windows.Forms.ToolStripMenuItem DeleteMenu;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStrip ThumbnailViewerToolbar;
        private System.Windows.Forms.ToolStripButton AcceptDocument;
        private System.Windows.Forms.ToolStripButton RejectDocument;
        private System.Windows.Forms.ImageList ThumbnailViewerImageList;
        private System.Windows.Forms.ImageList InteractiveViewerImageList;
        private System.Windows.Forms.ToolStripButton RescanImages;
        private System.Windows.Forms.ToolStripButton ScanToEnd;
        private System.Windows.Forms.ToolStripButton Delete;
        private System.Windows.Forms.ToolStripButton Rotate90;
        private System.Windows.Forms.ToolStripButton Rotate180;
        private System.Windows.Forms.ToolStripButton Rotate270;
        private System.Windows.Forms.ToolStripButton DRAROVIO;
        private System.Windows.Forms.ToolStripButton Help;
        private System.Windows.Forms.ToolStripSeparator AcceptButtonSeparator;
        private System.Windows.Forms.ToolStripSeparator ScanButtonSeparator;
        private System.Windows.Forms.ToolStripSeparator EditButtonSeparator;
        private System.Windows.Forms.ToolStripSeparator RotateButtonSeparator;
        private System.Windows.Forms.ToolStripSeparator DRAROVIOButtonSeparator;
        private System.Windows.Forms.TrackBar ZoomSlider;
        private System.Windows.Forms.ToolStripButton ResetButton;
        private System.Windows.Forms.Panel ZoomToolbarPanel;
        private System.Windows.Forms.ToolStrip ZoomToolStrip;
        private System.Windows.Forms.ToolStripButton Zoom100;
        private System.Windows.Forms.ToolStripButton Zoom50;
        private System.Windows.Forms.ToolStripButton Zoom75;
        private System.Windows.Forms.ToolStripButton ZoomToFit;
        private System.Windows.Forms.ToolStripButton Zoom200;
        private System.Windows.Forms.ToolStripButton Zoom25;
        private Drarovio.ScanApp.Controls.DocThumbnailViewer m_ThumbnailViewer;
        private System.Windows.Forms.ToolStripButton StopScan;
        private System.Windows.Forms.ToolStripMenuItem RefreshMenu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem DRAROVIOMenu;
        private System.Windows.Forms.ToolStripMenuItem Rotate90Menu;
        private System.Windows.Forms.ToolStripMenuItem Rotate180Menu;
        private System.Windows.Forms.ToolStripMenuItem Rotate270Menu;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem EditMenu;
        private System.Windows.Forms.ToolStripMenuItem ScanMenu;
        private System.Windows.Forms.ToolStripMenuItem SwapMenu;
        private System.Windows.Forms.ToolStripButton Swap;
        private System.Windows.Forms.ToolStripStatusLabel m_msgStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_sizeStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_skewStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_brightnessStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_contrastStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_colorModeStatusLabel;
        private System.Windows.Forms.ToolStripStatusLabel m_specklesStatusLabel;
        private System.Windows.Forms.ToolStripMenuItem contentsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutDrarovioMenuItem;

        /// <summary>
        /// Disposes the designer's component container (which owns the two image lists) before the
        /// base form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the events. Several menu items and toolbar buttons share
        /// one handler each, the zoom buttons carry their percentage as a Tag string that
        /// Zoom_Click parses ("0" for zoom to fit), and the slider covers 25–400 in steps of 25.
        /// The rotate Tags set to "" here are replaced with RotationType values by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Viewer));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.FileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.AcceptMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.RejectMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.RefreshMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.DeleteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.SwapMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Rotate90Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.Rotate180Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.Rotate270Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.DRAROVIOMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ScanMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.RescanMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ScanToEndMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutDrarovioMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ThumbnailViewerToolbar = new System.Windows.Forms.ToolStrip();
            this.AcceptDocument = new System.Windows.Forms.ToolStripButton();
            this.RejectDocument = new System.Windows.Forms.ToolStripButton();
            this.ResetButton = new System.Windows.Forms.ToolStripButton();
            this.AcceptButtonSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.RescanImages = new System.Windows.Forms.ToolStripButton();
            this.ScanToEnd = new System.Windows.Forms.ToolStripButton();
            this.ScanButtonSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.Delete = new System.Windows.Forms.ToolStripButton();
            this.Swap = new System.Windows.Forms.ToolStripButton();
            this.EditButtonSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.Rotate90 = new System.Windows.Forms.ToolStripButton();
            this.Rotate180 = new System.Windows.Forms.ToolStripButton();
            this.Rotate270 = new System.Windows.Forms.ToolStripButton();
            this.RotateButtonSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.DRAROVIO = new System.Windows.Forms.ToolStripButton();
            this.DRAROVIOButtonSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.Help = new System.Windows.Forms.ToolStripButton();
            this.m_statusBar = new System.Windows.Forms.StatusStrip();
            this.m_msgStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_sizeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_skewStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_brightnessStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_contrastStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_colorModeStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_specklesStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.CommandsPanel = new System.Windows.Forms.Panel();
            this.ZoomToolbarPanel = new System.Windows.Forms.Panel();
            this.ZoomToolStrip = new System.Windows.Forms.ToolStrip();
            this.ZoomToFit = new System.Windows.Forms.ToolStripButton();
            this.Zoom100 = new System.Windows.Forms.ToolStripButton();
            this.Zoom25 = new System.Windows.Forms.ToolStripButton();
            this.Zoom50 = new System.Windows.Forms.ToolStripButton();
            this.Zoom75 = new System.Windows.Forms.ToolStripButton();
            this.Zoom200 = new System.Windows.Forms.ToolStripButton();
            this.ZoomSlider = new System.Windows.Forms.TrackBar();
            this.Reset = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Accept = new System.Windows.Forms.Button();
            this.ViewerPanel = new System.Windows.Forms.Panel();
            this.m_ThumbnailViewer = new Drarovio.ScanApp.Controls.DocThumbnailViewer();
            this.m_InteractiveViewer = new Drarovio.ScanApp.Viewer.InteractiveViewer.InteractiveViewer();
            this.ThumbnailViewerImageList = new System.Windows.Forms.ImageList(this.components);
            this.InteractiveViewerImageList = new System.Windows.Forms.ImageList(this.components);
            this.StopScan = new System.Windows.Forms.ToolStripButton();
            this.MainMenu.SuspendLayout();
            this.ThumbnailViewerToolbar.SuspendLayout();
            this.m_statusBar.SuspendLayout();
            this.CommandsPanel.SuspendLayout();
            this.ZoomToolbarPanel.SuspendLayout();
            this.ZoomToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomSlider)).BeginInit();
            this.ViewerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenu,
            this.EditMenu,
            this.ScanMenu,
            this.HelpMenu});
            resources.ApplyResources(this.MainMenu, "MainMenu");
            this.MainMenu.Name = "MainMenu";
            // 
            // FileMenu
            // 
            this.FileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AcceptMenu,
            this.RejectMenu,
            this.RefreshMenu});
            this.FileMenu.Name = "FileMenu";
            resources.ApplyResources(this.FileMenu, "FileMenu");
            // 
            // AcceptMenu
            // 
            this.AcceptMenu.Name = "AcceptMenu";
            resources.ApplyResources(this.AcceptMenu, "AcceptMenu");
            this.AcceptMenu.Click += new System.EventHandler(this.Accept_Click);
            // 
            // RejectMenu
            // 
            this.RejectMenu.Name = "RejectMenu";
            resources.ApplyResources(this.RejectMenu, "RejectMenu");
            this.RejectMenu.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // RefreshMenu
            // 
            this.RefreshMenu.Name = "RefreshMenu";
            resources.ApplyResources(this.RefreshMenu, "RefreshMenu");
            this.RefreshMenu.Click += new System.EventHandler(this.ResetButton_Clicked);
            // 
            // EditMenu
            // 
            this.EditMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DeleteMenu,
            this.SwapMenu,
            this.toolStripSeparator1,
            this.Rotate90Menu,
            this.Rotate180Menu,
            this.Rotate270Menu,
            this.toolStripSeparator2,
            this.DRAROVIOMenu});
            this.EditMenu.Name = "EditMenu";
            resources.ApplyResources(this.EditMenu, "EditMenu");
            // 
            // DeleteMenu
            // 
            this.DeleteMenu.Name = "DeleteMenu";
            resources.ApplyResources(this.DeleteMenu, "DeleteMenu");
            this.DeleteMenu.Click += new System.EventHandler(this.m_ThumbnailViewer_DeleteSelectedPages);
            // 
            // SwapMenu
            // 
            this.SwapMenu.Name = "SwapMenu";
            resources.ApplyResources(this.SwapMenu, "SwapMenu");
            this.SwapMenu.Click += new System.EventHandler(this.Swap_Clicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // Rotate90Menu
            // 
            this.Rotate90Menu.Name = "Rotate90Menu";
            resources.ApplyResources(this.Rotate90Menu, "Rotate90Menu");
            this.Rotate90Menu.Tag = "";
            this.Rotate90Menu.Click += new System.EventHandler(this.Rotate_Clicked);
            // 
            // Rotate180Menu
            // 
            this.Rotate180Menu.Name = "Rotate180Menu";
            resources.ApplyResources(this.Rotate180Menu, "Rotate180Menu");
            this.Rotate180Menu.Tag = "";
            this.Rotate180Menu.Click += new System.EventHandler(this.Rotate_Clicked);
            // 
            // Rotate270Menu
            // 
            this.Rotate270Menu.Name = "Rotate270Menu";
            resources.ApplyResources(this.Rotate270Menu, "Rotate270Menu");
            this.Rotate270Menu.Tag = "";
            this.Rotate270Menu.Click += new System.EventHandler(this.Rotate_Clicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // DRAROVIOMenu
            // 
            this.DRAROVIOMenu.Name = "DRAROVIOMenu";
            resources.ApplyResources(this.DRAROVIOMenu, "DRAROVIOMenu");
            this.DRAROVIOMenu.Click += new System.EventHandler(this.CleanWithDRAROVIO_Clicked);
            // 
            // ScanMenu
            // 
            this.ScanMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RescanMenu,
            this.ScanToEndMenu});
            this.ScanMenu.Name = "ScanMenu";
            resources.ApplyResources(this.ScanMenu, "ScanMenu");
            // 
            // RescanMenu
            // 
            this.RescanMenu.Name = "RescanMenu";
            resources.ApplyResources(this.RescanMenu, "RescanMenu");
            this.RescanMenu.Click += new System.EventHandler(this.Rescan_Click);
            // 
            // ScanToEndMenu
            // 
            this.ScanToEndMenu.Name = "ScanToEndMenu";
            resources.ApplyResources(this.ScanToEndMenu, "ScanToEndMenu");
            this.ScanToEndMenu.Click += new System.EventHandler(this.ScanToEnd_Click);
            // 
            // HelpMenu
            // 
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsMenuItem,
            this.aboutDrarovioMenuItem});
            this.HelpMenu.Name = "HelpMenu";
            resources.ApplyResources(this.HelpMenu, "HelpMenu");
            // 
            // contentsMenuItem
            // 
            this.contentsMenuItem.Name = "contentsMenuItem";
            resources.ApplyResources(this.contentsMenuItem, "contentsMenuItem");
            this.contentsMenuItem.Click += new System.EventHandler(this.HelpContents_Click);
            // 
            // aboutDrarovioMenuItem
            // 
            this.aboutDrarovioMenuItem.Name = "aboutDrarovioMenuItem";
            resources.ApplyResources(this.aboutDrarovioMenuItem, "aboutDrarovioMenuItem");
            this.aboutDrarovioMenuItem.Click += new System.EventHandler(this.HelpAbout_Click);
            // 
            // ThumbnailViewerToolbar
            // 
            this.ThumbnailViewerToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ThumbnailViewerToolbar.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.ThumbnailViewerToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AcceptDocument,
            this.RejectDocument,
            this.ResetButton,
            this.AcceptButtonSeparator,
            this.RescanImages,
            this.ScanToEnd,
            this.ScanButtonSeparator,
            this.Delete,
            this.Swap,
            this.EditButtonSeparator,
            this.Rotate90,
            this.Rotate180,
            this.Rotate270,
            this.RotateButtonSeparator,
            this.DRAROVIO,
            this.DRAROVIOButtonSeparator,
            this.Help});
            resources.ApplyResources(this.ThumbnailViewerToolbar, "ThumbnailViewerToolbar");
            this.ThumbnailViewerToolbar.Name = "ThumbnailViewerToolbar";
            // 
            // AcceptDocument
            // 
            resources.ApplyResources(this.AcceptDocument, "AcceptDocument");
            this.AcceptDocument.Name = "AcceptDocument";
            this.AcceptDocument.Click += new System.EventHandler(this.Accept_Click);
            // 
            // RejectDocument
            // 
            resources.ApplyResources(this.RejectDocument, "RejectDocument");
            this.RejectDocument.Name = "RejectDocument";
            this.RejectDocument.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // ResetButton
            // 
            resources.ApplyResources(this.ResetButton, "ResetButton");
            this.ResetButton.Name = "ResetButton";
            this.ResetButton.Click += new System.EventHandler(this.ResetButton_Clicked);
            this.ResetButton.Visible = false;
            // 
            // AcceptButtonSeparator
            // 
            this.AcceptButtonSeparator.Name = "AcceptButtonSeparator";
            resources.ApplyResources(this.AcceptButtonSeparator, "AcceptButtonSeparator");
            // 
            // RescanImages
            // 
            resources.ApplyResources(this.RescanImages, "RescanImages");
            this.RescanImages.Name = "RescanImages";
            this.RescanImages.Click += new System.EventHandler(this.Rescan_Click);
            // 
            // ScanToEnd
            // 
            resources.ApplyResources(this.ScanToEnd, "ScanToEnd");
            this.ScanToEnd.Name = "ScanToEnd";
            this.ScanToEnd.Click += new System.EventHandler(this.ScanToEnd_Click);
            // 
            // ScanButtonSeparator
            // 
            this.ScanButtonSeparator.Name = "ScanButtonSeparator";
            resources.ApplyResources(this.ScanButtonSeparator, "ScanButtonSeparator");
            // 
            // Delete
            // 
            resources.ApplyResources(this.Delete, "Delete");
            this.Delete.Name = "Delete";
            this.Delete.Click += new System.EventHandler(this.m_ThumbnailViewer_DeleteSelectedPages);
            // 
            // Swap
            // 
            resources.ApplyResources(this.Swap, "Swap");
            this.Swap.Name = "Swap";
            this.Swap.Click += new System.EventHandler(this.Swap_Clicked);
            // 
            // EditButtonSeparator
            // 
            this.EditButtonSeparator.Name = "EditButtonSeparator";
            resources.ApplyResources(this.EditButtonSeparator, "EditButtonSeparator");
            // 
            // Rotate90
            // 
            resources.ApplyResources(this.Rotate90, "Rotate90");
            this.Rotate90.Name = "Rotate90";
            this.Rotate90.Tag = "";
            this.Rotate90.Click += new System.EventHandler(this.Rotate_Clicked);
            // 
            // Rotate180
            // 
            resources.ApplyResources(this.Rotate180, "Rotate180");
            this.Rotate180.Name = "Rotate180";
            this.Rotate180.Tag = "";
            this.Rotate180.Click += new System.EventHandler(this.Rotate_Clicked);
            // 
            // Rotate270
            // 
            resources.ApplyResources(this.Rotate270, "Rotate270");
            this.Rotate270.Name = "Rotate270";
            this.Rotate270.Tag = "";
            this.Rotate270.Click += new System.EventHandler(this.Rotate_Clicked);
            // 
            // RotateButtonSeparator
            // 
            this.RotateButtonSeparator.Name = "RotateButtonSeparator";
            resources.ApplyResources(this.RotateButtonSeparator, "RotateButtonSeparator");
            // 
            // DRAROVIO
            // 
            resources.ApplyResources(this.DRAROVIO, "DRAROVIO");
            this.DRAROVIO.Name = "DRAROVIO";
            this.DRAROVIO.Click += new System.EventHandler(this.CleanWithDRAROVIO_Clicked);
            // 
            // DRAROVIOButtonSeparator
            // 
            this.DRAROVIOButtonSeparator.Name = "DRAROVIOButtonSeparator";
            resources.ApplyResources(this.DRAROVIOButtonSeparator, "DRAROVIOButtonSeparator");
            // 
            // Help
            // 
            resources.ApplyResources(this.Help, "Help");
            this.Help.Name = "Help";
            this.Help.Click += new System.EventHandler(this.HelpContents_Click);
            // 
            // m_statusBar
            // 
            this.m_statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_msgStatusLabel,
            this.m_sizeStatusLabel,
            this.m_skewStatusLabel,
            this.m_brightnessStatusLabel,
            this.m_contrastStatusLabel,
            this.m_colorModeStatusLabel,
            this.m_specklesStatusLabel});
            resources.ApplyResources(this.m_statusBar, "m_statusBar");
            this.m_statusBar.Name = "m_statusBar";
            // 
            // m_msgStatusLabel
            // 
            this.m_msgStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.m_msgStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_msgStatusLabel.Margin = new System.Windows.Forms.Padding(0, 3, 0, 1);
            this.m_msgStatusLabel.Name = "m_msgStatusLabel";
            resources.ApplyResources(this.m_msgStatusLabel, "m_msgStatusLabel");
            this.m_msgStatusLabel.Spring = true;
            // 
            // m_sizeStatusLabel
            // 
            this.m_sizeStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.m_sizeStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_sizeStatusLabel.Name = "m_sizeStatusLabel";
            resources.ApplyResources(this.m_sizeStatusLabel, "m_sizeStatusLabel");
            // 
            // m_skewStatusLabel
            // 
            this.m_skewStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.m_skewStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_skewStatusLabel.Name = "m_skewStatusLabel";
            resources.ApplyResources(this.m_skewStatusLabel, "m_skewStatusLabel");
            // 
            // m_brightnessStatusLabel
            // 
            this.m_brightnessStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.m_brightnessStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_brightnessStatusLabel.Name = "m_brightnessStatusLabel";
            resources.ApplyResources(this.m_brightnessStatusLabel, "m_brightnessStatusLabel");
            // 
            // m_contrastStatusLabel
            // 
            this.m_contrastStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.m_contrastStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_contrastStatusLabel.Name = "m_contrastStatusLabel";
            resources.ApplyResources(this.m_contrastStatusLabel, "m_contrastStatusLabel");
            // 
            // m_colorModeStatusLabel
            // 
            this.m_colorModeStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.m_colorModeStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_colorModeStatusLabel.Name = "m_colorModeStatusLabel";
            resources.ApplyResources(this.m_colorModeStatusLabel, "m_colorModeStatusLabel");
            // 
            // m_specklesStatusLabel
            // 
            this.m_specklesStatusLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.m_specklesStatusLabel.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.m_specklesStatusLabel.Name = "m_specklesStatusLabel";
            resources.ApplyResources(this.m_specklesStatusLabel, "m_specklesStatusLabel");
            // 
            // CommandsPanel
            // 
            this.CommandsPanel.Controls.Add(this.ZoomToolbarPanel);
            this.CommandsPanel.Controls.Add(this.ZoomSlider);
            this.CommandsPanel.Controls.Add(this.Reset);
            this.CommandsPanel.Controls.Add(this.Cancel);
            this.CommandsPanel.Controls.Add(this.Accept);
            resources.ApplyResources(this.CommandsPanel, "CommandsPanel");
            this.CommandsPanel.Name = "CommandsPanel";
            // 
            // ZoomToolbarPanel
            // 
            resources.ApplyResources(this.ZoomToolbarPanel, "ZoomToolbarPanel");
            this.ZoomToolbarPanel.Controls.Add(this.ZoomToolStrip);
            this.ZoomToolbarPanel.Name = "ZoomToolbarPanel";
            // 
            // ZoomToolStrip
            // 
            resources.ApplyResources(this.ZoomToolStrip, "ZoomToolStrip");
            this.ZoomToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ZoomToFit,
            this.Zoom100,
            this.Zoom25,
            this.Zoom50,
            this.Zoom75,
            this.Zoom200});
            this.ZoomToolStrip.Name = "ZoomToolStrip";
            // 
            // ZoomToFit
            // 
            this.ZoomToFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ZoomToFit, "ZoomToFit");
            this.ZoomToFit.Name = "ZoomToFit";
            this.ZoomToFit.Tag = "0";
            this.ZoomToFit.Click += new System.EventHandler(this.Zoom_Click);
            // 
            // Zoom100
            // 
            this.Zoom100.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Zoom100, "Zoom100");
            this.Zoom100.Name = "Zoom100";
            this.Zoom100.Tag = "100";
            this.Zoom100.Click += new System.EventHandler(this.Zoom_Click);
            // 
            // Zoom25
            // 
            this.Zoom25.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Zoom25, "Zoom25");
            this.Zoom25.Name = "Zoom25";
            this.Zoom25.Tag = "25";
            this.Zoom25.Click += new System.EventHandler(this.Zoom_Click);
            // 
            // Zoom50
            // 
            this.Zoom50.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Zoom50, "Zoom50");
            this.Zoom50.Name = "Zoom50";
            this.Zoom50.Tag = "50";
            this.Zoom50.Click += new System.EventHandler(this.Zoom_Click);
            // 
            // Zoom75
            // 
            this.Zoom75.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Zoom75, "Zoom75");
            this.Zoom75.Name = "Zoom75";
            this.Zoom75.Tag = "75";
            this.Zoom75.Click += new System.EventHandler(this.Zoom_Click);
            // 
            // Zoom200
            // 
            this.Zoom200.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.Zoom200, "Zoom200");
            this.Zoom200.Name = "Zoom200";
            this.Zoom200.Tag = "200";
            this.Zoom200.Click += new System.EventHandler(this.Zoom_Click);
            // 
            // ZoomSlider
            // 
            resources.ApplyResources(this.ZoomSlider, "ZoomSlider");
            this.ZoomSlider.LargeChange = 75;
            this.ZoomSlider.Maximum = 400;
            this.ZoomSlider.Minimum = 25;
            this.ZoomSlider.Name = "ZoomSlider";
            this.ZoomSlider.SmallChange = 25;
            this.ZoomSlider.TickStyle = System.Windows.Forms.TickStyle.None;
            this.ZoomSlider.Value = 100;
            this.ZoomSlider.ValueChanged += new System.EventHandler(this.ZoomSlider_ValueChanged);
            // 
            // Reset
            // 
            resources.ApplyResources(this.Reset, "Reset");
            this.Reset.Name = "Reset";
            this.Reset.UseVisualStyleBackColor = true;
            this.Reset.Click += new System.EventHandler(this.ResetButton_Clicked);
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Accept
            // 
            resources.ApplyResources(this.Accept, "Accept");
            this.Accept.Name = "Accept";
            this.Accept.UseVisualStyleBackColor = true;
            this.Accept.Click += new System.EventHandler(this.Accept_Click);
            // 
            // ViewerPanel
            // 
            this.ViewerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ViewerPanel.Controls.Add(this.m_ThumbnailViewer);
            this.ViewerPanel.Controls.Add(this.m_InteractiveViewer);
            resources.ApplyResources(this.ViewerPanel, "ViewerPanel");
            this.ViewerPanel.Name = "ViewerPanel";
            // 
            // m_ThumbnailViewer
            // 
            this.m_ThumbnailViewer.ActivePageIndex = -1;
            this.m_ThumbnailViewer.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.m_ThumbnailViewer, "m_ThumbnailViewer");
            this.m_ThumbnailViewer.Name = "m_ThumbnailViewer";
            this.m_ThumbnailViewer.ZoomFactor = 100;
            // 
            // m_InteractiveViewer
            // 
            this.m_InteractiveViewer.FormShowing = false;
            resources.ApplyResources(this.m_InteractiveViewer, "m_InteractiveViewer");
            this.m_InteractiveViewer.MasterImageFile = "";
            this.m_InteractiveViewer.Name = "m_InteractiveViewer";
            this.m_InteractiveViewer.OutputImageFile = "";
            this.m_InteractiveViewer.SettingsMode = false;
            this.m_InteractiveViewer.ZoomFactor = 100;
            // 
            // ThumbnailViewerImageList
            // 
            this.ThumbnailViewerImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ThumbnailViewerImageList.ImageStream")));
            this.ThumbnailViewerImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.ThumbnailViewerImageList.Images.SetKeyName(0, "save 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(1, "baddoc.ico");
            this.ThumbnailViewerImageList.Images.SetKeyName(2, "import 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(3, "Rescan Multi Page 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(4, "Stop Hand 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(5, "cut 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(6, "copy 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(7, "paste 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(8, "delete 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(9, "rectangle 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(10, "rotate 90 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(11, "rotate 180 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(12, "rotate 270 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(13, "undo 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(14, "Redo 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(15, "DRAROVIO 32x32.png");
            this.ThumbnailViewerImageList.Images.SetKeyName(16, "Help32x32.png");
            // 
            // InteractiveViewerImageList
            // 
            this.InteractiveViewerImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.InteractiveViewerImageList, "InteractiveViewerImageList");
            this.InteractiveViewerImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // StopScan
            // 
            resources.ApplyResources(this.StopScan, "StopScan");
            this.StopScan.Name = "StopScan";
            // 
            // Viewer
            // 
            this.AcceptButton = this.Accept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.ThumbnailViewerToolbar);
            this.Controls.Add(this.ViewerPanel);
            this.Controls.Add(this.CommandsPanel);
            this.Controls.Add(this.m_statusBar);
            this.Controls.Add(this.MainMenu);
            this.MainMenuStrip = this.MainMenu;
            this.Name = "Viewer";
            this.Load += new System.EventHandler(this.DRAROVIOViewer_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Viewer_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Viewer_FormClosing);
            this.Resize += new System.EventHandler(this.Viewer_Resize);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Viewer_HelpRequested);
            this.ResizeEnd += new System.EventHandler(this.Viewer_ResizeEnd);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.ThumbnailViewerToolbar.ResumeLayout(false);
            this.ThumbnailViewerToolbar.PerformLayout();
            this.m_statusBar.ResumeLayout(false);
            this.m_statusBar.PerformLayout();
            this.CommandsPanel.ResumeLayout(false);
            this.ZoomToolbarPanel.ResumeLayout(false);
            this.ZoomToolbarPanel.PerformLayout();
            this.ZoomToolStrip.ResumeLayout(false);
            this.ZoomToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomSlider)).EndInit();
            this.ViewerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code

        #region Constructor, Destructor

        /// <summary>
        /// The order matters: m_instance is set first so HandleException can reach the form during
        /// startup, and InitializeComponent must run before the configuration is applied to the
        /// controls.
        /// </summary>
        public Viewer()
        {
            m_instance = this;
            InitializeComponent();
            Icon = Drarovio.ScanApp.Library.Properties.Resources.DRAROVIO_DRAROVIOIcon;
            GetConfigurationInformation();
            // The interactive viewer starts without settings; ShowSettings or
            // CleanWithDRAROVIO_Clicked initializes it again once a ScanAppSettings object exists.
            m_InteractiveViewer.Initialize(null);
            m_InteractiveViewer.SetMainViewer(this);
            m_MinimumWidth = m_InteractiveViewer.MinimumSize.Width;
            // The minimum client height stacks the interactive viewer's minimum height with the
            // status bar, the thumbnail toolbar and the main menu.
            m_MinimumHeight = m_InteractiveViewer.MinimumSize.Height + m_statusBar.Height + ThumbnailViewerToolbar.Height + MainMenu.Height;
            // MinimumSize applies to the whole window, so the non-client part (Height -
            // ClientRectangle.Height, i.e. title bar and borders) is added. Example: a client
            // minimum of 385 with 39 px of frame gives 424.
            MinimumSize = new Size(m_MinimumWidth, m_MinimumHeight + Height - ClientRectangle.Height);
            Utility.InitMainFormInfo(this, AcceptButton);
            m_ThumbnailViewer.BeforeSelectedPagesMoved += new EventHandler<MoveThumbnailEventArgs>(m_ThumbnailViewer_BeforeSelectedPagesMoved);
            m_ThumbnailViewer.DeleteSelectedPages += new EventHandler(m_ThumbnailViewer_DeleteSelectedPages);
            m_ThumbnailViewer.SelectionChanged += new EventHandler(m_ThumbnailViewer_SelectionChanged);

            // Takes a copy of the selection, so later changes on the control do not alter this
            // list.
            pageToClean = new List<int>(m_ThumbnailViewer.SelectedPageIndices);

            // The designer leaves these Tags empty; Rotate_Clicked casts Tag straight to
            // RotationType, so each button and its menu twin needs the enum value here.
            Rotate90.Tag = Drarovio.Shared.DataTypes.Document.RotationType.Clockwise90;
            Rotate90Menu.Tag = Drarovio.Shared.DataTypes.Document.RotationType.Clockwise90;
            Rotate180.Tag = Drarovio.Shared.DataTypes.Document.RotationType.Clockwise180;
            Rotate180Menu.Tag = Drarovio.Shared.DataTypes.Document.RotationType.Clockwise180;
            Rotate270.Tag = Drarovio.Shared.DataTypes.Document.RotationType.Clockwise270;
            Rotate270Menu.Tag = Drarovio.Shared.DataTypes.Document.RotationType.Clockwise270;

            // Backups of the page being cleaned live under the local application data folder, at
            // fixed file names that the next clean overwrites.
            m_TempFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Galtarix\DRAROVIOTemp");
            m_OriginalImageFile = Path.Combine(m_TempFolder, "DRAROVIOTemp.img");
            m_OriginalResultsFile = Path.Combine(m_TempFolder, "DRAROVIOTemp.img.results");

            // The folder must exist before CleanWithDRAROVIO_Clicked copies files into it.
            FileSystem.DirectoryCreate(m_TempFolder);

            // At this point no scan parameters exist, so CanRescan is false and Rescan starts
            // disabled.
            SetUI();
        }

        /// <summary>
        /// Runs when the garbage collector finalizes the object, on the finalizer thread, so when
        /// it runs is not tied to the window closing.
        /// </summary>
        ~Viewer()
        {
            FileSystem.DirectoryDelete(m_TempFolder);
            SaveConfigurationInformation();
        }

        #endregion Constructor, Destructor

        #region Public Properties

        /// <summary>
        /// The setter only stores the flag; callers must call UpdateView afterwards for the screen
        /// to follow.
        /// </summary>
        public bool ThumbnailMode
        {
            get { return m_bThumbnailMode;}
            set
            {
                if (m_bThumbnailMode != value)
                {
                    m_bThumbnailMode = value;
                }
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Logs the exception and makes sure the form is visible. It then lets the worker report
        /// the error when a scan has been started, and otherwise shows a message box owned by the
        /// form, or with no owner when m_instance is null.
        /// </summary>
        private static void HandleException(Exception ex)
        {
            EventLogger.logException(ex);

            if (m_instance != null)
            {
                if (!m_instance.Visible)
                {
                    m_instance.Show();
                }
                if (m_instance.m_ScanWorker != null)
                {
                    m_instance.m_ScanWorker.HandleException(ex);
                }
                else
                {
                    MessageBox.Show(m_instance, ex.Message, Drarovio.ScanApp.Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan);
                }
            }
            else
            {
                MessageBox.Show(m_instance, ex.Message, Drarovio.ScanApp.Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan);
            }
        }

        /// <summary>
        /// Entry point for a scan session: the parameters and the hidden/shown choice are stored,
        /// the form starts in thumbnail mode and a whole-document scan begins. Exceptions are
        /// logged and routed through HandleException, not rethrown.
        /// </summary>
        public void StartScan(ScanTaskParameters parameters, EventHandler terminationHandler, bool showViewer)
        {
            try
            {
                EventLogger.log(@"Starting scan from viewer ...");

                m_ScanTaskParameters = parameters;
                m_showViewer = showViewer;

                // Repeated calls add handlers, and they stay attached until Accept_Click or
                // Cancel_Click invokes them and clears the field.
                m_terminationHandler +=	terminationHandler;

                ThumbnailMode = true;
                // In hidden mode the form is never shown; ScanningDoneHandler then finishes the
                // session through Accept_Click.
                if (showViewer)
                {
                    Show();
                    UpdateView();
                }

                // Clears the flag so SheetReadyHandler updates the thumbnails while this scan
                // runs.
                m_RescanSheetMode = false;
                DoScan();
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                HandleException(ex);
            }
            finally
            {
                EventLogger.log("Scanning started from viewer.");
            }
        }

        /// <summary>
        /// Opens the interactive viewer on the startup profile itself rather than on a page.
        /// SettingsMode is set before the settings object is built, and Accept_Click and
        /// Cancel_Click use it to choose profile handling over page handling.
        /// </summary>
        public void ShowSettings(ScanTaskParameters parameters, EventHandler terminationHandler)
        {
            try
            {
                EventLogger.log("Displaying settings dialog ...");

                m_InteractiveViewer.SettingsMode = true;

                m_Settings = new ScanAppSettings(m_InteractiveViewer, this);
                var profile = Drarovio.ScanApp.Library.AppStartupOptions.Instance.Profile;
                m_Settings.Profile = profile;
                m_InteractiveViewer.Initialize(m_Settings);

                m_terminationHandler += terminationHandler;
                this.m_ScanTaskParameters = parameters;
                // Interactive mode together with SettingsMode=true is what sends OK and Cancel
                // into their settings branches.
                ThumbnailMode = false;
                AcceptButton = Accept;
                CancelButton = Cancel;
                Show();
                UpdateView();
            }
            catch (Exception ex)
            {
                EventLogger.logException(ex);
                HandleException(ex);
            }
            finally
            {
                EventLogger.log("Settings dialog display completed.");
            }
        }

        /// <summary>
        /// Fills the status labels from the detection results held by m_Settings. Brightness and
        /// contrast are parsed as integers and rescaled by ConvertFrom255To100Range, so Int32.Parse
        /// throws if either result is not an integer string.
        /// </summary>
        public void UpdateStatusBar()
        {
            if (m_Settings == null)
            {
                m_statusBar.Visible = false;
                return;
            }

            m_msgStatusLabel.Text = "";
            m_sizeStatusLabel.Text = Resources.Size + ": " +
                m_Settings.GetResult("DetectedWidth") + " x " +
                m_Settings.GetResult("DetectedHeight");
            m_skewStatusLabel.Text = Resources.Skew + ": " + m_Settings.GetResult("DetectedSkew");
            m_brightnessStatusLabel.Text = Resources.Brightness + ": " +
                Utility.ConvertFrom255To100Range(Int32.Parse(m_Settings.GetResult("DetectedBrightness").ToString()));
            m_contrastStatusLabel.Text = Resources.Contrast + ": " +
                Utility.ConvertFrom255To100Range(Int32.Parse(m_Settings.GetResult("DetectedContrast").ToString()));
            m_colorModeStatusLabel.Text = m_Settings.GetResult("DetectedColor").ToString();
            if (m_colorModeStatusLabel.Text == null)
            {
                m_colorModeStatusLabel.Text = "";
            }
            m_specklesStatusLabel.Text = Resources.Speckles + ": " + m_Settings.GetResult("SpeckleCount");


            m_statusBar.Visible = true;
        }

        // If there are any settings in use and the accept or cancel button is pressed at the same time, use the values
        // used by the settings panel.
        public void ClickDelayedButton(Button ButtonToClick, object sender, System.EventArgs e)
        {
            // Buttons are matched by reference, so only the form's own Accept, Cancel and Reset
            // run a handler; any other button does nothing. Accept_Click hands Accept to
            // SetViewerDelayedButton while the settings timer is running, and this is the entry
            // that runs the matching handler.
            if (ButtonToClick == Accept)
            {
                Accept_Click(sender, e);
                return;
            }

            if (ButtonToClick == Cancel)
            {
                Cancel_Click(sender, e);
                return;
            }

            if (ButtonToClick == Reset)
            {
                ResetButton_Clicked(sender, e);
                return;
            }
        }

        #endregion Public Methods

        #region Display Logic

        /// <summary>
        /// Switches the whole window between the two layouts while layout is suspended; the finally
        /// block resumes layout even if a step throws.
        /// </summary>
        private void UpdateView()
        {
            try
            {
                SuspendLayout();
                if (ThumbnailMode)

                {
                    m_InteractiveViewer.Hide();
                    m_ThumbnailViewer.Dock = DockStyle.Fill;

                    this.Text = Resources.Viewer_TitleBarText_Thumbnail;

                    Accept.Text = Resources.ButtonText_Accept;
                    Cancel.Text = Resources.ButtonText_Reject;
                    Reset.Visible = false;
                    // Reset is hidden in this mode, so Cancel takes its slot and the others shift
                    // left. Example: Reset.Left 700 and Accept.Width 75 give Cancel.Left 700 and
                    // Accept.Left 605, and the slider ends 20 px left of that.
                    Cancel.Left = Reset.Left;
                    Accept.Left = Cancel.Left - ButtonSpacing - Accept.Width;

                    ZoomSlider.Left = Accept.Left - ButtonSpacing - ZoomSlider.Width;

                    ThumbnailViewerToolbar.Visible = true;

                    // Called after the toolbar becomes visible so the panel bounds are computed
                    // from the toolbar position.
                    Viewer_Resize(this, null);
                    
                    ResetButton.Text = Resources.ButtonText_Refresh;
                    ResetButton.ToolTipText = Resources.ButtonTextTip_Refresh;

                    // Edit actions start disabled; m_ThumbnailViewer_SelectionChanged enables them
                    // once pages are selected.
                    RescanImages.Enabled = false;
                    ScanToEnd.Enabled = true;
                    Delete.Enabled = false;
                    Rotate90.Enabled = false;
                    Rotate180.Enabled = false;
                    Rotate270.Enabled = false;
                    DRAROVIO.Enabled = false;
                    Swap.Enabled = false;

                    FileMenu.Visible = true;
                    EditMenu.Visible = true;
                    ScanMenu.Visible = true;

                    RefreshMenu.Text = Resources.ButtonText_Refresh;
                    RefreshMenu.ToolTipText = Resources.ButtonTextTip_Refresh;

                    DeleteMenu.Enabled = false;
                    Rotate90Menu.Enabled = false;
                    Rotate180Menu.Enabled = false;
                    Rotate270Menu.Enabled = false;
                    DRAROVIOMenu.Enabled = false;
                    RescanMenu.Enabled = false;
                    ScanToEndMenu.Enabled = true;
                    SwapMenu.Enabled = false;
                    m_statusBar.Visible = false;

                    ZoomToolbarPanel.Visible = false;
                    ZoomSlider.Visible = true;

                    m_ThumbnailViewer.Visible = true;
                    // Applies the slider's current value, since ZoomSlider_ValueChanged only fires
                    // on later changes.
                    m_ThumbnailViewer.ZoomFactor = ZoomSlider.Value;
                    m_ThumbnailViewer.RefreshPages();
                }
                else
                {
                    m_ThumbnailViewer.Hide();
                    m_InteractiveViewer.Dock = DockStyle.Fill;

                    this.Text = Resources.Viewer_TitleBarText_Interactive;
                    Accept.Text = Resources.ButtonText_OK;
                    Cancel.Text = Resources.ButtonText_Cancel;
                    Reset.Text = Resources.ButtonText_Reset;
                    Reset.Visible = true;
                    // All three buttons are laid out from the right edge of the form. Example:
                    // Width 800 with 75 px buttons gives Reset 705, Cancel 610 and Accept 515.
                    Reset.Left = this.Width - ButtonSpacing - Reset.Width;
                    Cancel.Left = Reset.Left - ButtonSpacing - Cancel.Width;
                    Accept.Left = Cancel.Left - ButtonSpacing - Accept.Width;

                    ZoomToolbarPanel.Left = Accept.Left - ButtonSpacing - ZoomToolbarPanel.Width;

                    ZoomSlider.Visible = false;
                    ZoomToolbarPanel.Visible = true;
                    // Refreshes the tool and menu enabled states from the current selection before
                    // the toolbar is hidden.
                    m_ThumbnailViewer_SelectionChanged(this, null);

                    ThumbnailViewerToolbar.Visible = false;

                    FileMenu.Visible = false;
                    EditMenu.Visible = false;
                    ScanMenu.Visible = false;

                    m_InteractiveViewer.Visible = true;
                    // Re-initializes the viewer with the current settings, which may have been
                    // created or replaced since the last entry into this mode.
                    m_InteractiveViewer.Initialize(m_Settings);

                    // Shows detection values only when a settings object exists; otherwise the
                    // status bar is hidden.
                    UpdateStatusBar();

                    Viewer_Resize(this, null);
                    m_InteractiveViewer.ShowForm(true);
                }
            }
            finally
            {
                ResumeLayout();
            }
        }

        #endregion

        #region Delayed UI Calls

        /// <summary>
        /// Used to marshal SetUI and the thumbnail Refresh onto the UI thread.
        /// </summary>
        private delegate void VoidVoidDelegate();

        #endregion

        #region Configuration Information

        /// <summary>
        /// Each stored value falls back to the current field as its default and is then clamped to
        /// the primary screen. Left and Top outside 0..screen size become 0, and Width or Height
        /// outside 1..screen size become three quarters of the screen. Example: stored width 2500
        /// on a 1920 px screen gives 1440.
        /// </summary>
        private void GetConfigurationInformation()
        {
            try
            {
                EventLogger.log("Viewer GetConfigurationInformation Entry");
                EventLogger.log("Getting form information from configuration file");
        
                // When no state has been stored, the window opens maximized.
                int wndState = Convert.ToInt32(FormWindowState.Maximized);
                m_Left = Configuration.GetSetting(c_ViewerSection, c_Left, m_Left); if (!((m_Left >= 0) && (m_Left <= Screen.PrimaryScreen.Bounds.Width)))
                {
                    m_Left = 0;
                }
                m_Top = Configuration.GetSetting(c_ViewerSection, c_Top, m_Top); if (!((m_Top >= 0) && (m_Top <= Screen.PrimaryScreen.Bounds.Height)))
                {
                    m_Top = 0;
                }
                m_Width = Configuration.GetSetting(c_ViewerSection, c_Width, m_Width); if (!((m_Width > 0) && (m_Width <= Screen.PrimaryScreen.Bounds.Width)))
                {
                    m_Width = Screen.PrimaryScreen.Bounds.Width * 3 / 4;
                }
                m_Height = Configuration.GetSetting(c_ViewerSection, c_Height, m_Height); if (!((m_Height > 0) && (m_Height <= Screen.PrimaryScreen.Bounds.Height)))
                {
                    m_Height = Screen.PrimaryScreen.Bounds.Height * 3 / 4;
                }
                wndState = Configuration.GetSetting(c_ViewerSection, c_State, wndState);

                this.Left = m_Left;
                this.Top = m_Top;
                this.Width = m_Width;
                this.Height = m_Height;
                EventLogger.log("Form location information: (" + m_Left + ", " + m_Top + ", " + m_Width + ", " + m_Height + ")");

                // A window is never restored minimized; a stored minimized state opens as Normal.
                if (wndState == Convert.ToInt32(FormWindowState.Minimized))
                {
                    wndState = Convert.ToInt32(FormWindowState.Normal);
                }

                if (wndState == Convert.ToInt32(FormWindowState.Maximized))
                {
                    EventLogger.log("Form size maximized");
                }
                else
                {
                    EventLogger.log("Form size is normal");
                }

                // Any stored state other than Maximized, including unknown numbers, opens the
                // window as Normal.
                if (wndState == Convert.ToInt32(FormWindowState.Maximized))
                {
                    WindowState = FormWindowState.Maximized;
                }
                else
                {
                    WindowState = FormWindowState.Normal;
                }

                #region Load Thumbnail Viewer Zoom Slider Setting
                // default: zoom to fit
                int zoomLevel = 100;
                // TrackBar throws on values outside its 25–400 range; this method has only a
                // finally, so such a stored value propagates out to the constructor or Load.
                zoomLevel = Configuration.GetSetting(c_ViewerSection, c_ZoomSliderLevel, zoomLevel);
                ZoomSlider.Value = zoomLevel;
                m_ThumbnailViewer.ZoomFactor = ZoomSlider.Value;
                #endregion
                #region Load Interactive Viewer Zoom Factor Setting
                // Defaults to 0, the same value the zoom-to-fit button's Tag carries.
                int zoomFactor = 0;
                zoomFactor = Configuration.GetSetting(c_ViewerSection, c_InteractiveViewerZoomLevel, zoomFactor);
                m_InteractiveViewer.ZoomFactor = zoomFactor;
                #endregion
            }
            finally
            {
                EventLogger.log("InteractiveViewer GetConfigurationInformation Exit");
            }
        }

        /// <summary>
        /// Writes the current bounds, the window state and the thumbnail zoom under the same keys
        /// that GetConfigurationInformation reads.
        /// </summary>
        private void SaveConfigurationInformation()
        {
            Configuration.SaveSetting(c_ViewerSection, c_Left, this.Left);
            Configuration.SaveSetting(c_ViewerSection, c_Top, this.Top);
            Configuration.SaveSetting(c_ViewerSection, c_Width, this.Width);
            Configuration.SaveSetting(c_ViewerSection, c_Height, this.Height);

            if (WindowState == FormWindowState.Maximized)
            {
                Configuration.SaveSetting(c_ViewerSection, c_State, Convert.ToInt32(FormWindowState.Maximized));
            }
            else
            {
                // 1 is the integer value of FormWindowState.Minimized, which
                // GetConfigurationInformation turns into Normal, so any non-maximized window
                // reloads as Normal.
                Configuration.SaveSetting(c_ViewerSection, c_State, 1);
            }
            Configuration.SaveSetting(c_ViewerSection, c_ZoomSliderLevel, ZoomSlider.Value);
        }
        #endregion

        #region Zoom Methods

        /// <summary>
        /// Affects only the interactive viewer; thumbnail zoom comes from the slider.
        /// </summary>
        private void ZoomToLevel(int zoomlevel)
        {
            m_InteractiveViewer.ZoomFactor = zoomlevel;
        }

        #endregion

        #region Scanning Logic

        /// <summary>
        /// During a rescan the new sheet first lands at the end of the document, and
        /// ScanningDoneHandler moves it into place; skipping the update here keeps the thumbnails
        /// from showing the sheet at the end in the meantime.
        /// </summary>
        private void SheetReadyHandler(object sender, EventArgs args)
        {
            if (m_RescanSheetMode)
            {
                return;
            }

            m_ThumbnailViewer.Document = m_ScanWorker.ScanTaskParameters.Document;
        }

        /// <summary>
        /// SetUI refreshes the Rescan button first. Nothing happens unless CanRescan holds and
        /// there is a valid insert position and a document.
        /// </summary>
        private void RescanSelectedSheet()
        {
            SetUI();
            if (!CanRescan())
            {
                return;
            }


            m_RescanSheetIndex = m_ThumbnailViewer.CurrentInsertPosition;

            if (m_RescanSheetIndex > -1 &&
                m_ScanTaskParameters.Document != null)
            {
                m_RescanSheetMode = true;

                // Recorded before scanning so ScanningDoneHandler can measure how many pages the
                // new sheet added.
                m_LastDocumentPageCount = m_ScanTaskParameters.Document.PageCount;
                DoScanSingleSheet();
            }
        }

        /// <summary>
        /// A rescan needs a document with pages, a valid insert position and an active page, and at
        /// most one selected page (0 or 1).
        /// </summary>
        private bool CanRescan()
        {
            return m_ScanTaskParameters != null
                && m_ScanTaskParameters.Document != null
                && m_ScanTaskParameters.Document.HasPages
                && m_ThumbnailViewer.CurrentInsertPosition > -1
                && m_ThumbnailViewer.ActivePageIndex > -1
                && m_ThumbnailViewer.SelectedPageCount < 2;
        }

        /// <summary>
        /// Pages are removed from the worker's document first, and the thumbnail control is then
        /// given the updated document.
        /// </summary>
        private void DeleteSelectedPages()
        {
            if (m_ScanWorker.ScanTaskParameters.Document != null)
            {
                m_ScanWorker.ScanTaskParameters.Document.DeletePages( m_ThumbnailViewer.SelectedPageIndices );
                m_ThumbnailViewer.UpdateDocument(m_ScanWorker.ScanTaskParameters.Document);
            }
        }
        #endregion

        #region Form UI Logic

        /// <summary>
        /// Uses Invoke, so a caller on another thread waits until the UI thread has updated the
        /// button.
        /// </summary>
        private void SetUI()
        {
            if (this.InvokeRequired)
            {
                Viewer.VoidVoidDelegate del = SetUI;
                this.Invoke(del);
                return;
            }
            RescanImages.Enabled = CanRescan();
        }

        /// <summary>
        /// Unlike SetUI this uses BeginInvoke, so from another thread the controls change later and
        /// the caller does not wait. While input is off, Accept, Cancel, the menu, the toolbar and
        /// the thumbnail control are all disabled.
        /// </summary>
        private void UserInputAllowed(bool bAllow)
        {
            if (this.InvokeRequired)
            {
                Viewer.BooleanMethodInvoker del = UserInputAllowed;
                BeginInvoke(del, bAllow);
                return;
            }

            if(bAllow)
            {
                ScanToEnd.Enabled = false;
                ScanToEnd.Enabled = true;
            }

            // Kept for Viewer_FormClosing, which refuses a close of the shown viewer while a scan
            // holds input.
            m_UserInputAllowed = bAllow;

            this.Accept.Enabled = bAllow;
            this.Cancel.Enabled = bAllow;

            this.MainMenu.Enabled = bAllow;
            this.ThumbnailViewerToolbar.Enabled = bAllow;
            this.m_ThumbnailViewer.Enabled = bAllow;
        }

        #endregion Form UI Logic

        #region Worker Interactions

        private void DoScan()
        {
            DoScanHelper(false);
        }

        private void DoScanSingleSheet()
        {
            DoScanHelper(true);
        }

        /// <summary>
        /// The worker is created once, with the parameters, done callback, hidden flag and this
        /// form as they are at that moment, and is reused for later scans.
        /// </summary>
        private void DoScanHelper(bool singleSheet)
        {
            if (m_ScanWorker == null)
            {
                m_ScanWorker = new ScanDocumentWorker(
                    m_ScanTaskParameters,
                    new EventHandler(ScanningDoneHandler),
                    !m_showViewer,
                    this
                );
            }

            if (m_ScanWorker != null)
            {
                // to update thumbnail for newly scanned sheets
                // if they are added to end of existing document
                m_ScanWorker.SheetReady += SheetReadyHandler;

                // Input stays off until ScanningDoneHandler re-enables it, which it does only when
                // the viewer is shown.
                UserInputAllowed(false);

                if (singleSheet)
                {
                    m_ScanWorker.RunScanSingleSheet();
                }
                else // scan whole document
                {
                    m_ScanWorker.Run();
                }
            }
        }
        #endregion Worker Interactions

        #region UI Click Event Handlers

        private void ScanToEnd_Click(object sender, EventArgs e)
        {
            DoScan();
        }

        private void Rescan_Click(object sender, EventArgs e)
        {
            RescanSelectedSheet();
        }

        private void ViewSwitchButton_Click(object sender, EventArgs e)
        {
            ThumbnailMode = !ThumbnailMode;
            UpdateView();
        }

        #endregion UI Click Event Handlers

        #region Help

        // right-clicking on any button raises a HelpRequested event in client area
        // this is independent from F1 events being processed in the thumbnail panel
        private void HelpContents_Click(object sender, System.EventArgs ea)
        {
            // The same handler serves the menu item, the toolbar button and the form's
            // HelpRequested event.
            DRAROVIOHelp.ShowHelp(this,m_bThumbnailMode ? THUMBNAIL_HELP_TOPIC : INTERACTIVE_HELP_TOPIC);
        }

        /// <summary>
        /// Any failure while building or showing the about box is only logged, and the box is
        /// disposed in every case.
        /// </summary>
        private void HelpAbout_Click(object sender, System.EventArgs ea)
        {
            AboutBox aboutBox = null;
            try
            {
                aboutBox = new AboutBox();
                aboutBox.Initialize( ELicenseLevel.NONE );
                aboutBox.ShowDialog( this );
            }
            catch( System.Exception x )
            {
                EventLogger.logException( x.Message );
            }
            finally
            {
                if( aboutBox != null )
                {
                    aboutBox.Dispose();
                }
            }
        }

        private void Viewer_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hea)
        {
            HelpContents_Click(sender, hea);
        }

        #endregion Help

        /// <summary>
        /// Runs when the worker finishes. After a rescan that added pages, the new last sheet
        /// replaces the sheet at the recorded index. Example: 10 pages before and 12 after set
        /// hasBlankBack to true, while 11 after sets it to false.
        /// </summary>
        private void ScanningDoneHandler(object sender,
            EventArgs e)
        {
            if (m_RescanSheetMode &&
                m_ScanTaskParameters.Document.PageCount > m_LastDocumentPageCount)
            {
                bool hasBlankBack = (m_ScanTaskParameters.Document.PageCount - m_LastDocumentPageCount == 2);
                m_ScanTaskParameters.Document.ReplaceSheetWithLastSheet(m_RescanSheetIndex, hasBlankBack);
            }

            // With the viewer shown, the thumbnails get the final document and input is turned
            // back on; in hidden mode the session is accepted right away.
            if (m_showViewer)
            {
                m_ThumbnailViewer.Document = m_ScanWorker.ScanTaskParameters.Document;

                // Do not use Update() here.
                // It prevents wait cursor from displaying
                // after invalidation.
                m_ThumbnailViewer.RefreshPages();

                if (m_RescanSheetMode)
                {
                    // The control may be touched here from a thread other than its own, so Refresh
                    // is marshaled through Invoke when needed.
                    if (m_ThumbnailViewer.InvokeRequired)
                    {
                        VoidVoidDelegate del = m_ThumbnailViewer.Refresh;
                        m_ThumbnailViewer.Invoke(del);
                    }
                    else
                    {
                        m_ThumbnailViewer.Refresh();
                    }
                    // The flag is cleared only on this path, after the replaced sheet has been
                    // drawn.
                    m_RescanSheetMode = false;
                }

                SetUI();
                UserInputAllowed(true);
            }
            else
            {
                // In thumbnail mode with the viewer hidden, Accept_Click skips the empty-document
                // prompt and AcceptDocument; it saves the configuration and calls the termination
                // handler.
                Accept_Click(this, null);
            }
        }

        #region Form Management Logic

        /// <summary>
        /// Reads the configuration again on load, overriding what the constructor applied, and then
        /// lays out for the current mode.
        /// </summary>
        private void DRAROVIOViewer_Load(object sender, System.EventArgs e)
        {
            GetConfigurationInformation();
            UpdateView();
        }

        /// <summary>
        /// The panel starts 1 px left of and above its area and is 2 px wider than the client,
        /// which puts its side borders just outside the window. Example: client 800x600, toolbar at
        /// 24 and 39 high, commands panel 50 high give (-1, 62, 802, 488).
        /// </summary>
        private void Viewer_Resize(object sender, System.EventArgs ea)
        {
            if (ThumbnailMode)
            {
                ViewerPanel.Bounds = new Rectangle(-1, ThumbnailViewerToolbar.Top + ThumbnailViewerToolbar.Height-1, ClientSize.Width + 2, ClientSize.Height - ThumbnailViewerToolbar.Top - ThumbnailViewerToolbar.Height - CommandsPanel.Height + 1);
            }
            else
            {
                ViewerPanel.Bounds = new Rectangle(-1, MainMenu.Height-1, ClientSize.Width + 2, ClientSize.Height - MainMenu.Height - CommandsPanel.Height - m_statusBar.Height + 1);
            }
        }

        /// <summary>
        /// Re-places the buttons relative to Reset.Left after the user finishes resizing, using the
        /// same rules as UpdateView.
        /// </summary>
        private void Viewer_ResizeEnd(object sender, System.EventArgs e)
        {
            if (ThumbnailMode)
            {
                Cancel.Left = Reset.Left;
                Accept.Left = Cancel.Left - ButtonSpacing - Accept.Width;

                ZoomSlider.Left = Accept.Left - ButtonSpacing - ZoomSlider.Width;
            }
            else
            {
                Cancel.Left = Reset.Left - ButtonSpacing - Cancel.Width;
                Accept.Left = Cancel.Left - ButtonSpacing - Accept.Width;

                ZoomSlider.Left = Accept.Left - ButtonSpacing - ZoomSlider.Width;
            }
        }

        /// <summary>
        /// With input allowed, a close first saves the configuration, then tries a Cancel. In
        /// interactive mode Cancel_Click does not set m_FinishButtonClicked, so the close is
        /// cancelled and only the view changes or the form hides. During a scan the shown viewer
        /// refuses to close, while the hidden one is allowed to close.
        /// </summary>
        private void Viewer_FormClosing(object sender, FormClosingEventArgs e) 
        {
            if (m_UserInputAllowed)
            {
                SaveConfigurationInformation();
                if (!m_FinishButtonClicked)
                {
                    Cancel_Click(sender, e);
                    if (!m_FinishButtonClicked)
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                if (m_showViewer)
                {
                    e.Cancel = true;
                    return;
                }
                m_FinishButtonClicked = true;
            }
        }

        private void Viewer_FormClosed(object sender, FormClosedEventArgs ea)
        {
            // Lets the page view go of its device context on every way out of the window.
            m_InteractiveViewer.Terminate();
            // Cleared so HandleException no longer targets the closed form.
            Viewer.m_instance = null;
        }


        /// <summary>
        /// Cancel has three meanings. In thumbnail mode it rejects the document and notifies the
        /// caller. In settings mode it drops the profile edits and hides the form. When a page is
        /// being edited it restores that page and returns to the thumbnails.
        /// </summary>
        private void Cancel_Click(object sender, System.EventArgs ea)
        {
            if (ThumbnailMode)
            {
                m_FinishButtonClicked = true;
                if (m_ScanWorker != null)
                {
                    m_ScanWorker.RejectDocument();
                }

                if (m_terminationHandler != null)
                {
                    m_terminationHandler(sender, ea);
                    m_terminationHandler = null;
                }
            }
            else if (m_InteractiveViewer.SettingsMode)
            {
                if (m_Settings != null)
                {
                    m_Settings.Reset(false);
                }
                SaveConfigurationInformation();
                // Hides rather than closes, so the same form instance can be shown again.
                Hide();

                // Marks the startup profile as unchanged after its edits have been reset.
                Drarovio.ScanApp.Library.AppStartupOptions.Instance.Profile.HasChanged = false;

                if (m_terminationHandler != null)
                {
                    m_terminationHandler(sender, ea);
                    m_terminationHandler = null;
                }
            }
            else
            {
                // Stops any pending delayed update and clears a parked button, so a click that was
                // waiting for the timer is not replayed after cancelling.
                if (m_InteractiveViewer.GetSettingsTimerEnabled())
                {
                    m_InteractiveViewer.StopUpdateDelayTimer();
                }
                m_InteractiveViewer.SetViewerDelayedButton(null);
                if (m_Settings != null)
                {
                    m_Settings.Reset(false);
                }
                // This restores the output image and its results from the backups taken in
                // CleanWithDRAROVIO_Clicked, which discards every interactive edit. It relies on
                // CleanWithDRAROVIO_Clicked having run for the current page.
                File.Copy(m_OriginalImageFile, m_InteractiveViewer.OutputImageFile, true);
                File.Copy(m_OriginalResultsFile, m_InteractiveViewer.OutputImageFile + ".results", true);
                // The viewer is cleared before the switch back, and the thumbnail control is then
                // given the document and the selection saved when editing began.
                m_InteractiveViewer.ClearViewer();
                ThumbnailMode = true;
                UpdateView();
                m_ThumbnailViewer.UpdateDocument(m_ScanWorker.ScanTaskParameters.Document);
                m_ThumbnailViewer.SelectedPageIndices = pageToClean;
            }
        }

        /// <summary>
        /// In thumbnail mode Accept finishes the session, refusing an empty document while the
        /// viewer is shown. When a page is being edited it saves the page's changes and returns to
        /// the thumbnails. In settings mode it flags the profile as changed and hides the form.
        /// </summary>
        private void Accept_Click(object sender, System.EventArgs ea)
        {
            if (ThumbnailMode)
            {
                if (m_ScanWorker != null && !m_ScanWorker.ScanTaskParameters.Document.HasPages && m_showViewer)
                {
                    MessageBox.Show(this, Resources.Viewer_EmptyDocument, Drarovio.ScanApp.Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan);
                    return;
                }
                m_FinishButtonClicked = true;
                SaveConfigurationInformation();
                // In hidden mode the worker has already accepted the document when the scan ended
                // (or marked it cancelled), so it is converted only from the shown viewer.
                if (m_ScanWorker != null && m_showViewer)
                {
                    m_ScanWorker.AcceptDocument();
                }

                if (m_terminationHandler != null)
                {
                    m_terminationHandler(sender, ea);
                    m_terminationHandler = null;
                }
            }
            else
            {
                if (!m_InteractiveViewer.SettingsMode)
                {
                    // While the settings timer is running, Accept is parked and this click does
                    // nothing more; ClickDelayedButton is the entry that runs it again later.
                    if (m_InteractiveViewer.GetSettingsTimerEnabled())
                    {
                        m_InteractiveViewer.SetViewerDelayedButton(Accept);
                        return;
                    }
                    m_InteractiveViewer.SetViewerDelayedButton(null);
                    // Only changed settings are written: the profile goes to "<master
                    // image>.profile", which CleanWithDRAROVIO_Clicked reads the next time this
                    // page is opened, and the results are saved as well.
                    if(m_Settings != null && m_Settings.Changed)
                    {
                        m_Settings.Profile.Serialize(m_InteractiveViewer.MasterImageFile + ".profile");
                        m_Settings.SaveResultsToFile();
                    }
                    SaveConfigurationInformation();
                    m_InteractiveViewer.ClearViewer();
                    ThumbnailMode = true;
                    UpdateView();
                    m_ThumbnailViewer.UpdateDocument(m_ScanWorker.ScanTaskParameters.Document);
                    m_ThumbnailViewer.SelectedPageIndices = pageToClean;
                }
                else
                {
                    // m_Settings is not null-checked here; in settings mode it was created by
                    // ShowSettings.
                    if (m_Settings.Changed && m_ScanTaskParameters != null)
                    {
                        m_ScanTaskParameters.AppStartupOptions.Profile.MarkAsChanged();
                    }

                    SaveConfigurationInformation();
                    Hide();
                    if (m_terminationHandler != null)
                    {
                        m_terminationHandler(sender, ea);
                        m_terminationHandler = null;
                    }
                }
            }
        }

        #endregion Form Management Logic

        #region Zoom Methods

        /// <summary>
        /// The slider only drives the thumbnail zoom; in interactive mode it is hidden and its
        /// changes are ignored.
        /// </summary>
        private void ZoomSlider_ValueChanged(object sender, EventArgs e)
        {
            if (ThumbnailMode)
            {
                m_ThumbnailViewer.ZoomFactor = ZoomSlider.Value;
            }
        }
        #endregion

        /// <summary>
        /// Parses the clicked button's Tag as a percentage, e.g. Zoom75 gives 75. A Tag that does
        /// not parse leaves 0, the same value as zoom to fit.
        /// </summary>
        private void Zoom_Click(object sender, EventArgs e)
        {
            int sendertag = 0;
            Int32.TryParse(((ToolStripButton)sender).Tag.ToString(), out sendertag);
            ZoomToLevel(sendertag);
        }

        #region UI Event Handlers

        #region Action Menu

        /// <summary>
        /// In thumbnail mode this refreshes the thumbnails. In interactive mode it stops any
        /// pending update, resets the settings, and when a page is being edited reprocesses the
        /// page with the reset values.
        /// </summary>
        private void ResetButton_Clicked(object sender, EventArgs ea)
        {
            if (ThumbnailMode)
            {
                m_ThumbnailViewer.RefreshPages();
            }
            else
            {
                if (m_Settings != null)
                {
                    if (m_InteractiveViewer.GetSettingsTimerEnabled())
                    {
                        m_InteractiveViewer.StopUpdateDelayTimer();
                    }
                    m_InteractiveViewer.SetViewerDelayedButton(null);

                    m_Settings.Reset(m_InteractiveViewer.SettingsMode);
                    if (!m_InteractiveViewer.SettingsMode)
                    {
                        m_Settings.ProcessImage();
                    }
                }
            }
        }

        /// <summary>
        /// Works on a sorted copy of the selection, and the Tag must hold a RotationType (set in
        /// the constructor). The thumbnails are refreshed and reselected only when RotatePages
        /// reports success.
        /// </summary>
        private void Rotate_Clicked(object sender, EventArgs ea)
        {
            if (m_ScanWorker.ScanTaskParameters.Document != null)
            {
                var sheets = new List<int>(m_ThumbnailViewer.SelectedPageIndices);
                sheets.Sort();

                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                if (m_ScanWorker.ScanTaskParameters.Document.RotatePages(sheets, (Document.RotationType)((ToolStripItem)sender).Tag))
                {
                    m_ThumbnailViewer.RefreshPages(sheets);
                    m_ThumbnailViewer.UpdateDocument(m_ScanWorker.ScanTaskParameters.Document);
                    m_ThumbnailViewer.SelectedPageIndices = sheets;
                }
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// The sorted list is passed by ref, so SwapPages can change it, and the updated list
        /// becomes the new selection. On failure the reason string is shown in a message box with
        /// no owner.
        /// </summary>
        private void Swap_Clicked(object sender, EventArgs ea)
        {
            if (m_ScanWorker.ScanTaskParameters.Document != null)
            {
                List<int> sheets = new List<int>(m_ThumbnailViewer.SelectedPageIndices);
                sheets.Sort();
                {
                    Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    string resultString;
                    if (m_ScanWorker.ScanTaskParameters.Document.SwapPages(ref sheets, out resultString))
                    {
                        m_ThumbnailViewer.RefreshPages();
                        m_ThumbnailViewer.UpdateDocument(m_ScanWorker.ScanTaskParameters.Document);
                        m_ThumbnailViewer.SelectedPageIndices = sheets;
                    }
                    else
                    {
                        MessageBox.Show(null, resultString, Drarovio.ScanApp.Library.Properties.Resources.DRAROVIO_DRAROVIOProfessionalScan);
                    }
                    Cursor.Current = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Opens the active page in the interactive viewer. The selection is remembered, and the
        /// page's output image and results are backed up to the temp folder so Cancel_Click can
        /// restore them.
        /// </summary>
        private void CleanWithDRAROVIO_Clicked(object sender, EventArgs ea)
        {
            pageToClean = new List<int>(m_ThumbnailViewer.SelectedPageIndices);

            string masterImageFile = m_ScanWorker.ScanTaskParameters.Document.GetMasterImageFile(m_ThumbnailViewer.ActivePageIndex);
            string outputImageFile = m_ScanWorker.ScanTaskParameters.Document.GetOutputImageFile(m_ThumbnailViewer.ActivePageIndex);
            File.Copy(outputImageFile, m_OriginalImageFile, true);
            File.Copy(outputImageFile + ".results", m_OriginalResultsFile, true);
            m_InteractiveViewer.MasterImageFile = masterImageFile;
            m_InteractiveViewer.OutputImageFile = outputImageFile;

            var profile = new Profile();
            string profilePath = masterImageFile + ".profile";
            // A page without its own profile file gets a copy of the startup profile first, so the
            // Deserialize call has a file to read.
            if (!File.Exists(profilePath))
            {
                Drarovio.ScanApp.Library.AppStartupOptions.Instance.Profile.Serialize(profilePath);
            }
            profile.Deserialize(profilePath);

            m_InteractiveViewer.SettingsMode = false;

            // One settings object is reused across pages; only its profile, files, results and
            // page info are reloaded here.
            if (m_Settings == null)
            {
                m_Settings = new ScanAppSettings(m_InteractiveViewer, this);
            }
            m_Settings.Profile = profile;
            m_Settings.MasterImageFile = masterImageFile;
            m_Settings.OutputImageFile = outputImageFile;
            m_Settings.LoadResultsFromFile();
            m_Settings.LoadPageInfo();

            ThumbnailMode = false;
            UpdateView();
        }
        #endregion

        #region Thumbnail Panel Events

        /// <summary>
        /// Shared by the toolbar button, the Edit menu and the thumbnail control's own delete
        /// event; SetUI refreshes Rescan afterwards.
        /// </summary>
        private void m_ThumbnailViewer_DeleteSelectedPages(object sender, EventArgs e)
        {
            DeleteSelectedPages();
            SetUI();
        }

        /// <summary>
        /// The document performs the move, and the control is told through e.Moved and
        /// e.MovedIndices where the pages ended up.
        /// </summary>
        private void m_ThumbnailViewer_BeforeSelectedPagesMoved(object sender, MoveThumbnailEventArgs e)
        {
            if (m_ScanWorker.ScanTaskParameters.Document != null)
            {
                List<int> movedIndices;
                m_ScanWorker.ScanTaskParameters.Document.MovePages(
                    m_ThumbnailViewer.SelectedPageIndices,
                    e.MoveToIndex,
                    out movedIndices);
                m_ThumbnailViewer.UpdateDocument(m_ScanWorker.ScanTaskParameters.Document);
                e.Moved = true;
                e.MovedIndices = movedIndices;
            }
        }

        /// <summary>
        /// Enables actions by selection size. With nothing selected or the toolbar hidden,
        /// everything is disabled. With several pages selected, delete and rotate are enabled but
        /// rescan and clean are not. With exactly one page selected, all actions are enabled. Swap
        /// in both cases depends on the document's CanBeSwapped for the current selection.
        /// </summary>
        private void m_ThumbnailViewer_SelectionChanged(object sender, EventArgs e)
        {
            RescanImages.Enabled = CanRescan();

            int selectedPageCount = m_ThumbnailViewer.SelectedPageCount;
            
            if (selectedPageCount == 0 || !ThumbnailViewerToolbar.Visible)
            {
                Delete.Enabled = false;
                DeleteMenu.Enabled = false;
                Rotate180.Enabled = false;
                Rotate180Menu.Enabled = false;
                Rotate270.Enabled = false;
                Rotate270Menu.Enabled = false;
                Rotate90.Enabled = false;
                Rotate90Menu.Enabled = false;
                RescanImages.Enabled = false;
                RescanMenu.Enabled = false;
                DRAROVIO.Enabled = false;
                DRAROVIOMenu.Enabled = false;
                Swap.Enabled = false;
                SwapMenu.Enabled = false;
            }
            else if (selectedPageCount > 1)
            {
                Delete.Enabled = true;
                DeleteMenu.Enabled = true;
                Rotate180.Enabled = true;
                Rotate180Menu.Enabled = true;
                Rotate270.Enabled = true;
                Rotate270Menu.Enabled = true;
                Rotate90.Enabled = true;
                Rotate90Menu.Enabled = true;
                RescanImages.Enabled = false;
                RescanMenu.Enabled = false;
                DRAROVIO.Enabled = false;
                DRAROVIOMenu.Enabled = false;
                Swap.Enabled = m_ScanWorker.ScanTaskParameters.Document.CanBeSwapped(m_ThumbnailViewer.SelectedPageIndices);
                SwapMenu.Enabled = Swap.Enabled;
            }
            else
            {
                Delete.Enabled = true;
                DeleteMenu.Enabled = true;
                Rotate180.Enabled = true;
                Rotate180Menu.Enabled = true;
                Rotate270.Enabled = true;
                Rotate270Menu.Enabled = true;
                Rotate90.Enabled = true;
                Rotate90Menu.Enabled = true;
                RescanImages.Enabled = true;
                RescanMenu.Enabled = true;
                DRAROVIO.Enabled = true;
                DRAROVIOMenu.Enabled = true;
                Swap.Enabled = m_ScanWorker.ScanTaskParameters.Document.CanBeSwapped(m_ThumbnailViewer.SelectedPageIndices);
                SwapMenu.Enabled = Swap.Enabled;
            }
        }
        #endregion
        #endregion UI Event Handlers
    }
}
