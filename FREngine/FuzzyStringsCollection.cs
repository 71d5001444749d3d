using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// The IID of IFuzzyStringsCollection is not known, so this declaration is not a COM import.
    /// </summary>
    [CoClass(typeof(FuzzyStringsCollectionClass))]
    public interface FuzzyStringsCollection : IFuzzyStringsCollection {
    }
}
