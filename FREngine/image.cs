using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// The IID of IImage is not known, so this declaration is not a COM import.
    /// </summary>
    [CoClass(typeof(imageClass))]
    public interface image : IImage {
    }
}
