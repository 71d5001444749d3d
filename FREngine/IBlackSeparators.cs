/*
 * Read-only COM view of BlackSeparator objects. Its one member, Item, returns the element at an
 * int index.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("9000101A-0000-1056-976E-008048D53AE3")]
public interface IBlackSeparators
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(3)))]
	[return: MarshalAs(UnmanagedType.Interface)]
	BlackSeparator Item([In] int index);
}

}
