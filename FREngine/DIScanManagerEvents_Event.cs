/*
 * Presents DIScanManagerEvents as NewImage and ScanStopped events; the runtime routes
 * subscriptions to DIScanManagerEvents_EventProvider.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComEventInterface(typeof(DIScanManagerEvents), typeof(DIScanManagerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DIScanManagerEvents_Event {
        event DIScanManagerEvents_NewImageEventHandler NewImage;
        event DIScanManagerEvents_ScanStoppedEventHandler ScanStopped;
    }
}
