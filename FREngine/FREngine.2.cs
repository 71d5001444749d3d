/*
 * Declares COM interop bindings in the FREngine namespace. Each ComImport class stands for a COM
 * coclass named by its Guid, and each enum supplies numeric constants. Creating one of these
 * classes with new makes the runtime activate the COM object by that Guid. Every extern method has
 * no managed body: the runtime forwards the call to the COM object, with DispId giving the
 * dispatch identifier and MarshalAs fixing how each argument crosses (BStr for strings, Interface
 * for object references, Struct for VARIANT). Enums without explicit values are numbered from 0 in
 * declaration order, so reordering or inserting a member changes every later number.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so the class exposes only the
    /// two interfaces it lists. Its Guid is the class identifier the runtime uses when an instance
    /// is created with new.
    /// </summary>
    [Guid("9000202B-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class TextExportParamsClass : ITextExportParams, TextExportParams
    {
        /// <summary>
        /// Dispatch ids in this class run 13, 14, 15, 0x10 (16) and 0x11 (17), one consecutive
        /// sequence written in mixed bases. Late-bound calls through IDispatch locate members by
        /// these ids, so each must match the id the COM type itself assigns.
        /// </summary>
        [DispId(13)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] TextExportParams From);
        [DispId(14)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(15)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// Returns a 32-bit int, the same type LoadFromMemory takes in its HGlobal parameter.
        /// Nothing in these declarations allocates or frees what that number refers to.
        /// </summary>
        [DispId(0x10)]
        public virtual extern int SaveToMemory();
        /// <summary>
        /// HGlobal is a plain 32-bit int passed by value with no conversion.
        /// </summary>
        [DispId(0x11)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }

    /// <summary>
    /// Follows the same ComImport pattern as the export parameter classes, and adds a named
    /// property whose getter and setter are declared as separate methods.
    /// </summary>
    [Guid("9000200D-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class TextLanguageClass : ITextLanguage, TextLanguage
    {
        /// <summary>
        /// get_UserProperty and set_UserProperty share DispId 10, which makes them the read and
        /// write halves of one dispatch property indexed by Name. The value travels as a VARIANT
        /// (UnmanagedType.Struct) and arrives as a boxed object whose runtime type depends on what
        /// the COM side holds.
        /// </summary>
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_UserProperty([In, MarshalAs(UnmanagedType.BStr)] string Name);
        /// <summary>
        /// Result is converted to a VARIANT according to its runtime type: a boxed int becomes an
        /// integer VARIANT and a string becomes a BSTR VARIANT.
        /// </summary>
        [DispId(10)]
        public virtual extern void set_UserProperty([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object Result);
        /// <summary>
        /// The remaining ids continue from 11 to 15, after the shared property id 10.
        /// </summary>
        [DispId(11)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] TextLanguage From);
        [DispId(12)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(13)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(14)]
        public virtual extern int SaveToMemory();
        [DispId(15)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }

    /// <summary>
    /// Implicit values 0 to 3: TLLS_InterwordPunctuators is 0 and TLLS_Suffixes is 3.
    /// </summary>
    public enum TextLanguageLetterSetEnum
    {
        TLLS_InterwordPunctuators,
        TLLS_ProhibitedLetters,
        TLLS_Prefixes,
        TLLS_Suffixes
    }

    /// <summary>
    /// TO_Normal is 0, so it is also the value of any field of this type that was never assigned.
    /// TO_RotatedCounterclockwise is 3.
    /// </summary>
    public enum TextOrientationEnum
    {
        TO_Normal,
        TO_RotatedClockwise,
        TO_RotatedUpsidedown,
        TO_RotatedCounterclockwise
    }

    /// <summary>
    /// TSR_Undefined is 0 and is the default of an unassigned field. TSR_RunningTitle is 6.
    /// </summary>
    public enum TextStreamRoleEnum
    {
        TSR_Undefined,
        TSR_Garbage,
        TSR_MainText,
        TSR_FootNote,
        TSR_EndNote,
        TSR_Incut,
        TSR_RunningTitle
    }

    /// <summary>
    /// Has eleven members numbered 0 to 10, ending with TT_ToBeDetected at 10. Inserting a member
    /// before it would change its number.
    /// </summary>
    public enum TextTypeEnum
    {
        TT_Normal,
        TT_Typewriter,
        TT_Matrix,
        TT_Index,
        TT_Handprinted,
        TT_OCR_A,
        TT_OCR_B,
        TT_MICR_E13B,
        TT_MICR_CMC7,
        TT_Gothic,
        TT_ToBeDetected
    }

    /// <summary>
    /// Declares one method, which returns a reference typed as WordRecognitionVariants and
    /// marshalled as an interface pointer.
    /// </summary>
    [Guid("9000206C-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class WordClass : IWord, Word
    {
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern WordRecognitionVariants GetRecognitionVariants();
    }

    /// <summary>
    /// Has sixteen members numbered 0 to 15, so WMT_NoSuitableModel is 15 and WMT_RomanNumber is 8.
    /// </summary>
    public enum WordModelTypeEnum
    {
        WMT_MonolingualWord,
        WMT_RegExpWord,
        WMT_BilingualComposite,
        WMT_Acronym,
        WMT_Number,
        WMT_NumberWithQualifier,
        WMT_WordNumberComposite,
        WMT_BilingualWordNumberComposite,
        WMT_RomanNumber,
        WMT_MonilingualWordWithExtras,
        WMT_MixedFormDictionaryWord,
        WMT_PhoneNumber,
        WMT_Punctuation,
        WMT_FileName,
        WMT_UrlOrEmail,
        WMT_NoSuitableModel
    }

    [Guid("9000205B-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class WordRecognitionVariantClass : IWordRecognitionVariant, WordRecognitionVariant
    {
        /// <summary>
        /// The method returns nothing, so any result can reach the caller only through the
        /// CharParams object passed in Result. [In] governs only the interface pointer itself, so
        /// the COM side can still set properties on the object it points to.
        /// </summary>
        [DispId(3)]
        public virtual extern void GetCharParams([In] int pos, [MarshalAs(UnmanagedType.Interface), In] CharParams Result);
    }

    [ComImport, Guid("9000205C-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
    public class WordRecognitionVariantsClass : IWordRecognitionVariants, WordRecognitionVariants
    {
        /// <summary>
        /// Takes an int index and returns the element as an interface reference typed
        /// WordRecognitionVariant.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern WordRecognitionVariant Item([In] int index);
    }

    [Guid("9000206D-0000-1056-976E-008048D53AE3"), ComImport, ClassInterface(ClassInterfaceType.None)]
    public class WordsClass : IWords, Words
    {
        /// <summary>
        /// Takes an int index and returns a reference typed Word, the type whose class exposes
        /// GetRecognitionVariants.
        /// </summary>
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern Word Item([In] int index);
    }

    /// <summary>
    /// Has 29 members numbered 0 to 28: WS_Default is 0, WS_Common is 23 and WS_Latvian is 28. The
    /// list is not alphabetical, so members must be found by name, not by position.
    /// </summary>
    public enum WritingStyleEnum
    {
        WS_Default,
        WS_American,
        WS_German,
        WS_Russian,
        WS_Polish,
        WS_Thai,
        WS_Japanese,
        WS_Arabic,
        WS_Baltic,
        WS_British,
        WS_Bulgarian,
        WS_Canadian,
        WS_Czech,
        WS_Croatian,
        WS_French,
        WS_Greek,
        WS_Hungarian,
        WS_Italian,
        WS_Romanian,
        WS_Slovak,
        WS_Spanish,
        WS_Turkish,
        WS_Ukrainian,
        WS_Common,
        WS_Chinese,
        WS_Azerbaijan,
        WS_Kazakh,
        WS_Kirgiz,
        WS_Latvian
    }

    /// <summary>
    /// Dispatch ids here run from 6 to 10. The same method name therefore carries a different
    /// DispId in each export parameter class, e.g. CopyFrom is 13 in the text class, 6 here and 3
    /// in the XML class.
    /// </summary>
    [Guid("9000202C-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class XLExportParamsClass : IXLExportParams, XLExportParams
    {
        [DispId(6)]
        public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface), In] XLExportParams From);
        [DispId(7)]
        public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(8)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(9)]
        public virtual extern int SaveToMemory();
        [DispId(10)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }

    /// <summary>
    /// XLFF_BIFF8 is 0 and therefore the default value.
    /// </summary>
    public enum XLFileFormatEnum
    {
        XLFF_BIFF8,
        XLFF_BIFF5,
        XLFF_DoubleStream
    }

    /// <summary>
    /// XLPS_NotSpecified (0) and XLPS_Autodetect (1) come before the named sizes. XLPS_Letter
    /// starts at 2 and XLPS_JapanesePostcard ends at 17.
    /// </summary>
    public enum XLSXPaperSizeEnum
    {
        XLPS_NotSpecified,
        XLPS_Autodetect,
        XLPS_Letter,
        XLPS_Legal,
        XLPS_Statement,
        XLPS_Executive,
        XLPS_A4,
        XLPS_A5,
        XLPS_B4,
        XLPS_B5,
        XLPS_Folio,
        XLPS_11x17,
        XLPS_Envelope10,
        XLPS_EnvelopeDL,
        XLPS_EnvelopeC5,
        XLPS_EnvelopeB5,
        XLPS_EnvelopeMonarch,
        XLPS_JapanesePostcard
    }

    /// <summary>
    /// Dispatch ids here run from 3 to 7.
    /// </summary>
    [Guid("90002044-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComImport]
    public class XMLExportParamsClass : IXMLExportParams, XMLExportParams
    {
        [DispId(3)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] XMLExportParams From);
        [DispId(4)]
        public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(5)]
        public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [DispId(6)]
        public virtual extern int SaveToMemory();
        [DispId(7)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }

    public enum _BackgroundColorModeEnum
    {
        BCM_DontSave,
        BCM_BlackWhite,
        BCM_ColorForInverted,
        BCM_Color
    }

    /// <summary>
    /// The direction values are single bits, so they can be combined with |. BO_Autodetect, 15,
    /// equals 1|2|4|8, all four directions, while BO_Unknown, 0, sets none. The type has no [Flags]
    /// attribute, so ToString on an unnamed combination such as 5 (BO_Left_To_Right |
    /// BO_Right_To_Left) yields "5" rather than member names.
    /// </summary>
    public enum _BarcodeOrientationEnum
    {
        BO_Unknown = 0,
        BO_Left_To_Right = 1,
        BO_Down_To_Top = 2,
        BO_Right_To_Left = 4,
        BO_Top_To_Down = 8,
        BO_Autodetect = 15
    }

    /// <summary>
    /// BS_Autodetect, 7, is BS_Void | BS_2Digits | BS_5Digits (1|2|4).
    /// </summary>
    public enum _BarcodeSupplementTypeEnum
    {
        BS_Unknown = 0,
        BS_Void = 1,
        BS_2Digits = 2,
        BS_5Digits = 4,
        BS_Autodetect = 7
    }

    /// <summary>
    /// Each type occupies one bit, from 0x1 to 0x20000, so a set is tested with (value &amp;
    /// BT_EAN13) != 0 rather than with equality. BT_Autodetect, 0x3FFF, sets the 14 low bits,
    /// BT_Code39 (0x1) through BT_UCC128 (0x2000). BT_Patch (0x4000), BT_Aztec, BT_DataMatrix and
    /// BT_QRCode lie above those bits and are not part of that value.
    /// </summary>
    public enum _BarcodeTypeEnum
    {
        BT_Unknown = 0,
        BT_Code39 = 1,
        BT_Interleaved25 = 2,
        BT_EAN13 = 4,
        BT_Code128 = 8,
        BT_EAN8 = 0x10,
        BT_PDF417 = 0x20,
        BT_Codabar = 0x40,
        BT_UPCE = 0x80,
        BT_Industrial25 = 0x100,
        BT_IATA25 = 0x200,
        BT_Matrix25 = 0x400,
        BT_Code93 = 0x800,
        BT_PostNet = 0x1000,
        BT_UCC128 = 0x2000,
        BT_Patch = 0x4000,
        BT_Aztec = 0x8000,
        BT_DataMatrix = 0x10000,
        BT_QRCode = 0x20000,
        BT_Autodetect = 0x3FFF
    }

    public enum _BaseLanguageLetterSetEnum
    {
        BLLS_Alphabet,
        BLLS_Prefixes,
        BLLS_Suffixes,
        BLLS_IgnorableLetters,
        BLLS_SubscriptAlphabet,
        BLLS_SuperscriptAlphabet
    }

    public enum _BlackSeparatorDirectionEnum
    {
        BSD_Vertical,
        BSD_Horizontal
    }

    public enum _BlackSeparatorTypeEnum
    {
        BST_Solid,
        BST_Dotted
    }

    /// <summary>
    /// BRS_NotRecognized is 0, the default, and BRS_Complete is 2.
    /// </summary>
    public enum _BlockRecognitionStatusEnum
    {
        BRS_NotRecognized,
        BRS_PartiallyRecognized,
        BRS_Complete
    }

    /// <summary>
    /// Shares the BT_ prefix with _BarcodeTypeEnum. Enum members are scoped to their type, so both
    /// sets coexist and each is written qualified, e.g. _BlockTypeEnum.BT_Text (0) versus
    /// _BarcodeTypeEnum.BT_Unknown (0).
    /// </summary>
    public enum _BlockTypeEnum
    {
        BT_Text,
        BT_Picture,
        BT_Table,
        BT_Barcode,
        BT_AutoAnalysis,
        BT_Checkmark,
        BT_CheckmarkGroup
    }

    public enum _CJKTextDirectionEnum
    {
        CJKTD_Horizontal,
        CJKTD_Vertical,
        CJKTD_Autodetect
    }

    public enum _CaseRecognitionModeEnum
    {
        CRM_AutoCase,
        CRM_SmallCase,
        CRM_CapitalCase
    }

    public enum _CheckmarkCheckStateEnum
    {
        CMCS_NotChecked,
        CMCS_Checked,
        CMCS_Corrected
    }

    public enum _CheckmarkTypeEnum
    {
        CMT_Square,
        CMT_Empty,
        CMT_Custom
    }

    /// <summary>
    /// The explicit values are code page numbers, not positions, and the declared order is not
    /// numeric: CP_Latin (1252) precedes CP_Cyrillic (1251). CP_Null, 0, is the default. Casting an
    /// int that is not listed to this type still compiles and gives an unnamed value, so
    /// Enum.IsDefined is how to check a number against the list.
    /// </summary>
    public enum _CodePageEnum
    {
        CP_Null = 0,
        CP_Latin = 1252,
        CP_Cyrillic = 1251,
        CP_EasternEuropean = 1250,
        CP_Baltic = 1257,
        CP_Turkish = 1254,
        CP_US_MSDOS = 437,
        CP_LatinI_MSDOS = 850,
        CP_Russian_MSDOS = 866,
        CP_Baltic_MSDOS = 775,
        CP_Turkish_IBM = 857,
        CP_Slavic_MSDOS = 852,
        CP_Greek = 1253,
        CP_Greek_737 = 737,
        CP_Greek_869 = 869,
        CP_Latin_ISO = 28591,
        CP_EasternEuropean_ISO = 28592,
        CP_Turkish_ISO = 28593,
        CP_Baltic_ISO = 28594,
        CP_Cyrillic_ISO = 28595,
        CP_Greek_ISO = 28597,
        CP_KOI8 = 20866,
        CP_Tatar = 5000,
        CP_Tatar_MSDOS = 5001,
        CP_Roman_Macintosh = 10000,
        CP_Greek_Macintosh = 10006,
        CP_Cyrillic_Macintosh = 10007,
        CP_Ukrainian_Macintosh = 10017,
        CP_Latin2_Macintosh = 10029,
        CP_Icelandic_Macintosh = 10079,
        CP_Turkish_Macintosh = 10081,
        CP_Croatian_Macintosh = 10082,
        CP_Armenian = 5002,
        CP_Armenian_MSDOS = 5003,
        CP_Armenian_Macintosh = 5004,
        CP_Hebrew = 1255,
        CP_Hebrew_MSDOS = 862,
        CP_Hebrew_Macintosh = 10005,
        CP_Hebrew_ISO = 28598,
        CP_Latin5_ISO = 28599,
        CP_Cyrillic_MSDOS = 855,
        CP_Bashkir = 5006,
        CP_Chinese_Simpl_GB = 936,
        CP_Chinese_Simpl_Mac = 10008,
        CP_Chinese_Trad_Big = 950,
        CP_Chinese_Trad_Mac = 10002,
        CP_Japan_Mac = 10001,
        CP_Japan_SJIS = 932,
        CP_Korean = 949,
        CP_Korean_Johab = 1361,
        CP_Korean_Mac = 10003,
        CP_Mathematical = 5007,
        CP_Digits = 5008,
        CP_Thai = 874,
        CP_Thai_Macintosh = 10021,
        CP_Vietnamese = 1258
    }

    public enum _CodePageTypeEnum
    {
        CPT_ANSI,
        CPT_OEM,
        CPT_Macintosh,
        CPT_ISO
    }

    /// <summary>
    /// Each mode is one bit from 0x1 to 0x20, and modes combine with |; for example, 0x10 | 0x20 =
    /// 0x30 selects both text-based modes. There is no zero member, so
    /// default(_CorrectSkewModeEnum) is 0, an unnamed value with no bit set.
    /// </summary>
    public enum _CorrectSkewModeEnum
    {
        CSM_CorrectSkewByBlackSquaresHorizontally = 1,
        CSM_CorrectSkewByBlackSquaresVertically = 2,
        CSM_CorrectSkewByHorizontalLines = 4,
        CSM_CorrectSkewByVerticalLines = 8,
        CSM_CorrectSkewByHorizontalText = 0x10,
        CSM_CorrectSkewByVerticalText = 0x20
    }

    public enum _DictionaryTypeEnum
    {
        DT_SystemDictionary,
        DT_UserDictionary,
        DT_RegularExpression,
        DT_ExternalDictionary
    }

    public enum _EnhancedImageColorVarietyEnum
    {
        /// <summary>
        /// Color variety is unknown
        /// </summary>
        EICV_DontKnow,

        /// <summary>
        /// Many colors
        /// </summary>
        EICV_ManyColors,

        /// <summary>
        /// Few colors
        /// </summary>
        EICV_FewColors
    }

    public enum _ErrorHiliteLevelEnum
    {
        EHL_None,
        EHL_Scanty,
        EHL_Standard,
        EHL_Thorough,
        EHL_AllText
    }

    /// <summary>
    /// Has eighteen members: EPF_DontSave is 0, EPF_CCITT4 is 11 and EPF_JBIG2 is 17.
    /// </summary>
    public enum _ExportPictureFormatEnum
    {
        EPF_DontSave,
        EPF_Automatic,
        EPF_JpegColor,
        EPF_JpegGray,
        EPF_PngColor,
        EPF_PngGray,
        EPF_PngBlackWhite,
        EPF_ZipColor,
        EPF_ZipGray,
        EPF_LZWColor,
        EPF_LZWGray,
        EPF_CCITT4,
        EPF_BmpColor,
        EPF_BmpGray,
        EPF_BmpBlackWhite,
        EPF_J2KColor,
        EPF_J2KGray,
        EPF_JBIG2
    }

    public enum FREngineModuleEnum
    {
        FREM_ImageSupport,
        FREM_Export,
        FREM_DocumentAnalyzer,
        FREM_Recognizer,
        FREM_RecognizerHP,
        FREM_PDF,
        FREM_FREngineProcessor
    }

    public enum _FieldMarkingTypeEnum
    {
        FMT_SimpleText,
        FMT_UnderlinedText,
        FMT_TextInFrame,
        FMT_GreyBoxes,
        FMT_CharBoxSeries,
        FMT_SimpleComb,
        FMT_CombInFrame,
        FMT_PartitionedFrame
    }

    /// <summary>
    /// FEF_RTF is 0 and FEF_PPTX is 11. FEF_PDF (3) and FEF_PDFA (8) are not adjacent.
    /// </summary>
    public enum FileExportFormatEnum
    {
        FEF_RTF,
        FEF_HTML,
        FEF_XLS,
        FEF_PDF,
        FEF_DBF,
        FEF_Text,
        FEF_XML,
        FEF_PPT,
        FEF_PDFA,
        FEF_DOCX,
        FEF_XLSX,
        FEF_PPTX
    }

    /// <summary>
    /// FM_UseStandardFonts is 0 and therefore the default.
    /// </summary>
    public enum _FontModeEnum
    {
        FM_UseStandardFonts,
        FM_UseFontsFromIText,
    }

    public enum FontTypeEnum
    {
        FT_Serif,
        FT_SansSerif,
        FT_MonoSpace,
        FT_Decorative
    }

    public enum _FootNoteNumberFormatEnum
    {
        FNNF_1,
        FNNF_a,
        FNNF_Capital_A,
        FNNF_i,
        FNNF_Capital_I,
        FNNF_Asterisk,
        FNNF_AsteriskOnly
    }

    public enum _HTMLFormatModeEnum
    {
        HFM_Format32,
        HFM_TwoFormats32_40,
        HFM_Format40
    }

    public enum _HTMLSynthesisModeEnum
    {
        HSM_PlainText,
        HSM_FormattedStream,
        HSM_PageLayout
    }

    public enum _HyperlinkSchemeEnum
    {
        HS_Unknown,
        HS_Local,
        HS_Ftp,
        HS_Gopher,
        HS_Http,
        HS_Https,
        HS_File,
        HS_News,
        HS_Mailto
    }

    public enum _ImageColorTypeEnum
    {
        ICT_BlackWhite,
        ICT_Gray,
        ICT_Color
    }

    public enum _ImageCompressionEnum
    {
        IC_JpegLossy,
        IC_ABBYYLossless,
        IC_Uncompressed
    }

    /// <summary>
    /// Has 44 members numbered 0 to 43, with IFF_UnknownFormat as the 0 default. Formats are not
    /// grouped by container: IFF_PDF (30) sits between IFF_Jpeg2kColor (29) and IFF_TiffBwLZW (31),
    /// so a numeric range cannot pick out all TIFF variants.
    /// </summary>
    public enum _ImageFileFormatEnum
    {
        IFF_UnknownFormat,
        IFF_BmpBwUncompressed,
        IFF_BmpGrayUncompressed,
        IFF_BmpColorUncompressed,
        IFF_DcxBwPackbits,
        IFF_DcxGrayPackbits,
        IFF_DcxColorPackbits,
        IFF_JpegGrayJfif,
        IFF_JpegColorJfif,
        IFF_PcxBwPackbits,
        IFF_PcxGrayPackbits,
        IFF_PcxColorPackbits,
        IFF_PngBwPng,
        IFF_PngGrayPng,
        IFF_PngColorPng,
        IFF_TiffBwUncompressed,
        IFF_TiffBwCcittGroup3,
        IFF_TiffBwCcittGroup3Fax,
        IFF_TiffBwCcittGroup4,
        IFF_TiffBwPackbits,
        IFF_TiffGrayUncompressed,
        IFF_TiffGrayPackbits,
        IFF_TiffGrayJpegJfif,
        IFF_TiffColorUncompressed,
        IFF_TiffColorPackbits,
        IFF_TiffColorJpegJfif,
        IFF_TiffGrayABBYYLossless,
        IFF_TiffColorABBYYLossless,
        IFF_Jpeg2kGray,
        IFF_Jpeg2kColor,
        IFF_PDF,
        IFF_TiffBwLZW,
        IFF_TiffGrayLZW,
        IFF_TiffColorLZW,
        IFF_TiffBwZip,
        IFF_TiffGrayZip,
        IFF_TiffColorZip,
        IFF_GifBwLZW,
        IFF_GifGrayLZW,
        IFF_GifColorLZW,
        IFF_DjVuBw,
        IFF_DjVuGray,
        IFF_DjVuColor,
        IFF_JBIG2
    }

    public enum _ImageTypeEnum
    {
        /// <summary>
        /// The initial image to be processed by FREngine
        /// </summary>
        IT_Base,

        /// <summary>
        /// IT_Deskewed has the value 1, between IT_Base (0) and IT_Preview (2).
        /// </summary>
        IT_Deskewed,

        /// <summary>
        /// Image preview in a format suitable for displaying
        /// </summary>
        IT_Preview
    }

    /// <summary>
    /// LC_CoreLanguage is 0, the default, and LC_FormalLanguage is 3.
    /// </summary>
    public enum _LanguageCategoryEnum
    {
        LC_CoreLanguage,
        LC_AdditionalLanguage,
        LC_ConstructedLanguage,
        LC_FormalLanguage
    }
}
