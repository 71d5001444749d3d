#pragma warning disable CS1591

namespace FREngine
{
	using System.Runtime.InteropServices;
	
	
	/// <summary>
	///   Interface IEngine
	/// </summary>
	[ComImport]
	[TypeLibTypeAttribute(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[GuidAttribute("90001000-0000-1056-976E-008048D53AE3")]
	public interface IEngine
	{
		/// <summary>
		///   Proxy Method CreateBaseLanguage
		/// </summary>
		[DispIdAttribute(5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		BaseLanguage CreateBaseLanguage();
		
		/// <summary>
		///   Proxy Method CreateTextLanguage
		/// </summary>
		[DispIdAttribute(6)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TextLanguage CreateTextLanguage();
		
		/// <summary>
		///   Proxy Method CreateLanguageDatabase
		/// </summary>
		[DispIdAttribute(7)]
		[return: MarshalAs(UnmanagedType.Interface)]
		LanguageDatabase CreateLanguageDatabase();
		
		/// <summary>
		///   Proxy Method CreatePageAnalysisParams
		/// </summary>
		[DispIdAttribute(8)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PageAnalysisParams CreatePageAnalysisParams();
		
		/// <summary>
		///   Proxy Method CreateTableAnalysisParams
		/// </summary>
		[DispIdAttribute(9)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TableAnalysisParams CreateTableAnalysisParams();
		
		/// <summary>
		///   Proxy Method CreateRecognizerParams
		/// </summary>
		[DispIdAttribute(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RecognizerParams CreateRecognizerParams();
		
		/// <summary>
		///   Proxy Method CreateBarcodeParams
		/// </summary>
		[DispIdAttribute(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		BarcodeParams CreateBarcodeParams();
		
		/// <summary>
		///   Proxy Method CreateImageProcessingParams
		/// </summary>
		[DispIdAttribute(12)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageProcessingParams CreateImageProcessingParams();
		
		/// <summary>
		///   Proxy Method CreatePageProcessingParams
		/// </summary>
		[DispIdAttribute(13)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PageProcessingParams CreatePageProcessingParams();
		
		/// <summary>
		///   Proxy Method CreatePageSynthesisParams
		/// </summary>
		[DispIdAttribute(14)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PageSynthesisParams CreatePageSynthesisParams();
		
		/// <summary>
		///   Proxy Method CreateSynthesisParamsForPage
		/// </summary>
		[DispIdAttribute(133)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SynthesisParamsForPage CreateSynthesisParamsForPage();
		
		/// <summary>
		///   Proxy Method CreateSynthesisParamsForDocument
		/// </summary>
		[DispIdAttribute(134)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SynthesisParamsForDocument CreateSynthesisParamsForDocument();
		
		/// <summary>
		///   Proxy Method CreateRegion
		/// </summary>
		[DispIdAttribute(15)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Region CreateRegion();
		
		/// <summary>
		///   Proxy Method CreatePrepareImageMode
		/// </summary>
		[DispIdAttribute(16)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PrepareImageMode CreatePrepareImageMode();
		
		/// <summary>
		///   Proxy Method CreateImageModification
		/// </summary>
		[DispIdAttribute(17)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageModification CreateImageModification();
		
		/// <summary>
		///   Proxy Method CreateRectangle
		/// </summary>
		[DispIdAttribute(150)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FRRectangle CreateRectangle();
		
		/// <summary>
		///   Proxy Method CreateText
		/// </summary>
		[DispIdAttribute(18)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Text CreateText();
		
		/// <summary>
		///   Proxy Method CreateCharParams
		/// </summary>
		[DispIdAttribute(19)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CharParams CreateCharParams();
		
		/// <summary>
		///   Proxy Method CreateParagraphParams
		/// </summary>
		[DispIdAttribute(20)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ParagraphParams CreateParagraphParams();
		
		/// <summary>
		///   Proxy Method CreateParagraphTabInfo
		/// </summary>
		[DispIdAttribute(21)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ParagraphTabInfo CreateParagraphTabInfo();
		
		/// <summary>
		///   Proxy Method CreateLayout
		/// </summary>
		[DispIdAttribute(22)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Layout CreateLayout();
		
		/// <summary>
		///   Proxy Method CreateBlock
		/// </summary>
		[DispIdAttribute(23)]
		[return: MarshalAs(UnmanagedType.Interface)]
		block CreateBlock([In, ComAliasName("FREngine.BlockTypeEnum")] BlockTypeEnum BlockType);
		
		/// <summary>
		///   Proxy Method CreateStringsCollection
		/// </summary>
		[DispIdAttribute(24)]
		[return: MarshalAs(UnmanagedType.Interface)]
		StringsCollection CreateStringsCollection();
		
		/// <summary>
		///   Proxy Method CreateLongsCollection
		/// </summary>
		[DispIdAttribute(25)]
		[return: MarshalAs(UnmanagedType.Interface)]
		LongsCollection CreateLongsCollection();
		
		/// <summary>
		///   Proxy Method CreateImageDocumentsCollection
		/// </summary>
		[DispIdAttribute(26)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocumentsCollection CreateImageDocumentsCollection();
		
		/// <summary>
		///   Proxy Method CreateLayoutsCollection
		/// </summary>
		[DispIdAttribute(27)]
		[return: MarshalAs(UnmanagedType.Interface)]
		LayoutsCollection CreateLayoutsCollection();
		
		/// <summary>
		///   Proxy Method CreateBlocksCollection
		/// </summary>
		[DispIdAttribute(28)]
		[return: MarshalAs(UnmanagedType.Interface)]
		BlocksCollection CreateBlocksCollection();
		
		/// <summary>
		///   Proxy Method CreateRTFExportParams
		/// </summary>
		[DispIdAttribute(29)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RTFExportParams CreateRTFExportParams();
		
		/// <summary>
		///   Proxy Method CreateTextExportParams
		/// </summary>
		[DispIdAttribute(30)]
		[return: MarshalAs(UnmanagedType.Interface)]
		TextExportParams CreateTextExportParams();
		
		/// <summary>
		///   Proxy Method CreateXLExportParams
		/// </summary>
		[DispIdAttribute(31)]
		[return: MarshalAs(UnmanagedType.Interface)]
		XLExportParams CreateXLExportParams();
		
		/// <summary>
		///   Proxy Method CreateDBFExportParams
		/// </summary>
		[DispIdAttribute(32)]
		[return: MarshalAs(UnmanagedType.Interface)]
		DBFExportParams CreateDBFExportParams();
		
		/// <summary>
		///   Proxy Method CreateHTMLExportParams
		/// </summary>
		[DispIdAttribute(33)]
		[return: MarshalAs(UnmanagedType.Interface)]
		HTMLExportParams CreateHTMLExportParams();
		
		/// <summary>
		///   Proxy Method CreatePDFExportParams
		/// </summary>
		[DispIdAttribute(34)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFExportParams CreatePDFExportParams();
		
		/// <summary>
		///   Proxy Method CreateDocumentAnalyzer
		/// </summary>
		[DispIdAttribute(35)]
		[return: MarshalAs(UnmanagedType.Interface)]
		DocumentAnalyzer CreateDocumentAnalyzer();
		
		/// <summary>
		///   Proxy Method CreateExporter
		/// </summary>
		[DispIdAttribute(36)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Exporter CreateExporter();
		
		/// <summary>
		///   Proxy Method CreateScanManager
		/// </summary>
		[DispIdAttribute(37)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ScanManager CreateScanManager();
		
		/// <summary>
		///   Proxy Method OpenImage
		/// </summary>
		/// <param name="FileName">string FileName</param>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(39)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument OpenImage([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method PrepareImage
		/// </summary>
		/// <param name="DestinationFolder">string DestinationFolder</param>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		/// <param name="PageNumber">[In, Optional, DefaultParameterValue(-1)]int PageNumber</param>
		/// <param name="passwordCallback">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]IImagePasswordCallback passwordCallback</param>
		/// <param name="pdfInfo">[In,Out, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo ref pdfInfo</param>
		[DispIdAttribute(40)]
		[return: MarshalAs(UnmanagedType.Interface)]
		StringsCollection PrepareImage([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.BStr)] string DestinationFolder, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode, [In, Optional, DefaultParameterValue(-1)] int PageNumber, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback, [In, Out, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] ref documentInfo pdfInfo);
		
		/// <summary>
		///   Proxy Method PrepareAndOpenImage
		/// </summary>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		/// <param name="passwordCallback">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]IImagePasswordCallback passwordCallback</param>
		/// <param name="pdfInfo">[In,Out, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo ref pdfInfo</param>
		[DispIdAttribute(41)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument PrepareAndOpenImage([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback, [In, Out, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] ref documentInfo pdfInfo);
		
		/// <summary>
		///   Proxy Method OpenBitmapImage
		/// </summary>
		[DispIdAttribute(42)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument OpenBitmapImage([In] int BitmapHandle, [In] int Resolution);
		
		/// <summary>
		///   Proxy Method PrepareBitmap
		/// </summary>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		[DispIdAttribute(43)]
		void PrepareBitmap([In] int BitmapHandle, [In, MarshalAs(UnmanagedType.BStr)] string DestinationFileName, [In] int XResolution, [In] int YResolution, [In, MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
		
		/// <summary>
		///   Proxy Method PrepareAndOpenBitmap
		/// </summary>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		[DispIdAttribute(44)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument PrepareAndOpenBitmap([In] int BitmapHandle, [In] int XResolution, [In] int YResolution, [In, MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
		
		/// <summary>
		///   Proxy Method OpenMemoryImage
		/// </summary>
		[DispIdAttribute(45)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument OpenMemoryImage([In, ComAliasName("FREngine.MemoryImageFormatEnum")] MemoryImageFormatEnum Format, [In] int Width, [In] int Height, [In] int ByteWidth, [In] int Resolution, [In] int RawDataPtr);
		
		/// <summary>
		///   Proxy Method PrepareMemoryImage
		/// </summary>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		[DispIdAttribute(46)]
		void PrepareMemoryImage([In, ComAliasName("FREngine.MemoryImageFormatEnum")] MemoryImageFormatEnum Format, [In] int Width, [In] int Height, [In] int ByteWidth, [In] int XResolution, [In] int YResolution, [In] int RawDataPtr, [In, MarshalAs(UnmanagedType.BStr)] string DestinationFileName, [In, MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
		
		/// <summary>
		///   Proxy Method PrepareAndOpenMemoryImage
		/// </summary>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		[DispIdAttribute(47)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument PrepareAndOpenMemoryImage([In, ComAliasName("FREngine.MemoryImageFormatEnum")] MemoryImageFormatEnum Format, [In] int Width, [In] int Height, [In] int ByteWidth, [In] int XResolution, [In] int YResolution, [In] int RawDataPtr, [In, MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
		
		/// <summary>
		///   Proxy Method AnalyzePage
		/// </summary>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(49)]
		void AnalyzePage([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method AnalyzeRegion
		/// </summary>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(50)]
		void AnalyzeRegion([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] Region Region, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method AnalyzeTable
		/// </summary>
		/// <param name="BlockIndex">int BlockIndex</param>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(51)]
		void AnalyzeTable([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In] int BlockIndex, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method RecognizePage
		/// </summary>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(52)]
		void RecognizePage([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] PageSynthesisParams SynthesisParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method RecognizeBlocks
		/// </summary>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(53)]
		void RecognizeBlocks([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] PageSynthesisParams SynthesisParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] BlocksCollection Blocks, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method AnalyzeAndRecognizeBlocks
		/// </summary>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(88)]
		void AnalyzeAndRecognizeBlocks([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] PageSynthesisParams SynthesisParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] BlocksCollection Blocks, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method AnalyzeAndRecognizePage
		/// </summary>
		/// <param name="documentInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo documentInfo</param>
		[DispIdAttribute(54)]
		void AnalyzeAndRecognizePage([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
		
		/// <summary>
		///   Proxy Method RecognizeImageFile
		/// </summary>
		[DispIdAttribute(55)]
		void RecognizeImageFile([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In, ComAliasName("FREngine.FileExportFormatEnum")] FileExportFormatEnum ExportFormat, [In, MarshalAs(UnmanagedType.IUnknown)] object ExportParams, [In, MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback, [In, MarshalAs(UnmanagedType.BStr)] string OutputFileName);
		
		/// <summary>
		///   Proxy Method RecognizeImageAsPlainText
		/// </summary>
		[DispIdAttribute(56)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PlainText RecognizeImageAsPlainText([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback);
		
		/// <summary>
		///   Proxy Method RecognizeImageDocumentAsPlainText
		/// </summary>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(69)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PlainText RecognizeImageDocumentAsPlainText([In, MarshalAs(UnmanagedType.Interface)] ImageDocument image, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams _pageProcessingParams = null, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method FindPageSplitPosition
		/// </summary>
		[DispIdAttribute(70)]
		void FindPageSplitPosition([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, Out, ComAliasName("FREngine.PageSplitDirectionEnum")] ref PageSplitDirectionEnum SplitDirection, [In, Out] ref int Position);
		
		/// <summary>
		///   Proxy Method GetNumberOfPagesInImageFile
		/// </summary>
		[DispIdAttribute(95)]
		int GetNumberOfPagesInImageFile([In, MarshalAs(UnmanagedType.BStr)] string ImageFilePath, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] IImagePasswordCallback passwordCallback);
		
		/// <summary>
		///   Proxy Method ExportPage
		/// </summary>
		/// <param name="ExportParams">[In, Optional, MarshalAs(UnmanagedType.IUnknown)]object ExportParams</param>
		[DispIdAttribute(57)]
		void ExportPage([In, ComAliasName("FREngine.FileExportFormatEnum")] FileExportFormatEnum Format, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, Optional, MarshalAs(UnmanagedType.IUnknown), System.Runtime.CompilerServices.IUnknownConstant] object ExportParams);
		
		/// <summary>
		///   Proxy Method ExportPages
		/// </summary>
		/// <param name="ExportParams">[In, Optional, MarshalAs(UnmanagedType.IUnknown)]object ExportParams</param>
		/// <param name="DocumentData">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo DocumentData</param>
		[DispIdAttribute(58)]
		void ExportPages([In, ComAliasName("FREngine.FileExportFormatEnum")] FileExportFormatEnum Format, [In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection imageDocuments, [In, MarshalAs(UnmanagedType.Interface)] LayoutsCollection layouts, [In, Optional, MarshalAs(UnmanagedType.IUnknown), System.Runtime.CompilerServices.IUnknownConstant] object ExportParams, [In, MarshalAs(UnmanagedType.Interface)] documentInfo DocumentData = null);
		
		/// <summary>
		///   Proxy Method ConvertLanguageIdToLCID
		/// </summary>
		[DispIdAttribute(59)]
		int ConvertLanguageIdToLCID([In, ComAliasName("FREngine.LanguageIdEnum")] LanguageIdEnum LanguageId);
		
		/// <summary>
		///   Proxy Method ConvertLCIDToLanguageId
		/// </summary>
		[DispIdAttribute(60)]
		[return: ComAliasName("FREngine.LanguageIdEnum")]
		LanguageIdEnum ConvertLCIDToLanguageId([In] int Win32Locale);
		
		/// <summary>
		///   Proxy Method CreateNewDictionary
		/// </summary>
		[DispIdAttribute(65)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Dictionary CreateNewDictionary([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, ComAliasName("FREngine.LanguageIdEnum")] LanguageIdEnum LanguageId);
		
		/// <summary>
		///   Proxy Method OpenExistingDictionary
		/// </summary>
		[DispIdAttribute(66)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Dictionary OpenExistingDictionary([In, MarshalAs(UnmanagedType.BStr)] string FileName);
		
		/// <summary>
		///   Proxy Method CreateEmptyUserPattern
		/// </summary>
		[DispIdAttribute(67)]
		void CreateEmptyUserPattern([In, MarshalAs(UnmanagedType.BStr)] string FileName);
		
		/// <summary>
		///   Proxy Method EditUserPattern
		/// </summary>
		[DispIdAttribute(68)]
		void EditUserPattern([In, MarshalAs(UnmanagedType.BStr)] string FileName);
		
		/// <summary>
		///   Proxy Method CreateMultipageImageWriter
		/// </summary>
		[DispIdAttribute(71)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MultipageImageWriter CreateMultipageImageWriter([In, MarshalAs(UnmanagedType.BStr)] string FileName, [In, ComAliasName("FREngine.ImageFileFormatEnum")] ImageFileFormatEnum fileFormat);
		
		/// <summary>
		///   Proxy Method OpenDib
		/// </summary>
		[DispIdAttribute(81)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument OpenDib([In] int DibHglobal, [In] int Resolution);
		
		/// <summary>
		///   Proxy Method PrepareDib
		/// </summary>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		[DispIdAttribute(82)]
		void PrepareDib([In] int DibHglobal, [In, MarshalAs(UnmanagedType.BStr)] string DestinationFileName, [In] int XResolution, [In] int YResolution, [In, MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
		
		/// <summary>
		///   Proxy Method PrepareAndOpenDib
		/// </summary>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		[DispIdAttribute(83)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument PrepareAndOpenDib([In] int DibHglobazl, [In] int XResolution, [In] int YResolution, [In, MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode = null);
		
		/// <summary>
		///   Proxy Method CreateXMLExportParams
		/// </summary>
		[DispIdAttribute(90)]
		[return: MarshalAs(UnmanagedType.Interface)]
		XMLExportParams CreateXMLExportParams();
		
		/// <summary>
		///   Proxy Method CreatePPTExportParams
		/// </summary>
		[DispIdAttribute(91)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PPTExportParams CreatePPTExportParams();
		
		/// <summary>
		///   Proxy Method CreateJpegExtendedParams
		/// </summary>
		[DispIdAttribute(92)]
		[return: MarshalAs(UnmanagedType.Interface)]
		JpegExtendedParams CreateJpegExtendedParams();
		
		/// <summary>
		///   Proxy Method CreateBarcodeAnalysisParams
		/// </summary>
		[DispIdAttribute(93)]
		[return: MarshalAs(UnmanagedType.Interface)]
		BarcodeAnalysisParams CreateBarcodeAnalysisParams();
		
		/// <summary>
		///   Proxy Method CreateLicense
		/// </summary>
		[DispIdAttribute(94)]
		[return: MarshalAs(UnmanagedType.Interface)]
		License CreateLicense();
		
		/// <summary>
		///   Proxy Method ExtractBarcodes
		/// </summary>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(96)]
		void ExtractBarcodes([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] BarcodeAnalysisParams processingParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method CreateStandardDictionaryDesc
		/// </summary>
		[DispIdAttribute(103)]
		[return: MarshalAs(UnmanagedType.Interface)]
		StandardDictionaryDescription CreateStandardDictionaryDesc();
		
		/// <summary>
		///   Proxy Method CreateUserDictionaryDesc
		/// </summary>
		[DispIdAttribute(104)]
		[return: MarshalAs(UnmanagedType.Interface)]
		UserDictionaryDescription CreateUserDictionaryDesc();
		
		/// <summary>
		///   Proxy Method CreateRegExpDictionaryDesc
		/// </summary>
		[DispIdAttribute(105)]
		[return: MarshalAs(UnmanagedType.Interface)]
		RegExpDictionaryDescription CreateRegExpDictionaryDesc();
		
		/// <summary>
		///   Proxy Method StraightenLines
		/// </summary>
		[DispIdAttribute(108)]
		void StraightenLines([In, MarshalAs(UnmanagedType.Interface)] ImageDocument image, [In, MarshalAs(UnmanagedType.Interface)] StraightenLinesParams Params);
		
		/// <summary>
		///   Proxy Method EnhanceImageBlocks
		/// </summary>
		[DispIdAttribute(109)]
		void EnhanceImageBlocks([In, MarshalAs(UnmanagedType.Interface)] ImageDocument imageDoc, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] BlocksCollection Blocks);
		
		/// <summary>
		///   Proxy Method PerformEnhancement
		/// </summary>
		[DispIdAttribute(110)]
		[return: MarshalAs(UnmanagedType.Interface)]
		EnhancedImage PerformEnhancement([In, MarshalAs(UnmanagedType.Interface)] ImageDocument image, [In, MarshalAs(UnmanagedType.Interface)] ImageEnhancerValues picture);
		
		/// <summary>
		///   Proxy Method CreateHyperlink
		/// </summary>
		[DispIdAttribute(111)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Hyperlink CreateHyperlink();
		
		/// <summary>
		///   Proxy Method CreateStraightenLinesParams
		/// </summary>
		[DispIdAttribute(112)]
		[return: MarshalAs(UnmanagedType.Interface)]
		StraightenLinesParams CreateStraightenLinesParams();
		
		/// <summary>
		///   Proxy Method CleanDocumentAnalyzer
		/// </summary>
		[DispIdAttribute(113)]
		void CleanDocumentAnalyzer();
		
		/// <summary>
		///   Proxy Method StartLogging
		/// </summary>
		/// <param name="WriteMethodCalls">[In, DefaultParameterValue(True)]bool WriteMethodCalls</param>
		[DispIdAttribute(115)]
		void StartLogging([In, MarshalAs(UnmanagedType.BStr)] string LogFileName, [In] bool WriteMethodCalls = true);
		
		/// <summary>
		///   Perform function StopLogging
		/// </summary>
		[DispIdAttribute(116)]
		void StopLogging();
		
		/// <summary>
		///   Perform function LoadModule
		/// </summary>
		[DispIdAttribute(117)]
		void LoadModule([In, ComAliasName("FREngine.FREngineModuleEnum")] FREngineModuleEnum Value);
		
		/// <summary>
		///   Perform function SetCurrentLicense
		/// </summary>
		[DispIdAttribute(120)]
		void SetCurrentLicense([In, MarshalAs(UnmanagedType.Interface)] License TargetLicense, [In, MarshalAs(UnmanagedType.BStr)] string SerialNumber);
		
		/// <summary>
		///   Perform function LoadProfile
		/// </summary>
		[DispIdAttribute(121)]
		void LoadProfile([In, MarshalAs(UnmanagedType.BStr)] string FileName);
		
		/// <summary>
		///   Perform function DeskewImage
		/// </summary>
		[DispIdAttribute(125)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void DeskewImage([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument);
		
		/// <summary>
		///   Perform function ProcessIntersectedBlocks
		/// </summary>
		/// <param name="pdfInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo pdfInfo</param>
		[DispIdAttribute(126)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void ProcessIntersectedBlocks([In, MarshalAs(UnmanagedType.Interface)] ImageDocument ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams, [In, MarshalAs(UnmanagedType.Interface)] Layout Layout, [In, MarshalAs(UnmanagedType.Interface)] documentInfo pdfInfo = null);
		
		/// <summary>
		///   Proxy Method CreateExternalDictionaryDesc
		/// </summary>
		[DispIdAttribute(127)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ExternalDictionaryDescription CreateExternalDictionaryDesc();
		
		/// <summary>
		///   Proxy Method CreatePDFAExportParams
		/// </summary>
		[DispIdAttribute(128)]
		[return: MarshalAs(UnmanagedType.Interface)]
		PDFAExportParams CreatePDFAExportParams();
		
		/// <summary>
		///   Proxy Method CreateFRDocument
		/// </summary>
		[DispIdAttribute(130)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FRDocument CreateFRDocument();
		
		/// <summary>
		///   Proxy Method CreateFRDocumentFromImage
		/// </summary>
		/// <param name="PrepareMode">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PrepareImageMode PrepareMode</param>
		[DispIdAttribute(131)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FRDocument CreateFRDocumentFromImage([In, MarshalAs(UnmanagedType.BStr)] string ImageFileName, [In, Optional, DefaultParameterValue(null), MarshalAs(UnmanagedType.Interface)] PrepareImageMode PrepareMode);
		
		/// <summary>
		///   Perform function AnalyzePages
		/// </summary>
		/// <param name="processingParams">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PageProcessingParams processingParams</param>
		/// <param name="documentInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo documentInfo</param>
		[DispIdAttribute(137)]
		void AnalyzePages([In, MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection imageDocuments, [In, MarshalAs(UnmanagedType.Interface)] LayoutsCollection layouts, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams = null, [In, MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
		
		/// <summary>
		///   Perform function RecognizePages
		/// </summary>
		/// <param name="processingParams">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PageProcessingParams processingParams</param>
		/// <param name="documentInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo documentInfo</param>
		[DispIdAttribute(138)]
		void RecognizePages([In, MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection imageDocuments, [In, MarshalAs(UnmanagedType.Interface)] LayoutsCollection layouts, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams = null, [In, MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
		
		/// <summary>
		///   Perform function AnalyzeAndRecognizePages
		/// </summary>
		/// <param name="processingParams">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]PageProcessingParams processingParams</param>
		/// <param name="documentInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo documentInfo</param>
		[DispIdAttribute(139)]
		void AnalyzeAndRecognizePages([In, MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection ImageDocument, [In, MarshalAs(UnmanagedType.Interface)] LayoutsCollection Layout, [In, MarshalAs(UnmanagedType.Interface)] PageProcessingParams processingParams = null, [In, MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
		
		/// <summary>
		///   Perform function SynthesizePages
		/// </summary>
		/// <param name="SynthesisParamsForDocument">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]SynthesisParamsForDocument SynthesisParamsForDocument</param>
		/// <param name="documentInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo documentInfo</param>
		[DispIdAttribute(143)]
		void SynthesizePages([In, MarshalAs(UnmanagedType.Interface)] ImageDocumentsCollection imageDocuments, [In, MarshalAs(UnmanagedType.Interface)] LayoutsCollection layouts, [In, MarshalAs(UnmanagedType.Interface)] SynthesisParamsForDocument SynthesisParamsForDocument = null, [In, MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
		
		/// <summary>
		///   Perform function SynthesizePagesEx
		/// </summary>
		/// <param name="SynthesisParamsForDocument">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]SynthesisParamsForDocument SynthesisParamsForDocument</param>
		/// <param name="documentInfo">[In, Optional, DefaultParameterValue(Nothing), MarshalAs(UnmanagedType.Interface)]documentInfo documentInfo</param>
		[DispIdAttribute(144)]
		void SynthesizePagesEx([In, MarshalAs(UnmanagedType.Interface)] IRecognizedPages RecognizedPages, [In, MarshalAs(UnmanagedType.Interface)] SynthesisParamsForDocument SynthesisParamsForDocument = null, [In, MarshalAs(UnmanagedType.Interface)] documentInfo documentInfo = null);
		
		/// <summary>
		///   Proxy Method CreateDocumentInformationDictionary
		/// </summary>
		[DispIdAttribute(147)]
		[return: MarshalAs(UnmanagedType.Interface)]
		DocumentInformationDictionary CreateDocumentInformationDictionary();
		
		/// <summary>
		///   Proxy Method CreateDocumentInformationDictionaryItem
		/// </summary>
		[DispIdAttribute(148)]
		[return: MarshalAs(UnmanagedType.Interface)]
		DocumentInformationDictionaryItem CreateDocumentInformationDictionaryItem();
		
		/// <summary>
		///   Proxy Method CreateDocumentInfo
		/// </summary>
		[DispIdAttribute(149)]
		[return: MarshalAs(UnmanagedType.Interface)]
		documentInfo CreateDocumentInfo();
		
		/// <summary>
		///   Proxy Method LoadImageDocFromMemory
		/// </summary>
		[DispIdAttribute(152)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ImageDocument LoadImageDocFromMemory([In] int HGlobal);
		[return: MarshalAs(UnmanagedType.Interface)]
		LicenseCollection GetAvailableLicenses([In, MarshalAs(UnmanagedType.BStr)] string ProjectId, [In, MarshalAs(UnmanagedType.BStr)] string LicenseFilter);
		License CurrentLicense { [return: MarshalAs(UnmanagedType.Interface)] get; }
		void LoadPredefinedProfile([In, MarshalAs(UnmanagedType.BStr)] string ProfileName);
		[return: MarshalAs(UnmanagedType.Interface)]
		DocumentProcessingParams CreateDocumentProcessingParams();
	}
}
#pragma warning restore CS1591
