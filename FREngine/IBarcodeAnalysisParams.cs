/*
 * Declares the COM interface for barcode analysis parameters, whose state can be copied from
 * another instance and saved or loaded through a file path or memory.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

/// <summary>
/// In a COM interface the declaration order sets the vtable slots, so reordering or inserting
/// members breaks early-bound calls.
/// </summary>
[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("90001052-0000-1056-976E-008048D53AE3")]
public interface IBarcodeAnalysisParams
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(4)))]
	void CopyFrom([MarshalAs(UnmanagedType.Interface), In] BarcodeAnalysisParams From);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(7)))]
	[return: MarshalAs(UnmanagedType.I4)]
	int SaveToMemory();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(8)))]
	void LoadFromMemory([In] int HGlobal);
}

}
