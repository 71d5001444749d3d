/*
 * Exposes the DIFRPageEvents source interface as four .NET events; the partial event provider
 * implements each one explicitly, forwarding the subscription or removal of a handler to its
 * matching add_ or remove_ method.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComEventInterface(typeof(DIFRPageEvents), typeof(DIFRPageEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DIFRPageEvents_Event {
        /// <summary>
        /// ComEventInterface names DIFRPageEvents_EventProvider, so the runtime sends subscriptions
        /// on these events to that provider.
        /// </summary>
        event DIFRPageEvents_OnProgressEventHandler OnProgress;
        event DIFRPageEvents_OnRecognizerTipEventHandler OnRecognizerTip;
        event DIFRPageEvents_OnRegionProcessedEventHandler OnRegionProcessed;
        event DIFRPageEvents_OnPageProcessedEventHandler OnPageProcessed;
    }

    /// <summary>
    /// The provider's add_/remove_ methods serve as the accessors of the interface events.
    /// </summary>
    internal sealed partial class DIFRPageEvents_EventProvider {
        event DIFRPageEvents_OnProgressEventHandler DIFRPageEvents_Event.OnProgress { add { add_OnProgress(value); } remove { remove_OnProgress(value); } }
        event DIFRPageEvents_OnRecognizerTipEventHandler DIFRPageEvents_Event.OnRecognizerTip { add { add_OnRecognizerTip(value); } remove { remove_OnRecognizerTip(value); } }
        event DIFRPageEvents_OnRegionProcessedEventHandler DIFRPageEvents_Event.OnRegionProcessed { add { add_OnRegionProcessed(value); } remove { remove_OnRegionProcessed(value); } }
        /// <summary>
        /// OnPageProcessed follows the same forwarding pattern as the three events above; any new
        /// event on the interface needs its own pair of accessors here.
        /// </summary>
        event DIFRPageEvents_OnPageProcessedEventHandler DIFRPageEvents_Event.OnPageProcessed { add { add_OnPageProcessed(value); } remove { remove_OnPageProcessed(value); } }
    }
}
