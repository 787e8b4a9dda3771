using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

using Kofax.Eclipse.Toolkit;
using Kofax.Eclipse.Toolkit.Pages;
using Kofax.Eclipse.Toolkit.DrarovioRequest;
using Kofax.Eclipse.Toolkit.Processors.Acquisition;

using Drarovio.ScanApp.Library;
using DRAROVIO = Kofax.Eclipse.Toolkit.DRAROVIO;
using DataTypes = Drarovio.Shared.DataTypes;

namespace Drarovio.ScanApp.Viewer.InteractiveViewer
{
	/// <summary>
	/// Summary description for ScanAppSetting (mimic from Eclipse Viewer)
	/// </summary>
	public class ScanAppSettings : SettingsInterface
	{
		[DllImport("ImgConv.dll", EntryPoint = "ImgConvEx")]
		public static extern int ImgConvEx(string strInFilename, string strOutDirname, int nOutType, int  nCompressionQuality, int nRotType, out int nNumPages, StringBuilder sbOutFileBuf, int nOutFileBufLen);

		private DrarovioCmdSettings m_OriginalSettings;
		private InteractiveViewer m_InteractiveViewer;
		private Viewer m_Viewer;
		private Drarovio.ScanApp.Library.Profile m_Profile;
		private string m_MasterImageFile;
		private string m_OutputImageFile;
		private PageInfo m_PageInfo = new PageInfo(null);
		private DrarovioResults m_DrarovioResults;

		private bool m_Busy;
		private bool m_Changed;
		private bool m_ProcessCompleted;

		public string MasterImageFile
		{
			get { return m_MasterImageFile; }
			set { m_MasterImageFile = value; }
		}

		public string OutputImageFile
		{
			get { return m_OutputImageFile; }
			set { m_OutputImageFile = value; }
		}

		public bool SettingsMode
		{
			get { return m_InteractiveViewer.SettingsMode; }
		}

		public Drarovio.ScanApp.Library.Profile Profile
		{
			get { return m_Profile; }
			set
			{ 
				m_Profile = value;
				m_OriginalSettings = m_Profile.DrarovioCmdSettings.Clone();
			}
		}

		public ScanAppSettings(InteractiveViewer interactiveViewer, Viewer viewer)
		{
			m_InteractiveViewer = interactiveViewer;
			m_Viewer = viewer;
		}

		public void LoadPageInfo()
		{
			if (m_OutputImageFile != null)
			{
				m_PageInfo = new PageInfo(null);
				string strPageInfoFile = m_OutputImageFile + ".pageinfo";
				if (File.Exists(strPageInfoFile))
				{
					IFormatter formatter = new BinaryFormatter();
					Stream stream = new FileStream(strPageInfoFile, FileMode.Open, FileAccess.Read, FileShare.Read);
					m_PageInfo = (PageInfo)formatter.Deserialize(stream);
					stream.Close();
				}
			}
		}

		public void LoadResultsFromFile()
		{
			if (m_OutputImageFile != null)
			{
				m_DrarovioResults = new DrarovioResults();
				string strResultsFilename = m_OutputImageFile + ".results";
				if (File.Exists(strResultsFilename))
				{
					TextDeserializer deserializer = new TextDeserializer(strResultsFilename);
					m_DrarovioResults.Deserialize((Deserializer)deserializer, m_DrarovioResults.ClassVersion);
				}
			}
		}

		public void SaveResultsToFile()
		{
			if ((m_DrarovioResults != null) && (m_OutputImageFile != null))
			{
				string strResultsFilename = m_OutputImageFile + ".results";
				TextSerializer serializer = new TextSerializer(strResultsFilename);

				m_DrarovioResults.Serialize(serializer);
				serializer.Close();
			}
		}

		public override object GetResult(string SettingName)
		{
			if (m_DrarovioResults == null)
			{
				if (SettingName == "BlankPageIsBlank")
				{
					return (Boolean)false;
				}
				else if ((SettingName == "DetectedColor") ||
					(SettingName == "OutputImgColorMode"))
				{
					if (m_Profile.ScannerSettings.MasterImageColorMode == ColorMode.Bitonal)
						return InteractiveViewer.eColorMode.eBitonal;
					else if (m_Profile.ScannerSettings.MasterImageColorMode == ColorMode.Grayscale)
						return InteractiveViewer.eColorMode.eGrayscale;
					else if (m_Profile.ScannerSettings.MasterImageColorMode == ColorMode.Color)
						return InteractiveViewer.eColorMode.eColor;
					else
						return InteractiveViewer.eColorMode.eUnknown;
				}
				else if (SettingName == "DetectedBrightness")
				{
					return m_Profile.DrarovioCmdSettings.GrayBrightness;
				}
				else if (SettingName == "DetectedContrast")
				{
					return m_Profile.DrarovioCmdSettings.GrayContrast;
				}
				else if (SettingName == "ColorDetectIsColor")
				{
					return (Boolean)false;
				}
				else if (SettingName == "DetectedHeight")
				{
					return 0;
				}
				else if (SettingName == "DetectedWidth")
				{
					return 0;
				}
				else if (SettingName == "DetectedSkew")
				{
					return 0.0;
				}
				else if (SettingName == "ColorConfidence")
				{
					return Convert.ToInt32(0);
				}
				else if (SettingName == "SpeckleCount")
				{
					return Convert.ToInt32(0);
				}
				else if (SettingName == "DetectedOrientation")
				{
					return Convert.ToInt32(0);
				}
				else if (SettingName == "ManualOrientation")
				{
					return Convert.ToInt32(-1);
				}
				return null;
			}

			if (SettingName == "BlankPageIsBlank")
			{
				return m_DrarovioResults.IsBlank;
			}
			else if (SettingName == "DetectedColor")
			{
				return m_DrarovioResults.ColorMode;
			}  
			else if (SettingName == "DetectedBrightness")
			{
				return m_DrarovioResults.DetectedBrightness;
			}    
			else if (SettingName == "DetectedContrast")
			{
				return m_DrarovioResults.DetectedContrast;
			}   
			else if (SettingName == "ColorDetectIsColor")
			{
				return m_DrarovioResults.ColorDetectIsColor;
			}    
			else if (SettingName == "OutputImgColorMode")
			{
				if (m_DrarovioResults.ColorMode == ColorMode.Bitonal)
					return InteractiveViewer.eColorMode.eBitonal;
				else if (m_DrarovioResults.ColorMode == ColorMode.Grayscale)
					return InteractiveViewer.eColorMode.eGrayscale;
				else if (m_DrarovioResults.ColorMode == ColorMode.Color)
					return InteractiveViewer.eColorMode.eColor;
				else
					return InteractiveViewer.eColorMode.eUnknown;
			}       
			else if (SettingName == "DetectedHeight")
			{
				return m_DrarovioResults.ImageHeight;
			} 
			else if (SettingName == "DetectedWidth")
			{
				return m_DrarovioResults.ImageWidth;
			}    
			else if (SettingName == "DetectedSkew")
			{
				return m_DrarovioResults.SkewAngleDetected;
			}   
			else if (SettingName == "ColorConfidence")
			{
				return m_DrarovioResults.ColorConfidence;
			} 
			else if (SettingName == "SpeckleCount")
			{
				return m_DrarovioResults.NumSpecklesRemoved;
			}
			else if (SettingName == "DetectedOrientation")
			{
				return m_DrarovioResults.DetectedOrientation;
			}
			else if (SettingName == "ManualOrientation")
			{
				return m_DrarovioResults.ManualOrientation;
			}
			return null;
		}

		public override object GetSetting(string SettingName)
		{
			if (m_Profile == null)
				return null;

			DrarovioCmdSettings settings = m_Profile.DrarovioCmdSettings;

			if (SettingName == "BGSmoothing")
			{
				return settings.BGSmoothing;
			}
			else if (SettingName == "BGSmoothingSensitivity")
			{
				return settings.BGSmoothingAggr;
			}
			else if (SettingName == "BGSmoothingColor")
			{
				return settings.BGSmoothingColor;
			}
			else if (SettingName == "BlankPageDeletionEnable")
			{
				return settings.BlnkPgDeletion;
			}
			else if (SettingName == "BlankPageSensitivity")
			{
				return settings.BlnkPgCtntSensitivity;
			}
			else if (SettingName == "IgnoreHolesEnable")
			{
				return settings.IgnoreHoles;
			}
			else if (SettingName == "AutoBrightnessEnable")
			{
				return settings.AutoBrightness;
			}
			else if (SettingName == "AdvThresholdEnable")
			{
				return settings.AdvancedClarity;
			}
			else if (SettingName == "AdvThresholdPerformance")
			{
				return settings.AdvancedClarityPerf;
			}
			else if (SettingName == "GlobalThreshold")
			{
				return settings.BWBrightness;
			}
			else if (SettingName == "EdgeThreshold")
			{
				return settings.BWContrast;
			}
			else if (SettingName == "GLUTGamma")
			{
				return settings.GrayGamma;
			}
			else if (SettingName == "GLUTBrightness")
			{
				return settings.GrayBrightness;
			}
			else if (SettingName == "GLUTContrast")
			{
				return settings.GrayContrast;
			}
			else if (SettingName == "CLUTBrightness")
			{
				return settings.ColorBrightness;
			}
			else if (SettingName == "CLUTContrast")
			{
				return settings.ColorContrast;
			}
			else if (SettingName == "CLUTGamma")
			{
				return settings.ColorGamma;
			}
			else if (SettingName == "InputImgColorMode")
			{
				if (m_Profile.ScannerSettings.MasterImageColorMode == ColorMode.Bitonal)
					return InteractiveViewer.eColorMode.eBitonal;
				else if (m_Profile.ScannerSettings.MasterImageColorMode == ColorMode.Grayscale)
					return InteractiveViewer.eColorMode.eGrayscale;
				else if (m_Profile.ScannerSettings.MasterImageColorMode == ColorMode.Color)
					return InteractiveViewer.eColorMode.eColor;
				else
					return InteractiveViewer.eColorMode.eUnknown;
			}
			else if (SettingName == "ColorDetectEnable")
			{
				return settings.ColorDetect;
			}
			else if (SettingName == "ColorDetectSensitivity")
			{
				return settings.ColorContentAggr;
			}
			else if (SettingName == "SmallObjColorDetEnable")
			{
				return settings.ColorSmallObject;
			}
			else if (SettingName == "SmallObjSensitivity")
			{
				return settings.ColorSmallObjectAggr;
			}
			else if (SettingName == "ColorDetectColorChoice")
			{
				return settings.ColorDetectColorChoice;
			}
			else if (SettingName == "DropBGColorForBitonalFG")
			{
				return settings.IgnoreBackgroundColor;
			}
			else if (SettingName == "DespecEnable")
			{
				return settings.DespeckleEnable;
			}
			else if (SettingName == "Despec")
			{
				return settings.DespeckleAggr;
			}
			else if (SettingName == "Dilate")
			{
				return settings.FilterAlg;
			}
			else if (SettingName == "LineWeight")
			{
				return settings.LineWeight;
			}
			else if (SettingName == "FillHolesEnable")
			{
				return settings.FillHoles;
			}
			else if (SettingName == "GrayscaleDeskew")
			{
				return settings.AutoDeskew;
			}
			else if (SettingName == "AutoOrientationEnable")
			{
				return settings.AutoOrientation;
			}
			else if (SettingName == "CropEnable")
			{
				return settings.AutoCrop;
			}
			else if (SettingName == "BlackBorder")
			{
				return settings.EdgeCleanup;
			}
			else if (SettingName == "OutputImgColorMode")
			{
				return settings.ColorMode;
			}
			else if (SettingName == "ImageHandle")
			{
				return 0;
			}

            return GetResult(SettingName);
		}

		public override object GetSetting(string SettingName, int value1, int value2)
		{
			return null;
		}

		public override void SetSetting(string SettingName, ref object SettingValue)
		{
			if (m_Profile == null)
				return;

			DrarovioCmdSettings settings = m_Profile.DrarovioCmdSettings;
			
			if (SettingName == "BGSmoothing")
			{
				int setting = (int)SettingValue;
				settings.BGSmoothing = setting;
			}
			else if (SettingName == "BGSmoothingSensitivity")
			{
				int setting = (int)SettingValue;
				settings.BGSmoothingAggr = setting;
			}
			else if (SettingName == "BGSmoothingColor")
			{
				int setting = (int)SettingValue;
				settings.BGSmoothingColor = setting;
			}
			else if (SettingName == "BlankPageDeletionEnable")
			{
				int setting = (int)SettingValue;
				settings.BlnkPgDeletion = setting;
			}
			else if (SettingName == "BlankPageSensitivity")
			{
				int setting = (int)SettingValue;
				settings.BlnkPgCtntSensitivity = setting;
			}
			else if (SettingName == "IgnoreHolesEnable")
			{
				int setting = (int)SettingValue;
				settings.IgnoreHoles = setting;
			}
			else if (SettingName == "AutoBrightnessEnable")
			{
				int setting = (int)SettingValue;
				settings.AutoBrightness = setting;
			}
			else if (SettingName == "AdvThresholdEnable")
			{
				int setting = (int)SettingValue;
				settings.AdvancedClarity = setting;
			}
			else if (SettingName == "AdvThresholdPerformance")
			{
				int setting = (int)SettingValue;
				settings.AdvancedClarityPerf = setting;
			}
			else if (SettingName == "GlobalThreshold")
			{
				int setting = (int)SettingValue;
				settings.BWBrightness = setting;
			}
			else if (SettingName == "EdgeThreshold")
			{
				int setting = (int)SettingValue;
				settings.BWContrast = setting;
			}
			else if (SettingName == "GLUTGamma")
			{
				int setting = (int)SettingValue;
				settings.GrayGamma = setting;

			}
			else if (SettingName == "GLUTBrightness")
			{
				int setting = (int)SettingValue;
				settings.GrayBrightness = setting;
			}
			else if (SettingName == "GLUTContrast")
			{
				int setting = (int)SettingValue;
				settings.GrayContrast = setting;
			}
			else if (SettingName == "CLUTBrightness")
			{
				int setting = (int)SettingValue;
				settings.ColorBrightness = setting;
			}
			else if (SettingName == "CLUTContrast")
			{
				int setting = (int)SettingValue;
				settings.ColorContrast = setting;
			}
			else if (SettingName == "CLUTGamma")
			{
				int setting = (int)SettingValue;
				settings.ColorGamma = setting;
			}
			else if (SettingName == "OutputImgColorMode")
			{
				int setting = (int)SettingValue;
				settings.ColorMode = setting;
			}
			else if (SettingName == "ColorDetectEnable")
			{
				int setting = (int)SettingValue;
				settings.ColorDetect = setting;
			}
			else if (SettingName == "ColorDetectSensitivity")
			{
				int setting = (int)SettingValue;
				settings.ColorContentAggr = setting;
			}
			else if (SettingName == "SmallObjColorDetEnable")
			{
				int setting = (int)SettingValue;
				settings.ColorSmallObject = setting;
			}
			else if (SettingName == "SmallObjSensitivity")
			{
				int setting = (int)SettingValue;
				settings.ColorSmallObjectAggr = setting;
			}
			else if (SettingName == "ColorDetectColorChoice")
			{
				int setting = (int)SettingValue;
				settings.ColorDetectColorChoice = setting;
			}
			else if (SettingName == "DropBGColorForBitonalFG")
			{
				int setting = (int)SettingValue;
				settings.IgnoreBackgroundColor = setting;
			}
			else if (SettingName == "DespecEnable")
			{
				int setting = (int)SettingValue;
				settings.DespeckleEnable = setting;
			}
			else if (SettingName == "Despec")
			{
				int setting = (int)SettingValue;
				settings.DespeckleAggr = setting;
			}
			else if (SettingName == "Dilate")
			{
				int setting = (int)SettingValue;
				settings.FilterAlg = setting;
			}
			else if (SettingName == "LineWeight")
			{
				int setting = (int)SettingValue;
				settings.LineWeight = setting;
			}
			else if (SettingName == "FillHolesEnable")
			{
				int setting = (int)SettingValue;
				settings.FillHoles = setting;
			}
			else if (SettingName == "GrayscaleDeskew")
			{
				int setting = (int)SettingValue;
				settings.AutoDeskew = setting;
			}
			else if (SettingName == "AutoOrientationEnable")
			{
				int setting = (int)SettingValue;
				settings.AutoOrientation = setting;
			}
			else if (SettingName == "CropEnable")
			{
				int setting = (int)SettingValue;
				settings.AutoCrop = setting;
			}
			else if (SettingName == "BlackBorder")
			{
				int setting = (int)SettingValue;
				settings.EdgeCleanup = setting;
			}
		}

		public override void SetSetting(string SettingName, ref object SettingValue, int value1, int value2)
		{
		}

		public override void ProcessImage()
		{
			if (m_MasterImageFile != null)
			{
				Image image = new Image(m_MasterImageFile);
				Page page = new Page(image, Page.ImageType.CxImage);
				page.EclipseLicenseLevel = m_PageInfo.EclipseLicenseLevel;
				image.LicenseValidator = m_PageInfo.EclipseLicenseValidator;
				page.OutputImage = new Image();
				page.OutputImage.Filename = m_OutputImageFile;


				// Set DRAROVIO Settings
				page.DrarovioCmdSettings = m_Profile.DrarovioCmdSettings.Clone();				
				page.OriginalDrarovioCmdSettings = m_Profile.DrarovioCmdSettings.Clone();

                // If we are not auto-orienting, apply the selected orientation during processing
                int orientation = Convert.ToInt32(this.GetResult("ManualOrientation"));
                int autoOrientation = Convert.ToInt32(page.DrarovioCmdSettings.AutoOrientation);
                DataTypes.Document.RotationType rotation = DataTypes.Document.RotationType.NOROTATION;
                if (orientation >= 0 && autoOrientation == 0)
                {
                    switch (orientation)
                    {
                        case 0: rotation = DataTypes.Document.RotationType.NOROTATION; break;
                        case 1: rotation = DataTypes.Document.RotationType.CLOCKWISE900ROT; break;
                        case 2: rotation = DataTypes.Document.RotationType.CLOCKWISE1800ROT; break;
                        case 3: rotation = DataTypes.Document.RotationType.CLOCKWISE2700ROT; break;
                    }
                    page.DrarovioCmdSettings.RotateBack = (int)rotation;
                    page.DrarovioCmdSettings.RotateFront = (int)rotation;
                }

                try
				{
					m_ProcessCompleted = false;
					DRAROVIO.Instance.ProcessPage(page);


                    // If we are not auto-orienting apply the selected orientation to the processed image as well
                    int pageCount;
                    StringBuilder destinationFilename = new StringBuilder(128);
                    string finalOutputPath = Path.GetDirectoryName(m_OutputImageFile);
                    if (orientation >= 0 && autoOrientation == 0 &&
                        ImgConvEx(m_OutputImageFile, finalOutputPath, 1, 0, (int)rotation, out pageCount, destinationFilename, destinationFilename.Capacity) == 0)
                    {
                        System.IO.File.Delete(m_OutputImageFile);
                        System.IO.File.Move(Path.Combine(finalOutputPath, destinationFilename.ToString()), m_OutputImageFile);
                    }

                    m_ProcessCompleted = true;
					m_DrarovioResults = page.DrarovioResults.Clone();

                    if (orientation >= 0 && autoOrientation == 0)
                    {
                        m_DrarovioResults.ManualOrientation = orientation;
                    }
                }
                catch (System.Exception ex)
				{
#if(DEBUG)
					System.Windows.Forms.MessageBox.Show(ex.Message);
#endif
				}
			}

			if (m_InteractiveViewer != null)
			{
				m_InteractiveViewer.UpdateInteractiveViewer();
			}
			if (m_Viewer != null)
			{
				m_Viewer.UpdateStatusBar();
			}
		}

		public override void Serialize()
		{
			// do nothing
		}
		public override void Deserialize()
		{
			// do nothing
		}
		public override void Reset(bool bUpdate)
		{
			if ((m_OriginalSettings != null) && (m_Profile != null))
			{
				CopySettings(m_OriginalSettings, m_Profile.DrarovioCmdSettings);
				m_Changed = false;

				if (!SettingsMode)
					System.IO.File.Copy(Viewer.m_OriginalImageFile, m_InteractiveViewer.OutputImageFile, true);

				if (bUpdate)
				{
					// update interactive viewer
					if (m_InteractiveViewer != null)
					{
						m_InteractiveViewer.UpdateInteractiveViewer();
					}

					// update status bar
					if (m_Viewer != null)
					{
						m_Viewer.UpdateStatusBar();
					}
				}
			}
		}

		public override bool Busy
		{
			get { return false; }
			set { m_Busy = value; }
		}

		public override bool Changed
		{
			get
			{
				CheckIfDifferent();
				return m_Changed;
			}
		}

		public override bool ProcessCompleted
		{
			get 
			{
				if (SettingsMode) 
					return true; 
				return m_ProcessCompleted;
			}
		}

		#region Private Functions

		private void CheckIfDifferent()
		{
			if (m_Profile != null)
			{
				DrarovioCmdSettings currentSettings = m_Profile.DrarovioCmdSettings;
				m_Changed = Different(currentSettings, m_OriginalSettings);
			}
			else
			{
				m_Changed = false; 
			}
		}

		private void CopySettings(DrarovioCmdSettings from, DrarovioCmdSettings to)
		{
			if ((from == null) || (to == null))
				return;

			to.BGSmoothing = from.BGSmoothing;
			to.BGSmoothingAggr = from.BGSmoothingAggr;
			to.BGSmoothingColor = from.BGSmoothingColor;
			to.BlnkPgDeletion = from.BlnkPgDeletion;
			to.BlnkPgCtntSensitivity = from.BlnkPgCtntSensitivity;
			to.IgnoreHoles = from.IgnoreHoles;
			to.AutoBrightness = from.AutoBrightness;
			to.AdvancedClarity = from.AdvancedClarity;
			to.AdvancedClarityPerf = from.AdvancedClarityPerf;
			to.BWBrightness = from.BWBrightness;
			to.BWContrast = from.BWContrast;
			to.GrayGamma = from.GrayGamma;
			to.GrayBrightness = from.GrayBrightness;
			to.GrayContrast = from.GrayContrast;
			to.ColorBrightness = from.ColorBrightness;
			to.ColorContrast = from.ColorContrast;
			to.ColorGamma = from.ColorGamma;
			to.ColorMode = from.ColorMode;
			to.ColorDetect = from.ColorDetect;
			to.ColorContentAggr = from.ColorContentAggr;
			to.ColorSmallObject = from.ColorSmallObject;
			to.ColorSmallObjectAggr = from.ColorSmallObjectAggr;
			to.ColorDetectColorChoice = from.ColorDetectColorChoice;
			to.IgnoreBackgroundColor = from.IgnoreBackgroundColor;
			to.DespeckleEnable = from.DespeckleEnable;
			to.DespeckleAggr = from.DespeckleAggr;
			to.FilterAlg = from.FilterAlg;
			to.LineWeight = from.LineWeight;
			to.FillHoles = from.FillHoles;
			to.AutoDeskew = from.AutoDeskew;
			to.AutoOrientation = from.AutoOrientation;
			to.AutoCrop = from.AutoCrop;
			to.EdgeCleanup = from.EdgeCleanup;
		}

		/// <summary>
		/// Compares the first to the second DrarovioCmdSettings object
		/// and returns true if they are different, false if they are the same,
		/// Checks for null object
		/// </summary>
		/// <param name="first">DrarovioCmdSettings object to be compared</param>
		/// <param name="second">DrarovioCmdSettings object to compare to</param>
		private bool Different(DrarovioCmdSettings first, DrarovioCmdSettings second)
		{
			// consider one null and one not null to be different
			if ((first == null && second != null) || (second == null && first != null))
				return true;

			// these are null, so they are the same
			if (first == null && second == null)
				return false;

			if ((first.BGSmoothing == second.BGSmoothing) &&
				(first.BGSmoothingAggr == second.BGSmoothingAggr) &&
				(first.BGSmoothingColor == second.BGSmoothingColor) &&
				(first.BlnkPgDeletion == second.BlnkPgDeletion) &&
				(first.BlnkPgCtntSensitivity == second.BlnkPgCtntSensitivity) &&
				(first.IgnoreHoles == second.IgnoreHoles) &&
				(first.AutoBrightness == second.AutoBrightness) &&
				(first.AdvancedClarity == second.AdvancedClarity) &&
				(first.AdvancedClarityPerf == second.AdvancedClarityPerf) &&
				(first.BWBrightness == second.BWBrightness) &&
				(first.BWContrast == second.BWContrast) &&
				(first.GrayGamma == second.GrayGamma) &&
				(first.GrayBrightness == second.GrayBrightness) &&
				(first.GrayContrast == second.GrayContrast) &&
				(first.ColorBrightness == second.ColorBrightness) &&
				(first.ColorContrast == second.ColorContrast) &&
				(first.ColorGamma == second.ColorGamma) &&
				(first.ColorMode == second.ColorMode) &&
				(first.ColorDetect == second.ColorDetect) &&
				(first.ColorContentAggr == second.ColorContentAggr) &&
				(first.ColorSmallObject == second.ColorSmallObject) &&
				(first.ColorSmallObjectAggr == second.ColorSmallObjectAggr) &&
				(first.ColorDetectColorChoice == second.ColorDetectColorChoice) &&
				(first.IgnoreBackgroundColor == second.IgnoreBackgroundColor) &&
				(first.DespeckleEnable == second.DespeckleEnable) &&
				(first.DespeckleAggr == second.DespeckleAggr) &&
				(first.FilterAlg == second.FilterAlg) &&
				(first.LineWeight == second.LineWeight) &&
				(first.FillHoles == second.FillHoles) &&
				(first.AutoDeskew == second.AutoDeskew) &&
				(first.AutoOrientation == second.AutoOrientation) &&
				(first.AutoCrop == second.AutoCrop) &&
				(first.EdgeCleanup == second.EdgeCleanup))
			{
				return false;
			}
			return true;
		}

		#endregion
	}
}
