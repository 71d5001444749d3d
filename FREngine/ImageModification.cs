using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// The IID of IImageModification is not known, so this declaration is not a COM import.
    /// </summary>
    [CoClass(typeof(ImageModificationClass))]
    public interface ImageModification : IImageModification {
    }
}
