/*
 * Coclass interface: new Dictionary() creates a DictionaryClass exposing IDictionary.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000102F-0000-1056-976E-008048D53AE3"), CoClass(typeof(DictionaryClass))]
    public interface Dictionary : IDictionary {
    }
}
