/*
 * Keeps one trap object per trap setting ID and fills its properties from a COM trap settings
 * store. Every read asks for the DRAROVIO board's values. The constructor builds the table once.
 * GetItem looks up a trap, reloads only its name and returns the shared instance. Refresh reloads
 * the store from memory and then runs RefreshTrap on every trap, which copies each setting field
 * and uses VerifyAction to narrow the stored action to one the trap is capable of.
 */
using System;
using System.Collections.Generic;

using CONDORCENTRALLib;
using TRAPSETTINGSLib;
using eCondor_SettingID = TRAPSETTINGSLib.eCondor_SettingID;
using System.Collections;

namespace VRSUI
{
    /// <summary>
    /// Holds one ErrorTrap per trap setting ID and fills each one's fields from the trap settings
    /// store for the DRAROVIO board.
    /// </summary>
    public class ErrorTrapList
    {
        /// <summary>
        /// Keyed by eCondor_SettingID; the SortedList keeps entries ordered by key and grows past
        /// its initial capacity of 16 to hold the 19 traps the constructor adds.
        /// </summary>
        SortedList m_Traps = new SortedList(16);
        TRAPSETTINGSLib.TrapSet m_TrapSettings = new TRAPSETTINGSLib.TrapSetClass();
        /// <summary>
        /// SortedList.Add throws ArgumentException on a duplicate key, so each ID may appear only
        /// once. The ChannelOutOfBounds entry must stay, because GetItem falls back to it.
        /// </summary>
        public ErrorTrapList()
        {
            // Construct the ErrorTrap objects
            m_Traps.Add(eCondor_SettingID.eCondor_AutoGainLimit_ID, new ErrorTrap(eCondor_SettingID.eCondor_AutoGainLimit_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_AutoThresholdLimit_ID, new ErrorTrap(eCondor_SettingID.eCondor_AutoThresholdLimit_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_AutoTimeGainCompensationLimit_ID, new ErrorTrap(eCondor_SettingID.eCondor_AutoTimeGainCompensationLimit_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_ChannelOutOfBounds_ID, new ErrorTrap(eCondor_SettingID.eCondor_ChannelOutOfBounds_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_GainLimit_ID, new ErrorTrap(eCondor_SettingID.eCondor_GainLimit_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_RangeLimit_ID, new ErrorTrap(eCondor_SettingID.eCondor_RangeLimit_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_ScaleChange_ID, new ErrorTrap(eCondor_SettingID.eCondor_ScaleChange_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_ThresholdLimit_ID, new ErrorTrap(eCondor_SettingID.eCondor_ThresholdLimit_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_TotalGainsLimit_ID, new ErrorTrap(eCondor_SettingID.eCondor_TotalGainsLimit_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_TrapEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_TrapEnabled_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_AutoGainEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_AutoGainEnabled_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_AutoThresholdEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_AutoThresholdEnabled_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_AutoTimeGainCompensationEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_AutoTimeGainCompensationEnabled_ID));
            m_Traps.Add(eCondor_SettingID.eCondor_GainEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_GainEnabled_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_RangeEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_RangeEnabled_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_ScaleChangeEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_ScaleChangeEnabled_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_ThresholdDisabledInMakeupGain_ID, new ErrorTrap(eCondor_SettingID.eCondor_ThresholdDisabledInMakeupGain_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_ThresholdEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_ThresholdEnabled_ID));
			m_Traps.Add(eCondor_SettingID.eCondor_TotalGainsEnabled_ID, new ErrorTrap(eCondor_SettingID.eCondor_TotalGainsEnabled_ID));
        }


        /// <summary>
        /// Never returns null. It returns the trap stored for id, or the ChannelOutOfBounds trap
        /// when id is not in the table. The name is re-read on every call and written into that
        /// shared instance, so all holders of the trap see the update.
        /// </summary>
        public ErrorTrap GetItem(eCondor_SettingID id)
        {
            ErrorTrap trap = null;

            if (m_Traps.ContainsKey(id))
            {
                trap = (ErrorTrap)m_Traps[id];
            }
            else
            {
                // The SortedList indexer returns null for a missing key, so without this entry the
                // next statement would throw NullReferenceException.
                trap = (ErrorTrap)m_Traps[eCondor_SettingID.eCondor_ChannelOutOfBounds_ID];
            }

            // Uses trap.ErrorID rather than id, so a fallback lookup loads the ChannelOutOfBounds
            // name.
            trap.ErrorName = (string)m_TrapSettings.GetSetting(trap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_Name_SettingField);
            return trap;
        }

        /// <summary>
        /// Serialize must run first, so that every RefreshTrap call reads the reloaded store and
        /// not whatever it held before.
        /// </summary>
        private void Refresh()
        {
            // refresh underlying trapsettings object
            m_TrapSettings.Serialize((short)eCondor_Direction.eCondor_ReadFromMemory);
            // re apply all traps so their properties are up to date.
            foreach (ErrorTrap eTrap in m_Traps.Values)
            {
                RefreshTrap(eTrap);
            }
        }

        private void RefreshTrap(ErrorTrap etrap)
        {
            etrap.Configurable = (long)m_TrapSettings.GetSetting(etrap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_Configurable_SettingField);
            int thresholdEnable;
            thresholdEnable = (int)m_TrapSettings.GetSetting(etrap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_Threshold_Enable_SettingField);
            // Only a stored value of exactly 1 means the trap has a threshold; 0, 2 or -1 all give
            // false.
            etrap.HasThreshold = (thresholdEnable == 1) ? true : false;
            etrap.Threshold = (int)m_TrapSettings.GetSetting(etrap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_Threshold_SettingField);
            etrap.Action = (eCondor_TrapAction)m_TrapSettings.GetSetting(etrap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_Action_SettingField);
            etrap.ErrorName = (string)m_TrapSettings.GetSetting(etrap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_Name_SettingField);
            etrap.ErrorResolveMsg = (string)m_TrapSettings.GetSetting(etrap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_Resolution_SettingField);
            etrap.ActionCapabilities = (long)m_TrapSettings.GetSetting(etrap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_ActionCapability_SettingField);

            // Runs only after both Action and ActionCapabilities are loaded. VerifyAction hands
            // back its input unchanged when none of its five known bits match, and the test below
            // catches that case, turning an action outside the capabilities into Popup.
            etrap.Action = VerifyAction(etrap.Action, etrap.ActionCapabilities);
            // Example: if VerifyAction returned Fatal and the capabilities include Fatal, the AND
            // is nonzero and Fatal is kept. If the result shares no bit with the capabilities,
            // Action becomes Popup, even when Popup is not among them.
            if (((int)etrap.Action & (int)etrap.ActionCapabilities) == 0)
            {
                etrap.Action = eCondor_TrapAction.eCondor_TrapAction_Popup;
            }
            else
            {
                // clear the current action bits and set it to be only what it really can be
                etrap.Action &= (TRAPSETTINGSLib.eCondor_TrapAction)etrap.ActionCapabilities;
            }

            etrap.Units = "";
            etrap.CorrectionTab = (TRAPSETTINGSLib.eCondor_Tab)m_TrapSettings.GetSetting(etrap.ErrorID,
                            (short)eCondor_BoardID.eCondor_BoardID_DRAROVIO,
                            (int)eCondor_TrapSettings.eCondor_Correction_Tab_ID_SettingField);

        }

        /// <summary>
        /// First keeps only the bits of testAction that actionMask allows; if none survive, it
        /// considers every bit the mask allows. The first set bit in the order Ignore, Popup,
        /// Fatal, Disconnect, UIWarning wins. Example: Popup|Fatal with both allowed returns Popup.
        /// Fatal with only Ignore and UIWarning allowed masks to zero, falls back to the mask, and
        /// returns Ignore.
        /// </summary>
        private eCondor_TrapAction VerifyAction(eCondor_TrapAction testAction, long actionMask)
        {
            long maskedvalue = (int)testAction & actionMask;
            if (maskedvalue == 0)
                maskedvalue = actionMask;

            if ((maskedvalue & (int)eCondor_TrapAction.eCondor_TrapAction_Ignore) != 0)
            {
                return eCondor_TrapAction.eCondor_TrapAction_Ignore;
            }
            if ((maskedvalue & (int)eCondor_TrapAction.eCondor_TrapAction_Popup) != 0)
            {
                return eCondor_TrapAction.eCondor_TrapAction_Popup;
            }
            if ((maskedvalue & (int)eCondor_TrapAction.eCondor_TrapAction_Fatal) != 0)
            {
                return eCondor_TrapAction.eCondor_TrapAction_Fatal;
            }
            if ((maskedvalue & (int)eCondor_TrapAction.eCondor_TrapAction_Disconnect) != 0)
            {
                return eCondor_TrapAction.eCondor_TrapAction_Disconnect;
            }
            if ((maskedvalue & (int)eCondor_TrapAction.eCondor_TrapAction_UIWarning) != 0)
            {
                return eCondor_TrapAction.eCondor_TrapAction_UIWarning;
            }            
                
            // Reached only when the masked value holds none of the five bits checked above;
            // testAction is returned as is.
            return testAction;
        }

    }
}
