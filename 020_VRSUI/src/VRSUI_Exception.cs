using System;
using System.Runtime.Serialization;

namespace VRSUI
{
	/// <summary>
	/// Base Class for Exceptions in the whole Software
	/// </summary>
	[Serializable]
	public class VRSUI_Exception : Exception, ISerializable
  {
    #region m_oaMessageArguments
    /// <summary>
    /// Messagetext Arguments
    /// </summary>
    protected internal object[] m_oaMessageArguments = null;
    #endregion // m_oaMessageArguments
    #region m_strModuleID
    /// <summary>
    /// ModulID
    /// </summary>
    protected string m_strModuleID = "";
    #endregion // m_strModuleID
    #region m_nError
    /// <summary>
    /// Error number
    /// </summary>
    protected internal int m_nError = 0;
    #endregion // m_nError
    #region m_nLineNumber
    /// <summary>
    /// Zeilennummer
    /// </summary>
    protected internal int m_nLineNumber = 0;
    #endregion // m_nLineNumber
    #region Constructors
    /// <summary>
    /// Construktor that takes another Exception of this type and sets its properties
    /// </summary>
    /// <param name="oKfxExc"> The other Exception</param>
    public VRSUI_Exception(VRSUI_Exception oKfxExc) :
      this(oKfxExc.MessageUnformatted, null, oKfxExc)
		{
      // Do Nothing Special
    }
    /// <summary>
    /// Construktor with additional information.
    /// </summary>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    /// <param name="oArgArray">The list of tokens with their value used to fill in the error message.</param>
    /// <param name="oKfxExc">The exception which should be bundled in this exception.</param>
    public VRSUI_Exception(string strMessage, object[] oArgArray, VRSUI_Exception oKfxExc) :
      this(oKfxExc.ModuleID, oKfxExc.Error, strMessage, oArgArray, oKfxExc)
		{
      // Do Nothing Special
    }
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="nError">The error message number.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    /// <param name="oArgArray">The list of tokens with their value used to fill in the error message.</param>
    /// <param name="oExc">The Exception which should be added to this Exception</param>
    public VRSUI_Exception(string strModuleID, int nError, string strMessage, object[] oArgArray, Exception oExc) :
      base(strMessage, oExc)
    {
      m_strModuleID = strModuleID;
      m_nError = nError;
      m_oaMessageArguments = oArgArray;
    }
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="nError">The error message number.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    /// <param name="oExc">The Exception which should be added to this Exception</param>
    public VRSUI_Exception(string strModuleID, int nError, string strMessage, Exception oExc) :
      base(strMessage, oExc)
    {
      m_strModuleID = strModuleID;
      m_nError = nError;
    }
    
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    /// <param name="oExc">The Exception which should be added to this Exception</param>
    public VRSUI_Exception(string strModuleID, string strMessage, Exception oExc) :
      base(strMessage, oExc)
    {
      // This overload takes the error number from the message text instead of a parameter, so
      // m_nError stays 0 unless the text contains a readable "DRAROVIO-" number.
      m_strModuleID = strModuleID;

			// Die Fehlernummer direkt aus der Meldung extrahieren
			int nPosError = strMessage.IndexOf("DRAROVIO-");
			// The number must start right after "DRAROVIO-", so at least one character has to follow
			// the prefix; "DRAROVIO-" at the very end leaves the error at 0.
			if (nPosError >= 0 && (nPosError+4) < strMessage.Length)
			{
				try
				{
					string strErr = strMessage.Substring(nPosError + 4);
					// Only the part before the first space, ']', ':' or tab is parsed; for
					// "[DRAROVIO-1234] Disk full" the first piece is "1234" and the error becomes 1234.
					string[] strErrArr = strErr.Split(new char[]{' ', ']', ':', '\t'}, 2);
					if (strErrArr.Length > 0)
					{
						// Int32.Parse throws on non-digits or on values beyond the int range; the
						// catch below turns any such failure into error 0, so the constructor
						// itself never fails on odd text.
						m_nError = Int32.Parse(strErrArr[0]);
					}
				}
				catch {m_nError = 0;}
			}
    }
    
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="oSource">The Object which caused the Exception.</param>
    /// <param name="nError">The error message number.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    /// <param name="oArgArray">The list of tokens with their value used to fill in the error message.</param>
    /// <param name="oExc">The Exception which should be added to this Exception</param>
    public VRSUI_Exception(string strModuleID, object oSource, int nError, string strMessage, object[] oArgArray, Exception oExc) :
      base(strMessage, oExc)
    {
      m_strModuleID = strModuleID;
      m_nError = nError;
      m_oaMessageArguments = oArgArray;
    }
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="nError">The error message number.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    public VRSUI_Exception(string strModuleID, int nError, string strMessage)
      : this(strModuleID, null, nError, strMessage, null)
    {
      // Do Nothing Special
    }
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    public VRSUI_Exception(string strModuleID, string strMessage)
      : this(strModuleID, strMessage, null)
    {
      // Do Nothing Special
    }
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="oSource">The Object which caused the Exception.</param>
    /// <param name="nError">The error message number.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    public VRSUI_Exception(string strModuleID, object oSource, int nError, string strMessage)
      : this(strModuleID, oSource, nError, strMessage, null)
    {
      // Do Nothing Special
    }
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="nError">The error message number.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    /// <param name="oArgArray">The list of tokens with their value used to fill in the error message.</param>
    public VRSUI_Exception(string strModuleID, int nError, string strMessage, object[] oArgArray)
      : this(strModuleID, null, nError, strMessage, oArgArray)
    {
      // Do Nothing Special
    }
    /// <summary>
    /// Construktor with additional information
    /// </summary>
    /// <param name="strModulID">The ID of the modul where the Exception takes place.</param>
    /// <param name="nError">The error message number.</param>
    /// <param name="strMessage">The Message which should be thrown as an Exception.</param>
    /// <param name="oArgArray">The list of tokens with their value used to fill in the error message.</param>
    public VRSUI_Exception(string strModuleID, object oSource, int nError, string strMessage, object[] oArgArray) :
      base(strMessage)
    {
      // The source is stored as the type name of the object, not the object itself, so the
      // exception does not keep a reference to it.
      if (oSource != null)
        this.Source = oSource.GetType ().FullName;
      m_strModuleID = strModuleID;
      m_nError = nError;
      m_oaMessageArguments = oArgArray;
    }
    /// <summary>
    /// Construktor that takes another Exception of this type
    /// </summary>
    /// <param name="strMessage">The messege.</param>
    /// <param name="oExc">The other Exception</param>
    public VRSUI_Exception(string strMessage, VRSUI_Exception oExc) :
      this("", strMessage, oExc)
    {
      // Do Nothing Special
    }
    /// <summary>
    /// Construktor that takes another Exception
    /// </summary>
    /// <param name="strMessage">The messege.</param>
    /// <param name="oExc">The  Exception</param>
    public VRSUI_Exception(string strMessage, Exception oExc) :
      this("", strMessage, oExc)
    {
      // Do Nothing Special
    }
    /// <summary>
    /// Construktor that takes another Exception
    /// </summary>
    /// <param name="strMessage">The messege.</param>
    public VRSUI_Exception(string strMessage) :
      this("", strMessage, null)
    {
      // Do Nothing Special
    }
    /// <summary>
    /// Default Deserialization Constructor
    /// </summary>
    /// <param name="oInfo">The SerializationInfo.</param>
    /// <param name="oContext">The StreamingContext.</param>
    protected VRSUI_Exception(SerializationInfo oInfo, StreamingContext oContext)
      :base(oInfo, oContext)
    {
      // The key names must match the ones written in GetObjectData exactly, or deserialization
      // throws for a missing member.
      m_strModuleID = oInfo.GetString("m_strModuleID");
      m_nError = oInfo.GetInt32("m_nError");
      m_nLineNumber = oInfo.GetInt32("m_nLineNumber");
      // The message arguments travel with the exception, so every element has to be serializable
      // itself for the exception to serialize.
      m_oaMessageArguments = (object[])oInfo.GetValue("m_oaMessageArguments", typeof(object[]));
    }
    /// <summary>
    /// Default Serialization Constructor
    /// </summary>
    /// <param name="oInfo">The SerializationInfo.</param>
    /// <param name="oContext"> The StreamingContext.</param>
    public override void GetObjectData(SerializationInfo oInfo, StreamingContext oContext)
    {
      // The base call must come first so the standard exception fields are stored alongside the
      // ones added here.
      base.GetObjectData(oInfo, oContext);
      oInfo.AddValue("m_strModuleID", m_strModuleID);
      oInfo.AddValue("m_nError", m_nError);
      oInfo.AddValue("m_nLineNumber", m_nLineNumber);
      // The declared type keeps a null argument array readable as object[] on the way back.
      oInfo.AddValue("m_oaMessageArguments", m_oaMessageArguments, typeof(object[]));
    }
    #endregion // Constructors
    #region Properties
    /// <summary>
    /// Caused error number.
    /// </summary>
    public int Error { get { return m_nError; } }
    /// <summary>
    /// The ID of the modul which caused the error.
    /// </summary>
    public string ModuleID { get { return m_strModuleID; } }
    /// <summary>
    /// The unformatted Messagestring.
    /// </summary>
    public string MessageUnformatted { get { return base.Message; } }
    /// <summary>
    /// The Messagestring. This string contains the error number as well.
    /// </summary>
    public string MessageWithNumber { get { return ("[" + this.Error + "] " + this.Message); } }
    /// <summary>
    /// The Messagearguments
    /// </summary>
    public object[] MessageArguments { get { return m_oaMessageArguments; } }
    /// <summary>
    /// Liefert die Stelle an der die Exception erzeugt wurde.
    /// </summary>
    public virtual System.Reflection.MethodBase TargetSiteInternal 
    { 
      get 
      { 
        // TargetSite is null for an exception that was never thrown; the inner exception's site is
        // used then, and null is returned if neither has one.
        System.Reflection.MethodBase oTargetSite = base.TargetSite;
        if (oTargetSite == null && base.InnerException != null)
          oTargetSite = base.InnerException.TargetSite;
        return oTargetSite;
      } 
    }
    /// <summary>
    /// The Message(formatted if arguments are available). This string contains the Modulid, if available.
    /// </summary>
    public override string Message
    {
      get
      {
        // With arguments the message is a format string, so literal braces in the text must be
        // doubled or AppendFormat throws a FormatException.
        if (m_oaMessageArguments == null)
          return GetModuleID() + base.Message;
        else
          return (new System.Text.StringBuilder().AppendFormat(GetModuleID() + base.Message, this.MessageArguments)).ToString();
      }
    }
    /// <summary>
    /// Returns the StackTrace as a string.
    /// </summary>
    public override string StackTrace
    {
      get
      {
        // An exception created but not thrown has no stack trace, so the inner exception's trace
        // is shown instead.
        string strStackTrace = base.StackTrace;
        if (strStackTrace == null || strStackTrace.Length <= 0)
        {
          if (base.InnerException != null)
            strStackTrace = base.InnerException.StackTrace;
        }
        return strStackTrace;
      }
    }
    /// <summary>
    /// Returns where the Exception has taken place.
    /// </summary>
    public override string Source
    {
      get
      {
        // This getter also serves the base Source, so a type name set in the constructor takes
        // precedence over the inner exception's source.
        string strSource = base.Source;
        if (strSource == null || strSource.Length <= 0)
        {
          if (base.InnerException != null)
            strSource = base.InnerException.Source;
        }
        return strSource;
      }
    }
    #endregion // Properties
    #region Methods
    /// <summary>
    /// Returns the ModuleID with a ":" at the end if it is not empty, an empty string otherwise.
    /// </summary>
    protected string GetModuleID()
    {
      // With a module id "SCAN" the message reads "SCAN: text"; an empty or null id adds nothing.
      if (m_strModuleID != null && m_strModuleID.Length > 0)
        return (m_strModuleID + ": ");
      else
        return ("");
    }
    #endregion // Methods 
	}
}
