/*
 * Wraps a COM table block whose grid is set from two collections of separator positions, and which
 * can map a point to its base cell.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("90002008-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class TableBlockPropertiesClass : ITableBlockProperties, TableBlockProperties
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void InitializeGrid([In, MarshalAs(UnmanagedType.Interface)] LongsCollection horzSeparators, [In, MarshalAs(UnmanagedType.Interface)] LongsCollection vertSeparators);
        /// <summary>
        /// baseX and baseY are passed by reference and marked In and Out, so the caller's values go
        /// in and the values the COM call writes are copied back into them.
        /// </summary>
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void FindBaseCellFromPoint([In] int x, [In] int y, [In, Out] ref int baseX, [In, Out] ref int baseY);
    }
}
