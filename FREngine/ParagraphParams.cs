/*
 * Adds nothing to IParagraphParams; CoClass makes new ParagraphParams() create
 * ParagraphParamsClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("90001015-0000-1056-976E-008048D53AE3"), CoClass(typeof(ParagraphParamsClass))]
    public interface ParagraphParams : IParagraphParams {
    }
}
