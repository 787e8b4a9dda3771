using System;
using System.Collections;
using System.Globalization;



namespace VRSUI
{
	/// <summary>
	/// Summary description for Profiles.
	/// Note : the profiles accesses directly to the condor settings
	/// </summary>
	public class Profiles
	{
		/// <summary>
		/// The list of profiles 
		/// Each profile is named by its Setting nickname ->SECTIONA - SECTIONB
		/// </summary>
		ArrayList	m_Profiles = new ArrayList();

		/// <summary>
		/// The current profile 'Setting' nickname
		/// -1 -> No profile is selected
		/// </summary>
		int			m_ActiveProfileIndex = 0;	


		/// <summary>
		/// The parent form, needed to trigger object/UI refresh when required
		/// </summary>
		private VRSUIForm						m_drarovioForm = null;
		
		/// <summary>
		/// CondorSettings object
		/// </summary>
		private CONDORCENTRALLib.ICondorAll								m_CondorSettings  = null;

		public Profiles()
		{
		}


		public void Initialize( CONDORCENTRALLib.ICondorAll condorsettings, VRSUIForm drarovioForm)
		{
			m_CondorSettings = condorsettings;
			m_drarovioForm = drarovioForm;

			InitializeProfiles();
		}

		public void Terminate()
		{
			m_CondorSettings  = null;
		}

		public void Refresh()
		{
			InitializeProfiles();

		}

		public string GetProfile(int index)
		{
			if(index >= 0 && index < m_Profiles.Count)
			{
				return((string) m_Profiles[index]);
			}
			return(null);
		}

		public int GetCount
		{
			get
			{
				return(m_Profiles.Count);
			}
		}

		public int ActiveProfileIndex
		{
			get
			{
				return(m_ActiveProfileIndex); 
			}
			set	
			{
				// Only -1 clears the selection without a load; any other out-of-range value
				// throws.
				if (value >=0 && value < m_Profiles.Count)
				{
					LoadProfile(GetProfile(value));
				}
				else if (value == -1)
				{
					m_ActiveProfileIndex = -1;
				}
				else
				{
					throw new System.ArgumentNullException();
				}
			}
		}


		public string ActiveProfile
		{
			set
			{
				bool found = false;

				for(int i=0; i < m_Profiles.Count; i++)
				{
					string profile = (string) m_Profiles[i];
					// Matching here ignores case, and the stored spelling is what gets loaded.
					if (string.Compare(profile, value, true, CultureInfo.CurrentCulture) == 0)
					{
						LoadProfile(profile);
						found = true;
						break;
					}
				}

				if (!found)
				{
					throw new System.ArgumentNullException();
				}
			}
			get
			{
				if(m_ActiveProfileIndex >=0 && m_ActiveProfileIndex < m_Profiles.Count)
				{
					return((string) m_Profiles[m_ActiveProfileIndex]);
				}
				return("");
			}
		}

		public bool IsExistingProfile(string profile)
		{
			int sectionid = 0;
			int fieldid = 1;
			for (;;)
			{
				// Walks sections from 0 and reads field 1 until an empty value ends the list; the
				// match is exact and case-sensitive.
				object ret = m_CondorSettings.GetSetting	( CONDORCENTRALLib.eCondor_SettingID.eCondorProfiles, sectionid, fieldid );
				string value = (string) ret;
				if (value == null || value.Length == 0) break;
				if (value.Equals(profile)) return true;
				sectionid++;
			}
			return false;
		}

		public bool IsDefaultProfile(string profile)
		{
			int index = profile.IndexOf("-");
			// The text is taken two characters past the first dash, skipping the dash and one
			// separator, e.g. "F1 - Default settings".
			if (index >=0 && index + 2 <= profile.Length && profile.Substring(index+2) == "Default settings")
				return true;
			else
				return false;
		}

		public bool AddProfile(string profile)
		{
			if (IsExistingProfile(profile)) return false;

			object ret = profile;
			int sectionid = 3;

			// Adds the profile, then makes it the active one before saving with Serialize(0) and
			// rebuilding the list.
			m_CondorSettings.SetSetting ( CONDORCENTRALLib.eCondor_SettingID.eCondorAddProfile, ref ret, sectionid, 0 );
			m_CondorSettings.SetSetting ( CONDORCENTRALLib.eCondor_SettingID.eCondorActiveProfile, ref ret, 0, 0 );
			m_CondorSettings.Serialize(0);

			Refresh();
			return true;
		}

		public bool ReplaceProfile(string profile)
		{
			if (!IsExistingProfile(profile)) return false;

			object ret = profile;
			// Only marks an existing profile as active and saves it; the list is rebuilt
			// afterwards.
			m_CondorSettings.SetSetting ( CONDORCENTRALLib.eCondor_SettingID.eCondorActiveProfile, ref ret, 0, 0 );
			m_CondorSettings.Serialize(0);

			Refresh();
			return true;
		}

		/// <summary>
		/// Load the profile, the active profile index is set to -1 if not found
		/// </summary>
		/// <param name="profile"></param>
		public void LoadProfile(string profile)
		{
			// Cleared first so that an unknown name leaves no stale selection; the match below is
			// case-sensitive, unlike the ActiveProfile setter.
			m_ActiveProfileIndex = -1;	// clears it

			for(int i=0; i < m_Profiles.Count; i++)
			{
				string p = (string) m_Profiles[i];
				if (string.Compare(profile, p) == 0)
				{
					m_ActiveProfileIndex = i;
					CommonLoadProfile(profile);
					return;
				}
			}
		}

		public void LoadProfileByKey(string functionKey)
		{
			string p ="";
			// A key such as "F2" becomes the prefix "F2 -", so the first profile starting with it
			// wins.
			string k = functionKey+" -";

			m_ActiveProfileIndex = -1;	// clears it

			for(int i=0; i < m_Profiles.Count; i++)
			{
				p = (string) m_Profiles[i];
				if (p.StartsWith(k))
				{
					m_ActiveProfileIndex = i;
					CommonLoadProfile (p);
					return;
				}
			}
		}

		/// <summary>
		/// Picks the first stored profile whose text after its dash reads "Default settings";
		/// returns false when none matches and leaves the active profile untouched.
		/// </summary>
		public bool TryToSetProfileToDefault()
		{
			foreach (object item in m_Profiles)
			{
				string value = (string) item;
				if (IsDefaultProfile(value))
				{
					ActiveProfile = value;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Shared tail of every load: persists the active profile, applies it, then makes the form
		/// re-validate, so the form must be set through Initialize before any load.
		/// </summary>
		private void CommonLoadProfile (string profile)
		{
			object ret = profile;
			m_CondorSettings.SetSetting ( CONDORCENTRALLib.eCondor_SettingID.eCondorActiveProfile, ref ret, 0, 0 );
			m_CondorSettings.Serialize(1);
			m_CondorSettings.Apply();

			// Very important, called to force the vrsprofile validation....
			m_drarovioForm.ResetSkewAngle();
		}


		/// <summary>
		/// Initialize the profiles, ...
		/// </summary>
		private void InitializeProfiles()
		{
			// Does nothing before Initialize, so the list keeps its previous contents and the
			// index its previous value.
			if(m_CondorSettings != null)
			{
				// Clear the list of profiles
				m_Profiles.Clear();

				// Check for the current profile
				string current = (string) m_CondorSettings.GetSetting 				
					(CONDORCENTRALLib.eCondor_SettingID.eCondorActiveProfile, 0, 1 );

				// Stays -1 when no stored entry matches the current profile, so ActiveProfile then
				// returns an empty string.
				m_ActiveProfileIndex = -1;

				// Check for Profiles

				int sectionid = 0;
				object val = m_CondorSettings.GetSetting				
					(CONDORCENTRALLib.eCondor_SettingID.eCondorProfiles, sectionid, 0 );
				
				string valstr = (string) val;
				// The scan stops at the first null or empty field-0 entry, so sections are read as
				// a contiguous run from section 0.
				while ( val != null && valstr.Length != 0)
				{
					// Adds profile to list
					m_Profiles.Add(valstr);

					// check for active profile index
					object actprofile = m_CondorSettings.GetSetting				
						(CONDORCENTRALLib.eCondor_SettingID.eCondorProfiles, sectionid, 1 );

					string actprofile_str = (string) actprofile;
					// The active match compares field 1 of each section against the current
					// profile ignoring case, while the list holds field 0.
					if ( string.Compare(actprofile_str, current, true, CultureInfo.CurrentCulture) == 0)
						m_ActiveProfileIndex = sectionid;	// is the current one !
	
					sectionid++;
					val = m_CondorSettings.GetSetting (CONDORCENTRALLib.eCondor_SettingID.eCondorProfiles, sectionid, 0 );
					valstr = (string) val;
				}
			}
		}
	}
}
