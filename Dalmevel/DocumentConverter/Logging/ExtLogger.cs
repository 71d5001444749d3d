using System;
using System.Diagnostics;
using System.IO;
using System.Security;
using System.Threading;

using Microsoft.Win32;
using LogMode = Dalmevel.DataModel.Enums.LogModes;

namespace Dalmevel.DocumentConverter.Logging
{
    /// <summary>
    /// External Utilities Logger.
    /// Contains code to write logs to a general log file and to the Windows Event Log based on logging level settings.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ExtLogger : IDisposable
    {
        #region Private Member variables
        /// <summary>
        /// Volatile so the unlocked null check in TheLogger sees a fully published instance.
        /// </summary>
        private static volatile ExtLogger loggerInstance;
        private static object syncRoot = new Object();

        private LogLevel loggingLevel = LogLevel.Off;
        private LogMode loggingMode = LogMode.FileOnly;
        private string m_LogFilePath;
        private string eventLogSource = "Dalmevel";
        private bool writeCallingApplicationInformation;

        /// <summary>
        /// Size in bytes, roughly 1 MB, above which the file is moved to a backup.
        /// </summary>
        private const long LogFileSizeLimit = 1000000;
        /// <summary>
        /// The size is checked on the first log call and then about once every 10,002 calls; see
        /// IncrementCheckLogFileCount.
        /// </summary>
        private const long LogCountBeforeCheckSize = 10000;
        private long LogCountSinceCheckSize;

        private const string logLevelRegKey = @"Software\Pribevel\Dalmevel\External Utilities\";

        private System.Diagnostics.EventLog oEventLog;
        private static string eventLogName = "Dalmevel";
        #endregion

        #region Constructors
        private ExtLogger()
        {
            // Read from the registry when the instance is created; a LoggingLevel set later
            // replaces it.
            this.loggingLevel = this.readLogLevelFromRegistry();
        }
        #endregion

        #region Registry Handling Methods
        private LogLevel readLogLevelFromRegistry()
        {
            try
            {
                RegistryKey rkParameters = Registry.LocalMachine.OpenSubKey(logLevelRegKey);
                if (rkParameters == null)
                {
                    // A missing key or value falls back to Warning.
                    return LogLevel.Warning;
                }
                else
                {
                    // Throws InvalidCastException if the registry value is not a DWORD; that type
                    // is caught below and the default level is used.
                    return (LogLevel)rkParameters.GetValue("ExtUtilsLogLevel", (int)LogLevel.Warning);
                }
            }
            catch (Exception ex)
            {
                if (ex is System.Security.SecurityException ||
                    ex is System.InvalidCastException ||
                    ex is System.ObjectDisposedException ||
                    ex is System.IO.IOException ||
                    ex is System.UnauthorizedAccessException ||
                    ex is System.ArgumentException ||
                    ex is System.ArgumentNullException)
                {
                    // Eat exceptions. We'll just use default logging level
                    // from here onwards.
                }
                else
                    throw;
            }

            return LogLevel.Warning;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets singleton instance of the Logger
        /// </summary>
        public static ExtLogger TheLogger
        {
            get
            {
                // Double-checked locking: the inner check stops two threads that both saw null
                // from each creating an instance.
                if (ExtLogger.loggerInstance == null)
                {
                    // Note that we want to lock on a synchronization object that will not change.
                    lock (ExtLogger.syncRoot)
                    {
                        if (ExtLogger.loggerInstance == null)
                        {
                            ExtLogger.loggerInstance = new ExtLogger();
                            // The file goes to the user's temp folder under "Dalmevel", not beside
                            // the executable.
                            ExtLogger.loggerInstance.LogFileName = "ZdExternalUtilitiesDll.log";
                            ExtLogger.loggerInstance.oEventLog = new EventLog();
                            //Set the source name for the event log
                            try
                            {
                                // Setting Source can fail without rights; the failure is ignored
                                // and event logging is simply skipped later.
                                ExtLogger.loggerInstance.oEventLog.Source = eventLogName;
                            }
                            catch (Exception) { }
                        }
                    }
                }
                return ExtLogger.loggerInstance;
            }
        }

        /// <summary>
        /// Read or set the Logging level
        /// </summary>
        public int LoggingLevel
        {
            get { return (int)this.loggingLevel; }
            set
            {
                bool lockTaken = false;
                try
                {
                    // Locks on the instance itself, the same lock Log uses, so a level change does
                    // not interleave with a write.
                    Monitor.Enter(this, ref lockTaken);
                    this.loggingLevel = (LogLevel)value;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Read or set the Logging mode
        /// </summary>
        public LogMode LoggingMode
        {
            get { return this.loggingMode; }
            set
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    this.loggingMode = value;
                }
                finally
                {
                    if (lockTaken) Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Read or set the event log source
        /// </summary>
        public string EventLogSource
        {
            get { return this.eventLogSource; }
            set { this.eventLogSource = value; }
        }

        /// <summary>
        /// Get or set the Event Log name
        /// </summary>
        public string EventLogName
        {
            get { return ExtLogger.eventLogName; }
            set { ExtLogger.eventLogName = value; }
        }
        #endregion

        /// <summary>
        /// It checks if the log file exceeds the LogFileSizeLimit then it
        /// creates a new file and saves it
        /// </summary>
        public void CheckLogFileSize()
        {
            // Runs before File.Exists, so it writes to the event log even when there is no log
            // file yet.
            LogToEventLog("Logger.CheckLogFileSize()", LogLevel.Debug);

            if (!File.Exists(m_LogFilePath))
                return;

            lock (this)
            {
                // Check log file size.
                var fileInfo = new FileInfo(m_LogFilePath);
                long size = fileInfo.Length;

                // Strictly greater, so a file of exactly 1,000,000 bytes is kept.
                if (size > LogFileSizeLimit)
                {
                    // Move log file to a numbered backup file.
                    string tempFileName = Path.GetFileNameWithoutExtension(m_LogFilePath);
                    string logFileFolder = Path.GetDirectoryName(m_LogFilePath);
                    string newFileName = string.Empty;
                    int i = 0;
                    // Finds the first free number: with "Log (1).bkp" present, the next backup is
                    // "Log (2).bkp".
                    do
                    {
                        i++;
                        newFileName = String.Format("{0} ({1}){2}", tempFileName, i, ".bkp");
                    } while (File.Exists(Path.Combine(logFileFolder, newFileName)));

                    try
                    {
                        File.Move(m_LogFilePath, Path.Combine(logFileFolder, newFileName));
                        // Recreates an empty file at once so the next append does not race with a
                        // missing file.
                        File.Create(m_LogFilePath).Dispose();
                    }
                    catch (Exception ex)
                    {
                        LogToEventLog(String.Format("Error limiting log file '{0}': {1}", m_LogFilePath, ex.Message), LogLevel.Error);

                        // Only these types are swallowed after being reported; any other exception
                        // is rethrown from logging code.
                        if (!(ex is UnauthorizedAccessException ||
                              ex is SecurityException ||
                              ex is ArgumentException ||
                              ex is IOException ||
                              ex is System.Security.SecurityException ||
                              ex is NotSupportedException ||
                              ex is NullReferenceException))
                            throw;
                    }
                }
            }
        }

        /// <summary>
        /// Returns a normalized full path to the log file
        /// </summary>
        public string LogFilePath
        {
            get { return m_LogFilePath; }
        }

        /// <summary>
        /// Sets the file path of the log file, combining with the path to the temporary
        /// directory
        /// </summary>
        public string LogFileName
        {
            set
            {
                lock (this)
                {
                    // set the log file path
                    m_LogFilePath = Path.Combine(Path.Combine(Path.GetTempPath(), "Dalmevel"), value);
                }
            }
        }

        
        /// <summary>
        /// Event source creation is not supported.
        /// </summary>
        /// <returns>Always false</returns>
        public bool CreateEventSource()
        {
            return false;
        }

        #region Config Section Methods
        /// <summary>
        /// Configures the event overflow action. If event log overflows there is a setting that
        /// indicates how the event log overwrites the old data.
        /// </summary>
        /// <param name="action"></param>
        public void SetOverflowAction(EventLogOverflowAction action)
        {
            // Reading all event logs may require elevated rights; exceptions here are not caught.
            EventLog[] evtLogs = EventLog.GetEventLogs();

            foreach (EventLog evtlog in evtLogs)
            {
                // Compares against the static EventLogName, not the instance EventLogSource.
                if (evtlog.LogDisplayName == this.EventLogName)
                {
                    switch (action)
                    {
                        //If it hits its max, fail to log changes from the user at this point.
                        case EventLogOverflowAction.failToLog:
                            // Retention of 0 days is passed along with the policy.
                            evtlog.ModifyOverflowPolicy(OverflowAction.DoNotOverwrite, 0);
                            break;
                        //Overwrite old values when event log overflows
                        case EventLogOverflowAction.overwrite:
                            evtlog.ModifyOverflowPolicy(OverflowAction.OverwriteAsNeeded, 0);
                            break;
                        //Use the default OS values
                        case EventLogOverflowAction.OSDefault:
                            break;
                    }
                    string evtLogChanged = String.Format("{0} overflow policy changed to {1}", this.EventLogName, (int)action);
                    // The number written is the enum value, for example 2 for overwrite.
                    LogToEventLog(evtLogChanged, LogLevel.Debug);
                }
            }

        }

        /// <summary>
        /// Very simple enumeration for the settings. If it hits its max, fail to log changes from the user at this
        /// point otherwise overwrite old values.
        /// </summary>
        public enum EventLogOverflowAction
        {
            failToLog = 1, overwrite = 2, OSDefault = 3
        }
        #endregion

        #region Logging Methods
        private void LogToEventLog(string message, LogLevel logLevel)
        {
            try
            {
                //If event log doesnt exist, then return
                if (!EventLog.SourceExists(this.eventLogSource))
                    return;

                Process p = Process.GetCurrentProcess();

                this.oEventLog.WriteEntry(
                    String.Format("[{0}] {1}-{2}   {3}: {4}"
                    ,
                    p.Id, p.ProcessName
                    ,
                    DateTime.Now.ToString("dd/MM/yyyy-HH:mm:ss.fff-")
                    , logLevel.ToString().ToUpper(),
                    message));
            }
            catch (Exception) { }
        }

        private void LogToFile(string message, LogLevel logLevel)
        {
            StreamWriter writer = null;
            try
            {
                // If the path doesn't exist, then create it
                string logFolder = Path.GetDirectoryName(m_LogFilePath);
                if (!Directory.Exists(logFolder))
                {
                    Directory.CreateDirectory(logFolder);
                }

                // Opens and closes the file for each message in append mode, so other processes
                // can read or rotate it between calls.
                writer = new System.IO.StreamWriter(m_LogFilePath, true);
                if (writeCallingApplicationInformation)
                {
                    Process p = Process.GetCurrentProcess();

                    writer.Write(String.Format("[{0}] {1}-{2}   {3}: "
                        , p.Id, p.ProcessName, DateTime.Now.ToString("dd/MM/yyyy-HH:mm:ss.fff-")
                        , logLevel.ToString().ToUpper()));
                }
                else
                {
                    writer.Write(String.Format("{0}-{1}-"
                        , DateTime.Now.ToString("dd/MM/yyyy-HH:mm:ss.fff-"), logLevel.ToString()));
                }

                writer.Write(message);
                writer.Write(Environment.NewLine);
            }
            catch (ArgumentException) { }
            catch (IOException) { }
            catch (SecurityException) { }
            catch (UnauthorizedAccessException) { }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Logs a message using the logging parameters specified in the constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="logLevel"></param>
        public void Log(string message, int logLevel)
        {
            // Messages below the configured level are dropped; higher enum values are treated as
            // more severe. The int overload casts without checking the range.
            if (this.loggingLevel > (LogLevel)logLevel)
                return;

            // Runs outside the lock, so the counter is not synchronised between threads;
            // concurrent calls may skip or repeat a size check.
            IncrementCheckLogFileCount();

            lock (this)
            {
                if (this.loggingMode == LogMode.EventLogOnly || this.loggingMode == LogMode.FileAndEventLog)
                {
                    this.LogToEventLog(message, (LogLevel)logLevel);
                }

                if (this.loggingMode == LogMode.FileAndEventLog || this.loggingMode == LogMode.FileOnly)
                {
                    this.LogToFile(message, (LogLevel)logLevel);
                }
            }
        }

        /// <summary>
        /// Logs a message using the logging parameters specified in the constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="logLevel"></param>
        public void Log(string message, LogLevel logLevel)
        {
            if (this.loggingLevel > logLevel)
                return;

            IncrementCheckLogFileCount();

            lock (this)
            {
                if (this.loggingMode == LogMode.EventLogOnly || this.loggingMode == LogMode.FileAndEventLog)
                {
                    this.LogToEventLog(message, logLevel);
                }

                if (this.loggingMode == LogMode.FileAndEventLog || this.loggingMode == LogMode.FileOnly)
                {
                    this.LogToFile(message, logLevel);
                }
            }
        }

        /// <summary>
        /// Same as Log(string,int) just with some exception details.
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="ex">exception</param>
        /// <param name="logLevel">log level</param>
        public void Log(string message, Exception ex, LogLevel logLevel)
        {
            // The logLevel argument is ignored; the message and stack trace are always logged at
            // Error.
            Log(message + ": " + ex.Message, (int)LogLevel.Error);
            LogStackTrace(ex, LogLevel.Error);
        }

        /// <summary>
        /// Logs exception. Handles the logging of application exceptions which can contain
        /// and "inner" exception which needs to be logged as well. Normal exceptions
        /// can be passed as well.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="ex"></param>
        /// <param name="logLevel"></param>
        public void Log(string message, ApplicationException ex, LogLevel logLevel)
        {
            // Check if exception contains an inner exception...
            if (ex.InnerException == null)
            {
                Log(message, (Exception)ex, logLevel);
            }
            else
            {
                // Log outer and inner exceptions.
                Log(ex.Message + "; " + ex.InnerException.Message, (int)logLevel);
            }
        }

        /// <summary>
        /// Logs the stack trace
        /// </summary>
        public void LogStackTrace()
        {
            System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
            if (st != null)
            {
                Log(st.ToString(), (int)(LogLevel.Verbose));
            }
        }

        /// <summary>
        /// Logs the stack trace for a specified exception
        /// </summary>
        /// <param name="ex"></param>
        public void LogStackTrace(Exception ex)
        {
            LogStackTrace(ex, LogLevel.Debug);
        }

        /// <summary>
        /// LogStackTrace
        /// </summary>
        /// <param name="ex"></param>
        /// <param name="logLevel"></param>
        public void LogStackTrace(Exception ex, LogLevel logLevel)
        {
            // Exception.ToString already includes the stack trace, so it appears twice in the
            // output.
            Log(ex.ToString() + ": " + (ex.StackTrace == null ? "" : ex.StackTrace.ToString()), (int)logLevel);
        }

        /// <summary>
        /// Increments the Log file count to check for the maximum file size
        /// </summary>
        private void IncrementCheckLogFileCount()
        {
            // Resetting when the count passes the limit makes the next check run on the following
            // call: with a limit of 10,000 the count climbs from 1 to 10,001, so a check runs once
            // every 10,002 calls.
            if (LogCountSinceCheckSize > LogCountBeforeCheckSize)
            {
                LogCountSinceCheckSize = 0;
            }
            if (LogCountSinceCheckSize == 0)
            {
                CheckLogFileSize();
            }
            LogCountSinceCheckSize++;
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Implements IDisposable; no resources are released.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion
    }
}
