/*
 * Declares a COM object holding PPT export settings that can copy its state from another instance.
 * It can save and load that state through a file path or through memory.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// PPT export parameters.
    /// </summary>
    [ComImport, Guid("90001051-0000-1056-976E-008048D53AE3"), TypeLibType((short)4304)]
    public interface IPPTExportParams {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] PPTExportParams From);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        /// <summary>
        /// SaveToMemory returns a plain int and LoadFromMemory takes a plain int named HGlobal.
        /// Both cross the COM boundary with no marshaling conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void LoadFromMemory([In] int HGlobal);
    }
}
