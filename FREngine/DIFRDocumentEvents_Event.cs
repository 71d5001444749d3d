/*
 * Exposes the DIFRDocumentEvents source interface as three .NET events, and implements them on
 * DIFRDocumentEvents_EventProvider so that += and -= on a DIFRDocumentEvents_Event reference reach
 * the provider's add_ and remove_ methods.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComEventInterface(typeof(DIFRDocumentEvents), typeof(DIFRDocumentEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DIFRDocumentEvents_Event {
        event DIFRDocumentEvents_OnProgressEventHandler OnProgress;
        event DIFRDocumentEvents_OnRecognizerTipEventHandler OnRecognizerTip;
        event DIFRDocumentEvents_OnPageProcessedEventHandler OnPageProcessed;
    }

    /// <summary>
    /// The provider's add_/remove_ methods serve as the accessors of the interface events.
    /// </summary>
    internal sealed partial class DIFRDocumentEvents_EventProvider {
        /// <summary>
        /// Explicit implementation: the event is reachable only through a DIFRDocumentEvents_Event
        /// reference, not on the provider class itself.
        /// </summary>
        event DIFRDocumentEvents_OnProgressEventHandler DIFRDocumentEvents_Event.OnProgress { add { add_OnProgress(value); } remove { remove_OnProgress(value); } }
        event DIFRDocumentEvents_OnRecognizerTipEventHandler DIFRDocumentEvents_Event.OnRecognizerTip { add { add_OnRecognizerTip(value); } remove { remove_OnRecognizerTip(value); } }
        event DIFRDocumentEvents_OnPageProcessedEventHandler DIFRDocumentEvents_Event.OnPageProcessed { add { add_OnPageProcessed(value); } remove { remove_OnPageProcessed(value); } }
    }
}
