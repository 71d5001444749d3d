/*
 * COM wrapper for PDF/A export settings that can be copied from another instance and saved to or
 * restored from a file path or memory.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002066-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class PDFAExportParamsClass : IPDFAExportParams, PDFAExportParams
	{
		[DispId(11)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] PDFAExportParams From);

		/// <summary>
		/// Path is marshalled as a COM BSTR.
		/// </summary>
		[DispId(12)]
		public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(13)]
		public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(14)]
		public virtual extern int SaveToMemory();

		[DispId(15)]
		public virtual extern void LoadFromMemory([In] int HGlobal);
	}
}
