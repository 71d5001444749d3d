using System.Runtime.InteropServices;
namespace FREngine {
    [ComEventInterface(typeof(DIExporterEvents), typeof(DIExporterEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DIExporterEvents_Event {
        event DIExporterEvents_ReportPercentageEventHandler ReportPercentage;
    }

    /// <summary>
    /// The provider's add_/remove_ methods serve as the accessors of the interface events.
    /// </summary>
    internal sealed partial class DIExporterEvents_EventProvider {
        event DIExporterEvents_ReportPercentageEventHandler DIExporterEvents_Event.ReportPercentage { add { add_ReportPercentage(value); } remove { remove_ReportPercentage(value); } }
    }
}
