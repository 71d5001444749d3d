/*
 * Declares the callback interface for changes to an FRPages collection, its delegates and its
 * event interface. PageRemoved passes the removed FRPage with its index, PageAdded passes an
 * index, and PagesRenumbered passes only the collection. None has a by-reference flag, so the
 * handler sends nothing back to the engine through these callbacks.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Vtable event sink interface; the engine calls its methods by slot, in this order.
    /// </summary>
    [ComImport, Guid("90001086-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFRPagesEvents {
        /// <summary>
        /// sender carries no [In] attribute, but as a by-value interface parameter it still
        /// marshals only into the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PageRemoved([MarshalAs(UnmanagedType.Interface)] FRPages sender, [In, MarshalAs(UnmanagedType.Interface)] FRPage page, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PageAdded([MarshalAs(UnmanagedType.Interface)] FRPages sender, [In] int index);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void PagesRenumbered([MarshalAs(UnmanagedType.Interface)] FRPages sender);
    }
    /// <summary>
    /// Signatures mirror the sink methods one for one, including the MarshalAs on sender.
    /// </summary>
    [ComVisible(false)]
    public delegate void IFRPagesEvents_PageRemovedEventHandler([MarshalAs(UnmanagedType.Interface)] FRPages sender, [In, MarshalAs(UnmanagedType.Interface)] FRPage page, [In] int index);
    [ComVisible(false)]
    public delegate void IFRPagesEvents_PageAddedEventHandler([MarshalAs(UnmanagedType.Interface)] FRPages sender, [In] int index);
    [ComVisible(false)]
    public delegate void IFRPagesEvents_PagesRenumberedEventHandler([MarshalAs(UnmanagedType.Interface)] FRPages sender);
    [ComEventInterface(typeof(IFRPagesEvents), typeof(IFRPagesEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IFRPagesEvents_Event {
        event IFRPagesEvents_PageRemovedEventHandler PageRemoved;
        event IFRPagesEvents_PageAddedEventHandler PageAdded;
        event IFRPagesEvents_PagesRenumberedEventHandler PagesRenumbered;
    }
}
