using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Pages of an FRDocument, indexed from 0.
    /// </summary>
    public interface FRPages {
        int Count { get; }
        FRPage this[int Index] { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
