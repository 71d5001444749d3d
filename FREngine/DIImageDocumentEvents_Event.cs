/*
 * Wraps DIImageDocumentEvents as one TransformationMade event, subscribed through
 * DIImageDocumentEvents_EventProvider.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComEventInterface(typeof(DIImageDocumentEvents), typeof(DIImageDocumentEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DIImageDocumentEvents_Event {
        event DIImageDocumentEvents_TransformationMadeEventHandler TransformationMade;
    }
}
