/*
 * Declares a COM collection of integers addressed by index. It supports reading, inserting,
 * appending and removing items, clearing, and copying from another LongsCollection. Values cross
 * as plain int with no MarshalAs conversion applied.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="LongsCollection"/> interface for .NET applications.
    /// </summary>
    [Guid("90001037-0000-1056-976E-008048D53AE3"), TypeLibType((short)4288), ComImport]
    public interface ILongsCollection {
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int Item([In] int index);
        /// <summary>
        /// Value comes before index: Insert(3, 0) passes the value 3 with index 0, not the value 0
        /// with index 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void Insert([In] int Value, [In] int index);
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Add([In] int Value);
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] LongsCollection From);
    }
}
