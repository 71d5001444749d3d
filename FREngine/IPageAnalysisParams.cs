/*
 * Declares COM page-analysis settings with four read-write boolean switches, plus copy, file and
 * memory persistence calls. Three switches enable detection of pictures, tables and text, and one
 * prohibits model analysis.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="PageAnalysisParams"/> interface for .NET applications.
    /// </summary>
    [TypeLibType((short)4304), Guid("9000101C-0000-1056-976E-008048D53AE3"), ComImport]
    public interface IPageAnalysisParams {
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] PageAnalysisParams From);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        int SaveToMemory();
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadFromMemory([In] int HGlobal);
        /// <summary>
        /// Each switch is a separate property, so a caller can turn one detection kind on or off
        /// without touching the others.
        /// </summary>
        bool DetectPictures { get; set; }
        bool DetectTables { get; set; }
        bool DetectText { get; set; }
        bool ProhibitModelAnalysis { get; set; }
    }
}
