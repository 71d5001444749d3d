/*
 * Queues group files (*.grp) for processing on a background thread and turns each one into
 * documents through the injected document creator. Files arrive either through SubmitFile directly
 * or from CheckForNewSubmissions, which a repeating timer calls to scan every registered
 * directory. SubmitFile normalises the path, skips duplicates and starts the worker thread when
 * needed. The worker peeks at the head of the shared queue, loads the print job, then processes or
 * reports it by status. It cleans up finished jobs and only then dequeues, using the queue object
 * itself as the lock. Message, DocumentCreated and BatchCreated events from the document creator
 * and the print job manager are forwarded to this controller's subscribers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using System.Globalization;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Events;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;
using Resources = Dalmevel.Controllers.Dalmevel_Controllers_Resources;

namespace Dalmevel.Controllers
{
    /// <summary>
    /// Controller for watching for submitted print jobs and creating the
    /// corresponding documents
    /// </summary>
    public class SubmitController : ISubmitController, IMessageEvents, IDisposable
    {
        #region Fields

        /// <summary>
        /// Character capacity given to the StringBuilder, and the matching buffer length passed to
        /// the kernel32 path calls.
        /// </summary>
        private const int MAX_PATH = 255;
        /// <summary>
        /// Worker that drains submissionFilesToProcess; SubmitFile replaces it with a new thread
        /// once it has stopped or aborted.
        /// </summary>
        private Thread queueProcessor;
        /// <summary>
        /// Raises CheckForNewSubmissions on a thread-pool thread every Interval milliseconds once
        /// StartTimer runs; AutoReset, set in the constructor, makes it repeat.
        /// </summary>
        private System.Timers.Timer timer = new System.Timers.Timer();
        private List<string> directoriesToWatch = new List<string>();
        /// <summary>
        /// Shared between SubmitFile and the worker thread, and every access outside construction
        /// is under a lock on this same object. The entry being processed stays at the head until
        /// it is finished.
        /// </summary>
        private Queue<string> submissionFilesToProcess = new Queue<string>();
        private IDocumentCreator documentCreator = null;
        private IPrintJobManager printJobManager = null;
        /// <summary>
        /// Culture of the thread that constructed the controller, copied onto the worker thread so
        /// that formatting and resource messages use the same culture.
        /// </summary>
        private CultureInfo mainThreadCulture;

        #endregion

        /// <summary>
        /// Constructor for the SubmitController
        /// </summary>
        /// <param name="documentCreator">The IDocumentCreator</param>
        /// <param name="printJobManager">The IPrintJobManager</param>
        public SubmitController(IDocumentCreator documentCreator, IPrintJobManager printJobManager)
        {
            this.documentCreator = documentCreator;
            // Handlers are attached once here and never detached in this class, so both
            // collaborators stay tied to this controller for its lifetime.
            this.documentCreator.Message += new EventHandler<MessageEventArgs>(documentCreator_Message);
            this.documentCreator.DocumentCreated += new EventHandler<FileCreatedEventArgs>(documentCreator_DocumentCreated);
            this.documentCreator.BatchCreated += new EventHandler<FileCreatedEventArgs>(documentCreator_BatchCreated);

            this.printJobManager = printJobManager;
            this.printJobManager.Message += new EventHandler<MessageEventArgs>(printJobManager_Message);

            timer.AutoReset = true;
            timer.Enabled = false;
            timer.Elapsed += new ElapsedEventHandler(timer_Elapsed);

            this.mainThreadCulture = CultureInfo.CurrentCulture;
        }
        
        #region ISubmitController implementation

        /// <summary>
        /// Event that gets fired when a document completes
        /// </summary>
        public event EventHandler<FileCreatedEventArgs> DocumentCreated;
        /// <summary>
        /// Event that gets fired when a batch completes
        /// </summary>
        public event EventHandler<FileCreatedEventArgs> BatchCreated;
        /// <summary>
        /// Event that gets fired when a message is raised
        /// </summary>
        public event EventHandler<MessageEventArgs> Message;

        /// <summary>
        /// Submit a file for processing
        /// </summary>
        /// <param name="filename">The zgf filename</param>
        public void SubmitFile(string filename)
        {
            // The body runs inside ExceptionHandler.Execute, so exceptions from the path checks,
            // such as the ArgumentException from GetLongPath, go to that helper and not to the
            // caller.
            ExceptionHandler.Execute(() =>
            {
                if (String.IsNullOrEmpty(filename))
                {
                    Logger.Log(LogLevels.Error, "Null or empty string submitted");
                    return;
                }

                FileInfo file = new FileInfo(filename);
                if (file.Exists == false)
                {
                    Logger.Log(LogLevels.Debug, "Could not find Group File: {0}, not queuing", filename);
                    return;    
                }

                // Example: a submitted "c:\jobs\a.grp" becomes "C:\JOBS\A.GRP" before long-name
                // expansion. The final string is both the duplicate key in the queue and the value
                // LoadPrintJob receives.
                string filePath = (file.FullName).ToUpper();

                Logger.Log(LogLevels.Debug, "Ensuring path is long version: {0}", filePath);
                // GetLongPath throws for a path with no directory part, before the IsValidPath
                // check below runs on its result. If the kernel call writes nothing, the result is
                // an empty string, which that check rejects.
                filePath = GetLongPath(filePath);

                if (!IsValidPath(filePath))
                {
                    Logger.Log(LogLevels.Debug, "Path '{0}' is invalid, not queuing", filePath);
                    return;
                }

                // Add this filename to the queue for processing
                Logger.Log(LogLevels.Debug, "File submitted for processing: {0}", filePath);
                // Contains sees both the waiting entries and the head entry still being processed.
                // A timer rescan that finds the same .grp file again while it is in progress
                // therefore does not queue it twice.
                lock (submissionFilesToProcess)
                {
                    // Make sure we don't add duplicates
                    if (submissionFilesToProcess.Contains(filePath))
                    {
                        Logger.Log(LogLevels.Debug, "File already in queue for processing: {0}", filePath);
                        return;
                    }

                    submissionFilesToProcess.Enqueue(filePath);
                }

                lock (submissionFilesToProcess)
                {
                    // A Thread cannot be restarted after it ends, so a missing, stopped or aborted
                    // worker is replaced by a new background thread, which does not keep the
                    // process alive on exit. The check runs under the queue lock so that two
                    // concurrent submissions do not both create a worker.
                    if (queueProcessor == null || queueProcessor.ThreadState == ThreadState.Stopped || queueProcessor.ThreadState == ThreadState.Aborted)
                    {
                        Logger.Log(LogLevels.Debug, "Creating and starting submit queue processor thread");
                        queueProcessor = new Thread(ProcessSubmissionQueue);
                        queueProcessor.IsBackground = true;
                        queueProcessor.Start();
                    }
                    else if (!queueProcessor.IsAlive)
                    {
                        Logger.Log(LogLevels.Debug, "Starting submit queue processor thread");
                        queueProcessor.Start();
                    }
                }
            });
        }

        /// <summary>
        /// Add a directory to watch for submissions
        /// </summary>
        /// <param name="directory"></param>
        public void AddDirectory(string directory)
        {
            Logger.Log(LogLevels.Debug, "Directory added for watching: {0}", directory);
            // Only the list change is locked. Directories are compared as exact strings, so two
            // different spellings of one directory are both added.
            lock (directoriesToWatch)
            {
                // Make sure we don't add duplicates
                if (!directoriesToWatch.Contains(directory))
                {
                    directoriesToWatch.Add(directory);
                }
            }
        }

        /// <summary>
        /// Start the watch timer
        /// </summary>
        /// <param name="interval">The watch interval</param>
        public void StartTimer(double interval)
        {
            // Interval is in milliseconds; calling this again while the timer runs only changes
            // the interval.
            timer.Interval = interval;
            if (!timer.Enabled)
            {
                timer.Start();
            }
        }
        
        /// <summary>
        /// Stop the watch timer
        /// </summary>
        public void StopTimer()
        {
            // Stopping the timer leaves the queue and the worker thread untouched, so files
            // already queued are still processed.
            if (timer.Enabled)
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// Manually check watch directories for any new submissions
        /// </summary>
        public void CheckForNewSubmissions()
        {
            ExceptionHandler.Execute(() =>
            {
                foreach (string directory in directoriesToWatch)
                {
                    // Only files with the grp extension are picked up. Each goes through
                    // SubmitFile, which filters duplicates, so rescanning files that are already
                    // queued does not change the queue.
                    string[] filenames = Directory.GetFiles(directory, String.Format("*.{0}", "grp"));
                    foreach (string filename in filenames)
                    {
                        SubmitFile(filename);
                    }
                }
            });
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on a timer thread, so scans can overlap with SubmitFile calls made from other
        /// threads.
        /// </summary>
        private void timer_Elapsed(Object sender, ElapsedEventArgs e)
        {
            CheckForNewSubmissions();
        }
        
        /// <summary>
        /// This method processes the queue of groupfiles to process
        /// The main loop is where thread spends most of its execution time.
        /// </summary>
        private void ProcessSubmissionQueue()
        {
            // The loop has no normal exit. It sleeps while the queue is empty and ends only when
            // an exception leaves it, either a thread abort caught below or another exception
            // handed to the filter.
            ExceptionHandler.Execute(() =>
                {
                    Logger.Log(LogLevels.Debug, "Started processing submission queue");

                    //ensures the thread has the right culture info
                    System.Threading.Thread.CurrentThread.CurrentCulture = mainThreadCulture;
                    System.Threading.Thread.CurrentThread.CurrentUICulture = mainThreadCulture;


                    try
                    {
                        while (true)
                        {
                            
                            // Get the file off the queue
                            string fileToProcess = string.Empty;
                            lock (submissionFilesToProcess)
                            {
                                if (submissionFilesToProcess.Count > 0)
                                {
                                    // Peek is used rather than Dequeue, so the entry stays queued
                                    // until LoadPrintJob and cleanup finish. This works because
                                    // only this thread removes entries and SubmitFile only adds at
                                    // the tail.
                                    fileToProcess = submissionFilesToProcess.Peek();
                                    Logger.Log(LogLevels.Debug, "Took file '{0}' from submission queue", fileToProcess);
                                }
                            }

                            // Nothing to process, sleep
                            if (fileToProcess == String.Empty)
                            {
                                // Polls once per second while the queue is empty.
                                Thread.Sleep(1000);
                                continue;
                            }

                            // Eliminate the submission queue empty message as we are about to start processing a file
                            // Fire Printjob Loading event
                            Logger.Log(LogLevels.Debug, "Firing events using Message event handler");
                            if (Message != null)
                            {
                                Message(this, new MessageEventArgs(LogMessageType.Progress, string.Empty));
                                Message(this, new MessageEventArgs(LogMessageType.Info, Resources.infomsg_loadingprintjob));
                            }
                            else
                            {
                                Logger.Log(LogLevels.Debug, "Message event handler was null, cound not fire any events");
                            }

                            // The returned status decides the path. Created is turned into
                            // documents; Cancelled, Invalid and MissingGroupFile only raise a
                            // message; any other status passes through the switch without action.
                            GroupFile groupFile = printJobManager.LoadPrintJob(fileToProcess);
                            switch (groupFile.Status)
                            {
                                case GroupFileStatus.Created:
                                    Logger.Log(LogLevels.Debug, "Processing groupFile");
                                    documentCreator.ProcessGroupFile(groupFile);
                                    break;
                                case GroupFileStatus.Cancelled:
                                    if (Message != null)
                                    {
                                        Message(this, new MessageEventArgs(LogMessageType.Info, Resources.infomsg_deletingcancelledprintjob));
                                    }
                                    break;
                                case GroupFileStatus.Invalid:
                                    if (Message != null)
                                    {
                                        Message(this, new MessageEventArgs(LogMessageType.Error, Resources.errormsg_deletinginvalidprintjob));
                                    }
                                    break;
                                case GroupFileStatus.MissingGroupFile:
                                    if (Message != null)
                                    {
                                        Message(this, new MessageEventArgs(LogMessageType.Error, Resources.errormsg_missinggroupfile, fileToProcess));
                                    }
                                    break;
                            }

                            // Every status except InProgress counts as finished: its files are
                            // cleaned up by the print job manager and a completion message naming
                            // the document is raised. An InProgress job is not cleaned but is
                            // still dequeued below, so it runs again only if a later scan or
                            // SubmitFile call resubmits the file.
                            if (groupFile.Status != GroupFileStatus.InProgress)
                            {
                                Logger.Log(LogLevels.Debug, "Cleaning groupFile");
                                printJobManager.CleanupFiles(groupFile);

                                // Display printjob result to the notification area.
                                if (Message != null)
                                {
                                    Message(this, new MessageEventArgs(LogMessageType.Info, Resources.infomsg_finishedprocessingprintjob, groupFile.DocumentName));
                                }
                            }
                            else
                            {
                                if (Message != null)
                                {
                                    Message(this, new MessageEventArgs(LogMessageType.Info, Resources.infomsg_printjobinprogress));
                                }
                            }

                            
                            // Remove the file from the queue
                            lock (submissionFilesToProcess)
                            {
                                Logger.Log(LogLevels.Debug, "Removing file from queue");
                                // Removes the entry that was peeked at the top of this iteration.
                                submissionFilesToProcess.Dequeue();
                            }
                            
                            // Give an opportunity to the GUI to refresh
                            Thread.Sleep(0);
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        // A thread abort is logged and the loop is left; the runtime rethrows
                        // ThreadAbortException at the end of this catch block.
                        Logger.Log(LogLevels.Debug, "Submission queue processing thread aborted");
                    }

                    Logger.Log(LogLevels.Debug, "Submission queue processing thread terminating");
                }, exceptionFilterDelegate: exception =>
                {
                    // Filter for any other exception from the loop. It logs, raises an error
                    // message, removes the head entry (the file being processed) so that file no
                    // longer blocks the queue, and returns true to ExceptionHandler. The loop has
                    // already been left by then, so this worker ends.
                    Logger.Log(LogLevels.Error, "Unable to process submission queue.");
                    Logger.Log(LogLevels.Error, exception);
                    // Raised only when there is a subscriber, like the raises above.
                    if (Message != null)
                    {
                        Message(this, new MessageEventArgs(LogMessageType.Error, Resources.errormsg_unabletoprocessqueue));
                    }
                    lock (submissionFilesToProcess)
                    {
                        Logger.Log(LogLevels.Debug, "Removing file from queue");
                        submissionFilesToProcess.Dequeue();
                    }
                    return true;
                });
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Event handler for a batch being created
        /// Raises the batch created event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void documentCreator_BatchCreated(object sender, FileCreatedEventArgs e)
        {
            // Forwarded with the original sender, so subscribers see the document creator or print
            // job manager as the source rather than this controller; the three handlers below do
            // the same.
            if (BatchCreated != null)
            {
                BatchCreated(sender, e);
            }
        }

        /// <summary>
        /// Event handler for a document being created
        /// Raises the document created event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void documentCreator_DocumentCreated(object sender, FileCreatedEventArgs e)
        {
            if (DocumentCreated != null)
            {
                DocumentCreated(sender, e);
            }
        }

        /// <summary>
        /// Event handler for a mesage being sent
        /// Raises a message event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void documentCreator_Message(object sender, MessageEventArgs e)
        {
            if (Message != null)
            {
                Message(sender, e);
            }
        }
        
        /// <summary>
        /// Event handler for a mesage being sent
        /// Raises a message event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printJobManager_Message(object sender, MessageEventArgs e)
        {
            if (Message != null)
            {
                Message(sender, e);
            }
        }
        #endregion

        
        #region Unmanaged method to get short file paths

        /// <summary>
        /// Win32 calls that convert between 8.3 short names and full long names; CharSet.Auto
        /// selects the Unicode entry points on current Windows.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern Int32 GetLongPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder longPath, int longPathLength);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern Int32 GetShortPathName([MarshalAs(UnmanagedType.LPTStr)] string path, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath, int shortPathLength);

        //----------------------------------------------------------------------
        /// <summary>
        /// Gets long file path from the short path.
        /// </summary>
        /// <param name="path">short path</param>
        /// <returns>return a long file path</returns>
        static string GetLongPath(string path)
        {
            // Throws ArgumentNullException for null, and ArgumentException for a path that
            // IsValidPath rejects, such as a bare "A.GRP" with no directory part.
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            if (!IsValidPath(path))
            {
                throw new ArgumentException(String.Format("'{0}' is an invalid path.", path), "path");
            }

            StringBuilder builder = new StringBuilder(SubmitController.MAX_PATH);
            // The API's return value is not read. The builder's content is returned as is, which
            // is empty when nothing was written.
            GetLongPathName(path, builder, SubmitController.MAX_PATH);

            return builder.ToString();
        }

        //----------------------------------------------------------------------
        /// <summary>
        /// Gets short file path from the source path
        /// </summary>
        /// <param name="path">source path</param>
        /// <returns>return a short file path</returns>
        static string GetShortPath(string path)
        {
            if (path == null)
            {
                throw new ArgumentNullException("path");
            }
            if (!IsValidPath(path))
            {
                throw new ArgumentException(String.Format("'{0}' is an invalid path.", path), "path");
            }

            StringBuilder builder = new StringBuilder(SubmitController.MAX_PATH);
            // Same pattern as GetLongPath: same argument checks, and the result is empty when the
            // call writes nothing.
            GetShortPathName(path, builder, SubmitController.MAX_PATH);

            return builder.ToString();
        }

        static bool IsPathShort(string path)
        {
            // True when converting to the short form leaves the string unchanged; the comparison
            // is ordinal and case-sensitive, and an invalid path throws from GetShortPath.
            return path.Equals(GetShortPath(path));
        }

        static bool IsPathLong(string path)
        {
            // True when long-name expansion leaves the string unchanged, compared ordinally and
            // case-sensitively.
            return path.Equals(GetLongPath(path));
        }

        static bool IsValidPath(string path)
        {
            // Starts false, so an exception inside the check leaves the path invalid.
            bool directoryPathValid = false;
            ExceptionHandler.Execute(() =>
            {
                // Valid means a non-empty directory part. "C:\JOBS\A.GRP" gives "C:\JOBS" and
                // passes, and "A.GRP" gives an empty string and fails. A root such as "C:\" gives
                // null, whose Equals call throws and ends in the filter below.
                directoryPathValid = !((Path.GetDirectoryName(path)).Equals(string.Empty));
            }
            , exceptionFilterDelegate: (ex) => // just eat the exception and prevent it getting thrown so that we can quit gracefully
            {
                return true;
            });
            return directoryPathValid;
        }

        public void Dispose()
        {
            // Only the timer is released; the worker is a background thread and the event
            // subscriptions stay attached.
            timer.Dispose();
        }

        #endregion
    }
}
