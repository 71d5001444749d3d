/*
 * Wraps a COM scan manager whose Scan call takes a source name, a destination folder and a
 * multi-page flag, and returns a string collection. Its NewImage and ScanStopped events are
 * connected through the COM event interfaces named on the class.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComSourceInterfaces takes a list of event interface names separated by null characters. The
    /// runtime hooks the extern events below to those interfaces.
    /// </summary>
    [ComImport, Guid("9000203C-0000-1056-976E-008048D53AE3"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("FREngine.DIScanManagerEvents\0FREngine.IScanManagerEvents\0\0")]
    public class ScanManagerClass : IScanManager, ScanManager, DIScanManagerEvents_Event
    {
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern StringsCollection Scan([In, MarshalAs(UnmanagedType.BStr)] string ScanSource, [In, MarshalAs(UnmanagedType.BStr)] string DestinationFolder, [In] bool ScanMultiplePages);
        public virtual extern event DIScanManagerEvents_NewImageEventHandler NewImage;
        public virtual extern event DIScanManagerEvents_ScanStoppedEventHandler ScanStopped;
    }
}
