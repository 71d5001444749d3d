/*
 * Adds nothing to IWord; CoClass makes new Word() create a WordClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000107C-0000-1056-976E-008048D53AE3"), CoClass(typeof(WordClass))]
    public interface Word : IWord {
    }
}
