/*
 * Adds nothing to ITextLanguage; CoClass makes new TextLanguage() create TextLanguageClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000100D-0000-1056-976E-008048D53AE3"), CoClass(typeof(TextLanguageClass))]
    public interface TextLanguage : ITextLanguage {
    }
}
