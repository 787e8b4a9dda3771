/*
 * Writes timestamped lines to an error log that is always opened, and to an event log that is
 * opened only when logging is switched on at start-up, in the folder Configuration creates. The
 * static constructor runs Initialize once, which fixes both paths and settings. After that, each
 * public method formats a line with one of the GetAugmentedMessage overloads and writes and
 * flushes it immediately, catching every exception so a logging failure never reaches the caller.
 * DrarovioViewerException carries a module ID, an error number and optional format arguments that
 * its Message override applies, and it serializes these fields alongside the base exception data.
 */
using System;
using System.Text;
using System.IO;
using System.Security;
using System.Reflection;
using System.Runtime.Serialization;
using Drarovio.ScanApp.Utility.Properties;

namespace Drarovio.ScanApp.Utility
{
	public static class EventLogger
	{
		public enum EventCategories 
		{
			/** Informational or Information Event Category. This enum is for informational log dumps.*/
			Info = 1,
			/** FunctionEntry Event Category.  This enum is for function entry log dumps.*/
			FunctionEntry = 2,
			/** FunctionExit Event Category.  This enum is for function exit log dumps.*/
			FunctionExit = 3,
			/** Exception Event Category.  This enum is for exception log dumps.*/
			Exception = 4,
		}

		static EventLogger()
		{
			Initialize();
		}

		/// <summary>
		/// The static constructor does not run again, so once both writers are null every later
		/// logging call in the process does nothing.
		/// </summary>
		public static void Close()
		{
			if(m_ErrorLog != null)
			{
				m_ErrorLog.Flush();
				m_ErrorLog.Close();
			}
			m_ErrorLog = null;
			
			if( m_Log != null)
			{
				m_Log.Flush();
				m_Log.Close();
			}
			m_Log = null;
		}
		
		public static void log(string msg, params object[] args)
		{
			try
			{
				bool bDump = false;
				// A first argument that is not a boxed bool makes the cast throw; the inner catch
				// keeps bDump false and the message is still handled. A null args array throws at
				// Length and the outer catch drops the message.
				if(args.Length > 0)
				{
					try
					{
						bDump = (bool)args[0];
					}
					catch(Exception ex)
					{
						string strException = ex.Message;
					}
				}
                if( m_Log != null)
				{
					if(m_LoggingOn || bDump)
					{
						string augmentedMsg = GetAugmentedMessage(EventCategories.Info, msg);
						m_Log.WriteLine(augmentedMsg);
						m_Log.Flush();
					}
				}
			}
			catch(Exception ex)
			{
				string strException = ex.Message;
			}
		}

		/// <summary>
		/// The error log gets every exception line; the event log gets a copy only if it was opened
		/// at start-up.
		/// </summary>
		public static void logException(string msg)
		{
			try
			{			
                if( (m_ErrorLog != null) || (m_Log != null) )
				{
					// Built once so both files receive exactly the same timestamp and text.
					string augmentedMsg = GetAugmentedMessage(EventCategories.Exception, msg);
					if(m_ErrorLog != null)
					{
						m_ErrorLog.WriteLine(augmentedMsg);
						m_ErrorLog.Flush();
					}

					if(m_Log != null)
					{
						m_Log.WriteLine(augmentedMsg);
						m_Log.Flush();
					}
				}
			}
			catch(Exception ex)
			{
				string strException = ex.Message;
			}
		}

		public static void logException(Exception exc)
		{
			try
			{			
				if( (m_ErrorLog != null) || (m_Log != null) )
				{
					// With m_LogTrace set in Initialize, this includes the full ToString of the
					// exception, with its stack trace and inner exceptions.
					string augmentedMsg = GetAugmentedMessage(EventCategories.Exception, exc);
                    if (m_ErrorLog != null)
					{
						m_ErrorLog.WriteLine(augmentedMsg);
						m_ErrorLog.Flush();
					}
					
					if(m_Log != null)
					{
						m_Log.WriteLine(augmentedMsg);
						m_Log.Flush();
					}
				}
			}
			catch(Exception ex)
			{
				string strException = ex.Message;
			}
		}

		/// <summary>
		/// A null element in args makes ToString throw inside GetAugmentedMessage, and the whole
		/// line is dropped by the catch.
		/// </summary>
		public static void logFunctionEntry(string obj, string func, params object[] args)
		{
			try
			{			
				if( m_Log != null && m_LoggingOn)
				{
                    
					string tempStr = "Function Entry::Object:" + obj + ", Func:" + func;

					string augmentedMsg = GetAugmentedMessage(EventCategories.FunctionEntry, obj, func, args);
					
					m_Log.WriteLine(augmentedMsg);
					m_Log.Flush();
				}
			}
			catch(Exception ex)
			{
				string strException = ex.Message;
			}
		}

		/// <summary>
		/// Unlike the overload above, this writes the message with a fixed prefix and no timestamp.
		/// </summary>
		public static void logFunctionEntry(string msg)
		{
			try
			{			
				if( m_Log != null && m_LoggingOn)
				{
					string augmentedMsg = "Log::FunctionEntry::" + msg;
					m_Log.WriteLine(augmentedMsg);
					m_Log.Flush();
				}
			}
			catch(Exception ex)
			{
				string strException = ex.Message;
			}
		}
		public static void logFunctionExit(string obj, string func)
		{
			try
			{			
				if( m_Log != null && m_LoggingOn)
				{			
					string tempStr = "Function Exit::Object:" + obj + ", Func:" + func;					

					// An empty array still produces the "Args: " label, followed by nothing.
					string augmentedMsg = GetAugmentedMessage(EventCategories.FunctionExit, obj, func, new object[]{});
					
					m_Log.WriteLine(augmentedMsg);
					m_Log.Flush();
				}
			}
			catch(Exception ex)
			{
				string strException = ex.Message;
			}
		}

		public static void logFunctionExit(string msg)
		{
			try
			{			
				if( m_Log != null && m_LoggingOn)
				{			
					string augmentedMsg = "Log::FunctionExit::" + msg;
					m_Log.WriteLine(augmentedMsg);
					m_Log.Flush();
				}
			}
			catch(Exception ex)
			{
				string strException = ex.Message;
			}
		}

		/// <summary>
		/// Log paths come from Configuration.DRAROVIODataDirectory, so the configuration static
		/// constructor runs first and creates the data folder.
		/// </summary>
		private static void Initialize()
		{
			string sCreateError;
			m_LogFileName			= Configuration.DRAROVIODataDirectory + "\\" + Properties.Resources.DRAROVIOScanAppEventLog;
			m_ErrorLogFileName		= Configuration.DRAROVIODataDirectory + "\\" + Properties.Resources.DRAROVIOScanAppErrorLog;

			if(m_ErrorLog == null)
			{
				// The error log is appended to across runs, unlike the event log, which
				// CleanupOldLogs deletes before it is opened.
				m_ErrorLog				= (File.Exists(m_ErrorLogFileName))?(File.AppendText(m_ErrorLogFileName)):(File.CreateText(m_ErrorLogFileName));
			}
			
			if(m_ErrorLog == null)
			{
				sCreateError = string.Format(Properties.Resources.CantCreateErrorLog, m_ErrorLogFileName);
				throw new DrarovioViewerException( Properties.Resources.EventLoggerName, 1, sCreateError );
			}

			// Command line overrides to force log
			string cmd = Environment.CommandLine;

			m_LogTrace = true;
			
			m_LoggingOn = false;
			// Any command line containing the text "-log" anywhere, such as inside a longer option
			// or a path, turns logging on.
			if(cmd.IndexOf("-log") != -1)
			{
				m_LoggingOn = true;
			}
			else
			{
				// If the setting is missing, GetSetting logs that through log() while m_Log is
				// still null, so nothing is written. A value other than 1, or text that fails to
				// parse and falls back to the default 0, leaves logging off.
				m_LoggingOn = Configuration.GetSetting( m_ConfigSection, m_CfgLogStr, 0) == 1 ;
			}

			if(m_LoggingOn)
			{
				// Before opening the log, delete the previous log
				CleanupOldLogs();

				// Because CleanupOldLogs has just deleted the file, this normally creates a fresh
				// event log, so each logging run starts with an empty file.
				m_Log			= (File.Exists(m_LogFileName))?(File.AppendText(m_LogFileName)):(File.CreateText(m_LogFileName));
								
				if(m_Log == null)
				{
					sCreateError = string.Format(Properties.Resources.CantCreateLog, m_LogFileName);
					throw new DrarovioViewerException( Properties.Resources.EventLoggerName, 2, sCreateError );
				}
			}
		}

		private static string GetAugmentedMessage(EventCategories type, string msg)
		{
			// Add date and time
			string log;
			// The date comes from Today and the time from Now, both in the current culture's short
			// formats, so the layout follows the machine's regional settings.
			DateTime date = System.DateTime.Today;
			log = date.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString() + " ";
			
			// Categories other than Info and Exception get no label, only the timestamp.
			if(type == EventCategories.Info)
			{
				log += "Info: ";
			}
			else if(type == EventCategories.Exception)
			{
				log += "Exception: ";
			}

			log += msg;
			return log;
		}

		private static string GetAugmentedMessage(EventCategories type, Exception exc)
		{
			string log;
			DateTime date = System.DateTime.Today;
			log = date.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString() + " ";
			
			if(type == EventCategories.Info)
			{
				log += "Info: ";
			}
			else if(type == EventCategories.Exception)
			{
				log += "Exception: ";
			}

			if(m_LogTrace)
			{
				log += exc.ToString();
			}
			else
			{
				log += exc.Message + "Source: " + exc.Source;
			}
			return log;
		}

		/// <summary>
		/// The parts are appended without separators. For example, obj "Scanner", func "Start" and
		/// args {1, "a"} give "Entry: Object: ScannerFunc: StartArgs: 1, a" after the timestamp.
		/// </summary>
		private static string GetAugmentedMessage(EventCategories type, string obj, string function, params object[] args)
		{
			// Add date and time
			string log;
			DateTime date = System.DateTime.Today;
			log = date.ToShortDateString() + " " + System.DateTime.Now.ToShortTimeString() + " ";
			
			if(type == EventCategories.FunctionEntry)
			{
				log += "Entry: ";
			}
			else if(type == EventCategories.FunctionExit)
			{
				log += "Exit: ";
			}

			if(obj != null)
			{
				log += "Object: " + obj;
			}

			if(function != null)
			{
				log += "Func: " + function;
			}

			if(args != null)
			{
				log += "Args: ";
				int argCount;
				for(argCount = 0; argCount < args.Length; argCount++)
				{
					if(argCount > 0)
					{
						log += ", ";
					}
					log += args[argCount].ToString();
				}
			}
			return log;
		}

		// Private functions ------------------
		private static void CleanupOldLogs()
		{
			// FileDelete checks that the file exists first, so a missing event log is not an
			// error.
			FileSystem.FileDelete( m_LogFileName );
		}
		
		/// <summary>
		/// Stays null unless logging was on during Initialize, and each writer method checks it
		/// before use.
		/// </summary>
		private static StreamWriter m_Log = null;
		private static StreamWriter m_ErrorLog = null;
		private static string m_LogFileName = null;
		private static string m_ErrorLogFileName = null;
		/// <summary>
		/// The section and parameter name that Initialize reads when "-log" is absent.
		/// </summary>
		private static string m_ConfigSection			= "Logging";
		private static string m_CfgLogStr				= "Log";
		private static bool m_LoggingOn					= false;
		private static bool m_LogTrace					= false;
	}

	[Serializable()]
	public class DrarovioViewerException : Exception, ISerializable
	{
		protected internal int m_nError;
		protected internal int m_nLineNumber;
		protected internal object[] m_oaMessageArguments;
		protected string m_strModuleID = "";

		/// <summary>
		/// Copies the module ID and error number and keeps the original as the inner exception. It
		/// passes no arguments, so any format placeholders in the unformatted message stay literal
		/// in the copy's Message.
		/// </summary>
		public DrarovioViewerException(DrarovioViewerException oKfxExc) : this(oKfxExc.MessageUnformatted, null, oKfxExc)
		{
		}

		public DrarovioViewerException(string strMessage, object[] oArgArray, DrarovioViewerException oKfxExc) : this(oKfxExc.ModuleID, oKfxExc.Error, strMessage, oArgArray, oKfxExc)
		{
		}


		public DrarovioViewerException(string strModuleID, int nError, string strMessage, object[] oArgArray, System.Exception oExc) : base(strMessage, oExc)
		{
			m_strModuleID = strModuleID;
			m_nError		= nError;
			m_oaMessageArguments = oArgArray;
		}

		public DrarovioViewerException(string strModuleID, int nError, string strMessage, System.Exception oExc) : base(strMessage, oExc)
		{
			m_strModuleID = strModuleID;
			m_nError		= nError;
		}

		/// <summary>
		/// The error number is parsed from the message text. For example, "DRAROVIO-1234: scan
		/// failed" leaves "1234: scan failed" after the 9-character marker, and the split at the
		/// first space, ']', ':' or tab gives "1234", so m_nError becomes 1234.
		/// </summary>
		public DrarovioViewerException(string strModuleID, string strMessage, System.Exception oExc) : base(strMessage, oExc)
		{
			m_strModuleID = strModuleID;
			// Attempt to extract a DRAROVIO- error number out of the message
			int nStart	= strMessage.IndexOf("DRAROVIO-");
			// Requires at least one character after the marker, otherwise m_nError stays 0.
			if (nStart >= 0 && nStart+9 < strMessage.Length)
			{
				try
				{
					string strErrNum	= strMessage.Substring(nStart+9);
					string[] saSplit	= strErrNum.Split(new char[]{' ', ']', ':', '\t'}, 2);
					if (saSplit.Length > 0)
						m_nError	= Int32.Parse( saSplit[0] );
				}
				catch
				{
					// Any text after "DRAROVIO-" that is not an integer leaves the error number at
					// zero.
					m_nError	=0;
				}
			}
		}

		public DrarovioViewerException(string strModuleID, object oSource, int nError, string strMessage, object[] oArgArray, System.Exception oExc) : base(strMessage, oExc)
		{
			m_strModuleID = strModuleID;
			m_nError		= nError;
			m_oaMessageArguments = oArgArray;
		}

		/// <summary>
		/// With five arguments this resolves to the (strModuleID, oSource, nError, strMessage,
		/// oArgArray) constructor, with no source and no arguments.
		/// </summary>
		public DrarovioViewerException(string strModuleID, int nError, string strMessage) : this(strModuleID, null, nError, strMessage, null)
		{
		}

		/// <summary>
		/// Resolves to the message-parsing constructor, so a "DRAROVIO-" number in the text still
		/// sets Error.
		/// </summary>
		public DrarovioViewerException(string strModuleID, string strMessage) : this(strModuleID, strMessage, null)
		{
		}

		public DrarovioViewerException(string strModuleID, object oSource, int nError, string strMessage) : this(strModuleID, oSource, nError, strMessage, null)
		{
		}

		public DrarovioViewerException(string strModuleID, int nError, string strMessage, object[] oArgArray) : this(strModuleID, null, nError, strMessage, oArgArray)
		{
		}

		public DrarovioViewerException(string strModuleID, object oSource, int nError, string strMessage, object[] oArgArray) : base(strMessage)
		{
			if (oSource != null)
				Source	= oSource.GetType().FullName;
			m_strModuleID = strModuleID;
			m_nError		= nError;
			m_oaMessageArguments = oArgArray;
		}

		/// <summary>
		/// Constructor that wraps another DrarovioViewerException for use in reporting new
		/// errors without preserving the source information from the original exception exactly.
		/// </summary>
		/// <param name="strMessage">New exception message.</param>
		/// <param name="oExc">The inner exception instance.</param>
		public DrarovioViewerException(string strMessage, DrarovioViewerException oExc) : this("", strMessage, oExc)
		{
		}

		/// <summary>
		/// Constructor that wraps an exception for use in reporting new
		/// errors without preserving the source information from the original exception exactly.
		/// </summary>
		/// <param name="strMessage">New exception message.</param>
		/// <param name="oExc">The inner exception instance.</param>
		public DrarovioViewerException(string strMessage, System.Exception oExc) : this("", strMessage, oExc)
		{
		}

		/// <summary>
		/// Constructor that accepts just a simple message without any other information.
		/// </summary>
		/// <param name="strMessage">New exception message.</param>
		public DrarovioViewerException(string strMessage) : this("", strMessage, null)
		{
		}

		/// <summary>
		/// The names read here must match those written in GetObjectData, or deserialization
		/// throws.
		/// </summary>
		protected DrarovioViewerException(SerializationInfo oInfo, StreamingContext oContext) : base(oInfo, oContext) 
		{
			m_strModuleID	= oInfo.GetString("m_strModuleID");
			m_nError				= oInfo.GetInt32("m_nError");
			m_nLineNumber		= oInfo.GetInt32("m_nLineNumber");
			m_oaMessageArguments = (object[]) oInfo.GetValue("m_oaMessageArguments", typeof(object[]));
		}

		public override void GetObjectData(SerializationInfo oInfo, StreamingContext oContext)
		{
			base.GetObjectData(oInfo, oContext);
			oInfo.AddValue("m_strModuleID", m_strModuleID);
			oInfo.AddValue("m_nError", m_nError);
			oInfo.AddValue("m_nLineNumber", m_nLineNumber);
			oInfo.AddValue("m_oaMessageArguments", m_oaMessageArguments, typeof(object[]));
		}

		public int Error
		{
			get
			{
				return m_nError;
			}
		}

		public string ModuleID
		{
			get
			{
				return m_strModuleID;
			}
		}

		/// <summary>
		/// The raw base message, without the module prefix and without applying the format
		/// arguments.
		/// </summary>
		public string MessageUnformatted
		{
			get
			{
				return base.Message;
			}
		}

		/// <summary>
		/// For example, Error 7, module "Scan" and message "Failed" give "[7] Scan: Failed".
		/// </summary>
		public string MessageWithNumber
		{
			get
			{
				return "[" + Error + "] " + Message;
			}
		}

		/// <summary>
		/// Gets the MessageArguments.
		/// </summary>
		public object[] MessageArguments
		{
			get
			{
				return m_oaMessageArguments;
			}
		}

		/// <summary>
		/// Falls back to the inner exception's TargetSite, only one level deep.
		/// </summary>
		public virtual System.Reflection.MethodBase TargetSiteInternal
		{
			get
			{
				System.Reflection.MethodBase oMethodBase = base.TargetSite;
				if (oMethodBase == null && InnerException != null)
					oMethodBase = InnerException.TargetSite;
				return oMethodBase;
			}
		}

		/// <summary>
		/// The module prefix is added before formatting. For example, module "Scan", text "File {0}
		/// missing" and args {"a.tif"} give "Scan: File a.tif missing". A placeholder index beyond
		/// the arguments throws FormatException.
		/// </summary>
		public override string Message
		{
			get
			{
				
				if (m_oaMessageArguments == null)
					return GetModuleID() + base.Message;
				return new System.Text.StringBuilder().AppendFormat(GetModuleID() + base.Message, m_oaMessageArguments).ToString();
			}
		}

		public override string StackTrace
		{
			get
			{
				string strResult = base.StackTrace;
				// As with TargetSiteInternal, only the immediate inner exception is consulted.
				if (string.IsNullOrEmpty(strResult))
					if (InnerException != null)
						strResult = InnerException.StackTrace;
				return strResult;
			}
		}

		public override string Source
		{
			get
			{
				string strSource = base.Source;
				if (string.IsNullOrEmpty(strSource))
					if (this.InnerException != null)
						strSource = InnerException.Source;
				return strSource;
			}
		}

		/// <summary>
		/// An empty or null module ID adds no prefix at all, rather than a bare ": ".
		/// </summary>
		protected string GetModuleID()
		{
			if (m_strModuleID != null && m_strModuleID.Length > 0)
				return m_strModuleID + ": ";
			return "";
		}

	}
}
