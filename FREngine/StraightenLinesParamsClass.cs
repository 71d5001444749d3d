/*
 * Wraps a COM parameter object for line straightening, and every member passes straight to the COM
 * implementation. Settings can be copied from another instance, or saved to a file path or to
 * memory and loaded back. Paths are marshalled as BSTR strings.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9000205A-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class StraightenLinesParamsClass : IStraightenLinesParams, StraightenLinesParams
    {
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] StraightenLinesParams From);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern int SaveToMemory();
        /// <summary>
        /// Takes the memory handle as a 32-bit int, which matches the return type of SaveToMemory.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }
}
