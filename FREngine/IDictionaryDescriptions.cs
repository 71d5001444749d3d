/*
 * COM collection of IDictionaryDescription entries that supports indexed read, append, removal by
 * index and removal of all entries.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4288)))]
[ComImport()]
[Guid("90001061-0000-1056-976E-008048D53AE3")]
public interface IDictionaryDescriptions
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(3)))]
	[return: MarshalAs(UnmanagedType.Interface)]
	IDictionaryDescription Item([In] int index);

	/// <summary>
	/// Item and Add both use IDictionaryDescription, so an entry read out can be passed back to Add
	/// unchanged.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(4)))]
	void Add([MarshalAs(UnmanagedType.Interface), In] IDictionaryDescription description);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	void Remove([In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void RemoveAll();
}

}
