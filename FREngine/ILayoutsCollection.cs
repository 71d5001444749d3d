/*
 * Declares an index-based COM collection of Layout objects. Callers read, insert, append and
 * remove items by integer index, clear the whole collection, or copy the contents of another
 * LayoutsCollection. No count member is declared on this interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="LayoutsCollection"/> interface for .NET applications.
    /// </summary>
    [TypeLibType((short)4288), Guid("90001039-0000-1056-976E-008048D53AE3"), ComImport]
    public interface ILayoutsCollection {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Layout Item([In] int index);
        /// <summary>
        /// Insert takes the value first and the index second, the reverse of the index-only Item
        /// and Remove, so argument order matters when calling it.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Insert([MarshalAs(UnmanagedType.Interface), In] Layout Value, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        void Add([MarshalAs(UnmanagedType.Interface), In] Layout Value);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void RemoveAll();
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] LayoutsCollection From);
    }
}
