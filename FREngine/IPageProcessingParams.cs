/*
 * Declares a COM object that groups page-processing settings. It exposes its page-analysis
 * settings and recognizer settings as nested objects, and it can copy, save and load itself
 * through a file path or through memory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="PageProcessingParams"/> interface for .NET applications.
    /// </summary>
    [Guid("90001021-0000-1056-976E-008048D53AE3"), ComImport, TypeLibType((short)4304)]
    public interface IPageProcessingParams {
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] PageProcessingParams From);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void LoadFromMemory([In] int HGlobal);
        /// <summary>
        /// Only getters are declared, so this interface cannot replace either nested settings
        /// object. Each nested object is returned as a COM interface pointer.
        /// </summary>
        PageAnalysisParams PageAnalysisParams { [return: MarshalAs(UnmanagedType.Interface)] get; }
        RecognizerParams RecognizerParams { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
