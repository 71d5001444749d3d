using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// This interface may be used for multi-page images creating.
    /// </summary>
    [TypeLibType((short)4304), ComImport, Guid("90001028-0000-1056-976E-008048D53AE3")]
    public interface IMultipageImageWriter {
        /// <summary>
        /// Each call appends one page; the image type name keeps its lowercase form as declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void AddPage([MarshalAs(UnmanagedType.Interface), In] image imagePage);
    }
}
