/*
 * Read-only COM list of CharacterRecognitionVariant objects that exposes only Item, which returns
 * the entry at an int index.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("9000106B-0000-1056-976E-008048D53AE3")]
public interface ICharacterRecognitionVariants
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(3)))]
	[return: MarshalAs(UnmanagedType.Interface)]
	CharacterRecognitionVariant Item([In] int index);
}

}
