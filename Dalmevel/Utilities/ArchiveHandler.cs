/*
 * Wraps an ArchiveDataStoreController to archive, delete and look up documents in a document store
 * addressed by a site URL. The constructor strips a known prefix from the connection string and
 * points the controller at the resulting URL. CurrentFolder must then be set, because it splits
 * off the document library and sub-folder that UploadDocument and GetDocuments target. Uploads
 * stream a local file to the controller together with the document's property dictionary. Searches
 * turn the properties of a pattern document into match conditions joined by logical AND. Several
 * operations log failures and swallow a fixed set of exception types, rethrowing the rest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web;
using System.Windows.Forms;
using Dalmevel.Controllers;
using Dalmevel.Core;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using DalmevelSharePointService = Dalmevel.SharePointUtilities.DalmevelSharePointService;
using Dalmevel.Utilities;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// One instance serves one site URL, fixed in the constructor; the folder it works in can be
    /// changed through CurrentFolder between calls.
    /// </summary>
    public class ArchiveHandler : IDisposable
    {
        /// <summary>
        /// Fallback value that UploadDocument writes into DocumentType, and from there into the
        /// uploaded properties.
        /// </summary>
        const string dalmevelParentContentType = "Dalmevel";
        private const string AuthenticationHelpUrl = "http://www.vendor.example/redirects/SharePoint_Online_Credentials.html";

        /// <summary>
        /// Created with default values by the constructor and replaceable through
        /// ArchiveDocumentUploadSettings.
        /// </summary>
        private ZdArchiveDocumentUploadSettings uploadSettings;

        /// <summary>
        /// Full folder path as given to CurrentFolder, library first, e.g. "Docs/Invoices/Paid";
        /// null until the setter runs.
        /// </summary>
        private string currentFolder;

        private string siteUrl;
        private NetworkCredential credential;
        /// <summary>
        /// The library is the part of CurrentFolder before the first '/', trimmed; subFolder keeps
        /// the rest including its leading '/'; folderUrl joins siteUrl and the whole folder path
        /// and is recomputed on every set.
        /// </summary>
        private string documentLibrary;
        private string subFolder;
        private string folderUrl;
        /// <summary>
        /// Does the actual store work; it receives the site URL in the constructor before any other
        /// call reaches it.
        /// </summary>
        private ArchiveDataStoreController controller;

        public string CurrentFolder
        {
            get
            {
                return currentFolder;
            }
            set
            {
                try
                {
                    // For "Docs/Invoices/Paid" the library becomes "Docs" and subFolder
                    // "/Invoices/Paid"; a value without '/' makes the library the whole value and
                    // subFolder empty.
                    string[] vars = value.Split('/');
                    if (vars.Length > 0)
                    {
                        documentLibrary = vars[0].Trim();
                        subFolder = value.Substring(documentLibrary.Length);
                    }
                    else
                    {
                        documentLibrary = String.Empty;
                    }

                    currentFolder = value;

                    // Avoids a doubled slash: a siteUrl ending in '/' is joined directly,
                    // otherwise one '/' is inserted, so both "S/" and "S" with "Docs" give
                    // "S/Docs".
                    if (siteUrl.EndsWith("/"))
                    {
                        folderUrl = string.Format("{0}{1}", this.siteUrl, this.currentFolder);
                    }
                    else
                    {
                        folderUrl = string.Format("{0}/{1}", this.siteUrl, this.currentFolder);
                    }
                    
                }
                catch (Exception e)
                {
                    throw e;
                }

            }
        }

        public string SiteUrl
        {
            get
            {
                return siteUrl;
            }
        }

        public ZdArchiveDocumentUploadSettings ArchiveDocumentUploadSettings
        {
            get
            {
                return this.uploadSettings;
            }
            set
            {
                uploadSettings = value;
            }
        }


        /// <summary>
        /// connectionString must not be null, as it is lowercased before any prefix is checked.
        /// </summary>
        public ArchiveHandler(string connectionString, ArchiveDataStoreController controller)
        {
            Logger.Log(LogLevels.Verbose, String.Format("SharePointArchive.SharePointArchive({0})",
                                                             connectionString));

            // make sure we trim prepended values
            if (connectionString.ToLowerInvariant().StartsWith("sharepoint:".ToLowerInvariant()))
            {
                // Prefix matching ignores case, and only a recognised prefix leads to trimming:
                // "SharePoint: S " becomes "S", while a string with no known prefix is kept
                // exactly, spaces included. "sharepoint:" cannot match "sharepointonline:" because
                // its colon falls where the other has an 'o'.
                siteUrl = connectionString.Substring("sharepoint:".Length).Trim();
            }
            else if (connectionString.ToLowerInvariant().StartsWith("dalmevel:".ToLowerInvariant()))
            {
                siteUrl = connectionString.Substring("dalmevel:".Length).Trim();
            }
            else if (connectionString.ToLowerInvariant().StartsWith("sharepointonline:".ToLowerInvariant()))
            {
                siteUrl = connectionString.Substring("sharepointonline:".Length).Trim();
            }
            else
            {
                siteUrl = connectionString;
            }

            this.uploadSettings = new ZdArchiveDocumentUploadSettings();
           
            // Points the controller at the site before storing it, so IsValidUrl,
            // CredentialsRequired and every later call on this instance work against that URL.
            controller.SetDataStoreAccessor(siteUrl);
            this.controller = controller;
        }

        /// <summary>
        /// Validity is decided entirely by the controller for the URL set in the constructor; this
        /// method only logs its entry.
        /// </summary>
        public bool IsValidUrl()
        {
            Logger.LogMethodStart();
            return controller.IsDataStoreValid();
        }

        public bool CredentialsRequired()
        {
            Logger.LogMethodStart();
            return controller.RequiresCredentials();
        }

        public bool GetCredentialsFromUser()
        {
            // Passes the site URL, a delegate that asks the controller again whether credentials
            // are needed, and the controller's SetCredentials as the receiver for collected
            // credentials; the helper's result is returned unchanged.
            return CredentialsHelper.GetCredentialsFromUser(this.siteUrl, () => CredentialsRequired(), controller.SetCredentials);
        }


        #region ArchiveProvider interface

        /// <summary>
        /// Requires CurrentFolder to have been set, since currentFolder and documentLibrary are
        /// read to build the target path. Mutates the caller's document: DocumentType may be filled
        /// in, and DocumentType and ArchivedBy entries are added to its properties before upload.
        /// Returns whatever URL the controller reports.
        /// </summary>
        public string UploadDocument(ArchiveDocument document, string path)
        {

            if (document == null)
            {
                // Both argument checks throw ArgumentException, not ArgumentNullException, before
                // anything on the document is changed.
                throw new System.ArgumentException("Invalid parameter document");
            }

            if (path == null || path == "")
            {
                throw new System.ArgumentException("Invalid parameter path");
            }

            // Documents without a type are archived under the base "Dalmevel" content type.
            if (document.DocumentType == null || document.DocumentType == String.Empty)
            {
                document.DocumentType = dalmevelParentContentType;
            }

            // Copies the type into the property set, which is the only metadata handed to
            // controller.Archive.
            document.DocumentProperties.Add("DocumentType", document.DocumentType);

            Logger.Log(LogLevels.Verbose, String.Format("SharePointArchive.UploadDocument(): Uploading document: {0} Document Type: {1}",
                                                             document.Name, document.DocumentType));

            try
            {

                string destinationDocUrl = String.Empty;
                string destinationLibrary = this.documentLibrary;
                // The archived file name is the local file's name without its directory.
                string fileName = Path.GetFileName(path);
                string destinationSubFolder = String.Empty;

                // Worked case: currentFolder "Docs/Invoices/Paid" and library "Docs" (4 chars)
                // give 18 > 5, so the sub-folder is Substring(5) = "Invoices/Paid"; for "Docs" or
                // "Docs/" the test fails and the sub-folder stays empty.
                if (this.currentFolder.Length > this.documentLibrary.Length + 1)
                {
                    destinationSubFolder = this.currentFolder.Substring(this.documentLibrary.Length + 1); ;
                }
                // Records the account the process runs under, not the document's author.
                document.DocumentProperties.Add("ArchivedBy", UserAccounts.GetCurrentProcessUserName());


                // Upload via webservices
                 using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                 {
                       // The file is opened read-only with FileShare.ReadWrite so that another
                       // process holding it open for writing does not block the upload; the stream
                       // is closed as soon as Archive returns or throws. Library, sub-folder and
                       // file name are joined into the target path.
                       destinationDocUrl = controller.Archive(fileStream, UrlBuilder.Combine(destinationLibrary, destinationSubFolder, fileName), document.DocumentProperties); ;
                 }

                // An empty URL is not treated as a failure: it simply goes unlogged and is
                // returned to the caller.
                if (!string.IsNullOrEmpty(destinationDocUrl))
                {
                    Logger.Log(LogLevels.Verbose,
                               "SharePointArchive.UploadDocument(): Successfully uploaded document: {0} To: {1}",
                               document.Name,
                               destinationDocUrl);
                }

                return destinationDocUrl;
            }
            catch (Exception e)
            {
                // Every upload failure is logged with its message and passed on to the caller.
                Logger.Log(LogLevels.Error,
                          String.Format("SharePointArchive.UploadDocument(): Error uploading document: {0}",
                                        e.Message));
                throw e;
            }
        }
       

        /// <summary>
        /// Returns true only when the controller's Delete completes; an empty URL returns false
        /// without calling it.
        /// </summary>
        public bool DeleteDocument(string documentUrl)
        {
            if (documentUrl == string.Empty )
            {
                Logger.Log(LogLevels.Info, "SharePointArchive.DeleteDocument(): Invalid file path.");
                return false;
            }
            bool retVal = false;
            try
            {
                this.controller.Delete(documentUrl);
                retVal = true;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error, e, "SharePointArchive.DeleteDocument(): ");

                // SOAP faults and invalid casts are logged and swallowed, so the method returns
                // false; any other exception is rethrown with its original stack.
                if (e is System.Web.Services.Protocols.SoapException ||
                    e is InvalidCastException)
                {
                    // item may have been deleted.. but do not show this error
                }
                else
                {
                    throw;
                }
            }

            return retVal;
        }

        public ArchiveSearch InitializeSearch()
        {
            return new ArchiveSearch(this, "deprecated function", this.credential);
        }

        /// <summary>
        /// Only CustomFieldSearch is reported as Supported. Any other value, which can only come
        /// from a cast since the enum has one member, is NotRecognized.
        /// </summary>
        public ArchiveIsSupported IsSupported(ArchiveFunctionID propertyID)
        {
            try
            {
                switch (propertyID)
                {
                    case ArchiveFunctionID.CustomFieldSearch:
                        return ArchiveIsSupported.Supported;
                    default:
                        return ArchiveIsSupported.NotRecognized;
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error, "SharePointArchive.IsSupported(): " + e.Message);
                throw e;
            }
        }

        /// <summary>
        /// This function locates the documents matching all the properties of documentToMatch 
        /// within the archive.
        /// </summary>
        /// <param name="documentToMatch">The pattern to match in the ArchiveProvider</param>
        /// <returns>The matched documents</returns>
        public ArchiveDocument[] GetDocuments(ArchiveDocument documentToMatch, ArchiveDocumentPropertyDefinition[] documentPropertiesToReturn)
        {
            // Requires a pattern with at least one property. The search covers the library taken
            // from CurrentFolder, recursively, and returns an empty array instead of throwing for
            // the exception types tolerated in the catch.
            Logger.Log(LogLevels.Verbose, "Getting documents from SharePoint site: {0}", this.siteUrl);

            if (documentToMatch == null || documentToMatch.DocumentProperties.Count == 0)
            {
                Logger.Log(LogLevels.Error, "Cannot search for documents, document to match not specified");
                throw new ArgumentNullException("documentToMatch");
            }

            ArchiveDocument[] documents;
            QueryStatement query = null;
            // One property becomes a single IsMatch condition, and the loop only fetches that sole
            // key. With two or more, e.g. DocumentType=Invoice and ArchivedBy=X, each becomes an
            // IsMatch condition under one logical AND, so a result must match all of them.
            if (documentToMatch.DocumentProperties.Count == 1)
            {
                string fieldId = string.Empty;
                foreach (string key in documentToMatch.DocumentProperties.Keys)
                {
                    fieldId = key;
                }
                query = new QueryConditionStatement(fieldId, documentToMatch.DocumentProperties[fieldId], QueryConditionStatementTypes.IsMatch);

            }
            else
            {
                // Create a statement that will perform a logical AND of the conditions specified.
                query = new QueryLogicStatement(QueryLogicStatementTypes.LogicalAnd);
                foreach (string key in documentToMatch.DocumentProperties.Keys)
                {
                    QueryConditionStatement condition = new QueryConditionStatement(key, documentToMatch.DocumentProperties[key], QueryConditionStatementTypes.IsMatch);
                    ((QueryLogicStatement)query).QueryStatements.Add(condition);
                }
            }

            DataStoreQuery searchQuery = new DataStoreQuery(this.siteUrl, this.documentLibrary, query, 0);
            searchQuery.Recursive = true;
            // Requested property names go into MetadataToReturn; the same list filters each
            // result's metadata below.
            if (documentPropertiesToReturn != null)
            {
                foreach (ArchiveDocumentPropertyDefinition property in documentPropertiesToReturn)
                {
                    searchQuery.MetadataToReturn.Add(property.Name);
                }
            }


            try
            {
                IList<DataStoreDocument> results = controller.Search(searchQuery);
                documents = new ArchiveDocument[results.Count];

                for (int i = 0; i < results.Count; i++)
                {
                    // Each result becomes an ArchiveDocument rooted at this site, with its URL,
                    // type and file name copied over.
                    documents[i] = new ArchiveDocument(this.siteUrl, results[i].Url.ToString());
                    documents[i].DocumentType = results[i].DocumentType;
                    documents[i].Name = results[i].FileName;
                    // With no list of properties to return (null or empty), every metadata item of
                    // the result is copied; otherwise only items whose field name was requested.
                    if (documentPropertiesToReturn == null || documentPropertiesToReturn.Length == 0)
                    {
                        foreach (MetadataItem item in results[i].Metadata)
                        {
                            documents[i].DocumentProperties.Add(item.FieldName, item.Value);
                        }
                    }
                    else
                    {
                        foreach (MetadataItem item in results[i].Metadata)
                        {
                            if (searchQuery.MetadataToReturn.Contains(item.FieldName))
                            {
                                documents[i].DocumentProperties.Add(item.FieldName, item.Value);
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error, e, "SharePointArchive.GetDocuments(): ");

                // The array is reset before deciding whether to swallow the error, so a tolerated
                // failure yields zero documents rather than a partly filled array.
                documents = new ArchiveDocument[0];

                //On these errors the lets not show any errors to the user 
                if (e is System.Web.Services.Protocols.SoapException ||
                e is InvalidCastException ||
                e is System.FormatException ||
                e is ArgumentException ||
                e is ApplicationException)
                {

                }
                else
                {
                    throw;
                }
            }
            return documents;
        }

        public ArchiveDocument GetDocument(string documentName, ArchiveDocumentPropertyDefinition[] documentPropertiesToReturn)
        {
            ArchiveDocument doc = null;

            string[] metadataProperties = null;
            if (documentPropertiesToReturn != null)
            {
                metadataProperties = new string[documentPropertiesToReturn.Length];
                for (int i = 0; i < metadataProperties.Length; i++)
                {
                    metadataProperties[i] = documentPropertiesToReturn[i].Name;
                }
            }
            var document = (DalmevelSharePointService.DocumentInfo)null;

            try
            {
                if (document == null)
                {
                    return null;
                }

                doc = new ArchiveDocument(this.siteUrl, document.FileUrl);
                doc.DocumentType = document.ContentTypeName;
                doc.Name = document.FileName;

                foreach (DalmevelSharePointService.DictionaryEntry entry in document.Properties)
                {
                    // Only the first value for a key is kept; later entries with the same key are
                    // skipped.
                    if (!doc.DocumentProperties.ContainsKey(entry.Key.ToString()))
                    {
                        doc.DocumentProperties.Add(entry.Key.ToString(), entry.Value);
                    }
                }


            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error, e, "SharePointArchive.GetDocument(): ");
                if (e is System.Web.Services.Protocols.SoapException ||
                    e is InvalidCastException ||
                    e is System.FormatException || e is ArgumentException)
                {
                    // this is a 'non fatal' error
                }
                else
                {
                    throw;
                }
            }
            return doc;
        }

        public string[] GetFolderList()
        {
            string[] folderList;

            try
            {

                folderList = null;                    
                
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error, e, "SharePointArchive.GetFolderList(): ");
                folderList = new string[0];

                if (e is System.Web.Services.Protocols.SoapException ||
                    e is InvalidCastException || e is ArgumentException)
                {
                    //We are going to ignore these errors
                }
                else
                {
                    throw;
                }

            }
            return folderList;
        }

        public int GetSharePointVersion()
        {
            try
            {
                return 14;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error,e, "SharePointArchive.GetSharePointVersion(): ");
                if (e is System.Web.Services.Protocols.SoapException ||
                    e is InvalidCastException || e is ArgumentException)
                {
                    return 12;
                }
                else
                {
                    throw;
                }

            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion

    }

    public enum ActionIfExistsType
    {
        Overwrite,
        Autoname,
        Fail
    }

    /// <summary>
    /// Has a single member, the one IsSupported answers as Supported.
    /// </summary>
    public enum ArchiveFunctionID
    {
        CustomFieldSearch
    }

    /// <summary>
    /// IsSupported in this file returns only Supported or NotRecognized.
    /// </summary>
    public enum ArchiveIsSupported
    {
        Supported,
        NotSupported,
        NotRecognized
    }
}
