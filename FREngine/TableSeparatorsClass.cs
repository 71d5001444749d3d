/*
 * Wraps a COM separator collection, with Item to read a separator by index, Add to insert one at a
 * position and Remove to delete one by index.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("90002009-0000-1056-976E-008048D53AE3")]
    public class TableSeparatorsClass : ITableSeparators, TableSeparators
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TableSeparator Item([In] int index);
        /// <summary>
        /// Takes a position rather than an index, and returns an int.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int Add([In] int Position);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Remove([In] int index);
    }
}
