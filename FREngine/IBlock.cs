/*
 * COM interface to a block that can be shifted by integer deltas, report its BlockTypeEnum type
 * and return an IBarcodeBlock view.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4288)))]
[ComImport()]
[Guid("90001003-0000-1056-976E-008048D53AE3")]
public interface IBlock
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void Move([In] int deltaX, [In] int deltaY);
	BlockTypeEnum Type { get; }
	[return: MarshalAs(UnmanagedType.Interface)]
	IBarcodeBlock GetAsBarcodeBlock();
}

}
