/*
 * Wraps a COM region object so managed code can create it with new and call its members. Every
 * member is forwarded by the runtime to the COM implementation, and the class holds no managed
 * state of its own. Rectangles go in through AddRect, are cleared by MakeEmpty and are read back
 * by index through the edge getters. The whole region can be copied from another one, or saved and
 * reloaded through a file path or a memory handle.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the COM class identifier the runtime uses when this class is created with new.
    /// ClassInterfaceType.None means no class interface is generated, so callers reach the members
    /// only through the implemented interfaces.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("90002023-0000-1056-976E-008048D53AE3")]
    public class RegionClass : IRegion, Region
    {
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void AddRect([In] int Left, [In] int Top, [In] int Right, [In] int Bottom);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern void MakeEmpty();
        /// <summary>
        /// SpecialName marks get_Top, get_Right and get_Bottom as accessor methods of indexed
        /// properties, and each one takes the index of a rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6), SpecialName]
        public virtual extern int get_Top([In] int index);
        [DispId(7), SpecialName, MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern int get_Right([In] int index);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), SpecialName, DispId(8)]
        public virtual extern int get_Bottom([In] int index);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] Region From);
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(12)]
        public virtual extern int SaveToMemory();
        /// <summary>
        /// HGlobal is passed as a 32-bit int, which is the same type SaveToMemory returns.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }
}
