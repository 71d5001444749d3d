/*
 * Declares the document analyzer's callback interface, the delegate types a managed handler must
 * match, and the event interface that maps each callback to a .NET event. The engine calls the
 * sink with an int percentage, with a recognized rectangle given as pass number and four
 * coordinates, or with a recognizer tip string. Every callback passes ShouldTerminate by
 * reference, so the handler can read it and change it before control returns to the engine.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Vtable event sink interface; the engine calls its methods by slot, in this order.
    /// </summary>
    [ComImport, Guid("90001040-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDocumentAnalyzerEvents {
        /// <summary>
        /// Calls go through the COM vtable, so inserting or reordering methods here shifts every
        /// later slot and the engine would invoke the wrong method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReportRecognizedRect([In] int RecognitionPassNumber, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In, Out] ref bool ShouldTerminate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReportPercentage([In] int Percentage, [In, Out] ref bool ShouldTerminate);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReportRecognizerTip([In, MarshalAs(UnmanagedType.BStr)] string RecognizerTip, [In, Out] ref bool ShouldTerminate);
    }
    /// <summary>
    /// Unlike the document and page events, these delegates keep ShouldTerminate as ref, so a
    /// handler sees the value passed in and may leave it unchanged.
    /// </summary>
    [ComVisible(false)]
    public delegate void IDocumentAnalyzerEvents_ReportRecognizedRectEventHandler([In] int RecognitionPassNumber, [In] int Left, [In] int Top, [In] int Right, [In] int Bottom, [In, Out] ref bool ShouldTerminate);
    [ComVisible(false)]
    public delegate void IDocumentAnalyzerEvents_ReportPercentageEventHandler([In] int Percentage, [In, Out] ref bool ShouldTerminate);
    [ComVisible(false)]
    public delegate void IDocumentAnalyzerEvents_ReportRecognizerTipEventHandler([In, MarshalAs(UnmanagedType.BStr)] string RecognizerTip, [In, Out] ref bool ShouldTerminate);
    [ComEventInterface(typeof(IDocumentAnalyzerEvents), typeof(IDocumentAnalyzerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IDocumentAnalyzerEvents_Event {
        event IDocumentAnalyzerEvents_ReportRecognizedRectEventHandler ReportRecognizedRect;
        event IDocumentAnalyzerEvents_ReportPercentageEventHandler ReportPercentage;
        event IDocumentAnalyzerEvents_ReportRecognizerTipEventHandler ReportRecognizerTip;
    }
}
