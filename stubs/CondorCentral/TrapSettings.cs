// Stand-in for the scanning engine's trap settings library TRAPSETTINGSLib: the traps that can
// stop a scan and show the image-adjustment window, with the fields VRSUI's ErrorTrapList reads.
// The ids the engine puts in a hint (SID_TRAP_*) are ids of the trap settings ErrorTrapList
// builds, so each image check has one entry there.
using System;

namespace TRAPSETTINGSLib
{
	public enum eCondor_SettingID
	{
		eCondor_AutoGainLimit_ID = 1,
		eCondor_AutoThresholdLimit_ID = 2,
		eCondor_AutoTimeGainCompensationLimit_ID = 3,
		eCondor_ChannelOutOfBounds_ID = 4,
		eCondor_GainLimit_ID = 5,
		eCondor_RangeLimit_ID = 6,
		eCondor_ScaleChange_ID = 7,
		eCondor_ThresholdLimit_ID = 8,
		eCondor_TotalGainsLimit_ID = 9,
		eCondor_TrapEnabled_ID = 10,
		eCondor_AutoGainEnabled_ID = 11,
		eCondor_AutoThresholdEnabled_ID = 12,
		eCondor_AutoTimeGainCompensationEnabled_ID = 13,
		eCondor_GainEnabled_ID = 14,
		eCondor_RangeEnabled_ID = 15,
		eCondor_ScaleChangeEnabled_ID = 16,
		eCondor_ThresholdDisabledInMakeupGain_ID = 17,
		eCondor_ThresholdEnabled_ID = 18,
		eCondor_TotalGainsEnabled_ID = 19,

		SID_TRAP_SKEW = eCondor_AutoGainLimit_ID,
		SID_TRAP_HALF_SKEW = eCondor_AutoThresholdLimit_ID,
		SID_TRAP_CLEARSET_SKEW = eCondor_AutoTimeGainCompensationLimit_ID,
		SID_TRAP_CLARITY = eCondor_GainLimit_ID,
		SID_TRAP_CLEARSET_CLARITY = eCondor_RangeLimit_ID,
		SID_TRAP_HALF_CLEARSET_CLARITY = eCondor_ScaleChange_ID,
		SID_TRAP_COLOR = eCondor_ThresholdLimit_ID,
		SID_TRAP_ALLOW_BLANK_TOSS = eCondor_TotalGainsLimit_ID,
		SID_TRAP_SKIP_BLANK_STOP = eCondor_TrapEnabled_ID,
		SID_TRAP_MULTIFEED = eCondor_AutoGainEnabled_ID,
	}

	[Flags]
	public enum eCondor_TrapAction
	{
		eCondor_TrapAction_Notify = 1,
		eCondor_TrapAction_Popup = 2,
		eCondor_TrapAction_Fatal = 4,
		eCondor_TrapAction_Disconnect = 8,
		eCondor_TrapAction_UIWarning = 16,
		eCondor_TrapAction_Ignore = 32,
	}

	/// <summary>The adjustment tab that corrects a trap.</summary>
	public enum eCondor_Tab
	{
	}

	public enum eCondor_BoardID
	{
		eCondor_BoardID_DRAROVIO = 1,
	}

	/// <summary>The fields of one trap setting.</summary>
	public enum eCondor_TrapSettings
	{
		eCondor_Name_SettingField = 0,
		eCondor_Configurable_SettingField = 1,
		eCondor_Threshold_Enable_SettingField = 2,
		eCondor_Threshold_SettingField = 3,
		eCondor_Action_SettingField = 4,
		eCondor_Resolution_SettingField = 5,
		eCondor_ActionCapability_SettingField = 6,
		eCondor_Correction_Tab_ID_SettingField = 7,
	}

	public enum eCondor_Direction
	{
		eCondor_ReadFromMemory = 0,
	}

	public interface TrapSet
	{
		object GetSetting(eCondor_SettingID id, short board, int field);
		void Serialize(short direction);
	}

	/// <summary>The trap settings: a name and resolution text per trap, and its action fields.</summary>
	public class TrapSetClass : TrapSet
	{
		static readonly string[] s_Names = {
			"", "Skew", "Half skew", "Skew (clear set)", "Channel out of bounds", "Clarity",
			"Clarity (clear set)", "Clarity (half clear set)", "Color", "Blank page",
			"Blank page stop", "Multifeed", "Auto threshold enabled", "Auto time gain compensation enabled",
			"Gain enabled", "Range enabled", "Scale change enabled", "Threshold disabled in makeup gain",
			"Threshold enabled", "Total gains enabled" };

		public object GetSetting(eCondor_SettingID id, short board, int field)
		{
			int n = (int)id;
			string name = (n > 0 && n < s_Names.Length) ? s_Names[n] : "Trap " + n;
			switch ((eCondor_TrapSettings)field)
			{
				case eCondor_TrapSettings.eCondor_Name_SettingField:
					return name;
				case eCondor_TrapSettings.eCondor_Resolution_SettingField:
					return "Adjust the " + name.ToLower() + " settings and rescan the page.";
				case eCondor_TrapSettings.eCondor_Configurable_SettingField:
					return 1L;
				case eCondor_TrapSettings.eCondor_ActionCapability_SettingField:
					return (long)(eCondor_TrapAction.eCondor_TrapAction_Popup | eCondor_TrapAction.eCondor_TrapAction_Ignore);
				case eCondor_TrapSettings.eCondor_Action_SettingField:
					return (int)eCondor_TrapAction.eCondor_TrapAction_Popup;
				case eCondor_TrapSettings.eCondor_Threshold_SettingField:
					return 25;
				default:
					return 0;
			}
		}

		/// <summary>The settings live in memory here, so there is nothing to reload.</summary>
		public void Serialize(short direction)
		{
		}
	}
}
