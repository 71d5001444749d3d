/*
 * Wraps a COM object that holds an indexed collection of block items, with Item, Add, Insert,
 * Remove and RemoveAll for editing the list. CopyFrom, SaveToFile, LoadFromFile, SaveToMemory and
 * LoadFromMemory copy its contents from another instance or move them through a file path or
 * memory. Every method is extern with InternalCall, so each call is forwarded to the COM object
 * through interop and no logic runs in managed code here.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes new create the COM object; ClassInterfaceType.None means
    /// callers work through the two implemented interfaces.
    /// </summary>
    [Guid("9000204A-0000-1056-976E-008048D53AE3")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class CheckmarkGroupPropertiesClass : ICheckmarkGroupProperties, CheckmarkGroupProperties
    {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern block Item([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] block block);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void Insert([In, MarshalAs(UnmanagedType.Interface)] block block, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void Remove([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void RemoveAll();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] CheckmarkGroupProperties From);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// SaveToMemory returns an int, the same type LoadFromMemory takes as its HGlobal argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        public virtual extern int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }
}
