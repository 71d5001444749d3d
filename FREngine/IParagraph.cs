/*
 * Declares a COM paragraph whose text is addressed by character position. Callers read or set
 * character formatting over ranges, insert and remove text, read substrings, and attach hyperlinks
 * and bookmarks to spans. Per-position getters return tab-leader info, hyperlinks, bookmarks,
 * drop-cap formatting and word recognition variants. Range getters report where a hyperlink or
 * bookmark begins and how many characters it covers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="Paragraph"/> interface for .NET applications.
    /// </summary>
    [Guid("90001014-0000-1056-976E-008048D53AE3"), TypeLibType((short)4304), ComImport]
    public interface IParagraph {
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        void SetRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);
        /// <summary>
        /// GetCharParams fills a CharParams object that the caller supplies instead of returning a
        /// new one, so the caller passes an existing instance to receive the values.
        /// </summary>
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        void GetCharParams([In] int pos, [In, MarshalAs(UnmanagedType.Interface)] CharParams Result);
        /// <summary>
        /// Count gives how many characters starting at pos receive Params, and Mask travels
        /// alongside them as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void SetCharParams([In] int pos, [In] int Count, [In, MarshalAs(UnmanagedType.Interface)] CharParams Params, [In] int Mask);
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        int NextGroup([In] int pos, [In] int Mask);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void Insert([In] int pos, [In, MarshalAs(UnmanagedType.BStr)] string String, [In, MarshalAs(UnmanagedType.Interface)] CharParams Params);
        [DispId(18), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CharParams GetDropCapCharParams([In] int pos);
        /// <summary>
        /// Omitting ToPos passes -1 as its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void Remove([In] int FromPos, [In] int ToPos = -1);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string Range([In] int FromPos, [In] int ToPos);
        /// <summary>
        /// SpecialName marks these get_ methods as accessors of indexed properties, which C# cannot
        /// declare, so C# callers invoke them as ordinary methods that take a position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TabLeaderInfo get_TabLeaderInfo([In] int pos);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(23)]
        Hyperlink get_Hyperlink([In] int pos);
        [DispId(24), MethodImpl(MethodImplOptions.InternalCall)]
        void SetHyperlink([In] int pos, [In] int Count, [In, MarshalAs(UnmanagedType.Interface)] Hyperlink Value);
        /// <summary>
        /// startPos and Count are [In, Out] by reference: the caller's values are sent in, and the
        /// values the COM object sets are copied back into the caller's variables after the call.
        /// </summary>
        [DispId(25), MethodImpl(MethodImplOptions.InternalCall)]
        void GetHyperlinkRange([In] int pos, [In, Out] ref int startPos, [In, Out] ref int Count);
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(26)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_Bookmark([In] int pos);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(27)]
        void SetBookmark([In] int pos, [In] int Count, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// Works like GetHyperlinkRange but for bookmarks: both reference arguments come back
        /// holding the values the COM object wrote.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(28)]
        void GetBookmarkRange([In] int pos, [In, Out] ref int startPos, [In, Out] ref int Count);
        [DispId(29), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        WordRecognitionVariants GetWordRecognitionVariants([In] int pos);
    }
}
