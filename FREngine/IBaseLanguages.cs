/*
 * COM collection of BaseLanguage objects that can be read by index, appended to, and emptied one
 * entry or all entries at a time.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4288)))]
[ComImport()]
[Guid("9000100E-0000-1056-976E-008048D53AE3")]
public interface IBaseLanguages
{
	/// <summary>
	/// Item returns an interface pointer, which the runtime wraps as a BaseLanguage.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(3)))]
	[return: MarshalAs(UnmanagedType.Interface)]
	BaseLanguage Item([In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(4)))]
	void Add([MarshalAs(UnmanagedType.Interface), In] BaseLanguage Language);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	void Remove([In] int index);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void RemoveAll();
}

}
