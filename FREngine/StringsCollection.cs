/*
 * Adds nothing to IStringsCollection; CoClass makes new StringsCollection() create
 * StringsCollectionClass.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("90001036-0000-1056-976E-008048D53AE3"), CoClass(typeof(StringsCollectionClass))]
    public interface StringsCollection : IStringsCollection {
    }
}
