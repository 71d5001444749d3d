/*
 * Adds nothing to IText; CoClass makes new Text() create a TextClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("90001012-0000-1056-976E-008048D53AE3"), CoClass(typeof(TextClass))]
    public interface Text : IText {
    }
}
