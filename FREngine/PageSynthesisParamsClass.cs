/*
 * COM wrapper for page synthesis settings with the usual copy, file and memory save and load
 * members plus a list of recognized-text font names.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("9000203D-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class PageSynthesisParamsClass : IPageSynthesisParams, PageSynthesisParams
	{
		[DispId(3)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] PageSynthesisParams From);

		[DispId(4)]
		public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(5)]
		public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(6)]
		public virtual extern int SaveToMemory();

		[DispId(7)]
		public virtual extern void LoadFromMemory([In] int HGlobal);

		/// <summary>
		/// Font names are handled on the COM side through Get by number, Add by value and Clean,
		/// with DispIds 33 to 35.
		/// </summary>
		[DispId(33)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetRecognizedTextFontName(int FontNumber);

		[DispId(34)]
		public virtual extern void AddRecognizedTextFontName([MarshalAs(UnmanagedType.BStr)] [In] string Value);

		[DispId(35)]
		public virtual extern void CleanRecognizedTextFontNames();
	}
}
