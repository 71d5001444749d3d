/*
 * Declares the exporter's single callback, ReportPercentage, with its int value and a by-reference
 * ShouldTerminate flag, plus the matching delegate and the event interface that exposes it as a
 * .NET event.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace FREngine {
    /// <summary>
    /// Vtable event sink interface; the engine calls its methods by slot, in this order.
    /// </summary>
    [ComImport, Guid("90001042-0000-1056-976E-008048D53AE3"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExporterEvents {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReportPercentage([In] int Percentage, [In, Out] ref bool ShouldTerminate);
    }
    /// <summary>
    /// ComVisible(false): the delegate serves managed subscribers only and is not exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void IExporterEvents_ReportPercentageEventHandler([In] int Percentage, [In, Out] ref bool ShouldTerminate);
    [ComEventInterface(typeof(IExporterEvents), typeof(IExporterEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IExporterEvents_Event {
        event IExporterEvents_ReportPercentageEventHandler ReportPercentage;
    }
}
