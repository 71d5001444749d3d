/*
 * Declares scanning callbacks: NewImage delivers a scanned image as a string along with a by-ref
 * CancelScanning flag, and ScanStopped takes no arguments. The delegates keep CancelScanning as
 * ref, so handlers may read it and leave it unchanged.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), Guid("90001044-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface DIScanManagerEvents
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void NewImage([In, MarshalAs(UnmanagedType.BStr)] string scannedImage, [In, Out] ref bool CancelScanning);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ScanStopped();
    }
    [ComVisible(false)]
    public delegate void DIScanManagerEvents_NewImageEventHandler([In, MarshalAs(UnmanagedType.BStr)] string scannedImage, [In, Out] ref bool CancelScanning);
    [ComVisible(false)]
    public delegate void DIScanManagerEvents_ScanStoppedEventHandler();
}
