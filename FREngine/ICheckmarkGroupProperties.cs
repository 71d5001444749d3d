/*
 * COM interface for a checkmark group. It keeps a list of block objects that can be read, appended
 * to, inserted into and removed by index, and it persists its state by copying from another
 * instance or through a file path or memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("90001057-0000-1056-976E-008048D53AE3")]
public interface ICheckmarkGroupProperties
{
	/// <summary>
	/// Late-bound callers find each member by these dispatch ids, while early-bound calls use the
	/// declaration order as the vtable order, so neither may change.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(2)))]
	[return: MarshalAs(UnmanagedType.Interface)]
	block Item([In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(4)))]
	void Add([MarshalAs(UnmanagedType.Interface), In] block block);

	/// <summary>
	/// Unlike Add, Insert also needs a position, which is passed after the block.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	void Insert([MarshalAs(UnmanagedType.Interface), In] block block, [In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void Remove([In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(7)))]
	void RemoveAll();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(10)))]
	void CopyFrom([MarshalAs(UnmanagedType.Interface), In] CheckmarkGroupProperties From);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(11)))]
	void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(12)))]
	void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(13)))]
	[return: MarshalAs(UnmanagedType.I4)]
	int SaveToMemory();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(14)))]
	void LoadFromMemory([In] int HGlobal);
}

}
