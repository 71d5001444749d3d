using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// One page of an FRDocument. ImageDocument is null for a page that holds no image.
    /// </summary>
    public interface FRPage {
        ImageDocument ImageDocument { [return: MarshalAs(UnmanagedType.Interface)] get; }
        Layout Layout { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
