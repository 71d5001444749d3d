/*
 * Declares a COM object holding PDFA export settings. Its state can be copied from another
 * instance, written to or read from a file path, and saved to or loaded from memory.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace FREngine {
    /// <summary>
    ///  PDFA export parameters
    /// </summary>
    [ComImport, Guid("90001076-0000-1056-976E-008048D53AE3"), TypeLibType((short)4304)]
    public interface IPDFAExportParams {
        /// <summary>
        /// [In] tells the marshaler to pass the source reference one way only; nothing is marshaled
        /// back through this parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] PDFAExportParams From);
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void LoadFromMemory([In] int HGlobal);
    }
}
