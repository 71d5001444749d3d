using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using Dalmevel.DataModel.Enums;
using Dalmevel.FileSystem;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{
    /// <summary>
    /// Implements a batch document
    /// </summary>
    [ComVisible(false)]
    public class BatchDocument : IDisposable
    {
        #region Members

        /// <summary>
        /// Dataset for a Dalmevel Batch
        /// </summary>
        private ZDBatch dsBatch;

        /// <summary>
        /// Flag which tells whether the batch is marked for deletion
        /// </summary>
        private bool isDeleted;

        /// <summary>
        /// Collection of batched documents
        /// </summary>
        private DocumentCollection documents;

        /// <summary>
        /// Batch document path
        /// </summary>
        string fileName = string.Empty;

        /// <summary>
        /// Lists the documents to be synchronized with the batch
        /// </summary>
        Dictionary<string, DocumentInfo> documentsToSynchronize = new Dictionary<string, DocumentInfo>();
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a batch document from an existing batch file
        /// </summary>
        /// <param name="fileName">The batch file name</param>
        public BatchDocument(string fileName)
        {
            // Only null is rejected here; other bad paths fail while reading the version or the
            // XML.
            if (fileName == null)
            {
                throw new ArgumentNullException("fileName");
            }

            InitialiseBatchDocument(fileName);
        }

        /// <summary>
        /// Creates a batch with the specified name
        /// </summary>
        /// <param name="directory">The directory to create the batch file in</param>
        /// <param name="documentName">The batch name (and file name, without the extension)</param>
        /// <param name="holdBatch">Whether the batch should be submitted as a hold (true) or as content (false)</param>
        /// <param name="addTime">Whether to add the date and time to the filename (true) or not (false)</param>
        public BatchDocument(string directory, string documentName, bool holdBatch, bool addTime)
        {
            DateTime dateTime = DateTime.Now;
            string minute = dateTime.Minute.ToString();
            // Pads single-digit minutes, e.g. minute 5 becomes "05"; the hour is not padded,
            // giving "9.05".
            if (minute.Length != 2)
            {
                minute = "0" + minute;
            }
            string date = dateTime.ToShortDateString();
            // Dots and slashes from the culture's short date become dashes so the date cannot add
            // directory separators to the file name.
            date = date.Replace(".", "-");
            date = date.Replace("/", "-");

            if (addTime)
            {
                documentName = string.Format("{0} [{1} {2}.{3}]", documentName, date, dateTime.Hour, minute);
            }

            if (!string.IsNullOrEmpty(directory) && Directory.Exists(directory))
            {
                // Only the unique name is kept and rejoined with the directory and extension, so
                // an existing batch file is not overwritten.
                documentName = DocumentLoader.GetUniqueFileName(directory, documentName, "zdb", false);
                documentName = Path.GetFileNameWithoutExtension(documentName);
                this.fileName = Path.Combine(directory, documentName);
                this.fileName += "." + "zdb";
            }
            else
            {
                // With no usable directory the path stays empty until a Save writes, and Save then
                // picks a unique name in the local folder.
                this.fileName = string.Empty;
            }

            dsBatch = new ZDBatch();
            // Each new batch gets a fresh Guid and version "1.07", the same value used as the
            // default and the compatibility bound when loading.
            dsBatch.Batch.AddBatchRow(Guid.NewGuid(), documentName, dateTime, "1.07", false);
            RootBatchRow.HoldBatch = holdBatch;
            // Accepting changes here means the Save below finds nothing to write, so the batch
            // file is first written by a later change that is saved.
            dsBatch.AcceptChanges();

            this.documents = new DocumentCollection(OnDocumentDataUpdated, OnDocumentSynchronized);
            Save();
        }

        /// <summary>
        /// Creates a batch
        /// </summary>
        /// <param name="documentName">The batch name</param>
        /// <param name="holdBatch">Whether the batch should be submitted as a hold (true) or as content (false)</param>
        public BatchDocument(string documentName, bool holdBatch)
            : this(string.Empty, documentName, holdBatch, true)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets whether the batch should be submitted as content (false) or as a hold (true)
        /// </summary>
        public bool PreviewBatch
        {
            get
            {
                return RootBatchRow.HoldBatch;
            }

            set
            {
                Logger.Log(LogLevels.Information, string.Format("BatchDocument.PreviewBatch.Set() Value = {0}", value));
                RootBatchRow.HoldBatch = value;
                // Every assignment saves, even when the value is unchanged.
                Save();
            }
        }

        /// <summary>
        /// Gets or sets the batch document name
        /// </summary>
        public string Name
        {
            get
            {
                if (RootBatchRow != null)
                {
                    return RootBatchRow.Name;
                }
                return string.Empty;
            }

            set
            {
                //Get the current name
                string currentName = this.Name;
                // Null or empty names and changes only in case are ignored and do not save.
                if (!string.IsNullOrEmpty(value) 
                    && value.ToLower() != currentName.ToLower()
                    && RootBatchRow != null)
                {
                    RootBatchRow.Name = value;
                    Save();
                }
            }
        }

        /// <summary>
        /// Gets the number of the documents contained in the batch
        /// </summary>
        public int DocumentsCount
        {
            get
            {
                return this.documents.Count;
            }
        }
        /// <summary>
        /// Gets the collection of batched documents
        /// </summary>
        public DocumentCollection Documents
        {
            get
            {
                return this.documents;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this batch is empty (has no documents)
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return this.DocumentsCount == 0;
            }
        }

        /// <summary>
        /// Gets or sets whether the batch is deleted or not
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return this.isDeleted;
            }
            set
            {
                this.isDeleted = value;
            }
        }

        /// <summary>
        /// Gets the first row from dsBatch which has the root level 
        /// information for this batch
        /// </summary>
        private ZDBatch.BatchRow RootBatchRow
        {
            get
            {
                // The root information is always row 0 of the Batch table.
                return this.dsBatch.Batch[0];
            }
        }

        /// <summary>
        /// Gets the version for this batch
        /// </summary>
        public string Version
        {
            get
            {
                return RootBatchRow.Version;
            }
            set
            {
                // Null, empty or unchanged versions are ignored, so no save happens for them.
                if (value != null && RootBatchRow != null && value.Length > 0 && value != RootBatchRow.Version)
                {
                    RootBatchRow.Version = value;
                    Save();
                }
            }
        }

        /// <summary>
        /// Gets the full path of the batch document
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
        }

        /// <summary>
        /// Gets or sets the unique batch id
        /// </summary>
        public Guid Id
        {
            get
            {
                return RootBatchRow.BatchId;
            }
            set
            {
                RootBatchRow.BatchId = value;
                Save();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Renames the batch
        /// </summary>
        /// <param name="newFileName">The new batch file path</param>
        public void Rename(string newFileName)
        {
            Logger.Log(LogLevels.Information, "BatchDocument.Rename()");

            // Case-sensitive comparison, so a path that differs only in case still goes through
            // File.Move.
            if (newFileName == this.FileName)
            {
                //Name was not changed
                return; 
            }
            string oldFileName = this.FileName;
            try
            {
                // The file is moved before the field and Name change, so the save triggered by the
                // Name setter writes to the new path.
                File.Move(oldFileName, newFileName);
                fileName = newFileName;
                Name = Path.GetFileNameWithoutExtension(newFileName);
            }
            catch (Exception ex)
            {
                // Restores the old path and name when the move or the follow-up save fails, then
                // rethrows to the caller.
                fileName = oldFileName;
                Name = Path.GetFileNameWithoutExtension(FileName);
                Logger.Log(LogLevels.Error, ex, "BatchDocument.Rename() Error while renaming batch document: " + newFileName);
                throw ex;
            }
        }

        /// <summary>
        /// Updates the document infos from the specified
        /// DocumentLoader after its name has been renamed
        /// </summary>
        /// <param name="docLoader">The DocumentLoader</param>
        /// <param name="oldFileName">The old file name</param>
        /// <param name="newFileName">The new file name</param>
        public void UpdateDocumentInfos(DocumentLoader docLoader, string oldFileName, string newFileName)
        {
            Logger.Log(LogLevels.Information, "BatchDocument.UpdateDocumentInfos()");

            if (Documents.Contains(oldFileName))
            {
                // Renamed first so the entry can be reached by its new name below.
                Documents.RenameItem(oldFileName, newFileName);
                Documents[newFileName].UpdateInfo(docLoader, newFileName);
                // The old lower-cased key is dropped so no pending update stays under the former
                // name.
                documentsToSynchronize.Remove(oldFileName.ToLower());
            }
        }

        /// <summary>
        /// Syncronizes the document information of all documents in the
        /// batch from the specified DocumentLoader.
        /// </summary>
        /// <param name="docLoader">The DocumentLoader containing the new info</param>
        public void UpdateDocumentInfos(DocumentLoader docLoader)
        {
            Logger.Log(LogLevels.Information, "BatchDocument.UpdateDocumentInfos()");

            foreach (string docKey in this.Documents.Keys)
            {
                this.Documents[docKey].UpdateInfo(docLoader);
            }
        }

        /// <summary>
        /// Synchronizes the documents in the batch with the given DocumentLoader
        /// </summary>
        /// <param name="docLoader">The DocumentLoader</param>
        public void UpdateDocuments(DocumentLoader docLoader)
        {
            Logger.Log(LogLevels.Information, "BatchDocument.UpdateDocuments()");

            // A deleted batch never pushes changes to open documents.
            if (IsDeleted || documentsToSynchronize.Count == 0)
            {
                return;
            }

            // Keys are copied and removals deferred because removing from a Dictionary while
            // enumerating it throws.
            List<string> keys = new List<string>(documentsToSynchronize.Keys);
            List<string> processedKeys = new List<string>();
            foreach (string key in keys)
            {
                // Only documents whose update succeeded leave the pending list; the rest are
                // retried on the next call.
                if (documentsToSynchronize[key].UpdateDocument(docLoader))
                {
                    processedKeys.Add(key);
                }
            }

            foreach (string key in processedKeys)
            {
                documentsToSynchronize.Remove(key);
            }
        }

        public bool UpdateDocument(Document document)
        {
            Logger.Log(LogLevels.Information, "BatchDocument.UpdateDocument()");

            if (document == null || IsDeleted)
            {
                return false;
            }

            // Keys are lower-cased file names, so the match ignores case; a document with nothing
            // pending returns false.
            if (!documentsToSynchronize.ContainsKey(document.FileName.ToLower()))
            {
                return false;
            }

            return documentsToSynchronize[document.FileName.ToLower()].UpdateDocument(document);
        }
        /// <summary>
        /// Deletes the batched documents and removes them from this batch collection
        /// </summary>
        public void DeleteDocuments()
        {
            Logger.Log(LogLevels.Information, "BatchDocument.DeleteDocuments()");

            foreach (DocumentInfo doc in this.documents)
            {
                try
                {
                    File.Delete(doc.FileName);
                }
                catch (Exception de)
                {
                    // These failures are skipped so one locked or missing file does not stop the
                    // rest from being deleted; any other exception stops the loop and leaves the
                    // collection uncleared.
                    if (de is IOException ||
                        de is ArgumentException ||
                        de is NotSupportedException ||
                        de is UnauthorizedAccessException)
                    {
                        // Ignore.
                    }
                    else
                    {
                        throw;
                    }
                }
            }

            // Cleared even when some files could not be deleted and stay on disk.
            this.documents.Clear();
        }

        /// <summary>
        /// Saves the batch document into its associated XML file
        /// </summary>
        public void Save()
        {
            Logger.Log(LogLevels.Information, "BatchDocument.Save()");
            try
            {
                if (!this.IsDeleted)
                {
                    // Only pending DataSet changes cause a write, which is why every data load or
                    // creation ends with AcceptChanges.
                    if (this.dsBatch.HasChanges())
                    {
                        // Changes are accepted before WriteXml, so if the write fails, a later
                        // Save has nothing pending and does not retry until something else
                        // changes.
                        this.dsBatch.AcceptChanges();
                        if (string.IsNullOrEmpty(this.FileName))
                        {
                            this.fileName = DocumentLoader.GetUniqueFileName(ZDFileInfo.GetLocalFolder(), Name, "zdb", false);
                        }
                        this.dsBatch.WriteXml(this.FileName);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error, string.Format("BatchDocument.Save(): Error Saving Batch: {0}", e.Message));
                // Every failure reaches callers as an ApplicationException carrying the translated
                // message, not as its original type.
                throw new ApplicationException(string.Format(Translator.GetTranslatedString("errormsg.savebatch"), this.FileName, e.Message));
            }
        }

        /// <summary>
        /// Compares two batch documents to see if they are the same
        /// </summary>
        /// <param name="doc1">First document to compare</param>
        /// <param name="doc2">Second document to compare</param>
        /// <returns>True if documents are the same, false otherwise</returns>
        public static bool operator == (BatchDocument doc1, BatchDocument doc2)
        {
            bool isEqual = false;
            if (!ReferenceEquals(doc1, null) && !ReferenceEquals(doc2, null))
            {
                // Batches compare equal when their file names hash alike; string hashes are
                // case-sensitive, and two batches that both have an empty path compare equal.
                isEqual = doc1.FileName.GetHashCode() == doc2.FileName.GetHashCode();
            }
            else
            {
                // Both null gives true, exactly one null gives false.
                isEqual = ReferenceEquals(doc1, doc2);
            }
            return isEqual;
        }

        /// <summary>
        /// Compares two batch documents to see if they are not the same
        /// </summary>
        /// <param name="doc1">First document to compare</param>
        /// <param name="doc2">Second document to compare</param>
        /// <returns>True if documents are not the same, false otherwise</returns>
        public static bool operator != (BatchDocument doc1, BatchDocument doc2)
        {
            return !(doc1 == doc2);
        }


        #region DocumentCollection events/callbacks
        /// <summary>
        /// Called when a batched document has been updated
        /// </summary>
        /// <param name="sender">Source document</param>
        /// <param name="e">Event arguments</param>
        private void OnDocumentDataUpdated(object sender, EventArgs e)
        {
            DocumentInfo doc = sender as DocumentInfo;
            if (doc != null)
            {
                // Lower-cased keys make the list case-insensitive; repeated notifications keep the
                // first DocumentInfo.
                if (!documentsToSynchronize.ContainsKey(doc.FileName.ToLower()))
                {
                    documentsToSynchronize.Add(doc.FileName.ToLower(), doc);
                }
            }
        }

        /// <summary>
        /// Called when a batched document has been syncronized with its DocumentInfo
        /// </summary>
        /// <param name="sender">Source document</param>
        /// <param name="e">Event arguments</param>
        private void OnDocumentSynchronized(object sender, EventArgs e)
        {
            DocumentInfo doc = sender as DocumentInfo;
            if (doc != null)
            {
                // Removing an absent key does nothing, so repeated notifications are harmless.
                documentsToSynchronize.Remove(doc.FileName.ToLower());
            }
        }
        #endregion

        /// <summary>
        /// Gets the latest file version of a batch file
        /// by loading the XML and finding the Version element
        /// </summary>
        /// <param name="file">The batch file path</param>
        /// <returns>The version found in the file, or the default version</returns>
        protected string GetFileVersion(string file)
        {
            try
            {
                XmlDataDocument xmlDataDoc = new XmlDataDocument();
                xmlDataDoc.Load(file);

                String ns = xmlDataDoc.DocumentElement.NamespaceURI;
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDataDoc.NameTable);
                // A prefix is needed for XPath to match elements in a default namespace;
                // unprefixed paths match only elements with no namespace.
                if (ns.Length > 0)
                {
                    nsmgr.AddNamespace("ns", ns);
                }
                string xPath = "/ZDBatch/Batch/Version";
                if (!String.IsNullOrEmpty(ns))
                {
                    xPath = "/ns:ZDBatch/ns:Batch/ns:Version";
                }
                XmlNode versionNode = xmlDataDoc.SelectSingleNode(xPath, nsmgr);
                if (versionNode != null)
                {
                    return versionNode.InnerText;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Error, ex, "Exception thrown reading file version for batch file [" + file + "]");

                // These errors fall back to the default version; a missing file raises
                // FileNotFoundException, which is not listed and propagates.
                if (ex is NotSupportedException ||
                    ex is NullReferenceException ||
                    ex is ArgumentException ||
                    ex is XmlException)
                {
                    // Ignore Exceptions - Return Default version below
                }
                else
                {
                    throw;
                }
            }

            // Also returned when the file has no Version element.
            return "1.07";
        }

        private void InitialiseBatchDocument(string fileName)
        {
            this.documentsToSynchronize.Clear();

            string version = GetFileVersion(fileName);
            if (VersionInfo.ToDoubleUK(version) >= Math.Ceiling(VersionInfo.ToDoubleUK("1.07")) ||
                VersionInfo.ToDoubleUK(version) == 0)
            {
                throw new ZDFileVersionException(
                    string.Format(Translator.GetTranslatedString("errormsg.incompatiblefileversion"), fileName, "9.4.2803"));
            }

            dsBatch = new ZDBatch();
            dsBatch.ReadXml(fileName);
            // Marks the loaded rows as unchanged so the Version assignment and later Saves write
            // only real edits.
            dsBatch.AcceptChanges();

            // The version read from the file normally equals the loaded row's Version, so the
            // setter does not save; fileName is still empty at this point and is set on the next
            // line.
            this.Version = version;
            this.fileName = fileName;

            this.documents = new DocumentCollection(OnDocumentDataUpdated, OnDocumentSynchronized);
        }

        /// <summary>
        /// Disposes the batch document
        /// </summary>
        public void Dispose()
        {
            if (dsBatch != null)
            {
                dsBatch.Dispose();
            }
        }

        /// <summary>
        /// Override of the equals method to check for document equality
        /// </summary>
        /// <param name="obj">Object to check for equality with</param>
        /// <returns>True if the object is equal to this instance, false otherwise</returns>
        public override bool Equals(object obj)
        {
            BatchDocument doc = obj as BatchDocument;
            return this == doc;
        }

        /// <summary>
        /// Overrides the standard GetHashCode to compare batches
        /// </summary>
        /// <returns>The hashcode</returns>
        public override int GetHashCode()
        {
            // Matches the equality operator; since Rename changes FileName, the hash changes too,
            // so a batch should not be renamed while held in a hashed collection.
            return FileName.GetHashCode();
        }

        #endregion

    }
}
