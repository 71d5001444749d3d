using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Blocks of a page layout, indexed from 0.
    /// </summary>
    public interface ILayoutBlocks {
        int Count { get; }
        [return: MarshalAs(UnmanagedType.Interface)]
        block Item([In] int Index);
    }
}
