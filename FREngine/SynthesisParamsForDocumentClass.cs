/*
 * Wraps a COM parameter object for document synthesis that offers copy, file and memory
 * persistence calls, each forwarded to COM. Three further calls deal with recognized text font
 * names. AddRecognizedTextFontName takes a name string, GetRecognizedTextFontName returns a name
 * string for an int font number, and CleanRecognizedTextFontNames takes no arguments. The memory
 * handle travels as a 32-bit int.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("90002076-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class SynthesisParamsForDocumentClass : ISynthesisParamsForDocument, SynthesisParamsForDocument
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] SynthesisParamsForDocument From);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
        /// <summary>
        /// The DispIds jump from 6 to 0x16 here, because dispatch numbers must match the COM type
        /// library rather than follow a sequence. FontNumber has no In attribute, but as a plain
        /// int it is still passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetRecognizedTextFontName(int FontNumber);
        /// <summary>
        /// The font name is marshalled as a BSTR.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddRecognizedTextFontName([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)]
        public virtual extern void CleanRecognizedTextFontNames();
    }
}
