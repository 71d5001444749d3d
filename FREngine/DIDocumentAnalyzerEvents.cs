/*
 * Declares the dispatch callbacks an analyzer raises while it works, reporting recognized
 * rectangles, percentage progress and recognizer tips, plus one delegate per callback with the
 * same parameters for attaching handlers. Each callback carries ShouldTerminate by ref, so a value
 * a handler writes flows back to the caller.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// InterfaceIsIDispatch means calls arrive by the DispId numbers below, so those numbers must
    /// not change.
    /// </summary>
    [ComImport(), Guid("9000103F-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface DIDocumentAnalyzerEvents
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ReportRecognizedRect([In] int RecognitionPassNumber, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In, Out] ref bool ShouldTerminate);
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ReportPercentage([In] int Percentage, [In, Out] ref bool ShouldTerminate);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ReportRecognizerTip([In, MarshalAs(UnmanagedType.BStr)] string RecognizerTip, [In, Out] ref bool ShouldTerminate);
    }
    /// <summary>
    /// ComVisible(false) keeps these delegates out of the COM type library.
    /// </summary>
    [ComVisible(false)]
    public delegate void DIDocumentAnalyzerEvents_ReportPercentageEventHandler([In] int Percentage, [In, Out] ref bool ShouldTerminate);
    [ComVisible(false)]
    public delegate void DIDocumentAnalyzerEvents_ReportRecognizedRectEventHandler([In] int RecognitionPassNumber, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In, Out] ref bool ShouldTerminate);
    [ComVisible(false)]
    public delegate void DIDocumentAnalyzerEvents_ReportRecognizerTipEventHandler([In, MarshalAs(UnmanagedType.BStr)] string RecognizerTip, [In, Out] ref bool ShouldTerminate);
}
