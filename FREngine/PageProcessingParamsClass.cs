/*
 * COM wrapper grouping page processing settings: it exposes nested PageAnalysisParams and
 * RecognizerParams objects and can be copied, saved or loaded as a whole.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002022-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class PageProcessingParamsClass : IPageProcessingParams, PageProcessingParams
	{
		[DispId(7)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] PageProcessingParams From);

		[DispId(8)]
		public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(9)]
		public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(10)]
		public virtual extern int SaveToMemory();

		[DispId(11)]
		public virtual extern void LoadFromMemory([In] int HGlobal);
		/// <summary>
		/// Both nested objects are get-only; change their settings through the returned object
		/// rather than by assigning a new one.
		/// </summary>
		public virtual extern PageAnalysisParams PageAnalysisParams { [return: MarshalAs(UnmanagedType.Interface)] get; }
		public virtual extern RecognizerParams RecognizerParams { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
