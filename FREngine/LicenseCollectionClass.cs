/*
 * COM wrapper for a list of License objects, read by Item index or by enumeration.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002060-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class LicenseCollectionClass : ILicenseCollection, LicenseCollection
	{
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern License Item([In] int index);
		public virtual extern int Count { get; }
		/// <summary>
		/// DispId -4 is the standard COM new-enum id, which lets foreach walk the collection.
		/// </summary>
		[DispId(-4)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
	}
}
