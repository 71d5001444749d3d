/*
 * Declares document-level callbacks for progress, recognizer tips and per-page completion, each
 * passing the FRDocument that raised it, with a matching delegate for each. OnProgress and
 * OnRecognizerTip carry a cancel flag; OnPageProcessed reports a page index and a processing stage
 * and has no flag.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), Guid("90001089-0000-1056-976E-008048D53AE3"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DIFRDocumentEvents
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void OnProgress([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In] int Percentage, [In, Out] ref bool cancel);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnRecognizerTip([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In, MarshalAs(UnmanagedType.BStr)] string tip, [In, Out] ref bool cancel);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnPageProcessed([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In] int index, [In, ComAliasName("FREngine.PageProcessingStageEnum")] PageProcessingStageEnum stage);
    }
    [ComVisible(false)]
    public delegate void DIFRDocumentEvents_OnPageProcessedEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In] int index, [In, ComAliasName("FREngine.PageProcessingStageEnum")] PageProcessingStageEnum stage);
    /// <summary>
    /// These delegates take cancel as out rather than ref, so a handler must assign it before
    /// returning and cannot read the value passed in.
    /// </summary>
    [ComVisible(false)]
    public delegate void DIFRDocumentEvents_OnProgressEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In] int Percentage, [Out] out bool cancel);
    [ComVisible(false)]
    public delegate void DIFRDocumentEvents_OnRecognizerTipEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRDocument sender, [In, MarshalAs(UnmanagedType.BStr)] string tip, [Out] out bool cancel);
}
