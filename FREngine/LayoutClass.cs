/*
 * Runtime-callable wrapper for a COM layout object: new LayoutClass() creates it from the Guid,
 * and each extern member forwards to the COM side by its DispId.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;

	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002001-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class LayoutClass : ILayout, Layout
	{
		[DispId(7)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] Layout From);

		[DispId(9)]
		public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(10)]
		public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(11)]
		public virtual extern int SaveToMemory();

		[DispId(12)]
		public virtual extern void LoadFromMemory([In] int HGlobal);

		/// <summary>
		/// processingParams is optional and defaults to null, so LoadBlocks(path) alone is a valid
		/// call.
		/// </summary>
		[DispId(13)]
		public virtual extern void LoadBlocks([MarshalAs(UnmanagedType.BStr)] [In] string templateFileName, [MarshalAs(UnmanagedType.Interface)] [In] PageProcessingParams processingParams = null);
		public virtual extern ILayoutBlocks Blocks { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}
}
