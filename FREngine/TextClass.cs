/*
 * Wraps a COM text object in which locations are given as a paragraph number plus a position
 * within that paragraph, and every member is forwarded to COM. Text can be inserted at such a
 * location, appended, split by paragraph breaks, removed over a range, or copied out as a new text
 * with GetRange. SeparateHorz and SeparateVert take a separator and two Text references by ref.
 * The usual copy, file and memory persistence calls are also present.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("90002012-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class TextClass : IText, Text
    {
        /// <summary>
        /// The location is a paragraph number paired with a position, and the inserted Text is
        /// passed as a COM interface pointer.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Insert([In] int Paragraph, [In] int pos, [In, MarshalAs(UnmanagedType.Interface)] Text Text);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern void Append([In, MarshalAs(UnmanagedType.Interface)] Text Text);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(10)]
        public virtual extern void InsertParagraphBreak([In] int Paragraph, [In] int pos);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(11)]
        public virtual extern void AppendEmptyParagraph();
        /// <summary>
        /// The range runs from FromParagraph and FromPos to ToParagraph and ToPos, the same
        /// four-value form that GetRange uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern void Remove([In] int FromParagraph, [In] int FromPos, [In] int ToParagraph, [In] int ToPos);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(13)]
        public virtual extern void RemoveAll();
        /// <summary>
        /// TopPart and BottomPart are In and Out references, so whatever the COM call stores in
        /// them replaces the caller's variables once the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(14)]
        public virtual extern void SeparateHorz([In] int Separator, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Text TopPart, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Text BottomPart);
        [DispId(15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SeparateVert([In] int Separator, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Text LeftPart, [In, Out, MarshalAs(UnmanagedType.Interface)] ref Text RightPart);
        /// <summary>
        /// The Text that comes back is marshalled from a COM interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x10)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Text GetRange([In] int FromParagraph, [In] int FromPos, [In] int ToParagraph, [In] int ToPos);
        [DispId(0x11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DiscardRectangles();
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void DiscardExtendedRecAttributes();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x13)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] Text From);
        /// <summary>
        /// DispId 20 is written in decimal while its neighbours are hexadecimal; it equals 0x14, so
        /// the sequence from 0x13 to 0x15 stays unbroken.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(20)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x16)]
        public virtual extern int SaveToMemory();
        /// <summary>
        /// The memory handle is a 32-bit int, which is the same type SaveToMemory returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x17)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }
}
