/*
 * COM interface for DBF export parameters that can copy from another DBFExportParams and save or
 * load its settings through a file path or memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("9000102C-0000-1056-976E-008048D53AE3")]
public interface IDBFExportParams
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	void CopyFrom([MarshalAs(UnmanagedType.Interface), In] DBFExportParams From);

	/// <summary>
	/// SaveToFile and LoadFromFile take the path as a BSTR, which the marshaller builds from the
	/// .NET string and converts back.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(7)))]
	void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(8)))]
	[return: MarshalAs(UnmanagedType.I4)]
	int SaveToMemory();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(9)))]
	void LoadFromMemory([In] int HGlobal);
}

}
