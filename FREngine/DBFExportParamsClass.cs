/*
 * Wraps a COM object holding DBF export settings; every method is an extern InternalCall forwarded
 * to that object, covering copying from another instance and saving or loading through a file path
 * or memory.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("9000202D-0000-1056-976E-008048D53AE3")]
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    public class DBFExportParamsClass : IDBFExportParams, DBFExportParams
    {
        
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        public virtual extern void CopyFrom([In, MarshalAs(UnmanagedType.Interface)] DBFExportParams From);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        public virtual extern void SaveToFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string Path);
        /// <summary>
        /// The int returned here has the same type as the HGlobal argument LoadFromMemory takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        public virtual extern int SaveToMemory();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        public virtual extern void LoadFromMemory([In] int HGlobal);
    }
}
