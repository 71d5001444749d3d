/*
 * Declares callbacks a page collection raises when a page is removed or added or when pages are
 * renumbered, each passing the FRPages sender, with a delegate per callback. None has a by-ref
 * parameter, so handlers only observe changes and pass nothing back to the collection.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("90001087-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DIFRPagesEvents
    {
        // Methods
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig), DispId(1)]
        void PageRemoved([MarshalAs(UnmanagedType.Interface)] FRPages sender, [In, MarshalAs(UnmanagedType.Interface)] FRPage page, [In] int index);
        /// <summary>
        /// PageAdded passes only the new index, whereas PageRemoved also passes the removed FRPage.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void PageAdded([MarshalAs(UnmanagedType.Interface)] FRPages sender, [In] int index);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void PagesRenumbered([MarshalAs(UnmanagedType.Interface)] FRPages sender);
    }
    [ComVisible(false)]
    public delegate void DIFRPagesEvents_PageAddedEventHandler([MarshalAs(UnmanagedType.Interface)] FRPages sender, [In] int index);
    [ComVisible(false)]
    public delegate void DIFRPagesEvents_PageRemovedEventHandler([MarshalAs(UnmanagedType.Interface)] FRPages sender, [In, MarshalAs(UnmanagedType.Interface)] FRPage page, [In] int index);
    [ComVisible(false)]
    public delegate void DIFRPagesEvents_PagesRenumberedEventHandler([MarshalAs(UnmanagedType.Interface)] FRPages sender);
}
