/*
 * Wraps a COM-created collection of FuzzyString objects. Each member is an extern stub that the
 * runtime forwards to the COM object, passing indices as ints and elements or source collections
 * as interface pointers.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

/// <summary>
/// Constructing this class asks COM for the object named by the Guid. The DispId on each method is
/// the dispatch id that late-bound callers use to reach it.
/// </summary>
[ComImport()]
[Guid("90002064-0000-1056-976E-008048D53AE3")]
[ClassInterface(((short)(0)))]
public class FuzzyStringsCollectionClass : IFuzzyStringsCollection, FuzzyStringsCollection {

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(3)))]
	[return: MarshalAs(UnmanagedType.Interface)]
	public virtual extern FuzzyString Item([In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(4)))]
	public virtual extern void Insert([MarshalAs(UnmanagedType.Interface), In] FuzzyString Value, [In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In] FuzzyString Value);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	public virtual extern void Remove([In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(7)))]
	public virtual extern void RemoveAll();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(8)))]
	public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface), In] FuzzyStringsCollection From);
}

}
