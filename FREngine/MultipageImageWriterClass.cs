/*
 * COM wrapper whose only member, AddPage, passes an image object to the COM writer through
 * dispatch id 2.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002029-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class MultipageImageWriterClass : IMultipageImageWriter, MultipageImageWriter
	{
		[DispId(2)]
		public virtual extern void AddPage([MarshalAs(UnmanagedType.Interface)] [In] image imagePage);
	}
}
