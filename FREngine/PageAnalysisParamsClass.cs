/*
 * COM wrapper for page analysis settings: four bool switches for pictures, tables, text and model
 * analysis, plus copy, file and memory save and load.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9000201D-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class PageAnalysisParamsClass : IPageAnalysisParams, PageAnalysisParams
	{
		[DispId(11)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] PageAnalysisParams From);

		[DispId(12)]
		public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(13)]
		public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(14)]
		public virtual extern int SaveToMemory();

		[DispId(15)]
		public virtual extern void LoadFromMemory([In] int HGlobal);
		/// <summary>
		/// Each switch is read and written on the COM object itself, so changes show through any
		/// other reference to the same instance.
		/// </summary>
		public virtual extern bool DetectPictures { get; set; }
		public virtual extern bool DetectTables { get; set; }
		public virtual extern bool DetectText { get; set; }
		public virtual extern bool ProhibitModelAnalysis { get; set; }
	}
}
