/*
 * Tracks batch scan jobs in memory, keyed by each job's GUID. AddNewBatch shortens an overlong
 * scan file name, creates a folder named after the GUID under WorkingFolder and moves or copies
 * the scan there. A job must be added this way before SplitScanAndSubmit, ManageBatchScanFail or
 * DeleteBatch can find it. SplitScanAndSubmit asks an analyser for split pages, has a splitter
 * produce the part files and hands the job to a submitter. DeleteBatch finds the job folder from
 * the scan file's directory, removes it and drops the entry.
 */
using System;
using System.Collections;
using System.IO;
using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter;
using Dalmevel.PDFAnalyser;
using Dalmevel.DocumentSplitter;
using Dalmevel.Utilities;

using DocumentSplitter;
using Dalmevel.DocumentConverter.Capture;
using System.Collections.Generic;

namespace Dalmevel.BatchScanManagement
{
    public class BatchScanManager
    {
        /// <summary>
        /// Maps job Guid to BatchScan. It is a non-generic Hashtable, so an unknown key reads as
        /// null and every lookup needs a cast.
        /// </summary>
        readonly Hashtable _batches = new Hashtable();

        // SharePoint library can only accept paths smaller than 200
        // if the length of the cpcntrol file name and directory is 
        // smaller than 200 no need to rename.
        readonly int _maximalFileNameLengthForSp = 100;
        /// <summary>
        /// Limit on the full destination path inside the job folder. Longer paths get their base
        /// name cut in AddNewBatch.
        /// </summary>
        readonly int _maximalPathNameLength = 238;

        /// <summary>
        /// Must be set before AddNewBatch, which throws BatchScanManagerException when it is null
        /// or empty. Each job gets its own subfolder here.
        /// </summary>
        public string WorkingFolder = string.Empty;

        public BatchScanManager()
        { }

        /// <summary>
        /// Returns a registered job whose scan file now sits in its own job folder. Throws on a
        /// null or missing input and rethrows any later failure after logging it. The in-place
        /// rename of a long name happens before the working-folder check, so it has already taken
        /// effect if that check then throws.
        /// </summary>
        public BatchScan AddNewBatch(string fileName)
        {
            if (fileName == null) throw new ArgumentNullException("fileName");
            if (!File.Exists(fileName)) throw new FileNotFoundException("Cannot add a new batch scan to BatchScanManager. Scan file doesn't exist.", fileName);

            // Truncate the file name as we have a limitation on maximal file name length in along the entire process
            if (Path.GetFileName(fileName).Length > _maximalFileNameLengthForSp)
            {
                // Kept so that File.Move can still find the file at its old path after fileName
                // has been rewritten.
                string originalFileNameWithPath = fileName;
                try
                {
                    // Example: a 150-character base name with .pdf is cut to its first 96
                    // characters plus .pdf, which gives a 100-character name in the same
                    // directory.
                    fileName = Path.GetDirectoryName(fileName)
                                + @"\"
                                + Path.GetFileNameWithoutExtension(fileName).Substring(0, _maximalFileNameLengthForSp - 4) // leave place for 4 numeric values in case of duplicate file names
                                + Path.GetExtension(fileName);
                    var fileInfo = new FileInfo(originalFileNameWithPath);
                    if (fileInfo.IsReadOnly)
                        fileInfo.IsReadOnly = false;
                    File.Move(originalFileNameWithPath, fileName);
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevels.Error, "BatchScanManager-AddNewBatch: Exception thrown while shortening file name: {0}", ex.Message);
                    // Rethrown after logging, so the caller sees the original exception and no
                    // batch is created.
                    throw;
                }
            }

            // Create the folder where the batch will be stored
            if (string.IsNullOrEmpty(WorkingFolder))
            {
                Logger.Log(LogLevels.Error, "BatchScanManager-AddNewBatch: No working folder set.");
                throw new BatchScanManagerException("No working folder set for BatchScanManager");
            }

            BatchScan newBatch;
            try
            {
                newBatch = new BatchScan();

                // Throws if a folder with this GUID already exists, which also stops the batch
                // from being registered.
                var jobDir = CreateBatchScanJobFolder(newBatch);

                // Now move this file to this folder
                string destinationFileName = Path.Combine(jobDir.FullName, Path.GetFileName(fileName));

                // Example: with a 200-character job directory, the base name is cut to 238 - 200 -
                // 10 = 28 characters. Adding the separator and .pdf gives a 233-character path.
                if (destinationFileName.Length > _maximalPathNameLength)
                {
                    destinationFileName = Path.GetDirectoryName(destinationFileName)
                                + @"\"
                                + Path.GetFileNameWithoutExtension(destinationFileName).Substring(0, _maximalPathNameLength - Path.GetDirectoryName(destinationFileName).Length - 10) // leave place for 10 chars size for numeric values in case of duplicate file names
                                + Path.GetExtension(destinationFileName);
                }
                // An IOException from the move falls back to a copy, which leaves the source file
                // where it was. Any other exception from the move reaches the outer catch.
                bool bFileMoved = false;
                try
                {
                    File.Move(fileName, destinationFileName);
                    bFileMoved = true;
                }    
                catch(IOException)
                {
                    Logger.Log(LogLevels.Warn, "BatchScanManager-AddNewBatch: Failed to move original scan file {0} to {1}.", fileName, destinationFileName);
                }
                if(!bFileMoved)
                {
                    Logger.Log(LogLevels.Warn, "BatchScanManager-AddNewBatch: Copying scan file as move failed.",  fileName, destinationFileName);
                    File.Copy(fileName, destinationFileName);
                }
                // The job is stored only once its file is in place. Its key is the same JobID that
                // names the folder.
                newBatch.ScanFile = destinationFileName;

                // Add this batch scan to the library
                _batches.Add(newBatch.JobID, newBatch);
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Error, ex, "BatchScanManager-AddNewBatch: Exception creating batch scan job.");
                throw;
            }

            return newBatch;
        }

        /// <summary>
        /// Deletes the job's folder and forgets the job, and ignores unknown IDs. The folder is
        /// taken from the scan file's directory and deleted only when its name equals the GUID, so
        /// a scan file outside its job folder leaves the disk untouched. Only IOException is
        /// caught, but the finally block removes the table entry even when deletion throws
        /// something else.
        /// </summary>
        public void DeleteBatch(Guid jobId)
        {
            
            var batch = _batches[jobId] as BatchScan;
            DirectoryInfo batchScanJobDir = null;

            if (batch == null) return;

            try
            {
                batchScanJobDir = GetBatchScanJobFolder(batch);
                if (batchScanJobDir.Name == batch.JobID.ToString()) // safety check. 
                    batchScanJobDir.Delete(true);
            }
            catch (IOException ex)
            {
                Logger.Log(LogLevels.Error, ex,
                                     string.Format("BatchScanManager - DeleteBatch: Failed to delete batch scan {0} job folder {1}",batch.JobID .ToString(), batchScanJobDir == null ? string.Empty : batchScanJobDir.FullName));
            }
            finally
            {
                // Remove batch scan object from table
                _batches.Remove(batch.JobID);
            }
        }

        /// <summary>
        /// Returns false when barcode extraction, PDF analysis or splitting throws one of the three
        /// caught exception types. In that case the batch is not submitted, and ManageBatchScanFail
        /// can submit it unsplit. It returns true otherwise, even when the analyser did not
        /// complete, and other exceptions propagate.
        /// </summary>
        public bool SplitScanAndSubmit(Guid jobId, ISplitPageAnalyser analyser, IBatchScanSubmit submitter, global::DocumentSplitter.ISplitter splitter)
        {
            // An unknown ID throws before any analysis starts.
            if (!(_batches[jobId] is BatchScan))
                throw new BatchScanManagerException(string.Format("BatchScan ID = {0} does not exist", jobId));

            var batch = _batches[jobId] as BatchScan;

            try
            {
                // Basic Check
                if (batch != null && (batch.ScanFile != null && File.Exists(batch.ScanFile)))
                {
                    // Find split pages
                    AnalyserResults analyserResults = analyser.FindSplitPages(batch.ScanFile);

                    // Process the split pages only if the analyser completed
                    if (analyserResults.AnalysisResult == AnalysisResult.Completed)
                    {
                        // The split list starts with a split built from the scan file path and its
                        // directory, and the analyser's splits are then appended to it.
                        PageSplits splits = new PageSplits(new PageSplit(batch.ScanFile, Path.GetDirectoryName(batch.ScanFile)));
                        splits.Add(analyserResults.PageSplits);

                        // The splitter's returned list replaces SplitFiles. Without splits, the
                        // scan file itself becomes the only part.
                        if (splits.Count() > 0)
                            batch.SplitFiles = splitter.SplitSingleDocument(splits, analyserResults.TotalPagesAnalyses);
                        else
                            batch.SplitFiles.Add(batch.ScanFile);

                        // Control files are written here by the analyser unless it is a
                        // PageIntervalAnalyser, whose splitter creates them. The exact-type test
                        // sends subclasses of PageIntervalAnalyser down the BarcodeAnalyser path.
                        if (analyser.GetType() != typeof(PageIntervalAnalyser)) //Let PageIntervalSplitter to create cpcntrol files
                            ((BarcodeAnalyser) analyser).CreateSplitControlFiles(batch.ScanFile, batch.SplitFiles, analyserResults.PageSplits);
                    }
                    else
                    {
                        Logger.Log(LogLevels.Warn, "BatchScanManager.SplitScanAndSubmit: Analyser did not complete. Check if file contains pages or is in a good format");
                    }
                }
            }

            catch (DCBarcodeExtractionException ex)
            {
                Logger.Log(LogLevels.Error, ex, "BatchScanManager.SplitScanAndSubmit: DocumentConverter threw unexpected exception: ");

                // resume operation to submit unprocessed documents
                return false;
            }

            catch (PDFAnalyserException ex)
            {
                Logger.Log(LogLevels.Warn, ex, "BatchScanManager.SplitScanAndSubmit: PDFAnalyser threw exception. Reason: Potentialy not a PDF document. Exception: ");

                // resume operation to submit unprocessed documents
                return false;
            }

            catch (DocumentSplitterException ex)
            {
                Logger.Log(LogLevels.Warn, ex, "BatchScanManager.SplitScanAndSubmit: Splitter threw exception. Document will not be processed.");
                
                // resume operation to submit unprocessed documents
                return false;
            }

            // Reached only when none of the caught exceptions occurred. Submission still requires
            // the scan file to exist, and with an incomplete analysis SplitFiles may be empty.
            if(batch.ScanFile != null && File.Exists(batch.ScanFile))
                // Submit the batch for further processing
                submitter.Submit(batch);

            return true;
        }

        #region manage fail
        /// <summary>
        /// Fallback after a failed split: it submits the unsplit scan file as a part of the job.
        /// Unknown IDs are ignored, and the scan file is appended to whatever SplitFiles already
        /// holds.
        /// </summary>
        public void ManageBatchScanFail(Guid jobId, IBatchScanSubmit submitter)
        {
            if (!(_batches[jobId] is BatchScan))
                return;

            var batch = (BatchScan) _batches[jobId];
            batch.SplitFiles.Add(batch.ScanFile);
            submitter.Submit(batch);
        }

        #endregion


        /// <summary>
        /// Creates WorkingFolder\&lt;JobID&gt;. An existing folder with that name throws rather
        /// than being shared by two jobs.
        /// </summary>
        private DirectoryInfo CreateBatchScanJobFolder(BatchScan batchScan)
        {
            string path = Path.Combine(WorkingFolder, batchScan.JobID.ToString());

            var batchJobDir = new DirectoryInfo(path);

            if (batchJobDir.Exists)
                throw new BatchScanManagerException("Unexpected BatchScan object with the same JobID as an existing one");

            batchJobDir.Create();
            
            return batchJobDir;
        }

        /// <summary>
        /// Assumes the scan file still sits directly in the job folder, where AddNewBatch put it.
        /// It makes no existence check.
        /// </summary>
        private DirectoryInfo GetBatchScanJobFolder(BatchScan batchScan)
        {
            string path = Path.GetDirectoryName(batchScan.ScanFile);
            
            return new DirectoryInfo(path);
        }
    }
}
