/*
 * Declares a COM language database that loads from a folder path and builds TextLanguage objects.
 * It builds them either from one string of language names or from a collection of names. Both
 * factory methods return the result as a COM interface pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="LanguageDatabase"/> interface for .NET applications.
    /// </summary>
    [ComImport, Guid("9000103C-0000-1056-976E-008048D53AE3"), TypeLibType((short)4304)]
    public interface ILanguageDatabase {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void LoadFrom([MarshalAs(UnmanagedType.BStr), In] string FolderPath);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextLanguage CreateTextLanguage([MarshalAs(UnmanagedType.BStr), In] string LanguageNames);
        /// <summary>
        /// The names arrive as a StringsCollection interface rather than a single BSTR, so each
        /// language name stays a separate entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TextLanguage CreateCompoundTextLanguage([MarshalAs(UnmanagedType.Interface), In] StringsCollection LanguageNames);
    }
}
