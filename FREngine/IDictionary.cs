/*
 * COM interface to a word dictionary. Words go in singly with a weight or in bulk with optional
 * weights, come out singly, in bulk or all at once, and can be enumerated through EnumWords.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[TypeLibType(((short)(4304)))]
[ComImport()]
[Guid("9000102F-0000-1056-976E-008048D53AE3")]
public interface IDictionary
{
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(3)))]
	void Edit();

	/// <summary>
	/// When Weight is omitted, the C# compiler passes 100 at the call site.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(4)))]
	void AddWord([MarshalAs(UnmanagedType.BStr), In] string Word, [In] int Weight = 100);

	/// <summary>
	/// Weights defaults to null, which is passed as a null interface pointer when the argument is
	/// omitted.
	/// </summary>
	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	void AddWords([MarshalAs(UnmanagedType.Interface), In] StringsCollection Words, [MarshalAs(UnmanagedType.Interface), In] LongsCollection Weights = null);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(6)))]
	void DeleteWord([MarshalAs(UnmanagedType.BStr), In] string Word);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(7)))]
	void DeleteWords([MarshalAs(UnmanagedType.Interface), In] StringsCollection Words);

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(8)))]
	void DeleteAllWords();

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(10)))]
	[return: MarshalAs(UnmanagedType.Interface)]
	EnumDictionaryWords EnumWords();
}

}
