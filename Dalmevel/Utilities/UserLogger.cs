/*
 * Appends tab-separated log lines to a text file under the user's Application Data folder, and
 * rolls the file over to a timestamped backup once it grows past a size limit. The constructor
 * resolves the path, creating the folder, and runs one size check straight away. After that, Log
 * formats each message and LogToFile writes it, adding a column header line first whenever the
 * file does not yet exist. Each write opens and closes the file, so no handle is held between
 * calls. The size is checked again only after more than LOG_COUNT_BEFORE_CHECK_SIZE lines, and a
 * rollover deletes at most one oldest backup.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Dalmevel.Core;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{
    public class UserLogger
    {
        #region Constants
        /// <summary>
        /// Max log file size in bytes.
        /// </summary>
        private const long LOG_FILE_SIZE_LIMIT = 1048576;
        /// <summary>
        /// Count of logs before we check log file size.
        /// </summary>
        private const long LOG_COUNT_BEFORE_CHECK_SIZE = 5000;
        /// <summary>
        /// Number of backup log files at which the oldest one is deleted.
        /// </summary>
        private const long MAX_BACKUP_LOG_FILES = 9;

        /// <summary>
        /// PadRight widths that line up the type and date columns in the header, in each entry and
        /// in the separator; longer values are not cut, so they push the following columns right.
        /// </summary>
        private const int MESSAGETYPE_PADDING = 15;
        private const int DATE_PADDING = 23;

        /// <summary>
        /// Sets where dalmevel log file shoud be.
        /// Full path is the user's Application Data folder plus this subfolder.
        /// </summary>
        private const string DALMEVEL_SUBFOLDER = @"Pribevel\ZenvoVel";
        /// <summary>
        /// GetOldestBackupLogPath parses backup names with this same format, so changing it affects
        /// both the naming and the parsing. Its resolution is one second, which is why
        /// CheckLogFileSize loops until a free name appears.
        /// </summary>
        private const string BACKUP_DATE_FORMAT = "dd-MM-yy_H.mm.ss";
        /// <summary>
        /// Used for System messages: the two placeholders receive dash runs as wide as the type and
        /// date columns, and the fixed dashes follow under the message column.
        /// </summary>
        private const string SEPARATOR_FORMAT = "{0}\t{1}\t-----------------------------------------------------------------------";
        #endregion

        #region Properties
        /// <summary>
        /// Gets log file full path.
        /// </summary>
        public string LogFilePath
        {
            get { return logFilePath; }
        }
        #endregion
        #region ProtectedFields
        /// <summary>
        /// Stays empty when the constructor was given a null or empty name, in which case LogToFile
        /// writes nothing at all.
        /// </summary>
        private string logFilePath = string.Empty;
        /// <summary>
        /// Built once in the constructor from translated texts, using the same widths as entries;
        /// it is written when a new file starts and after each rollover.
        /// </summary>
        private string columnHeaders = string.Empty;
        /// <summary>
        /// Lines written since the last size check; IncrementCheckLogFileCount resets it to zero
        /// after each check.
        /// </summary>
        private long logCountSinceCheckSize = 0;

        #endregion
        #region Public
        #region Constructors
        /// <summary>
        /// Only a non-empty name sets a path and triggers an immediate size check, so an oversized
        /// file left by an earlier run is rolled over before the first new line is written.
        /// </summary>
        public UserLogger(string logFileName)
        {
            this.columnHeaders = Translator.GetTranslatedString("accessorycontrol.tooltip.typetip").PadRight(MESSAGETYPE_PADDING, ' ')
                + "\t" + Translator.GetTranslatedString("logcontrol.columndatetime").PadRight(DATE_PADDING, ' ')
                + "\t" + Translator.GetTranslatedString("logcontrol.columnmessage");
            if (false == string.IsNullOrEmpty(logFileName))
            {
                this.logFilePath = GenerateLogFilePath(logFileName);
                this.CheckLogFileSize();
            }
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// For a non-System message, the output is the type name padded to 15, a tab,
        /// DateTime.ToString() padded to 23, a tab, then "B1 " followed by the message text when
        /// BatchName is "B1", or the text alone when BatchName is empty.
        /// </summary>
        public void Log(LogMessage logMessage)
        {
            string messageString = string.Empty;
            if (logMessage.Type != LogMessageType.System)
            {
                string batchName = "";
                if (!string.IsNullOrEmpty(logMessage.BatchName))
                    batchName = logMessage.BatchName + " ";
                messageString += logMessage.Type.ToString().PadRight(MESSAGETYPE_PADDING, ' ') + "\t";
                messageString += logMessage.DateTime.ToString().PadRight(DATE_PADDING, ' ') + "\t";
                messageString += batchName + logMessage.ToString();
            }
            else
                messageString = string.Format(SEPARATOR_FORMAT, string.Empty.PadRight(MESSAGETYPE_PADDING, '-'), string.Empty.PadRight(DATE_PADDING, '-'));
            LogToFile(messageString);
        }
        #endregion Methods
        #endregion
        #region Private
        #region Methods
        /// <summary>
        /// Sets logFilePath as a side effect as well as returning it, and creates the Application
        /// Data subfolder first if it is missing.
        /// </summary>
        private string GenerateLogFilePath(string fileName)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), DALMEVEL_SUBFOLDER);
            if (false == Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            this.logFilePath = System.IO.Path.Combine(folder, fileName);
            return this.logFilePath;
        }

        /// <summary>
        /// Log user action to log file.
        /// </summary>
        /// <param name="message">User action description.</param>
        private void LogToFile(string message)
        {
            // Without a path, each message is dropped silently.
            if (false == (string.IsNullOrEmpty(this.logFilePath)))
            {
                var logDirecory = Path.GetDirectoryName(this.logFilePath);
                // Checked on every write, so the folder is recreated if it is removed after
                // construction.
                if (false == Directory.Exists(logDirecory))
                {
                    Directory.CreateDirectory(logDirecory);
                }

                // Checked before the entry is written, so the header becomes the first line of
                // every new file.
                if (false == File.Exists(this.logFilePath))
                {
                    // add header for columns for Excel.
                    WriteLineToFile(columnHeaders);
                }
                // проверка количества логов
                this.IncrementCheckLogFileCount();
                // The count is taken before writing, so a rollover triggered by this line happens
                // first, and this entry then lands in the fresh file after its header.
                WriteLineToFile(message);
            }
        }

        private void WriteLineToFile(string line)
        {
            // Append mode, disposed after each line, so every line is flushed and the file is
            // unlocked between writes.
            using (StreamWriter writer = new StreamWriter(this.logFilePath, true))
            {
                writer.Write(line);
                writer.Write(Environment.NewLine);
            }
        }

        /// <summary>
        /// Check is Log file size is not exceed a maximum.
        /// If so, it archieve it 
        /// </summary>
        private void CheckLogFileSize()
        {
            // Locks on this instance, so it serializes only size checks made through the same
            // logger; Log and LogToFile do not take the lock.
            lock (this)
            {
                FileInfo zdLogFileInfo = new FileInfo(this.logFilePath);
                if (zdLogFileInfo.Exists)
                {
                    long fileLength = zdLogFileInfo.Length;
                    if (fileLength > LOG_FILE_SIZE_LIMIT)
                    {
                        // File is too big. So rename log and create a new one.
                        String shortFileName = Path.GetFileNameWithoutExtension(this.logFilePath);
                        String path = Path.GetDirectoryName(this.logFilePath);

                        String backupFile;
                        do
                        {
                            // Backup names have the form "<name> (<stamp>).txt", with ".txt" fixed
                            // whatever the log's own extension is; if a backup already exists for
                            // the current second, the loop spins until the clock moves on.
                            backupFile = String.Format("{0} ({1:" + BACKUP_DATE_FORMAT + "})" + ".txt", shortFileName, DateTime.Now);
                        }
                        while (File.Exists(Path.Combine(path, backupFile)));

                        try
                        {
                            // The old content moves to the backup and an empty file replaces it,
                            // and the header is then written into that file.
                            File.Move(this.logFilePath, Path.Combine(path, backupFile));
                            using (File.Create(this.logFilePath)) { }

                            WriteLineToFile(columnHeaders);

                            // Delete the oldest backup file when there are too many
                            string[] backupFiles = Directory.GetFiles(path, shortFileName + " (*).txt");
                            // The search pattern matches the naming used above, so only this log's
                            // backups are counted.
                            if (backupFiles.Length >= MAX_BACKUP_LOG_FILES)
                            {
                                // find the oldest file
                                string oldest = this.GetOldestBackupLogPath(backupFiles);

                                // Empty means that no backup name parsed to a time earlier than
                                // now.
                                if (oldest != string.Empty)
                                    File.Delete(oldest);
                            }
                        }
                        catch (Exception e)
                        {
                            // Failing at any step leaves the results of the earlier steps in
                            // place; if the move itself failed, the file is still oversized, so
                            // the next check tries the rollover again.
                            if (
                                e is UnauthorizedAccessException ||

                                e is ArgumentException ||
                                e is IOException ||
                                e is NotSupportedException ||
                                e is NullReferenceException ||
                                e is System.Security.SecurityException)
                            {
                                // Ignore these exceptions
                                // Can fail for some reason. 
                                // Eg. Vista UAC.
                            }
                            else { throw; }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Get the path of the oldest backup file.
        /// </summary>
        /// <param name="backupFilePaths"></param>
        /// <returns>
        /// The path of the oldest file, or string.Empty if no valid file is found.
        /// </returns>
        private string GetOldestBackupLogPath(string[] backupFilePaths)
        {
            // Starting from the current time means only backups stamped earlier than now can be
            // chosen.
            DateTime oldestTime = DateTime.Now;
            string oldestPath = string.Empty;
            foreach (string filePath in backupFilePaths)
            {
                string fileName = Path.GetFileNameWithoutExtension(filePath);
                // Greedy matching takes the text between the last "(" and the last ")", so a name
                // like "a (b) (01-02-23_9.05.07)" yields "01-02-23_9.05.07".
                Regex r = new Regex(".*\\((?<date>.*)\\)");
                Match m = r.Match(fileName);
                if (m.Success)
                {
                    // With no format provider, the current culture is used; because the comparison
                    // is strict, a tie keeps the file seen first.
                    DateTime dateTime = DateTime.ParseExact(m.Groups["date"].Value, BACKUP_DATE_FORMAT, null);
                    if (dateTime < oldestTime)
                    {
                        oldestTime = dateTime;
                        oldestPath = filePath;
                    }
                }
            }
            return oldestPath;
        }
        /// <summary>
        /// Counts one line and runs CheckLogFileSize once the counter passes the threshold.
        /// </summary>
        private void IncrementCheckLogFileCount()
        {
            this.logCountSinceCheckSize++;
            if (this.logCountSinceCheckSize > LOG_COUNT_BEFORE_CHECK_SIZE)
            {
                this.CheckLogFileSize();
                // Reset after every check, whether or not a rollover happened.
                this.logCountSinceCheckSize = 0;
            }
        }
        #endregion Methods
        #endregion
    }
}
