/*
 * Wraps a COM parameter object for table analysis. Its copy, file and memory calls forward
 * straight to COM, and the memory handle travels as a 32-bit int.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the COM class identifier used when this wrapper is created with new, and paths
    /// are sent as BSTR strings.
    /// </summary>
    [Guid("9000201E-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class TableAnalysisParamsClass : ITableAnalysisParams, TableAnalysisParams
    {
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] TableAnalysisParams From);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int SaveToMemory();
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }
}
