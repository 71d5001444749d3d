/*
 * COM wrapper for an editable list of Layout objects, read by Item and changed by Insert, Add,
 * Remove, RemoveAll or CopyFrom another collection.
 */
namespace FREngine
{
	using System.Runtime.InteropServices;
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("90002038-0000-1056-976E-008048D53AE3")]
	[ComImport()]
	public class LayoutsCollectionClass : ILayoutsCollection, LayoutsCollection
	{
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern Layout Item([In] int index);

		/// <summary>
		/// Insert takes the value first and the index second, the reverse of List&lt;T&gt;.Insert.
		/// </summary>
		[DispId(4)]
		public virtual extern void Insert([MarshalAs(UnmanagedType.Interface)] [In] Layout Value, [In] int index);

		[DispId(5)]
		public virtual extern void Add([MarshalAs(UnmanagedType.Interface)] [In] Layout Value);

		[DispId(6)]
		public virtual extern void Remove([In] int index);

		[DispId(7)]
		public virtual extern void RemoveAll();

		[DispId(8)]
		public virtual extern void CopyFrom([MarshalAs(UnmanagedType.Interface)] [In] LayoutsCollection From);
	}
}
