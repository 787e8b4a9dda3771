using System;

namespace DRAROVIOUpdateManager
{
	/// <summary>
	/// Error numbers of DRAROVIOUpdateManager_Exception.
	/// </summary>
	public enum Errors
	{
		None = 0,
		CantCreateErrorLog = 1,
		CantCreateLog = 2
	}

	/// <summary>
	/// Exception of the update manager, carrying the module it comes from and its error number.
	/// </summary>
	[Serializable]
	public class DRAROVIOUpdateManager_Exception : Exception
	{
		/// <summary>
		/// ModulID
		/// </summary>
		protected string m_strModuleID = "";
		/// <summary>
		/// Error number
		/// </summary>
		protected internal int m_nError = 0;

		/// <summary>
		/// Construktor with additional information
		/// </summary>
		/// <param name="strModuleID">The ID of the modul where the Exception takes place.</param>
		/// <param name="nError">The error message number.</param>
		/// <param name="strMessage">The Message which should be thrown as an Exception.</param>
		public DRAROVIOUpdateManager_Exception(string strModuleID, int nError, string strMessage)
			: base(strMessage)
		{
			m_strModuleID = strModuleID;
			m_nError = nError;
		}

		/// <summary>
		/// Caused error number.
		/// </summary>
		public Errors Error { get { return (Errors)m_nError; } }
		/// <summary>
		/// The unformatted Messagestring.
		/// </summary>
		public string MessageUnformatted { get { return base.Message; } }
		/// <summary>
		/// The Messagestring, with the module ID in front if there is one.
		/// </summary>
		public override string Message
		{
			get
			{
				if (m_strModuleID != null && m_strModuleID.Length > 0)
					return m_strModuleID + ": " + base.Message;
				else
					return base.Message;
			}
		}
	}
}
