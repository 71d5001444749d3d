/*
 * Declares a managed proxy for a COM class identified by the Guid attribute: constructing an
 * EngineClass makes the runtime create that COM object, and every member is extern, so each call
 * is forwarded to the COM object through the IEngine and Engine interfaces and no logic runs in
 * managed code. The members fall into factories, which return parameter, layout, collection and
 * export-settings objects, and operations, which take those same types back in. A Layout or
 * PageProcessingParams from a Create call can therefore be handed to AnalyzePage, RecognizePage,
 * ExportPage and their multi-page forms. Strings cross the boundary as BSTRs and interface-typed
 * values as COM interface pointers wrapped for managed use. The class has no fields, so any state,
 * such as logging, profiles or the current license, is held by the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace FREngine
{
/// <summary>
/// ComImport on a class with only extern members tells the runtime to activate the COM class named
/// by the Guid when this type is constructed. ClassInterfaceType.None means no class interface is
/// generated, so late-bound callers reach these members only through the two implemented
/// interfaces.
/// </summary>
[ComImport, Guid("90002000-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None)]
public class EngineClass : IEngine, Engine
{
/// <summary>
/// InternalCall with extern means the body is supplied by the COM object at run time. MarshalAs
/// Interface on the return wraps the returned interface pointer so it can be used as a
/// BaseLanguage. DispId 5 is the number late-bound IDispatch callers use for this member, so it
/// must match the COM type's dispatch id.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(5)]
public virtual extern BaseLanguage CreateBaseLanguage();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(6)]
public virtual extern TextLanguage CreateTextLanguage();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(7)]
public virtual extern LanguageDatabase CreateLanguageDatabase();
/// <summary>
/// Takes no arguments, like the other parameter factories here, so any configuration has to be done
/// through the returned object's own members before it is passed to an operation.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(8)]
public virtual extern PageAnalysisParams CreatePageAnalysisParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(9)]
public virtual extern TableAnalysisParams CreateTableAnalysisParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(10)]
public virtual extern RecognizerParams CreateRecognizerParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(11)]
public virtual extern BarcodeParams CreateBarcodeParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(12)]
public virtual extern ImageProcessingParams CreateImageProcessingParams();
/// <summary>
/// PageProcessingParams is the type taken by AnalyzePage, AnalyzeRegion, AnalyzeTable,
/// AnalyzeAndRecognizePage, RecognizeImageFile, the plain-text methods and the multi-page methods,
/// so an object from this factory fits all of them.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(13)]
public virtual extern PageProcessingParams CreatePageProcessingParams();
/// <summary>
/// PageSynthesisParams is taken by RecognizePage, RecognizeBlocks and AnalyzeAndRecognizeBlocks in
/// place of PageProcessingParams, so the two kinds of settings are not interchangeable at those
/// calls.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(14)]
public virtual extern PageSynthesisParams CreatePageSynthesisParams();
/// <summary>
/// DispIds are not consecutive with the neighbouring members (14, then 133 and 134, then 15). A
/// late-bound call uses the id, not the member's position in this class, so reordering members here
/// does not change them.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(133)]
public virtual extern SynthesisParamsForPage CreateSynthesisParamsForPage();
/// <summary>
/// SynthesisParamsForDocument is the optional settings type taken by SynthesizePages and
/// SynthesizePagesEx.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(134)]
public virtual extern SynthesisParamsForDocument CreateSynthesisParamsForDocument();
/// <summary>
/// Region objects are taken by AnalyzeRegion.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(15)]
public virtual extern Region CreateRegion();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(16)]
public virtual extern PrepareImageMode CreatePrepareImageMode();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(17)]
public virtual extern ImageModification CreateImageModification();
/// <summary>
/// Returns FRRectangle under DispId 150, out of sequence with its neighbours.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(150)]
public virtual extern FRRectangle CreateRectangle();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(18)]
public virtual extern Text CreateText();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(19)]
public virtual extern CharParams CreateCharParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(20)]
public virtual extern ParagraphParams CreateParagraphParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(21)]
public virtual extern ParagraphTabInfo CreateParagraphTabInfo();
/// <summary>
/// Layout is the object the analysis, recognition, barcode and export operations below take in.
/// Those methods return void, so a Layout created here is how their work reaches the caller.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(22)]
public virtual extern Layout CreateLayout();
/// <summary>
/// BlockTypeEnum is marshaled as its integer value, and ComAliasName records the enum's
/// type-library name for tools that read the metadata.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(23)]
public virtual extern block CreateBlock([In][ComAliasName("FREngine.BlockTypeEnum")] BlockTypeEnum BlockType);
/// <summary>
/// StringsCollection is also the return type of PrepareImage.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(24)]
public virtual extern StringsCollection CreateStringsCollection();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(25)]
public virtual extern LongsCollection CreateLongsCollection();
/// <summary>
/// ImageDocumentsCollection and LayoutsCollection are the inputs of ExportPages and of the
/// multi-page analyze, recognize and synthesize methods.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(26)]
public virtual extern ImageDocumentsCollection CreateImageDocumentsCollection();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(27)]
public virtual extern LayoutsCollection CreateLayoutsCollection();
/// <summary>
/// BlocksCollection is taken by RecognizeBlocks, AnalyzeAndRecognizeBlocks and EnhanceImageBlocks.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(28)]
public virtual extern BlocksCollection CreateBlocksCollection();
/// <summary>
/// Export settings from this and the following factories are passed to ExportPage, ExportPages or
/// RecognizeImageFile as a plain object marshaled as IUnknown. Nothing at compile time checks that
/// the object matches the FileExportFormatEnum chosen in the same call.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(29)]
public virtual extern RTFExportParams CreateRTFExportParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(30)]
public virtual extern TextExportParams CreateTextExportParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(31)]
public virtual extern XLExportParams CreateXLExportParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(32)]
public virtual extern DBFExportParams CreateDBFExportParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(33)]
public virtual extern HTMLExportParams CreateHTMLExportParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(34)]
public virtual extern PDFExportParams CreatePDFExportParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(35)]
public virtual extern DocumentAnalyzer CreateDocumentAnalyzer();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(36)]
public virtual extern Exporter CreateExporter();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(37)]
public virtual extern ScanManager CreateScanManager();
/// <summary>
/// pdfInfo defaults to null, which is passed to the COM side as a null interface pointer.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(39)]
public virtual extern ImageDocument OpenImage([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// Unlike OpenImage, this takes a DestinationFolder and returns a StringsCollection instead of an
/// ImageDocument. Optional with DefaultParameterValue lets C# callers omit the trailing arguments:
/// PrepareMode and passwordCallback become null and PageNumber becomes -1. pdfInfo is In, Out by
/// ref, so the caller's variable is sent in and whatever reference the COM side leaves in it is
/// copied back after the call.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(40)]
public virtual extern StringsCollection PrepareImage([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.BStr)] string DestinationFolder, [In][Optional][DefaultParameterValue(null)][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode, [In][Optional][DefaultParameterValue(-1)] int PageNumber, [In][Optional][DefaultParameterValue(null)][MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback, [In, Out][Optional][DefaultParameterValue(null)][MarshalAs(UnmanagedType.Interface)] ref documentInfo pdfInfo);
/// <summary>
/// Same options as PrepareImage without DestinationFolder or PageNumber, returning an
/// ImageDocument. pdfInfo is again In, Out by ref.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(41)]
public virtual extern ImageDocument PrepareAndOpenImage([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][Optional][DefaultParameterValue(null)][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode, [In][Optional][DefaultParameterValue(null)][MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback, [In, Out][Optional][DefaultParameterValue(null)][MarshalAs(UnmanagedType.Interface)] ref documentInfo pdfInfo);
/// <summary>
/// BitmapHandle and Resolution are declared as 32-bit ints, so the caller must convert a handle to
/// int before passing it.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(42)]
public virtual extern ImageDocument OpenBitmapImage([In] int BitmapHandle, [In] int Resolution);
/// <summary>
/// Takes separate XResolution and YResolution where OpenBitmapImage takes one Resolution. It
/// returns nothing; its output goes to DestinationFileName.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(43)]
public virtual extern void PrepareBitmap([In] int BitmapHandle, [In][MarshalAs(UnmanagedType.BStr)] string DestinationFileName, [In] int XResolution, [In] int YResolution, [In][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
/// <summary>
/// Combines PrepareBitmap's resolution arguments with an ImageDocument return; PrepareMode becomes
/// null when omitted.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(44)]
public virtual extern ImageDocument PrepareAndOpenBitmap([In] int BitmapHandle, [In] int XResolution, [In] int YResolution, [In][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
/// <summary>
/// The buffer is described only by Format and the int dimensions, and the data address crosses as
/// the int RawDataPtr. The memory it points to therefore has to stay valid for the whole call.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(45)]
public virtual extern ImageDocument OpenMemoryImage([In][ComAliasName("FREngine.MemoryImageFormatEnum")] MemoryImageFormatEnum Format, [In] int Width, [In] int Height, [In] int ByteWidth, [In] int Resolution, [In] int RawDataPtr);
/// <summary>
/// Takes the same buffer arguments as OpenMemoryImage, with split X and Y resolution, and writes
/// its result to DestinationFileName instead of returning it.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(46)]
public virtual extern void PrepareMemoryImage([In][ComAliasName("FREngine.MemoryImageFormatEnum")] MemoryImageFormatEnum Format, [In] int Width, [In] int Height, [In] int ByteWidth, [In] int XResolution, [In] int YResolution, [In] int RawDataPtr, [In][MarshalAs(UnmanagedType.BStr)] string DestinationFileName, [In][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
/// <summary>
/// Takes the same buffer arguments as PrepareMemoryImage without a destination file, and returns an
/// ImageDocument.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(47)]
public virtual extern ImageDocument PrepareAndOpenMemoryImage([In][ComAliasName("FREngine.MemoryImageFormatEnum")] MemoryImageFormatEnum Format, [In] int Width, [In] int Height, [In] int ByteWidth, [In] int XResolution, [In] int YResolution, [In] int RawDataPtr, [In][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
/// <summary>
/// Returns nothing, so any output reaches the caller through the objects passed in, such as Layout,
/// or through the COM object's own state. processingParams is required here, while AnalyzePages
/// makes it optional.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(49)]
public virtual extern void AnalyzePage([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// Takes a Region as the second argument, before processingParams. Positional callers moving from
/// AnalyzePage must insert it there or the later arguments shift.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(50)]
public virtual extern void AnalyzeRegion([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] Region Region, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// BlockIndex selects a block by its int position, not by a block object, and it comes after
/// Layout.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(51)]
public virtual extern void AnalyzeTable([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In] int BlockIndex, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// Takes PageSynthesisParams where AnalyzePage takes PageProcessingParams, so the two calls need
/// different settings objects.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(52)]
public virtual extern void RecognizePage([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] PageSynthesisParams SynthesisParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// Restricts the call to the given BlocksCollection and takes the same settings type as
/// RecognizePage.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(53)]
public virtual extern void RecognizeBlocks([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] PageSynthesisParams SynthesisParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] BlocksCollection Blocks, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// Has the same signature as RecognizeBlocks but uses DispId 88.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(88)]
public virtual extern void AnalyzeAndRecognizeBlocks([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] PageSynthesisParams SynthesisParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] BlocksCollection Blocks, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// The last parameter is named documentInfo, the same as its type, rather than pdfInfo, so
/// named-argument callers must write documentInfo: here.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(54)]
public virtual extern void AnalyzeAndRecognizePage([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
/// <summary>
/// Goes from an input file name straight to OutputFileName in one call, with no ImageDocument or
/// Layout crossing the boundary. None of its six parameters is optional, and ExportParams is an
/// IUnknown object like in ExportPage.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(55)]
public virtual extern void RecognizeImageFile([In][MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In][ComAliasName("FREngine.FileExportFormatEnum")] FileExportFormatEnum ExportFormat, [In][MarshalAs(UnmanagedType.IUnknown)] object ExportParams, [In][MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback, [In][MarshalAs(UnmanagedType.BStr)] string OutputFileName);
/// <summary>
/// Both settings arguments default to null, so the call can be made with only a file name.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(56)]
public virtual extern PlainText RecognizeImageAsPlainText([In][MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams = null, [In][MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback = null);
/// <summary>
/// The parameter name _pageProcessingParams, leading underscore included, is the one a named
/// argument must use.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(69)]
public virtual extern PlainText RecognizeImageDocumentAsPlainText([In][MarshalAs(UnmanagedType.Interface)] ImageDocument image, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams _pageProcessingParams = null, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// Both SplitDirection and Position are In, Out by ref: the caller's values are sent in and the
/// values the COM side leaves are written back into the same variables.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(70)]
public virtual extern void FindPageSplitPosition([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, Out][ComAliasName("FREngine.PageSplitDirectionEnum")] ref PageSplitDirectionEnum SplitDirection, [In, Out] ref int Position);
/// <summary>
/// Returns the page count as an int; passwordCallback defaults to null.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(95)]
public virtual extern int GetNumberOfPagesInImageFile([In][MarshalAs(UnmanagedType.BStr)] string ImageFilePath, [In][MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback = null);
/// <summary>
/// ExportParams is Optional with IUnknownConstant, so callers may leave it out, and the attribute
/// marks the omitted value as an IUnknown constant. FileName comes before ImageDocument and Layout.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(57)]
public virtual extern void ExportPage([In][ComAliasName("FREngine.FileExportFormatEnum")] FileExportFormatEnum Format, [In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][Optional][MarshalAs(UnmanagedType.IUnknown)][IUnknownConstant] object ExportParams);
/// <summary>
/// The collection counterpart of ExportPage, with an extra optional documentInfo named
/// DocumentData.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(58)]
public virtual extern void ExportPages([In][ComAliasName("FREngine.FileExportFormatEnum")] FileExportFormatEnum Format, [In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection imageDocuments, [In][MarshalAs(UnmanagedType.Interface)] LayoutsCollection layouts, [In][Optional][MarshalAs(UnmanagedType.IUnknown)][IUnknownConstant] object ExportParams, [In][MarshalAs(UnmanagedType.Interface)] documentInfo DocumentData = null);
/// <summary>
/// Converts between LanguageIdEnum and an int Win32 locale id; the next member goes the opposite
/// way.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(59)]
public virtual extern int ConvertLanguageIdToLCID([In][ComAliasName("FREngine.LanguageIdEnum")] LanguageIdEnum LanguageId);
[MethodImpl(MethodImplOptions.InternalCall)]
[return: ComAliasName("FREngine.LanguageIdEnum")]
[DispId(60)]
public virtual extern LanguageIdEnum ConvertLCIDToLanguageId([In] int Win32Locale);
/// <summary>
/// Creates a dictionary for a given language at FileName, while OpenExistingDictionary takes only a
/// file name.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(65)]
public virtual extern Dictionary CreateNewDictionary([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][ComAliasName("FREngine.LanguageIdEnum")] LanguageIdEnum LanguageId);
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(66)]
public virtual extern Dictionary OpenExistingDictionary([In][MarshalAs(UnmanagedType.BStr)] string FileName);
/// <summary>
/// Both user-pattern members work purely on a file name and return nothing.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(67)]
public virtual extern void CreateEmptyUserPattern([In][MarshalAs(UnmanagedType.BStr)] string FileName);
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(68)]
public virtual extern void EditUserPattern([In][MarshalAs(UnmanagedType.BStr)] string FileName);
/// <summary>
/// fileFormat is an ImageFileFormatEnum passed by value, and ComAliasName records its type-library
/// name.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(71)]
public virtual extern MultipageImageWriter CreateMultipageImageWriter([In][MarshalAs(UnmanagedType.BStr)] string FileName, [In][ComAliasName("FREngine.ImageFileFormatEnum")] ImageFileFormatEnum fileFormat);
/// <summary>
/// DibHglobal is an int, like the bitmap handles above.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(81)]
public virtual extern ImageDocument OpenDib([In] int DibHglobal, [In] int Resolution);
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(82)]
public virtual extern void PrepareDib([In] int DibHglobal, [In][MarshalAs(UnmanagedType.BStr)] string DestinationFileName, [In] int XResolution, [In] int YResolution, [In][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
/// <summary>
/// Mirrors PrepareAndOpenBitmap for a DIB, with the first parameter named DibHglobazl.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(83)]
public virtual extern ImageDocument PrepareAndOpenDib([In] int DibHglobazl, [In] int XResolution, [In] int YResolution, [In][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(90)]
public virtual extern XMLExportParams CreateXMLExportParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(91)]
public virtual extern PPTExportParams CreatePPTExportParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(92)]
public virtual extern JpegExtendedParams CreateJpegExtendedParams();
/// <summary>
/// BarcodeAnalysisParams is the settings type ExtractBarcodes takes in its processingParams slot.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(93)]
public virtual extern BarcodeAnalysisParams CreateBarcodeAnalysisParams();
/// <summary>
/// License objects are passed to SetCurrentLicense.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(94)]
public virtual extern License CreateLicense();
/// <summary>
/// Follows the AnalyzePage shape but with BarcodeAnalysisParams, so a PageProcessingParams cannot
/// be passed here.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(96)]
public virtual extern void ExtractBarcodes([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] BarcodeAnalysisParams processingParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
/// <summary>
/// The three dictionary-description factories take no arguments, like the other parameter
/// factories.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(103)]
public virtual extern StandardDictionaryDescription CreateStandardDictionaryDesc();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(104)]
public virtual extern UserDictionaryDescription CreateUserDictionaryDesc();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(105)]
public virtual extern RegExpDictionaryDescription CreateRegExpDictionaryDesc();
/// <summary>
/// Takes StraightenLinesParams from CreateStraightenLinesParams and returns nothing.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(108)]
public virtual extern void StraightenLines([In][MarshalAs(UnmanagedType.Interface)] ImageDocument image, [In][MarshalAs(UnmanagedType.Interface)] StraightenLinesParams Params);
/// <summary>
/// Acts on the blocks given in a BlocksCollection together with their Layout.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(109)]
public virtual extern void EnhanceImageBlocks([In][MarshalAs(UnmanagedType.Interface)] ImageDocument imageDoc, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] BlocksCollection Blocks);
/// <summary>
/// Unlike the void image operations, this returns its result as an EnhancedImage.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(110)]
public virtual extern EnhancedImage PerformEnhancement([In][MarshalAs(UnmanagedType.Interface)] ImageDocument image, [In][MarshalAs(UnmanagedType.Interface)] ImageEnhancerValues picture);
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(111)]
public virtual extern Hyperlink CreateHyperlink();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(112)]
public virtual extern StraightenLinesParams CreateStraightenLinesParams();
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(113)]
public virtual extern void CleanDocumentAnalyzer();
/// <summary>
/// WriteMethodCalls defaults to true when omitted.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(115)]
public virtual extern void StartLogging([In][MarshalAs(UnmanagedType.BStr)] string LogFileName, [In] bool WriteMethodCalls = true);
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(116)]
public virtual extern void StopLogging();
/// <summary>
/// The module is chosen by FREngineModuleEnum, marshaled as its integer value.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(117)]
public virtual extern void LoadModule([In][ComAliasName("FREngine.FREngineModuleEnum")] FREngineModuleEnum Value);
/// <summary>
/// Takes a SerialNumber BSTR alongside the License; the CurrentLicense property below has only a
/// getter.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(120)]
public virtual extern void SetCurrentLicense([In][MarshalAs(UnmanagedType.Interface)] License TargetLicense, [In][MarshalAs(UnmanagedType.BStr)] string SerialNumber);
/// <summary>
/// Loads a profile from a file path, while LoadPredefinedProfile takes a profile name.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(121)]
public virtual extern void LoadProfile([In][MarshalAs(UnmanagedType.BStr)] string FileName);
/// <summary>
/// TypeLibFunc FHidden hides this member from type-library browsers, but it can still be called
/// through this class.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
[DispId(125)]
public virtual extern void DeskewImage([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument);
/// <summary>
/// Hidden like DeskewImage, and otherwise shaped like AnalyzePage.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[TypeLibFunc(TypeLibFuncFlags.FHidden)]
[DispId(126)]
public virtual extern void ProcessIntersectedBlocks([In][MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In][MarshalAs(UnmanagedType.Interface)] Layout Layout, [In][MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(127)]
public virtual extern ExternalDictionaryDescription CreateExternalDictionaryDesc();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(128)]
public virtual extern PDFAExportParams CreatePDFAExportParams();
/// <summary>
/// Takes no arguments, while CreateFRDocumentFromImage takes an image file name and an optional
/// PrepareMode.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(130)]
public virtual extern FRDocument CreateFRDocument();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(131)]
public virtual extern FRDocument CreateFRDocumentFromImage([In][MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In][MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
/// <summary>
/// Works on whole collections, and processingParams and documentInfo are both optional, unlike the
/// single-page methods where processingParams is required.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(137)]
public virtual extern void AnalyzePages([In][MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection imageDocuments, [In][MarshalAs(UnmanagedType.Interface)] LayoutsCollection layouts, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams = null, [In][MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(138)]
public virtual extern void RecognizePages([In][MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection imageDocuments, [In][MarshalAs(UnmanagedType.Interface)] LayoutsCollection layouts, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams = null, [In][MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
/// <summary>
/// The parameters are named ImageDocument and Layout in the singular, but their types are the
/// collection types, and named arguments must use these names.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(139)]
public virtual extern void AnalyzeAndRecognizePages([In][MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection ImageDocument, [In][MarshalAs(UnmanagedType.Interface)] LayoutsCollection Layout, [In][MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams = null, [In][MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
/// <summary>
/// SynthesisParamsForDocument and documentInfo both default to null.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(143)]
public virtual extern void SynthesizePages([In][MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection imageDocuments, [In][MarshalAs(UnmanagedType.Interface)] LayoutsCollection layouts, [In][MarshalAs(UnmanagedType.Interface)] SynthesisParamsForDocument SynthesisParamsForDocument = null, [In][MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
/// <summary>
/// Takes an IRecognizedPages instead of the pair of image and layout collections SynthesizePages
/// uses.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[DispId(144)]
public virtual extern void SynthesizePagesEx([In][MarshalAs(UnmanagedType.Interface)] IRecognizedPages RecognizedPages, [In][MarshalAs(UnmanagedType.Interface)] SynthesisParamsForDocument SynthesisParamsForDocument = null, [In][MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(147)]
public virtual extern DocumentInformationDictionary CreateDocumentInformationDictionary();
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(148)]
public virtual extern DocumentInformationDictionaryItem CreateDocumentInformationDictionaryItem();
/// <summary>
/// documentInfo objects from this factory fit the optional pdfInfo, documentInfo and DocumentData
/// parameters above.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(149)]
public virtual extern documentInfo CreateDocumentInfo();
/// <summary>
/// HGlobal is passed as an int, as with the DIB members.
/// </summary>
[MethodImpl(MethodImplOptions.InternalCall)]
[return: MarshalAs(UnmanagedType.Interface)]
[DispId(152)]
public virtual extern ImageDocument LoadImageDocFromMemory([In] int HGlobal);
/// <summary>
/// Takes ProjectId and LicenseFilter as BSTRs and returns a LicenseCollection.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern LicenseCollection GetAvailableLicenses([In, MarshalAs(UnmanagedType.BStr)] string ProjectId, [In, MarshalAs(UnmanagedType.BStr)] string LicenseFilter);
/// <summary>
/// A read-only property whose getter returns the License as a wrapped interface.
/// </summary>
public virtual extern License CurrentLicense { [return: MarshalAs(UnmanagedType.Interface)] get; }
public virtual extern void LoadPredefinedProfile([In, MarshalAs(UnmanagedType.BStr)] string ProfileName);
/// <summary>
/// Takes no arguments and returns a DocumentProcessingParams.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]
public virtual extern DocumentProcessingParams CreateDocumentProcessingParams();
}
}
