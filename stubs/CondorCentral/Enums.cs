// Stand-in for the scanning engine's type library CONDORCENTRALLib (the engine that hosts the
// image-adjustment window VRSUI): the setting ids and the other enums VRSUI names. Written from
// VRSUI's calls; the values are this stand-in's own.
namespace CONDORCENTRALLib
{
	/// <summary>Ids of the engine's settings (GetSetting/SetSetting).</summary>
	public enum eCondor_SettingID
	{
		CKF_DETECT_COLOR_WITH_BW_INPUT = 1,
		CKF_DETECT_COLOR_WITH_COLOR_INPUT = 2,
		CKF_DRAROVIO_DIALOG_IMAGE_MODE = 3,
		CKF_DRAROVIO_HARDWARE = 4,
		CKF_DRAROVIO_INPUT_IMAGE_MODE = 5,
		CKF_DRAROVIO_INTERACTIVE_BCG = 6,
		CKF_DRAROVIO_KCONTROL_STANDARD = 7,
		CKF_DRAROVIO_OUTPUT_IMAGE_MODE = 8,
		CKF_DRAROVIO_QUALITY = 9,
		CKF_DRAROVIO_STANDARD_DEMO_LICENSED = 10,
		CKF_HVRS_SENSOR_COLOR = 11,
		CKF_PROFILE_EDITOR_MODE = 12,
		CKF_SCANNER_MODELNAME = 13,
		SID_HIMAGE = 14,
		SID_HVRS_COLOR_DETECT = 15,
		SID_IMAGE_BRIGHTNESS = 16,
		SID_IMAGE_CONTRAST = 17,
		SID_IMAGE_LENGTH = 18,
		SID_IMAGE_WIDTH = 19,
		SID_MULTIFEED_MODE = 20,
		SID_OUTCOLORMODE_CONFIDENCE = 21,
		SID_OUTPUTCOLORMODE = 22,
		SID_QC = 23,
		SID_QC_COLOR = 24,
		SID_QC_COLOR_CONFIDENCE = 25,
		SID_SKEW_ANGLE = 26,
		SID_SPECKLE_COUNT = 27,
		SID_SPECKLE_REMOVE_LEVEL_CONFIDENCE = 28,
		SID_STOP_AT_STARTOFCYCLE = 29,
		Setting_ColorSwitchingAreaType = 30,
		Setting_ColorSwitchingEnable = 31,
		Setting_ColorSwitchingModeAndSetting = 32,
		eCondorActiveProfile = 33,
		eCondorAddProfile = 34,
		eCondorProfiles = 35,
		eCondor_AutoQuality_BlankIgnoreHoles = 36,
		eCondor_AutoQuality_DetectionThreshold = 37,
		eCondor_AutoQuality_Detection_Mode = 38,
		eCondor_DespeckleEnable = 39,
		eCondor_DespeckleLevel = 40,
		eCondor_DetectOnly = 41,
		eCondor_EnhancementFilterID = 42,
		eCondor_EnhancementFiltersEnable = 43,
		eCondor_ErosionDilation = 44,
		eCondor_ErosionDilationEnable = 45,
		eCondor_FillHoles = 46,
		eCondor_OperatorDefinable_Boolean2 = 47,
		eCondor_RESPONSETOTRAP = 48,
		eCondor_SettingBackgroundSuppressionSupported = 49,
		eCondor_SettingBleachingSupported = 50,
		eCondor_SettingBusyState = 51,
		eCondor_SettingColorSupported = 52,
		eCondor_SettingCondorCapabilityLevel = 53,
		eCondor_SettingDRAROVIOPlusMode = 54,
		eCondor_SettingDisplayBusyDOG = 55,
		eCondor_SettingImageProcessingControlsDefault = 56,
		eCondor_SettingQCLaterOn = 57,
		eCondor_SettingSnapToWhiteSupported = 58,
		eSetting_AdaptiveThresholding = 59,
		eSetting_AdaptiveThresholdingEnable = 60,
		eSetting_AutoClarityDetectAndSetEnable = 61,
		eSetting_AutoContrastEnable = 62,
		eSetting_Brightness = 63,
		eSetting_ColorDetectionAreaType = 64,
		eSetting_ColorDetectionEnable = 65,
		eSetting_ColorSwitchingAreaType = 66,
		eSetting_ColorSwitchingDetectedBrightness = 67,
		eSetting_ColorSwitchingDetectedContrast = 68,
		eSetting_ColorSwitchingDetectedGamma = 69,
		eSetting_ColorSwitchingEnable = 70,
		eSetting_ColorSwitchingModeAndSetting = 71,
		eSetting_Contrast = 72,
		eSetting_DetermineColorUsingColorAndGrayscaleInformation = 73,
		eSetting_DitheringThresholdTrapAction = 74,
		eSetting_DitheringThresholdTrapTolerance = 75,
		eSetting_EdgeEnhancementThresholdTrapAction = 76,
		eSetting_EdgeEnhancementThresholdTrapTolerance = 77,
		eSetting_Gamma = 78,
		eSetting_GrayscaleBrightness = 79,
		eSetting_GrayscaleContrast = 80,
		eSetting_ImageColorValue = 81,
		eSetting_ImageMode = 82,
		eSetting_RescanFactorToApplyToActualImageAcquisitionVerticalSize = 83,
		eSetting_ReturnDataDetectedAndSetBrightness = 84,
		eSetting_ReturnDataDetectedAndSetContrast = 85,
		eSetting_SeparateTextAndPictorialImages = 86,
		eSetting_ThresholdingPerformanceLevel = 87,
		setColorAreaDetectionEnable = 88,
		setColorAreaPropDet = 89,
		setColorAreaSensitivity = 90,
		setColorDetectEnable = 91,
		setColorOutputChoice = 92,
		setColorProcessingMode = 93,
		setColorPropDet = 94,
		setColorPropEnable = 95,
		setColorSensitivity = 96,
		setDRAROVIOPluginTriggersColorDetection = 97,
		setDropBackgroundOnlyWithBitonal = 98,
		setHideControlPanel = 99,
		setSuppressColorDetectedWarning = 100,
		v8_Capability_Grayscale_AutoCrop = 101,
		v8_Capability_Grayscale_AutoDeskew = 102,
		v8_Grayscale_AutoCropEnable = 103,
		v8_Grayscale_AutoDeskewPolarRotateEnable = 104,
		v8_Grayscale_AutoDeskewRotateAngle = 105,
		v8_Grayscale_AutoDeskewRotateEnable = 106,
		v8_Grayscale_AutoDeskewRotateOrigin = 107,
		v8_Grayscale_AutoOrientationEnable = 108,
		v8_Grayscale_EdgeCleanupEnable = 109,
		v8_Internal_Refresh_Factor = 110,
	}

	/// <summary>Profile commands, passed to SetSetting as setting ids.</summary>
	public enum eCondor
	{
		eCondor_MoveProfileUpDown = 200,
		eCondor_SaveProfiles = 201,
	}

	/// <summary>The low bits of a hint: the preview (no trap stopped the scan).</summary>
	public enum eCondorUIMode
	{
		cuiModePreview = 0,
	}

	/// <summary>What the window reports through eCondor_SettingBusyState when it closes.</summary>
	public enum eCondor_BusyStates
	{
		eBusy_ExitedWithOK = 1,
		eBusy_ExitedWithoutOK = 2,
	}

	/// <summary>Flags added to the field of a GetSetting.</summary>
	public enum eCondor_SettingFlags
	{
		eCondor_ExcludeLive = 0x100,
	}

	public enum eCondor_OnOffSetting
	{
		setOn = 1,
	}

	/// <summary>Serialize(mode): 0 writes the active profile, 1 reads it back.</summary>
	public enum eCondorSerializeMode
	{
		eCondor_WriteSettings = 0,
	}
}
