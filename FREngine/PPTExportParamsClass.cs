/*
 * COM wrapper for export settings with only CopyFrom plus file and memory save and load members,
 * forwarded by DispIds 3 through 7.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002045-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class PPTExportParamsClass : IPPTExportParams, PPTExportParams
	{
		[DispId(3)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] PPTExportParams From);

		[DispId(4)]
		public virtual extern void SaveToFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		[DispId(5)]
		public virtual extern void LoadFromFile([MarshalAs(UnmanagedType.BStr)] [In] string Path);

		/// <summary>
		/// SaveToMemory's int result is the same type that LoadFromMemory accepts.
		/// </summary>
		[DispId(6)]
		public virtual extern int SaveToMemory();

		[DispId(7)]
		public virtual extern void LoadFromMemory([In] int HGlobal);
	}
}
