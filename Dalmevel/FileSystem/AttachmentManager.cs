/*
 * Resolves an attachment path to a local file that exists. CheckAttachment treats any input that
 * escapes to a well-formed absolute URI as a download. It creates a new GUID-named folder under
 * the system temp path, records that folder in the caller's list and has DownloadFile fetch the
 * file into it. Whether the path was local or downloaded, it must exist at the end, or the method
 * logs and throws FileNotFoundException. The caller owns the folders added to tempFolders.
 */
namespace Dalmevel.FileSystem
{
    using System.Net;
    using Exceptions.ExceptionTypes;

    using Utilities;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary> Resolves source files that appear to be located on the client but may be given as URLs,
    /// downloading them to a temporary folder when needed.
    /// </summary>
    public static class AttachmentManager
    {
        /// <summary>
        /// The list only grows when this call creates a folder, so the caller can delete every
        /// entry once the returned file is no longer needed.
        /// </summary>
        public static string CheckAttachment(string file, ref List<string> tempFolders)
        {
            Logger.LogMethodStart();

            string filePath = file;
            if (IsFileUrl(filePath))
            {
                // A fresh GUID per call gives each download its own folder, so two URLs ending in
                // the same file name never overwrite each other.
                string tempLoc = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                if (!Directory.Exists(tempLoc))
                {
                    Directory.CreateDirectory(tempLoc);
                    tempFolders.Add(tempLoc);
                }

                filePath = DownloadFile(filePath, tempLoc);
            }

            // Local paths reach this check unchanged, so a missing local file fails the same way
            // as a failed download.
            if (File.Exists(filePath))
            {
                return filePath;
            }

            Logger.Log(DataModel.Enums.LogLevels.Error, string.Format("AttachmentManager.CheckAttachment() A problem was encountered getting file: {0}", filePath));
            throw new FileNotFoundException(string.Format("A problem was encountered attaching the file: {0}", filePath), filePath);
        }

        private static bool IsFileUrl(string path)
        {
            Logger.Log(DataModel.Enums.LogLevels.Information, string.Format("EmailDelivery.IsFileUrl() Path: {0}", path));
            try
            {
                string escapedPath = Uri.EscapeUriString(path);
                return Uri.IsWellFormedUriString(escapedPath, UriKind.Absolute);
            }
            catch (UriFormatException)
            {
                return false;
            }
        }
        
        private static string DownloadFile(string url, string destination)
        {
            Logger.Log(DataModel.Enums.LogLevels.Verbose, string.Format("AttachmentManager: Downloading file: {0} to: {1}", url, destination));

            if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(destination))
            {
                return string.Empty;
            }

            try
            {
                string tempUrl = Uri.UnescapeDataString(url);
                var fileName = Path.GetFileName(tempUrl.Substring(tempUrl.LastIndexOf('/') + 1));
                string baseFolder = Path.GetFullPath(destination);
                destination = Path.GetFullPath(Path.Combine(baseFolder, fileName));
                // The resolved destination must lie strictly inside the temp folder. A URL ending
                // in "/.." gives the name "..", which resolves to the folder's parent and is
                // rejected. A URL ending in "/" gives an empty name, which resolves to the folder
                // itself without a trailing separator and is rejected too.
                string basePrefix = baseFolder.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                if (!destination.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    throw new IOException(string.Format("The file name taken from {0} does not resolve to a location inside {1}", url, baseFolder));
                }

                using (var client = new WebClient())
                {
                    // Sends the current Windows user's credentials, for servers that use
                    // integrated authentication.
                    client.UseDefaultCredentials = true;
                    client.DownloadFile(url, destination);
                }
            }
            catch (Exception e)
            {
                // Every failure, including the containment check above, is logged and rethrown as
                // FailedToDownloadFileAttachmentException carrying only the inner message.
                Logger.Log(DataModel.Enums.LogLevels.Error, e, string.Format("DownloadFile() Error downloading file: {0}", url));
                throw new FailedToDownloadFileAttachmentException(e.Message);
            }

            return destination;
        }
    }
}
