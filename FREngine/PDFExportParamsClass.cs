/*
 * COM wrapper for PDF export settings with CopyFrom, file and memory save and load members, plus
 * ResolutionType and PDFAComplianceMode properties that can be read and set.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9000202F-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class PDFExportParamsClass : IPDFExportParams, PDFExportParams
	{
		[DispId(16)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] PDFExportParams From);

		[DispId(17)]
		public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(18)]
		public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(19)]
		public virtual extern int SaveToMemory();

		[DispId(20)]
		public virtual extern void LoadFromMemory([In] int HGlobal);
		/// <summary>
		/// Setting a property forwards straight to the COM object; nothing is cached on the managed
		/// side.
		/// </summary>
		public virtual extern PDFResolutionTypeEnum ResolutionType { get; set; }
		public virtual extern PDFAComplianceModeEnum PDFAComplianceMode { get; set; }
	}
}
