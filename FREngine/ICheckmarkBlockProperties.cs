/*
 * COM interface to checkmark block properties: a rectangle setter, plus copying from another
 * instance and saving or loading through a file path or memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("90001056-0000-1056-976E-008048D53AE3")]
public interface ICheckmarkBlockProperties
{
	/// <summary>
	/// SetRect passes its four edges as ints in left, top, right, bottom order, matching
	/// ICharParams.SetRect.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(8)))]
	void SetRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(9)))]
	void CopyFrom([MarshalAs(UnmanagedType.Interface), In] CheckmarkBlockProperties From);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(10)))]
	void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(11)))]
	void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(12)))]
	[return: MarshalAs(UnmanagedType.I4)]
	int SaveToMemory();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(13)))]
	void LoadFromMemory([In] int HGlobal);
}

}
