using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;			// to get CurrentCulture
using System.Globalization;		// for NumberFormatInfo
using System.Text;


using Microsoft.Win32;



using System.Security.AccessControl;
using System.Security.Principal;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;

namespace VRSUI
{
	#region VRSUIForm Class

	//==========================

	/// <summary>
	/// The ScanFixUp User Interface Form Class.  It is built upon the System.Windows.Forms.Form class.
	/// </summary>
	public partial class VRSUIForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer-style layout: nearly every property is read from the form's resource file, so
		/// localized resources alone can change text, sizes and visibility. Layout is suspended
		/// until all children are attached.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VRSUIForm));
			this.MainMenu = new System.Windows.Forms.MainMenu();
			this.ZoomMenu = new System.Windows.Forms.MenuItem();
			this.Zoom25Menu = new System.Windows.Forms.MenuItem();
			this.Zoom50Menu = new System.Windows.Forms.MenuItem();
			this.Zoom75Menu = new System.Windows.Forms.MenuItem();
			this.Zoom100Menu = new System.Windows.Forms.MenuItem();
			this.Zoom200Menu = new System.Windows.Forms.MenuItem();
			this.ZoomFitMenu = new System.Windows.Forms.MenuItem();
			this.ProfileMenu = new System.Windows.Forms.MenuItem();
			this.NewProfileMenu = new System.Windows.Forms.MenuItem();
			this.SaveProfileMenu = new System.Windows.Forms.MenuItem();
			this.OrganizeProfilesMenu = new System.Windows.Forms.MenuItem();
			this.ToolsMenu = new System.Windows.Forms.MenuItem();
			this.ScannerDriverSettingsMenu = new System.Windows.Forms.MenuItem();
			this.mnuSep1 = new System.Windows.Forms.MenuItem();
			this.EnablePlusFeaturesMenu = new System.Windows.Forms.MenuItem();
			this.HelpMenu = new System.Windows.Forms.MenuItem();
			this.DRAROVIOHelpMenu = new System.Windows.Forms.MenuItem();
			this.UsersGuideMenu = new System.Windows.Forms.MenuItem();
			this.mnuSepHelp = new System.Windows.Forms.MenuItem();
			this.AboutDRAROVIOMenu = new System.Windows.Forms.MenuItem();
			this.PageFitMenu = new System.Windows.Forms.ContextMenu();
			this.FitAllMenu = new System.Windows.Forms.MenuItem();
			this.Fit25Menu = new System.Windows.Forms.MenuItem();
			this.Fit50Menu = new System.Windows.Forms.MenuItem();
			this.Fit75Menu = new System.Windows.Forms.MenuItem();
			this.Fit100Menu = new System.Windows.Forms.MenuItem();
			this.Fit200Menu = new System.Windows.Forms.MenuItem();
			this.m_StatusBar = new System.Windows.Forms.StatusBar();
			this.m_StatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_PixelStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_SkewStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_BrightnessStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_ContrastStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_ColorStatusPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_SpeckleCountPanel = new System.Windows.Forms.StatusBarPanel();
			this.m_EndPanel = new System.Windows.Forms.StatusBarPanel();
			this.Toolbar = new System.Windows.Forms.ToolBar();
			this.tbrSep1 = new System.Windows.Forms.ToolBarButton();
			this.tbrZoom = new System.Windows.Forms.ToolBarButton();
			this.tbrSep2 = new System.Windows.Forms.ToolBarButton();
			this.tbrSettings = new System.Windows.Forms.ToolBarButton();
			this.tbrSep3 = new System.Windows.Forms.ToolBarButton();
			this.ToolbarImageList = new System.Windows.Forms.ImageList(this.components);
			this.ToolbarPanel = new System.Windows.Forms.Panel();
			this.m_ProfileCombo = new System.Windows.Forms.ComboBox();
			this.MainToolbarPanel = new System.Windows.Forms.Panel();
			this.m_MainPanel = new System.Windows.Forms.Panel();
			this.m_ViewerPanel = new System.Windows.Forms.Panel();
			this.m_ViewerCtl = new VRSUI.ViewerControl();
			this.m_DRAROVIOAdjustmentsPanel = new System.Windows.Forms.Panel();
			this.m_CommandsPanel = new System.Windows.Forms.Panel();
			this.m_Reset = new System.Windows.Forms.Button();
			this.m_Cancel = new System.Windows.Forms.Button();
			this.m_OK = new System.Windows.Forms.Button();
			this.m_MultifeedPanel = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.m_BtnMultifeedDiscard = new System.Windows.Forms.Button();
			this.m_BtnMultifeedCancel = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.m_BtnMultifeedAccept = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.m_DRAROVIOAdjustmentsLabel = new System.Windows.Forms.Label();
			this.m_BtnBlankPage = new System.Windows.Forms.Button();
			this.m_BtnBackground = new System.Windows.Forms.Button();
			this.m_BtnColor = new System.Windows.Forms.Button();
			this.m_BtnSkew = new System.Windows.Forms.Button();
			this.m_BtnNoise = new System.Windows.Forms.Button();
			this.m_BtnClarity = new System.Windows.Forms.Button();
			this.m_ControlsPanel = new System.Windows.Forms.Panel();
			this.m_Clarity = new VRSUI.Clarity();
			this.m_Noise = new VRSUI.Noise();
			this.m_Skew = new VRSUI.Skew();
			this.m_Color = new VRSUI.Color();
			this.m_Background = new VRSUI.Background();
			this.m_BlankPage = new VRSUI.BlankPage();
			this.VRSUIForm_Tooltip = new System.Windows.Forms.ToolTip(this.components);
			this.VRSUIForm_TooltipDelayTimer = new System.Windows.Forms.Timer(this.components);
			this.VRSUIForm_TooltipDisplayTimer = new System.Windows.Forms.Timer(this.components);
			this.VRSUIForm_SettingsDelayTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_StatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_PixelStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_SkewStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_BrightnessStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ContrastStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ColorStatusPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_SpeckleCountPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_EndPanel)).BeginInit();
			this.ToolbarPanel.SuspendLayout();
			this.MainToolbarPanel.SuspendLayout();
			this.m_MainPanel.SuspendLayout();
			this.m_ViewerPanel.SuspendLayout();
			this.m_DRAROVIOAdjustmentsPanel.SuspendLayout();
			this.m_CommandsPanel.SuspendLayout();
			this.m_MultifeedPanel.SuspendLayout();
			this.m_ControlsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainMenu
			// 
			this.MainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.ZoomMenu,
																					 this.ProfileMenu,
																					 this.ToolsMenu,
																					 this.HelpMenu});
			this.MainMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MainMenu.RightToLeft")));
			// 
			// ZoomMenu
			// 
			this.ZoomMenu.Enabled = ((bool)(resources.GetObject("ZoomMenu.Enabled")));
			this.ZoomMenu.Index = 0;
			this.ZoomMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.Zoom25Menu,
																					 this.Zoom50Menu,
																					 this.Zoom75Menu,
																					 this.Zoom100Menu,
																					 this.Zoom200Menu,
																					 this.ZoomFitMenu});
			this.ZoomMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ZoomMenu.Shortcut")));
			this.ZoomMenu.ShowShortcut = ((bool)(resources.GetObject("ZoomMenu.ShowShortcut")));
			this.ZoomMenu.Text = resources.GetString("ZoomMenu.Text");
			this.ZoomMenu.Visible = ((bool)(resources.GetObject("ZoomMenu.Visible")));
			// 
			// Zoom25Menu
			// 
			this.Zoom25Menu.Enabled = ((bool)(resources.GetObject("Zoom25Menu.Enabled")));
			this.Zoom25Menu.Index = 0;
			this.Zoom25Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Zoom25Menu.Shortcut")));
			this.Zoom25Menu.ShowShortcut = ((bool)(resources.GetObject("Zoom25Menu.ShowShortcut")));
			this.Zoom25Menu.Text = resources.GetString("Zoom25Menu.Text");
			this.Zoom25Menu.Visible = ((bool)(resources.GetObject("Zoom25Menu.Visible")));
			this.Zoom25Menu.Click += new System.EventHandler(this.Zoom_Click);
			// 
			// Zoom50Menu
			// 
			this.Zoom50Menu.Enabled = ((bool)(resources.GetObject("Zoom50Menu.Enabled")));
			this.Zoom50Menu.Index = 1;
			this.Zoom50Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Zoom50Menu.Shortcut")));
			this.Zoom50Menu.ShowShortcut = ((bool)(resources.GetObject("Zoom50Menu.ShowShortcut")));
			this.Zoom50Menu.Text = resources.GetString("Zoom50Menu.Text");
			this.Zoom50Menu.Visible = ((bool)(resources.GetObject("Zoom50Menu.Visible")));
			this.Zoom50Menu.Click += new System.EventHandler(this.Zoom_Click);
			// 
			// Zoom75Menu
			// 
			this.Zoom75Menu.Enabled = ((bool)(resources.GetObject("Zoom75Menu.Enabled")));
			this.Zoom75Menu.Index = 2;
			this.Zoom75Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Zoom75Menu.Shortcut")));
			this.Zoom75Menu.ShowShortcut = ((bool)(resources.GetObject("Zoom75Menu.ShowShortcut")));
			this.Zoom75Menu.Text = resources.GetString("Zoom75Menu.Text");
			this.Zoom75Menu.Visible = ((bool)(resources.GetObject("Zoom75Menu.Visible")));
			this.Zoom75Menu.Click += new System.EventHandler(this.Zoom_Click);
			// 
			// Zoom100Menu
			// 
			this.Zoom100Menu.Enabled = ((bool)(resources.GetObject("Zoom100Menu.Enabled")));
			this.Zoom100Menu.Index = 3;
			this.Zoom100Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Zoom100Menu.Shortcut")));
			this.Zoom100Menu.ShowShortcut = ((bool)(resources.GetObject("Zoom100Menu.ShowShortcut")));
			this.Zoom100Menu.Text = resources.GetString("Zoom100Menu.Text");
			this.Zoom100Menu.Visible = ((bool)(resources.GetObject("Zoom100Menu.Visible")));
			this.Zoom100Menu.Click += new System.EventHandler(this.Zoom_Click);
			// 
			// Zoom200Menu
			// 
			this.Zoom200Menu.Enabled = ((bool)(resources.GetObject("Zoom200Menu.Enabled")));
			this.Zoom200Menu.Index = 4;
			this.Zoom200Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Zoom200Menu.Shortcut")));
			this.Zoom200Menu.ShowShortcut = ((bool)(resources.GetObject("Zoom200Menu.ShowShortcut")));
			this.Zoom200Menu.Text = resources.GetString("Zoom200Menu.Text");
			this.Zoom200Menu.Visible = ((bool)(resources.GetObject("Zoom200Menu.Visible")));
			this.Zoom200Menu.Click += new System.EventHandler(this.Zoom_Click);
			// 
			// ZoomFitMenu
			// 
			this.ZoomFitMenu.Checked = true;
			this.ZoomFitMenu.Enabled = ((bool)(resources.GetObject("ZoomFitMenu.Enabled")));
			this.ZoomFitMenu.Index = 5;
			this.ZoomFitMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ZoomFitMenu.Shortcut")));
			this.ZoomFitMenu.ShowShortcut = ((bool)(resources.GetObject("ZoomFitMenu.ShowShortcut")));
			this.ZoomFitMenu.Text = resources.GetString("ZoomFitMenu.Text");
			this.ZoomFitMenu.Visible = ((bool)(resources.GetObject("ZoomFitMenu.Visible")));
			this.ZoomFitMenu.Click += new System.EventHandler(this.Zoom_Click);
			// 
			// ProfileMenu
			// 
			this.ProfileMenu.Enabled = ((bool)(resources.GetObject("ProfileMenu.Enabled")));
			this.ProfileMenu.Index = 1;
			this.ProfileMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.NewProfileMenu,
																						 this.SaveProfileMenu,
																						 this.OrganizeProfilesMenu});
			this.ProfileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ProfileMenu.Shortcut")));
			this.ProfileMenu.ShowShortcut = ((bool)(resources.GetObject("ProfileMenu.ShowShortcut")));
			this.ProfileMenu.Text = resources.GetString("ProfileMenu.Text");
			this.ProfileMenu.Visible = ((bool)(resources.GetObject("ProfileMenu.Visible")));
			// 
			// NewProfileMenu
			// 
			this.NewProfileMenu.Enabled = ((bool)(resources.GetObject("NewProfileMenu.Enabled")));
			this.NewProfileMenu.Index = 0;
			this.NewProfileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("NewProfileMenu.Shortcut")));
			this.NewProfileMenu.ShowShortcut = ((bool)(resources.GetObject("NewProfileMenu.ShowShortcut")));
			this.NewProfileMenu.Text = resources.GetString("NewProfileMenu.Text");
			this.NewProfileMenu.Visible = ((bool)(resources.GetObject("NewProfileMenu.Visible")));
			this.NewProfileMenu.Click += new System.EventHandler(this.NewProfileMenu_Click);
			// 
			// SaveProfileMenu
			// 
			this.SaveProfileMenu.Enabled = ((bool)(resources.GetObject("SaveProfileMenu.Enabled")));
			this.SaveProfileMenu.Index = 1;
			this.SaveProfileMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("SaveProfileMenu.Shortcut")));
			this.SaveProfileMenu.ShowShortcut = ((bool)(resources.GetObject("SaveProfileMenu.ShowShortcut")));
			this.SaveProfileMenu.Text = resources.GetString("SaveProfileMenu.Text");
			this.SaveProfileMenu.Visible = ((bool)(resources.GetObject("SaveProfileMenu.Visible")));
			this.SaveProfileMenu.Click += new System.EventHandler(this.ProfileSave_Click);
			// 
			// OrganizeProfilesMenu
			// 
			this.OrganizeProfilesMenu.Enabled = ((bool)(resources.GetObject("OrganizeProfilesMenu.Enabled")));
			this.OrganizeProfilesMenu.Index = 2;
			this.OrganizeProfilesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("OrganizeProfilesMenu.Shortcut")));
			this.OrganizeProfilesMenu.ShowShortcut = ((bool)(resources.GetObject("OrganizeProfilesMenu.ShowShortcut")));
			this.OrganizeProfilesMenu.Text = resources.GetString("OrganizeProfilesMenu.Text");
			this.OrganizeProfilesMenu.Visible = ((bool)(resources.GetObject("OrganizeProfilesMenu.Visible")));
			this.OrganizeProfilesMenu.Click += new System.EventHandler(this.OrganizeProfilesMenu_Click);
			// 
			// ToolsMenu
			// 
			this.ToolsMenu.Enabled = ((bool)(resources.GetObject("ToolsMenu.Enabled")));
			this.ToolsMenu.Index = 2;
			this.ToolsMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.ScannerDriverSettingsMenu,
																					  this.mnuSep1,
																					  this.EnablePlusFeaturesMenu});
			this.ToolsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ToolsMenu.Shortcut")));
			this.ToolsMenu.ShowShortcut = ((bool)(resources.GetObject("ToolsMenu.ShowShortcut")));
			this.ToolsMenu.Text = resources.GetString("ToolsMenu.Text");
			this.ToolsMenu.Visible = ((bool)(resources.GetObject("ToolsMenu.Visible")));
			// 
			// ScannerDriverSettingsMenu
			// 
			this.ScannerDriverSettingsMenu.Enabled = ((bool)(resources.GetObject("ScannerDriverSettingsMenu.Enabled")));
			this.ScannerDriverSettingsMenu.Index = 0;
			this.ScannerDriverSettingsMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("ScannerDriverSettingsMenu.Shortcut")));
			this.ScannerDriverSettingsMenu.ShowShortcut = ((bool)(resources.GetObject("ScannerDriverSettingsMenu.ShowShortcut")));
			this.ScannerDriverSettingsMenu.Text = resources.GetString("ScannerDriverSettingsMenu.Text");
			this.ScannerDriverSettingsMenu.Visible = ((bool)(resources.GetObject("ScannerDriverSettingsMenu.Visible")));
			this.ScannerDriverSettingsMenu.Click += new System.EventHandler(this.ShowAdvancedSettings_Click);
			// 
			// mnuSep1
			// 
			this.mnuSep1.Enabled = ((bool)(resources.GetObject("mnuSep1.Enabled")));
			this.mnuSep1.Index = 1;
			this.mnuSep1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSep1.Shortcut")));
			this.mnuSep1.ShowShortcut = ((bool)(resources.GetObject("mnuSep1.ShowShortcut")));
			this.mnuSep1.Text = resources.GetString("mnuSep1.Text");
			this.mnuSep1.Visible = ((bool)(resources.GetObject("mnuSep1.Visible")));
			// 
			// EnablePlusFeaturesMenu
			// 
			this.EnablePlusFeaturesMenu.Checked = true;
			this.EnablePlusFeaturesMenu.Enabled = ((bool)(resources.GetObject("EnablePlusFeaturesMenu.Enabled")));
			this.EnablePlusFeaturesMenu.Index = 2;
			this.EnablePlusFeaturesMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("EnablePlusFeaturesMenu.Shortcut")));
			this.EnablePlusFeaturesMenu.ShowShortcut = ((bool)(resources.GetObject("EnablePlusFeaturesMenu.ShowShortcut")));
			this.EnablePlusFeaturesMenu.Text = resources.GetString("EnablePlusFeaturesMenu.Text");
			this.EnablePlusFeaturesMenu.Visible = ((bool)(resources.GetObject("EnablePlusFeaturesMenu.Visible")));
			this.EnablePlusFeaturesMenu.Click += new System.EventHandler(this.EnablePlusFeaturesMenu_Click);
			// 
			// HelpMenu
			// 
			this.HelpMenu.Enabled = ((bool)(resources.GetObject("HelpMenu.Enabled")));
			this.HelpMenu.Index = 3;
			this.HelpMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.DRAROVIOHelpMenu,
																					 this.UsersGuideMenu,
																					 this.mnuSepHelp,
																					 this.AboutDRAROVIOMenu});
			this.HelpMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("HelpMenu.Shortcut")));
			this.HelpMenu.ShowShortcut = ((bool)(resources.GetObject("HelpMenu.ShowShortcut")));
			this.HelpMenu.Text = resources.GetString("HelpMenu.Text");
			this.HelpMenu.Visible = ((bool)(resources.GetObject("HelpMenu.Visible")));
			// 
			// DRAROVIOHelpMenu
			// 
			this.DRAROVIOHelpMenu.Enabled = ((bool)(resources.GetObject("DRAROVIOHelpMenu.Enabled")));
			this.DRAROVIOHelpMenu.Index = 0;
			this.DRAROVIOHelpMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("DRAROVIOHelpMenu.Shortcut")));
			this.DRAROVIOHelpMenu.ShowShortcut = ((bool)(resources.GetObject("DRAROVIOHelpMenu.ShowShortcut")));
			this.DRAROVIOHelpMenu.Text = resources.GetString("DRAROVIOHelpMenu.Text");
			this.DRAROVIOHelpMenu.Visible = ((bool)(resources.GetObject("DRAROVIOHelpMenu.Visible")));
			this.DRAROVIOHelpMenu.Click += new System.EventHandler(this.DRAROVIOHelpMenu_Click);
			// 
			// UsersGuideMenu
			// 
			this.UsersGuideMenu.Enabled = ((bool)(resources.GetObject("UsersGuideMenu.Enabled")));
			this.UsersGuideMenu.Index = 1;
			this.UsersGuideMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("UsersGuideMenu.Shortcut")));
			this.UsersGuideMenu.ShowShortcut = ((bool)(resources.GetObject("UsersGuideMenu.ShowShortcut")));
			this.UsersGuideMenu.Text = resources.GetString("UsersGuideMenu.Text");
			this.UsersGuideMenu.Visible = ((bool)(resources.GetObject("UsersGuideMenu.Visible")));
			this.UsersGuideMenu.Click += new System.EventHandler(this.UsersGuideMenu_Click);
			// 
			// mnuSepHelp
			// 
			this.mnuSepHelp.Enabled = ((bool)(resources.GetObject("mnuSepHelp.Enabled")));
			this.mnuSepHelp.Index = 2;
			this.mnuSepHelp.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mnuSepHelp.Shortcut")));
			this.mnuSepHelp.ShowShortcut = ((bool)(resources.GetObject("mnuSepHelp.ShowShortcut")));
			this.mnuSepHelp.Text = resources.GetString("mnuSepHelp.Text");
			this.mnuSepHelp.Visible = ((bool)(resources.GetObject("mnuSepHelp.Visible")));
			// 
			// AboutDRAROVIOMenu
			// 
			this.AboutDRAROVIOMenu.Enabled = ((bool)(resources.GetObject("AboutDRAROVIOMenu.Enabled")));
			this.AboutDRAROVIOMenu.Index = 3;
			this.AboutDRAROVIOMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("AboutDRAROVIOMenu.Shortcut")));
			this.AboutDRAROVIOMenu.ShowShortcut = ((bool)(resources.GetObject("AboutDRAROVIOMenu.ShowShortcut")));
			this.AboutDRAROVIOMenu.Text = resources.GetString("AboutDRAROVIOMenu.Text");
			this.AboutDRAROVIOMenu.Visible = ((bool)(resources.GetObject("AboutDRAROVIOMenu.Visible")));
			this.AboutDRAROVIOMenu.Click += new System.EventHandler(this.AboutDRAROVIOMenu_Click);
			// 
			// PageFitMenu
			// 
			this.PageFitMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.FitAllMenu,
																						this.Fit25Menu,
																						this.Fit50Menu,
																						this.Fit75Menu,
																						this.Fit100Menu,
																						this.Fit200Menu});
			this.PageFitMenu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("PageFitMenu.RightToLeft")));
			// 
			// FitAllMenu
			// 
			this.FitAllMenu.Enabled = ((bool)(resources.GetObject("FitAllMenu.Enabled")));
			this.FitAllMenu.Index = 0;
			this.FitAllMenu.OwnerDraw = true;
			this.FitAllMenu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("FitAllMenu.Shortcut")));
			this.FitAllMenu.ShowShortcut = ((bool)(resources.GetObject("FitAllMenu.ShowShortcut")));
			this.FitAllMenu.Text = resources.GetString("FitAllMenu.Text");
			this.FitAllMenu.Visible = ((bool)(resources.GetObject("FitAllMenu.Visible")));
			this.FitAllMenu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ZoomToolbar_DrawItem);
			this.FitAllMenu.Click += new System.EventHandler(this.ZoomToolbarButton_Click);
			this.FitAllMenu.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.ZoomToolbar_MeasureItem);
			// 
			// Fit25Menu
			// 
			this.Fit25Menu.Enabled = ((bool)(resources.GetObject("Fit25Menu.Enabled")));
			this.Fit25Menu.Index = 1;
			this.Fit25Menu.OwnerDraw = true;
			this.Fit25Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Fit25Menu.Shortcut")));
			this.Fit25Menu.ShowShortcut = ((bool)(resources.GetObject("Fit25Menu.ShowShortcut")));
			this.Fit25Menu.Text = resources.GetString("Fit25Menu.Text");
			this.Fit25Menu.Visible = ((bool)(resources.GetObject("Fit25Menu.Visible")));
			this.Fit25Menu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ZoomToolbar_DrawItem);
			this.Fit25Menu.Click += new System.EventHandler(this.ZoomToolbarButton_Click);
			this.Fit25Menu.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.ZoomToolbar_MeasureItem);
			// 
			// Fit50Menu
			// 
			this.Fit50Menu.Enabled = ((bool)(resources.GetObject("Fit50Menu.Enabled")));
			this.Fit50Menu.Index = 2;
			this.Fit50Menu.OwnerDraw = true;
			this.Fit50Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Fit50Menu.Shortcut")));
			this.Fit50Menu.ShowShortcut = ((bool)(resources.GetObject("Fit50Menu.ShowShortcut")));
			this.Fit50Menu.Text = resources.GetString("Fit50Menu.Text");
			this.Fit50Menu.Visible = ((bool)(resources.GetObject("Fit50Menu.Visible")));
			this.Fit50Menu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ZoomToolbar_DrawItem);
			this.Fit50Menu.Click += new System.EventHandler(this.ZoomToolbarButton_Click);
			this.Fit50Menu.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.ZoomToolbar_MeasureItem);
			// 
			// Fit75Menu
			// 
			this.Fit75Menu.Enabled = ((bool)(resources.GetObject("Fit75Menu.Enabled")));
			this.Fit75Menu.Index = 3;
			this.Fit75Menu.OwnerDraw = true;
			this.Fit75Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Fit75Menu.Shortcut")));
			this.Fit75Menu.ShowShortcut = ((bool)(resources.GetObject("Fit75Menu.ShowShortcut")));
			this.Fit75Menu.Text = resources.GetString("Fit75Menu.Text");
			this.Fit75Menu.Visible = ((bool)(resources.GetObject("Fit75Menu.Visible")));
			this.Fit75Menu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ZoomToolbar_DrawItem);
			this.Fit75Menu.Click += new System.EventHandler(this.ZoomToolbarButton_Click);
			this.Fit75Menu.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.ZoomToolbar_MeasureItem);
			// 
			// Fit100Menu
			// 
			this.Fit100Menu.Enabled = ((bool)(resources.GetObject("Fit100Menu.Enabled")));
			this.Fit100Menu.Index = 4;
			this.Fit100Menu.OwnerDraw = true;
			this.Fit100Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Fit100Menu.Shortcut")));
			this.Fit100Menu.ShowShortcut = ((bool)(resources.GetObject("Fit100Menu.ShowShortcut")));
			this.Fit100Menu.Text = resources.GetString("Fit100Menu.Text");
			this.Fit100Menu.Visible = ((bool)(resources.GetObject("Fit100Menu.Visible")));
			this.Fit100Menu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ZoomToolbar_DrawItem);
			this.Fit100Menu.Click += new System.EventHandler(this.ZoomToolbarButton_Click);
			this.Fit100Menu.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.ZoomToolbar_MeasureItem);
			// 
			// Fit200Menu
			// 
			this.Fit200Menu.Enabled = ((bool)(resources.GetObject("Fit200Menu.Enabled")));
			this.Fit200Menu.Index = 5;
			this.Fit200Menu.OwnerDraw = true;
			this.Fit200Menu.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("Fit200Menu.Shortcut")));
			this.Fit200Menu.ShowShortcut = ((bool)(resources.GetObject("Fit200Menu.ShowShortcut")));
			this.Fit200Menu.Text = resources.GetString("Fit200Menu.Text");
			this.Fit200Menu.Visible = ((bool)(resources.GetObject("Fit200Menu.Visible")));
			this.Fit200Menu.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.ZoomToolbar_DrawItem);
			this.Fit200Menu.Click += new System.EventHandler(this.ZoomToolbarButton_Click);
			this.Fit200Menu.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.ZoomToolbar_MeasureItem);
			// 
			// m_StatusBar
			// 
			this.m_StatusBar.AccessibleDescription = resources.GetString("m_StatusBar.AccessibleDescription");
			this.m_StatusBar.AccessibleName = resources.GetString("m_StatusBar.AccessibleName");
			this.m_StatusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_StatusBar.Anchor")));
			this.m_StatusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_StatusBar.BackgroundImage")));
			this.m_StatusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_StatusBar.Dock")));
			this.m_StatusBar.Enabled = ((bool)(resources.GetObject("m_StatusBar.Enabled")));
			this.m_StatusBar.Font = ((System.Drawing.Font)(resources.GetObject("m_StatusBar.Font")));
			this.m_StatusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_StatusBar.ImeMode")));
			this.m_StatusBar.Location = ((System.Drawing.Point)(resources.GetObject("m_StatusBar.Location")));
			this.m_StatusBar.Name = "m_StatusBar";
			this.m_StatusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																							this.m_StatusPanel,
																							this.m_PixelStatusPanel,
																							this.m_SkewStatusPanel,
																							this.m_BrightnessStatusPanel,
																							this.m_ContrastStatusPanel,
																							this.m_ColorStatusPanel,
																							this.m_SpeckleCountPanel,
																							this.m_EndPanel});
			this.m_StatusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_StatusBar.RightToLeft")));
			this.m_StatusBar.ShowPanels = true;
			this.m_StatusBar.Size = ((System.Drawing.Size)(resources.GetObject("m_StatusBar.Size")));
			this.m_StatusBar.SizingGrip = false;
			this.m_StatusBar.TabIndex = ((int)(resources.GetObject("m_StatusBar.TabIndex")));
			this.m_StatusBar.Text = resources.GetString("m_StatusBar.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.m_StatusBar, resources.GetString("m_StatusBar.ToolTip"));
			this.m_StatusBar.Visible = ((bool)(resources.GetObject("m_StatusBar.Visible")));
			this.m_StatusBar.Click += new System.EventHandler(this.StatusBar_Clicked);
			// 
			// m_StatusPanel
			// 
			this.m_StatusPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_StatusPanel.Alignment")));
			this.m_StatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.m_StatusPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_StatusPanel.Icon")));
			this.m_StatusPanel.MinWidth = ((int)(resources.GetObject("m_StatusPanel.MinWidth")));
			this.m_StatusPanel.Text = resources.GetString("m_StatusPanel.Text");
			this.m_StatusPanel.ToolTipText = resources.GetString("m_StatusPanel.ToolTipText");
			this.m_StatusPanel.Width = ((int)(resources.GetObject("m_StatusPanel.Width")));
			// 
			// m_PixelStatusPanel
			// 
			this.m_PixelStatusPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_PixelStatusPanel.Alignment")));
			this.m_PixelStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_PixelStatusPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_PixelStatusPanel.Icon")));
			this.m_PixelStatusPanel.MinWidth = ((int)(resources.GetObject("m_PixelStatusPanel.MinWidth")));
			this.m_PixelStatusPanel.Text = resources.GetString("m_PixelStatusPanel.Text");
			this.m_PixelStatusPanel.ToolTipText = resources.GetString("m_PixelStatusPanel.ToolTipText");
			this.m_PixelStatusPanel.Width = ((int)(resources.GetObject("m_PixelStatusPanel.Width")));
			// 
			// m_SkewStatusPanel
			// 
			this.m_SkewStatusPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_SkewStatusPanel.Alignment")));
			this.m_SkewStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_SkewStatusPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_SkewStatusPanel.Icon")));
			this.m_SkewStatusPanel.MinWidth = ((int)(resources.GetObject("m_SkewStatusPanel.MinWidth")));
			this.m_SkewStatusPanel.Text = resources.GetString("m_SkewStatusPanel.Text");
			this.m_SkewStatusPanel.ToolTipText = resources.GetString("m_SkewStatusPanel.ToolTipText");
			this.m_SkewStatusPanel.Width = ((int)(resources.GetObject("m_SkewStatusPanel.Width")));
			// 
			// m_BrightnessStatusPanel
			// 
			this.m_BrightnessStatusPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_BrightnessStatusPanel.Alignment")));
			this.m_BrightnessStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_BrightnessStatusPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_BrightnessStatusPanel.Icon")));
			this.m_BrightnessStatusPanel.MinWidth = ((int)(resources.GetObject("m_BrightnessStatusPanel.MinWidth")));
			this.m_BrightnessStatusPanel.Text = resources.GetString("m_BrightnessStatusPanel.Text");
			this.m_BrightnessStatusPanel.ToolTipText = resources.GetString("m_BrightnessStatusPanel.ToolTipText");
			this.m_BrightnessStatusPanel.Width = ((int)(resources.GetObject("m_BrightnessStatusPanel.Width")));
			// 
			// m_ContrastStatusPanel
			// 
			this.m_ContrastStatusPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_ContrastStatusPanel.Alignment")));
			this.m_ContrastStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_ContrastStatusPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_ContrastStatusPanel.Icon")));
			this.m_ContrastStatusPanel.MinWidth = ((int)(resources.GetObject("m_ContrastStatusPanel.MinWidth")));
			this.m_ContrastStatusPanel.Text = resources.GetString("m_ContrastStatusPanel.Text");
			this.m_ContrastStatusPanel.ToolTipText = resources.GetString("m_ContrastStatusPanel.ToolTipText");
			this.m_ContrastStatusPanel.Width = ((int)(resources.GetObject("m_ContrastStatusPanel.Width")));
			// 
			// m_ColorStatusPanel
			// 
			this.m_ColorStatusPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_ColorStatusPanel.Alignment")));
			this.m_ColorStatusPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_ColorStatusPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_ColorStatusPanel.Icon")));
			this.m_ColorStatusPanel.MinWidth = ((int)(resources.GetObject("m_ColorStatusPanel.MinWidth")));
			this.m_ColorStatusPanel.Text = resources.GetString("m_ColorStatusPanel.Text");
			this.m_ColorStatusPanel.ToolTipText = resources.GetString("m_ColorStatusPanel.ToolTipText");
			this.m_ColorStatusPanel.Width = ((int)(resources.GetObject("m_ColorStatusPanel.Width")));
			// 
			// m_SpeckleCountPanel
			// 
			this.m_SpeckleCountPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_SpeckleCountPanel.Alignment")));
			this.m_SpeckleCountPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.m_SpeckleCountPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_SpeckleCountPanel.Icon")));
			this.m_SpeckleCountPanel.MinWidth = ((int)(resources.GetObject("m_SpeckleCountPanel.MinWidth")));
			this.m_SpeckleCountPanel.Text = resources.GetString("m_SpeckleCountPanel.Text");
			this.m_SpeckleCountPanel.ToolTipText = resources.GetString("m_SpeckleCountPanel.ToolTipText");
			this.m_SpeckleCountPanel.Width = ((int)(resources.GetObject("m_SpeckleCountPanel.Width")));
			// 
			// m_EndPanel
			// 
			this.m_EndPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("m_EndPanel.Alignment")));
			this.m_EndPanel.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.None;
			this.m_EndPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("m_EndPanel.Icon")));
			this.m_EndPanel.MinWidth = ((int)(resources.GetObject("m_EndPanel.MinWidth")));
			this.m_EndPanel.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			this.m_EndPanel.Text = resources.GetString("m_EndPanel.Text");
			this.m_EndPanel.ToolTipText = resources.GetString("m_EndPanel.ToolTipText");
			this.m_EndPanel.Width = ((int)(resources.GetObject("m_EndPanel.Width")));
			// 
			// Toolbar
			// 
			this.Toolbar.AccessibleDescription = resources.GetString("Toolbar.AccessibleDescription");
			this.Toolbar.AccessibleName = resources.GetString("Toolbar.AccessibleName");
			this.Toolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("Toolbar.Anchor")));
			this.Toolbar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("Toolbar.Appearance")));
			this.Toolbar.AutoSize = ((bool)(resources.GetObject("Toolbar.AutoSize")));
			this.Toolbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Toolbar.BackgroundImage")));
			this.Toolbar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.tbrSep1,
																					   this.tbrZoom,
																					   this.tbrSep2,
																					   this.tbrSettings,
																					   this.tbrSep3});
			this.Toolbar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("Toolbar.ButtonSize")));
			this.Toolbar.Divider = false;
			this.Toolbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("Toolbar.Dock")));
			this.Toolbar.DropDownArrows = ((bool)(resources.GetObject("Toolbar.DropDownArrows")));
			this.Toolbar.Enabled = ((bool)(resources.GetObject("Toolbar.Enabled")));
			this.Toolbar.Font = ((System.Drawing.Font)(resources.GetObject("Toolbar.Font")));
			this.Toolbar.ImageList = this.ToolbarImageList;
			this.Toolbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Toolbar.ImeMode")));
			this.Toolbar.Location = ((System.Drawing.Point)(resources.GetObject("Toolbar.Location")));
			this.Toolbar.Name = "Toolbar";
			this.Toolbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Toolbar.RightToLeft")));
			this.Toolbar.ShowToolTips = ((bool)(resources.GetObject("Toolbar.ShowToolTips")));
			this.Toolbar.Size = ((System.Drawing.Size)(resources.GetObject("Toolbar.Size")));
			this.Toolbar.TabIndex = ((int)(resources.GetObject("Toolbar.TabIndex")));
			this.Toolbar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("Toolbar.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.Toolbar, resources.GetString("Toolbar.ToolTip"));
			this.Toolbar.Visible = ((bool)(resources.GetObject("Toolbar.Visible")));
			this.Toolbar.Wrappable = ((bool)(resources.GetObject("Toolbar.Wrappable")));
			this.Toolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.ToolbarButton_Click);
			// 
			// tbrSep1
			// 
			this.tbrSep1.Enabled = ((bool)(resources.GetObject("tbrSep1.Enabled")));
			this.tbrSep1.ImageIndex = ((int)(resources.GetObject("tbrSep1.ImageIndex")));
			this.tbrSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbrSep1.Text = resources.GetString("tbrSep1.Text");
			this.tbrSep1.ToolTipText = resources.GetString("tbrSep1.ToolTipText");
			this.tbrSep1.Visible = ((bool)(resources.GetObject("tbrSep1.Visible")));
			// 
			// tbrZoom
			// 
			this.tbrZoom.DropDownMenu = this.PageFitMenu;
			this.tbrZoom.Enabled = ((bool)(resources.GetObject("tbrZoom.Enabled")));
			this.tbrZoom.ImageIndex = ((int)(resources.GetObject("tbrZoom.ImageIndex")));
			this.tbrZoom.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.tbrZoom.Text = resources.GetString("tbrZoom.Text");
			this.tbrZoom.ToolTipText = resources.GetString("tbrZoom.ToolTipText");
			this.tbrZoom.Visible = ((bool)(resources.GetObject("tbrZoom.Visible")));
			// 
			// tbrSep2
			// 
			this.tbrSep2.Enabled = ((bool)(resources.GetObject("tbrSep2.Enabled")));
			this.tbrSep2.ImageIndex = ((int)(resources.GetObject("tbrSep2.ImageIndex")));
			this.tbrSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbrSep2.Text = resources.GetString("tbrSep2.Text");
			this.tbrSep2.ToolTipText = resources.GetString("tbrSep2.ToolTipText");
			this.tbrSep2.Visible = ((bool)(resources.GetObject("tbrSep2.Visible")));
			// 
			// tbrSettings
			// 
			this.tbrSettings.Enabled = ((bool)(resources.GetObject("tbrSettings.Enabled")));
			this.tbrSettings.ImageIndex = ((int)(resources.GetObject("tbrSettings.ImageIndex")));
			this.tbrSettings.Text = resources.GetString("tbrSettings.Text");
			this.tbrSettings.ToolTipText = resources.GetString("tbrSettings.ToolTipText");
			this.tbrSettings.Visible = ((bool)(resources.GetObject("tbrSettings.Visible")));
			// 
			// tbrSep3
			// 
			this.tbrSep3.Enabled = ((bool)(resources.GetObject("tbrSep3.Enabled")));
			this.tbrSep3.ImageIndex = ((int)(resources.GetObject("tbrSep3.ImageIndex")));
			this.tbrSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.tbrSep3.Text = resources.GetString("tbrSep3.Text");
			this.tbrSep3.ToolTipText = resources.GetString("tbrSep3.ToolTipText");
			this.tbrSep3.Visible = ((bool)(resources.GetObject("tbrSep3.Visible")));
			// 
			// ToolbarImageList
			// 
			this.ToolbarImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ToolbarImageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("ToolbarImageList.ImageSize")));
			this.ToolbarImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ToolbarImageList.ImageStream")));
			this.ToolbarImageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ToolbarPanel
			// 
			this.ToolbarPanel.AccessibleDescription = resources.GetString("ToolbarPanel.AccessibleDescription");
			this.ToolbarPanel.AccessibleName = resources.GetString("ToolbarPanel.AccessibleName");
			this.ToolbarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ToolbarPanel.Anchor")));
			this.ToolbarPanel.AutoScroll = ((bool)(resources.GetObject("ToolbarPanel.AutoScroll")));
			this.ToolbarPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ToolbarPanel.AutoScrollMargin")));
			this.ToolbarPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ToolbarPanel.AutoScrollMinSize")));
			this.ToolbarPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ToolbarPanel.BackgroundImage")));
			this.ToolbarPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.ToolbarPanel.Controls.Add(this.m_ProfileCombo);
			this.ToolbarPanel.Controls.Add(this.MainToolbarPanel);
			this.ToolbarPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ToolbarPanel.Dock")));
			this.ToolbarPanel.Enabled = ((bool)(resources.GetObject("ToolbarPanel.Enabled")));
			this.ToolbarPanel.Font = ((System.Drawing.Font)(resources.GetObject("ToolbarPanel.Font")));
			this.ToolbarPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ToolbarPanel.ImeMode")));
			this.ToolbarPanel.Location = ((System.Drawing.Point)(resources.GetObject("ToolbarPanel.Location")));
			this.ToolbarPanel.Name = "ToolbarPanel";
			this.ToolbarPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ToolbarPanel.RightToLeft")));
			this.ToolbarPanel.Size = ((System.Drawing.Size)(resources.GetObject("ToolbarPanel.Size")));
			this.ToolbarPanel.TabIndex = ((int)(resources.GetObject("ToolbarPanel.TabIndex")));
			this.ToolbarPanel.Text = resources.GetString("ToolbarPanel.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.ToolbarPanel, resources.GetString("ToolbarPanel.ToolTip"));
			this.ToolbarPanel.Visible = ((bool)(resources.GetObject("ToolbarPanel.Visible")));
			// 
			// m_ProfileCombo
			// 
			this.m_ProfileCombo.AccessibleDescription = resources.GetString("m_ProfileCombo.AccessibleDescription");
			this.m_ProfileCombo.AccessibleName = resources.GetString("m_ProfileCombo.AccessibleName");
			this.m_ProfileCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ProfileCombo.Anchor")));
			this.m_ProfileCombo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ProfileCombo.BackgroundImage")));
			this.m_ProfileCombo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ProfileCombo.Dock")));
			this.m_ProfileCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_ProfileCombo.Enabled = ((bool)(resources.GetObject("m_ProfileCombo.Enabled")));
			this.m_ProfileCombo.Font = ((System.Drawing.Font)(resources.GetObject("m_ProfileCombo.Font")));
			this.m_ProfileCombo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ProfileCombo.ImeMode")));
			this.m_ProfileCombo.IntegralHeight = ((bool)(resources.GetObject("m_ProfileCombo.IntegralHeight")));
			this.m_ProfileCombo.ItemHeight = ((int)(resources.GetObject("m_ProfileCombo.ItemHeight")));
			this.m_ProfileCombo.Location = ((System.Drawing.Point)(resources.GetObject("m_ProfileCombo.Location")));
			this.m_ProfileCombo.MaxDropDownItems = ((int)(resources.GetObject("m_ProfileCombo.MaxDropDownItems")));
			this.m_ProfileCombo.MaxLength = ((int)(resources.GetObject("m_ProfileCombo.MaxLength")));
			this.m_ProfileCombo.Name = "m_ProfileCombo";
			this.m_ProfileCombo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ProfileCombo.RightToLeft")));
			this.m_ProfileCombo.Size = ((System.Drawing.Size)(resources.GetObject("m_ProfileCombo.Size")));
			this.m_ProfileCombo.TabIndex = ((int)(resources.GetObject("m_ProfileCombo.TabIndex")));
			this.m_ProfileCombo.Text = resources.GetString("m_ProfileCombo.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.m_ProfileCombo, resources.GetString("m_ProfileCombo.ToolTip"));
			this.m_ProfileCombo.Visible = ((bool)(resources.GetObject("m_ProfileCombo.Visible")));
			this.m_ProfileCombo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.m_ProfileCombo_MouseDown);
			this.m_ProfileCombo.SelectedIndexChanged += new System.EventHandler(this.m_ProfileCombo_SelectedIndexChanged);
			this.m_ProfileCombo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.m_ProfileCombo_MouseUp);
			this.m_ProfileCombo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.m_ProfileCombo_MouseMove);
			// 
			// MainToolbarPanel
			// 
			this.MainToolbarPanel.AccessibleDescription = resources.GetString("MainToolbarPanel.AccessibleDescription");
			this.MainToolbarPanel.AccessibleName = resources.GetString("MainToolbarPanel.AccessibleName");
			this.MainToolbarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MainToolbarPanel.Anchor")));
			this.MainToolbarPanel.AutoScroll = ((bool)(resources.GetObject("MainToolbarPanel.AutoScroll")));
			this.MainToolbarPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("MainToolbarPanel.AutoScrollMargin")));
			this.MainToolbarPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("MainToolbarPanel.AutoScrollMinSize")));
			this.MainToolbarPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MainToolbarPanel.BackgroundImage")));
			this.MainToolbarPanel.Controls.Add(this.Toolbar);
			this.MainToolbarPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MainToolbarPanel.Dock")));
			this.MainToolbarPanel.Enabled = ((bool)(resources.GetObject("MainToolbarPanel.Enabled")));
			this.MainToolbarPanel.Font = ((System.Drawing.Font)(resources.GetObject("MainToolbarPanel.Font")));
			this.MainToolbarPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MainToolbarPanel.ImeMode")));
			this.MainToolbarPanel.Location = ((System.Drawing.Point)(resources.GetObject("MainToolbarPanel.Location")));
			this.MainToolbarPanel.Name = "MainToolbarPanel";
			this.MainToolbarPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MainToolbarPanel.RightToLeft")));
			this.MainToolbarPanel.Size = ((System.Drawing.Size)(resources.GetObject("MainToolbarPanel.Size")));
			this.MainToolbarPanel.TabIndex = ((int)(resources.GetObject("MainToolbarPanel.TabIndex")));
			this.MainToolbarPanel.Text = resources.GetString("MainToolbarPanel.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.MainToolbarPanel, resources.GetString("MainToolbarPanel.ToolTip"));
			this.MainToolbarPanel.Visible = ((bool)(resources.GetObject("MainToolbarPanel.Visible")));
			// 
			// m_MainPanel
			// 
			this.m_MainPanel.AccessibleDescription = resources.GetString("m_MainPanel.AccessibleDescription");
			this.m_MainPanel.AccessibleName = resources.GetString("m_MainPanel.AccessibleName");
			this.m_MainPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_MainPanel.Anchor")));
			this.m_MainPanel.AutoScroll = ((bool)(resources.GetObject("m_MainPanel.AutoScroll")));
			this.m_MainPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_MainPanel.AutoScrollMargin")));
			this.m_MainPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_MainPanel.AutoScrollMinSize")));
			this.m_MainPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_MainPanel.BackgroundImage")));
			this.m_MainPanel.Controls.Add(this.m_ViewerPanel);
			this.m_MainPanel.Controls.Add(this.m_DRAROVIOAdjustmentsPanel);
			this.m_MainPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_MainPanel.Dock")));
			this.m_MainPanel.Enabled = ((bool)(resources.GetObject("m_MainPanel.Enabled")));
			this.m_MainPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_MainPanel.Font")));
			this.m_MainPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_MainPanel.ImeMode")));
			this.m_MainPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_MainPanel.Location")));
			this.m_MainPanel.Name = "m_MainPanel";
			this.m_MainPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_MainPanel.RightToLeft")));
			this.m_MainPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_MainPanel.Size")));
			this.m_MainPanel.TabIndex = ((int)(resources.GetObject("m_MainPanel.TabIndex")));
			this.m_MainPanel.Text = resources.GetString("m_MainPanel.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.m_MainPanel, resources.GetString("m_MainPanel.ToolTip"));
			this.m_MainPanel.Visible = ((bool)(resources.GetObject("m_MainPanel.Visible")));
			// 
			// m_ViewerPanel
			// 
			this.m_ViewerPanel.AccessibleDescription = resources.GetString("m_ViewerPanel.AccessibleDescription");
			this.m_ViewerPanel.AccessibleName = resources.GetString("m_ViewerPanel.AccessibleName");
			this.m_ViewerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ViewerPanel.Anchor")));
			this.m_ViewerPanel.AutoScroll = ((bool)(resources.GetObject("m_ViewerPanel.AutoScroll")));
			this.m_ViewerPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_ViewerPanel.AutoScrollMargin")));
			this.m_ViewerPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_ViewerPanel.AutoScrollMinSize")));
			this.m_ViewerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ViewerPanel.BackgroundImage")));
			this.m_ViewerPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_ViewerPanel.Controls.Add(this.m_ViewerCtl);
			this.m_ViewerPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ViewerPanel.Dock")));
			this.m_ViewerPanel.Enabled = ((bool)(resources.GetObject("m_ViewerPanel.Enabled")));
			this.m_ViewerPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_ViewerPanel.Font")));
			this.m_ViewerPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ViewerPanel.ImeMode")));
			this.m_ViewerPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_ViewerPanel.Location")));
			this.m_ViewerPanel.Name = "m_ViewerPanel";
			this.m_ViewerPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ViewerPanel.RightToLeft")));
			this.m_ViewerPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_ViewerPanel.Size")));
			this.m_ViewerPanel.TabIndex = ((int)(resources.GetObject("m_ViewerPanel.TabIndex")));
			this.m_ViewerPanel.Text = resources.GetString("m_ViewerPanel.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.m_ViewerPanel, resources.GetString("m_ViewerPanel.ToolTip"));
			this.m_ViewerPanel.Visible = ((bool)(resources.GetObject("m_ViewerPanel.Visible")));
			// 
			// m_ViewerCtl
			// 
			this.m_ViewerCtl.AccessibleDescription = resources.GetString("m_ViewerCtl.AccessibleDescription");
			this.m_ViewerCtl.AccessibleName = resources.GetString("m_ViewerCtl.AccessibleName");
			this.m_ViewerCtl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ViewerCtl.Anchor")));
			this.m_ViewerCtl.AutoScroll = ((bool)(resources.GetObject("m_ViewerCtl.AutoScroll")));
			this.m_ViewerCtl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_ViewerCtl.AutoScrollMargin")));
			this.m_ViewerCtl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_ViewerCtl.AutoScrollMinSize")));
			this.m_ViewerCtl.BackColor = System.Drawing.Color.LightGray;
			this.m_ViewerCtl.BackgroundColor = System.Drawing.Color.Gray;
			this.m_ViewerCtl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ViewerCtl.BackgroundImage")));
			this.m_ViewerCtl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ViewerCtl.Dock")));
			this.m_ViewerCtl.Enabled = ((bool)(resources.GetObject("m_ViewerCtl.Enabled")));
			this.m_ViewerCtl.FitAll = false;
			this.m_ViewerCtl.Font = ((System.Drawing.Font)(resources.GetObject("m_ViewerCtl.Font")));
			this.m_ViewerCtl.ImageFilename = null;
			this.m_ViewerCtl.ImageID = 0;
			this.m_ViewerCtl.ImageScale = 1.0;
			this.m_ViewerCtl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ViewerCtl.ImeMode")));
			this.m_ViewerCtl.Location = ((System.Drawing.Point)(resources.GetObject("m_ViewerCtl.Location")));
			this.m_ViewerCtl.Name = "m_ViewerCtl";
			this.m_ViewerCtl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ViewerCtl.RightToLeft")));
			this.m_ViewerCtl.ScaleToGray = true;
			this.m_ViewerCtl.ScrollBars = true;
			this.m_ViewerCtl.ShowScrollbars = true;
			this.m_ViewerCtl.Size = ((System.Drawing.Size)(resources.GetObject("m_ViewerCtl.Size")));
			this.m_ViewerCtl.TabIndex = ((int)(resources.GetObject("m_ViewerCtl.TabIndex")));
			this.m_ViewerCtl.TabStop = false;
			this.VRSUIForm_Tooltip.SetToolTip(this.m_ViewerCtl, resources.GetString("m_ViewerCtl.ToolTip"));
			this.m_ViewerCtl.Visible = ((bool)(resources.GetObject("m_ViewerCtl.Visible")));
			this.m_ViewerCtl.DoubleClick += new System.EventHandler(this.Viewer_DblClick);
			// 
			// m_DRAROVIOAdjustmentsPanel
			// 
			this.m_DRAROVIOAdjustmentsPanel.AccessibleDescription = resources.GetString("m_DRAROVIOAdjustmentsPanel.AccessibleDescription");
			this.m_DRAROVIOAdjustmentsPanel.AccessibleName = resources.GetString("m_DRAROVIOAdjustmentsPanel.AccessibleName");
			this.m_DRAROVIOAdjustmentsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.Anchor")));
			this.m_DRAROVIOAdjustmentsPanel.AutoScroll = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.AutoScroll")));
			this.m_DRAROVIOAdjustmentsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.AutoScrollMargin")));
			this.m_DRAROVIOAdjustmentsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.AutoScrollMinSize")));
			this.m_DRAROVIOAdjustmentsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.BackgroundImage")));
			this.m_DRAROVIOAdjustmentsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_CommandsPanel);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_MultifeedPanel);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_DRAROVIOAdjustmentsLabel);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_BtnBlankPage);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_BtnBackground);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_BtnColor);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_BtnSkew);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_BtnNoise);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_BtnClarity);
			this.m_DRAROVIOAdjustmentsPanel.Controls.Add(this.m_ControlsPanel);
			this.m_DRAROVIOAdjustmentsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.Dock")));
			this.m_DRAROVIOAdjustmentsPanel.Enabled = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.Enabled")));
			this.m_DRAROVIOAdjustmentsPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.Font")));
			this.m_DRAROVIOAdjustmentsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.ImeMode")));
			this.m_DRAROVIOAdjustmentsPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.Location")));
			this.m_DRAROVIOAdjustmentsPanel.Name = "m_DRAROVIOAdjustmentsPanel";
			this.m_DRAROVIOAdjustmentsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.RightToLeft")));
			this.m_DRAROVIOAdjustmentsPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.Size")));
			this.m_DRAROVIOAdjustmentsPanel.TabIndex = ((int)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.TabIndex")));
			this.m_DRAROVIOAdjustmentsPanel.Text = resources.GetString("m_DRAROVIOAdjustmentsPanel.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.m_DRAROVIOAdjustmentsPanel, resources.GetString("m_DRAROVIOAdjustmentsPanel.ToolTip"));
			this.m_DRAROVIOAdjustmentsPanel.Visible = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsPanel.Visible")));
			this.m_DRAROVIOAdjustmentsPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.m_DRAROVIOAdjustmentsPanel_Layout);
			// 
			// m_CommandsPanel
			// 
			this.m_CommandsPanel.AccessibleDescription = resources.GetString("m_CommandsPanel.AccessibleDescription");
			this.m_CommandsPanel.AccessibleName = resources.GetString("m_CommandsPanel.AccessibleName");
			this.m_CommandsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_CommandsPanel.Anchor")));
			this.m_CommandsPanel.AutoScroll = ((bool)(resources.GetObject("m_CommandsPanel.AutoScroll")));
			this.m_CommandsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_CommandsPanel.AutoScrollMargin")));
			this.m_CommandsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_CommandsPanel.AutoScrollMinSize")));
			this.m_CommandsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_CommandsPanel.BackgroundImage")));
			this.m_CommandsPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.m_CommandsPanel.Controls.Add(this.m_Reset);
			this.m_CommandsPanel.Controls.Add(this.m_Cancel);
			this.m_CommandsPanel.Controls.Add(this.m_OK);
			this.m_CommandsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_CommandsPanel.Dock")));
			this.m_CommandsPanel.Enabled = ((bool)(resources.GetObject("m_CommandsPanel.Enabled")));
			this.m_CommandsPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_CommandsPanel.Font")));
			this.m_CommandsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_CommandsPanel.ImeMode")));
			this.m_CommandsPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_CommandsPanel.Location")));
			this.m_CommandsPanel.Name = "m_CommandsPanel";
			this.m_CommandsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_CommandsPanel.RightToLeft")));
			this.m_CommandsPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_CommandsPanel.Size")));
			this.m_CommandsPanel.TabIndex = ((int)(resources.GetObject("m_CommandsPanel.TabIndex")));
			this.m_CommandsPanel.Text = resources.GetString("m_CommandsPanel.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.m_CommandsPanel, resources.GetString("m_CommandsPanel.ToolTip"));
			this.m_CommandsPanel.Visible = ((bool)(resources.GetObject("m_CommandsPanel.Visible")));
			this.m_CommandsPanel.Layout += new System.Windows.Forms.LayoutEventHandler(this.CommandsPanel_Layout);
			// 
			// m_Reset
			// 
			this.m_Reset.AccessibleDescription = resources.GetString("m_Reset.AccessibleDescription");
			this.m_Reset.AccessibleName = resources.GetString("m_Reset.AccessibleName");
			this.m_Reset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Reset.Anchor")));
			this.m_Reset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Reset.BackgroundImage")));
			this.m_Reset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Reset.Dock")));
			this.m_Reset.Enabled = ((bool)(resources.GetObject("m_Reset.Enabled")));
			this.m_Reset.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_Reset.FlatStyle")));
			this.m_Reset.Font = ((System.Drawing.Font)(resources.GetObject("m_Reset.Font")));
			this.m_Reset.Image = ((System.Drawing.Image)(resources.GetObject("m_Reset.Image")));
			this.m_Reset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Reset.ImageAlign")));
			this.m_Reset.ImageIndex = ((int)(resources.GetObject("m_Reset.ImageIndex")));
			this.m_Reset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Reset.ImeMode")));
			this.m_Reset.Location = ((System.Drawing.Point)(resources.GetObject("m_Reset.Location")));
			this.m_Reset.Name = "m_Reset";
			this.m_Reset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Reset.RightToLeft")));
			this.m_Reset.Size = ((System.Drawing.Size)(resources.GetObject("m_Reset.Size")));
			this.m_Reset.TabIndex = ((int)(resources.GetObject("m_Reset.TabIndex")));
			this.m_Reset.Text = resources.GetString("m_Reset.Text");
			this.m_Reset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Reset.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_Reset, resources.GetString("m_Reset.ToolTip"));
			this.m_Reset.Visible = ((bool)(resources.GetObject("m_Reset.Visible")));
			this.m_Reset.Click += new System.EventHandler(this.Reset_Click);
			// 
			// m_Cancel
			// 
			this.m_Cancel.AccessibleDescription = resources.GetString("m_Cancel.AccessibleDescription");
			this.m_Cancel.AccessibleName = resources.GetString("m_Cancel.AccessibleName");
			this.m_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Cancel.Anchor")));
			this.m_Cancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Cancel.BackgroundImage")));
			this.m_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_Cancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Cancel.Dock")));
			this.m_Cancel.Enabled = ((bool)(resources.GetObject("m_Cancel.Enabled")));
			this.m_Cancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_Cancel.FlatStyle")));
			this.m_Cancel.Font = ((System.Drawing.Font)(resources.GetObject("m_Cancel.Font")));
			this.m_Cancel.Image = ((System.Drawing.Image)(resources.GetObject("m_Cancel.Image")));
			this.m_Cancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Cancel.ImageAlign")));
			this.m_Cancel.ImageIndex = ((int)(resources.GetObject("m_Cancel.ImageIndex")));
			this.m_Cancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Cancel.ImeMode")));
			this.m_Cancel.Location = ((System.Drawing.Point)(resources.GetObject("m_Cancel.Location")));
			this.m_Cancel.Name = "m_Cancel";
			this.m_Cancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Cancel.RightToLeft")));
			this.m_Cancel.Size = ((System.Drawing.Size)(resources.GetObject("m_Cancel.Size")));
			this.m_Cancel.TabIndex = ((int)(resources.GetObject("m_Cancel.TabIndex")));
			this.m_Cancel.Text = resources.GetString("m_Cancel.Text");
			this.m_Cancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_Cancel.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_Cancel, resources.GetString("m_Cancel.ToolTip"));
			this.m_Cancel.Visible = ((bool)(resources.GetObject("m_Cancel.Visible")));
			this.m_Cancel.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// m_OK
			// 
			this.m_OK.AccessibleDescription = resources.GetString("m_OK.AccessibleDescription");
			this.m_OK.AccessibleName = resources.GetString("m_OK.AccessibleName");
			this.m_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_OK.Anchor")));
			this.m_OK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_OK.BackgroundImage")));
			this.m_OK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_OK.Dock")));
			this.m_OK.Enabled = ((bool)(resources.GetObject("m_OK.Enabled")));
			this.m_OK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_OK.FlatStyle")));
			this.m_OK.Font = ((System.Drawing.Font)(resources.GetObject("m_OK.Font")));
			this.m_OK.Image = ((System.Drawing.Image)(resources.GetObject("m_OK.Image")));
			this.m_OK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_OK.ImageAlign")));
			this.m_OK.ImageIndex = ((int)(resources.GetObject("m_OK.ImageIndex")));
			this.m_OK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_OK.ImeMode")));
			this.m_OK.Location = ((System.Drawing.Point)(resources.GetObject("m_OK.Location")));
			this.m_OK.Name = "m_OK";
			this.m_OK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_OK.RightToLeft")));
			this.m_OK.Size = ((System.Drawing.Size)(resources.GetObject("m_OK.Size")));
			this.m_OK.TabIndex = ((int)(resources.GetObject("m_OK.TabIndex")));
			this.m_OK.Text = resources.GetString("m_OK.Text");
			this.m_OK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_OK.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_OK, resources.GetString("m_OK.ToolTip"));
			this.m_OK.Visible = ((bool)(resources.GetObject("m_OK.Visible")));
			this.m_OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// m_MultifeedPanel
			// 
			this.m_MultifeedPanel.AccessibleDescription = resources.GetString("m_MultifeedPanel.AccessibleDescription");
			this.m_MultifeedPanel.AccessibleName = resources.GetString("m_MultifeedPanel.AccessibleName");
			this.m_MultifeedPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_MultifeedPanel.Anchor")));
			this.m_MultifeedPanel.AutoScroll = ((bool)(resources.GetObject("m_MultifeedPanel.AutoScroll")));
			this.m_MultifeedPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_MultifeedPanel.AutoScrollMargin")));
			this.m_MultifeedPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_MultifeedPanel.AutoScrollMinSize")));
			this.m_MultifeedPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_MultifeedPanel.BackgroundImage")));
			this.m_MultifeedPanel.Controls.Add(this.label8);
			this.m_MultifeedPanel.Controls.Add(this.label7);
			this.m_MultifeedPanel.Controls.Add(this.label6);
			this.m_MultifeedPanel.Controls.Add(this.label5);
			this.m_MultifeedPanel.Controls.Add(this.m_BtnMultifeedDiscard);
			this.m_MultifeedPanel.Controls.Add(this.m_BtnMultifeedCancel);
			this.m_MultifeedPanel.Controls.Add(this.label4);
			this.m_MultifeedPanel.Controls.Add(this.label3);
			this.m_MultifeedPanel.Controls.Add(this.label2);
			this.m_MultifeedPanel.Controls.Add(this.m_BtnMultifeedAccept);
			this.m_MultifeedPanel.Controls.Add(this.label1);
			this.m_MultifeedPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_MultifeedPanel.Dock")));
			this.m_MultifeedPanel.Enabled = ((bool)(resources.GetObject("m_MultifeedPanel.Enabled")));
			this.m_MultifeedPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_MultifeedPanel.Font")));
			this.m_MultifeedPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_MultifeedPanel.ImeMode")));
			this.m_MultifeedPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_MultifeedPanel.Location")));
			this.m_MultifeedPanel.Name = "m_MultifeedPanel";
			this.m_MultifeedPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_MultifeedPanel.RightToLeft")));
			this.m_MultifeedPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_MultifeedPanel.Size")));
			this.m_MultifeedPanel.TabIndex = ((int)(resources.GetObject("m_MultifeedPanel.TabIndex")));
			this.m_MultifeedPanel.Text = resources.GetString("m_MultifeedPanel.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.m_MultifeedPanel, resources.GetString("m_MultifeedPanel.ToolTip"));
			this.m_MultifeedPanel.Visible = ((bool)(resources.GetObject("m_MultifeedPanel.Visible")));
			// 
			// label8
			// 
			this.label8.AccessibleDescription = resources.GetString("label8.AccessibleDescription");
			this.label8.AccessibleName = resources.GetString("label8.AccessibleName");
			this.label8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label8.Anchor")));
			this.label8.AutoSize = ((bool)(resources.GetObject("label8.AutoSize")));
			this.label8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label8.Dock")));
			this.label8.Enabled = ((bool)(resources.GetObject("label8.Enabled")));
			this.label8.Font = ((System.Drawing.Font)(resources.GetObject("label8.Font")));
			this.label8.Image = ((System.Drawing.Image)(resources.GetObject("label8.Image")));
			this.label8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.ImageAlign")));
			this.label8.ImageIndex = ((int)(resources.GetObject("label8.ImageIndex")));
			this.label8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label8.ImeMode")));
			this.label8.Location = ((System.Drawing.Point)(resources.GetObject("label8.Location")));
			this.label8.Name = "label8";
			this.label8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label8.RightToLeft")));
			this.label8.Size = ((System.Drawing.Size)(resources.GetObject("label8.Size")));
			this.label8.TabIndex = ((int)(resources.GetObject("label8.TabIndex")));
			this.label8.Text = resources.GetString("label8.Text");
			this.label8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label8.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.label8, resources.GetString("label8.ToolTip"));
			this.label8.Visible = ((bool)(resources.GetObject("label8.Visible")));
			// 
			// label7
			// 
			this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
			this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
			// 
			// label6
			// 
			this.label6.AccessibleDescription = resources.GetString("label6.AccessibleDescription");
			this.label6.AccessibleName = resources.GetString("label6.AccessibleName");
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor")));
			this.label6.AutoSize = ((bool)(resources.GetObject("label6.AutoSize")));
			this.label6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock")));
			this.label6.Enabled = ((bool)(resources.GetObject("label6.Enabled")));
			this.label6.Font = ((System.Drawing.Font)(resources.GetObject("label6.Font")));
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign")));
			this.label6.ImageIndex = ((int)(resources.GetObject("label6.ImageIndex")));
			this.label6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode")));
			this.label6.Location = ((System.Drawing.Point)(resources.GetObject("label6.Location")));
			this.label6.Name = "label6";
			this.label6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft")));
			this.label6.Size = ((System.Drawing.Size)(resources.GetObject("label6.Size")));
			this.label6.TabIndex = ((int)(resources.GetObject("label6.TabIndex")));
			this.label6.Text = resources.GetString("label6.Text");
			this.label6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
			this.label6.Visible = ((bool)(resources.GetObject("label6.Visible")));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.label5, resources.GetString("label5.ToolTip"));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// m_BtnMultifeedDiscard
			// 
			this.m_BtnMultifeedDiscard.AccessibleDescription = resources.GetString("m_BtnMultifeedDiscard.AccessibleDescription");
			this.m_BtnMultifeedDiscard.AccessibleName = resources.GetString("m_BtnMultifeedDiscard.AccessibleName");
			this.m_BtnMultifeedDiscard.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnMultifeedDiscard.Anchor")));
			this.m_BtnMultifeedDiscard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnMultifeedDiscard.BackgroundImage")));
			this.m_BtnMultifeedDiscard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnMultifeedDiscard.Dock")));
			this.m_BtnMultifeedDiscard.Enabled = ((bool)(resources.GetObject("m_BtnMultifeedDiscard.Enabled")));
			this.m_BtnMultifeedDiscard.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnMultifeedDiscard.FlatStyle")));
			this.m_BtnMultifeedDiscard.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnMultifeedDiscard.Font")));
			this.m_BtnMultifeedDiscard.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnMultifeedDiscard.Image")));
			this.m_BtnMultifeedDiscard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnMultifeedDiscard.ImageAlign")));
			this.m_BtnMultifeedDiscard.ImageIndex = ((int)(resources.GetObject("m_BtnMultifeedDiscard.ImageIndex")));
			this.m_BtnMultifeedDiscard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnMultifeedDiscard.ImeMode")));
			this.m_BtnMultifeedDiscard.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnMultifeedDiscard.Location")));
			this.m_BtnMultifeedDiscard.Name = "m_BtnMultifeedDiscard";
			this.m_BtnMultifeedDiscard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnMultifeedDiscard.RightToLeft")));
			this.m_BtnMultifeedDiscard.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnMultifeedDiscard.Size")));
			this.m_BtnMultifeedDiscard.TabIndex = ((int)(resources.GetObject("m_BtnMultifeedDiscard.TabIndex")));
			this.m_BtnMultifeedDiscard.Text = resources.GetString("m_BtnMultifeedDiscard.Text");
			this.m_BtnMultifeedDiscard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnMultifeedDiscard.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnMultifeedDiscard, resources.GetString("m_BtnMultifeedDiscard.ToolTip"));
			this.m_BtnMultifeedDiscard.Visible = ((bool)(resources.GetObject("m_BtnMultifeedDiscard.Visible")));
			this.m_BtnMultifeedDiscard.Click += new System.EventHandler(this.m_BtnMultifeedDiscard_Click);
			// 
			// m_BtnMultifeedCancel
			// 
			this.m_BtnMultifeedCancel.AccessibleDescription = resources.GetString("m_BtnMultifeedCancel.AccessibleDescription");
			this.m_BtnMultifeedCancel.AccessibleName = resources.GetString("m_BtnMultifeedCancel.AccessibleName");
			this.m_BtnMultifeedCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnMultifeedCancel.Anchor")));
			this.m_BtnMultifeedCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnMultifeedCancel.BackgroundImage")));
			this.m_BtnMultifeedCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnMultifeedCancel.Dock")));
			this.m_BtnMultifeedCancel.Enabled = ((bool)(resources.GetObject("m_BtnMultifeedCancel.Enabled")));
			this.m_BtnMultifeedCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnMultifeedCancel.FlatStyle")));
			this.m_BtnMultifeedCancel.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnMultifeedCancel.Font")));
			this.m_BtnMultifeedCancel.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnMultifeedCancel.Image")));
			this.m_BtnMultifeedCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnMultifeedCancel.ImageAlign")));
			this.m_BtnMultifeedCancel.ImageIndex = ((int)(resources.GetObject("m_BtnMultifeedCancel.ImageIndex")));
			this.m_BtnMultifeedCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnMultifeedCancel.ImeMode")));
			this.m_BtnMultifeedCancel.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnMultifeedCancel.Location")));
			this.m_BtnMultifeedCancel.Name = "m_BtnMultifeedCancel";
			this.m_BtnMultifeedCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnMultifeedCancel.RightToLeft")));
			this.m_BtnMultifeedCancel.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnMultifeedCancel.Size")));
			this.m_BtnMultifeedCancel.TabIndex = ((int)(resources.GetObject("m_BtnMultifeedCancel.TabIndex")));
			this.m_BtnMultifeedCancel.Text = resources.GetString("m_BtnMultifeedCancel.Text");
			this.m_BtnMultifeedCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnMultifeedCancel.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnMultifeedCancel, resources.GetString("m_BtnMultifeedCancel.ToolTip"));
			this.m_BtnMultifeedCancel.Visible = ((bool)(resources.GetObject("m_BtnMultifeedCancel.Visible")));
			this.m_BtnMultifeedCancel.Click += new System.EventHandler(this.m_BtnMultifeedCancel_Click);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// m_BtnMultifeedAccept
			// 
			this.m_BtnMultifeedAccept.AccessibleDescription = resources.GetString("m_BtnMultifeedAccept.AccessibleDescription");
			this.m_BtnMultifeedAccept.AccessibleName = resources.GetString("m_BtnMultifeedAccept.AccessibleName");
			this.m_BtnMultifeedAccept.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnMultifeedAccept.Anchor")));
			this.m_BtnMultifeedAccept.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnMultifeedAccept.BackgroundImage")));
			this.m_BtnMultifeedAccept.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnMultifeedAccept.Dock")));
			this.m_BtnMultifeedAccept.Enabled = ((bool)(resources.GetObject("m_BtnMultifeedAccept.Enabled")));
			this.m_BtnMultifeedAccept.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnMultifeedAccept.FlatStyle")));
			this.m_BtnMultifeedAccept.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnMultifeedAccept.Font")));
			this.m_BtnMultifeedAccept.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnMultifeedAccept.Image")));
			this.m_BtnMultifeedAccept.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnMultifeedAccept.ImageAlign")));
			this.m_BtnMultifeedAccept.ImageIndex = ((int)(resources.GetObject("m_BtnMultifeedAccept.ImageIndex")));
			this.m_BtnMultifeedAccept.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnMultifeedAccept.ImeMode")));
			this.m_BtnMultifeedAccept.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnMultifeedAccept.Location")));
			this.m_BtnMultifeedAccept.Name = "m_BtnMultifeedAccept";
			this.m_BtnMultifeedAccept.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnMultifeedAccept.RightToLeft")));
			this.m_BtnMultifeedAccept.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnMultifeedAccept.Size")));
			this.m_BtnMultifeedAccept.TabIndex = ((int)(resources.GetObject("m_BtnMultifeedAccept.TabIndex")));
			this.m_BtnMultifeedAccept.Text = resources.GetString("m_BtnMultifeedAccept.Text");
			this.m_BtnMultifeedAccept.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnMultifeedAccept.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnMultifeedAccept, resources.GetString("m_BtnMultifeedAccept.ToolTip"));
			this.m_BtnMultifeedAccept.Visible = ((bool)(resources.GetObject("m_BtnMultifeedAccept.Visible")));
			this.m_BtnMultifeedAccept.Click += new System.EventHandler(this.m_BtnMultifeedAccept_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// m_DRAROVIOAdjustmentsLabel
			// 
			this.m_DRAROVIOAdjustmentsLabel.AccessibleDescription = resources.GetString("m_DRAROVIOAdjustmentsLabel.AccessibleDescription");
			this.m_DRAROVIOAdjustmentsLabel.AccessibleName = resources.GetString("m_DRAROVIOAdjustmentsLabel.AccessibleName");
			this.m_DRAROVIOAdjustmentsLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Anchor")));
			this.m_DRAROVIOAdjustmentsLabel.AutoSize = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.AutoSize")));
			this.m_DRAROVIOAdjustmentsLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.m_DRAROVIOAdjustmentsLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Dock")));
			this.m_DRAROVIOAdjustmentsLabel.Enabled = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Enabled")));
			this.m_DRAROVIOAdjustmentsLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_DRAROVIOAdjustmentsLabel.Font = ((System.Drawing.Font)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Font")));
			this.m_DRAROVIOAdjustmentsLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.m_DRAROVIOAdjustmentsLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Image")));
			this.m_DRAROVIOAdjustmentsLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.ImageAlign")));
			this.m_DRAROVIOAdjustmentsLabel.ImageIndex = ((int)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.ImageIndex")));
			this.m_DRAROVIOAdjustmentsLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.ImeMode")));
			this.m_DRAROVIOAdjustmentsLabel.Location = ((System.Drawing.Point)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Location")));
			this.m_DRAROVIOAdjustmentsLabel.Name = "m_DRAROVIOAdjustmentsLabel";
			this.m_DRAROVIOAdjustmentsLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.RightToLeft")));
			this.m_DRAROVIOAdjustmentsLabel.Size = ((System.Drawing.Size)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Size")));
			this.m_DRAROVIOAdjustmentsLabel.TabIndex = ((int)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.TabIndex")));
			this.m_DRAROVIOAdjustmentsLabel.Text = resources.GetString("m_DRAROVIOAdjustmentsLabel.Text");
			this.m_DRAROVIOAdjustmentsLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_DRAROVIOAdjustmentsLabel, resources.GetString("m_DRAROVIOAdjustmentsLabel.ToolTip"));
			this.m_DRAROVIOAdjustmentsLabel.UseMnemonic = false;
			this.m_DRAROVIOAdjustmentsLabel.Visible = ((bool)(resources.GetObject("m_DRAROVIOAdjustmentsLabel.Visible")));
			// 
			// m_BtnBlankPage
			// 
			this.m_BtnBlankPage.AccessibleDescription = resources.GetString("m_BtnBlankPage.AccessibleDescription");
			this.m_BtnBlankPage.AccessibleName = resources.GetString("m_BtnBlankPage.AccessibleName");
			this.m_BtnBlankPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnBlankPage.Anchor")));
			this.m_BtnBlankPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnBlankPage.BackgroundImage")));
			this.m_BtnBlankPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnBlankPage.Dock")));
			this.m_BtnBlankPage.Enabled = ((bool)(resources.GetObject("m_BtnBlankPage.Enabled")));
			this.m_BtnBlankPage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnBlankPage.FlatStyle")));
			this.m_BtnBlankPage.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnBlankPage.Font")));
			this.m_BtnBlankPage.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnBlankPage.Image")));
			this.m_BtnBlankPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnBlankPage.ImageAlign")));
			this.m_BtnBlankPage.ImageIndex = ((int)(resources.GetObject("m_BtnBlankPage.ImageIndex")));
			this.m_BtnBlankPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnBlankPage.ImeMode")));
			this.m_BtnBlankPage.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnBlankPage.Location")));
			this.m_BtnBlankPage.Name = "m_BtnBlankPage";
			this.m_BtnBlankPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnBlankPage.RightToLeft")));
			this.m_BtnBlankPage.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnBlankPage.Size")));
			this.m_BtnBlankPage.TabIndex = ((int)(resources.GetObject("m_BtnBlankPage.TabIndex")));
			this.m_BtnBlankPage.Text = resources.GetString("m_BtnBlankPage.Text");
			this.m_BtnBlankPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnBlankPage.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnBlankPage, resources.GetString("m_BtnBlankPage.ToolTip"));
			this.m_BtnBlankPage.Visible = ((bool)(resources.GetObject("m_BtnBlankPage.Visible")));
			this.m_BtnBlankPage.Click += new System.EventHandler(this.Tab_Click);
			this.m_BtnBlankPage.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
			// 
			// m_BtnBackground
			// 
			this.m_BtnBackground.AccessibleDescription = resources.GetString("m_BtnBackground.AccessibleDescription");
			this.m_BtnBackground.AccessibleName = resources.GetString("m_BtnBackground.AccessibleName");
			this.m_BtnBackground.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnBackground.Anchor")));
			this.m_BtnBackground.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnBackground.BackgroundImage")));
			this.m_BtnBackground.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnBackground.Dock")));
			this.m_BtnBackground.Enabled = ((bool)(resources.GetObject("m_BtnBackground.Enabled")));
			this.m_BtnBackground.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnBackground.FlatStyle")));
			this.m_BtnBackground.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnBackground.Font")));
			this.m_BtnBackground.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnBackground.Image")));
			this.m_BtnBackground.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnBackground.ImageAlign")));
			this.m_BtnBackground.ImageIndex = ((int)(resources.GetObject("m_BtnBackground.ImageIndex")));
			this.m_BtnBackground.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnBackground.ImeMode")));
			this.m_BtnBackground.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnBackground.Location")));
			this.m_BtnBackground.Name = "m_BtnBackground";
			this.m_BtnBackground.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnBackground.RightToLeft")));
			this.m_BtnBackground.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnBackground.Size")));
			this.m_BtnBackground.TabIndex = ((int)(resources.GetObject("m_BtnBackground.TabIndex")));
			this.m_BtnBackground.Text = resources.GetString("m_BtnBackground.Text");
			this.m_BtnBackground.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnBackground.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnBackground, resources.GetString("m_BtnBackground.ToolTip"));
			this.m_BtnBackground.Visible = ((bool)(resources.GetObject("m_BtnBackground.Visible")));
			this.m_BtnBackground.Click += new System.EventHandler(this.Tab_Click);
			this.m_BtnBackground.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
			// 
			// m_BtnColor
			// 
			this.m_BtnColor.AccessibleDescription = resources.GetString("m_BtnColor.AccessibleDescription");
			this.m_BtnColor.AccessibleName = resources.GetString("m_BtnColor.AccessibleName");
			this.m_BtnColor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnColor.Anchor")));
			this.m_BtnColor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnColor.BackgroundImage")));
			this.m_BtnColor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnColor.Dock")));
			this.m_BtnColor.Enabled = ((bool)(resources.GetObject("m_BtnColor.Enabled")));
			this.m_BtnColor.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnColor.FlatStyle")));
			this.m_BtnColor.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnColor.Font")));
			this.m_BtnColor.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnColor.Image")));
			this.m_BtnColor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnColor.ImageAlign")));
			this.m_BtnColor.ImageIndex = ((int)(resources.GetObject("m_BtnColor.ImageIndex")));
			this.m_BtnColor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnColor.ImeMode")));
			this.m_BtnColor.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnColor.Location")));
			this.m_BtnColor.Name = "m_BtnColor";
			this.m_BtnColor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnColor.RightToLeft")));
			this.m_BtnColor.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnColor.Size")));
			this.m_BtnColor.TabIndex = ((int)(resources.GetObject("m_BtnColor.TabIndex")));
			this.m_BtnColor.Text = resources.GetString("m_BtnColor.Text");
			this.m_BtnColor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnColor.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnColor, resources.GetString("m_BtnColor.ToolTip"));
			this.m_BtnColor.Visible = ((bool)(resources.GetObject("m_BtnColor.Visible")));
			this.m_BtnColor.Click += new System.EventHandler(this.Tab_Click);
			this.m_BtnColor.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
			// 
			// m_BtnSkew
			// 
			this.m_BtnSkew.AccessibleDescription = resources.GetString("m_BtnSkew.AccessibleDescription");
			this.m_BtnSkew.AccessibleName = resources.GetString("m_BtnSkew.AccessibleName");
			this.m_BtnSkew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnSkew.Anchor")));
			this.m_BtnSkew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnSkew.BackgroundImage")));
			this.m_BtnSkew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnSkew.Dock")));
			this.m_BtnSkew.Enabled = ((bool)(resources.GetObject("m_BtnSkew.Enabled")));
			this.m_BtnSkew.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnSkew.FlatStyle")));
			this.m_BtnSkew.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnSkew.Font")));
			this.m_BtnSkew.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnSkew.Image")));
			this.m_BtnSkew.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnSkew.ImageAlign")));
			this.m_BtnSkew.ImageIndex = ((int)(resources.GetObject("m_BtnSkew.ImageIndex")));
			this.m_BtnSkew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnSkew.ImeMode")));
			this.m_BtnSkew.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnSkew.Location")));
			this.m_BtnSkew.Name = "m_BtnSkew";
			this.m_BtnSkew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnSkew.RightToLeft")));
			this.m_BtnSkew.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnSkew.Size")));
			this.m_BtnSkew.TabIndex = ((int)(resources.GetObject("m_BtnSkew.TabIndex")));
			this.m_BtnSkew.Text = resources.GetString("m_BtnSkew.Text");
			this.m_BtnSkew.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnSkew.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnSkew, resources.GetString("m_BtnSkew.ToolTip"));
			this.m_BtnSkew.Visible = ((bool)(resources.GetObject("m_BtnSkew.Visible")));
			this.m_BtnSkew.Click += new System.EventHandler(this.Tab_Click);
			this.m_BtnSkew.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
			// 
			// m_BtnNoise
			// 
			this.m_BtnNoise.AccessibleDescription = resources.GetString("m_BtnNoise.AccessibleDescription");
			this.m_BtnNoise.AccessibleName = resources.GetString("m_BtnNoise.AccessibleName");
			this.m_BtnNoise.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnNoise.Anchor")));
			this.m_BtnNoise.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnNoise.BackgroundImage")));
			this.m_BtnNoise.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnNoise.Dock")));
			this.m_BtnNoise.Enabled = ((bool)(resources.GetObject("m_BtnNoise.Enabled")));
			this.m_BtnNoise.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnNoise.FlatStyle")));
			this.m_BtnNoise.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnNoise.Font")));
			this.m_BtnNoise.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnNoise.Image")));
			this.m_BtnNoise.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnNoise.ImageAlign")));
			this.m_BtnNoise.ImageIndex = ((int)(resources.GetObject("m_BtnNoise.ImageIndex")));
			this.m_BtnNoise.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnNoise.ImeMode")));
			this.m_BtnNoise.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnNoise.Location")));
			this.m_BtnNoise.Name = "m_BtnNoise";
			this.m_BtnNoise.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnNoise.RightToLeft")));
			this.m_BtnNoise.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnNoise.Size")));
			this.m_BtnNoise.TabIndex = ((int)(resources.GetObject("m_BtnNoise.TabIndex")));
			this.m_BtnNoise.Text = resources.GetString("m_BtnNoise.Text");
			this.m_BtnNoise.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnNoise.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnNoise, resources.GetString("m_BtnNoise.ToolTip"));
			this.m_BtnNoise.Visible = ((bool)(resources.GetObject("m_BtnNoise.Visible")));
			this.m_BtnNoise.Click += new System.EventHandler(this.Tab_Click);
			this.m_BtnNoise.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
			// 
			// m_BtnClarity
			// 
			this.m_BtnClarity.AccessibleDescription = resources.GetString("m_BtnClarity.AccessibleDescription");
			this.m_BtnClarity.AccessibleName = resources.GetString("m_BtnClarity.AccessibleName");
			this.m_BtnClarity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BtnClarity.Anchor")));
			this.m_BtnClarity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BtnClarity.BackgroundImage")));
			this.m_BtnClarity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BtnClarity.Dock")));
			this.m_BtnClarity.Enabled = ((bool)(resources.GetObject("m_BtnClarity.Enabled")));
			this.m_BtnClarity.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("m_BtnClarity.FlatStyle")));
			this.m_BtnClarity.Font = ((System.Drawing.Font)(resources.GetObject("m_BtnClarity.Font")));
			this.m_BtnClarity.Image = ((System.Drawing.Image)(resources.GetObject("m_BtnClarity.Image")));
			this.m_BtnClarity.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnClarity.ImageAlign")));
			this.m_BtnClarity.ImageIndex = ((int)(resources.GetObject("m_BtnClarity.ImageIndex")));
			this.m_BtnClarity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BtnClarity.ImeMode")));
			this.m_BtnClarity.Location = ((System.Drawing.Point)(resources.GetObject("m_BtnClarity.Location")));
			this.m_BtnClarity.Name = "m_BtnClarity";
			this.m_BtnClarity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BtnClarity.RightToLeft")));
			this.m_BtnClarity.Size = ((System.Drawing.Size)(resources.GetObject("m_BtnClarity.Size")));
			this.m_BtnClarity.TabIndex = ((int)(resources.GetObject("m_BtnClarity.TabIndex")));
			this.m_BtnClarity.Text = resources.GetString("m_BtnClarity.Text");
			this.m_BtnClarity.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("m_BtnClarity.TextAlign")));
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BtnClarity, resources.GetString("m_BtnClarity.ToolTip"));
			this.m_BtnClarity.Visible = ((bool)(resources.GetObject("m_BtnClarity.Visible")));
			this.m_BtnClarity.Click += new System.EventHandler(this.Tab_Click);
			this.m_BtnClarity.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Tab_HelpRequested);
			// 
			// m_ControlsPanel
			// 
			this.m_ControlsPanel.AccessibleDescription = resources.GetString("m_ControlsPanel.AccessibleDescription");
			this.m_ControlsPanel.AccessibleName = resources.GetString("m_ControlsPanel.AccessibleName");
			this.m_ControlsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_ControlsPanel.Anchor")));
			this.m_ControlsPanel.AutoScroll = ((bool)(resources.GetObject("m_ControlsPanel.AutoScroll")));
			this.m_ControlsPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_ControlsPanel.AutoScrollMargin")));
			this.m_ControlsPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_ControlsPanel.AutoScrollMinSize")));
			this.m_ControlsPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_ControlsPanel.BackgroundImage")));
			this.m_ControlsPanel.Controls.Add(this.m_Clarity);
			this.m_ControlsPanel.Controls.Add(this.m_Noise);
			this.m_ControlsPanel.Controls.Add(this.m_Skew);
			this.m_ControlsPanel.Controls.Add(this.m_Color);
			this.m_ControlsPanel.Controls.Add(this.m_Background);
			this.m_ControlsPanel.Controls.Add(this.m_BlankPage);
			this.m_ControlsPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_ControlsPanel.Dock")));
			this.m_ControlsPanel.Enabled = ((bool)(resources.GetObject("m_ControlsPanel.Enabled")));
			this.m_ControlsPanel.Font = ((System.Drawing.Font)(resources.GetObject("m_ControlsPanel.Font")));
			this.m_ControlsPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_ControlsPanel.ImeMode")));
			this.m_ControlsPanel.Location = ((System.Drawing.Point)(resources.GetObject("m_ControlsPanel.Location")));
			this.m_ControlsPanel.Name = "m_ControlsPanel";
			this.m_ControlsPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_ControlsPanel.RightToLeft")));
			this.m_ControlsPanel.Size = ((System.Drawing.Size)(resources.GetObject("m_ControlsPanel.Size")));
			this.m_ControlsPanel.TabIndex = ((int)(resources.GetObject("m_ControlsPanel.TabIndex")));
			this.m_ControlsPanel.Text = resources.GetString("m_ControlsPanel.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this.m_ControlsPanel, resources.GetString("m_ControlsPanel.ToolTip"));
			this.m_ControlsPanel.Visible = ((bool)(resources.GetObject("m_ControlsPanel.Visible")));
			this.m_ControlsPanel.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
			// 
			// m_Clarity
			// 
			this.m_Clarity.AccessibleDescription = resources.GetString("m_Clarity.AccessibleDescription");
			this.m_Clarity.AccessibleName = resources.GetString("m_Clarity.AccessibleName");
			this.m_Clarity.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Clarity.Anchor")));
			this.m_Clarity.AutoScroll = ((bool)(resources.GetObject("m_Clarity.AutoScroll")));
			this.m_Clarity.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_Clarity.AutoScrollMargin")));
			this.m_Clarity.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_Clarity.AutoScrollMinSize")));
			this.m_Clarity.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Clarity.BackgroundImage")));
			this.m_Clarity.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Clarity.Dock")));
			this.m_Clarity.Enabled = ((bool)(resources.GetObject("m_Clarity.Enabled")));
			this.m_Clarity.Font = ((System.Drawing.Font)(resources.GetObject("m_Clarity.Font")));
			this.m_Clarity.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Clarity.ImeMode")));
			this.m_Clarity.Location = ((System.Drawing.Point)(resources.GetObject("m_Clarity.Location")));
			this.m_Clarity.Name = "m_Clarity";
			this.m_Clarity.RespondToUIChanges = true;
			this.m_Clarity.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Clarity.RightToLeft")));
			this.m_Clarity.SendChangesToServer = true;
			this.m_Clarity.Size = ((System.Drawing.Size)(resources.GetObject("m_Clarity.Size")));
			this.m_Clarity.TabIndex = ((int)(resources.GetObject("m_Clarity.TabIndex")));
			this.m_Clarity.TabStop = false;
			this.VRSUIForm_Tooltip.SetToolTip(this.m_Clarity, resources.GetString("m_Clarity.ToolTip"));
			this.m_Clarity.Visible = ((bool)(resources.GetObject("m_Clarity.Visible")));
			this.m_Clarity.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
			// 
			// m_Noise
			// 
			this.m_Noise.AccessibleDescription = resources.GetString("m_Noise.AccessibleDescription");
			this.m_Noise.AccessibleName = resources.GetString("m_Noise.AccessibleName");
			this.m_Noise.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Noise.Anchor")));
			this.m_Noise.AutoScroll = ((bool)(resources.GetObject("m_Noise.AutoScroll")));
			this.m_Noise.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_Noise.AutoScrollMargin")));
			this.m_Noise.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_Noise.AutoScrollMinSize")));
			this.m_Noise.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Noise.BackgroundImage")));
			this.m_Noise.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Noise.Dock")));
			this.m_Noise.Enabled = ((bool)(resources.GetObject("m_Noise.Enabled")));
			this.m_Noise.Font = ((System.Drawing.Font)(resources.GetObject("m_Noise.Font")));
			this.m_Noise.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Noise.ImeMode")));
			this.m_Noise.Location = ((System.Drawing.Point)(resources.GetObject("m_Noise.Location")));
			this.m_Noise.Name = "m_Noise";
			this.m_Noise.RespondToUIChanges = true;
			this.m_Noise.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Noise.RightToLeft")));
			this.m_Noise.SendChangesToServer = true;
			this.m_Noise.Size = ((System.Drawing.Size)(resources.GetObject("m_Noise.Size")));
			this.m_Noise.TabIndex = ((int)(resources.GetObject("m_Noise.TabIndex")));
			this.m_Noise.TabStop = false;
			this.VRSUIForm_Tooltip.SetToolTip(this.m_Noise, resources.GetString("m_Noise.ToolTip"));
			this.m_Noise.Visible = ((bool)(resources.GetObject("m_Noise.Visible")));
			this.m_Noise.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
			// 
			// m_Skew
			// 
			this.m_Skew.AccessibleDescription = resources.GetString("m_Skew.AccessibleDescription");
			this.m_Skew.AccessibleName = resources.GetString("m_Skew.AccessibleName");
			this.m_Skew.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Skew.Anchor")));
			this.m_Skew.AutoScroll = ((bool)(resources.GetObject("m_Skew.AutoScroll")));
			this.m_Skew.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_Skew.AutoScrollMargin")));
			this.m_Skew.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_Skew.AutoScrollMinSize")));
			this.m_Skew.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Skew.BackgroundImage")));
			this.m_Skew.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Skew.Dock")));
			this.m_Skew.Enabled = ((bool)(resources.GetObject("m_Skew.Enabled")));
			this.m_Skew.Font = ((System.Drawing.Font)(resources.GetObject("m_Skew.Font")));
			this.m_Skew.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Skew.ImeMode")));
			this.m_Skew.Location = ((System.Drawing.Point)(resources.GetObject("m_Skew.Location")));
			this.m_Skew.Name = "m_Skew";
			this.m_Skew.RespondToUIChanges = true;
			this.m_Skew.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Skew.RightToLeft")));
			this.m_Skew.SendChangesToServer = true;
			this.m_Skew.Size = ((System.Drawing.Size)(resources.GetObject("m_Skew.Size")));
			this.m_Skew.TabIndex = ((int)(resources.GetObject("m_Skew.TabIndex")));
			this.m_Skew.TabStop = false;
			this.VRSUIForm_Tooltip.SetToolTip(this.m_Skew, resources.GetString("m_Skew.ToolTip"));
			this.m_Skew.Visible = ((bool)(resources.GetObject("m_Skew.Visible")));
			this.m_Skew.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
			// 
			// m_Color
			// 
			this.m_Color.AccessibleDescription = resources.GetString("m_Color.AccessibleDescription");
			this.m_Color.AccessibleName = resources.GetString("m_Color.AccessibleName");
			this.m_Color.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Color.Anchor")));
			this.m_Color.AutoScroll = ((bool)(resources.GetObject("m_Color.AutoScroll")));
			this.m_Color.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_Color.AutoScrollMargin")));
			this.m_Color.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_Color.AutoScrollMinSize")));
			this.m_Color.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Color.BackgroundImage")));
			this.m_Color.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Color.Dock")));
			this.m_Color.EnableColorDetection = false;
			this.m_Color.EnableColorDetectionPrev = false;
			this.m_Color.Enabled = ((bool)(resources.GetObject("m_Color.Enabled")));
			this.m_Color.Font = ((System.Drawing.Font)(resources.GetObject("m_Color.Font")));
			this.m_Color.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Color.ImeMode")));
			this.m_Color.Location = ((System.Drawing.Point)(resources.GetObject("m_Color.Location")));
			this.m_Color.Name = "m_Color";
			this.m_Color.ParentWindow = null;
			this.m_Color.RespondToUIChanges = true;
			this.m_Color.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Color.RightToLeft")));
			this.m_Color.SendChangesToServer = true;
			this.m_Color.ShowColorWarning = true;
			this.m_Color.Size = ((System.Drawing.Size)(resources.GetObject("m_Color.Size")));
			this.m_Color.TabIndex = ((int)(resources.GetObject("m_Color.TabIndex")));
			this.m_Color.TabStop = false;
			this.VRSUIForm_Tooltip.SetToolTip(this.m_Color, resources.GetString("m_Color.ToolTip"));
			this.m_Color.Visible = ((bool)(resources.GetObject("m_Color.Visible")));
			this.m_Color.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
			// 
			// m_Background
			// 
			this.m_Background.AccessibleDescription = resources.GetString("m_Background.AccessibleDescription");
			this.m_Background.AccessibleName = resources.GetString("m_Background.AccessibleName");
			this.m_Background.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_Background.Anchor")));
			this.m_Background.AutoScroll = ((bool)(resources.GetObject("m_Background.AutoScroll")));
			this.m_Background.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_Background.AutoScrollMargin")));
			this.m_Background.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_Background.AutoScrollMinSize")));
			this.m_Background.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_Background.BackgroundImage")));
			this.m_Background.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_Background.Dock")));
			this.m_Background.Enabled = ((bool)(resources.GetObject("m_Background.Enabled")));
			this.m_Background.Font = ((System.Drawing.Font)(resources.GetObject("m_Background.Font")));
			this.m_Background.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_Background.ImeMode")));
			this.m_Background.Location = ((System.Drawing.Point)(resources.GetObject("m_Background.Location")));
			this.m_Background.Name = "m_Background";
			this.m_Background.RespondToUIChanges = true;
			this.m_Background.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_Background.RightToLeft")));
			this.m_Background.SendChangesToServer = true;
			this.m_Background.Size = ((System.Drawing.Size)(resources.GetObject("m_Background.Size")));
			this.m_Background.TabIndex = ((int)(resources.GetObject("m_Background.TabIndex")));
			this.m_Background.TabStop = false;
			this.VRSUIForm_Tooltip.SetToolTip(this.m_Background, resources.GetString("m_Background.ToolTip"));
			this.m_Background.Visible = ((bool)(resources.GetObject("m_Background.Visible")));
			this.m_Background.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
			// 
			// m_BlankPage
			// 
			this.m_BlankPage.AccessibleDescription = resources.GetString("m_BlankPage.AccessibleDescription");
			this.m_BlankPage.AccessibleName = resources.GetString("m_BlankPage.AccessibleName");
			this.m_BlankPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("m_BlankPage.Anchor")));
			this.m_BlankPage.AutoScroll = ((bool)(resources.GetObject("m_BlankPage.AutoScroll")));
			this.m_BlankPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("m_BlankPage.AutoScrollMargin")));
			this.m_BlankPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("m_BlankPage.AutoScrollMinSize")));
			this.m_BlankPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("m_BlankPage.BackgroundImage")));
			this.m_BlankPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("m_BlankPage.Dock")));
			this.m_BlankPage.Enabled = ((bool)(resources.GetObject("m_BlankPage.Enabled")));
			this.m_BlankPage.Font = ((System.Drawing.Font)(resources.GetObject("m_BlankPage.Font")));
			this.m_BlankPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("m_BlankPage.ImeMode")));
			this.m_BlankPage.Location = ((System.Drawing.Point)(resources.GetObject("m_BlankPage.Location")));
			this.m_BlankPage.Name = "m_BlankPage";
			this.m_BlankPage.RespondToUIChanges = true;
			this.m_BlankPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("m_BlankPage.RightToLeft")));
			this.m_BlankPage.SendChangesToServer = true;
			this.m_BlankPage.Size = ((System.Drawing.Size)(resources.GetObject("m_BlankPage.Size")));
			this.m_BlankPage.TabIndex = ((int)(resources.GetObject("m_BlankPage.TabIndex")));
			this.m_BlankPage.TabStop = false;
			this.VRSUIForm_Tooltip.SetToolTip(this.m_BlankPage, resources.GetString("m_BlankPage.ToolTip"));
			this.m_BlankPage.Visible = ((bool)(resources.GetObject("m_BlankPage.Visible")));
			this.m_BlankPage.DoubleClick += new System.EventHandler(this.Control_DoubleClick);
			// 
			// VRSUIForm_TooltipDelayTimer
			// 
			this.VRSUIForm_TooltipDelayTimer.Interval = 500;
			this.VRSUIForm_TooltipDelayTimer.Tick += new System.EventHandler(this.VRSUIForm_OnTooltipDelayTimer);
			// 
			// VRSUIForm_TooltipDisplayTimer
			// 
			this.VRSUIForm_TooltipDisplayTimer.Interval = 5000;
			this.VRSUIForm_TooltipDisplayTimer.Tick += new System.EventHandler(this.VRSUIForm_OnTooltipDisplayTimer);
			// 
			// VRSUIForm_SettingsDelayTimer
			// 
			this.VRSUIForm_SettingsDelayTimer.Tick += new System.EventHandler(this.VRSUIForm_SettingsDelayTimer_Expired);
			// 
			// VRSUIForm
			// 
			this.AcceptButton = this.m_OK;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.m_Cancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.m_MainPanel);
			this.Controls.Add(this.m_StatusBar);
			this.Controls.Add(this.ToolbarPanel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.Menu = this.MainMenu;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "VRSUIForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.VRSUIForm_Tooltip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.VRSUIForm_Closing);
			this.Load += new System.EventHandler(this.VRSUIForm_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.VRSUIForm_HelpRequested);
			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.VRSUIForm_Layout);
			this.LocationChanged += new System.EventHandler(this.VRSUIForm_LocationChanged);
			this.Closed += new System.EventHandler(this.VRSUIForm_Closed);
			this.VisibleChanged += new System.EventHandler(this.VRSUIForm_VisibleChanged);
			this.Activated += new System.EventHandler(this.VRSUIForm_Activated);
			((System.ComponentModel.ISupportInitialize)(this.m_StatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_PixelStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_SkewStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_BrightnessStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ContrastStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_ColorStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_SpeckleCountPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_EndPanel)).EndInit();
			this.ToolbarPanel.ResumeLayout(false);
			this.MainToolbarPanel.ResumeLayout(false);
			this.m_MainPanel.ResumeLayout(false);
			this.m_ViewerPanel.ResumeLayout(false);
			this.m_DRAROVIOAdjustmentsPanel.ResumeLayout(false);
			this.m_CommandsPanel.ResumeLayout(false);
			this.m_MultifeedPanel.ResumeLayout(false);
			this.m_ControlsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
	#endregion VRSUIForm Class
}
