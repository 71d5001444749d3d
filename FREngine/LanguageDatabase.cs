/*
 * Adds nothing to ILanguageDatabase; CoClass makes new LanguageDatabase() create
 * LanguageDatabaseClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000103C-0000-1056-976E-008048D53AE3"), CoClass(typeof(LanguageDatabaseClass))]
    public interface LanguageDatabase : ILanguageDatabase {
    }
}
