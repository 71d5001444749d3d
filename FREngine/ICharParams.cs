/*
 * COM interface for character parameters that can copy from another CharParams, set a font by name
 * and type, and set a rectangle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("90001016-0000-1056-976E-008048D53AE3")]
public interface ICharParams
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(13)))]
	void CopyFrom([MarshalAs(UnmanagedType.Interface), In] CharParams From);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(19)))]
	void SetFont([MarshalAs(UnmanagedType.BStr), In] string FontName, [ComAliasName("FREngine.FontTypeEnum"), In] FontTypeEnum FontType);

	/// <summary>
	/// SetRect takes its four edges as ints in left, top, right, bottom order.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(29)))]
	void SetRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);
}

}
