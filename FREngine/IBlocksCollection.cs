/*
 * COM collection of block objects that supports indexed read, insertion at a position, append,
 * removal and a bulk copy from another BlocksCollection.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4288)))]
[ComImport()]
[Guid("90001002-0000-1056-976E-008048D53AE3")]
public interface IBlocksCollection
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(3)))]
	[return: MarshalAs(UnmanagedType.Interface)]
	block Item([In] int index);

	/// <summary>
	/// Insert takes the block first and the target index second, and a late-bound call with the two
	/// swapped would pass mismatched types.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(4)))]
	void Insert([MarshalAs(UnmanagedType.Interface), In] block block, [In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	void Add([MarshalAs(UnmanagedType.Interface), In] block block);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void Remove([In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(7)))]
	void RemoveAll();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(8)))]
	void CopyFrom([MarshalAs(UnmanagedType.Interface), In] BlocksCollection From);
}

}
