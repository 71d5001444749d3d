/*
 * Document is a lightweight handle that forwards almost every property and operation to a
 * DocumentOriginal, which it caches and looks up by file name in StorageOfItems.Documents whenever
 * the cached instance is missing or disposed. The private fileName field is that lookup key, so
 * the FileName setter and Rename keep it in step with the underlying document. Equality and
 * hashing are based on FileName, so two handles over the same document compare equal. Static
 * helpers sit beside the handle: PDF encryption and open checks through the PDFXCp XCPro35_Defs
 * calls, reading a file into bytes, and replacing dynamic fields in text. A protected reader pulls
 * the version number out of a document's XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Dalmevel.Utilities;
using PDFXCp;
using System.Management;

namespace Dalmevel.Core
{
    /// <summary>
    /// Keeps the type out of COM type information. Handles are cheap to create, and several handles
    /// may wrap the same DocumentOriginal held in the shared store.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Document
    {
        /// <summary>
        /// PDFXCp error code for an encrypted document; IsPdfEncrypted reports encryption only when
        /// a read returns exactly this value.
        /// </summary>
        private const int PdfNeedPasswordResult = PDFXCp_Error.PS_ERR_DocEncrypted;

        /// <summary>
        /// Cached target of all forwarding members. It stays null after the constructor for "zdd"
        /// and "zdi" files until the getter fills it from the store.
        /// </summary>
        private DocumentOriginal documentOriginal = null;
        public DocumentOriginal DocumentOriginal
        {
            get
            {
                // A null or disposed cache is replaced by a fresh lookup in
                // StorageOfItems.Documents, keyed by the current fileName, so a handle recovers
                // after its document is reloaded.
                if ((documentOriginal == null) || this.documentOriginal.IsDisposed)
                {
                    documentOriginal = StorageOfItems.Documents[fileName];
                }
                // The lookup may still yield null. The getter logs an error and returns null
                // anyway, so callers that go straight to a member get a NullReferenceException
                // rather than a guarded failure.
                if (documentOriginal == null)
                {
                    Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Error, "Document.get_DocumentOriginal() documentOriginal is null");
                }
                return documentOriginal;
            }
        } 

        public ZDDocument ZDDocument
        {
            // Like most members below, this reads through the DocumentOriginal getter on every
            // call, so each access may trigger a store lookup.
            get { return this.DocumentOriginal.ZDDocument; }
        }

        public Section RootSection
        {
            get { return this.DocumentOriginal.RootSection; }
        }

        public ZDDocument.DocumentRow RootDocumentRow
        {
            get { return this.DocumentOriginal.RootDocumentRow; }
        }

        public string Name
        {
            get { return this.DocumentOriginal.Name; }
            set { this.DocumentOriginal.Name = value; }
        }

        public bool NameFromEmbComm
        {
            get { return this.DocumentOriginal.NameFromEmbComm; }
            set { this.DocumentOriginal.NameFromEmbComm = value; }
        }

        public string Version
        {
            get { return this.DocumentOriginal.Version; }
            set { this.DocumentOriginal.Version = value; }
        }

        public BatchDocumentStateType HoldState
        {
            get { return this.DocumentOriginal.HoldState; }
            set { this.DocumentOriginal.HoldState = value; }
        }

        public Guid BatchId
        {
            get
            {
                // Any exception is turned into Guid.Empty, including the NullReferenceException
                // raised when no DocumentOriginal can be found. The setter has no such guard.
                try
                {
                    return this.DocumentOriginal.BatchId;
                }
                catch (Exception)
                {
                    return Guid.Empty;
                }
            }
            set { this.DocumentOriginal.BatchId = value; }
        }

        public DeliveryInfo DeliveryInfo
        {
            get { return this.DocumentOriginal.DeliveryInfo; }
        }

        public AccessoryFiles AccessoryFiles
        {
            get { return this.DocumentOriginal.AccessoryFiles; }
        }

        public FaxOptions FaxOptions
        {
            get { return this.DocumentOriginal.FaxOptions; }
        }

        public FileAttachments FileAttachments
        {
            get { return this.DocumentOriginal.FileAttachments; }
        }

        private string fileName = string.Empty;
        public string FileName
        {
            // The getter refreshes the cached field from the underlying document, so a rename done
            // on the DocumentOriginal becomes the key for later lookups.
            get
            {
                fileName = this.DocumentOriginal.FileName;
                return fileName;
            }
            set
            {
                // The field is updated before the document so the lookup key matches the new name
                // even if the getter has to re-fetch the document while assigning.
                fileName = value;
                this.DocumentOriginal.FileName = fileName;
            }
        }

        public string OriginalName
        {
            get { return this.DocumentOriginal.OriginalName; }
            set { this.DocumentOriginal.OriginalName = value; }
        }

        public string HyperLink
        {
            get { return this.DocumentOriginal.HyperLink; }
            set { this.DocumentOriginal.HyperLink = value; }
        }

        public string ArchiveDocument
        {
            get { return this.DocumentOriginal.ArchiveDocument; }
            set { this.DocumentOriginal.ArchiveDocument = value; }
        }

        public string ArchiveStoreLocation
        {
            get { return this.DocumentOriginal.ArchiveStoreLocation; }
            set { this.DocumentOriginal.ArchiveStoreLocation = value; }
        }

        public string ArchiveDocumentType
        {
            get { return this.DocumentOriginal.ArchiveDocumentType; }
            set { this.DocumentOriginal.ArchiveDocumentType = value; }
        }

        public string SaveAsPdf
        {
            get { return this.DocumentOriginal.SaveAsPdf; }
            set { this.DocumentOriginal.SaveAsPdf = value; }
        }

        public DocumentType Type
        {
            get { return this.DocumentOriginal.Type; }
            set { this.DocumentOriginal.Type = value; }
        }

        public string ClassType
        {
            get { return this.DocumentOriginal.ClassType; }
            set { this.DocumentOriginal.ClassType = value; }
        }

        public string ArchiveFolder
        {
            get { return this.DocumentOriginal.ArchiveFolder; }
            set { this.DocumentOriginal.ArchiveFolder = value; }
        }

        public string ClientSubfolders
        {
            get { return this.DocumentOriginal.ClientSubfolders; }
            set { this.DocumentOriginal.ClientSubfolders = value; }
        }

        public bool ArchiveRequired
        {
            get { return this.DocumentOriginal.ArchiveRequired; }
            set { this.DocumentOriginal.ArchiveRequired = value; }
        }

        public List<DeliveryType> DeliveryOption
        {
            get { return this.DocumentOriginal.DeliveryOption; }
            set { this.DocumentOriginal.DeliveryOption = value; }
        }

        public string PrinterName
        {
            get { return this.DocumentOriginal.PrinterName; }
            set { this.DocumentOriginal.PrinterName = value; }
        }

        public bool IsDeleted
        {
            get
            {
                // A handle whose document cannot be found counts as deleted. The setter does not
                // check for null.
                if (this.DocumentOriginal == null)
                {
                    return true;
                }
                return this.DocumentOriginal.IsDeleted;
            }
            set { this.DocumentOriginal.IsDeleted = value; }
        }

        public bool IsFormatSet
        {
            get { return this.DocumentOriginal.IsFormatSet; }
            set { this.DocumentOriginal.IsFormatSet = value; }
        }

        public bool IsDocumentOk
        {
            get
            {
                // Reads the raw field first, so an empty name returns false without a store lookup
                // or an error log. Only after that does the DocumentOriginal getter run, and it
                // may log when the lookup fails.
                if (string.IsNullOrEmpty(fileName))
                {
                    return false;
                }
                if (this.DocumentOriginal == null)
                {
                    return false;
                }
                return true;
            }
        }

        public Fields Fields
        {
            get { return this.DocumentOriginal.Fields; }
        }

        public int FieldCount
        {
            get { return this.DocumentOriginal.FieldCount; }
        }

        public int SectionCount
        {
            get { return this.DocumentOriginal.SectionCount; }
        }

        public int PageCount
        {
            get { return this.DocumentOriginal.PageCount; }
        }

        public Document(string _fileName)
        {
            fileName = _fileName;

            // Path.GetExtension returns the extension with its dot, for example ".zdd", which is
            // trimmed to "zdd". The match is case-sensitive, and a null name makes TrimStart
            // throw.
            switch (Path.GetExtension(_fileName).TrimStart('.'))
            {
                // For these extensions no DocumentOriginal is built here. The first access fetches
                // it from StorageOfItems.Documents by this file name, so it must already be stored
                // under that name.
                case "zdd":
                case "zdi":
                    break;
                default:
                    // Any other extension, including an empty one, builds a new DocumentOriginal
                    // straight from the file.
                    documentOriginal = new DocumentOriginal(_fileName);
                    break;
            }
        }

        public Document(DocumentOriginal docOriginal)
        {
            this.documentOriginal = docOriginal;
            // Takes the name from the given document so later re-fetches use the same key; a null
            // argument throws here.
            this.fileName = documentOriginal.FileName;
        }

        public static Document GetDocument(string _fileName)
        {
            // Only wraps documents already in the store. When the store yields null, the method
            // returns null and does not load the file.
            DocumentOriginal docOrig = StorageOfItems.Documents[_fileName];

            if (docOrig != null)
                return new Document(docOrig);

            return null;
        }

        public override bool Equals(object obj)
        {
            // A non-Document argument becomes null. operator == then compares references, so the
            // result is false for any non-null this.
            Document doc = obj as Document;
            return (this == doc);
        }

        public override int GetHashCode()
        {
            // Hashing the file name agrees with operator ==, which compares the file-name hash
            // codes of two non-null handles.
            return FileName.GetHashCode();
        }

        public static bool operator ==(Document doc1, Document doc2)
        {
            bool result = false;
            // The casts to object force reference comparison here; using == on Document would call
            // this operator again and recurse.
            if ((object)doc1 != null && (object)doc2 != null)
            {
                // Both sides read FileName through the DocumentOriginal getter, so a handle whose
                // document is missing throws here instead of returning false.
                result = (doc1.FileName.GetHashCode() == doc2.FileName.GetHashCode());
            }
            else
            {
                // Reached when at least one side is null: two nulls are equal, and one null
                // against a handle is not.
                result = ((object)doc1 == (object)doc2);
            }
            return result;
        }
        public static bool operator !=(Document doc1, Document doc2)
        {
            return !(doc1 == doc2);
        }
        
        public bool IsEmpty()
        {
            return this.DocumentOriginal.IsEmpty();
        }

        public bool UseClientSubfolders()
        {
            return this.DocumentOriginal.UseClientSubfolders();
        }

        public static bool IsPdfEncrypted(string filename)
        {
            // A null or empty name is treated as not encrypted without touching the PDF library.
            if (filename == null || filename.Length == 0) { return false; }

            // only pdf files can be password protected
            string ext = Path.GetExtension(filename).ToLower();
            // Lower-casing first means ".PDF" is checked too. Every other extension returns false
            // without opening the file.
            if (ext == ".pdf")
            {
                // Check for encrypted PDF
                int status = 0;
                int iniResult = 0;

                // Init returns a library handle in iniResult, and that handle is passed to the
                // read and then released with Delete before the result is examined.
                XCPro35_Defs.iPXCp_Init(out iniResult, XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode);
                int result = XCPro35_Defs.iPXCp_ReadDocumentW(iniResult, filename, status);
                XCPro35_Defs.iPXCp_Delete(iniResult);

                // Only the encrypted-document code counts. A missing or damaged file gives some
                // other error and the method returns false.
                if (result == PdfNeedPasswordResult)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool CheckPassword(string fileName)
        {
            int status = 0;
            int iniRes = 0;

            // The status from Init is overwritten by the read without being checked. Unlike
            // IsPdfEncrypted, there is no extension or empty-name check, so any path goes to the
            // library.
            status = XCPro35_Defs.iPXCp_Init(out iniRes, XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode);
            status = XCPro35_Defs.iPXCp_ReadDocumentW(iniRes, fileName, 0);
            // True only when the library reads the file with result 0. Any nonzero code, including
            // the encrypted-document code, gives false, and the handle is deleted on both
            // branches.
            if (status == 0)
            {
                XCPro35_Defs.iPXCp_Delete(iniRes);
                return true;
            }
            else
            {
                XCPro35_Defs.iPXCp_Delete(iniRes);
                return false;
            }
        }

        public void AddRawPDF(string insertFile, Section parentSection, bool insertBeforeParent)
        {
            // Shorter overloads supply no encryption, an empty stationery name and the default
            // stationery render order.
            AddRawPDF(insertFile, parentSection, insertBeforeParent, false, "", RenderOrderEnum.Default);
        }

        public void AddRawPDF(string insertFile, Section parentSection, bool insertBeforeParent, bool encrypted)
        {
            AddRawPDF(insertFile, parentSection, insertBeforeParent, encrypted, "", RenderOrderEnum.Default);
        }

        public void AddRawPDF(string insertFile, Section parentSection, bool insertBeforeParent, bool encrypted, string stationery, RenderOrderEnum stationeryRenderOrder)
        {
            this.DocumentOriginal.AddRawPDF(insertFile, parentSection, insertBeforeParent, encrypted, stationery, stationeryRenderOrder);
        }

        public bool ContainsRawPDF()
        {
            return this.DocumentOriginal.ContainsRawPDF();
        }
        
        public void ApplyAccessory(AccessoryFile accessory, Section section)
        {
            this.DocumentOriginal.ApplyAccessory(accessory, section);
        }

        public void ApplyAccessory(string insertFile, Page page) 
        {
            this.DocumentOriginal.ApplyAccessory(insertFile, page);
        }

        public void ApplyAccessory(string insertFile, Section section, bool addToAccessoryList)
        {
            // Inserts after the parent section by default, then continues through the render-order
            // overload.
            ApplyAccessory(insertFile, section, false, addToAccessoryList, RenderOrderEnum.Default);
        }

        public void ApplyAccessory(string insertFile, Section section, bool insertBeforeParent, bool addToAccessoryList)
        {
            ApplyAccessory(insertFile, section, insertBeforeParent, addToAccessoryList, RenderOrderEnum.Default);
        }

        public void ApplyAccessory(string insertFile, Section section, bool insertBeforeParent, bool addToAccessoryList, RenderOrderEnum accRenderOrder)
        {
            // Fills in enableUI true, an empty stationery name and the default stationery order,
            // and passes the caller's accessory render order as the last argument.
            ApplyAccessory(insertFile, section, insertBeforeParent, addToAccessoryList, true, "", RenderOrderEnum.Default, accRenderOrder);
        }

        public void ApplyAccessory(string insertFile, Section section, bool insertBeforeParent, bool addToAccessoryList, bool enableUI)
        {
            // Goes straight to the DocumentOriginal with the caller's enableUI, no stationery and
            // default render orders.
            this.DocumentOriginal.ApplyAccessory(insertFile, section, insertBeforeParent, addToAccessoryList, enableUI, "", RenderOrderEnum.Default, RenderOrderEnum.Default);
        }

        public void ApplyAccessory(string insertFile, Section section, bool insertBeforeParent, bool addToAccessoryList, bool enableUI,
            string stationery, RenderOrderEnum stationeryRenderOrder, RenderOrderEnum accessoryRenderOrder)
        {
            this.DocumentOriginal.ApplyAccessory(insertFile, section, insertBeforeParent, addToAccessoryList, enableUI, stationery, stationeryRenderOrder, accessoryRenderOrder);
        }
        
        public void ApplyAccessory(DocumentOriginal accDoc, Section section, bool insertBeforeParent, bool addToAccessoryList)
        {
            // Accessory given as a loaded document; UI is enabled and no stationery is applied.
            this.DocumentOriginal.ApplyAccessory(accDoc, section, insertBeforeParent, addToAccessoryList, true, "", RenderOrderEnum.Default, RenderOrderEnum.Default);
        }

        public void ApplyAccessory(DocumentOriginal accDoc, Section section, bool insertBeforeParent, bool addToAccessoryList, bool enableUI,
            string stationery, RenderOrderEnum stationeryRenderOrder, RenderOrderEnum accessoryRenderOrder)
        {
            this.DocumentOriginal.ApplyAccessory(accDoc, section, insertBeforeParent, addToAccessoryList, enableUI, stationery, stationeryRenderOrder, accessoryRenderOrder);
        }

        /// <summary>
        /// Determines if any of the pages on Document have a stationary id
        /// </summary>
        public bool HasStationery()
        {
            return this.DocumentOriginal.HasStationery();
        }

        /// <summary>
        /// Determines if any of the pages in the specified Section have a stationary id
        /// </summary>
        /// <param name="section">Section to search</param>
        public bool HasStationery(Section section)
        {
            return this.DocumentOriginal.HasStationery(section);
        }

        /// <summary>
        /// Determines if the specified Page has a stationary id
        /// </summary>
        /// <param name="page">Page to search</param>
        public bool HasStationery(Page page)
        {
            return this.DocumentOriginal.HasStationery(page);
        }

        public void ImportStationery(string stationeryDoc, Section section)
        {
            // A new DocumentOriginal is built from the stationery path on each call and then
            // imported into the section.
            this.DocumentOriginal.ImportStationery(new DocumentOriginal(stationeryDoc), section);
        }

        public void RemoveStationery(Section section)
        {
            // Section-level removal only targets graphics of type Stationery.
            this.DocumentOriginal.RemoveStationery(section, GraphicType.Stationery);
        }

        public System.Collections.ArrayList RemoveStationery(ZDDocument.PageRow page, bool checkForImageDublication, bool removeImageIds)
        {
            // Defaults the graphic type to Stationery. The returned ArrayList comes unchanged from
            // the DocumentOriginal.
            return RemoveStationery(page, checkForImageDublication, removeImageIds, GraphicType.Stationery);
        }

        public System.Collections.ArrayList RemoveStationery(ZDDocument.PageRow page, bool checkForImageDublication, bool removeImageIds, GraphicType type)
        {
            return this.DocumentOriginal.RemoveStationery(page, checkForImageDublication, removeImageIds, type);
        }

        public static void ReplaceDynamicFields(ref string text, Fields fields)
        {
            // Copies the fields into a dictionary keyed by field key. ToDictionary throws
            // ArgumentException if two fields share a key, and text is then left unchanged.
            var fieldsDictionary = fields.ToDictionary(field => field.Key, field => field.Value);
            // The replaced string is written back through the ref parameter, so the caller's
            // variable holds the result.
            text = Dalmevel.Utilities.DynamicFieldReplacer.Replace(text, fieldsDictionary);
        }

        public void ShuffleSectionOrders()
        {
            this.DocumentOriginal.ShuffleSectionOrders();
        }

        public Section GetSection(int sectionIndex)
        {
            return this.DocumentOriginal.GetSection(sectionIndex);
        }

        public Section GetSectionById(long sectionId)
        {
            return this.DocumentOriginal.GetSectionById(sectionId);
        }

        public void MoveSection(Section sourceSection, Section destSection)
        {
            this.DocumentOriginal.MoveSection(sourceSection, destSection);
        }

        public void DeleteSection(Section section)
        {
            this.DocumentOriginal.DeleteSection(section);
        }

        public IPdfRenderer GetPdfRendererBySection(Section section)
        {
            return this.DocumentOriginal.GetPdfRendererBySection(section);
        }

        public ZDDocument.FileRow[] GetFilesBySectionId(long sectionId)
        {
            return this.DocumentOriginal.GetFilesBySectionId(sectionId);
        }

        public Page GetPageById(long pageId)
        {
            return this.DocumentOriginal.GetPageById(pageId);
        }

        public Page GetPage(int pageIndex)
        {
            return this.DocumentOriginal.GetPage(pageIndex);
        }

        public int GetIndexFromPage(Page page)
        {
            return this.DocumentOriginal.GetIndexFromPage(page);
        }

        public static byte[] GetByteArrayFromFile(string file)
        {
            // Sizes the buffer from the stream length and reads into it in one call, then closes
            // the stream. The length is cast to int for the read count.
            FileStream fs = File.OpenRead(file);
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, (int)fs.Length);
            fs.Close();
            return bytes;
        }

        public void Rename(string newFileName)
        {
            this.DocumentOriginal.Rename(newFileName);
            // Re-reads the name after the rename so the lookup key follows the new file and a
            // later re-fetch finds the right document.
            this.fileName = this.DocumentOriginal.FileName;
        }

        public void FixupPdfPages()
        {
            this.DocumentOriginal.FixupPdfPages();
        }

        public void Save()
        {
            this.DocumentOriginal.Save();
        }

        public void Save(bool clearPageCache)
        {
            this.DocumentOriginal.Save(clearPageCache);
        }

        public bool LicenceToSaveAsTemplate()
        {
            return this.DocumentOriginal.LicenceToSaveAsTemplate();
        }

        public bool SaveAs(string file, DocumentType docType)
        {
            return this.DocumentOriginal.SaveAs(file, docType);
        }

        public void UpdatePdfRenderCache(Section section)
        {
            this.DocumentOriginal.UpdatePdfRenderCache(section);
        }

        public void SetDefaultRecipientNameAndOrganisation()
        {
            this.DocumentOriginal.SetDefaultRecipientNameAndOrganisation();
        }

        #region Private methods

        protected double GetFileVersion(string file)
        {
            try
            {
                using (XmlTextReader reader = new XmlTextReader(file))
                {
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    // With no resolver, external DTDs and entities are not fetched while the file
                    // is read.
                    reader.XmlResolver = null;
                    // The flags record which of the ZDDocument, Document and Version elements have
                    // been opened. They are never reset, so the first text node after all three
                    // have appeared decides the result.
                    bool isDocumentElementRead = false;
                    bool isDocumentInfoElementRead = false;
                    bool isVersionElementRead = false;

                    while (reader.Read())
                    {
                        switch (reader.NodeType)
                        {
                            case XmlNodeType.Element:
                                if (reader.Name == "ZDDocument")
                                {
                                    isDocumentElementRead = true;
                                }
                                else if (reader.Name == "Document")
                                {
                                    isDocumentInfoElementRead = true;
                                }
                                else if (reader.Name == "Version")
                                {
                                    isVersionElementRead = true;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // only root element present
                                if (reader.Depth < 2)
                                    return 1;
                                break;
                            case XmlNodeType.Text:
                                if (isVersionElementRead)
                                {
                                    if (isDocumentInfoElementRead)
                                    {
                                        if (isDocumentElementRead)
                                        {
                                            return VersionInfo.ToDoubleUK(reader.Value);
                                        }
                                    }
                                }
                                break;
                            // Read does not move onto attribute nodes, so this case does nothing.
                            case XmlNodeType.Attribute:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Warning, ex, "Exception thrown reading file version");
                // Errors that come from unreadable or malformed input are logged and fall through
                // to the default version. Any other exception is logged and then rethrown.
                if (ex is IOException ||
                    ex is InvalidOperationException ||
                    ex is FormatException ||
                    ex is System.Net.WebException ||
                    ex is XmlException)
                {
                    // these exceptions can be caused by invalid Input data
                }
                else
                {
                    throw;
                }
            }
            // The default is used when reading fails with one of the handled errors, or when the
            // document ends without an early return.
            return VersionInfo.ToDoubleUK("1.07");
        }
        #endregion
    }
}
