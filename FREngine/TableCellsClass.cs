/*
 * Wraps a COM table cell collection. Item returns a cell by index and FindCellIndex returns an
 * index for a point. Merge and Split each take a rectangle of four ints given as left, top, right
 * and bottom.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("9000200B-0000-1056-976E-008048D53AE3")]
    public class TableCellsClass : ITableCells, TableCells
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TableCell Item([In] int index);
        /// <summary>
        /// The bounds follow the same Left, Top, Right, Bottom order as AddRect on the region
        /// wrapper.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Merge([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Split([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int FindCellIndex([In] int x, [In] int y);
    }
}
