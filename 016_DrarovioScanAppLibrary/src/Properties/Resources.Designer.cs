namespace Drarovio.ScanApp.Library.Properties
{
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder"
	, "2.0.0.0")]
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()] internal class Resources
{
	private static global::System.Resources.ResourceManager resourceMan;
	private static global::System.Globalization.CultureInfo resourceCulture;
	internal Resources() { }
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced
		)]
	internal static global::System.Resources.ResourceManager ResourceManager
	{
		get
		{
			if ((object.ReferenceEquals(resourceMan, null)))
			{
				global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(
					"Drarovio.ScanApp.Library.Properties.Resources", typeof(Resources).Assembly);
				resourceMan = temp;
			}
			return resourceMan;
		}
	}
	[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced
		)]
	internal static global::System.Globalization.CultureInfo Culture
	{
		get
		{
			return resourceCulture;
		}
		set
		{
			resourceCulture = value;
		}
	}
	internal static string Admin_AddInsDisable
	{
		get
		{
			return ResourceManager.GetString("Admin_AddInsDisable", resourceCulture);
		}
	}
	internal static string Admin_AddInsEnable
	{
		get
		{
			return ResourceManager.GetString("Admin_AddInsEnable", resourceCulture);
		}
	}
	internal static string Admin_CancelDisable
	{
		get
		{
			return ResourceManager.GetString("Admin_CancelDisable", resourceCulture);
		}
	}
	internal static string Admin_CancelEnable
	{
		get
		{
			return ResourceManager.GetString("Admin_CancelEnable", resourceCulture);
		}
	}
	internal static System.Drawing.Icon Admin_IniFileIcon
	{
		get
		{
			object obj = ResourceManager.GetObject("Admin_IniFileIcon", resourceCulture);
			return ((global::System.Drawing.Icon)(obj));
		}
	}
	internal static string Admin_InstructionLabelDisable
	{
		get
		{
			return ResourceManager.GetString("Admin_InstructionLabelDisable", resourceCulture);
		}
	}
	internal static string Admin_InstructionLabelEnable
	{
		get
		{
			return ResourceManager.GetString("Admin_InstructionLabelEnable", resourceCulture);
		}
	}
	internal static string Admin_LotusNotesaddInFriendlyName
	{
		get
		{
			return ResourceManager.GetString("Admin_LotusNotesaddInFriendlyName", resourceCulture);
		}
	}
	internal static string Admin_LotusNotesApplicationName
	{
		get
		{
			return ResourceManager.GetString("Admin_LotusNotesApplicationName", resourceCulture);
		}
	}
	internal static string Admin_Outlook2003addInDescription
	{
		get
		{
			return ResourceManager.GetString("Admin_Outlook2003addInDescription", resourceCulture);
		}
	}
	internal static string Admin_Outlook2003addInFriendlyName
	{
		get
		{
			return ResourceManager.GetString("Admin_Outlook2003addInFriendlyName", resourceCulture);
		}
	}
	internal static string Admin_Outlook2003ApplicationName
	{
		get
		{
			return ResourceManager.GetString("Admin_Outlook2003ApplicationName", resourceCulture);
		}
	}
	internal static string Admin_Outlook2007addInDescription
	{
		get
		{
			return ResourceManager.GetString("Admin_Outlook2007addInDescription", resourceCulture);
		}
	}
	internal static string Admin_Outlook2007addInFriendlyName
	{
		get
		{
			return ResourceManager.GetString("Admin_Outlook2007addInFriendlyName", resourceCulture);
		}
	}
	internal static string Admin_Outlook2007ApplicationName
	{
		get
		{
			return ResourceManager.GetString("Admin_Outlook2007ApplicationName", resourceCulture);
		}
	}
	internal static string Admin_OutlookXPaddInDescription
	{
		get
		{
			return ResourceManager.GetString("Admin_OutlookXPaddInDescription", resourceCulture);
		}
	}
	internal static string Admin_OutlookXPaddInFriendlyName
	{
		get
		{
			return ResourceManager.GetString("Admin_OutlookXPaddInFriendlyName", resourceCulture);
		}
	}
	internal static string Admin_OutlookXPApplicationName
	{
		get
		{
			return ResourceManager.GetString("Admin_OutlookXPApplicationName", resourceCulture);
		}
	}
	internal static string Admin_RunningAppsQuestionDisable
	{
		get
		{
			return ResourceManager.GetString("Admin_RunningAppsQuestionDisable", resourceCulture);
		}
	}
	internal static string Admin_RunningAppsQuestionEnable
	{
		get
		{
			return ResourceManager.GetString("Admin_RunningAppsQuestionEnable", resourceCulture);
		}
	}
	internal static string Admin_StatusMessageDisable
	{
		get
		{
			return ResourceManager.GetString("Admin_StatusMessageDisable", resourceCulture);
		}
	}
	internal static string Admin_StatusMessageEnable
	{
		get
		{
			return ResourceManager.GetString("Admin_StatusMessageEnable", resourceCulture);
		}
	}
	internal static string Admin_StatusMessageErrorDisable
	{
		get
		{
			return ResourceManager.GetString("Admin_StatusMessageErrorDisable", resourceCulture);
		}
	}
	internal static string Admin_StatusMessageErrorEnable
	{
		get
		{
			return ResourceManager.GetString("Admin_StatusMessageErrorEnable", resourceCulture);
		}
	}
	internal static string Admin_StatusMessageSuccessDisable
	{
		get
		{
			return ResourceManager.GetString("Admin_StatusMessageSuccessDisable", resourceCulture);
		}
	}
	internal static string Admin_StatusMessageSuccessEnable
	{
		get
		{
			return ResourceManager.GetString("Admin_StatusMessageSuccessEnable", resourceCulture);
		}
	}
	internal static string Admin_UsageMessage
	{
		get
		{
			return ResourceManager.GetString("Admin_UsageMessage", resourceCulture);
		}
	}
	internal static string Admin_WindowsaddInFriendlyName
	{
		get
		{
			return ResourceManager.GetString("Admin_WindowsaddInFriendlyName", resourceCulture);
		}
	}
	internal static string Admin_WindowsApplicationName
	{
		get
		{
			return ResourceManager.GetString("Admin_WindowsApplicationName", resourceCulture);
		}
	}
	internal static string Brightness
	{
		get
		{
			return ResourceManager.GetString("Brightness", resourceCulture);
		}
	}
	internal static string ButtonText_Accept
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Accept", resourceCulture);
		}
	}
	internal static string ButtonText_Cancel
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Cancel", resourceCulture);
		}
	}
	internal static string ButtonText_Close
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Close", resourceCulture);
		}
	}
	internal static string ButtonText_Disable
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Disable", resourceCulture);
		}
	}
	internal static string ButtonText_Enable
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Enable", resourceCulture);
		}
	}
	internal static string ButtonText_Ignore
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Ignore", resourceCulture);
		}
	}
	internal static string ButtonText_OK
	{
		get
		{
			return ResourceManager.GetString("ButtonText_OK", resourceCulture);
		}
	}
	internal static string ButtonText_Refresh
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Refresh", resourceCulture);
		}
	}
	internal static string ButtonText_Reject
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Reject", resourceCulture);
		}
	}
	internal static string ButtonText_Reset
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Reset", resourceCulture);
		}
	}
	internal static string ButtonText_Retry
	{
		get
		{
			return ResourceManager.GetString("ButtonText_Retry", resourceCulture);
		}
	}
	internal static string ButtonTextTip_Refresh
	{
		get
		{
			return ResourceManager.GetString("ButtonTextTip_Refresh", resourceCulture);
		}
	}
	internal static string ButtonTextTip_Reset
	{
		get
		{
			return ResourceManager.GetString("ButtonTextTip_Reset", resourceCulture);
		}
	}
	internal static string Contrast
	{
		get
		{
			return ResourceManager.GetString("Contrast", resourceCulture);
		}
	}
	internal static string Controls_NumberOfPages
	{
		get
		{
			return ResourceManager.GetString("Controls_NumberOfPages", resourceCulture);
		}
	}
	internal static string Error_VRSUI_FileDisplayFailed
	{
		get
		{
			return ResourceManager.GetString("Error_VRSUI_FileDisplayFailed", resourceCulture);
		}
	}
	internal static string Info_AboutDialog_Fax
	{
		get
		{
			return ResourceManager.GetString("Info_AboutDialog_Fax", resourceCulture);
		}
	}
	internal static string Info_AboutDialog_Phone
	{
		get
		{
			return ResourceManager.GetString("Info_AboutDialog_Phone", resourceCulture);
		}
	}
	internal static string Info_Doc_Help
	{
		get
		{
			return ResourceManager.GetString("Info_Doc_Help", resourceCulture);
		}
	}
	internal static string Info_VRSUI_ErrorCaption
	{
		get
		{
			return ResourceManager.GetString("Info_VRSUI_ErrorCaption", resourceCulture);
		}
	}
	internal static string Info_VRSUI_LicenseLevel_Demo
	{
		get
		{
			return ResourceManager.GetString("Info_VRSUI_LicenseLevel_Demo", resourceCulture);
		}
	}
	internal static string Info_VRSUI_LicenseLevel_Desktop
	{
		get
		{
			return ResourceManager.GetString("Info_VRSUI_LicenseLevel_Desktop", resourceCulture);
		}
	}
	internal static string Info_VRSUI_LicenseLevel_Import
	{
		get
		{
			return ResourceManager.GetString("Info_VRSUI_LicenseLevel_Import", resourceCulture);
		}
	}
	internal static string Info_VRSUI_LicenseLevel_Production
	{
		get
		{
			return ResourceManager.GetString("Info_VRSUI_LicenseLevel_Production", resourceCulture);
		}
	}
	internal static string Info_VRSUI_LicenseLevel_QCLater
	{
		get
		{
			return ResourceManager.GetString("Info_VRSUI_LicenseLevel_QCLater", resourceCulture);
		}
	}
	internal static string Info_VRSUI_LicenseLevel_Standard
	{
		get
		{
			return ResourceManager.GetString("Info_VRSUI_LicenseLevel_Standard", resourceCulture);
		}
	}
	internal static string Info_VRSUI_LicenseLevel_Workgroup
	{
		get
		{
			return ResourceManager.GetString("Info_VRSUI_LicenseLevel_Workgroup", resourceCulture);
		}
	}
	internal static string IV_ButtonError
	{
		get
		{
			return ResourceManager.GetString("IV_ButtonError", resourceCulture);
		}
	}
	internal static string IV_Canceled
	{
		get
		{
			return ResourceManager.GetString("IV_Canceled", resourceCulture);
		}
	}
	internal static string IV_Canceling
	{
		get
		{
			return ResourceManager.GetString("IV_Canceling", resourceCulture);
		}
	}
	internal static string IV_EnablingException
	{
		get
		{
			return ResourceManager.GetString("IV_EnablingException", resourceCulture);
		}
	}
	internal static string IV_NoTabError
	{
		get
		{
			return ResourceManager.GetString("IV_NoTabError", resourceCulture);
		}
	}
	internal static string IV_ResizeControlException
	{
		get
		{
			return ResourceManager.GetString("IV_ResizeControlException", resourceCulture);
		}
	}
	internal static string IV_ResizePanelException
	{
		get
		{
			return ResourceManager.GetString("IV_ResizePanelException", resourceCulture);
		}
	}
	internal static string IV_ResizeViewerException
	{
		get
		{
			return ResourceManager.GetString("IV_ResizeViewerException", resourceCulture);
		}
	}
	internal static string IV_TabError
	{
		get
		{
			return ResourceManager.GetString("IV_TabError", resourceCulture);
		}
	}
	internal static string IV_TerminateException
	{
		get
		{
			return ResourceManager.GetString("IV_TerminateException", resourceCulture);
		}
	}
	internal static string IV_UpdateException
	{
		get
		{
			return ResourceManager.GetString("IV_UpdateException", resourceCulture);
		}
	}
	internal static string ProfileStrings_DRAFT_BW
	{
		get
		{
			return ResourceManager.GetString("ProfileStrings_DRAFT_BW", resourceCulture);
		}
	}
	internal static string ProfileStrings_DRAFT_COLOR
	{
		get
		{
			return ResourceManager.GetString("ProfileStrings_DRAFT_COLOR", resourceCulture);
		}
	}
	internal static string ProfileStrings_HIGH_BW
	{
		get
		{
			return ResourceManager.GetString("ProfileStrings_HIGH_BW", resourceCulture);
		}
	}
	internal static string ProfileStrings_HIGH_COLOR
	{
		get
		{
			return ResourceManager.GetString("ProfileStrings_HIGH_COLOR", resourceCulture);
		}
	}
	internal static string ProfileStrings_NORMAL_BW
	{
		get
		{
			return ResourceManager.GetString("ProfileStrings_NORMAL_BW", resourceCulture);
		}
	}
	internal static string ProfileStrings_NORMAL_COLOR
	{
		get
		{
			return ResourceManager.GetString("ProfileStrings_NORMAL_COLOR", resourceCulture);
		}
	}
	internal static string SaveProfileAs_DialogTitle
	{
		get
		{
			return ResourceManager.GetString("SaveProfileAs_DialogTitle", resourceCulture);
		}
	}
	internal static string SaveProfileAs_ProfileNameLabel
	{
		get
		{
			return ResourceManager.GetString("SaveProfileAs_ProfileNameLabel", resourceCulture);
		}
	}
	internal static string ScanApp_AnotherDrarovioApplicationActive
	{
		get
		{
			return ResourceManager.GetString("ScanApp_AnotherDrarovioApplicationActive", resourceCulture);
		}
	}
	internal static string ScanApp_StartupException
	{
		get
		{
			return ResourceManager.GetString("ScanApp_StartupException", resourceCulture);
		}
	}
	internal static string ScanApp_DRAROVIOProAlreadyRunning
	{
		get
		{
			return ResourceManager.GetString("ScanApp_DRAROVIOProAlreadyRunning", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILE_DELETE
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILE_DELETE", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILE_DELETE_DIALOGCAPTION
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILE_DELETE_DIALOGCAPTION", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILE_MODIFIED_INDICATOR
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILE_MODIFIED_INDICATOR", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILE_MY_PROFILE_NAME
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILE_MY_PROFILE_NAME", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILE_OVERWRITE
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILE_OVERWRITE", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILE_OVERWRITE_DIALOGCAPTION
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILE_OVERWRITE_DIALOGCAPTION", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILE_SAVE_FAILED
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILE_SAVE_FAILED", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILE_SAVE_FAILED_DIALOG_CAPTION
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILE_SAVE_FAILED_DIALOG_CAPTION", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILECHANGED_SAVEPROMPT
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILECHANGED_SAVEPROMPT", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILECHANGED_SAVEPROMPTCAPTION
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILECHANGED_SAVEPROMPTCAPTION", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILENAME_EMPTY
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILENAME_EMPTY", resourceCulture);
		}
	}
	internal static string ScanDialog_PROFILENAME_RESERVED
	{
		get
		{
			return ResourceManager.GetString("ScanDialog_PROFILENAME_RESERVED", resourceCulture);
		}
	}
	internal static string Size
	{
		get
		{
			return ResourceManager.GetString("Size", resourceCulture);
		}
	}
	internal static string Skew
	{
		get
		{
			return ResourceManager.GetString("Skew", resourceCulture);
		}
	}
	internal static string Speckles
	{
		get
		{
			return ResourceManager.GetString("Speckles", resourceCulture);
		}
	}
	internal static string UIStrings_CANCELED_BY_USER
	{
		get
		{
			return ResourceManager.GetString("UIStrings_CANCELED_BY_USER", resourceCulture);
		}
	}
	internal static string UIStrings_CONVERTDOCUMENT_FAILED
	{
		get
		{
			return ResourceManager.GetString("UIStrings_CONVERTDOCUMENT_FAILED", resourceCulture);
		}
	}
	internal static string UIStrings_CREATING_DOCUMENT
	{
		get
		{
			return ResourceManager.GetString("UIStrings_CREATING_DOCUMENT", resourceCulture);
		}
	}
	internal static string UIStrings_CREATING_UPLOADING_DOCUMENT
	{
		get
		{
			return ResourceManager.GetString("UIStrings_CREATING_UPLOADING_DOCUMENT", resourceCulture);
		}
	}
	internal static string UIStrings_DONE_SCANNING
	{
		get
		{
			return ResourceManager.GetString("UIStrings_DONE_SCANNING", resourceCulture);
		}
	}
	internal static string UIStrings_ERRORMSGBOXCAPTION
	{
		get
		{
			return ResourceManager.GetString("UIStrings_ERRORMSGBOXCAPTION", resourceCulture);
		}
	}
	internal static string UIStrings_FINDING_SCANNER
	{
		get
		{
			return ResourceManager.GetString("UIStrings_FINDING_SCANNER", resourceCulture);
		}
	}
	internal static string UIStrings_INITIALIZING
	{
		get
		{
			return ResourceManager.GetString("UIStrings_INITIALIZING", resourceCulture);
		}
	}
	internal static string UIStrings_NONEXISTING_SAVETOBASEDIRECTORY
	{
		get
		{
			return ResourceManager.GetString("UIStrings_NONEXISTING_SAVETOBASEDIRECTORY", resourceCulture);
		}
	}
	internal static string UIStrings_NOTSPECIFIED_SAVETOBASEDIRECTORY
	{
		get
		{
			return ResourceManager.GetString("UIStrings_NOTSPECIFIED_SAVETOBASEDIRECTORY", resourceCulture);
		}
	}
	internal static string UIStrings_OUT_OF_PAPER_CANCELED
	{
		get
		{
			return ResourceManager.GetString("UIStrings_OUT_OF_PAPER_CANCELED", resourceCulture);
		}
	}
	internal static string UIStrings_PROFILE_ISREADONLY
	{
		get
		{
			return ResourceManager.GetString("UIStrings_PROFILE_ISREADONLY", resourceCulture);
		}
	}
	internal static string UIStrings_READONLY_SAVETOBASEDIRECTORY
	{
		get
		{
			return ResourceManager.GetString("UIStrings_READONLY_SAVETOBASEDIRECTORY", resourceCulture);
		}
	}
	internal static string UIStrings_REJECTED_BY_USER
	{
		get
		{
			return ResourceManager.GetString("UIStrings_REJECTED_BY_USER", resourceCulture);
		}
	}
	internal static string UIStrings_RESERVING_SCANNER
	{
		get
		{
			return ResourceManager.GetString("UIStrings_RESERVING_SCANNER", resourceCulture);
		}
	}
	internal static string UIStrings_SCANCOMPLETED_NOPAGESSCANNED
	{
		get
		{
			return ResourceManager.GetString("UIStrings_SCANCOMPLETED_NOPAGESSCANNED", resourceCulture);
		}
	}
	internal static string UIStrings_SCANCOMPLETED_NOPAGESSCANNED_DIALOGCAPTION
	{
		get
		{
			return ResourceManager.GetString("UIStrings_SCANCOMPLETED_NOPAGESSCANNED_DIALOGCAPTION", resourceCulture);
		}
	}
	internal static string UIStrings_SCANNER_IS_UNAVAILABLE
	{
		get
		{
			return ResourceManager.GetString("UIStrings_SCANNER_IS_UNAVAILABLE", resourceCulture);
		}
	}
	internal static string UIStrings_SCANNING
	{
		get
		{
			return ResourceManager.GetString("UIStrings_SCANNING", resourceCulture);
		}
	}
	internal static string UIStrings_SCANNING2
	{
		get
		{
			return ResourceManager.GetString("UIStrings_SCANNING2", resourceCulture);
		}
	}
	internal static string Viewer_EmptyDocument
	{
		get
		{
			return ResourceManager.GetString("Viewer_EmptyDocument", resourceCulture);
		}
	}
	internal static string Viewer_TitleBarText_Interactive
	{
		get
		{
			return ResourceManager.GetString("Viewer_TitleBarText_Interactive", resourceCulture);
		}
	}
	internal static string Viewer_TitleBarText_Thumbnail
	{
		get
		{
			return ResourceManager.GetString("Viewer_TitleBarText_Thumbnail", resourceCulture);
		}
	}
	internal static string ViewerControl_InitException
	{
		get
		{
			return ResourceManager.GetString("ViewerControl_InitException", resourceCulture);
		}
	}
	internal static string ViewerControl_RefreshException
	{
		get
		{
			return ResourceManager.GetString("ViewerControl_RefreshException", resourceCulture);
		}
	}
	internal static string ViewerControl_RefreshFileException
	{
		get
		{
			return ResourceManager.GetString("ViewerControl_RefreshFileException", resourceCulture);
		}
	}
	internal static string ViewerControl_TermException
	{
		get
		{
			return ResourceManager.GetString("ViewerControl_TermException", resourceCulture);
		}
	}
	internal static string DRAROVIO_DefaultFileName
	{
		get
		{
			return ResourceManager.GetString("DRAROVIO_DefaultFileName", resourceCulture);
		}
	}
	internal static System.Drawing.Icon DRAROVIO_DRAROVIOIcon
	{
		get
		{
			object obj = ResourceManager.GetObject("DRAROVIO_DRAROVIOIcon", resourceCulture);
			return ((global::System.Drawing.Icon)(obj));
		}
	}
	internal static string DRAROVIO_DRAROVIOProfessionalScan
	{
		get
		{
			return ResourceManager.GetString("DRAROVIO_DRAROVIOProfessionalScan", resourceCulture);
		}
	}
}
}
