/*
 * Declares a COM layout object that can be copied from another layout and saved to or loaded from
 * a file path or memory. It can also be filled with blocks read from a template file, and its
 * blocks are read through the Blocks property. Strings cross as BSTRs and objects as COM interface
 * pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;
namespace FREngine {
    /// <summary>
    /// Analog of <see cref="Layout"/> interface for .NET applications.
    /// </summary>
    [ComImport, TypeLibType((short)4288), Guid("90001001-0000-1056-976E-008048D53AE3")]
    public interface ILayout {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void CopyFrom([MarshalAs(UnmanagedType.Interface), In] Layout From);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void SaveToFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void LoadFromFile([MarshalAs(UnmanagedType.BStr), In] string Path);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void LoadFromMemory([In] int HGlobal);
        /// <summary>
        /// processingParams defaults to null, so a caller may omit it and the call then passes a
        /// null interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void LoadBlocks([MarshalAs(UnmanagedType.BStr), In] string templateFileName, [MarshalAs(UnmanagedType.Interface), In] PageProcessingParams processingParams = null);
        /// <summary>
        /// Only a getter is declared, so this interface can read the block collection but never
        /// replace it.
        /// </summary>
        ILayoutBlocks Blocks { [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}
