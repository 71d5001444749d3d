/*
 * COM wrapper for an editable list of int values, with the same Item, Insert, Add, Remove,
 * RemoveAll and CopyFrom shape as the layout collection.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002036-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class LongsCollectionClass : ILongsCollection, LongsCollection
	{
		[DispId(3)]
		public virtual extern int Item([In] int index);

		/// <summary>
		/// Value comes before index here as well.
		/// </summary>
		[DispId(4)]
		public virtual extern void Insert([In] int Value, [In] int index);

		[DispId(5)]
		public virtual extern void Add([In] int Value);

		[DispId(6)]
		public virtual extern void Remove([In] int index);

		[DispId(7)]
		public virtual extern void RemoveAll();

		[DispId(8)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] LongsCollection From);
	}
}
