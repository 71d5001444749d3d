/*
 * Declares COM page-synthesis settings that can be copied, saved and loaded through a file path or
 * memory. They also keep a list of recognized-text font names, which is read one name at a time by
 * number, appended to, and emptied. No call here removes a single name.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    [TypeLibType((short)4304), ComImport, Guid("90001046-0000-1056-976E-008048D53AE3")]
    public interface IPageSynthesisParams {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] PageSynthesisParams From);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void LoadFromMemory([In] int HGlobal);
        /// <summary>
        /// FontNumber lacks the [In] attribute the other parameters carry, but as a by-value int it
        /// is still passed one way only.
        /// </summary>
        [DispId(33), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetRecognizedTextFontName(int FontNumber);
        [DispId(34), MethodImpl(MethodImplOptions.InternalCall)]
        void AddRecognizedTextFontName([MarshalAs(UnmanagedType.BStr), In] string Value);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(35)]
        void CleanRecognizedTextFontNames();
    }
}
