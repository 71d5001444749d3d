/*
 * Wraps a COM collection of strings that is changed in place through Add, Insert, Remove and
 * RemoveAll, while Item reads one string by index. CopyFrom takes another collection as a COM
 * interface pointer. Strings cross the boundary as BSTR values in both directions.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("90002035-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class StringsCollectionClass : IStringsCollection, StringsCollection
    {
        /// <summary>
        /// Reads a value by index; the BSTR that comes back is marshalled into a managed string.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Item([In] int index);
        /// <summary>
        /// The value comes before the index here, whereas Remove and Item take only the index.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern void Insert([In, MarshalAs(UnmanagedType.BStr)] string Value, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.BStr)] string Value);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        public virtual extern void Remove([In] int index);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoveAll();
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] StringsCollection From);
    }
}
