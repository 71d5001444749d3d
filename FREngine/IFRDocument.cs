using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Document being recognized: pages are added from image files, processed, synthesized and
    /// exported. Only the members the converter calls are declared; the IID is not known.
    /// </summary>
    public interface IFRDocument {
        FRPages Pages { [return: MarshalAs(UnmanagedType.Interface)] get; }
        void AddImageFile([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In, MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null, [In, MarshalAs(UnmanagedType.IUnknown)] object PageIndices = null);
        void Process([In, MarshalAs(UnmanagedType.Interface)] DocumentProcessingParams ProcessingParams = null);
        void Synthesize([In, MarshalAs(UnmanagedType.IUnknown)] object SynthesisParams = null);
        void Export([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In] FileExportFormatEnum Format, [In, MarshalAs(UnmanagedType.IUnknown)] object ExportParams);
        void Close();
    }
}
