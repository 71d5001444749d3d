/*
 * Wraps a COM object that can copy its state from another HTMLExportParams and save or load that
 * state through a file path or memory. The runtime forwards every extern call to the COM object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[ComImport()]
[Guid("9000202E-0000-1056-976E-008048D53AE3")]
[ClassInterface(((short)(0)))]
public class HTMLExportParamsClass : IHTMLExportParams, HTMLExportParams {

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(13)))]
	public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface), In] HTMLExportParams From);

	/// <summary>
	/// Path crosses as a COM BSTR, which the marshaller converts from and back to a .NET string.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(14)))]
	public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(15)))]
	public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(16)))]
	public virtual extern int SaveToMemory();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(17)))]
	public virtual extern void LoadFromMemory([In] int HGlobal);
}

}
