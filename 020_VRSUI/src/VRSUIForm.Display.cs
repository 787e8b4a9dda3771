using System;
using System.Drawing;
using System.Windows.Forms;
using CONDORCENTRALLib;
using KfxConfigIO;
using System.Text;
using System.Drawing.Imaging;
using TRAPSETTINGSLib;
using System.Security.Cryptography;
using eCondor_SettingID = CONDORCENTRALLib.eCondor_SettingID;

namespace VRSUI
{
    /// <summary>
    /// Summary description for VRSUIForm.
    /// </summary>
    public partial class VRSUIForm : Form
    {
        /// <summary>
        /// This method sets up the plus features of the UI.  This method actually
        /// figures out whether to turn on/off the features based on the level of
        /// the licence that is ordered along with an evaluation of which modes are
        /// appropriate.
        /// </summary>
        private void SetupPlusFeatures()
        {
            try
            {
                EventLogger.log("VRSUIForm SetupPlusFeatures Entry");

                EventLogger.log(
                    (this.m_LicenseLevel == eLicenseLevel.eStandard) ?
                    "Basic license mode" : "Not Basic license mode");

                bool bColor = false;
                if (m_OutputColor == eColorMode.eColor)
                    bColor = true;

                // Check to see if we are scanning in color mode
                bool bColorScan = false;
                int iQCMode = (int)m_CondorSettings.GetSetting(eCondor_SettingID.SID_QC, 0, 0);
                if (iQCMode == 1)
                    bColorScan = true;

                // Need to check for this before turning off bitonal images
                if (bColorScan && m_OutputColor == eColorMode.eColor)
                    bColor = true;

                if (bColor)
                {
                    this.m_Color.Tag = this;
                    if (m_LicenseLevel == eLicenseLevel.eStandard)
                    {
                        EventLogger.log("Basic license; color controls disabled");

                        this.m_Color.Enabled = true;
                        this.m_Color.EnableControls = false;
                        this.m_Color.Enabled = false;
                    }
                    else
                    {
                        EventLogger.log("Not Basic license; color controls enabled");

                        this.m_Color.Enabled = true;
                        this.m_Color.EnableControls = true;
                        this.m_Color.Initialize(m_CondorSettings, this);
                    }
                }
                else
                {
                    this.m_Color.Tag = null;
                    this.m_Color.Enabled = false;
                }

                bool bUpdateBackground = false;

                //Usage of background tab may not Require color scanning, if the scanning was to be done in color mode.
                if (m_OutputColor == eColorMode.eColor ||
                    (m_OutputColor == eColorMode.eGrayscale &&
                         m_BackgroundBleachCapable &&
                         !m_BackgroundSaturationCapable))
                {
                    EventLogger.log("Background saturation capable, enabling background controls");
                    bUpdateBackground = true;
                }

                if (bColorScan && m_OutputColor == eColorMode.eColor)
                {
                    EventLogger.log("QC Later mode, enabling background controls");
                    bUpdateBackground = true;
                }

                // Background tab visibility should depend on the ability to saturate or bleach background, not on 
                // license settings.

                if (bColor || (m_OutputColor == eColorMode.eGrayscale && m_BackgroundBleachCapable && !m_BackgroundSaturationCapable))
                {
                    EventLogger.log("Showing background tab");
                    this.m_Background.Tag = this;

                    if (m_LicenseLevel == eLicenseLevel.eStandard || !bUpdateBackground)
                    {
                        EventLogger.log("Basic license; background controls disabled");

                        this.m_Background.Enabled = true;
                        this.m_Background.EnableControls = false;
                        this.m_Background.Enabled = false;
                    }
                    else
                    {
                        EventLogger.log("Not Basic license; background controls enabled");

                        this.m_Background.Enabled = true;
                        this.m_Background.EnableControls = true;
                        this.m_Background.Initialize(m_CondorSettings);
                    }
                }
                else
                {
                    EventLogger.log("Not displaying background tab");
                    this.m_Background.Tag = null;
                    this.m_Background.Enabled = false;
                }

                if (m_PreviewMode || m_StoppedOnFirstOrEveryPage)
                {
                    this.m_BlankPage.Tag = this;
                    if (m_LicenseLevel == eLicenseLevel.eStandard)
                    {
                        EventLogger.log("Basic license; blankpage controls disabled");

                        this.m_BlankPage.Enabled = true;
                        this.m_BlankPage.EnableControls = false;
                        this.m_BlankPage.Enabled = false;
                    }
                    else
                    {
                        EventLogger.log("Not Basic license; blankpage controls enabled");

                        this.m_BlankPage.Enabled = true;
                        this.m_BlankPage.EnableControls = true;
                        this.m_BlankPage.Initialize(m_CondorSettings);
                    }
                }
                else
                {
                    this.m_BlankPage.Initialize(m_CondorSettings);
                    this.m_BlankPage.Tag = null;
                    this.m_BlankPage.Enabled = false;
                }

                if (m_Skew.Tag != null)
                {
                    m_Skew.PlusFeaturesEnabled = !(m_LicenseLevel == eLicenseLevel.eStandard);
                }

                if (m_Noise.Tag != null)
                {
                    m_Noise.PlusFeaturesEnabled = !(m_LicenseLevel == eLicenseLevel.eStandard);
                }
            }
            finally
            {
                LayoutTabs();

                EventLogger.log("VRSUIForm SetupPlusFeatures Exit");
            }
        }

        /// <summary>
        /// This method builds the title on the tab select form.  It uses the information
        /// passed in from Condor to tell us which tab should be on top.
        /// </summary>
		private void BuildTitleSelectTab()
		{
			// Default text
            string strFormTitle;
			if( m_RunAsProfileEditorOnly )
			{
                strFormTitle = StringResourceManager.getString("Info.VRSUI.ProfileEditFormTitle");
			}
			else
			{
                strFormTitle = StringResourceManager.getString("Info.VRSUI.FormTitle1");
			}

			// Format the error trapped string
			if (m_Hint != 0)
			{
				// Get the error trap list object
				ErrorTrapList errorTrapList = new ErrorTrapList();
				ErrorTrap errorTrap = errorTrapList.GetItem( (TRAPSETTINGSLib.eCondor_SettingID)m_Hint );

				string strErrorName = errorTrap.ErrorName;
                string strTrappingDesign = StringResourceManager.getString("Info.VRSUI.VBStatus");
                string strTrappingText = string.Format(strTrappingDesign, strErrorName);
				string strFormTitleWithTrapping = strFormTitle + strTrappingText;
				this.Text = strFormTitleWithTrapping;
				ScrollableControl tabSelected = null;

				m_TrapWithMultifeed = false;
				m_MultifeedMode = eMultifeedMode.MULTIFEED_MODE_DEFAULT;

				// Jump to a trapped tab if an image check error was trapped
				switch( errorTrap.ErrorID )
				{
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_SKEW:
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_HALF_SKEW:
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_CLEARSET_SKEW:
						if (m_Skew.Tag != null)
							tabSelected = m_Skew;
						break;
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_CLARITY:
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_CLEARSET_CLARITY:
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_HALF_CLEARSET_CLARITY:
						if (m_Clarity.Tag != null)
							tabSelected = m_Clarity;
						break;
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_COLOR:
						if (m_Color.Tag != null)
							tabSelected = m_Color;
						break;
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_ALLOW_BLANK_TOSS:
						if (m_BlankPage.Tag != null)
							tabSelected = m_BlankPage;
						break;
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_SKIP_BLANK_STOP:
						if( m_StoppedOnFirstOrEveryPage && m_BlankPage.Tag != null && m_BlankPage.IsBlank() )
							tabSelected = m_BlankPage;
						break;
					case TRAPSETTINGSLib.eCondor_SettingID.SID_TRAP_MULTIFEED:
						m_TrapWithMultifeed = true;
						int iMfdMode = (int)m_CondorSettings.GetSetting( eCondor_SettingID.SID_MULTIFEED_MODE, 0, 0 );
						m_MultifeedMode = (eMultifeedMode)iMfdMode;
						break;
				}

				if (tabSelected != null)
				{
					int nTabs = m_Tabs.Count;
					for (int i = 0; i < nTabs; i++)
					{
						if (tabSelected == m_Tabs[i])
						{
							m_CurrentTab = i;
							break;
						}
					}
				}
			}
			else
			{
                string strIdleName = StringResourceManager.getString("Info.VRSUI.OK");
                string strIdleDesign = StringResourceManager.getString("Info.VRSUI.VBStatus");
				string strIdleText = string.Format( strIdleDesign, strIdleName );

				if( m_RunAsProfileEditorOnly )
				{
					strIdleText = "";
				}

				string strFormTitleWithOk = strFormTitle + strIdleText;
				this.Text = strFormTitleWithOk;
			}
		}

        /// <summary>
        /// This method verifies that the eUIMode argument is correct if the UI
        /// is being used to run in preview mode.
        /// </summary>
        /// <param name="eUIMode">The mode for the UI.</param>
        /// <returns>A boolean indicating whether we should be showing the tab or not.</returns>
		private bool CheckStoppedOnFirstOrEveryPage( eCondorUIMode eUIMode )
		{
			bool bEnableForStopOnFirst = false;
			
			if( m_PreviewMode )
				return false; // Return earlier
			
			if ((eUIMode == eCondorUIMode.KHINT_MODE_FIRSTPAGE) || (eUIMode == eCondorUIMode.KHINT_MODE_STOP))
				return true; // Return earlier
			
			eCondorStopMode CurrentStopMode = eCondorStopMode.OnError;

			int iStopOnFirstPage = 0;
			iStopOnFirstPage = (int)m_CondorSettings.GetSetting( eCondor_SettingID.SID_STOP_AT_STARTOFCYCLE, 0, 0 );
			
			if( iStopOnFirstPage == 1)
			{
				CurrentStopMode = eCondorStopMode.FirstPage;
			}
			else	// Read StopMode from registry
			{
				try
				{
					string strSubKey = "KFXREGISTRY\\Registry\\HKEY_CURRENT_USER\\Software\\Galtarix\\Condor\\1.0\\Settings";
					int iStopMode = 0;

					KCIOConfigParam.GetConfigParamInt( strSubKey, "StopMode", out iStopMode );
					int index = iStopMode;

					if( index < 0 )
					{
						CurrentStopMode = eCondorStopMode.EveryPage;
					}
					else
					{
						CurrentStopMode = (eCondorStopMode)index;
					}
				}
				catch
				{
					// Do nothing
				}
			}
			
			if ( CurrentStopMode == eCondorStopMode.EveryPage )
			{
				bEnableForStopOnFirst = true;
			}
			
			return bEnableForStopOnFirst;
		}

        /// <summary>
        /// This method lays out the tabs.
        /// </summary>
		private void LayoutTabs() 
		{
			m_DRAROVIOAdjustmentsPanel.PerformLayout();
		}

        /// <summary>
        /// This method repositions the tabs.  The tabs on the form are invisible spots
        /// on the form and each have a button assigned to it so that when a tab is clicked
        /// its corresponding tab will be shown on the form.
        /// </summary>
		private void RepositionTabs()
		{
			try
			{
				EventLogger.log("VRSUIForm RepositionTabs Entry");

				int iIndex = 0;
				DRAROVIOUserControl curTab = null;
				Button curButton = null;

				EventLogger.log("Current Tab is : " + m_CurrentTab);

				if( m_CurrentTab < 0 || m_CurrentTab >= m_Tabs.Count )
				{
					m_CurrentTab = 0;
				}

				if( !TabAvailable( m_CurrentTab ) )
				{
					SetNextAvailableTab();
				}

				EventLogger.log("Current Tab set to " + m_CurrentTab);

				// First Set Visibilities
				for( iIndex = 0; iIndex < m_Tabs.Count; iIndex++ )
				{
					((UserControl)m_Tabs[iIndex]).Visible = ( iIndex == m_CurrentTab );
				}

				// Buttons are docked to top so set their visibilty and firstly
				// resize them to they match the width of the tab area
				for( iIndex = 0; iIndex < m_Buttons.Count; iIndex++ )
				{
					Button btnCurrentButton = (Button)m_Buttons[iIndex];
					bool bIsTabAvailable = TabAvailable( iIndex );

					btnCurrentButton.Visible = bIsTabAvailable;
					btnCurrentButton.Enabled = bIsTabAvailable;
					btnCurrentButton.Left = 0;
					btnCurrentButton.Width = m_DRAROVIOAdjustmentsPanel.ClientSize.Width;
				}
				// start top for layout of buttons
				int iTopPos = m_DRAROVIOAdjustmentsPanel.ClientRectangle.Top + 
					m_DRAROVIOAdjustmentsLabel.Height;
				// start bottom for layout of controls panel
				int iBottomPos = m_DRAROVIOAdjustmentsPanel.ClientRectangle.Bottom - 
					m_CommandsPanel.Height; 

				// Tops first
				for( iIndex = 0; iIndex <= m_CurrentTab; iIndex++ )
				{
					if( TabAvailable( iIndex ) )
					{
						curButton = (Button)m_Buttons[iIndex];

						curButton.Top = iTopPos;
						iTopPos += curButton.Height;
					}
				}

				// Bottoms next (from bottom right)
				for( iIndex = m_Buttons.Count-1; iIndex > m_CurrentTab; iIndex-- )
				{
					if( TabAvailable( iIndex ) )
					{
						curButton = (Button)m_Buttons[iIndex];

						iBottomPos -= curButton.Height;
						curButton.Top = iBottomPos;
					}
				}

				// The panel now fills the space, positioned between the
				// last button above its top and the top of the commands panel
				// This may be bigger than the tab, so its autoscroll property is on. 
				// The panel also has its DockPadding left or right set so that the 
				// tab will be centered horizontally if smaller than the panel or 
				// flush with the left hand side of the panel if the tab is wider 
				// than the panel.
				curButton = (Button)m_Buttons[m_CurrentTab];
				m_ControlsPanel.Top = curButton.Bottom;
				m_ControlsPanel.Left = 0;
				m_ControlsPanel.Width = m_DRAROVIOAdjustmentsPanel.ClientSize.Width;
				m_ControlsPanel.Height = iBottomPos - m_ControlsPanel.Top;

				// Need add VScroll bar width to ClientWidth if its visible
				curTab = (DRAROVIOUserControl)m_Tabs[m_CurrentTab];
				EventLogger.log("Current tab is " + curTab.Name);

				Size tabSize = (Size)m_TabSizes[m_CurrentTab];
				int tabWidth = tabSize.Width;
				if( curTab.VScrollVisible )
				{
					tabWidth += c_VertScrollWidth;
				}

				if( tabWidth < m_ControlsPanel.ClientSize.Width )
				{
					m_ControlsPanel.DockPadding.Left = 
						( m_ControlsPanel.ClientSize.Width - tabWidth ) / 2;
				}
				else
				{
					m_ControlsPanel.DockPadding.Left = 0;
				}

			}
			finally
			{
				EventLogger.log("VRSUIForm Reposition Tabs Exit");
			}
		}

        /// <summary>
        /// This method is used to fit the viewer window into the viewer.
        /// </summary>
		private void FitWindow()
		{
			try
			{
				EventLogger.log("VRSUIForm FitWindow Entry");

                m_ViewerCtl.FitAll = true;
            }
            catch (Exception exc)
            {
                EventLogger.logException(exc);
                throw;
            }
            finally
            {
                EventLogger.log("VRSUIForm FitWindow Exit");
            }
        }

        /// <summary>
        /// This method unchecks the zoom menus.  Along the top of the form are 
        /// menu buttons. This method unchecks the one that is checked.
        /// </summary>
		private void UncheckZoomMenus()
		{
			try
			{
				EventLogger.log("VRSUIForm UncheckZoomMenus Entry");

				Zoom25Menu.Checked	= false;
				Zoom50Menu.Checked	= false;
				Zoom75Menu.Checked	= false;
				Zoom100Menu.Checked	= false;
				Zoom200Menu.Checked	= false;
				ZoomFitMenu.Checked	= false;
			}
			catch( Exception exc )
			{
				EventLogger.logException( exc );
			}
			finally
			{
				EventLogger.log("VRSUIForm UncheckZoomMenus Exit");
			}
		}

        /// <summary>
        /// Handles the click for the zoom buttons.
        /// </summary>
        /// <param name="sender">The object that called this method.</param>
        /// <param name="e">The event that occurrred.</param>
		private void OnZoomButtonClick(object sender, ToolBarButtonClickEventArgs e)
		{
			if( e.Button == tbrZoom )
			{
				// The current image index determines the zoom level applied
				//
				//	 image index	zoom level
				// 			 2	Fit to window
				//			 4	 25% zoom
				//			 6	 50% zoom
				//			 8	 75% zoom
				//			10	100% zoom
				//			12	200% zoom

				if (tbrZoom.ImageIndex == (int)ImageIndexes.eIdxFitAll)
					ZoomToLevel((int)eZoomLevel.eFitToWindow);
				else if (tbrZoom.ImageIndex == (int)ImageIndexes.eIdxFit25)
					ZoomToLevel((int)eZoomLevel.e25Percent);
				else if( tbrZoom.ImageIndex == (int)ImageIndexes.eIdxFit50 )
					ZoomToLevel((int)eZoomLevel.e50Percent);
				else if( tbrZoom.ImageIndex == (int)ImageIndexes.eIdxFit75 )
					ZoomToLevel((int)eZoomLevel.e75Percent);
				else if( tbrZoom.ImageIndex == (int)ImageIndexes.eIdxFit100 )
					ZoomToLevel((int)eZoomLevel.e100Percent);
				else if( tbrZoom.ImageIndex == (int)ImageIndexes.eIdxFit200 )
					ZoomToLevel((int)eZoomLevel.e200Percent);
			}
		}

        /// <summary>
        /// This method updates the zoom controls based on the zoomFactor
        /// that was selected.
        /// </summary>
        /// <param name="zoomfactor">The zoom factor that needs to be shown/checked.</param>
		private void UpdateZoomControls( int zoomfactor )
		{
			try
			{
				EventLogger.log("VRSUIForm UpdateZoomControls Entry");
				UncheckZoomMenus();

				MenuItem mnu = (MenuItem)m_ZoomMenus[zoomfactor];
				if( mnu != null )
				{
					mnu.Checked = true;
				}

				switch( zoomfactor )
				{
					case (int)eZoomLevel.e25Percent:
                        tbrZoom.ImageIndex = (int)ImageIndexes.eIdxFit25;
                        tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom25.TooltipString");
                        break;
					case (int)eZoomLevel.e50Percent:
                        tbrZoom.ImageIndex = (int)ImageIndexes.eIdxFit50;
                        tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom50.TooltipString");
                        break;
					case (int)eZoomLevel.e75Percent:
                        tbrZoom.ImageIndex = (int)ImageIndexes.eIdxFit75;
                        tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom75.TooltipString");
                        break;
					case (int)eZoomLevel.e100Percent:
                        tbrZoom.ImageIndex = (int)ImageIndexes.eIdxFit100;
                        tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom100.TooltipString");
                        break;
					case (int)eZoomLevel.e200Percent:
                        tbrZoom.ImageIndex = (int)ImageIndexes.eIdxFit200;
                        tbrZoom.ToolTipText = StringResourceManager.getString("Info.Zoom200.TooltipString");
                        break;
					default:
                        tbrZoom.ImageIndex = (int)ImageIndexes.eIdxFitAll;
                        tbrZoom.ToolTipText = StringResourceManager.getString("Info.ZoomFit.TooltipString");
                        break;
				}
				m_ZoomLevel = (eZoomLevel)zoomfactor;
			}
			finally
			{
				EventLogger.log("VRSUIForm UpdateZoomControls Exit");
			}
		}

        /// <summary>
        /// This method updates the controls on the form.  The form controls are the black space below the image 
        /// that is better defined as the viewer of the image.
        /// </summary>
		private void UpdateControls() 
		{
			try
			{
				EventLogger.log("VRSUIForm UpdateControls Entry");

				if( !m_ViewerOnly )
				{
					EventLogger.log("Updating controls");
					m_DRAROVIOAdjustmentsPanel.Visible = true;
					
					if( EnablePlusFeaturesMenu.Visible )
					{
                        if (EnablePlusFeaturesMenu.Checked || m_LicenseLevel == eLicenseLevel.eStandardDemo)
                            GetBackgroundCapability();

						SetupPlusFeatures();
					}

					if( m_Color != null && m_Color.Enabled )
					{
						m_Color.UpdateControls();
					}

					if( m_Background != null && m_Background.Enabled )
					{
						m_Background.UpdateControls();
					}

					if( m_Clarity != null && m_Clarity.Enabled )
					{
						m_Clarity.UpdateControls();
					}

					if( m_Skew != null && m_Skew.Enabled )
					{
						m_Skew.UpdateControls();
					}

					if( m_Noise != null && m_Noise.Tag != null )
					{
						m_Noise.DetectedColor = m_DetectedColor;
						m_Noise.UpdateControls();
					}

					if( m_BlankPage != null && m_BlankPage.Tag != null )
					{
						m_BlankPage.UpdateControls();
					}
				}
				else
				{
					EventLogger.log("Controls not updated. Showing viewer only");
					m_DRAROVIOAdjustmentsPanel.Visible = false;
				}
			}
			catch( Exception exc )
			{
				EventLogger.logException( exc );
				throw;
			}
			finally
			{
				EventLogger.log("VRSUIForm UpdateControls Exit");
			}
		}

        /// <summary>
        /// This method updates what is being shown in the viewer. It grabs an image 
        /// either from Condor if a profil is already selected or from a file if this
        /// is profile setup.
        /// </summary>
		private void UpdateViewer()
		{
			try
			{
				EventLogger.log("UpdateViewer entry");

				// See if Condor has an image to display
				m_hID = (int) m_CondorSettings.GetSetting( eCondor_SettingID.SID_HIMAGE, 0, 0 );
				EventLogger.log("Image id from Condor = " + m_hID);

				if( m_hID != 0 )
				{
					EventLogger.log("Displaying image in KView");
                    m_StatusBar.Panels[0].Text = StringResourceManager.getString( "Info.Viewer.Tip1" );
					m_ViewerCtl.Visible = true;
					m_ViewerCtl.ImageID = m_hID;
					m_ViewerCtl.ImageFilename = null;
					m_ViewerCtl.RefreshHID();
					if( !m_FormShowing )
					{
						m_ViewerCtl.RefreshHID();
					}
					Utility.EnableCommandButton( tbrZoom, true );
					ZoomMenu.Enabled = true;
				}

				else if( System.IO.File.Exists( @"C:\00000001.jpg" ) )
				{
					EventLogger.log("Displaying image from file");
					m_ViewerCtl.Visible = true;

					m_ViewerCtl.ImageFilename = @"C:\00000001.jpg";
					m_ViewerCtl.ImageID = 0;
					m_ViewerCtl.RefreshFile();

					Utility.EnableCommandButton( tbrZoom, true );
					ZoomMenu.Enabled = true;
				}
				else
				{
					EventLogger.log("No image available for display");
					if( m_StatusBar != null && m_StatusBar.Panels != null  )
					{
                        try
                        {
                            m_StatusBar.Panels[0].Text = StringResourceManager.getString("Error.Viewer.NoImage");
                        }
                        catch (Exception ex)
                        {
                            EventLogger.logException(ex);
                        }
					}
					m_ViewerCtl.Visible = false;

					Utility.EnableCommandButton( tbrZoom, false );
					ZoomMenu.Enabled = false;
				}
			}
			catch( Exception exc )
			{
				EventLogger.logException( exc );
				throw;
			}
			finally
			{
				EventLogger.log("VRSUIForm UpdateViewer Exit");
			}
		}

        /// <summary>
        /// This method zooms the image to the passed in level that shows how the image is going to be sized.
        /// </summary>
        /// <param name="zoomfactor">The zoom factor desired.</param>
        private void ZoomToLevel(int zoomfactor)
		{
			try
			{
				EventLogger.log("VRSUIForm ZoomToLevel Entry");
                EventLogger.log("Zoom factor is " + zoomfactor.ToString());

                // Do not fit all
                if (zoomfactor != (int)eZoomLevel.eFitToWindow)
                {
                    m_ViewerCtl.FitAll = false;
                    EventLogger.log("Zooming to factor");
                    m_ViewerCtl.ImageScale = zoomfactor / 4.0;

                    EventLogger.log("Refreshing viewer");
                    m_ViewerCtl.RefreshImage();
                }
                else
                {
                    // Fit All
                    EventLogger.log("Fitting to window");
                    FitWindow();
                }

				UpdateZoomControls( zoomfactor );
			}
			catch( Exception exc )
			{
				EventLogger.logException( exc );
				throw;
			}
			finally
			{
				EventLogger.log("VRSUIForm ZoomToLevel Exit");
			}
		}

        /// <summary>
        /// This method gets the image information that is detected from the Condor core.
        /// It places the information into variables that will be used for the status bar.
        /// </summary>
		private void GetStatusInformation()
		{
			try
			{
				EventLogger.log("VRSUIForm GetStatusInformation Entry");

				m_DetectedImageHeight = 0;
				m_DetectedImageWidth = 0;
				m_DetectedSkew = 0;
				m_DetectedBrightness = 0;
				m_DetectedContrast = 0;
				m_DetectedColor= eColorMode.eUnknown;
				m_DetectedColorConfidence = 0;
				m_SpeckleCount = 0;

				if( m_CondorSettings != null )
				{
					// Image Length
					m_DetectedImageHeight = (int)m_CondorSettings.GetSetting(
						eCondor_SettingID.SID_IMAGE_LENGTH, 0, 0 );

					// Image Width
					m_DetectedImageWidth = (int)m_CondorSettings.GetSetting(
						eCondor_SettingID.SID_IMAGE_WIDTH, 0, 0 );

					// Skew
					int nSkew = (int)m_CondorSettings.GetSetting(
						eCondor_SettingID.SID_SKEW_ANGLE, 0, 0 );

					m_DetectedSkew = nSkew;

					// Brightness
					m_DetectedBrightness = (int)m_CondorSettings.GetSetting(
						eCondor_SettingID.SID_IMAGE_BRIGHTNESS, 0, 0 );

					// Contrast
					m_DetectedContrast = (int)m_CondorSettings.GetSetting(
						eCondor_SettingID.SID_IMAGE_CONTRAST, 0, 0 );

					// Color
					int iDetectedColor = 0;

					if( m_ScanningInColor )
					{
						iDetectedColor = (int)m_CondorSettings.GetSetting(
							eCondor_SettingID.SID_QC_COLOR, 0, 0 );
					}
					else
					{
						iDetectedColor = (int)m_CondorSettings.GetSetting(
							eCondor_SettingID.SID_OUTPUTCOLORMODE, 0, 0 );
					}
 
					if (iDetectedColor == 1)
						m_DetectedColor = eColorMode.eColor;
					else if  (iDetectedColor == 2)
						m_DetectedColor = eColorMode.eGrayscale;
					else if  (iDetectedColor == 3)
						m_DetectedColor = eColorMode.eBitonal;

					// Color Confidence
					if( m_ScanningInColor )
					{
						if( !m_HVRSColorDetectCap )
						{
							m_DetectedColorConfidence = (int)m_CondorSettings.GetSetting(
								eCondor_SettingID.SID_QC_COLOR_CONFIDENCE, 0, 0 );
						}
						else
						{
							m_DetectedColorConfidence = (int)m_CondorSettings.GetSetting(
								eCondor_SettingID.SID_OUTCOLORMODE_CONFIDENCE, 0, 0 );
						}
					}
					else
					{
						m_DetectedColorConfidence = (int)m_CondorSettings.GetSetting(
							eCondor_SettingID.SID_OUTCOLORMODE_CONFIDENCE, 0, 0 );
					}

					// Speckle count
					m_SpeckleCount = (int)m_CondorSettings.GetSetting(
						eCondor_SettingID.SID_SPECKLE_COUNT, 0, 0 );
				}
				else
				{
					m_StatusBar.Panels[0].Text = StringResourceManager.getString("Error.VRSUI.StatusPanelsUpdate");
				}
			}
			catch( Exception exc )
			{
				EventLogger.logException( exc );
				throw;
			}
			finally
			{
				EventLogger.log("VRSUIForm GetStatusInformation Exit");
			}
		}

        /// <summary>
        /// This method is responsible for updating the individual status bar panels for the statusbar along the bottom.
        /// </summary>
        private void UpdateStatusBarPanels()
        {
			try
			{
				EventLogger.log("VRSUIForm UpdateStatusBarPanels Entry");

				// Tooltips for Conditional panels
				m_StatusBar.Panels[0].ToolTipText = m_StatusBar.Panels[0].Text;

				// Image Size
                m_StatusBar.Panels[1].Text = string.Format(StringResourceManager.getString("Info.StatusBar.SizePanelString"), m_DetectedImageWidth, m_DetectedImageHeight);                                                                          				m_StatusBar.Panels[1].ToolTipText = string.Format(StringResourceManager.getString("Info.StatusBar.SizePanelTooltipString"), m_DetectedImageWidth, m_DetectedImageHeight);

				// Skew
				double dSkew = m_DetectedSkew / 100.0;

				if( dSkew > 180 )
					dSkew -= 360;
				else if( dSkew < 0 && dSkew < -180 )
					dSkew += 360;
			  
				m_StatusBar.Panels[2].Text = string.Format(StringResourceManager.getString("Info.StatusBar.SkewPanelString"), dSkew.ToString("F2"));
				m_StatusBar.Panels[2].ToolTipText = string.Format(StringResourceManager.getString("Info.StatusBar.SkewPanelTooltipString"), dSkew.ToString("F2"));

				// Brightness
                m_StatusBar.Panels[3].Text = string.Format(StringResourceManager.getString("Info.StatusBar.BrightnessPanelString"), m_DetectedBrightness);
				m_StatusBar.Panels[3].ToolTipText = string.Format(StringResourceManager.getString("Info.StatusBar.BrightnessPanelTooltipString"), m_DetectedBrightness);

				// Contrast
                m_StatusBar.Panels[4].Text = string.Format(StringResourceManager.getString("Info.StatusBar.ContrastPanelString"), m_DetectedContrast);
				m_StatusBar.Panels[4].ToolTipText = string.Format(StringResourceManager.getString("Info.StatusBar.ContrastPanelTooltipString"), m_DetectedContrast);

				// Color
				UpdateColorStatusPanel();

				// Dustspeck
                m_StatusBar.Panels[6].Text = string.Format(StringResourceManager.getString("Info.StatusBar.SpeckleCountPanelString"), m_SpeckleCount.ToString());
                m_StatusBar.Panels[6].ToolTipText = string.Format(StringResourceManager.getString("Info.StatusBar.SpeckleCountPanelTooltipString"), m_SpeckleCount.ToString());
			}
			catch( Exception exc )
			{
				EventLogger.logException( exc );
				throw;
			}
			finally
			{
				EventLogger.log("VRSUIForm UpdateStatusBarPanels Exit");
			}
		}
		
        /// <summary>
        /// This method updates the color status panel. The options for viewing/determining color is significantly
        /// different with the high-end scanner.
        /// </summary>
        private void UpdateColorStatusPanel()
        {
            m_StatusBar.Panels[5].ToolTipText = "";
            string strUnknownText = StringResourceManager.getString("Info.StatusBar.ColorPanel.UnknownString");
            string strTooltip = StringResourceManager.getString("Info.StatusBar.ColorPanelUnknownTooltipString");

            if (m_OutputColor == eColorMode.eBitonal)
            {
                m_StatusBar.Panels[5].Text = StringResourceManager.getString("Info.StatusBar.ColorPanel.BitonalString");
            }
            else if (m_OutputColor == eColorMode.eGrayscale)
            {
                // The user cannot select color as output color if grayscale is specified in the setting "ColorModeValueWhenColorChecked",
                // even if the scanner is capable of scanning in color externally.
                // Hence the status can be updated immediately.
                m_StatusBar.Panels[5].Text = StringResourceManager.getString("Info.StatusBar.ColorPanel.GrayscaleString");
            }
            else
            {
                // For other outcolor modes, the user can select the output color as color/grayscale
                // by selecting the color/grayscale mode in the UI.
                int iHVRSColorDetectConfidence;

                if (m_HVRSColorDetectCap)
                {
                    iHVRSColorDetectConfidence = (int)m_CondorSettings.GetSetting(eCondor_SettingID.SID_HVRS_COLOR_DETECT, 0, 0);
                }
                else
                {   
                    iHVRSColorDetectConfidence = (int)m_CondorSettings.GetSetting(eCondor_SettingID.SID_SPECKLE_REMOVE_LEVEL_CONFIDENCE, 0, 0);
                }

                if (iHVRSColorDetectConfidence == 1)
                {
                    // Scanner has detected the page content as color.
                    eColorMode CurImgColor = m_Clarity.GetDisplayedImageColor(true, true);
                    String strColor;

                    if (CurImgColor == eColorMode.eBitonal)
                        strColor = StringResourceManager.getString("Info.StatusBar.ColorPanel.BitonalString");
                    else
                        strColor = StringResourceManager.getString("Info.StatusBar.ColorPanel.ColorString");

                    strTooltip = StringResourceManager.getString("Info.StatusBar.ColorPanelTooltipString");
                    m_StatusBar.Panels[5].Text = String.Format(StringResourceManager.getString("Info.StatusBar.ColorPanelString"), strColor, m_DetectedColorConfidence);

                    m_StatusBar.Panels[5].ToolTipText = String.Format(strTooltip, strColor, m_DetectedColorConfidence);
                }
                else
                {
                    m_StatusBar.Panels[5].Text = StringResourceManager.getString("Info.StatusBar.ColorPanel.ColorString");
                }
            }
        }

        /// <summary>
        /// This method hides the noise if needed.  Only on certain scanners is noise supported.  
        /// </summary>
		private void HideNoiseIfNeeded()
		{
			try
			{
				EventLogger.log("VRSUIForm HideNoiseIfNeeded Entry");
				m_Noise.Tag = this;
			}
			finally
			{
				EventLogger.log("VRSUIForm HideNoiseIfNeeded Exit");
			}
		}

        /// <summary>
        /// This method sets up the admin controls.  It involves refreshing the menu items.
        /// </summary>
		private void SetupAdminMenuItems()
		{
			RefreshMenuItems();
		}

		private string GetInstallDirectory()
		{
			StringBuilder inDir = new StringBuilder("",WM_SYSKEYDOWN);
			KAdminServics_GetInstallDirectory( inDir );
			return inDir.ToString();

		}


	}
}
