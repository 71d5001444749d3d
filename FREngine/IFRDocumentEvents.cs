/*
 * Declares the document-level callback interface, its delegates, the event interface, and an event
 * provider that forwards subscription to add_ and remove_ methods. OnProgress and OnRecognizerTip
 * hand the handler a flag named cancel that travels back to the engine; OnPageProcessed reports a
 * page index and a PageProcessingStageEnum stage and returns nothing. Each callback also passes
 * the FRDocument that raised it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Vtable event sink interface; the engine calls its methods by slot, in this order.
    /// </summary>
    [ComImport, Guid("90001088-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFRDocumentEvents {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProgress([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In] int Percentage, [In, Out] ref bool cancel);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRecognizerTip([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In, MarshalAs(UnmanagedType.BStr)] string tip, [In, Out] ref bool cancel);
        /// <summary>
        /// No by-reference flag: OnPageProcessed only passes data to the handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPageProcessed([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In] int index, [In, ComAliasName("FREngine.PageProcessingStageEnum")] PageProcessingStageEnum stage);
    }
    /// <summary>
    /// The delegate declares cancel as out where the sink has ref: every handler must assign cancel
    /// before returning and cannot read the value the engine passed in.
    /// </summary>
    [ComVisible(false)]
    public delegate void IFRDocumentEvents_OnProgressEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In] int Percentage, [Out] out bool cancel);
    [ComVisible(false)]
    public delegate void IFRDocumentEvents_OnRecognizerTipEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In, MarshalAs(UnmanagedType.BStr)] string tip, [Out] out bool cancel);
    [ComVisible(false)]
    public delegate void IFRDocumentEvents_OnPageProcessedEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In] int index, [In, ComAliasName("FREngine.PageProcessingStageEnum")] PageProcessingStageEnum stage);
    /// <summary>
    /// Subscribing with += through this interface is routed to IFRDocumentEvents_EventProvider,
    /// which the runtime finds through ComEventInterface.
    /// </summary>
    [ComEventInterface(typeof(IFRDocumentEvents), typeof(IFRDocumentEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IFRDocumentEvents_Event {
        event IFRDocumentEvents_OnProgressEventHandler OnProgress;
        event IFRDocumentEvents_OnRecognizerTipEventHandler OnRecognizerTip;
        event IFRDocumentEvents_OnPageProcessedEventHandler OnPageProcessed;
    }

    /// <summary>
    /// The provider's add_/remove_ methods serve as the accessors of the interface events.
    /// </summary>
    internal sealed partial class IFRDocumentEvents_EventProvider {
        /// <summary>
        /// Explicit implementation, so these events appear only when the provider is used as
        /// IFRDocumentEvents_Event.
        /// </summary>
        event IFRDocumentEvents_OnProgressEventHandler IFRDocumentEvents_Event.OnProgress { add { add_OnProgress(value); } remove { remove_OnProgress(value); } }
        event IFRDocumentEvents_OnRecognizerTipEventHandler IFRDocumentEvents_Event.OnRecognizerTip { add { add_OnRecognizerTip(value); } remove { remove_OnRecognizerTip(value); } }
        event IFRDocumentEvents_OnPageProcessedEventHandler IFRDocumentEvents_Event.OnPageProcessed { add { add_OnPageProcessed(value); } remove { remove_OnPageProcessed(value); } }
    }
}
