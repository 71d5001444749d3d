/*
 * Declares the shared event-handler delegate signatures and enumerations of the core namespace.
 * Most carry ComVisible(false), which keeps them out of COM type exposure. Several enums give a
 * second name to an existing value, so the two names compare equal.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
    [ComVisible(false)]
    public delegate void EnableControlsHandler(object sender, MouseEventArgs e);
    [ComVisible(false)]
    public delegate void SelectedAccessoryChangedEventHandler(object sender, SelectedAccessoryChangedEventArgs args);
    [ComVisible(false)]
    public delegate void DocumentSelectedEventHandler(object sender, DocumentSelectedEventArgs args);
    [ComVisible(false)]
    public delegate void ShowTopicHandler(object sender, EventArgs e);
    [ComVisible(false)]
    public delegate void EventDataHandler(object sender, EventArgData e);
    [ComVisible(false)]
    public delegate void ZoomChangedHandler(object sender, EventArgData e);
    [ComVisible(false)]
    public delegate void RemoveStationeryHandler(object sender, EventArgs e);
    [ComVisible(false)]
    public delegate void ShowDeliveryInfoHandler(object sender, EventDocumentSelected e);
    [ComVisible(false)]
    public delegate void SaveDeliveryInfoAndDocHandler(object sender, EventArgs e);
    [ComVisible(false)]
    public delegate void ModifiedDocumentHandler(object sender, EventDocumentSelected e);
    [ComVisible(false)]
    public delegate void ScannerCallbackEventHandler(object sender, ScannerCallbackEventArgs args);
    [ComVisible(false)]
    public delegate void ViewMessagesHandler(object sender, EventArgs e);

    /// <summary>
    /// These five delegates have no ComVisible attribute, so they follow the assembly's COM
    /// visibility setting.
    /// </summary>
    public delegate void NewMessageEventHandler(object sender, GenericMessageEventArgs messageEventArgs);
    public delegate void ShowMessageEventHandler(object sender, ShowMessageEventArgs args);
    public delegate void DocumentLoadFailEventHandler(object sender, DocumentLoadFailEventArgs args);
    public delegate void DocumentSentEventHandler(object sender, DocumentSentEventArgs args);
    public delegate void FaxSendFailedEventHandler(object sender, FaxSendFailedEventArgs args);

    [ComVisible(false)]
    public enum LogMode { FileAndEventLog, FileOnly, EventLogOnly, None }
    [ComVisible(false)]
    public enum LogLevel { Debug, Info, Warning, Error }
    /// <summary>
    /// StationeryOnTop equals Top (1) and AttachmentOnTop equals Bottom (2), so a switch cannot
    /// list both names of one value as case labels.
    /// </summary>
    [ComVisible(false)]
    public enum RenderOrderEnum { Default, Top, Bottom, StationeryOnTop = Top, AttachmentOnTop = Bottom }
    public enum PrintStatus { InProgress, OK, Cancelled }
    /// <summary>
    /// Zdd shares 0 with Normal, and the other members count up from there, Attachment 1 through
    /// Unknown 9; ToString on 0 may return either name.
    /// </summary>
    [ComVisible(false)]
    public enum DocumentType { Normal = 0, Attachment, Stationery, Scan, GroupFile, Template, PDF, Metadata, FaxDoc, Unknown, Zdd = Normal }
    [ComVisible(false)]
    public enum ViewMode { FitWidth, WholePage, Zoom }

    /// <summary>
    /// None shares 0 with All and Watermark shares 1 with Stationery, so FaxStationery is 2 and
    /// Stamp is 4.
    /// </summary>
    [ComVisible(false)]
    public enum GraphicType { All = 0, Stationery = 1, FaxStationery, EmailStationery, Stamp, None = All, Watermark = Stationery }
    /// <summary>
    /// SNF, XAF and Compressed are second names for Tiff (4), Bmp (5) and CompressedEmf (2).
    /// </summary>
    [ComVisible(false)]
    public enum ImageType { None = 0, Emf = 1, CompressedEmf = 2, Pdf = 3, Tiff = 4, Bmp = 5, SNF = Tiff, XAF = Bmp, Compressed = CompressedEmf }

    [ComVisible(false)]
    public enum EmailFormat { Text, HTML }

    /// <summary>
    /// BatchDelivery is the same value as Batch, 1294.
    /// </summary>
    [ComVisible(false)]
    public enum FeatureType { None = -1, Default = 0, Batch = 1294, Publish = 1356, Combine = 1357, Scan = 1358, Save = 1359,
        BatesNumbering = 1360, Act = 1361, Archive = 1362, Crm = 1363, BatchDelivery = Batch }

    /// <summary>
    /// PDFExtraction equals PDF (2) and Header equals Root (0).
    /// </summary>
    [ComVisible(false)]
    public enum SectionType { Root = 0, Attachment, PDF, PDFExtraction = PDF, Header = Root }

    /// <summary>
    /// Values 3, 5 and 6 have no name, and casting such an integer to this type still yields an
    /// unnamed value.
    /// </summary>
    public enum DynamicsFieldType
    {
        NONE = 0,
        NUMBER = 1,
        STRING = 2,
        DATE = 4,
        HYPERLINK = 7,
        ADDITIONAL = 8
    }

    public enum MessageBoxType { Info, Warning, Error, Question }
}
