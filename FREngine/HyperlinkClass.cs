/*
 * Wraps a COM hyperlink object. ParseTarget returns a HyperlinkSchemeEnum, which ComAliasName ties
 * to the type library alias of that name.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using FREngine;

namespace FREngine
{

[ComImport()]
[Guid("90002059-0000-1056-976E-008048D53AE3")]
[ClassInterface(((short)(0)))]
public class HyperlinkClass : IHyperlink, Hyperlink {

	[MethodImpl(MethodImplOptions.InternalCall)]
	[DispId(((int)(5)))]
	[return: ComAliasName("FREngine.HyperlinkSchemeEnum")]
	public virtual extern HyperlinkSchemeEnum ParseTarget();
}

}
