/*
 * Submits a batch by copying each of its split files into DestinationFolder, renaming on
 * collision, and can then delete the source parts. Submit checks the job and the folder before
 * copying, and CopyFilesToDestination stops at the first missing part. findNextFileName picks a
 * free name by adding (1), (2) and so on before the extension.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;
using System.Security;

namespace Dalmevel.BatchScanManagement
{
    public class BatchScanSubmitToFolder : IBatchScanSubmit
    {
        string destinationFolder = string.Empty;
        /// <summary>
        /// When true, Submit deletes every split file, but only after all copies have succeeded.
        /// </summary>
        public bool DeleteAfterSubmit
        {
            get; set; 
        }

        public string DestinationFolder
        {
            get { return destinationFolder; }
            set { destinationFolder = value; }
        }

        public BatchScanSubmitToFolder()
        { }

        /// <summary>
        /// Throws BatchScanSubmissionException for an unset, missing or malformed destination, a
        /// missing split file, or a failed deletion. Files copied before a failure stay in the
        /// destination.
        /// </summary>
        public void Submit(BatchScan batchScan)
        {
            if (batchScan == null) throw new ArgumentNullException("batchScan");

            if (string.IsNullOrEmpty(DestinationFolder)) throw new BatchScanSubmissionException("BatchScan submit destination not set in submitter class");

            try
            {
                var dir = new DirectoryInfo(DestinationFolder);
                if (!dir.Exists) throw new BatchScanSubmissionException("BatchScan submit destination is invalid or can't be found");
            }
            catch (Exception ex)
            {
                // The BatchScanSubmissionException thrown just above also lands here and is
                // rethrown unchanged. Only security, argument and path-length errors are wrapped.
                // The test compares exact types, so subclasses such as ArgumentNullException are
                // rethrown.
                if (ex.GetType() != typeof(SecurityException) &&
                    ex.GetType() != typeof(ArgumentException) &&
                    ex.GetType() != typeof(PathTooLongException))
                    throw;

                Logger.Log(LogLevels.Error, ex, "BatchScanSubmitToFolder: Invalid destination folder {0}", DestinationFolder);
                throw new BatchScanSubmissionException("BatchScan submit destination is invalid. See inner exception for details", ex);
            }

            CopyFilesToDestination(batchScan.SplitFiles);

            // delete the original files
            if (DeleteAfterSubmit)
            {
                Logger.Log(LogLevels.Debug, "BatchScanSubmitToFolder: Delete files after submit");

                try
                {
                    // The first failed delete stops the loop and leaves the later files in place.
                    foreach (var batchSplit in batchScan.SplitFiles)
                    {
                        File.Delete(batchSplit);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevels.Error, ex, "BatchScanSubmitToFolder: Cannot delete files: {0}", ex.Message);
                    throw new BatchScanSubmissionException("BatchScan Cannot remove split files after submit. See inner exception for details", ex);
                }
            }
        }

        private void CopyFilesToDestination(List<string> files)
        {
            foreach (var file in files)
            {
                // Checked file by file, so the parts earlier in the list are already copied when a
                // later one turns out to be missing.
                if (!File.Exists(file))
                {
                    Logger.Log(LogLevels.Error, "Submit: BatchScan for submission references a file that doesn't exist. {0}. Aborting submission.", file);
                    throw new BatchScanSubmissionException("BatchScan split files list contains one or more files that do not exist");
                }

                try
                {
                    var fileName = Path.GetFileName(file);
                    var destinationFileName = findNextFileName(Path.Combine(DestinationFolder, fileName));
                    Logger.Log(LogLevels.Debug, "File: {0} copied to file {1}", file, destinationFileName);
                    if (fileName != null) 
                        File.Copy(file, destinationFileName);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Logger.Log(LogLevels.Error, ex, "BatchScanSubmitToFolder-CopyFilesToDestination: Unauthorized access to either source {0} or destination {1}", file, DestinationFolder);
                    throw new BatchScanSubmissionException("Unable to copy file to destination folder", ex);
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevels.Error, ex, "BatchScanSubmitToFolder-CopyFilesToDestination: Unexpected exception");

                    throw;
                }
            }
        }

        /// <summary>
        /// Example: if C:\out\a.pdf and C:\out\a(1).pdf exist, it returns C:\out\a(2).pdf. Each try
        /// builds the suffix from the original name, so suffixes are never chained.
        /// </summary>
        private string findNextFileName(string file)
        {
            var index = 0;
            var nextName = file;

            while (File.Exists(nextName))
            {
                nextName = Path.GetDirectoryName(file) + "\\" +
                           Path.GetFileNameWithoutExtension(file) +
                           "(" + ++index + ")" +
                           Path.GetExtension(file);
            }

            return nextName;
        }
    }
}
