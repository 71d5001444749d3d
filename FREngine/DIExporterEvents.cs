/*
 * Declares the single progress callback an exporter raises, reporting a percentage with a by-ref
 * ShouldTerminate flag, and a delegate of the same shape for handlers.
 */
namespace FREngine
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport(), Guid("90001041-0000-1056-976E-008048D53AE3"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DIExporterEvents
    {
        // Methods
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig)]
        void ReportPercentage([In] int Percentage, [In, Out] ref bool ShouldTerminate);
    }
    [ComVisible(false)]
    public delegate void DIExporterEvents_ReportPercentageEventHandler([In] int Percentage, [In, Out] ref bool ShouldTerminate);
}
