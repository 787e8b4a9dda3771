/*
 * Writes timestamped text lines to two files in the DRAROVIO data directory, using static state
 * shared by the whole process. Initialize must run first. It always opens the error log, appending
 * across runs. It opens the main log only when "-log" is on the command line or the Logging/Log
 * setting is 1, and deletes any earlier main log first. Exceptions go to both open logs, while
 * info and function entry/exit lines go only to the main log. Each write flushes at once, and the
 * write methods swallow any exception they hit; Close flushes and releases both writers.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace VRSUI
{
    public class EventLogger
    {
        /// <summary>
        /// Categories only pick the label text in GetAugmentedMessage. Numbering starts at 1, so
        /// FunctionEntry, FunctionExit and Exception are 2, 3 and 4.
        /// </summary>
        public enum EventCategories
        {
            Info = 1,
            FunctionEntry,
            FunctionExit,
            Exception,
        }
        /// <summary>
        /// Null until Initialize opens it and again after Close. Every write checks for null, so
        /// calls made before Initialize or after Close are dropped without error.
        /// </summary>
        private static StreamWriter m_Log = null;
        private static StreamWriter m_ErrorLog = null;
        private static string m_LogFileName = null;
        private static string m_ErrorLogFileName = null;
        private static string m_ConfigSection = "Logging";
        private static string m_CfgLogStr = "Log";
        /// <summary>
        /// Decided once in Initialize; while it is false, m_Log is never opened.
        /// </summary>
        private static bool m_LoggingOn = false;
        /// <summary>
        /// Initialize sets this true, which makes exception lines carry the full ToString() text.
        /// </summary>
        private static bool m_LogTrace = false;

        public EventLogger()
        {
        }

        /// <summary>
        /// The writers are static, so finalizing any EventLogger instance closes them for the whole
        /// process. Later writes are dropped until Initialize runs again.
        /// </summary>
        ~EventLogger()
        {
            EventLogger.Close();
        }

        /// <summary>
        /// Throws VRSUI_Exception with code 1 or 2 when a writer ends up null. Exceptions raised
        /// inside File.AppendText, File.CreateText or File.Delete propagate unchanged. An error log
        /// that is already open is kept.
        /// </summary>
        public static void Initialize()
        {

            string strLogFileName = StringResourceManager.getString("Info.VRSUI.LogName");
            m_LogFileName = Configuration.DRAROVIODataDirectory + "\\" + strLogFileName;

            string strErrorLogFileName = StringResourceManager.getString("Info.VRSUI.ErrorLogName");
            m_ErrorLogFileName = Configuration.DRAROVIODataDirectory + "\\" + strErrorLogFileName;

            // Opened regardless of the logging switch, so exceptions are recorded even when normal
            // logging is off.
            if (m_ErrorLog == null)
            {
                if (File.Exists(m_ErrorLogFileName))
                {
                    m_ErrorLog = File.AppendText(m_ErrorLogFileName);
                }
                else
                {
                    m_ErrorLog = File.CreateText(m_ErrorLogFileName);
                }
            }

            if (m_ErrorLog == null)
            {
                string error = String.Format(StringResourceManager.getString("Error.EventLogger.CantCreateErrorLog"), m_ErrorLogFileName);
                throw new VRSUI_Exception(StringResourceManager.getString("Info.EventLogger.Name"), 1, error);
            }

            string cmdLine = System.Environment.CommandLine;
            m_LogTrace = true;

            m_LoggingOn = false;

            // Matches "-log" anywhere in the raw command line, including inside a longer argument
            // such as "-logfile". The configuration setting is read only when that text is absent.
            if (cmdLine.IndexOf("-log") != -1)
            {
                m_LoggingOn = true;
            }
            else if (Configuration.GetSetting(m_ConfigSection, m_CfgLogStr, (int)Configuration.CodeGenTypes.kBool) == 1)
            {
                m_LoggingOn = true;
            }

            if (m_LoggingOn)
            {
                // Cleanup Old Logs
                EventLogger.CleanupOldLogs();

                // Create new logs
                if (File.Exists(m_LogFileName))
                {
                    m_Log = File.AppendText(m_LogFileName);
                }
                else
                {
                    // CleanupOldLogs has just deleted the file, so this branch runs and each
                    // session with logging on starts an empty main log.
                    m_Log = File.CreateText(m_LogFileName);
                }
                if (m_Log == null)
                {
                    string error = String.Format(StringResourceManager.getString("Error.EventLogger.CantCreateLog"), m_LogFileName);
                    throw new VRSUI_Exception(StringResourceManager.getString("Info.EventLogger.Name"), 2, error);
                }
            }
        }

        /// <summary>
        /// Flushes each writer before closing it and nulls both fields. A second call therefore
        /// does nothing, and later writes are dropped.
        /// </summary>
        public static void Close()
        {
            if (m_ErrorLog != null)
            {
                m_ErrorLog.Flush();
                m_ErrorLog.Close();
            }
            m_ErrorLog = null;
            if (m_Log != null)
            {
                m_Log.Flush();
                m_Log.Close();
            }
            m_Log = null;
        }

        /// <summary>
        /// Writes only to the main log, tagged Info. If the first extra argument is a bool, it is
        /// the force flag. Passing a null array makes args.Length throw; the outer catch swallows
        /// that, and nothing is written.
        /// </summary>
        public static void log(string msg, params object[] args)
        {
            try
            {
                    bool force = false;
                    if (args.Length > 0)
                    {
                        try
                        {
                            // Example: log("ready", true) sets force. log("ready", 5) throws
                            // InvalidCastException here, which is caught and leaves force false,
                            // so the line is written only if logging is on.
                            force = (bool)args[0];
                        }
                        catch (System.Exception e)
                        {
                            System.String strMsg = e.Message;
                            strMsg = strMsg + " "; // To get rid of err msg when build
                        }
                    }

                    if (m_Log != null)
                    {
                        if (m_LoggingOn || force)
                        {
                            string newMsg = GetAugmentedMessage(EventCategories.Info, msg);
                            m_Log.WriteLine(newMsg);
                            m_Log.Flush();
                        }
                    }
            }
            catch (System.Exception e)
            {
                System.String strMsg = e.Message;
                strMsg = strMsg + " "; // To get rid of err msg when build
            }

        }

        /// <summary>
        /// Writes the same line to each log that is open. The error log is open even with logging
        /// off, so exceptions are still kept.
        /// </summary>
        public static void logException(string msg)
        {
            try
            {
                if ((m_ErrorLog != null) || (m_Log != null))
                {

                    string rmsg = GetAugmentedMessage(EventCategories.Exception, msg);
                    if (m_ErrorLog != null)
                    {
                        m_ErrorLog.WriteLine(rmsg);
                        m_ErrorLog.Flush();
                    }
                    if (m_Log != null)
                    {
                        m_Log.WriteLine(rmsg);
                        m_Log.Flush();
                    }

                }
            }
            catch (System.Exception e)
            {
                System.String strMsg = e.Message;
                strMsg = strMsg + " "; // To get rid of err msg when build
            }
        }

        public static void logException(System.Exception exc)
        {
            try
            {
                if ((m_ErrorLog != null) || (m_Log != null))
                {

                    // With m_LogTrace true, as it is after Initialize, the line holds
                    // exc.ToString(): type, message and stack trace. Otherwise it holds only
                    // Message followed by Source.
                    string rmsg = GetAugmentedMessage(EventCategories.Exception, exc);
                    if (m_ErrorLog != null)
                    {
                        m_ErrorLog.WriteLine(rmsg);
                        m_ErrorLog.Flush();
                    }
                    if (m_Log != null)
                    {
                        m_Log.WriteLine(rmsg);
                        m_Log.Flush();
                    }

                }
            }
            catch (System.Exception e)
            {
                System.String strMsg = e.Message;
                strMsg = strMsg + " "; // To get rid of err msg when build
            }
        }

        /// <summary>
        /// Example: obj "MainForm", func "Load" and args (3, true) give "&lt;date&gt; &lt;time&gt;
        /// Entry: Object: MainFormFunc: LoadArgs: 3, True", because the parts are joined without
        /// separators. A null element in args makes ToString throw, and that line is skipped.
        /// </summary>
        public static void logFunctionEntry(string obj, string func, params object[] args)
        {
            try
            {
                if (m_Log != null && m_LoggingOn)
                {
					string msg = "Function Entry::Object:"+obj+", Func:"+func;
                    string rmsg = GetAugmentedMessage(EventCategories.FunctionEntry, obj, func, args);
                    m_Log.WriteLine(rmsg);
                    m_Log.Flush();
                }
            }
            catch (System.Exception e)
            {
                System.String strMsg = e.Message;
                strMsg = strMsg + " "; // To get rid of err msg when build
            }
        }

        /// <summary>
        /// Unlike the other overload, this writes no timestamp, only a fixed prefix followed by
        /// msg.
        /// </summary>
        public static void logFunctionEntry(string msg)
        {
            try
            {
                if (m_Log != null && m_LoggingOn)
                {
                    string rmsg = "Log::FunctionEntry::"+msg;
                    m_Log.WriteLine(rmsg);
                    m_Log.Flush();
                }
            }
            catch (System.Exception e)
            {
                System.String strMsg = e.Message;
                strMsg = strMsg + " "; // To get rid of err msg when build
            }
        }

        public static void logFunctionExit(string obj, string func)
        {
            try
            {
                if (m_Log != null && m_LoggingOn)
                {
                    string rmsg = "Function Exit::Object:"+obj+", Func:"+func;
					// Passing an empty array rather than null still appends "Args: " with nothing
					// after it.
					string augmmsg = GetAugmentedMessage(EventCategories.FunctionExit, obj, func, new object[0]);
                    m_Log.WriteLine(augmmsg);
                    m_Log.Flush();
                }
            }
            catch (System.Exception e)
            {
                System.String strMsg = e.Message;
                strMsg = strMsg + " "; // To get rid of err msg when build
            }
        }

        public static void logFunctionExit(string msg)
        {
            try
            {
                if (m_Log != null && m_LoggingOn)
                {
                    string rmsg = "Log::FunctionExit::"+msg;
                    m_Log.WriteLine(rmsg);
                    m_Log.Flush();
                }
            }
            catch (System.Exception e)
            {
                System.String strMsg = e.Message;
                strMsg = strMsg + " "; // To get rid of err msg when build
            }
        }

        /// <summary>
        /// The date comes from DateTime.Today and the time from DateTime.Now, both in the current
        /// culture's short patterns, so the layout depends on machine settings. Only Info and
        /// Exception get a label; other categories get none.
        /// </summary>
        private static string GetAugmentedMessage(EventCategories type, string msg)
        {
            string rmsg = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " ";
            if (type == EventCategories.Info)
            {
                rmsg += "Info: ";
            }
            else if (type == EventCategories.Exception)
            {
                rmsg += "Exception: ";
            }
            rmsg += msg;
            return rmsg;
        }

        private static string GetAugmentedMessage(EventCategories type, System.Exception exc)
        {
            string rmsg = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " ";
            if (type == EventCategories.Info)
            {
                rmsg += "Info: ";
            }
            else if (type == EventCategories.Exception)
            {
                rmsg += "Exception: ";
            }
            if (m_LogTrace)
            {
                rmsg += exc.ToString();
            }
            else
            {
                rmsg = rmsg + exc.Message + "Source: " + exc.Source;
            }
            return rmsg;
        }

        /// <summary>
        /// Only FunctionEntry and FunctionExit get a label. Each of obj, function and args is left
        /// out when it is null.
        /// </summary>
        private static string GetAugmentedMessage(EventCategories type, string obj, string function, params object[] args)
        {
            string rmsg = DateTime.Today.ToShortDateString() + " " + DateTime.Now.ToShortTimeString() + " ";
            if (type == EventCategories.FunctionEntry)
            {
                rmsg += "Entry: ";
            }
            else if (type == EventCategories.FunctionExit)
            {
                rmsg += "Exit: ";
            }
            if (obj != null)
            {
                rmsg += "Object: " + obj;
            }
            if (function != null)
            {
                rmsg += "Func: " + function;
            }
            if (args != null)
            {
                rmsg += "Args: ";
                for (int i = 0; i < args.Length; i++)
                {
                    if (i > 0)
                    {
                        rmsg += ", ";
                    }
                    rmsg += args[i].ToString();
                }
            }
            return rmsg;
        }

        /// <summary>
        /// Deletes only the main log; the error log keeps growing across runs.
        /// </summary>
        private static void CleanupOldLogs()
        {
            if (File.Exists(m_LogFileName))
            {
                File.Delete(m_LogFileName);
            }
        }

    }


}
