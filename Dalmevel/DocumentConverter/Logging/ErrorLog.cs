using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Dalmevel.DocumentConverter.Capture;
using Dalmevel.DocumentConverter.DocsQueue;

namespace Dalmevel.DocumentConverter.Logging
{
    /// <summary>
    /// ErrorLog class
    /// Manages an error log file for capture process
    /// </summary>
    [Serializable]
    public class ErrorLog
    {
        #region Member variables
        /// <summary>
        /// Defines the name of the error log file
        /// </summary>
        public const string ERR_LOG_NAME = "Error.log";
        #endregion

        #region Properties
        /// <summary>
        /// Allows access to the List of errors detected
        /// </summary>
        public List<MajorError> errorList;

        /// <summary>
        /// List of queues to monitor
        /// </summary>
        List<DocsQ> monitoredQueues;
        #endregion

        #region Constructors
        /// <summary>
        /// Default Constructor
        /// </summary>
        public ErrorLog()
        {
            errorList = new List<MajorError>();
            monitoredQueues = new List<DocsQ>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Adds a queue to the list of queues to monitor
        /// </summary>
        /// <param name="docQ"></param>
        public void AddMonitoredDocsQ(DocsQ docQ)
        {
            monitoredQueues.Add(docQ);
        }

        /// <summary>
        /// Adds a Minor error to the error log.
        /// </summary>
        /// <param name="toAdd"></param>
        public void ReportFileError(MajorError toAdd)
        {
            // FailFile must be a valid path; a null or malformed value throws from FileInfo here.
            FileInfo toAddInfo = new FileInfo(toAdd.FailFile);
            DirectoryInfo toAddInfoDir = toAddInfo.Directory;

            foreach (DocsQ dQ in monitoredQueues)
            {
                // Exact string equality; a queue whose Location differs in case or form from the
                // directory FullName is not matched, and DocQueueLocation stays unset.
                if (dQ.Location == toAddInfoDir.FullName)
                {
                    toAdd.DocQueueLocation = toAddInfoDir.FullName;
                    break;
                }
            }

            // Only a ConvertFail for the same file counts as a duplicate; errors of other types
            // for that file are still added again.
            foreach (MajorError me in errorList)
            {
                if ((me.FailType == ZdCaptureErrorType.ConvertFail) && (me.FailFile == toAdd.FailFile))
                {
                    return;
                }
            }

            errorList.Add(toAdd);

            // Rewrites only the log of the queue owning this file, not every queue.
            UpdateErrorLog(toAdd.FailFile);
        }

        /// <summary>
        /// Adds an Init error to the error log.
        /// </summary>
        /// <param name="toAdd"></param>
        public void ReportInitError(MajorError toAdd)
        {
            // At most one InitFail entry is ever kept; later init errors are dropped silently.
            foreach (MajorError me in errorList)
            {
                if (me.FailType == ZdCaptureErrorType.InitFail)
                    return;
            }

            errorList.Add(toAdd);

            // An init error is written to every monitored queue's log, since GetErrorsForQueue
            // includes InitFail entries for all queues.
            UpdateErrorLogs();
        }

        /// <summary>
        /// Removes an Init error from the error log.
        /// </summary>
        public void RemoveInitErrorFromLog()
        {
            foreach (MajorError me in errorList)
            {
                if (me.FailType == ZdCaptureErrorType.InitFail)
                {
                    // Returning right after Remove avoids continuing a foreach over a modified
                    // list, which would throw. Only the first match is removed, and no log file is
                    // rewritten.
                    errorList.Remove(me);
                    return;
                }
            }
        }

        /// <summary>
        /// Removes an Error from the error log.
        /// </summary>
        /// <param name="Filename"></param>
        public void RemoveErrorFromLog(string Filename)
        {
            foreach (MajorError me in errorList)
            {
                // Removes only the first entry for the file, whatever its type.
                if (me.FailFile == Filename)
                {
                    errorList.Remove(me);
                    return;
                }
            }
        }

        /// <summary>
        /// Builds a throwaway ErrorLog only to serialize a subset: every InitFail plus the
        /// ConvertFail entries tagged with this queue's Location.
        /// </summary>
        private ErrorLog GetErrorsForQueue(DocsQ docQ)
        {
            ErrorLog errLog = new ErrorLog();

            foreach (MajorError me in errorList)
            {
                if (me.FailType == ZdCaptureErrorType.InitFail)
                    errLog.errorList.Add(me);

                if ((me.FailType == ZdCaptureErrorType.ConvertFail) && (me.DocQueueLocation == docQ.Location))
                    errLog.errorList.Add(me);
            }

            return errLog;
        }

        /// <summary>
        /// Checks to see what the current status of all monitored
        /// directories is and if necessary updates each of their
        /// error logs.
        /// </summary>
        private void UpdateErrorLogs()
        {
            string filename;
            ErrorLog errLog;

            foreach (DocsQ dQ in monitoredQueues)
            {
                errLog = GetErrorsForQueue(dQ);

                // For example, Location "D:\Scans" gives "D:\Scans\_converted\Error.log".
                filename = Path.Combine(Path.Combine(dQ.Location, dQ.ModFolder), ERR_LOG_NAME);

                SaveErrorLog(errLog, filename);
            }
        }

        private void UpdateErrorLog(string filename)
        {
            string updFileName;
            ErrorLog errLog;
            FileInfo errFile = new FileInfo(filename);
            DirectoryInfo dInfo = errFile.Directory;

            foreach (DocsQ dQ in monitoredQueues)
            {
                // Matches the failing file's own folder exactly, so files in subfolders of a queue
                // update no log.
                if (dQ.Location == dInfo.FullName)
                {
                    errLog = GetErrorsForQueue(dQ);

                    updFileName = Path.Combine(Path.Combine(dQ.Location, dQ.ModFolder), ERR_LOG_NAME);

                    SaveErrorLog(errLog, updFileName);

                    // Stops at the first queue with that Location, so a duplicate queue entry is
                    // never written.
                    return;
                }
            }
        }

        /// <summary>
        /// Serializes the Error Log to an error Log file
        /// </summary>
        /// <param name="filename"></param>
        private void SaveErrorLog(ErrorLog toLog, string filename)
        {
            StreamWriter writer = null;

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ErrorLog));

                // Overwrites any existing file; the _converted folder must already exist, or an
                // IOException is caught and nothing is saved.
                writer = new StreamWriter(filename);

                xs.Serialize(writer, toLog);
            }
            catch (Exception ex)
            {
                // Write failures for these types are dropped so a bad queue folder cannot stop
                // error reporting.
                if (ex is ArgumentException || ex is IOException || ex is InvalidOperationException ||
                    ex is System.Xml.XmlException || ex is ArgumentException || ex is IOException ||
                    ex is InvalidOperationException || ex is System.Xml.XmlException)
                {
                    // Just move on if put fails
                }
                else
                    throw;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Loads a previously saved error log (not currently used)
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>the Error Log</returns>
        private ErrorLog GetErrorLog(string filename)
        {
            // A missing file gives null, while a read or parse failure gives an empty ErrorLog (or
            // null if the root is not an ErrorLog).
            if (!File.Exists(filename))
                return null;

            StreamReader reader = null;
            ErrorLog errLog = new ErrorLog();

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ErrorLog));

                reader = new StreamReader(filename);

                errLog = xs.Deserialize(reader) as ErrorLog;
            }
            catch (Exception ex)
            {
                if (ex is ArgumentException || ex is IOException || ex is InvalidOperationException ||
                    ex is System.Xml.XmlException || ex is ArgumentException || ex is IOException ||
                    ex is InvalidOperationException || ex is System.Xml.XmlException)
                {
                    // Just move on if put fails
                }
                else
                    throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            return errLog;
        }
        #endregion
    }
}
