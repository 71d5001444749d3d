/*
 * Declares the managed side of several COM classes and the integer enumerations their methods
 * take. Each class is marked ComImport with a Guid, so constructing it with new creates the
 * registered COM object. Every method is extern InternalCall with no managed body, so the runtime
 * forwards each call to that object, and a failing result surfaces as a COMException.
 * ImageModification objects are filled with rectangles and handed to ImageDocument.Modify, and
 * ImageTypeEnum supplies both page arguments of ConvertCoordinates. Several parameter classes
 * share one CopyFrom, file and memory persistence pattern.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    
    /// <summary>
    /// With ClassInterfaceType.None, callers reach members through the implemented interfaces and
    /// the DispId values below, not through a generated class interface. The ComSourceInterfaces
    /// string lists outgoing interface names separated by \0 and ended by a double \0. That list is
    /// how the runtime ties the TransformationMade event at the end of the class to the COM
    /// object's event source.
    /// </summary>
    [GuidAttribute("90002024-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("FREngine.DIImageDocumentEvents\0FREngine.IImageDocumentEvents\0\0")]
    [ComImport()]
    public class ImageDocumentClass : IImageDocument, ImageDocument, DIImageDocumentEvents_Event
    {
        
        // Methods:
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ChangeResolution([In()] int NewResolution);
        
        /// <summary>
        /// The three choices travel in one call. Rotation is marshalled as its integer value, so an
        /// int cast to RotationTypeEnum that names no member still compiles and is passed on
        /// unchanged.
        /// </summary>
        [DispId(20)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Transform([In()] [ComAliasName("FREngine.RotationTypeEnum")] RotationTypeEnum Rotation, [In()] bool Mirror, [In()] bool Invert);
        
        /// <summary>
        /// The modification arrives as a COM interface pointer, so an ImageModificationClass built
        /// through its Add*Rect methods can be passed straight in. That object is separate from the
        /// document, and its Clear* methods empty one rectangle list at a time.
        /// </summary>
        [DispId(21)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Modify([In()] [MarshalAs(UnmanagedType.Interface)] ImageModification Modification);
        
        /// <summary>
        /// Takes no arguments and returns nothing, so the only failure signal a caller gets is the
        /// COMException raised by the interop layer.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveModified();
        
        /// <summary>
        /// FileName is marshalled as a BSTR. PrepareMode defaults to null, and C# bakes optional
        /// values into the call site, so a caller that omits it passes a null interface pointer.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void WriteRectImage([In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] [MarshalAs(UnmanagedType.Interface)] Region Rects, [In()] [MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
        
        /// <summary>
        /// x and y are in/out references: their current values go in, and the values left by the
        /// call overwrite them in the same variables. For example, passing x = 100 and y = 200 with
        /// FromPage IT_Base and ToPage IT_Deskewed leaves both variables holding whatever the call
        /// wrote back. Copy the originals first if they are still needed.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ConvertCoordinates([In()] [ComAliasName("FREngine.ImageTypeEnum")] ImageTypeEnum FromPage, [In()] [ComAliasName("FREngine.ImageTypeEnum")] ImageTypeEnum ToPage, [In()] [Out()] ref int x, [In()] [Out()] ref int y);
        
        /// <summary>
        /// The rectangle is given as four edges plus a Flags integer. TextColor and BackgroundColor
        /// are ref parameters, so C# requires both to be assigned before the call, for example to
        /// 0, and the call writes its results back into them.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetTextBackgroundColor([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom, [In()] int Flags, [In()] [Out()] ref int TextColor, [In()] [Out()] ref int BackgroundColor);
        
        /// <summary>
        /// The path is marshalled as a BSTR.
        /// </summary>
        [DispId(31)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveImage([In()] [MarshalAs(UnmanagedType.BStr)] string FileName);
        
        /// <summary>
        /// The flags are a plain int rather than an enum, so the compiler accepts any value.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CorrectSkew([In()] int CorrectSkewFlags);
        
        /// <summary>
        /// Returns a plain int, not an IntPtr, so the marshaller hands back the 32-bit value
        /// exactly as received.
        /// </summary>
        [DispId(33)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SaveImageDocToMemory();
        /// <summary>
        /// An extern event: the runtime connects a sink to the COM object through the source
        /// interfaces named on the class once a handler is added, and removing handlers undoes it.
        /// </summary>
        public virtual extern event DIImageDocumentEvents_TransformationMadeEventHandler TransformationMade;
    }
    
    /// <summary>
    /// Has no ComSourceInterfaces, so unlike ImageDocumentClass it exposes no managed events. Item
    /// returns the ImageDocument interface type, so results are used through that interface.
    /// </summary>
    [GuidAttribute("90002037-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ImageDocumentsCollectionClass : IImageDocumentsCollection, ImageDocumentsCollection
    {
        
        // Methods:
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ImageDocument Item([In()] int index);
        
        /// <summary>
        /// Takes the document first and the index second, the reverse of List&lt;T&gt;.Insert.
        /// Swapping them fails to compile because the two types differ.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Insert([In()] [MarshalAs(UnmanagedType.Interface)] ImageDocument Value, [In()] int index);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In()] [MarshalAs(UnmanagedType.Interface)] ImageDocument Value);
        
        /// <summary>
        /// Removes by index, not by document, unlike ICollection&lt;T&gt;.Remove.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In()] int index);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void RemoveAll();
        
        /// <summary>
        /// The source arrives as an interface pointer, so any object implementing
        /// ImageDocumentsCollection is accepted.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection From);
    }
    
    /// <summary>
    /// Values run from 0 to 43 with no gaps, so a range check of 0..43 accepts the same values as
    /// Enum.IsDefined. The value 0, IFF_UnknownFormat, is also default(ImageFileFormatEnum) and the
    /// value of an unassigned field. Each member combines a container, a colour depth and a
    /// compression in one code.
    /// </summary>
    public enum ImageFileFormatEnum
    {
        
        IFF_UnknownFormat = 0,
        
        IFF_BmpBwUncompressed = 1,
        
        IFF_BmpGrayUncompressed = 2,
        
        IFF_BmpColorUncompressed = 3,
        
        IFF_DcxBwPackbits = 4,
        
        IFF_DcxGrayPackbits = 5,
        
        IFF_DcxColorPackbits = 6,
        
        IFF_JpegGrayJfif = 7,
        
        IFF_JpegColorJfif = 8,
        
        IFF_PcxBwPackbits = 9,
        
        IFF_PcxGrayPackbits = 10,
        
        IFF_PcxColorPackbits = 11,
        
        IFF_PngBwPng = 12,
        
        IFF_PngGrayPng = 13,
        
        IFF_PngColorPng = 14,
        
        IFF_TiffBwUncompressed = 15,
        
        IFF_TiffBwCcittGroup3 = 16,
        
        IFF_TiffBwCcittGroup3Fax = 17,
        
        IFF_TiffBwCcittGroup4 = 18,
        
        IFF_TiffBwPackbits = 19,
        
        IFF_TiffGrayUncompressed = 20,
        
        IFF_TiffGrayPackbits = 21,
        
        IFF_TiffGrayJpegJfif = 22,
        
        IFF_TiffColorUncompressed = 23,
        
        IFF_TiffColorPackbits = 24,
        
        IFF_TiffColorJpegJfif = 25,
        
        IFF_TiffGrayABBYYLossless = 26,
        
        IFF_TiffColorABBYYLossless = 27,
        
        IFF_Jpeg2kGray = 28,
        
        IFF_Jpeg2kColor = 29,
        
        IFF_PDF = 30,
        
        /// <summary>
        /// From here, bw, gray and color triples resume in ascending order: LZW 31–33, Zip 34–36,
        /// Gif 37–39 and DjVu 40–42. Within each of these triples the color value is the bw value
        /// plus 2, for example 31 + 2 = 33.
        /// </summary>
        IFF_TiffBwLZW = 31,
        
        IFF_TiffGrayLZW = 32,
        
        IFF_TiffColorLZW = 33,
        
        IFF_TiffBwZip = 34,
        
        IFF_TiffGrayZip = 35,
        
        IFF_TiffColorZip = 36,
        
        IFF_GifBwLZW = 37,
        
        IFF_GifGrayLZW = 38,
        
        IFF_GifColorLZW = 39,
        
        IFF_DjVuBw = 40,
        
        IFF_DjVuGray = 41,
        
        IFF_DjVuColor = 42,
        
        /// <summary>
        /// The highest value, with no gray or color companion.
        /// </summary>
        IFF_JBIG2 = 43,
    }
    
    /// <summary>
    /// Holds several independent rectangle lists, each with its own Clear and Add method, and
    /// passes to ImageDocument.Modify as one object. Rectangles are given as Left, Top, Right and
    /// Bottom edges, not as an origin and a size.
    /// </summary>
    [GuidAttribute("90002026-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ImageModificationClass : IImageModification, ImageModification
    {
        
        // Methods:
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearClipRects();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddClipRect([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearInvertRects();
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddInvertRect([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom);
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearPaintRects();
        
        /// <summary>
        /// Color is a plain int, so no enum or range check applies on the managed side.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddPaintRect([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom, [In()] int Color);
        
        [DispId(14)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearReplaceBlackPixelsRects();
        
        /// <summary>
        /// StrokesExpansion defaults to 0, so a caller that omits it passes 0. The white-pixel
        /// variant two members below has the same shape and default.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddReplaceBlackPixelsRect([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom, [In()] int Color, [In()] int StrokesExpansion = 0);
        
        [DispId(16)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearReplaceWhitePixelsRects();
        
        [DispId(17)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddReplaceWhitePixelsRect([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom, [In()] int Color, [In()] int StrokesExpansion = 0);
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ClearRemoveGarbageRects();
        
        /// <summary>
        /// GarbageSize defaults to -1, not 0, so omitting it sends a different value from passing 0
        /// explicitly.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void AddRemoveGarbageRect([In()] int Left, [In()] int Top, [In()] int Right, [In()] int Bottom, [In()] int Attributes, [In()] int GarbageSize = -1);
        
        /// <summary>
        /// DispIds 9–13 are declared after 14–19. Late-bound dispatch goes by DispId rather than by
        /// source order, so reordering these declarations leaves the ids unchanged, but editing a
        /// DispId value does change them.
        /// </summary>
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] ImageModification From);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        /// <summary>
        /// Returns a plain int, not an IntPtr.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SaveToMemory();
        
        /// <summary>
        /// The HGlobal argument is a plain 32-bit int, matching the type SaveToMemory returns.
        /// </summary>
        [DispId(13)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromMemory([In()] int HGlobal);
    }
    
    /// <summary>
    /// Carries the same five persistence members as ImageModificationClass, CopyFrom through
    /// LoadFromMemory, here under DispIds 8–12.
    /// </summary>
    [GuidAttribute("90002021-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class ImageProcessingParamsClass : IImageProcessingParams, ImageProcessingParams
    {
        
        // Methods:
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] ImageProcessingParams From);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(11)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SaveToMemory();
        
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromMemory([In()] int HGlobal);
    }
    
    /// <summary>
    /// Supplies both page arguments of ConvertCoordinates. IT_Base, 0, is the default value.
    /// </summary>
    public enum ImageTypeEnum
    {
        
        IT_Base = 0,
        
        IT_Deskewed = 1,
        
        IT_Preview = 2,
    }
    
    /// <summary>
    /// Follows the same CopyFrom, file and memory pattern, under DispIds 3–7.
    /// </summary>
    [GuidAttribute("90002028-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class JpegExtendedParamsClass : IJpegExtendedParams, JpegExtendedParams
    {
        
        // Methods:
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void CopyFrom([In()] [MarshalAs(UnmanagedType.Interface)] JpegExtendedParams From);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SaveToFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromFile([In()] [MarshalAs(UnmanagedType.BStr)] string Path);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SaveToMemory();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFromMemory([In()] int HGlobal);
    }
    
    /// <summary>
    /// Four contiguous values from 0 to 3, with LC_CoreLanguage as the default.
    /// </summary>
    public enum LanguageCategoryEnum
    {
        
        LC_CoreLanguage = 0,
        
        LC_AdditionalLanguage = 1,
        
        LC_ConstructedLanguage = 2,
        
        LC_FormalLanguage = 3,
    }
    
    /// <summary>
    /// LoadFrom takes a folder path as a BSTR. Both Create methods return the TextLanguage
    /// interface.
    /// </summary>
    [GuidAttribute("9000203B-0000-1056-976E-008048D53AE3")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComImport()]
    public class LanguageDatabaseClass : ILanguageDatabase, LanguageDatabase
    {
        
        // Methods:
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void LoadFrom([In()] [MarshalAs(UnmanagedType.BStr)] string FolderPath);
        
        /// <summary>
        /// Takes all names in a single BSTR, whereas the compound variant below takes a
        /// StringsCollection.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TextLanguage CreateTextLanguage([In()] [MarshalAs(UnmanagedType.BStr)] string LanguageNames);
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern TextLanguage CreateCompoundTextLanguage([In()] [MarshalAs(UnmanagedType.Interface)] StringsCollection LanguageNames);
    }
    
    /// <summary>
    /// Values are neither contiguous nor sorted, and some numbers are skipped, such as 1555, 1596,
    /// 1597, 1603 and 1617. Do not use a value as an array index, and check casts from int with
    /// Enum.IsDefined. LI_Null, 0, is the default value.
    /// </summary>
    public enum LanguageIdEnum
    {
        
        LI_Null = 0,
        
        LI_EnglishUnitedStates = 1033,
        
        LI_EnglishUnitedKingdom = 2057,
        
        LI_EnglishAustralian = 3081,
        
        LI_EnglishCanadian = 4105,
        
        LI_EnglishNewZealand = 5129,
        
        LI_EnglishIreland = 6153,
        
        LI_EnglishSouthAfrica = 7177,
        
        LI_EnglishJamaica = 8201,
        
        LI_EnglishCaribbean = 9225,
        
        LI_EnglishBelize = 10249,
        
        LI_EnglishTrinidad = 11273,
        
        LI_Bulgarian = 1026,
        
        LI_Czech = 1029,
        
        LI_Danish = 1030,
        
        LI_GermanStandard = 1031,
        
        LI_GermanSwiss = 2055,
        
        LI_GermanAustrian = 3079,
        
        LI_GermanLuxembourg = 4103,
        
        LI_GermanLiechtenstein = 5127,
        
        LI_Greek = 1032,
        
        LI_SpanishTraditionalSort = 1034,
        
        LI_SpanishMexican = 2058,
        
        LI_SpanishModernSort = 3082,
        
        LI_SpanishGuatemala = 4106,
        
        LI_SpanishCostaRica = 5130,
        
        LI_SpanishPanama = 6154,
        
        LI_SpanishDominicanRepublic = 7178,
        
        LI_SpanishVenezuela = 8202,
        
        LI_SpanishColombia = 9226,
        
        LI_SpanishPeru = 10250,
        
        LI_SpanishArgentina = 11274,
        
        LI_SpanishEcuador = 12298,
        
        LI_SpanishChile = 13322,
        
        LI_SpanishUruguay = 14346,
        
        LI_SpanishParaguay = 15370,
        
        LI_SpanishBolivia = 16394,
        
        LI_SpanishElSalvador = 17418,
        
        LI_SpanishHonduras = 18442,
        
        LI_SpanishNicaragua = 19466,
        
        LI_SpanishPuertoRico = 20490,
        
        LI_Finnish = 1035,
        
        LI_FrenchStandard = 1036,
        
        LI_FrenchBelgian = 2060,
        
        LI_FrenchCanadian = 3084,
        
        LI_FrenchSwiss = 4108,
        
        LI_FrenchLuxembourg = 5132,
        
        LI_Hungarian = 1038,
        
        LI_Icelandic = 1039,
        
        LI_ItalianStandard = 1040,
        
        LI_ItalianSwiss = 2064,
        
        LI_DutchStandard = 1043,
        
        LI_DutchBelgian = 2067,
        
        LI_NorwegianBokmal = 1044,
        
        LI_NorwegianNynorsk = 2068,
        
        LI_Polish = 1045,
        
        LI_PortugueseBrazilian = 1046,
        
        LI_PortugueseStandard = 2070,
        
        LI_Romanian = 1048,
        
        LI_Russian = 1049,
        
        LI_Croatian = 1050,
        
        LI_SerbianLatin = 2074,
        
        LI_SerbianCyrillic = 3098,
        
        LI_Slovak = 1051,
        
        LI_Swedish = 1053,
        
        LI_SwedishFinland = 2077,
        
        LI_Turkish = 1055,
        
        LI_Slovenian = 1060,
        
        LI_Afrikaans = 1078,
        
        LI_Albanian = 1052,
        
        LI_Basque = 1069,
        
        LI_Belarusian = 1059,
        
        LI_Catalan = 1027,
        
        LI_Estonian = 1061,
        
        LI_Faeroese = 1080,
        
        LI_Indonesian = 1057,
        
        LI_Latvian = 1062,
        
        LI_Lithuanian = 1063,
        
        LI_Ukrainian = 1058,
        
        LI_Japanese = 1041,
        
        LI_Korean = 1042,
        
        LI_KoreanJohab = 2066,
        
        LI_ChinesePRC = 2052,
        
        LI_ChineseSingapore = 4100,
        
        LI_Thai = 1054,
        
        LI_ChineseTaiwan = 1028,
        
        LI_ChineseHongKong = 3076,
        
        LI_Vietnamese = 1066,
        
        LI_Hebrew = 1037,
        
        LI_Macedonian = 1071,
        
        LI_Swahili = 1089,
        
        LI_Tatar = 1092,
        
        LI_Irish = 1552,
        
        LI_Tagalog = 1553,
        
        LI_User = 1554,
        
        LI_MalayMalaysian = 1086,
        
        LI_MalayBruneiDarussalam = 2110,
        
        LI_Maori = 1064,
        
        LI_RomanianMoldavia = 2072,
        
        LI_RhaetoRomanic = 1047,
        
        LI_Breton = 1536,
        
        LI_Esperanto = 1537,
        
        LI_Fijian = 1538,
        
        LI_Hawaiian = 1539,
        
        LI_Latin = 1540,
        
        LI_Provencal = 1541,
        
        LI_Samoan = 1542,
        
        LI_Welsh = 1543,
        
        LI_Chechen = 1544,
        
        LI_CrimeanTatar = 1546,
        
        LI_Mongol = 1104,
        
        LI_Ossetic = 1547,
        
        LI_Kabardian = 1548,
        
        LI_Yiddish = 1085,
        
        LI_ArmenianEastern = 1067,
        
        /// <summary>
        /// This and several later members exceed 32767, so they need the enum's int width. An
        /// unchecked cast to short wraps them, for example 32811 − 65536 = −32725.
        /// </summary>
        LI_ArmenianWestern = 32811,
        
        LI_ArmenianGrabar = 33835,
        
        LI_GermanNewSpelling = 32775,
        
        LI_RussianOldSpelling = 32793,
        
        LI_AzeriCyrillic = 2092,
        
        LI_AzeriLatin = 1068,
        
        LI_ChineseMacau = 5124,
        
        LI_EnglishPhilippines = 13321,
        
        LI_EnglishZimbabwe = 12297,
        
        LI_FrenchMonaco = 6156,
        
        LI_GaelicScottish = 1084,
        
        LI_Kazakh = 1087,
        
        LI_Lappish = 1083,
        
        LI_LithuanianClassic = 2087,
        
        LI_Maltese = 1082,
        
        LI_RussianMoldavia = 2073,
        
        LI_Sorbian = 1070,
        
        LI_Tswana = 1074,
        
        LI_UzbekCyrillic = 2115,
        
        LI_UzbekLatin = 1091,
        
        LI_Xhosa = 1076,
        
        LI_Zulu = 1077,
        
        LI_Abkhaz = 1556,
        
        LI_Adyghe = 1557,
        
        LI_Awar = 1558,
        
        LI_Agul = 1559,
        
        LI_Altaic = 1545,
        
        LI_Aymara = 1560,
        
        LI_Bashkir = 1561,
        
        LI_Bemba = 1562,
        
        LI_Blackfoot = 1563,
        
        LI_Bugotu = 1564,
        
        LI_Buryat = 1565,
        
        LI_Chamorro = 1566,
        
        LI_Chukcha = 1567,
        
        LI_Chuvash = 1568,
        
        LI_Corsican = 1569,
        
        LI_Crow = 1570,
        
        LI_Dargwa = 1571,
        
        LI_Dungan = 1572,
        
        LI_EskimoCyrillic = 1573,
        
        LI_Even = 1574,
        
        LI_Evenki = 1575,
        
        LI_Frisian = 1576,
        
        LI_Friulian = 1577,
        
        LI_Gagauz = 1578,
        
        LI_Galician = 1579,
        
        LI_Ganda = 1580,
        
        LI_EskimoLatin = 1581,
        
        LI_Guarani = 1582,
        
        LI_Hani = 1583,
        
        LI_Ido = 1584,
        
        LI_Ingush = 1585,
        
        LI_Interlingua = 1586,
        
        LI_Kalmyk = 1587,
        
        LI_Karakalpak = 1588,
        
        LI_KarachayBalkar = 1589,
        
        LI_Kasub = 1590,
        
        LI_Kawa = 1591,
        
        LI_Khakas = 1592,
        
        LI_Khanty = 1593,
        
        LI_Kikuyu = 1594,
        
        LI_Kirgiz = 1595,
        
        LI_Kongo = 1598,
        
        LI_Koryak = 1599,
        
        LI_Kpelle = 1600,
        
        LI_Kumyk = 1601,
        
        LI_Kurdish = 1602,
        
        LI_Lak = 1604,
        
        LI_Lezgin = 1605,
        
        LI_Luba = 1606,
        
        LI_Malagasy = 1607,
        
        LI_Malinke = 1608,
        
        LI_Mansi = 1609,
        
        LI_Mari = 1610,
        
        LI_Maya = 1611,
        
        LI_Miao = 1612,
        
        LI_Minankabaw = 1613,
        
        LI_Mohawk = 1614,
        
        LI_Mordvin = 1615,
        
        LI_Nahuatl = 1616,
        
        LI_Nenets = 1618,
        
        LI_Nivkh = 1619,
        
        LI_Nogay = 1620,
        
        LI_Nyanja = 1621,
        
        LI_Occidental = 1622,
        
        LI_Ojibway = 1623,
        
        LI_Papiamento = 1624,
        
        LI_PidginEnglish = 1625,
        
        LI_Quechua = 1626,
        
        LI_Romany = 1627,
        
        LI_Ruanda = 1628,
        
        LI_Rundi = 1629,
        
        LI_Selkup = 1630,
        
        LI_Shona = 1631,
        
        LI_Sioux = 1632,
        
        LI_Somali = 1633,
        
        LI_Sotho = 1634,
        
        LI_Sunda = 1635,
        
        LI_Swazi = 1636,
        
        LI_Tabassaran = 1637,
        
        LI_Tajik = 1638,
        
        LI_Tahitian = 1639,
        
        LI_Tinpo = 1640,
        
        LI_Tongan = 1641,
        
        LI_Tun = 1642,
        
        LI_Turkmen = 1643,
        
        LI_Tuvin = 1644,
        
        LI_Udmurt = 1645,
        
        LI_UighurCyrillic = 1646,
        
        LI_Visayan = 1648,
        
        LI_Wolof = 1649,
        
        LI_Yakut = 1650,
        
        LI_Zapotec = 1651,
        
        LI_Hausa = 1652,
        
        /// <summary>
        /// The whole block down to LI_GermanNewSpellingMedical lies above 32767, from 32777 up to
        /// 37895.
        /// </summary>
        LI_OldEnglish = 32777,
        
        LI_OldGerman = 33799,
        
        LI_OldFrench = 32780,
        
        LI_OldItalian = 32784,
        
        LI_OldSpanish = 32778,
        
        LI_EnglishLaw = 35849,
        
        LI_GermanLaw = 34823,
        
        LI_GermanNewSpellingLaw = 35847,
        
        LI_EnglishMedical = 33801,
        
        LI_GermanMedical = 36871,
        
        LI_GermanNewSpellingMedical = 37895,
        
        LI_UighurLatin = 1647,
        
        /// <summary>
        /// The last member, but not the largest: LI_GermanNewSpellingMedical, 37895, is the
        /// maximum.
        /// </summary>
        LI_LatvianGothic = 1655,
    }
}
