using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// The IID of IHTMLExportParams is not known, so this declaration is not a COM import.
    /// </summary>
    [CoClass(typeof(HTMLExportParamsClass))]
    public interface HTMLExportParams : IHTMLExportParams {
    }
}
