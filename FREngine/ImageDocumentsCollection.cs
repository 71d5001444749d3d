using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// The IID of IImageDocumentsCollection is not known, so this declaration is not a COM import.
    /// </summary>
    [CoClass(typeof(ImageDocumentsCollectionClass))]
    public interface ImageDocumentsCollection : IImageDocumentsCollection {
    }
}
