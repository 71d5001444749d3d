/*
 * Filters log entries by a minimum level and a mode, then appends them to a file, writes them to
 * the event log, or both. Level and mode are read from the general settings once, in the
 * constructor, and change afterwards only through ChangeLogLevel and ChangeLogMode; write failures
 * are swallowed.
 */
using System;
using System.Diagnostics;
using System.IO;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;

namespace Dalmevel.Diagnostics
{
    /// <summary>
    /// Writes log entries to a file in the temp folder's Dalmevel subfolder and to the event log,
    /// with the mode and level that the general settings of the class factory give.
    /// </summary>
    public class DefaultLogger : ILogger
    {
        private readonly string logFilePath;
        private readonly string eventSource;
        private readonly object syncRoot = new object();
        private LogLevels logLevel;
        private LogModes logMode;

        public DefaultLogger(string logFileName, string eventSource, IClassFactory classFactory)
        {
            // A rooted name is used as is; otherwise "app.log" becomes <temp>\Dalmevel\app.log.
            this.logFilePath = Path.IsPathRooted(logFileName)
                ? logFileName
                : Path.Combine(Path.Combine(Path.GetTempPath(), "Dalmevel"), logFileName);
            this.eventSource = eventSource;

            GeneralSettings settings = classFactory.GetGeneralSettingsAccessorInstance().GetGeneralSettings();
            this.logLevel = settings.LogLevel;
            this.logMode = settings.LogMode;
        }

        public void Log(LogLevels level, string message)
        {
            // Levels below the configured one are dropped, which depends on the LogLevels values
            // being ordered by severity.
            if (level < logLevel || logMode == LogModes.None)
                return;

            string line = string.Format("{0:dd/MM/yyyy-HH:mm:ss.fff} {1}: {2}", DateTime.Now, level, message);

            // The file gets the timestamped line with its level; the event log gets only the
            // message, with the level turned into an entry type.
            if (logMode == LogModes.FileOnly || logMode == LogModes.FileAndEventLog)
                WriteToFile(line);

            if (logMode == LogModes.EventLogOnly || logMode == LogModes.FileAndEventLog)
                WriteToEventLog(level, message);
        }

        public void ChangeLogMode(LogModes logMode)
        {
            this.logMode = logMode;
        }

        public void ChangeLogLevel(LogLevels logLevel)
        {
            this.logLevel = logLevel;
        }

        public void Dispose()
        {
        }

        private void WriteToFile(string line)
        {
            lock (syncRoot)
            {
                try
                {
                    // The folder is created on every write, so deleting it while running does not
                    // stop file logging.
                    Directory.CreateDirectory(Path.GetDirectoryName(logFilePath));
                    File.AppendAllText(logFilePath, line + Environment.NewLine);
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
            }
        }

        private void WriteToEventLog(LogLevels level, string message)
        {
            try
            {
                // Error and Warning map to their own entry types; every other level is written as
                // Information.
                EventLogEntryType type = level == LogLevels.Error ? EventLogEntryType.Error
                    : level == LogLevels.Warning ? EventLogEntryType.Warning : EventLogEntryType.Information;
                EventLog.WriteEntry(eventSource, message, type);
            }
            catch (Exception) { }
        }
    }
}
