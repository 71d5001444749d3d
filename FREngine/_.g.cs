using System;
using System.Runtime.InteropServices;
namespace FREngine
{
    internal sealed partial class IExporterEvents_EventProvider : IExporterEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            System.Guid guid = new System.Guid(new byte[] { 66, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pICP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        public IExporterEvents_EventProvider(System.Object RCWofConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWofConnectionPointContainer;
            return;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }


        public event IExporterEvents_ReportPercentageEventHandler ReportPercentage
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IExporterEvents_SinkHelper helper = new IExporterEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ReportPercentageDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            IExporterEvents_SinkHelper helper = (IExporterEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_ReportPercentageDelegate != null) && (helper.m_ReportPercentageDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IExporterEvents_SinkHelper : IExporterEvents
    {
        public FREngine.IExporterEvents_ReportPercentageEventHandler m_ReportPercentageDelegate;
        public System.Int32 m_dwCookie;

        public void ReportPercentage(System.Int32 Param1, ref System.Boolean Cancel)
        {
            if (m_ReportPercentageDelegate != null)
            {
                m_ReportPercentageDelegate(Param1, ref Cancel);
            }
            return;
        }

        internal IExporterEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ReportPercentageDelegate = null;
        }
    }

    internal sealed partial class IScanManagerEvents_EventProvider : IScanManagerEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            System.Guid guid = new System.Guid(new byte[] { 69, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pICP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        public IScanManagerEvents_EventProvider(System.Object RCWofConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWofConnectionPointContainer;
            return;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }


        public event IScanManagerEvents_NewImageEventHandler NewImage
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IScanManagerEvents_SinkHelper helper = new IScanManagerEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_NewImageDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            IScanManagerEvents_SinkHelper helper = (IScanManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_NewImageDelegate != null) && (helper.m_NewImageDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public event IScanManagerEvents_ScanStoppedEventHandler ScanStopped
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IScanManagerEvents_SinkHelper helper = new IScanManagerEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ScanStoppedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            IScanManagerEvents_SinkHelper helper = (IScanManagerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_ScanStoppedDelegate != null) && (helper.m_ScanStoppedDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IScanManagerEvents_SinkHelper : IScanManagerEvents
    {
        public FREngine.IScanManagerEvents_NewImageEventHandler m_NewImageDelegate;
        public FREngine.IScanManagerEvents_ScanStoppedEventHandler m_ScanStoppedDelegate;
        public System.Int32 m_dwCookie;

        public void NewImage(System.String FileName, ref System.Boolean Cancel)
        {
            if (m_NewImageDelegate != null)
            {
                m_NewImageDelegate(FileName, ref Cancel);
            }
            return;
        }

        public void ScanStopped()
        {
            if (m_ScanStoppedDelegate != null)
            {
                m_ScanStoppedDelegate();
            }
            return;
        }

        internal IScanManagerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_NewImageDelegate = null;
            m_ScanStoppedDelegate = null;
        }
    }

    internal sealed partial class DIDocumentAnalyzerEvents_EventProvider : DIDocumentAnalyzerEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            System.Guid guid = new System.Guid(new byte[] { 63, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pICP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        public DIDocumentAnalyzerEvents_EventProvider(System.Object RCWofConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWofConnectionPointContainer;
            return;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }


        public event DIDocumentAnalyzerEvents_ReportRecognizedRectEventHandler ReportRecognizedRect
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    DIDocumentAnalyzerEvents_SinkHelper helper = new DIDocumentAnalyzerEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ReportRecognizedRectDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            DIDocumentAnalyzerEvents_SinkHelper helper = (DIDocumentAnalyzerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_ReportRecognizedRectDelegate != null) && (helper.m_ReportRecognizedRectDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public event DIDocumentAnalyzerEvents_ReportPercentageEventHandler ReportPercentage
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    DIDocumentAnalyzerEvents_SinkHelper helper = new DIDocumentAnalyzerEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ReportPercentageDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            DIDocumentAnalyzerEvents_SinkHelper helper = (DIDocumentAnalyzerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_ReportPercentageDelegate != null) && (helper.m_ReportPercentageDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public event DIDocumentAnalyzerEvents_ReportRecognizerTipEventHandler ReportRecognizerTip
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    DIDocumentAnalyzerEvents_SinkHelper helper = new DIDocumentAnalyzerEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ReportRecognizerTipDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            DIDocumentAnalyzerEvents_SinkHelper helper = (DIDocumentAnalyzerEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_ReportRecognizerTipDelegate != null) && (helper.m_ReportRecognizerTipDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class DIDocumentAnalyzerEvents_SinkHelper : DIDocumentAnalyzerEvents
    {
        public FREngine.DIDocumentAnalyzerEvents_ReportRecognizedRectEventHandler m_ReportRecognizedRectDelegate;
        public FREngine.DIDocumentAnalyzerEvents_ReportPercentageEventHandler m_ReportPercentageDelegate;
        public FREngine.DIDocumentAnalyzerEvents_ReportRecognizerTipEventHandler m_ReportRecognizerTipDelegate;
        public System.Int32 m_dwCookie;

        public void ReportRecognizedRect(System.Int32 Left, System.Int32 Top, System.Int32 Width, System.Int32 Height, System.Int32 Angle, ref System.Boolean Cancel)
        {
            if (m_ReportRecognizedRectDelegate != null)
            {
                m_ReportRecognizedRectDelegate(Left, Top, Width, Height, Angle, ref Cancel);
            }
            return;
        }

        public void ReportPercentage(System.Int32 Param1, ref System.Boolean Cancel)
        {
            if (m_ReportPercentageDelegate != null)
            {
                m_ReportPercentageDelegate(Param1, ref Cancel);
            }
            return;
        }

        public void ReportRecognizerTip(System.String Tip, ref System.Boolean Cancel)
        {
            if (m_ReportRecognizerTipDelegate != null)
            {
                m_ReportRecognizerTipDelegate(Tip, ref Cancel);
            }
            return;
        }

        internal DIDocumentAnalyzerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ReportRecognizedRectDelegate = null;
            m_ReportPercentageDelegate = null;
            m_ReportRecognizerTipDelegate = null;
        }
    }

    internal sealed partial class IFRPagesEvents_EventProvider : IFRPagesEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            System.Guid guid = new System.Guid(new byte[] { 134, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pICP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        public IFRPagesEvents_EventProvider(System.Object RCWofConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWofConnectionPointContainer;
            return;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }


        public event IFRPagesEvents_PageRemovedEventHandler PageRemoved
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IFRPagesEvents_SinkHelper helper = new IFRPagesEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_PageRemovedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            IFRPagesEvents_SinkHelper helper = (IFRPagesEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_PageRemovedDelegate != null) && (helper.m_PageRemovedDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public event IFRPagesEvents_PageAddedEventHandler PageAdded
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IFRPagesEvents_SinkHelper helper = new IFRPagesEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_PageAddedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            IFRPagesEvents_SinkHelper helper = (IFRPagesEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_PageAddedDelegate != null) && (helper.m_PageAddedDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        public event IFRPagesEvents_PagesRenumberedEventHandler PagesRenumbered
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IFRPagesEvents_SinkHelper helper = new IFRPagesEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_PagesRenumberedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            IFRPagesEvents_SinkHelper helper = (IFRPagesEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_PagesRenumberedDelegate != null) && (helper.m_PagesRenumberedDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IFRPagesEvents_SinkHelper : IFRPagesEvents
    {
        public FREngine.IFRPagesEvents_PageRemovedEventHandler m_PageRemovedDelegate;
        public FREngine.IFRPagesEvents_PageAddedEventHandler m_PageAddedDelegate;
        public FREngine.IFRPagesEvents_PagesRenumberedEventHandler m_PagesRenumberedDelegate;
        public System.Int32 m_dwCookie;

        public void PageRemoved(FREngine.FRPages Sender, FREngine.FRPage Page, System.Int32 Index)
        {
            if (m_PageRemovedDelegate != null)
            {
                m_PageRemovedDelegate(Sender, Page, Index);
            }
            return;
        }

        public void PageAdded(FREngine.FRPages Sender, System.Int32 Index)
        {
            if (m_PageAddedDelegate != null)
            {
                m_PageAddedDelegate(Sender, Index);
            }
            return;
        }

        public void PagesRenumbered(FREngine.FRPages Sender)
        {
            if (m_PagesRenumberedDelegate != null)
            {
                m_PagesRenumberedDelegate(Sender);
            }
            return;
        }

        internal IFRPagesEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PageRemovedDelegate = null;
            m_PageAddedDelegate = null;
            m_PagesRenumberedDelegate = null;
        }
    }

    internal sealed partial class IImageDocumentEvents_EventProvider : IImageDocumentEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pICP = null;
            System.Guid guid = new System.Guid(new byte[] { 62, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out pICP);
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pICP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
            return;
        }

        public IImageDocumentEvents_EventProvider(System.Object RCWofConnectionPointContainer)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)RCWofConnectionPointContainer;
            return;
        }

        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }


        public event IImageDocumentEvents_TransformationMadeEventHandler TransformationMade
        {
            add
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    IImageDocumentEvents_SinkHelper helper = new IImageDocumentEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_TransformationMadeDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        int numHelpers = m_aEventSinkHelpers.Count;
                        int index = 0;
                        while (index < numHelpers)
                        {
                            IImageDocumentEvents_SinkHelper helper = (IImageDocumentEvents_SinkHelper)m_aEventSinkHelpers[index];
                            if ((helper.m_TransformationMadeDelegate != null) && (helper.m_TransformationMadeDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (numHelpers == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
    }

}
