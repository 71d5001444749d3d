/*
 * Wraps a COM parameter object for page synthesis, and each member forwards to COM. It supports
 * copying from another instance and saving or loading the settings through a file path or through
 * a memory handle passed as a 32-bit int.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("90002075-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class SynthesisParamsForPageClass : ISynthesisParamsForPage, SynthesisParamsForPage
    {
        /// <summary>
        /// From is passed as a COM interface pointer to another page synthesis parameter object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] SynthesisParamsForPage From);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }
}
