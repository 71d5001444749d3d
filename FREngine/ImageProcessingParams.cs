using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// The IID of IImageProcessingParams is not known, so this declaration is not a COM import.
    /// </summary>
    [CoClass(typeof(ImageProcessingParamsClass))]
    public interface ImageProcessingParams : IImageProcessingParams {
    }
}
