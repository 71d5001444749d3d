/*
 * Declares a COM object that holds extended JPEG export settings. Callers can copy the settings
 * from another instance, save them to a file path and load them back, or save them to memory and
 * load them back. The runtime forwards each call to the COM object.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Extended version of JPEG export parameters
    /// </summary>
    [ComImport, Guid("90001027-0000-1056-976E-008048D53AE3"), TypeLibType((short)4304)]
    public interface IJpegExtendedParams {
        /// <summary>
        /// DispId values are the dispatch identifiers used for late-bound calls, so they must match
        /// the object's type library whatever order the members are declared in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] JpegExtendedParams From);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void LoadFromMemory([In] int HGlobal);
    }
}
