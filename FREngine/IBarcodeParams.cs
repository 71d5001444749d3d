/*
 * COM interface for barcode parameters with the same copy, file and memory persistence members as
 * IBarcodeAnalysisParams, under its own Guid and with the same dispatch ids 4 to 8.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("9000101F-0000-1056-976E-008048D53AE3")]
public interface IBarcodeParams
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(4)))]
	void CopyFrom([MarshalAs(UnmanagedType.Interface), In] BarcodeParams From);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	/// <summary>
	/// The result of SaveToMemory is marshalled as a 4-byte signed int, the same width as the
	/// HGlobal parameter of LoadFromMemory.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(7)))]
	[return: MarshalAs(UnmanagedType.I4)]
	int SaveToMemory();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(8)))]
	void LoadFromMemory([In] int HGlobal);
}

}
