/*
 * Adds nothing to IParagraph; CoClass makes new Paragraph() create a ParagraphClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("90001014-0000-1056-976E-008048D53AE3"), CoClass(typeof(ParagraphClass))]
    public interface Paragraph : IParagraph {
    }
}
