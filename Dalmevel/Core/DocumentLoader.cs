/*
 * Keeps a table of the program's '.zd' files keyed by path, whose values are a bare path string
 * for a file not yet read, a DocumentOriginal for an opened document, or a BatchDocument, and
 * loads, reloads, renames and deletes those entries and their files on disk. Files arrive from the
 * local workspace folder through LoadDocumentsAndBatches or from a group file through
 * LoadGroupFile, which runs a DocumentConverter and files its outputs. BatchLicensed must be set
 * before loading for batches to be read. The batch registry by Id and several settings are static,
 * so every loader instance shares them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Xml;
using Dalmevel.DataModel.Enums;
using Dalmevel.SupportClasses;
using Dalmevel.Utilities;
using System.Runtime.InteropServices;
using Dalmevel.DataModel;


namespace Dalmevel.Core
{
	/// <summary>
	/// DocumentLoader is responsible for loading the '.zd' files into the
	/// program.
	/// </summary>
    [ComVisible(false)]
    public class DocumentLoader
    {
        #region Private Fields
        /// <summary>
        /// The files that were loaded.
        /// </summary>
        private StorageOfItems docFileTable;
		/// <summary>
		/// Static, so shared by every loader; LoadGroupFile reads it after conversion to decide
		/// whether to ask the user about continuing.
		/// </summary>
		private static bool errorsInProcessing = false;
        /// <summary>
        /// FromGroupFile appends each batch it imports here; nothing in this class removes entries,
        /// so the list grows with every import.
        /// </summary>
        private List<BatchDocument> unprocessedBatches = new List<BatchDocument>();
        /// <summary>
        /// Paths of the .zdd files created by the latest group import; LoadGroupFile clears it
        /// first, and NewDocsNames hands out this same list.
        /// </summary>
        private List<string> loadedNormalDocument = new List<string>();
		/// <summary>
		/// Static and set through BatchLicensed; it gates batch loading in LoadDocumentsAndBatches
		/// and is passed to the converter in FromGroupFile.
		/// </summary>
		private static bool batchLicensed = false;
        /// <summary>
        /// Static registry of batches by Id, shared across loaders; AddFile(BatchDocument)
        /// registers only the first batch seen for each Id, and imported items are matched to their
        /// batch through it.
        /// </summary>
        private static Dictionary<Guid, BatchDocument> loadedBatches = new Dictionary<Guid, BatchDocument>();
        /// <summary>
        /// Passed to the converter as BatchHoldForPreview on every group import.
        /// </summary>
        private bool batchHoldForPreviewSettings;
		/// <summary>
		/// Static; the FromApi setter raises it and LoadGroupFile resets it to false when it
		/// finishes normally.
		/// </summary>
		private static bool fromApi = false;
		/// <summary>
		/// Static, so a value set through DefaultEmailFormat on one loader applies to all of them;
		/// LoadGroupFile passes it to each conversion.
		/// </summary>
		private static EmailFormats defaultEmailFormat = default(EmailFormats);
		/// <summary>
		/// Raised by OnClearTags once a group file has been loaded.
		/// </summary>
		public event ClearTagsHandler TagsCleared;
        /// <summary>
        /// Handed to the event arguments by reference and cleared right after the handlers run, so
        /// a handler that keeps the names must copy them.
        /// </summary>
        private List<string> listOfCleared = new List<string>();

		/// <summary>
		/// Result of GetGroupFileStatus; Error is also what it returns when no recognised status
		/// line is found.
		/// </summary>
		enum PrintStatus
		{
			Started,
			Finished,
			Aborted,
			Error,
		}
		#endregion

        #region Public Fields
        public string LastAddedName
        {
            get { return docFileTable.LastNameAdded; }
        }
        #endregion

        #region Public Properties
        public List<string> Batches
        {
            get { return this.docFileTable.BatchList; }
        }
        public int DocumentsCount
        {
            get { return docFileTable.DocumentsCount; }
        }
        /// <summary>
        /// Returns the live list, which the next LoadGroupFile clears and refills.
        /// </summary>
        public List<string> NewDocsNames
        {
            get { return loadedNormalDocument; }
        }
        public bool FromApi
        {
            set { fromApi = value; }
        }
        public EmailFormats DefaultEmailFormat
        {
            get { return defaultEmailFormat; }
            set { defaultEmailFormat = value; }
        }
        public int Count
        {
            get { return this.docFileTable.Count; }
        }

        #endregion

        #region Constructor
        /// <summary>
		/// Constructor.
		/// </summary>
		public DocumentLoader()
		{
			// Create the list of files.
			this.docFileTable = new StorageOfItems();
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public Document ReloadDocument(string filename)
        {
            // Only a live DocumentOriginal or an unread path entry is replaced by a
            // DocumentOriginal freshly read from the file; a disposed original, a batch or a
            // missing entry gives null.
            DocumentOriginal tempDoc = this.docFileTable[filename] as DocumentOriginal;

            if (tempDoc != null && !tempDoc.IsDisposed)
            {
                DocumentOriginal dof = new DocumentOriginal(filename);
                this.docFileTable[filename] = dof;
                return new Document(dof);
            }

            string file = this.docFileTable[filename] as String;
            if ( file != null )
            {
                DocumentOriginal dof = new DocumentOriginal(filename);
                this.docFileTable[filename] = dof;
                return new Document(dof);
            }
            return null;
            
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public BatchDocument ReloadBatch(string filename)
        {
            // Only an entry already holding a BatchDocument is replaced by one re-read from disk;
            // an unread path entry is not upgraded here.
            BatchDocument bat = this.docFileTable[filename] as BatchDocument;

            if (bat != null)
            {
                BatchDocument dof = new BatchDocument(filename);
                this.docFileTable[filename] = dof;
                return dof;
            }

            return null;
        }
        /// <summary>
        /// Lists the top-level entries, meaning batches and standalone documents, with documents
        /// belonging to a batch left out. For example, keys [a.zdi, b.zdb, c.zdd] where b contains
        /// a.zdi: a is added, b's children then remove a again, and b and c are added, giving [b,
        /// c] before sorting.
        /// </summary>
        public string[] GetProcessedArrayOfFiles()
        {
            ArrayList files = new ArrayList();
            ArrayList includedFiles = new ArrayList();
            List<string> filesFromMemory = this.docFileTable.Keys;

            foreach (string file in filesFromMemory)
            {
                if (this.docFileTable.BatchList.Contains(file))
                {
                    BatchDocument currentBatch = StorageOfItems.Batches[file];
                    foreach (DocumentInfo doc in currentBatch.Documents)
                    {
                        includedFiles.Add(doc.FileName);
                        // A child seen before its batch has already been added, so it is removed
                        // here; one seen afterwards is kept out by includedFiles.
                        files.Remove(doc.FileName);
                    }
                }

                if (files.Contains(file))
                {
                    Logger.Log(LogLevels.warning, "Duplicate value detected in Doc File Table: {0}", file);
                }
                else if (!includedFiles.Contains(file))
                {
                    files.Add(file);
                }
            }
            // The default sorter puts the newest creation time first; paths that cannot be read
            // compare equal.
            files.Sort(new DescendDateFileNameSorter());
            return (string[])files.ToArray(typeof(string));
        }

        /// <summary>
        /// Saves all new document info to the batch document.
        /// </summary>
        /// <param name="doc">Document that was updated.</param>
        public void SaveDocumentInfo(Document doc)
        {
            // An empty string means the document belongs to no batch.
            string batchFile = this.docFileTable.GetParentBatch(doc);
            if (batchFile != String.Empty)
            {
                BatchDocument dob = this.docFileTable[batchFile] as BatchDocument;
                if (dob != null && dob.Documents.Contains(doc.FileName))
                {
                    dob.Documents[doc.FileName].UpdateInfo(doc);
                }
                // The batch is saved even when the document is not among its children.
                if (dob != null)
                {
                    dob.Save();
                }
            }
        }

        public void RenameItem(String oldName, String newName)
        {
            if (this.docFileTable.ContainsKey(oldName))
            {
                // Unread path entries and disposed originals are left under the old name; only
                // live documents and batches are moved.
                DocumentOriginal doc = this.docFileTable[oldName] as DocumentOriginal;
                if (doc != null && !doc.IsDisposed)
                {
                    // The replacement is read from the old object's FileName, not from newName,
                    // and the new key is added before the old one is removed.
                    DocumentOriginal dof = new DocumentOriginal(doc.FileName);
                    this.docFileTable.Add(newName, dof);
                    this.docFileTable.Remove(oldName);
                }
                else
                {
                    BatchDocument bat = this.docFileTable[oldName] as BatchDocument;
                    if (bat != null)
                    {
                        this.docFileTable.Add(newName, bat);
                        this.docFileTable.Remove(oldName);
                    }
                }
            }
        }

        public BatchDocument GetBatchDocument(String fileName)
        {
            // A batch held only as an unread path is constructed from disk on first request and
            // cached in the table; it is not registered in loadedBatches.
            BatchDocument bat = this.docFileTable[fileName] as BatchDocument;
            if (bat != null) return bat;

            string file = docFileTable[fileName] as String;
            if (file != null && file == fileName)
            {
                bat = new BatchDocument(fileName);
                this.docFileTable[fileName] = bat;
                return bat;
            }

            return null;
        }

        public String GetBatchNameFromId(Guid batchId)
        {
            // Only batches registered through AddFile(BatchDocument) can be found; any other Id
            // gives an empty string.
            if (loadedBatches.ContainsKey(batchId))
                return loadedBatches[batchId].Name;
            return String.Empty;
        }

        void OnClearTags()
        {
            // Copying the delegate before the null check keeps an unsubscribe between check and
            // call from leaving it null.
            ClearTagsHandler handler = TagsCleared;
            if (handler != null)
                handler(this, new EventClearTagsEventArgs(listOfCleared));
            listOfCleared.Clear();
        }

        public bool IsDocumentPresent(String filename)
        {
            return this.docFileTable.Keys.Contains(filename);
        }

        public bool IsDocumentLoaded(String filename)
        {
            // An unread path entry counts as present but not loaded; only a live DocumentOriginal
            // returns true.
            DocumentOriginal doc = this.docFileTable[filename] as DocumentOriginal;
            if ( doc != null && !doc.IsDisposed )
                return true;
            return false;
        }

        public bool IsBatchDocumentLoaded(String filename)
        {
            BatchDocument dob = this.docFileTable[filename] as BatchDocument;
            if ( dob != null) return true;
            return false;
        }
       

        public bool ContainsItem(string filename)
        {
            return this.docFileTable.ContainsKey(filename);
        }

        public Document LoadDocument(string filename)
        {
            Logger.Log(LogLevels.information, "Loading Document: {0}", filename);
            // The document is only constructed; it is not added to the file table.
            Document doc = new Document(filename);
            
            return doc;
        }
        public BatchDocument LoadBatch(string filename)
        {
            Logger.Log(LogLevels.information, "Loading Batch Document: {0}", filename);
            // The batch's children are gathered by scanning every batch item in the workspace
            // folder and matching its metadata BatchId; the batch is neither added to the table
            // nor registered by Id.
            BatchDocument dob = new BatchDocument(filename);
            string localFolderPath = ZDFileInfo.GetLocalFolder();
            FolderWorkSpaceManager folderWorkspace = new FolderWorkSpaceManager(localFolderPath);

            foreach (string item in folderWorkspace.BatchItems)
            {
                DocumentInfo newDoc = DocumentInfo.GetMetadata(item);
                if (newDoc.BatchId == dob.Id)
                {
                    dob.Documents.Add(newDoc);
                }
            }
            return dob;
        }
        

        #endregion

        #region Load
        /// <summary>
		/// Loads a list of documents, and adds them to the document
		/// file table.
		/// </summary>
        /// <param name="documentFiles">List of documents to be loaded.</param>
        /// <returns>The number of documents loaded.</returns>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public int LoadDocuments(List<string> documentFiles)
		{
			// Number of document loaded successfully.
			int nLoaded = 0;

			foreach(string documentFile in documentFiles)
			{
				try
				{
					// Check that the document exists.
					if(File.Exists(documentFile))
					{
						// Loading
						nLoaded += 1;
						// The count reflects files found on disk; the status string that AddFile
						// returns is not examined.
						this.AddFile(documentFile);
					}
				}
				catch (IOException e)
				{
                    Logger.Log(LogLevels.error, e, "Error loading document: {0}", documentFile);
				}
			}

			// Return the number loaded.
			return nLoaded;
		}

        /// <summary>
        /// Loads a list of batches, and adds them to the file table.
        /// </summary>
        /// <param name="batchFiles">List of batches to be loaded.</param>
        /// <returns>The number of batches loaded.</returns>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public int LoadBatches(List<string> batchFiles)
        {
            int nLoaded = 0;
            foreach (string batchFile in batchFiles)
            {
                try
                {
                    BatchDocument batchDoc = new BatchDocument(batchFile);
                    // The table entry is written in every case, but only a batch whose Id was not
                    // yet registered is counted.
                    if (this.AddFile(batchDoc))
                    {
                        nLoaded += 1;
                    }
                }

                catch (XmlException e)
                {
                    // A batch file that fails to parse is logged and skipped so the remaining
                    // batches still load.
                    Logger.Log(LogLevels.error, e, "Unable to create batch by file '" + batchFile + "'");
                }
                catch (IOException e)
                {
                    Logger.Log(LogLevels.error, e, "Error loading batch: {0}", batchFile);
                }
			}
			return nLoaded;
        }

        /// <summary>
        /// Loads all batch documents and their child docs along with documents in the root folder
        /// </summary>
        /// <param name="backgrndWorker">Background worker so that it can report progress</param>
        public void LoadDocumentsAndBatches(BackgroundWorker backgrndWorker)
        {
            string localFolderPath = ZDFileInfo.GetLocalFolder();
            FolderWorkSpaceManager folderWorkspace = new FolderWorkSpaceManager(localFolderPath);
            // Standalone documents load whether or not batches are licensed.
            LoadDocuments(folderWorkspace.Documents);
            if(batchLicensed)
            {
                LoadBatches(folderWorkspace.Batches);
                foreach (string item in folderWorkspace.BatchItems)
                {
                    DocumentInfo newDoc = DocumentInfo.GetMetadata(item);
                    if (loadedBatches.ContainsKey(newDoc.BatchId ))
                    {
                        // The batch is fetched through GetBatchDocument so that an entry held only
                        // as a path is read from disk before its children are changed.
                        BatchDocument bat = GetBatchDocument(loadedBatches[newDoc.BatchId].FileName);
                        // Any earlier child entry for this item is dropped so that it is replaced
                        // by the freshly read metadata.
                        if (bat.Documents.Contains(item))
                        {
                            bat.Documents.Remove(item);
                        }
                        bat.Documents.Add(newDoc);
                    }
                    else
                    {
                        // An item whose batch is unknown gets a new batch in the local folder that
                        // takes over its BatchId; AddFile then registers that Id, so later items
                        // with the same Id join this batch.
                        BatchDocument recoveredBatch = new BatchDocument(ZDFileInfo.GetLocalFolder(), Translator.GetTranslatedString("msg.recoveredbatch"), true, true);
                        recoveredBatch.Id = newDoc.BatchId ;
                        recoveredBatch.Documents.Add(newDoc);
                        this.AddFile(recoveredBatch);
                    }
                    this.AddFile(item);
                    // Progress is reported as 0 for each item, so it serves only as a tick; the
                    // worker must have progress reporting enabled, because ReportProgress throws
                    // otherwise.
                    backgrndWorker.ReportProgress(0);
                }
            }
        }
        /// <summary>
        /// Adds the file to the document file table.
        /// </summary>
        /// <param name="file">File to be added.</param>
        /// <returns>String that returns the status of the loaded file.</returns>
        [SecurityPermission(SecurityAction.Assert, Unrestricted = true)]
        public string AddFile(string file)
        {
            // Returns an empty string on success, or a message when the file is already present,
            // has an unknown extension or cannot be read.
            bool contained = false;
            try
            {
                // Constructing FileInfo and reading CreationTime makes a malformed or inaccessible
                // path throw into the catch below.
                FileInfo docFile = new FileInfo(file);
                DateTime creationTime = docFile.CreationTime;
                contained = false;
                if (this.docFileTable.Keys.Contains(file))
                {
                    contained = true;
                }

				if( !contained )
				{
					// The extension match is case-sensitive, so "a.ZDD" falls to the default case.
					// .zdd and .zdi files are stored as their bare path and read later, while .zdb
					// files are parsed at once but not registered by Id.
					switch( Path.GetExtension( file ).TrimStart(new char[] {'.'}) )
					{
						case "zdd" :
						case "zdi":
							this.docFileTable.Add( file, file );
							break;
						case "zdb" :
							this.docFileTable.Add( file, new BatchDocument( file ) );
							break;

						default:
							return string.Format("Failed to load document: '{0}'", file); 
					}

					string successMessage = string.Format("File '{0}' added successfully", file);
					Logger.Log(LogLevels.trace, successMessage);
					return String.Empty;
				}

				else 
				{
					// File is already loaded.
					string alreadyLoadedMessage = string.Format("File '{0}' already loaded", file);
					Logger.Log(LogLevels.warning, alreadyLoadedMessage);
					return alreadyLoadedMessage;
				}		
            }
            catch (Exception ex)
            {
                string failureMessage = string.Format("Failed to load document: '{0}'", file);
                Logger.Log(LogLevels.error, ex, failureMessage);
                // These failures become the returned message; any other exception is rethrown
                // after logging.
                if (ex is ArgumentException || ex is IOException ||
                    ex is System.Security.SecurityException || ex is NotSupportedException ||
                    ex is FormatException || ex is UnauthorizedAccessException)
                {
                    return failureMessage;
                }
                throw;
            }
        }

        /// <summary>
        /// Adds the Document to the document file table.
        /// </summary>
        /// <param name="doc">Document that is to be added.</param>
        public void AddFile(Document doc)
        {
            this.AddFile(doc, true);
        }

        /// <summary>Adds the Document to the document file table.
        /// </summary>
        /// <param name="doc">Document that is to be added.</param>
        /// <param name="enableUI">Whether the UI is to be enabled.</param>
        [SecurityPermission(SecurityAction.Assert, Unrestricted = true)]
        public void AddFile(Document doc, bool enableUI)
        {
            // A null or empty document is reported, through the UI event or only the log, and is
            // not added.
            if (doc == null || doc.IsEmpty())
            {
                string docName = doc != null ? doc.Name : string.Empty;
                if (enableUI)
                {
                    StaticEvents.DocumentLoadFailed(string.Format(Translator.GetTranslatedString("errormsg.emptydoc"), docName), string.Empty, true);
                }
                else
                {
                    Logger.Log(LogLevels.error, string.Format(Translator.GetTranslatedString("errormsg.emptydoc"), docName));
                }
                return;
            }

            // doc.Name is taken as a whole file name, so "Report" becomes "Report.zdd" in the
            // local folder, or "Report (1).zdd" if that file exists.
            string zddFileName = GetUniqueFileName(ZDFileInfo.GetLocalFolder(), doc.Name, "zdd", false);
            if (doc.RootSection != null)
                doc.Name = Path.GetFileNameWithoutExtension(zddFileName);
            doc.FileName = zddFileName;
            // The document is saved before it is added, so the table entry always points at a file
            // that has been written.
            doc.Save();

            Logger.Log(LogLevels.information, "Adding document to file table: {0} Subject: {1}", doc.FileName, doc.DeliveryInfo.Subject);
            this.docFileTable.Add(doc.FileName, doc.DocumentOriginal);
        }

        [SecurityPermission(SecurityAction.Assert, Unrestricted=true)] 
        public bool AddFile(BatchDocument batch)
        {
            // The table entry is always written, but a batch whose Id is already registered leaves
            // the first instance in loadedBatches and returns false.
            this.docFileTable.Add(batch.FileName, batch);
            if (!loadedBatches.ContainsKey(batch.Id))
            {
                loadedBatches.Add(batch.Id, batch);
                return true;
            }
            return false;
        }
        #endregion

        #region Delete

        /// <summary>
		/// Deletes all documents.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
		public void DeleteAll()
		{
			// Each key is resolved as a document first and as a batch only if no document is
			// found; keys are dropped only by the Clear after the loop, not inside it.
			List < string > files = this.docFileTable.Keys;
			foreach(string doc in files)
			{
                
                Document tempDoc = Document.GetDocument(doc);
                if (tempDoc != null)
			    {
                    // Locking issues on import, set the deleted flag to stop
                    // the doc being deserialized.
                    tempDoc.IsDeleted = true;
			        if (tempDoc.FileName != null && tempDoc.FileName != string.Empty)
			        {
			            if (File.Exists(tempDoc.FileName))
			            {
			                File.Delete(tempDoc.FileName);
			            }
			        }
                }
				else
                {
				    BatchDocument tempBatch = GetBatchDocument(doc);
				    if (tempBatch != null)
				    {
				        // Locking issues on import, set the deleted flag to stop
				        // the batch and children being deserialized.
				        tempBatch.IsDeleted = true;
				        tempBatch.DeleteDocuments();
				        if (tempBatch.FileName != null && tempBatch.FileName != string.Empty)
				        {
				            if (File.Exists(tempBatch.FileName))
				            {
				                File.Delete(tempBatch.FileName);
				            }
				        }
                    }
                }
			}
			docFileTable.Clear();
		}

        /// <summary>
        /// Deletes a batch document.
        /// </summary>
        /// <param name="doc">Batch Document to be deleted.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)] 
        public void DeleteDocument(BatchDocument doc)
        {
            if (doc == null)
            {
                Logger.Log(LogLevels.error, "DocumentLoader.DeleteDocument(Batch) Batch is null");                
                throw new ArgumentNullException("doc");
            }

            string path = doc.FileName;
            // The batch is resolved again from the shared batch storage by path, so the caller's
            // instance may differ from the one actually deleted.
            doc = StorageOfItems.Batches[path];

            if (doc == null)
            {
                string message = string.Format(Translator.GetTranslatedString("errormsg.deletedoc"), path);
                Logger.Log(LogLevels.error, message);                
                throw new ApplicationException(message);
            }

            try
            {
                // To stop deserialization of deleting documents we need to set IsDeleted
                // before removal from the storage of items.
                doc.IsDeleted = true;

                // Children are deleted one by one through DeleteDocument(Document); a failure
                // partway leaves the earlier children deleted and the batch file in place.
                foreach (DocumentInfo docInfo in doc.Documents)
                {
                    // Note that this will deserialize the zdd and bring it into the storage
                    // of items.
                    Document tempDoc = new Document(docInfo.FileName);
                    if (tempDoc != null)
                    {
                        this.DeleteDocument(tempDoc);
                    }
                }
                
                // The batch leaves the shared storage and the table before its file is deleted.
                StorageOfItems.Batches.Remove(path);

                if (this.docFileTable.Keys.Contains(path))
                {
                    this.docFileTable.Keys.Remove(path);
                }
                
                File.Delete(path);

                Logger.Log(LogLevels.trace, string.Format("Batch: '{0}' deleted successfully", path));
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.error, ex, string.Format("Failed to delete document: '{0}'", path));
                // Every failure is rethrown as ApplicationException with the original exception as
                // the inner exception.
                throw new ApplicationException(string.Format("Failed to delete document: '{0}'", path), ex);
            }
        }

        /// <summary>
        /// Deletes the document.
        /// </summary>
        /// <param name="doc">Document to be deleted.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public void DeleteDocument(Document doc)
		{
			if(doc == null)
			{
                Logger.Log(LogLevels.error, "DocumentLoader.DeleteDocument(Document) Document is null");
				throw new ArgumentNullException("doc");
			}

			string path = doc.FileName;

			try
			{
                // The deleted flag is set before anything else so the document is not read back
                // while it is being removed.
                doc.IsDeleted = true;

                StorageOfItems.Documents.Remove(path);
                
                // Remove the file reference. This ensures that
                // as objects are removed form the collection the
                // collection is not enumerated.
                if (this.docFileTable.Keys.Contains(path))
                {
                    this.docFileTable.Keys.Remove(path);
                }

                // File.Delete does not throw when the file is already gone, so a missing file
                // still counts as deleted.
                File.Delete(path);

                Logger.Log(LogLevels.trace, string.Format("Document: '{0}' deleted successfully", path));
			}
			catch (Exception ex)
			{
                Logger.Log(LogLevels.error, ex, string.Format("Failed to delete document: '{0}'", path));
                throw new ApplicationException(string.Format("Failed to delete document: '{0}'", path), ex);
			}
		}
        #endregion

        #region File Integrity
        /// <summary>
        /// Reads the print status from the given group file.
        /// </summary>
        /// <param name="grpFile">Group file to be read.</param>
        private static PrintStatus GetGroupFileStatus(string grpFile)
		{
			// Only the first line beginning with "Print status=", matched without regard to case,
			// is examined. For example, "PRINT STATUS= Printing started" gives Started, while a
			// value matching none of the three phrases leaves Error.
			PrintStatus printStatus = PrintStatus.Error;
			StreamReader stream = null;
            try
            {
                stream = new StreamReader(grpFile);
                string line = String.Empty;
                while ((line = stream.ReadLine()) != null)
                {
                    if (line.ToLower().StartsWith("Print status=".ToLower()))
                    {
                        String status = GetLineValue(line, "Print status=");
                        if (status.ToLower().StartsWith("Printing finished successfully".ToLower()))
                            printStatus = PrintStatus.Finished;
                        else if (status.ToLower().StartsWith("Printing started".ToLower()))
                            printStatus = PrintStatus.Started;
                        else if (status.ToLower().StartsWith("Print job was aborted".ToLower()))
                            printStatus = PrintStatus.Aborted;
                        break;
                    }
                }
            }
			catch(Exception ex)
			{
				Logger.Log(LogLevels.error, ex, "DocumentLoader:IsGroupFileComplete");
                // Read failures such as a missing file are logged and yield Error; other exception
                // types are rethrown, and the reader is closed in every case.
                if (!(ex is IOException || ex is ArgumentException || ex is NullReferenceException))
                    throw;
			}
			finally
			{
				if(stream != null)
					stream.Close();
			}
            Logger.Log(LogLevels.information, "Printer status of {0}", printStatus.ToString());
            return printStatus;
		}


        /// <summary>
        /// Loads the given group file into the program.
        /// </summary>
        /// <param name="grpFile">Group file.</param>
        /// <returns>The number files in the group</returns>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public int LoadGroupFile(string grpFile)
        {
            return this.LoadGroupFile(grpFile, true);
        }

        /// <summary>
        /// Loads the given group file into the program.
        /// </summary>
        /// <param name="grpFile">Group file.</param>
        /// <param name="enableUI">Whether the UI is to be enabled.</param>
        /// <returns>The number files in the group</returns>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public int LoadGroupFile(string grpFile, bool enableUI)
        {
            return this.LoadGroupFile(grpFile, enableUI, true);
        }

        /// <summary>
        /// Loads the given group file into the program.
        /// </summary>
        /// <param name="grpFile">Group file.</param>
        /// <param name="enableUI">Whether the UI is to be enabled.</param>
        /// <param name="processEmbeddedCommands">Whether embedded commands is to be processed.</param>
        /// <returns>The number files in the group</returns>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public int LoadGroupFile(string grpFile, bool enableUI, bool processEmbeddedCommands)
        {
            int returnValue  = 0;
            bool useClassicUI = false;
            bool enableUIWindows = false;
            // Cleared before the import so NewDocsNames lists only the documents from this group
            // file.
            loadedNormalDocument.Clear();
            try
            {
                if (enableUI)
                {
                    useClassicUI = false;
                    enableUIWindows = true;
                }
                else
                {
                    useClassicUI = false;
                    enableUIWindows = false;
                }
                
                LoadLog.Create();
                // The converter deletes the group file after import and uses its default output
                // folder, since the override is empty.
                returnValue = this.FromGroupFile(grpFile, true, useClassicUI, processEmbeddedCommands, DefaultEmailFormat, "");
                if (errorsInProcessing)
                {
                    if (enableUIWindows)
                    {
                        DialogResult answer = StaticEvents.DocumentLoadFailed(Translator.GetTranslatedString("errormsg.errorsduringparsing"),
                                            Translator.GetTranslatedString("questionmsg.continueprocessingcommands"), false);
                        // Answering No returns at once, so TagsCleared is not raised and fromApi
                        // is not reset on that path.
                        if (answer == DialogResult.No)
                        {
                            return returnValue;
                        }
                    }
                }
                OnClearTags();

            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.error, ex, "DocumentLoader:LoadGroupFile");
                // These failures are logged and swallowed, returning 0 when the conversion itself
                // failed; other exception types are rethrown.
                if (!(ex is ApplicationException || ex is ArgumentException || ex is FormatException || ex is System.Security.SecurityException || ex is IOException ||
                ex is UnauthorizedAccessException || ex is NotSupportedException))
                    throw;
            }
            fromApi = false;
            return returnValue;
        }

        #endregion

        /// <summary>
        /// True if batch capability is licensed.
        /// </summary>
        public bool BatchLicensed
        {
            // Static, so it applies to every loader instance; it must be set before
            // LoadDocumentsAndBatches or FromGroupFile for batches to be processed.
            set { batchLicensed = value; }
        }

        /// <summary>
        /// True if batch Hold For Preview setting is checked to allow for Batch Admin UI to be shown.
        /// </summary>
        public bool BatchHoldForPreviewSettings
        {
            set { batchHoldForPreviewSettings = value; }
        }


        #region File Generation
        /// <summary>
        /// Returns a unique file name on the path.
        /// </summary>
        /// <param name="folder">path</param>
        /// <param name="name">file Name</param>
        /// <param name="extension">extension of the file.</param>
        /// <returns>Always returns a unique fileName by adding (1),(2),(3).</returns>
        public static string GetUniqueFileName(string folder, string name, string extension)
        {
            // Treats the extension in name as replaceable, so "Invoice.pdf" with "zdd" gives
            // "Invoice.zdd", then "Invoice (1).zdd", and so on.
            return GetUniqueFileName(folder, name, extension, true);
        }

        /// <summary>
        /// Returns a unique file name on the path.
        /// </summary>
        /// <param name="folder">path</param>
        /// <param name="name">file Name</param>
        /// <param name="extension">extension of the file.</param>
        /// <param name="nameHasExtension">True if the file name contains extension.</param>
        /// <returns>Always returns a unique fileName by adding (1),(2),(3).</returns>
        public static string GetUniqueFileName(string folder, string name, string extension, bool nameHasExtension)
        {
            return GetUniqueFileName(folder, name, extension, nameHasExtension, false);
        }

        /// <summary>
        /// Starts from folder plus name plus extension and, while a file of that name exists,
        /// inserts " (n)" with n counting up from 1. Any directory part of name is dropped.
        /// </summary>
        public static string GetUniqueFileName(string folder, string name, string extension, bool nameHasExtension, bool nameFromEmb)
        {
            string newName = string.Empty;

            try
            {
                if (nameHasExtension)
                {
                    // With nameHasExtension, "Invoice.pdf" and "zdd" first give "Invoice.zdd";
                    // otherwise the whole name is kept, giving "Invoice.pdf.zdd".
                    newName = Path.Combine(folder, Path.GetFileNameWithoutExtension(name));
                }
                else
                {
                    newName = Path.Combine(folder, Path.GetFileName(name));
                }

                newName += "." + extension;
                
                int count = 1;
                while (File.Exists(newName))
                {
                   
                    if (nameHasExtension)
                    {
                        newName = string.Format("{0} ({1}).{2}", Path.GetFileNameWithoutExtension(name), count, extension);
                    }
                    else if (Path.GetExtension(name) != string.Empty && extension != "zdb" && !nameFromEmb)
                    {
                        newName = string.Format("{0} ({1}){2}.{3}", Path.GetFileNameWithoutExtension(name), count, Path.GetExtension(name), extension);
                    }
                    else
                    {
                        newName = string.Format("{0} ({1}).{2}", Path.GetFileName(name), count, extension);
                    }
                    
                    newName = Path.Combine(folder, newName);
                    count += 1;
                }
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.error, e, "DocumentLoader:GetUniqueFileName");
                // On a malformed path, newName is returned as far as it was built, which may be
                // empty or a name that already exists.
                if (!(e is ArgumentException || e is FormatException))
                    throw;
            }
            return newName;
        }

        #endregion

        #region Import

        /// <summary>
        /// Converts a group file and files the created outputs in the table. Inside this method
        /// DefaultEmailFormat is the argument, not the property, and the enableUI parameter is not
        /// read.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public int FromGroupFile(string groupFile, bool deleteAfterImport, bool enableUI,
            bool processEmbeddedCommands, EmailFormats DefaultEmailFormat, string outputFolderOverride)
        {
            //Call the performance montor
            ZdPerfMon.ThePerfMon.LogStartFunction("DocumentLoader.FromGroupFile");

            try
            {
                Logger.Log(LogLevels.information, "DocumentLoader.FromGroupFile()");

                IDocumentConverter zdConverterInt = new DocumentConverter();
                zdConverterInt.BatchHoldForPreview = batchHoldForPreviewSettings;
                zdConverterInt.BatchLicensed = batchLicensed;
                zdConverterInt.DefaultEmailFormat = DefaultEmailFormat;
                zdConverterInt.DeleteAfterImport = deleteAfterImport;
                zdConverterInt.ProcessEmbeddedCommands = processEmbeddedCommands;

                if (!String.IsNullOrEmpty(outputFolderOverride))
                    zdConverterInt.OutputFolder = outputFolderOverride;
                
                // Returns the paths of every file the conversion created.
                List<string> items = zdConverterInt.DoConversion(groupFile);

                Logger.Log(LogLevels.information, string.Format("DocumentLoader.FromGroupFile() Conversion complete, file count: {0}", items.Count));

                // Every batch is created in this first pass so the second pass can attach .zdi
                // items to their batch by Id, whatever order the list is in.
                List<BatchDocument> docBatches = new List<BatchDocument>();
                foreach (string item in items)
                {
                    Logger.Log(LogLevels.information, string.Format("DocumentLoader.FromGroupFile() Created file: {0}", item));

                    string type = Path.GetExtension(item).TrimStart(new char[] { '.' });
                    if (type == "zdb")
                    {
                        docBatches.Add(new BatchDocument(item));
                    }
                }

                // Add the documents in file table
                foreach (string item in items)
                {
                    string type = Path.GetExtension(item).TrimStart(new char[] { '.' });
                    if (type == "zdd")
                    {
                        // Documents are stored as bare paths and read on demand; .zdd files are
                        // also recorded for NewDocsNames.
                        this.docFileTable.Add(item, item);
                        this.loadedNormalDocument.Add(item);
                    }
                    else if (type == "zdi")
                    {
                        this.docFileTable.Add(item, item);
                        DocumentInfo doc = new DocumentInfo(item);
                        foreach (BatchDocument batch in docBatches)
                        {
                            // Each item joins the first batch with a matching Id; an item with no
                            // matching batch is left only in the table.
                            if (batch.Id == doc.BatchId)
                            {
                                batch.Documents.Add(doc);
                                break;
                            }
                        }
                    }
                }
                foreach (BatchDocument batch in docBatches)
                {
                    // Add the document to the unprocessedDocuments list. This will
                    // ensure that the hold status properties are raised on the UI thread
                    // (if required)
                    this.unprocessedBatches.Add(batch);
                    // Batches are registered only after their children have been attached.
                    this.AddFile(batch);
                }
                // Counts every created file, batches and files of other extensions included, not
                // only documents.
                return items.Count;
            }
            catch (ZDBatchLoadFailedException ex)
            {
                // A batch load failure is reported through the static event and returns 0; other
                // exceptions propagate, and the performance log is closed on every path.
                StaticEvents.BatchLoadFailed(string.Format(Translator.GetTranslatedString("errormsg.loadbatch"), ex.Message));
                return 0;
            }
            finally
            {
                ZdPerfMon.ThePerfMon.LogEndFunction();
            }
        }

        private static string GetLineValue(string line, string header)
        {
            // Assumes line begins with header, which the caller checks without regard to case;
            // "Print status= Printing started" gives "Printing started".
            return line.Substring(header.Length).Trim();
        }

        public BatchDocumentStateType GetHoldState(string file)
        {
            return this.docFileTable.GetHoldState(file);
        }

        #endregion
    }
}
