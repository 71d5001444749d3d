using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// The IID of IImageDocument is not known, so this declaration is not a COM import.
    /// </summary>
    [CoClass(typeof(ImageDocumentClass))]
    public interface ImageDocument : IImageDocument {
    }
}
