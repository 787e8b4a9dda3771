using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;


namespace DRAROVIOUpdateManager
{
    /// <summary>
    /// Title      : EventLogger.<br/>
    /// Date       : (26/11/2002)<br/><br/>
    /// </summary>
    /// <remarks>
    /// This class is used to log events (non-exceptions) or exceptions that 
    /// are caught.
    /// </remarks>
    public class EventLogger
    {
        /// <summary>
        /// Destructor.
        /// </summary>
        ~EventLogger()														//dtor
        {
            // The finalizer closes the static writers. Any instance that gets collected therefore
            // ends logging for the whole process, and later writes are dropped until Initialize
            // runs again.
            Close();
        }

		#region enums
        /// <summary>
        /// Categories of messages that can be logged.
        /// </summary>
		public enum EventCategories											//eventcat
        {
            /// <summary>
            /// Values start at 1, so the default value 0 matches no category.
            /// </summary>
            Info = 1,
            FunctionEntry,
            FunctionExit,
            Exception
        }
        #endregion	
		
		#region Data Members
		/// <summary>
        /// StreamWriter used to log events (non-exception event).
        /// </summary>
		static private StreamWriter m_Log = null;						//streamwriter
        /// <summary>
        /// StreamWriter used to log exception events.
        /// </summary>
		static private StreamWriter m_ErrorLog = null;					//streamwriter
        /// <summary>
        /// Name of the log file that contains normal events.
        /// </summary>
		static private string m_LogFileName = null;						//windows path
        /// <summary>
        /// Name of the log file where exception events are logged.
        /// </summary>
		static private string m_ErrorLogFileName = null;				//windows path

		/// <summary>
		/// The on/off switch is read from the Logging section under the parameter named Log. Only
		/// the integer value 1 turns logging on.
		/// </summary>
		static private string m_ConfigSection = "Logging";				//configsection
		static private string m_CfgLogStr = "Log";						//setting for on or off

		/// <summary>
		/// Logging stays off until Initialize turns it on, and the error log opens whatever this
		/// flag says.
		/// </summary>
		static private bool m_LoggingOn = false;						//on/off var
		static private bool m_LogTrace = false;							// Logs trace for Exceptions.
		#endregion

        /// <summary>
        /// Initialize EventLogger all internal variables. Create event and error
        /// logs if they do not exist. Open current event log if it does exist.
        /// </summary>
		static public void Initialize()									//initialize
        {	
			// Get the log file names.
			string strTmp = StringResourceManager.getString("Info.DRAROVIOUpdateManager.LogName");
			// This needs Configuration initialized first. Otherwise the data directory is null and
			// the file lands in the working folder.
			m_LogFileName = Configuration.DRAROVIOUpdateManagerDataDirectory + @"\" + strTmp;
			strTmp = StringResourceManager.getString("Info.DRAROVIOUpdateManager.ErrorLogName");
			m_ErrorLogFileName = Configuration.DRAROVIOUpdateManagerDataDirectory + @"\" + strTmp;
			// Create and open an error log if it doesn't exist.
			if (null == m_ErrorLog)
			{
				// The error log is always appended across sessions and never cleaned up, unlike
				// the event log.
				if (File.Exists(m_ErrorLogFileName))
				{
					m_ErrorLog = File.AppendText(m_ErrorLogFileName);
				}
				else
				{
					m_ErrorLog = File.CreateText(m_ErrorLogFileName);
				}
			}
			if (null == m_ErrorLog)
			{
				strTmp = string.Format(StringResourceManager.getString("Error.EventLogger.CantCreateErrorLog"), m_ErrorLogFileName);
				throw new DRAROVIOUpdateManager_Exception(StringResourceManager.getString("Info.EventLogger.Name"), 1, strTmp );
			}

			// Is logging switched on? Customer might not want to spend disk space or might suspect a security threat.
			string Commandline = System.Environment.CommandLine;
			// Set m_LogTrace flag. If set exception messages will log trace of exception.
			m_LogTrace = true;

			// Check for Command line parameter for logging.
			m_LoggingOn = false;
			// Any command line that contains "-log" as a substring turns logging on, including
			// inside another argument or path.
			if (-1 != Commandline.IndexOf("-log") )
			{
				m_LoggingOn = true;
			}
			else if (1 == Configuration.GetSetting(m_ConfigSection, m_CfgLogStr, 0) ) //find out if the on/off setting is in file
			{
				m_LoggingOn = true;
			}

			// Create/open logfile.
			if (true == m_LoggingOn)
			{
				// Discard old log files if present.
				CleanupOldLogs();

				// CleanupOldLogs has just deleted this file, so this branch normally creates a
				// fresh log for each session.
				if (File.Exists(m_LogFileName))
				{
					m_Log = File.AppendText(m_LogFileName);
				}
				else
				{
					m_Log = File.CreateText(m_LogFileName);
				}
				if (null == m_Log)
				{
					strTmp = string.Format(StringResourceManager.getString("Error.EventLogger.CantCreateLog"), m_LogFileName);
					throw new DRAROVIOUpdateManager_Exception(StringResourceManager.getString("Info.EventLogger.Name"), 2, strTmp);
				}
			}
        }

        /// <summary>
        /// Close all the logs held by EventLog.
        /// </summary>
		static public void Close()										//close files
        {
			// Close the exception log.
			if (null != m_ErrorLog)
			{
				m_ErrorLog.Flush();
				m_ErrorLog.Close();
			}
			// Setting both writers to null lets log calls made after Close return quietly instead
			// of writing to a closed stream.
			m_ErrorLog = null;

			// Close the event log.
			if (null != m_Log)
			{
				m_Log.Flush();
				m_Log.Close();
			}
			m_Log = null;
        }

		/// <summary>
		/// This logs the 'non-exception' messages. This method has been
		/// overloaded to include its requirement.
		/// </summary>
		/// <remarks>
		/// <code>
		///	EventLogger.log("Hello",true) ;  //For forcing logging
		///	EventLogger.log("Hello");		// Obeying logging On or Off cmd line
		/// </code>
		/// </remarks>
        static public void log(String msg, params object[] args)		//log regular message
        {
            // Logging must never throw back into the caller, so every failure here is swallowed.
            try
            {
				bool forceLogging = false;
				if (args.Length > 0)
				{
					try
					{
						// A non-bool first argument makes the cast fail, and the message then
						// falls back to normal logging rules.
						forceLogging = (bool) args[0];
					}
					catch (Exception exc)
					{
						exc.Message.ToString();
					}
				}
			
                // Do not log the message if logging is switched off, unless the caller forces it.
				if (null == m_Log && forceLogging && null != m_ErrorLog)
				{
					m_Log = File.AppendText(m_LogFileName);
				}
				if (null != m_Log)
				{
					if ((true == m_LoggingOn)|| forceLogging  )
					{
						string output = GetAugmentedMessage(EventCategories.Info, msg);
						m_Log.WriteLine(output);
						m_Log.Flush();
					}
				}
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

        /// <summary>
        /// This logs exception messages. This method has been
        /// overloaded. 
        /// </summary>
		static public void logException(String msg)							//log exception message
        {
            try
            {
                // Exceptions always reach the error log, and they are copied to the event log only
                // when that log is open.
                if (null != m_ErrorLog || null != m_Log)
                {
                    string output = GetAugmentedMessage(EventCategories.Exception, msg);
                    // Log to error log.
					if (null != m_ErrorLog)
					{
						m_ErrorLog.WriteLine(output);
						m_ErrorLog.Flush();
					}
                    // Coditionally log to event log.
					if (null != m_Log)
					{
						m_Log.WriteLine(output);
						m_Log.Flush();
					}
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

        /// <summary>
        /// Logs exception related messages. This method has been
        /// overloaded. The message passed in will be the exception's message.
        /// </summary>
		static public void logException(Exception exc)						//log exception message
        {
            try
            {
                if (null != m_ErrorLog || null != m_Log)
                {
                    string output = GetAugmentedMessage(EventCategories.Exception, exc);
                    // Log to error log.
					if (null != m_ErrorLog)
					{
						m_ErrorLog.WriteLine(output);
						m_ErrorLog.Flush();
					}
                    // Coditionally log to event log.
					if (null != m_Log)
					{
						m_Log.WriteLine(output);
						m_Log.Flush();
					}
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }


		/// <summary>	In function and out function log. </summary>
		static public void logFunctionEntry(String obj, String func,		//in function log
			params object[] args)
        {
            try
            {
                if (null != m_Log && (true == m_LoggingOn))
                {
					string namevalue = "Function Entry::" + "Object:" +
						obj + ", Func:" + func;

					string output = GetAugmentedMessage(EventCategories.FunctionEntry,
						obj, func,  args);
					m_Log.WriteLine(output);
					m_Log.Flush();
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

		// logFunctionEntry
		static public void logFunctionEntry(string msg)					//in function log
        {
            try
            {
                if (null != m_Log && (true == m_LoggingOn))
                {
					string namevalue = "Log::FunctionEntry::" + msg;

					m_Log.WriteLine(namevalue);
					m_Log.Flush();
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }
		
		static public void logFunctionExit(String obj, String func)		//out function log		
        {
            try
            {
                if (null != m_Log && (true == m_LoggingOn))
                {
					string namevalue = "Function Exit::" + "Object:" +
						obj + ", Func:" + func;

					string output = GetAugmentedMessage(EventCategories.FunctionExit,
						obj, func);
					m_Log.WriteLine(output);
					m_Log.Flush();
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }

		static public void logFunctionExit(String msg)					//out function log				
        {
            try
            {
                if (null != m_Log && (true == m_LoggingOn))
                {
					string namevalue = "Log::FunctionExit::" + msg;
					m_Log.WriteLine(namevalue);
					m_Log.Flush();
                }
            }
            catch (Exception e)
            {
                e.Message.ToString();
            }
        }


		/// <summary>
		/// This method is used to build augmented messages.
		/// </summary>
		/// <param name="type">
		///	type = Info | FunctionEntry | FunctionExit | Exception
		/// </param>
		static private string GetAugmentedMessage(EventCategories type, string msg)			//get augment msg @ raw msg						
		{
			string outmsg = DateTime.Today.ToShortDateString() + " " +
				DateTime.Now.ToShortTimeString() + " ";

			if (type == EventCategories.Info)
			{
				outmsg += "Info: ";
			}
			else if (type == EventCategories.Exception)
			{
				outmsg += "Exception: ";
			}
			outmsg += msg;
			return outmsg;
		}

		/// <summary>
		/// This method is used to build augmented messages.
		/// </summary>
		/// <param name="type">
		///	type = Info | FunctionEntry | FunctionExit | Exception
		/// </param>
		static private string GetAugmentedMessage(EventCategories type, Exception exc) //get augment msg@ exception msg
		{
			string outmsg = DateTime.Today.ToShortDateString() + " " +
				DateTime.Now.ToShortTimeString() + " ";

			if (type == EventCategories.Info)
			{
				outmsg += "Info: ";
			}
			else if (type == EventCategories.Exception)
			{
				outmsg += "Exception: ";
			}
			// Initialize always sets m_LogTrace, so in practice the full exception text with its
			// stack trace is written.
			if (m_LogTrace)
			{
				// ToString includes inner exceptions and the stack trace, so one logged exception
				// can span many lines.
				outmsg += exc.ToString();
			}
			else
			{
				outmsg += exc.Message +
					"Source: " + exc.Source;
			}
			return outmsg;
		}

		/// <summary>
		/// This method is used to build augmented messages.
		/// </summary>
		/// <param name="type">
		///	type = Info | FunctionEntry | FunctionExit | Exception
		/// </param>
		static private string GetAugmentedMessage(EventCategories type, string obj,//get augment msg for func
			string function, params object[] args)
		{
			// The date comes from Today and the time from Now. A call right at midnight can pair
			// the previous day with 00:00.
			string outmsg = DateTime.Today.ToShortDateString() + " " +
				DateTime.Now.ToShortTimeString() + " ";

			if (type == EventCategories.FunctionEntry)
			{
				outmsg += "Entry: ";
			}
			else if (type == EventCategories.FunctionExit)
			{
				outmsg += "Exit: ";
			}
			if (null != obj)
			{
				outmsg += "Object: " + obj;
			}
			if (null != function)
			{
				outmsg += "Func: " + function;
			}
			// A null element in args throws here, and the caller's catch then drops the whole
			// entry.
			if (null != args)
			{
				outmsg += "Args: ";
				for (int i=0; i<args.Length; i++)
				{
					if (i > 0)
					{
						outmsg += ", ";
					}
					outmsg += args[i].ToString();
				}
			}
			return outmsg;
		}


		/// <summary> Kill the old log. Called at app start.</summary>
		static private void CleanupOldLogs()								//del prev session log
		{
			// This runs only when logging is on, so a log from an earlier session survives while
			// logging is off.
			if (File.Exists(m_LogFileName))
			{
				File.Delete(m_LogFileName);
			}
		}
    }
} 
