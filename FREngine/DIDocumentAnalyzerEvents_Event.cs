/*
 * Managed event view of the DIDocumentAnalyzerEvents source interface: subscribing to its three
 * events is routed by the runtime to DIDocumentAnalyzerEvents_EventProvider.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComEventInterface(typeof(DIDocumentAnalyzerEvents), typeof(DIDocumentAnalyzerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DIDocumentAnalyzerEvents_Event {
        event DIDocumentAnalyzerEvents_ReportRecognizedRectEventHandler ReportRecognizedRect;
        event DIDocumentAnalyzerEvents_ReportPercentageEventHandler ReportPercentage;
        event DIDocumentAnalyzerEvents_ReportRecognizerTipEventHandler ReportRecognizerTip;
    }
}
