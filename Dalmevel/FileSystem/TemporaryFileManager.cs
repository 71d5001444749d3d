using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;
using Dalmevel.Utilities.System_Dependency;

namespace Dalmevel.FileSystem
{
    /// <summary>
    /// Class TemporaryFileManager.
    /// </summary>
    public class TemporaryFileManager : ITemporaryFileManager, IDisposable
    {
        private const int STREAMREADLENGTH = 256;
        private const int MOVEFILE_DELAY_UNTIL_REBOOT = 4;
        /// <summary>
        /// Paths are kept below this length. AddFile rejects lengths of 259 or more, and truncation
        /// reserves extra positions on top of it.
        /// </summary>
        private const int MAX_PATH = 259;
        private const string LOCKFILE = "Dalmevel.lok";
        private Stream fileStreamForLockedFile;
        private readonly object syncRoot = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="TemporaryFileManager" /> class.
        /// </summary>
        /// <param name="pathAdapter">The file path adapter.</param>
        /// <param name="fileAdapter">The file adapter.</param>
        /// <param name="directoryAdapter">The folder adapter.</param>
        /// <param name="directoryInfoAdapter">The folder information adapter.</param>
        /// <param name="fileSteamAdapter">The file stream adapter.</param>
        /// <param name="fileNaming">The file naming class implementing IFileNaming.</param>
        public TemporaryFileManager(
            IPathAdapter pathAdapter = null,
            IFileAdapter fileAdapter = null,
            IDirectoryAdapter directoryAdapter = null,
            IDirectoryInfoAdapter directoryInfoAdapter = null,
            IFileStreamAdapter fileSteamAdapter = null,
            IFileNaming fileNaming = null)
        {
            Logger.LogMethodStart();

            // A null adapter is replaced by its default implementation, so any of them can be
            // substituted by passing it in.
            Path = pathAdapter ?? new PathAdapter();
            File = fileAdapter ?? new FileAdapter();
            Directory = directoryAdapter ?? new DirectoryAdapter();
            DirectoryInfo = directoryInfoAdapter ?? new DirectoryInfoAdapter();
            FileStream = fileSteamAdapter ?? new FileStreamAdapter();
            FileNaming = fileNaming ?? new FileNaming(pathAdapter, directoryAdapter);
        }

        /// <summary>
        ///     Gets the file naming.
        /// </summary>
        /// <value>The file naming.</value>
        public IFileNaming FileNaming { get; private set; }

        /// <summary>
        ///     Gets the path.
        /// </summary>
        /// <value>The path.</value>
        public IPathAdapter Path { get; private set; }

        /// <summary>
        ///     Gets the file.
        /// </summary>
        /// <value>The file.</value>
        public IFileAdapter File { get; private set; }

        /// <summary>
        ///     Gets the folder.
        /// </summary>
        /// <value>The folder.</value>
        public IDirectoryAdapter Directory { get; private set; }

        /// <summary>
        ///     Gets the folder information.
        /// </summary>
        /// <value>The folder information.</value>
        public IDirectoryInfoAdapter DirectoryInfo { get; private set; }

        /// <summary>
        ///     Gets the file stream.
        /// </summary>
        /// <value>The file stream.</value>
        public IFileStreamAdapter FileStream { get; private set; }

        private string workingDirectory = string.Empty;

        /// <summary>
        /// Gets or sets a value indicating whether read-only files.
        /// </summary>
        /// <value><c>true</c> if read only files, otherwise <c>false</c>.</value>
        public bool ReadOnlyFiles { get; set; }

        /// <summary>
        /// Gets the work directory.
        /// </summary>
        /// <value>The work directory.</value>
        public string WorkingDirectory
        {
            get { return workingDirectory; }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="directory">The temporary directory.</param>
        /// <exception cref="T:System.ArgumentNullException">Thrown if <paramref name="directory" /> is null.</exception>
        /// <exception cref="DataAccessException">Thrown if unable to write to the directory.</exception>
        public void Initialize(string directory)
        {
            Logger.LogMethodStart();

            // An empty string is rejected with ArgumentNullException as well as null.
            if (string.IsNullOrEmpty(directory))
            {
                throw new ArgumentNullException("directory");
            }

            ExceptionHandler.Execute<FileSystemExceptionContextProvider>(() =>
            {
                DirectoryInfo.Initialize(directory);

                if (!DirectoryInfo.Exists)
                {
                    DirectoryInfo.Create();
                }

                // The result is discarded. The call is kept for any exception it raises, which the
                // handler turns into the initialization failure message.
                DirectoryInfo.GetAccessControl();

                // The stream stays open for the lifetime of this instance and is released only in
                // Dispose. FileMode.Create truncates an existing lock file.
                fileStreamForLockedFile = FileStream.Create(Path.Combine(directory, LOCKFILE), FileMode.Create, FileAccess.Write);

                // Set only after the folder and the lock file both succeed. A failed Initialize
                // therefore leaves the manager uninitialized, and AddFile keeps rejecting calls.
                workingDirectory = directory;
            }, (exception, exceptionContext) => exceptionContext.AddToAdminMessage("", string.Format(Properties.Resources.AdminReason_FailedInitializeTemporaryFileManager, directory), ""));
        }

        /// <summary>
        /// Adds the file.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>The file path to the created file.</returns>
        /// <exception cref="DataAccessException">Thrown if working directory has not been initialized.
        ///  or
        /// Thrown if error occurs during operation.</exception>
        public string AddFile(Stream stream, string fileName)
        {
            Logger.LogMethodStart();

            var filePath = string.Empty;

            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            // An empty or null working directory means Initialize has not completed, or Dispose
            // has already run.
            if (string.IsNullOrEmpty(workingDirectory))
            {
                var uninitializedException = new DataAccessException();
                uninitializedException.Context.AddToAdminMessage("", Properties.Resources.AdminReason_UninitializedTemporaryFileManager, "");
                throw uninitializedException;
            }

            lock (this.syncRoot)
            {
                ExceptionHandler.Execute<FileSystemExceptionContextProvider>(() =>
                {
                    // Strips any directory part so the file lands in the working directory. For
                    // example, "..\a.pdf" becomes "a.pdf".
                    fileName = Path.GetFileName(fileName);

                    // Repeats until a path under MAX_PATH is accepted or the base name has been
                    // trimmed to nothing. filePath stays empty on every pass that needed trimming.
                    do
                    {
                        string tempFilePath = Path.Combine(workingDirectory, fileName);

                        // Reserves one position so the path plus one character stays within
                        // MAX_PATH.
                        tempFilePath = this.CheckFilePathLengthAndTruncate(tempFilePath, 1);

                        // The wildcard pattern finds the name and any numbered variants already
                        // present. For example, "report.pdf" becomes "report*.pdf", and those
                        // matches feed the uniqueness check.
                        string searchPattern = Path.GetFileNameWithoutExtension(tempFilePath) + "*" + Path.GetExtension(tempFilePath);
                        string[] existingFiles = Directory.GetFiles(workingDirectory, searchPattern);
                        string newFileName = FileNaming.GetNextUniqueFileName(tempFilePath, existingFiles);

                        string filePath_New = Path.Combine(workingDirectory, newFileName);
                        #region FileName too long, truncate it - part 1
                        // The unique name can add characters and push the path to MAX_PATH or
                        // beyond. The base name is then shortened by the overshoot plus one and
                        // the loop tries again. For example, a 262-character path gives 262 - 259
                        // + 1 = 4, so four characters are cut from the base name.
                        if (filePath_New.Length >= MAX_PATH)
                        {
                            int charsToRemove = filePath_New.Length - MAX_PATH + 1;
                            string filenameWithoutExtension = Path.GetFileNameWithoutExtension(tempFilePath);
                            // The base name comes from the possibly truncated tempFilePath, while
                            // the extension comes from fileName.
                            fileName = filenameWithoutExtension.Substring(0, filenameWithoutExtension.Length - charsToRemove) + Path.GetExtension(fileName);
                        }
                        #endregion
                        else
                        {
                            filePath = filePath_New;
                        }

                        #region FileName too long, truncate it - part 2
                    } while (string.IsNullOrEmpty(filePath) && Path.GetFileNameWithoutExtension(fileName).Length > 0);
                    #endregion

                    // The final path must sit directly in the working directory. This is an exact
                    // string comparison, so workingDirectory must have the same form that
                    // GetDirectoryName returns.
                    if (!string.IsNullOrEmpty(Path.GetDirectoryName(filePath)) && Path.GetDirectoryName(filePath) != workingDirectory)
                    {
                        var targetFolderException = new DataAccessException();
                        targetFolderException.Context.AddToAdminMessage("", Properties.Resources.AdminReason_TargetFolderNotMatching, "");
                        throw targetFolderException;
                    }

                    this.WriteToFile(stream, filePath);
                }, (exception, exceptionContext) => exceptionContext.AddToAdminMessage("", string.Format(Properties.Resources.AdminReason_AddFileFailed, fileName, this.workingDirectory), ""));

                // Returns the full path of the written file.
                return filePath;
            }
        }

        /// <summary>
        /// Adds the file.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="autoRename">if set to <c>true</c> and files exist, the file will be renamed, otherwise it will be overwritten.</param>
        /// <returns>The file path to the created file.</returns>
        /// <exception cref="DataAccessException">Thrown if working directory has not been initialized.
        ///  or
        /// Thrown if error occurs during operation.</exception>
        public string AddFile(Stream stream, string fileName, bool autoRename)
        {
            Logger.LogMethodStart();

            var tempFileName = string.Empty;

            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if (string.IsNullOrEmpty(workingDirectory))
            {
                var uninitializedException = new DataAccessException();
                uninitializedException.Context.AddToAdminMessage("", Properties.Resources.AdminReason_UninitializedTemporaryFileManager, "");
                throw uninitializedException;
            }

            lock (this.syncRoot)
            {
                if (autoRename)
                {
                    // Picks a name that is unique against every file in the folder. The AddFile
                    // call below still runs its own uniqueness pass on whatever name it receives.
                    tempFileName = this.FileNaming.GetNextUniqueFileName(fileName, this.Directory.GetFiles(this.workingDirectory));
                }
                else
                {
                    tempFileName = fileName;
                }

                string result = this.AddFile(stream, tempFileName);

                return result;
            }
        }

        /// <summary>
        /// Deletes the specified file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <exception cref="DeleteException">Thrown if file cannot be deleted.</exception>
        /// <exception cref="System.ArgumentNullException">Thrown if file name is null.</exception>
        public void Delete(string fileName)
        {
            Logger.LogMethodStart();

            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            ExceptionHandler.Execute<FileSystemExceptionContextProvider>(() =>
            {
                var fileToDelete = Path.Combine(workingDirectory, fileName);

                // File.Delete fails on a read-only file, so the attribute has to be cleared first.
                RemoveReadOnlyAttributes(fileToDelete);

                Logger.Log(LogLevels.trace, "Deleting temporary file: '{0}'.", fileName);

                File.Delete(fileToDelete);
            }, (exception, exceptionContext) => exceptionContext.AddToAdminMessage(string.Format(Properties.Resources.AdminResult_DeleteFailed, fileName, this.workingDirectory), Properties.Resources.AdminReason_DeleteFailed, ""),
                exception =>
                {
                    Logger.Log(LogLevels.warn, string.Format("Failed to delete the file '{0}' from the temporary working directory '{1}'. The file may have been in use or marked readonly.", fileName, this.workingDirectory));

                    // Access and IO failures reach the caller as DeleteException, with the
                    // original exception as its inner exception.
                    if (exception is IOException || exception is UnauthorizedAccessException)
                    {
                        throw new DeleteException(exception.Message, exception);
                    }

                    return false;
                });
        }

        /// <summary>
        ///     Adds the read only attributes to the file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="fileName" /> is null.</exception>
        private void AddReadOnlyAttributes(string fileName)
        {
            if (fileName == null)
            {
                Logger.Log(LogLevels.error, "filename is empty.");
                throw new ArgumentNullException("fileName");
            }

            // Missing files and files that are already read-only are left untouched. The other
            // attribute bits are preserved.
            if (File.Exists(fileName) && (File.GetAttributes(fileName) & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
            {
                Logger.Log(LogLevels.trace, "Adding ReadOnly attribute on {0}.", fileName);
                File.SetAttributes(fileName, File.GetAttributes(fileName) | FileAttributes.ReadOnly);
            }
        }

        /// <summary>
        /// Removes the read only attributes from the file.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="fileName" /> is null.</exception>
        private void RemoveReadOnlyAttributes(string fileName)
        {
            if (fileName == null)
            {
                Logger.Log(LogLevels.error, "filename is empty.");
                throw new ArgumentNullException("fileName");
            }

            // Missing files and files that are not read-only are skipped. Only the ReadOnly bit is
            // cleared.
            if (File.Exists(fileName) && (File.GetAttributes(fileName) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                Logger.Log(LogLevels.trace, "Removing ReadOnly attribute on {0}.", fileName);
                File.SetAttributes(fileName, File.GetAttributes(fileName) & ~FileAttributes.ReadOnly);
            }
        }

        private string CheckFilePathLengthAndTruncate(string fileName, int additionalPositions)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            if (fileName.Length + additionalPositions > MAX_PATH)
            {
                Logger.Log(LogLevels.info, "File path too long, truncating {0}/{1}.", workingDirectory, fileName);

                string newFileName = Path.GetFileNameWithoutExtension(fileName);
                // Removes exactly the excess from the base name and keeps the folder and
                // extension. For example, a 270-character path with one reserved position is 271 >
                // 259, so 12 characters go and the result is 258 long. If the base name is shorter
                // than the excess, Remove throws ArgumentOutOfRangeException.
                newFileName = newFileName.Remove(newFileName.Length - (fileName.Length + additionalPositions - MAX_PATH));
                newFileName = newFileName + Path.GetExtension(fileName);
                fileName = fileName.Remove(fileName.Length - Path.GetFileName(fileName).Length);
                fileName = fileName + newFileName;
            }

            return fileName;
        }
        private string CheckFilePathLengthAndTruncate(string fileName)
        {
            return this.CheckFilePathLengthAndTruncate(fileName, 0);
        }

        /// <summary>
        /// Write a stream to a file.
        /// </summary>
        /// <param name="stream">The stream to read from.</param>
        /// <param name="filePath">The filePath to write the file to.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="stream" /> or <paramref name="filePath" /> is null.</exception>
        private void WriteStreamToFile(Stream stream, string filePath)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            // FileMode.Create truncates any existing file at this path.
            using (Stream outputStream = FileStream.Create(filePath, FileMode.Create, FileAccess.Write))
            {
                var buffer = new byte[STREAMREADLENGTH];
                // Copies in 256-byte chunks until Read returns 0. Reading starts at the stream's
                // current position, and the stream is not rewound.
                int bytesRead = stream.Read(buffer, 0, STREAMREADLENGTH);

                while (bytesRead > 0)
                {
                    outputStream.Write(buffer, 0, bytesRead);

                    bytesRead = stream.Read(buffer, 0, STREAMREADLENGTH);
                }
            }
        }

        /// <summary>
        /// Writes the stream to a file, add read only attributes if needed.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="filePath">The file path.</param>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="stream" /> or <paramref name="filePath" /> is null.</exception>
        private void WriteToFile(Stream stream, string filePath)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            if (filePath == null)
            {
                throw new ArgumentNullException("filePath");
            }

            WriteStreamToFile(stream, filePath);

            // The attribute is applied only after the output stream has been closed by
            // WriteStreamToFile.
            if (ReadOnlyFiles)
            {
                AddReadOnlyAttributes(filePath);
            }
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "No unmanaged resources.")]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        /// true to release both managed and unmanaged resources; false to release
        /// only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (string.IsNullOrEmpty(WorkingDirectory) || fileStreamForLockedFile == null)
            {
                return;
            }

            // Only files are listed, and the list is taken before the lock file is closed, so the
            // lock file is included.
            var filesList = this.Directory.GetFiles(WorkingDirectory);
            var lockedFileFound = false;

            ExceptionHandler.Execute<FileSystemExceptionContextProvider>(() =>
            {
                // The lock stream must be closed before the loop, because the lock file is in
                // filesList and cannot be deleted while this instance holds it open.
                fileStreamForLockedFile.Close();
                fileStreamForLockedFile.Dispose();
                fileStreamForLockedFile = null;

                foreach (var fileName in filesList)
                {
                    try
                    {
                        RemoveReadOnlyAttributes(fileName);
                        Logger.Log(LogLevels.trace, "Deleting file: {0}.", fileName);
                        File.Delete(fileName);
                    }
                    catch (Exception exception)
                    {
                        // Access and IO failures are logged and skipped so the remaining files are
                        // still deleted. Any such file keeps the folder from being removed. Other
                        // exceptions propagate.
                        if (exception is UnauthorizedAccessException || exception is IOException)
                        {
                            Logger.Log(LogLevels.info, "Locked file found in temporary directory {0}.", fileName);
                            lockedFileFound = true;
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                if (lockedFileFound)
                {
                    Logger.Log(LogLevels.info, "Locked file found in temporary directory, directory will not be deleted.");
                }
                else
                {
                    // Reached only when every listed file was deleted.
                    this.Directory.Delete(WorkingDirectory);
                }
            });

            // Cleared so later AddFile calls fail as uninitialized.
            workingDirectory = null;
        }
    }
}
