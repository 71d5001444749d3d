using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// A block of type BT_Barcode seen as a barcode; Text is the recognized barcode value.
    /// </summary>
    public interface IBarcodeBlock {
        string Text { [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
