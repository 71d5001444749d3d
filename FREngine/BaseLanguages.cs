/*
 * Coclass interface: constructing BaseLanguages yields a BaseLanguagesClass object behind the
 * IBaseLanguages members.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComImport, Guid("9000100E-0000-1056-976E-008048D53AE3"), CoClass(typeof(BaseLanguagesClass))]
    public interface BaseLanguages : IBaseLanguages {
    }
}
