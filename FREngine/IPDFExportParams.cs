/*
 * Declares a COM object holding PDF export settings, with copy, file and memory persistence calls.
 * It adds two enumeration-valued read-write properties for the resolution type and the PDFA
 * compliance mode.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace FREngine {
    /// <summary>
    ///  PDF export parameters
    /// </summary>
    [TypeLibType((short)4304), Guid("9000102E-0000-1056-976E-008048D53AE3"), ComImport]
    public interface IPDFExportParams {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] PDFExportParams From);
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void LoadFromMemory([In] int HGlobal);
        /// <summary>
        /// Unlike the methods above, these properties carry no DispId or MethodImpl attribute. In a
        /// ComImport interface, their position in the declaration still fixes their slot, so
        /// reordering members changes which native entry each call reaches.
        /// </summary>
        PDFResolutionTypeEnum ResolutionType { get; set; }
        PDFAComplianceModeEnum PDFAComplianceMode { get; set; }
    }
}
