using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// The IID of IHyperlink is not known, so this declaration is not a COM import.
    /// </summary>
    [CoClass(typeof(HyperlinkClass))]
    public interface Hyperlink : IHyperlink {
    }
}
