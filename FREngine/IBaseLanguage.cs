/*
 * COM interface to a base language object that adds a named user property to the usual copy, file
 * and memory persistence members.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4288)))]
[ComImport()]
[Guid("9000100F-0000-1056-976E-008048D53AE3")]
public interface IBaseLanguage
{
	/// <summary>
	/// get_UserProperty and set_UserProperty share DispId 13, so late-bound callers see them as the
	/// get and put sides of one dispatch member keyed by Name. The value crosses as a VARIANT,
	/// boxed into object.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[SpecialName]
	[DispId(((int)(13)))]
	[return: MarshalAs(UnmanagedType.Struct)]
	object get_UserProperty([MarshalAs(UnmanagedType.BStr), In] string Name);


	[MethodImpl(MethodImplOptions.InternalCall)]
	[SpecialName]
	[DispId(((int)(13)))]
	void set_UserProperty([MarshalAs(UnmanagedType.BStr), In] string Name, [MarshalAs(UnmanagedType.Struct), In] object Result);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(14)))]
	void CopyFrom([MarshalAs(UnmanagedType.Interface), In] BaseLanguage From);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(15)))]
	void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(16)))]
	void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(17)))]
	[return: MarshalAs(UnmanagedType.I4)]
	int SaveToMemory();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(18)))]
	void LoadFromMemory([In] int HGlobal);
}

}
