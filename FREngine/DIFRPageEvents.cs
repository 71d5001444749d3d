/*
 * Declares page-level callbacks for progress, recognizer tips, each processed region and page
 * completion, each passing the FRPage that raised it, with one delegate per callback. Three
 * callbacks carry a shouldContinue flag by ref, while OnPageProcessed reports only a stage. The
 * sender type differs from the document events, so a handler written for one cannot be attached to
 * the other.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), Guid("90001084-0000-1056-976E-008048D53AE3"), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface DIFRPageEvents
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void OnProgress([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In] int Percentage, [In, Out] ref bool shouldContinue);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void OnRecognizerTip([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In, MarshalAs(UnmanagedType.BStr)] string tip, [In, Out] ref bool shouldContinue);
        /// <summary>
        /// Besides the flag, this passes the recognition pass number and the Region that was
        /// handled.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void OnRegionProcessed([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In] int RecognitionPassNumber, [In, MarshalAs(UnmanagedType.Interface)] Region Region, [In, Out] ref bool shouldContinue);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnPageProcessed([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In, ComAliasName("FREngine.PageProcessingStageEnum")] PageProcessingStageEnum stage);
    }
    [ComVisible(false)]
    public delegate void DIFRPageEvents_OnPageProcessedEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In, ComAliasName("FREngine.PageProcessingStageEnum")] PageProcessingStageEnum stage);
    /// <summary>
    /// As with the document delegates, shouldContinue is out here though ref in the interface, so
    /// each handler must set it before returning.
    /// </summary>
    [ComVisible(false)]
    public delegate void DIFRPageEvents_OnProgressEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In] int Percentage, [Out] out bool shouldContinue);
    [ComVisible(false)]
    public delegate void DIFRPageEvents_OnRecognizerTipEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In, MarshalAs(UnmanagedType.BStr)] string tip, [Out] out bool shouldContinue);
    [ComVisible(false)]
    public delegate void DIFRPageEvents_OnRegionProcessedEventHandler([In, MarshalAs(UnmanagedType.Interface)] FRPage sender, [In] int RecognitionPassNumber, [In, MarshalAs(UnmanagedType.Interface)] Region Region, [Out] out bool shouldContinue);
}
