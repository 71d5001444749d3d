/*
 * Declares managed wrappers for COM classes that represent recognized document text and engine
 * settings, along with enums and a class that holds one constant. The wrapper methods have no
 * managed body. Each extern member is routed by the runtime to the COM object behind the wrapper,
 * and its DispId ties it to the dispatch member with that number. Collection wrappers return
 * further wrapped objects through Item, so callers move from Paragraphs to a Paragraph and then to
 * its CharParams, Hyperlink or tab information. Most parameter classes share one shape: CopyFrom,
 * plus save and load to a file path or to memory. Strings cross the boundary as BSTRs, and
 * interface-typed arguments cross as COM interface pointers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FREngine
{

    /// <summary>
    /// Wraps the paragraph coclass identified by the Guid. ClassInterfaceType.None means no class
    /// interface is generated, so the object is reached only through the interfaces it lists.
    /// Positions and Mask arguments pass through as plain ints.
    /// </summary>
    [ComImport, Guid("90002014-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class ParagraphClass : IParagraph, Paragraph
    {
        // Methods

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern void SetRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);
        /// <summary>
        /// The caller must create and pass in the CharParams object. The method returns nothing, so
        /// any result can only arrive through that object. A failing HRESULT from the call is
        /// turned into a managed exception by the interop layer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void GetCharParams([In] int pos, [In, MarshalAs(UnmanagedType.Interface)] CharParams Result);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void SetCharParams([In] int pos, [In] int Count, [In, MarshalAs(UnmanagedType.Interface)] CharParams Params, [In] int Mask);
        /// <summary>
        /// No range check on pos or Mask happens on the managed side. Any validation happens behind
        /// the COM call.
        /// </summary>
        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int NextGroup([In] int pos, [In] int Mask);
        /// <summary>
        /// String is marshaled as a BSTR, so a null string reference arrives as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void Insert([In] int pos, [In, MarshalAs(UnmanagedType.BStr)] string String, [In, MarshalAs(UnmanagedType.Interface)] CharParams Params);
        /// <summary>
        /// Unlike GetCharParams, this method returns a CharParams interface rather than filling one
        /// the caller supplies.
        /// </summary>
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CharParams GetDropCapCharParams([In] int pos);
        /// <summary>
        /// Optional with DefaultParameterValue(-1) lets C# callers omit ToPos. For example,
        /// Remove(5) compiles as Remove(5, -1).
        /// </summary>
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] int FromPos, [In, Optional, DefaultParameterValue(-1)] int ToPos);
        /// <summary>
        /// The BSTR the COM side returns is converted to a managed string by the marshaler.
        /// </summary>
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string Range([In] int FromPos, [In] int ToPos);

        // Properties

        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TabLeaderInfo get_TabLeaderInfo([In] int pos);
        /// <summary>
        /// This is an indexed property getter written as a method that takes pos, because C# cannot
        /// declare named properties with parameters.
        /// </summary>
        [DispId(0x17), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Hyperlink get_Hyperlink([In] int pos);
        /// <summary>
        /// The setter is a plain method that takes Count as well as pos, so it does not form a
        /// matching get/set pair with get_Hyperlink.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void SetHyperlink([In] int pos, [In] int Count, [In, MarshalAs(UnmanagedType.Interface)] Hyperlink Value);
        /// <summary>
        /// Both ref arguments are In and Out. C# requires them to be assigned before the call,
        /// their values are sent in, and whatever the COM side writes back replaces them after it
        /// returns.
        /// </summary>
        [DispId(0x19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetHyperlinkRange([In] int pos, [In, Out] ref int startPos, [In, Out] ref int Count);
        /// <summary>
        /// This has the same indexed-getter shape as get_Hyperlink, but the value comes back as a
        /// BSTR string.
        /// </summary>
        [DispId(0x1a), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Bookmark([In] int pos);
        /// <summary>
        /// This mirrors SetHyperlink, with a string value in place of a Hyperlink interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        public virtual extern void SetBookmark([In] int pos, [In] int Count, [In, MarshalAs(UnmanagedType.BStr)] string Value);
        /// <summary>
        /// This follows the same in/out contract as GetHyperlinkRange: initialize startPos and
        /// Count before calling, and read them afterwards.
        /// </summary>
        [DispId(0x1c), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetBookmarkRange([In] int pos, [In, Out] ref int startPos, [In, Out] ref int Count);
        [DispId(0x1d), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern WordRecognitionVariants GetWordRecognitionVariants([In] int pos);
    }

    /// <summary>
    /// Wraps a style collection. Item takes a position, FindItemById takes an int Id, and
    /// CreateStyle takes no arguments; all three return a ParagraphFormattingStyle interface.
    /// </summary>
    [ComImport, Guid("9000207C-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class ParagraphFormattingStylesClass : IParagraphFormattingStyles, ParagraphFormattingStyles
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ParagraphFormattingStyle Item([In] int index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ParagraphFormattingStyle FindItemById([In] int Id);
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ParagraphFormattingStyle CreateStyle();
    }

    /// <summary>
    /// This coclass has one method. SetRect has DispId 6 here but 9 on ParagraphClass, because
    /// dispatch IDs are numbered per interface, not per method name.
    /// </summary>
    [ComImport, Guid("90002019-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class ParagraphLineClass : IParagraphLine, ParagraphLine
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void SetRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);
    }

    /// <summary>
    /// Item returns a ParagraphLine interface by int index. The same Item shape with DispId 3
    /// repeats across the collection classes below.
    /// </summary>
    [ComImport, Guid("90002018-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class ParagraphLinesClass : IParagraphLines, ParagraphLines
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ParagraphLine Item([In] int index);
    }

    [Guid("90002088-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ParagraphPairsCollectionClass : IParagraphPairsCollection, ParagraphPairsCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ParagraphPair Item([In] int index);
    }

    /// <summary>
    /// This is the first of the parameter classes that share CopyFrom, SaveToFile, LoadFromFile,
    /// SaveToMemory and LoadFromMemory. The DispIds differ from class to class, so these members do
    /// not line up by number.
    /// </summary>
    [Guid("90002015-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class ParagraphParamsClass : IParagraphParams, ParagraphParams
    {
        [DispId(17), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] ParagraphParams From);
        /// <summary>
        /// Reading and changing tab info takes two calls: this method returns a ParagraphTabInfo,
        /// and ChangeParagraphTabInfo takes one back in.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ParagraphTabInfo GetParagraphTabInfoCopy();
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeParagraphTabInfo([In, MarshalAs(UnmanagedType.Interface)] ParagraphTabInfo Value);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// SaveToMemory returns a plain int and LoadFromMemory takes one. The value is passed by
        /// value, with no marshaling conversion.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern int SaveToMemory();
        [DispId(0x18), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("90002034-0000-1056-976E-008048D53AE3")]
    public class ParagraphTabInfoClass : IParagraphTabInfo, ParagraphTabInfo
    {
        /// <summary>
        /// Alignment is an enum marshaled as its integer value. ComAliasName only records the type
        /// library name of the enum.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In] int Position, [ComAliasName("FREngine.ParagraphTabAlignmentEnum"), In] ParagraphTabAlignmentEnum Alignment);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAll();

        // Properties

        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        [return: ComAliasName("FREngine.ParagraphTabAlignmentEnum")]
        public virtual extern ParagraphTabAlignmentEnum get_Alignment([In] int index);
        /// <summary>
        /// This shares DispId 6 with get_Alignment, because a COM property's get and put accessors
        /// use a single dispatch ID.
        /// </summary>
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Alignment([In] int index, [ComAliasName("FREngine.ParagraphTabAlignmentEnum"), In] ParagraphTabAlignmentEnum Result);
    }

    /// <summary>
    /// Find is the reverse of Item: it takes a Paragraph interface and returns an int.
    /// </summary>
    [Guid("90002013-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class ParagraphsClass : IParagraphs, Paragraphs
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Paragraph Item([In] int index);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int Find([In, MarshalAs(UnmanagedType.Interface)] Paragraph Paragraph);
    }

    /// <summary>
    /// The get_ members here are indexed getters written as methods that take an int index, because
    /// C# has no named indexed properties.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("9000203E-0000-1056-976E-008048D53AE3")]
    public class PlainTextClass : IPlainText, PlainText
    {
        // Properties

        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Top([In] int index);
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Right([In] int index);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_Bottom([In] int index);
        /// <summary>
        /// SaveAsUnicode is a C# bool passed with default marshaling.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void SaveToTextFile([In, MarshalAs(UnmanagedType.BStr)] string Path, [In] bool SaveAsUnicode);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_CharConfidence([In] int index);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToAsciiXMLFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
    }

    /// <summary>
    /// Languages can be looked up by int index or by an InternalName string sent as a BSTR.
    /// </summary>
    [Guid("90002010-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class PredefinedLanguagesClass : IPredefinedLanguages, PredefinedLanguages
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PredefinedLanguage Item([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern PredefinedLanguage FindLanguage([In, MarshalAs(UnmanagedType.BStr)] string InternalName);
    }

    [ComImport, Guid("90002027-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class PrepareImageModeClass : IPrepareImageMode, PrepareImageMode
    {
        [DispId(19), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] PrepareImageMode From);
        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(0x16), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
        /// <summary>
        /// CorrectSkew is declared as an extern property rather than as get_/set_ methods, so
        /// callers use property syntax. Neither accessor has a managed body.
        /// </summary>
        public virtual extern bool CorrectSkew { get; set; }
    }

    /// <summary>
    /// Holds one integer constant. Because the class is abstract, it cannot be instantiated. Const
    /// values are copied into calling code at compile time, so changing the 1 requires callers to
    /// be rebuilt.
    /// </summary>
    public abstract class RGR
    {
        // Fields
        public const int RGR_Invert = 1;
    }

    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("9000202A-0000-1056-976E-008048D53AE3")]
    public class RTFExportParamsClass : IRTFExportParams, RTFExportParams
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] RTFExportParams From);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }

    /// <summary>
    /// Beyond the shared parameter-class members, this class adds SetPredefinedTextLanguage, which
    /// takes a name string.
    /// </summary>
    [Guid("9000201F-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class RecognizerParamsClass : IRecognizerParams, RecognizerParams
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] RecognizerParams From);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        public virtual extern void SetPredefinedTextLanguage([In, MarshalAs(UnmanagedType.BStr)] string Name);
        [DispId(0x15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
        public virtual extern int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }

    /// <summary>
    /// This class also implements IDictionaryDescription, so an instance can be passed wherever
    /// that interface is expected.
    /// </summary>
    [Guid("90002053-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class RegExpDictionaryDescriptionClass : IRegExpDictionaryDescription, RegExpDictionaryDescription, IDictionaryDescription
    {
        /// <summary>
        /// DispId 0x20 is 32. The new value crosses the boundary as a BSTR.
        /// </summary>
        [DispId(0x20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetText([In, MarshalAs(UnmanagedType.BStr)] string newValue);
    }


    /// <summary>
    /// Members take implicit values starting at 0: PEM_NormalExtraction is 0 and
    /// PEM_SingleLineParagraphsWithWordSeparationOnly is 3. These integers are what cross the COM
    /// boundary, so reordering the members changes what each value means.
    /// </summary>
    public enum ParagraphExtractionModeEnum
    {
        PEM_NormalExtraction,
        PEM_RoughExtraction,
        PEM_SingleLineParagraphsWithSpaceFormatting,
        PEM_SingleLineParagraphsWithWordSeparationOnly
    }

    /// <summary>
    /// The twelve members are numbered 0 to 11: PR_Text is 0, PR_Heading is 2, PR_Garbage is 10 and
    /// PR_Other is 11.
    /// </summary>
    public enum ParagraphRoleEnum
    {
        PR_Text,
        PR_TableText,
        PR_Heading,
        PR_TableHeading,
        PR_PictureCaption,
        PR_TableCaption,
        PR_TableOfContents,
        PR_Footnote,
        PR_Endnote,
        PR_RunningTitle,
        PR_Garbage,
        PR_Other
    }

    /// <summary>
    /// PTA_Left is 0, PTA_Right is 1 and PTA_Center is 2. This is the type used by
    /// ParagraphTabInfoClass.Add and by the Alignment accessors.
    /// </summary>
    public enum ParagraphTabAlignmentEnum
    {
        PTA_Left,
        PTA_Right,
        PTA_Center
    }

    /// <summary>
    /// POM_Portrait is 0, POM_Landscape is 1 and POM_Auto is 2.
    /// </summary>
    public enum RTFPageOrientationEnum
    {
        POM_Portrait,
        POM_Landscape,
        POM_Auto
    }

    /// <summary>
    /// PSM_Unknown takes the default value 0, so a zero-initialized field of this type reads as
    /// PSM_Unknown.
    /// </summary>
    public enum RTFPageSynthesisModeEnum
    {
        PSM_Unknown,
        PSM_RTFPlainText,
        PSM_RTFFormatParagraphs,
        PSM_RTFColumns
    }

}
