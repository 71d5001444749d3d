using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

namespace Dalmevel.Core
{
    /// <summary>
    /// Raised when a document or section is chosen; batchDocument is null when the choice is
    /// outside a batch list.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class EventDocumentSelected : EventArgs
    {
        public string selectedDocumentFilename;
        public Section selectedSection;
        public BatchDocument batchDocument; // Facilitates integration with the batch list control
        public bool forceRefresh;

        /// <summary>
        /// forceRefresh stays false with this constructor.
        /// </summary>
        public EventDocumentSelected(string documentFilename, Section section, BatchDocument batch)
        {
            selectedDocumentFilename = documentFilename;
            selectedSection = section;
            batchDocument = batch;
        }
        
        public EventDocumentSelected(string documentFilename, Section section, BatchDocument batch, bool refresh)
        {
            selectedDocumentFilename = documentFilename;
            selectedSection = section;
            forceRefresh = refresh;
            batchDocument = batch;
        }
    }

    [ComVisibleAttribute(false)]
    public class EventDocumentChanged : EventArgs
    {
        public Document changedDocument;

        public EventDocumentChanged(Document document) 
        {
            changedDocument = document;
        }
    }

    [ComVisibleAttribute(false)]
    public class EventPageSelected : EventArgs
    {
        public Page page;

        public EventPageSelected(Page selectedPage)
        {
            page = selectedPage;
        }
    }

    [ComVisibleAttribute(false)]
    public class EventArgData : EventArgs
    {
        public string data;

        public EventArgData(string _data)
        {
            data = _data;
        }
    }

    /// <summary>
    /// Requests showing a document in thumbnail view, optionally at a given page.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class ThumbNailViewDocumentArgs : EventArgs
    {
        public readonly string DocumentFileName;
        public readonly int SelectedPageIndex;

        public ThumbNailViewDocumentArgs(string documentFileName)
        {
            DocumentFileName = documentFileName;
            // -1 means no page was chosen.
            SelectedPageIndex = -1;
        }

        public ThumbNailViewDocumentArgs(string documentFileName, int selectedPageIndex)
        {
            DocumentFileName = documentFileName;
            SelectedPageIndex = selectedPageIndex;
        }
    }

    /// <summary>
    /// Names are stored lowercased so comparisons against them are case-insensitive; both arguments
    /// must be non-null.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class EventAccessory : EventArgs
    {
        public string file;
        public string extension;
        public Document accessoryFile;
        public bool newDoc;

        public EventAccessory(string accFileName, string ext, Document accfile, bool newDocument)
        {
            file = accFileName.ToLower();
            extension = ext.ToLower();
            accessoryFile = accfile;
            newDoc = newDocument;
        }

        /// <summary>
        /// No loaded document and not new.
        /// </summary>
        public EventAccessory(string accFileName, string ext)
        {
            file = accFileName.ToLower();
            extension = ext.ToLower();
            accessoryFile = null;
            newDoc = false;
        }
    }

    [ComVisibleAttribute(false)]
    public class EventDocAdded : EventArgs
    {
        public Document doc;


        public EventDocAdded(Document newDoc)
        {
            doc = newDoc;
        }
    }

    /// <summary>
    /// Carries a raw pointer and size from a scanner callback; the pointer is only as valid as the
    /// buffer the callback was given.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class ScannerCallbackEventArgs : EventArgs
    {
        public readonly int userdata;
        public readonly IntPtr data;
        public readonly int datasize;
        public ScannerCallbackEventArgs(Int32 nUserData, IntPtr pData, Int32 nDataSize)
        {
            userdata = nUserData;
            data = pData;
            datasize = nDataSize;
        }
    }

    /// <summary>
    /// Tells the UI which accessory is shown and whether next and previous navigation are possible.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class SelectedAccessoryChangedEventArgs : EventArgs
    {
        public string file = string.Empty;
        public Document doc;
        public Page page;
        public bool nextEnabled;
        public bool previousEnabled;

        public SelectedAccessoryChangedEventArgs(string file, Document doc, Page page, bool nextEnabled, bool previousEnabled)
        {
            this.doc = doc;
            this.file = file;
            this.page = page;
            this.nextEnabled = nextEnabled;
            this.previousEnabled = previousEnabled;
        }
    }

    [ComVisibleAttribute(false)]
    public class DocumentSelectedEventArgs : EventArgs
    {
        public string file = string.Empty;
        public Document doc;

        public DocumentSelectedEventArgs(string file, Document doc)
        {
            this.doc = doc;
            this.file = file;
        }
    }

    #region micEventArgs
    /// <summary>
    /// Event args for "DeletePage" event
    /// </summary>
    [ComVisibleAttribute(false)]
    public class DeletePageEventArgs: EventArgs
    {
        /// <summary>
        /// Document file name, which contains page
        /// </summary>
        public string DocumentFileName { get; private set; }
        /// <summary>
        /// Page identifier
        /// </summary>
        public long PageId { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentFileName"></param>
        /// <param name="pageId"></param>
        public DeletePageEventArgs(string documentFileName, long pageId)
        {
            DocumentFileName = documentFileName;
            PageId = pageId;
        }
    }
    /// <summary>
    /// Event args for "MovePage" event
    /// </summary>
    [ComVisibleAttribute(false)]
    public class MovePageEventArgs : EventArgs
    {
        /// <summary>
        /// Document file name, which contains page
        /// </summary>
        public string DocumentFileName { get; private set; }
        /// <summary>
        /// Page identifier
        /// </summary>
        public long PageId { get; private set; }
        /// <summary>
        /// true - necessary move page up, false - down
        /// </summary>
        public bool MoveUp { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentFileName"></param>
        /// <param name="pageId"></param>
        /// <param name="moveUp"></param>
        public MovePageEventArgs(string documentFileName, long pageId, bool moveUp)
        {
            DocumentFileName = documentFileName;
            PageId = pageId;
            MoveUp = moveUp;
        }
    }
    /// <summary>
    /// Event args for "MoveSection" event
    /// </summary>
    [ComVisibleAttribute(false)]
    public class MoveSectionEventArgs : EventArgs
    {
        /// <summary>
        /// Document file name, which contains section
        /// </summary>
        public string DocumentFileName { get; private set; }
        /// <summary>
        /// Section identifier
        /// </summary>
        public long SectionId { get; private set; }
        /// <summary>
        /// true - necessary move page up, false - down
        /// </summary>
        public bool MoveUp { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentFileName"></param>
        /// <param name="sectionId"></param>
        /// <param name="moveUp"></param>
        public MoveSectionEventArgs(string documentFileName, long sectionId, bool moveUp)
        {
            DocumentFileName = documentFileName;
            SectionId = sectionId;
            MoveUp = moveUp;
        }
    }
    /// <summary>
    /// Event args for "RemovePageStationeryEventArgs" event
    /// </summary>
    [ComVisibleAttribute(false)]
    public class RemovePageStationeryEventArgs : EventArgs
    {
        /// <summary>
        /// Document file name, which contains page
        /// </summary>
        public string DocumentFileName { get; private set; }
        /// <summary>
        /// Page identifier
        /// </summary>
        public long PageId { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentFileName"></param>
        /// <param name="pageId"></param>
        public RemovePageStationeryEventArgs(string documentFileName, long pageId)
        {
            DocumentFileName = documentFileName;
            PageId = pageId;
        }
    }
    /// <summary>
    /// Event args for "ApplyPageStationeryClick" event
    /// </summary>
    [ComVisibleAttribute(false)]
    public class ApplyPageStationeryEventArgs : EventArgs
    {
        /// <summary>
        /// Document file name, which contains page
        /// </summary>
        public string DocumentFileName { get; private set; }
        /// <summary>
        /// Page identifier
        /// </summary>
        public long PageId { get; private set; }
        /// <summary>
        /// Stationery file name
        /// </summary>
        public string StationeryFile { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentFileName"></param>
        /// <param name="pageId"></param>
        /// <param name="stationeryFile"></param>
        public ApplyPageStationeryEventArgs(string documentFileName, long pageId, string stationeryFile)
        {
            DocumentFileName = documentFileName;
            PageId = pageId;
            StationeryFile = stationeryFile;
        }
    }
    /// <summary>
    /// Event args for "ApplyAccessoryEvent" event
    /// </summary>
    [ComVisibleAttribute(false)]
    public class ApplyAccessoryEventArgs : EventArgs
    {
        /// <summary>
        /// Document file name, which contains page
        /// </summary>
        public string DocumentFileName { get; private set; }
        /// <summary>
        /// Accessory file name
        /// </summary>
        public string AccessoryFileName { get; private set; }
        /// <summary>
        /// Section id after which apply accessory
        /// </summary>
        public long SectionId { get; private set; }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="documentFileName"></param>
        /// <param name="accessoryFileName"></param>
        /// <param name="sectionId"></param>
        public ApplyAccessoryEventArgs(string documentFileName, string accessoryFileName, long sectionId)
        {
            DocumentFileName = documentFileName;
            AccessoryFileName = accessoryFileName;
            SectionId = sectionId;
        }
    }

    /// <summary>
    /// Requests converting the file at FilePath to the target document type; both values are
    /// settable by the handler.
    /// </summary>
    [ComVisibleAttribute(false)]
    public class ConversionRequestEventArgs : EventArgs
    {
        public string FilePath { get; set; }
        public DocumentType TargetDocumentType { get; set; }
        public ConversionRequestEventArgs(string filePath, DocumentType targetDocumentType)
        {
            FilePath = filePath;
            TargetDocumentType = targetDocumentType;
        }
    }
    #endregion

}
