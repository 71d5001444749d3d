/*
 * Bridges COM connection-point events from the engine to .NET delegates. For each event interface,
 * a sink helper class implements the COM source interface and forwards each callback to whichever
 * of its delegate fields is set. An event provider class wraps an IConnectionPointContainer and
 * exposes the matching .NET events. Subscribing finds the connection point lazily on first use,
 * then creates a new sink, advises it, stores its cookie and keeps it in a list. Unsubscribing
 * finds the first sink holding an equal delegate and unadvises it; when that was the last sink, it
 * releases the connection point so the next subscription starts over. Add and remove calls on one
 * provider are serialized by locking the provider itself, and providers share no state with each
 * other.
 */
namespace FREngine
{


    /// <summary>
    /// This class contains the _IFRPageEvents.OnProgress event wrapper
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IFRPageEvents_SinkHelper : IFRPageEvents
    {
        /// <summary>
        /// The provider sets exactly one of these delegate fields on each sink it creates, matching
        /// the event being subscribed, so callbacks for the other events reach null fields and do
        /// nothing.
        /// </summary>
        public IFRPageEvents_OnProgressEventHandler m_OnProgressDelegate = null;
        public IFRPageEvents_OnRecognizerTipEventHandler m_OnRecognizerTipDelegate = null;
        public IFRPageEvents_OnRegionProcessedEventHandler m_OnRegionProcessedDelegate = null;
        public IFRPageEvents_OnPageProcessedEventHandler m_OnPageProcessedDelegate = null;
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise for this sink. The provider hands it back to
        /// Unadvise when the handler is removed, so it must stay paired with this sink; it stays
        /// zero until the sink is advised.
        /// </summary>
        public int m_dwCookie = 0;

        public void OnProgress(FRPage A_1, int A_2, ref bool A_3)
        {
            // A sink created for another event has no progress delegate, so the callback is
            // ignored and A_3 keeps the value the COM caller passed in.
            if (m_OnProgressDelegate != null)
            {
                // The handler takes the flag as out, so it cannot read the incoming value and must
                // assign one; that value is written back through the ref parameter to the COM
                // caller.
                m_OnProgressDelegate(A_1, A_2, out A_3);
                return;
            }
        }

        public void OnRecognizerTip(FRPage A_1, string A_2, ref bool A_3)
        {
            // Same forwarding as OnProgress: with no delegate the flag is left as passed,
            // otherwise the handler's out value replaces it.
            if (m_OnRecognizerTipDelegate != null)
            {
                m_OnRecognizerTipDelegate(A_1, A_2, out A_3);
                return;
            }
        }

        public void OnRegionProcessed(FRPage A_1, int A_2, Region A_3, ref bool A_4)
        {
            if (m_OnRegionProcessedDelegate != null)
            {
                // The region argument is forwarded as received, and the handler's out flag is
                // written back to the caller through A_4.
                m_OnRegionProcessedDelegate(A_1, A_2, A_3, out A_4);
                return;
            }
        }

        public void OnPageProcessed(FRPage A_1, PageProcessingStageEnum A_2)
        {
            // This callback has no by-ref argument, so nothing flows back to the COM caller from
            // the handler.
            if (m_OnPageProcessedDelegate != null)
            {
                m_OnPageProcessedDelegate(A_1, A_2);
                return;
            }
        }

        /// <summary>
        /// Internal, so sinks are created from inside this assembly, as the add methods do. The
        /// assignments repeat the field initializers and leave the sink unadvised and without any
        /// handler.
        /// </summary>
        internal IFRPageEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnRecognizerTipDelegate = null;
            m_OnRegionProcessedDelegate = null;
            m_OnPageProcessedDelegate = null;
        }

    }
    internal sealed partial class IFRPageEvents_EventProvider : global::System.IDisposable, IFRPageEvents_Event
    {
        /// <summary>
        /// Taken from the runtime callable wrapper in the constructor and used only by Init to look
        /// up the connection point.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Advised sinks in subscription order, shared by all four events of this provider. It is
        /// null before the first subscription and again after the last sink is removed, so remove
        /// methods must test it for null before use.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means no connection is held. Add methods test this field to decide whether Init
        /// must run first, and remove methods reset it to null after releasing it.
        /// </summary>
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for this provider's source interface and starts an empty
        /// sink list. Add methods call it under the lock, and only while m_ConnectionPoint is null.
        /// If FindConnectionPoint fails, the COM error surfaces as an exception, both fields stay
        /// null, and the add call fails with no sink advised.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnPoint = null;
            // The 16 bytes go to the Guid(byte[]) constructor, which needs exactly 16, to form the
            // interface id that is requested from the container.
            global::System.Guid g = new global::System.Guid(new byte[] { 131, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint
            (
                ref g,
                out pConnPoint
            );
            m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnPoint);
            // Replacing the list cannot drop advised sinks: Init runs only when m_ConnectionPoint
            // is null, and every path that nulls it also nulls the list.
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// Each handler gets its own sink and its own Advise call. For example, two handlers give
        /// two sinks, two cookies and two list entries. Adding the same handler twice gives two
        /// sinks, so it runs twice per event.
        /// </summary>
        public void add_OnProgress(IFRPageEvents_OnProgressEventHandler A_1) 
        {
            // The lock keeps the null test, Init and the list update atomic with respect to other
            // add and remove calls on this provider.
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                IFRPageEvents_SinkHelper helper = new IFRPageEvents_SinkHelper();
                int cookie = 0;
                // If Advise throws, the sink never enters the list, so no cookie is left without
                // an owner on this side.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The delegate is set after Advise but still under the lock, so a remove call
                // cannot observe the sink without its handler.
                helper.m_OnProgressDelegate = A_1;
                // List order is subscription order, which decides which sink remove finds first.
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes at most one subscription: the first sink in list order whose delegate equals
        /// A_1. Delegate equality compares target and method, so an equal but distinct delegate
        /// also matches. A null handler matches nothing, because null delegates are skipped and
        /// Equals(null) is false. When nothing matches, or nothing was ever added, the call does
        /// nothing.
        /// </summary>
        public void remove_OnProgress(IFRPageEvents_OnProgressEventHandler A_1) 
        {
            lock(this)
            {
                // The list is null before the first add and after the last removal; in both cases
                // there is nothing to unadvise.
                if (m_aEventSinkHelpers != null) 
                {
                    // The count is taken once, before any removal. This is sound because the loop
                    // breaks right after RemoveAt and never reads the shifted list.
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        IFRPageEvents_SinkHelper helper = (IFRPageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        // Skips sinks created for other events of this provider, whose progress
                        // delegate is null.
                        if (helper.m_OnProgressDelegate != null) 
                        {
                            if (helper.m_OnProgressDelegate.Equals(A_1)) 
                            {
                                // The sink leaves the list before Unadvise, so if Unadvise throws
                                // the sink is already gone from the list.
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // num is the count before removal, so 1 means the list is now
                                // empty. Because all four events share the list, one progress
                                // handler plus one page handler gives num equal to 2, and the
                                // connection is kept.
                                if (num == 1) 
                                {
                                    // ReleaseComObject lowers the reference count of the wrapper
                                    // around the connection point, so it is not held until garbage
                                    // collection.
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Clearing both fields together sends the next add through
                                    // Init and keeps the rule that Init never replaces a list
                                    // holding advised sinks.
                                    m_aEventSinkHelpers = null;
                                }
                                // Stops after the first match, so a handler added twice needs two
                                // remove calls.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explicit interface event whose += and -= go to the add and remove methods, which take
        /// the lock and do the COM bookkeeping.
        /// </summary>
        event IFRPageEvents_OnProgressEventHandler IFRPageEvents_Event.OnProgress
        {
            add
            {
                add_OnProgress(value);
            }
            remove
            {
                remove_OnProgress(value);
            }
        }

        /// <summary>
        /// Same steps as add_OnProgress, but the new sink's recognizer-tip delegate is set, so this
        /// sink forwards only that callback.
        /// </summary>
        public void add_OnRecognizerTip(IFRPageEvents_OnRecognizerTipEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                IFRPageEvents_SinkHelper helper = new IFRPageEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnRecognizerTipDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Mirrors remove_OnProgress, matching on the recognizer-tip delegate. Since the list is
        /// shared, num counts sinks of every event of this provider.
        /// </summary>
        public void remove_OnRecognizerTip(IFRPageEvents_OnRecognizerTipEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        IFRPageEvents_SinkHelper helper = (IFRPageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_OnRecognizerTipDelegate != null) 
                        {
                            if (helper.m_OnRecognizerTipDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    // Reached only when this was the last sink of any event on
                                    // this provider.
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Routes += and -= on the recognizer-tip event to the locked add and remove methods.
        /// </summary>
        event IFRPageEvents_OnRecognizerTipEventHandler IFRPageEvents_Event.OnRecognizerTip
        {
            add
            {
                add_OnRecognizerTip(value);
            }
            remove
            {
                remove_OnRecognizerTip(value);
            }
        }

        /// <summary>
        /// Creates and advises one sink per handler, as the other add methods do, and sets its
        /// region-processed delegate.
        /// </summary>
        public void add_OnRegionProcessed(IFRPageEvents_OnRegionProcessedEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                IFRPageEvents_SinkHelper helper = new IFRPageEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnRegionProcessedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first sink whose region-processed delegate equals A_1 and unadvises its
        /// cookie. A missing or null handler leaves everything unchanged.
        /// </summary>
        public void remove_OnRegionProcessed(IFRPageEvents_OnRegionProcessedEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        IFRPageEvents_SinkHelper helper = (IFRPageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_OnRegionProcessedDelegate != null) 
                        {
                            if (helper.m_OnRegionProcessedDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explicit mapping of the region-processed event onto the locked add and remove methods.
        /// </summary>
        event IFRPageEvents_OnRegionProcessedEventHandler IFRPageEvents_Event.OnRegionProcessed
        {
            add
            {
                add_OnRegionProcessed(value);
            }
            remove
            {
                remove_OnRegionProcessed(value);
            }
        }

        /// <summary>
        /// Same lazy Init, Advise and list steps as the other add methods, with the page-processed
        /// delegate set.
        /// </summary>
        public void add_OnPageProcessed(IFRPageEvents_OnPageProcessedEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                IFRPageEvents_SinkHelper helper = new IFRPageEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnPageProcessedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Mirrors the other remove methods, matching on the page-processed delegate and releasing
        /// the connection point only when the list held a single sink.
        /// </summary>
        public void remove_OnPageProcessed(IFRPageEvents_OnPageProcessedEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        IFRPageEvents_SinkHelper helper = (IFRPageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_OnPageProcessedDelegate != null) 
                        {
                            if (helper.m_OnPageProcessedDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explicit mapping of the page-processed event onto the locked add and remove methods.
        /// </summary>
        event IFRPageEvents_OnPageProcessedEventHandler IFRPageEvents_Event.OnPageProcessed
        {
            add
            {
                add_OnPageProcessed(value);
            }
            remove
            {
                remove_OnPageProcessed(value);
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException when the object does not implement
        /// IConnectionPointContainer. No connection is made here; that waits for the first
        /// subscription.
        /// </summary>
        public IFRPageEvents_EventProvider(object RCW) 
        {
            // hold on to CP container
            m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(RCW);
        }

        /// <summary>
        /// Only suppresses finalization. It does not unadvise sinks or release the connection
        /// point, which happen only in the remove methods.
        /// </summary>
        public void Dispose() 
        {
            global::System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// This class contains the _DIScanManagerEvents.NewImage event wrapper
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class DIScanManagerEvents_SinkHelper : DIScanManagerEvents
    {
        /// <summary>
        /// As with the page sink, the provider sets one of these two delegates per sink, and the
        /// other stays null.
        /// </summary>
        public DIScanManagerEvents_NewImageEventHandler m_NewImageDelegate = null;
        public DIScanManagerEvents_ScanStoppedEventHandler m_ScanStoppedDelegate = null;
        public int m_dwCookie = 0;

        public void NewImage(string A_1, ref bool A_2)
        {
            if (m_NewImageDelegate != null)
            {
                // Unlike the page callbacks, the flag is passed by ref, so the handler sees the
                // caller's value and any change is returned to the COM caller.
                m_NewImageDelegate(A_1, ref A_2);
                return;
            }
        }

        public void ScanStopped()
        {
            // A sink made for the new-image event has a null delegate here, so this callback is
            // ignored by that sink.
            if (m_ScanStoppedDelegate != null)
            {
                m_ScanStoppedDelegate();
                return;
            }
        }

        /// <summary>
        /// Internal, like the page sink constructor. It leaves the sink unadvised and without
        /// handlers.
        /// </summary>
        internal DIScanManagerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_NewImageDelegate = null;
            m_ScanStoppedDelegate = null;
        }

    }
    internal sealed partial class DIScanManagerEvents_EventProvider : global::System.IDisposable, DIScanManagerEvents_Event
    {
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Shared by both events of this provider, so the connection point is released only after
        /// sinks of both events have been removed.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy lookup as the page provider's Init, with a different interface id. A failure
        /// leaves both fields null.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnPoint = null;
            // Byte array turned into the source interface id by the Guid(byte[]) constructor.
            global::System.Guid g = new global::System.Guid(new byte[] { 68, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint
            (
                ref g,
                out pConnPoint
            );
            m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnPoint);
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// One new sink and one Advise per handler, under the provider lock. The delegate is set
        /// right after the cookie is stored.
        /// </summary>
        public void add_NewImage(DIScanManagerEvents_NewImageEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                DIScanManagerEvents_SinkHelper helper = new DIScanManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NewImageDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first sink whose new-image delegate equals A_1. num is the count before
        /// removal, so the release branch runs only when this was the only sink left.
        /// </summary>
        public void remove_NewImage(DIScanManagerEvents_NewImageEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        DIScanManagerEvents_SinkHelper helper = (DIScanManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_NewImageDelegate != null) 
                        {
                            if (helper.m_NewImageDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explicit mapping of the new-image event onto the locked add and remove methods.
        /// </summary>
        event DIScanManagerEvents_NewImageEventHandler DIScanManagerEvents_Event.NewImage
        {
            add
            {
                add_NewImage(value);
            }
            remove
            {
                remove_NewImage(value);
            }
        }

        /// <summary>
        /// Same steps as add_NewImage, with the scan-stopped delegate set on the new sink.
        /// </summary>
        public void add_ScanStopped(DIScanManagerEvents_ScanStoppedEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                DIScanManagerEvents_SinkHelper helper = new DIScanManagerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ScanStoppedDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Mirrors remove_NewImage. For example, with one new-image sink and one scan-stopped sink,
        /// removing the scan-stopped handler sees num equal to 2 and keeps the connection.
        /// </summary>
        public void remove_ScanStopped(DIScanManagerEvents_ScanStoppedEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        DIScanManagerEvents_SinkHelper helper = (DIScanManagerEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_ScanStoppedDelegate != null) 
                        {
                            if (helper.m_ScanStoppedDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explicit mapping of the scan-stopped event onto the locked add and remove methods.
        /// </summary>
        event DIScanManagerEvents_ScanStoppedEventHandler DIScanManagerEvents_Event.ScanStopped
        {
            add
            {
                add_ScanStopped(value);
            }
            remove
            {
                remove_ScanStopped(value);
            }
        }

        /// <summary>
        /// Stores the container only. A cast failure throws before any state is set.
        /// </summary>
        public DIScanManagerEvents_EventProvider(object RCW) 
        {
            // hold on to CP container
            m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(RCW);
        }

        /// <summary>
        /// Suppresses finalization only; it leaves advised sinks connected.
        /// </summary>
        public void Dispose() 
        {
            global::System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// This class contains the _DIImageDocumentEvents.TransformationMade event wrapper
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class DIImageDocumentEvents_SinkHelper : DIImageDocumentEvents
    {
        /// <summary>
        /// The only delegate on this sink, set by the provider right after Advise.
        /// </summary>
        public DIImageDocumentEvents_TransformationMadeEventHandler m_TransformationMadeDelegate = null;
        public int m_dwCookie = 0;

        public void TransformationMade(RotationTypeEnum A_1, bool A_2, bool A_3)
        {
            if (m_TransformationMadeDelegate != null)
            {
                // The rotation value and both flags pass by value, so nothing returns to the COM
                // caller.
                m_TransformationMadeDelegate(A_1, A_2, A_3);
                return;
            }
        }

        /// <summary>
        /// Creates a sink with no handler and no cookie, so it stays inert until a provider fills
        /// both in.
        /// </summary>
        internal DIImageDocumentEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_TransformationMadeDelegate = null;
        }

    }
    internal sealed partial class DIImageDocumentEvents_EventProvider : global::System.IDisposable, DIImageDocumentEvents_Event
    {
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for this interface id and starts an empty sink list. It
        /// runs only while m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnPoint = null;
            global::System.Guid g = new global::System.Guid(new byte[] { 61, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint
            (
                ref g,
                out pConnPoint
            );
            m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnPoint);
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// Each handler gets its own sink and cookie. A handler added twice is advised twice.
        /// </summary>
        public void add_TransformationMade(DIImageDocumentEvents_TransformationMadeEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                DIImageDocumentEvents_SinkHelper helper = new DIImageDocumentEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_TransformationMadeDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first sink whose delegate equals A_1. With a single event on this provider,
        /// num equal to 1 means exactly one transformation handler was subscribed.
        /// </summary>
        public void remove_TransformationMade(DIImageDocumentEvents_TransformationMadeEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        DIImageDocumentEvents_SinkHelper helper = (DIImageDocumentEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_TransformationMadeDelegate != null) 
                        {
                            if (helper.m_TransformationMadeDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Explicit mapping of the transformation event onto the locked add and remove methods.
        /// </summary>
        event DIImageDocumentEvents_TransformationMadeEventHandler DIImageDocumentEvents_Event.TransformationMade
        {
            add
            {
                add_TransformationMade(value);
            }
            remove
            {
                remove_TransformationMade(value);
            }
        }

        /// <summary>
        /// Casts the wrapper to the container type. The connection point is looked up later, on
        /// first subscription.
        /// </summary>
        public DIImageDocumentEvents_EventProvider(object RCW) 
        {
            // hold on to CP container
            m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(RCW);
        }

        /// <summary>
        /// Suppresses finalization only. It neither unadvises sinks nor releases the connection
        /// point.
        /// </summary>
        public void Dispose() 
        {
            global::System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// This class contains the _IDocumentAnalyzerEvents.ReportRecognizedRect event wrapper
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IDocumentAnalyzerEvents_SinkHelper : IDocumentAnalyzerEvents
    {
        /// <summary>
        /// One of these three delegates is set per sink by the provider, and the other two stay
        /// null.
        /// </summary>
        public IDocumentAnalyzerEvents_ReportRecognizedRectEventHandler m_ReportRecognizedRectDelegate = null;
        public IDocumentAnalyzerEvents_ReportPercentageEventHandler m_ReportPercentageDelegate = null;
        public IDocumentAnalyzerEvents_ReportRecognizerTipEventHandler m_ReportRecognizerTipDelegate = null;
        public int m_dwCookie = 0;

        public void ReportRecognizedRect(int A_1, int A_2, int A_3, int A_4, int A_5, ref bool A_6)
        {
            if (m_ReportRecognizedRectDelegate != null)
            {
                // The five integers pass through unchanged, and the flag goes by ref, so the
                // handler sees the incoming value and can change what the COM caller gets back.
                m_ReportRecognizedRectDelegate(A_1, A_2, A_3, A_4, A_5, ref A_6);
                return;
            }
        }

        public void ReportPercentage(int A_1, ref bool A_2)
        {
            if (m_ReportPercentageDelegate != null)
            {
                // The flag is by ref here too, unlike the page sink's out parameters, so the
                // handler may leave it as received.
                m_ReportPercentageDelegate(A_1, ref A_2);
                return;
            }
        }

        public void ReportRecognizerTip(string A_1, ref bool A_2)
        {
            if (m_ReportRecognizerTipDelegate != null)
            {
                // Forwards the tip text and the by-ref flag. With no handler the flag stays as
                // passed in.
                m_ReportRecognizerTipDelegate(A_1, ref A_2);
                return;
            }
        }

        /// <summary>
        /// Starts with no handlers and a zero cookie, as the other sink constructors do.
        /// </summary>
        internal IDocumentAnalyzerEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ReportRecognizedRectDelegate = null;
            m_ReportPercentageDelegate = null;
            m_ReportRecognizerTipDelegate = null;
        }

    }
    internal sealed partial class IDocumentAnalyzerEvents_EventProvider : global::System.IDisposable, IDocumentAnalyzerEvents_Event
    {
        private global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One list for all three analyzer events, so the connection point stays until sinks of
        /// every event are removed.
        /// </summary>
        private global::System.Collections.ArrayList m_aEventSinkHelpers;

        private global::System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lazy connection-point lookup as the other providers, keyed by this interface id.
        /// </summary>
        private void Init()
        {
            global::System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnPoint = null;
            global::System.Guid g = new global::System.Guid(new byte[] { 64, 16, 0, 144, 0, 0, 86, 16, 151, 110, 0, 128, 72, 213, 58, 227 });
            m_ConnectionPointContainer.FindConnectionPoint
            (
                ref g,
                out pConnPoint
            );
            m_ConnectionPoint = (global::System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnPoint);
            m_aEventSinkHelpers = new global::System.Collections.ArrayList();
        }

        /// <summary>
        /// Creates, advises and records one sink per handler under the lock, setting the
        /// recognized-rect delegate.
        /// </summary>
        public void add_ReportRecognizedRect(IDocumentAnalyzerEvents_ReportRecognizedRectEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                IDocumentAnalyzerEvents_SinkHelper helper = new IDocumentAnalyzerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReportRecognizedRectDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first sink with an equal recognized-rect delegate. The loop breaks right
        /// after removal, so the count taken before it stays valid.
        /// </summary>
        public void remove_ReportRecognizedRect(IDocumentAnalyzerEvents_ReportRecognizedRectEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        IDocumentAnalyzerEvents_SinkHelper helper = (IDocumentAnalyzerEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_ReportRecognizedRectDelegate != null) 
                        {
                            if (helper.m_ReportRecognizedRectDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        event IDocumentAnalyzerEvents_ReportRecognizedRectEventHandler IDocumentAnalyzerEvents_Event.ReportRecognizedRect
        {
            add
            {
                add_ReportRecognizedRect(value);
            }
            remove
            {
                remove_ReportRecognizedRect(value);
            }
        }

        /// <summary>
        /// Same pattern as add_ReportRecognizedRect, with the percentage delegate set.
        /// </summary>
        public void add_ReportPercentage(IDocumentAnalyzerEvents_ReportPercentageEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                IDocumentAnalyzerEvents_SinkHelper helper = new IDocumentAnalyzerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReportPercentageDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first sink with an equal percentage delegate. It releases the connection
        /// point only if that sink was the list's only entry.
        /// </summary>
        public void remove_ReportPercentage(IDocumentAnalyzerEvents_ReportPercentageEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        IDocumentAnalyzerEvents_SinkHelper helper = (IDocumentAnalyzerEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_ReportPercentageDelegate != null) 
                        {
                            if (helper.m_ReportPercentageDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        event IDocumentAnalyzerEvents_ReportPercentageEventHandler IDocumentAnalyzerEvents_Event.ReportPercentage
        {
            add
            {
                add_ReportPercentage(value);
            }
            remove
            {
                remove_ReportPercentage(value);
            }
        }

        /// <summary>
        /// Same pattern, with the recognizer-tip delegate set on the new sink.
        /// </summary>
        public void add_ReportRecognizerTip(IDocumentAnalyzerEvents_ReportRecognizerTipEventHandler A_1) 
        {
            lock(this)
            {
                if (m_ConnectionPoint == null) 
                {
                    Init();
                }
                IDocumentAnalyzerEvents_SinkHelper helper = new IDocumentAnalyzerEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ReportRecognizerTipDelegate = A_1;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first sink with an equal recognizer-tip delegate. A null or unknown handler
        /// leaves the list and the connection unchanged.
        /// </summary>
        public void remove_ReportRecognizerTip(IDocumentAnalyzerEvents_ReportRecognizerTipEventHandler A_1) 
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null) 
                {
                    int num = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < num; i++)
                    {
                        IDocumentAnalyzerEvents_SinkHelper helper = (IDocumentAnalyzerEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (helper.m_ReportRecognizerTipDelegate != null) 
                        {
                            if (helper.m_ReportRecognizerTipDelegate.Equals(A_1)) 
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (num == 1) 
                                {
                                    global::System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }

        event IDocumentAnalyzerEvents_ReportRecognizerTipEventHandler IDocumentAnalyzerEvents_Event.ReportRecognizerTip
        {
            add
            {
                add_ReportRecognizerTip(value);
            }
            remove
            {
                remove_ReportRecognizerTip(value);
            }
        }

        /// <summary>
        /// Keeps the container for Init. No COM call happens until an event is subscribed.
        /// </summary>
        public IDocumentAnalyzerEvents_EventProvider(object RCW) 
        {
            // hold on to CP container
            m_ConnectionPointContainer = (global::System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(RCW);
        }

        /// <summary>
        /// Only suppresses finalization. Sinks stay advised until their handlers are removed.
        /// </summary>
        public void Dispose() 
        {
            global::System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// This class contains the _IImageDocumentEvents.TransformationMade event wrapper
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class IImageDocumentEvents_SinkHelper : IImageDocumentEvents
    {
        /// <summary>
        /// Delegate called by TransformationMade. It is null until set, and while null the callback
        /// does nothing.
        /// </summary>
        public IImageDocumentEvents_TransformationMadeEventHandler m_TransformationMadeDelegate = null;
        public int m_dwCookie = 0;

        public void TransformationMade(RotationTypeEnum A_1, bool A_2, bool A_3)
        {
            if (m_TransformationMadeDelegate != null)
            {
                // The rotation value and both flags go to the handler by value, so no result
                // reaches the COM caller.
                m_TransformationMadeDelegate(A_1, A_2, A_3);
                return;
            }
        }

        /// <summary>
        /// Leaves the sink unadvised and without a handler until its fields are set.
        /// </summary>
        internal IImageDocumentEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_TransformationMadeDelegate = null;
        }

    }
}
