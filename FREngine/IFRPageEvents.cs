/*
 * Declares the page-level callback interface, its delegates and its event interface. OnProgress,
 * OnRecognizerTip and OnRegionProcessed carry a shouldContinue flag back to the engine;
 * OnRegionProcessed also supplies the recognition pass number and the Region just handled, while
 * OnPageProcessed supplies only the stage. Each callback receives the FRPage that raised it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Vtable event sink interface; the engine calls its methods by slot, in this order.
    /// </summary>
    [ComImport, Guid("90001083-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFRPageEvents {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnProgress([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In] int Percentage, [In, Out] ref bool shouldContinue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRecognizerTip([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In, MarshalAs(UnmanagedType.BStr)] string tip, [In, Out] ref bool shouldContinue);
        /// <summary>
        /// Region is marshaled as a COM interface pointer, so the handler receives a
        /// runtime-callable wrapper for the engine's object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnRegionProcessed([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In] int RecognitionPassNumber, [In, MarshalAs(UnmanagedType.Interface)] Region Region, [In, Out] ref bool shouldContinue);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OnPageProcessed([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In, ComAliasName("FREngine.PageProcessingStageEnum")] PageProcessingStageEnum stage);
    }
    /// <summary>
    /// The delegate declares shouldContinue as out while the sink passes it by ref: every handler
    /// must assign it and cannot read the engine's incoming value.
    /// </summary>
    [ComVisible(false)]
    public delegate void IFRPageEvents_OnProgressEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In] int Percentage, [Out] out bool shouldContinue);
    [ComVisible(false)]
    public delegate void IFRPageEvents_OnRecognizerTipEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In, MarshalAs(UnmanagedType.BStr)] string tip, [Out] out bool shouldContinue);
    [ComVisible(false)]
    public delegate void IFRPageEvents_OnRegionProcessedEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In] int RecognitionPassNumber, [In, MarshalAs(UnmanagedType.Interface)] Region Region, [Out] out bool shouldContinue);
    [ComVisible(false)]
    public delegate void IFRPageEvents_OnPageProcessedEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In, ComAliasName("FREngine.PageProcessingStageEnum")] PageProcessingStageEnum stage);
    /// <summary>
    /// Hidden and not COM-visible: the runtime maps += on these four events to the
    /// IFRPageEvents_EventProvider named in ComEventInterface.
    /// </summary>
    [ComEventInterface(typeof(IFRPageEvents), typeof(IFRPageEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IFRPageEvents_Event {
        event IFRPageEvents_OnProgressEventHandler OnProgress;
        event IFRPageEvents_OnRecognizerTipEventHandler OnRecognizerTip;
        event IFRPageEvents_OnRegionProcessedEventHandler OnRegionProcessed;
        event IFRPageEvents_OnPageProcessedEventHandler OnPageProcessed;
    }
}
