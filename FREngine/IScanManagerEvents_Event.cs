/*
 * Exposes the IScanManagerEvents source interface as .NET events; ComEventInterface routes adding
 * NewImage or ScanStopped handlers through IScanManagerEvents_EventProvider.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComEventInterface(typeof(IScanManagerEvents), typeof(IScanManagerEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IScanManagerEvents_Event {
        event IScanManagerEvents_NewImageEventHandler NewImage;
        event IScanManagerEvents_ScanStoppedEventHandler ScanStopped;
    }
}
