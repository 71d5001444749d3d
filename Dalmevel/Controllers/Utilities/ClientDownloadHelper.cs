/*
 * Fetches a file named by a URI to a local path, first through a matching archive data store and
 * otherwise by a direct web download. DownloadFile walks the semicolon-separated archive location
 * list and hands the first location that prefixes the URI to DownloadArchivedFile. It falls back
 * to DownloadNetworkFile when that yields nothing. Both download paths return the local target
 * path on success, or the URI itself when a NotSupportedException is absorbed.
 */
namespace Dalmevel.Controllers.Utilities
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;

    using Dalmevel.DataModel.Enums;
    using Dalmevel.Exceptions;
    using Dalmevel.Exceptions.ExceptionTypes;
    using Dalmevel.Utilities;
    using Resources = Dalmevel.Controllers.Dalmevel_Controllers_Resources;

    public class ClientDownloadHelper
    {

        /// <summary>
        /// archiveStoreLication is lower-cased, trimmed and split on ';', and each entry is read as
        /// comma-separated fields whose first field is a data-store location. Example: "A,x;B,y"
        /// gives the entries "a,x" and "b,y"; an entry without a comma yields no location and is
        /// skipped.
        /// </summary>
        public static string DownloadFile(string insertFile, string stringUri, string archiveStoreLication, bool handleErrorsSilently = false)
        {
            var archiveLocations = archiveStoreLication;
            var locationStrings = new string[] { };
            
            string insertFileTmp = string.Empty;

            if (archiveLocations != null)
            {
                locationStrings = archiveLocations.ToLowerInvariant().Trim().Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }
            // check desired download from all archive locations:

            foreach (string snippet in locationStrings)
            {
                bool shouldBreak = false;
                ExceptionHandler.Execute(() =>
                {
                    DataStoreAccessorType type;
                    string location = "";
                    var insertSplit = snippet.Split(',');
                    if (insertSplit.Length > 1)
                    {
                        if (!string.IsNullOrEmpty(insertSplit[0].Trim()))
                        {
                            Dalmevel.Utilities.ArchiveFolderMetadataParser.ParseDataStoreLocation(insertSplit[0].Trim(), out type, out location);
                        }
                    }

                    // The URI is lower-cased to match the lower-cased list. The first location
                    // that prefixes it is used and the loop stops, even if that download returns
                    // an empty string.
                    if ((!string.IsNullOrEmpty(location)) && (stringUri.ToLowerInvariant().StartsWith(location)))
                    {
                        insertFileTmp = ClientDownloadHelper.DownloadArchivedFile(insertFile, stringUri, location, handleErrorsSilently);
                        shouldBreak = true;
                        return;       //note return only acts as a 'continue' clause within this loop.
                    }
                },
                exceptionFilterDelegate: ex =>
                {
                    // A failure with one entry is logged as a warning and the next entry is tried;
                    // shouldBreak is still false because it is set only after DownloadArchivedFile
                    // returns.
                    Logger.Log(LogLevels.Warning, string.Format("Fail to download file {0}. Exception:{1}", stringUri,  ex.Message));
                    return true;
                });
                if (shouldBreak)
                {
                    break;
                }
            }

            // Empty here means that no location matched, that every matched attempt threw, or that
            // the store was invalid. A URI returned after an absorbed NotSupportedException is not
            // empty and skips this fallback.
            if (string.IsNullOrEmpty(insertFileTmp))
            {
                //if not in the store location we'll try to wget the file
                Logger.Log(LogLevels.Warning, string.Format("Attempting to download the file directly {0}", stringUri));
                insertFileTmp = ClientDownloadHelper.DownloadNetworkFile(insertFile, stringUri);
            }
            
            return insertFileTmp;
        }

        private static string DownloadArchivedFile(string insertFile, string stringUri, string location, bool handleErrorsSilently)
        {

            // These checks throw before any store access, outside the try below, so they reach
            // DownloadFile's warning filter.
            if (string.IsNullOrEmpty(insertFile))
            {
                throw new ArgumentException("Argument cannot be Null or Empty", "insertFile");
            }
            if (string.IsNullOrEmpty(stringUri))
            {
                throw new ArgumentException("Argument cannot be Null or Empty", "stringUri");
            }
            if (string.IsNullOrEmpty(stringUri))
            {
                throw new ArgumentException("Argument cannot be Null or Empty", "location");
            }

            try
            {
                var dataStoreController = new ArchiveDataStoreController();
                dataStoreController.SetDataStoreAccessor(location);

                // An invalid store gives an empty result, which makes DownloadFile fall back to a
                // direct download.
                if (dataStoreController.IsDataStoreValid())
                {
                    // When credentials are required and handleErrorsSilently is set, no prompt is
                    // shown; otherwise the user is asked through CredentialsHelper, which receives
                    // the controller's check and setter. Either way a failure throws
                    // DataStoreAuthenticationException, which the general catch below rethrows.
                    if (dataStoreController.RequiresCredentials())
                    {
                        Logger.Log(LogLevels.Error, string.Format("Credentials are required to access SharePoint site: {0}", location));
                        if (handleErrorsSilently || !Dalmevel.Utilities.CredentialsHelper.GetCredentialsFromUser(location, dataStoreController.RequiresCredentials, dataStoreController.SetCredentials))
                        {
                            throw new DataStoreAuthenticationException(string.Format(Resources.Errormsg_sharepointauthenticationrequired, location));
                        }
                    }
                    using (var archiveStream = dataStoreController.Download(stringUri))
                    {
                        // Copies the stream in 1024-byte chunks; FileMode.Create replaces any
                        // existing file at insertFile.
                        byte[] buffer = new byte[1024];
                        using (var fStream = new FileStream(insertFile, FileMode.Create))
                        {
                            int count;
                            while ((count = archiveStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                fStream.Write(buffer, 0, count);
                            }
                        }
                    }
                }
                else
                {
                    insertFile = string.Empty;
                }
            }
            catch (AggregateException aggregateException)
            {
				// Each inner exception sets the result to the URI. A NotSupportedException is
				// absorbed, and any other is thrown out of Handle.
				aggregateException.Handle((ex1) =>
					{
						insertFile = stringUri;
						if (!(ex1 is System.NotSupportedException))
		                {
							throw ex1;
		                }
						return true;
					}
				);
			}
            catch (Exception ex)
            {
                // A NotSupportedException yields the URI as the result; every other exception is
                // rethrown to DownloadFile.
                insertFile = stringUri;
                if (!(ex is System.NotSupportedException))
                {
                    throw ex;
                }
            }

            return insertFile;
        }

        private static string DownloadNetworkFile(string insertFile, string stringUri)
        {
            Logger.LogMethodStart();
            //Let's try to download it directly through the network.
            try
            {
                using (var client = new System.Net.WebClient())
                {
                    // Authenticates as the current Windows identity and writes straight to
                    // insertFile.
                    client.UseDefaultCredentials = true;
                    client.DownloadFile(stringUri, insertFile);
                }
            }
            catch (Exception docException)
            {
                Logger.Log(LogLevels.Warning, docException, string.Format("DocumentOriginal:ApplyAccessory() - Error downloading file: {0}", stringUri));
                // As in DownloadArchivedFile, only NotSupportedException is absorbed and returns
                // the URI. Other exceptions are logged as warnings and rethrown to DownloadFile's
                // caller, since this call sits outside DownloadFile's exception handler.
                insertFile = stringUri;
                if (!(docException is System.NotSupportedException))
                {
                    throw docException;
                }
            }
            return insertFile;
        }
    }
}
