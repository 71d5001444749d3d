using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Parameters for IFRDocument.Process; the page-level settings are reached through
    /// PageProcessingParams.
    /// </summary>
    public interface DocumentProcessingParams {
        PageProcessingParams PageProcessingParams { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
