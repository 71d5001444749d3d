/*
 * Connects COM event sources to .NET delegates for four kinds of source: page, document, pages
 * collection and exporter. Each source has a sink class that implements the COM event interface
 * and passes each callback to one stored delegate. Each also has a provider class that finds a
 * connection point on the wrapped COM object the first time a handler is added. The provider
 * creates and advises one sink per added handler and keeps the sinks with their cookies in a list.
 * Removing a handler unadvises the first sink holding an equal delegate, and once the last sink is
 * gone the provider releases the connection point so the next add starts over. All add and remove
 * calls on one provider are serialized by locking that provider instance.
 */
#pragma warning disable 1591

namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FRPage Events Sink Helper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class DIFRPageEvents_SinkHelper : DIFRPageEvents
    {
        
        /// <summary>
        /// Handler run by OnProgress. Each add method on the provider sets just one delegate field
        /// on a fresh sink, so a sink built there serves a single event.
        /// </summary>
        public DIFRPageEvents_OnProgressEventHandler m_OnProgressDelegate;
        
        /// <summary>
        /// Handler run by OnRecognizerTip. It stays null on sinks created for any other event.
        /// </summary>
        public DIFRPageEvents_OnRecognizerTipEventHandler m_OnRecognizerTipDelegate;
        
        /// <summary>
        /// Handler run by OnRegionProcessed. It stays null on sinks created for any other event.
        /// </summary>
        public DIFRPageEvents_OnRegionProcessedEventHandler m_OnRegionProcessedDelegate;
        
        /// <summary>
        /// Handler run by OnPageProcessed. It stays null on sinks created for any other event.
        /// </summary>
        public DIFRPageEvents_OnPageProcessedEventHandler m_OnPageProcessedDelegate;
        
        /// <summary>
        /// Cookie returned by Advise when this sink was connected. The remove methods hand it to
        /// Unadvise to disconnect exactly this sink, and it stays 0 until Advise returns.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Called by the COM source through the event interface. A_3 is ref toward the source but
        /// is passed to the delegate as out, so the delegate must assign it and that value goes
        /// back to the caller. With no delegate, A_3 keeps the value the caller passed in.
        /// </summary>
        public void OnProgress(FRPage A_1, int A_2, ref bool A_3)
        {
            if ((m_OnProgressDelegate != null))
            {
                // The delegate runs on whatever thread the source raises the event on, and the
                // provider's lock is not held here.
                m_OnProgressDelegate(A_1, A_2, out A_3);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the page, the tip text and the ref flag. As with OnProgress, the flag comes
        /// back as whatever the delegate assigns, or stays unchanged when no delegate is set.
        /// </summary>
        public void OnRecognizerTip(FRPage A_1, string A_2, ref bool A_3)
        {
            if ((m_OnRecognizerTipDelegate != null))
            {
                m_OnRecognizerTipDelegate(A_1, A_2, out A_3);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the page, the integer, the region and the ref flag. The last parameter follows
        /// the same out-through-ref path as in OnProgress.
        /// </summary>
        public void OnRegionProcessed(FRPage A_1, int A_2, Region A_3, ref bool A_4)
        {
            if ((m_OnRegionProcessedDelegate != null))
            {
                m_OnRegionProcessedDelegate(A_1, A_2, A_3, out A_4);
                return;
            }
        }
        
        /// <summary>
        /// Has no ref parameter, so nothing flows back to the source from this callback.
        /// </summary>
        public void OnPageProcessed(FRPage A_1, PageProcessingStageEnum A_2)
        {
            if ((m_OnPageProcessedDelegate != null))
            {
                m_OnPageProcessedDelegate(A_1, A_2);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates sinks. A new sink has cookie 0 and no delegates,
        /// so a callback that arrives before the provider assigns a delegate falls through every
        /// null check and does nothing.
        /// </summary>
        internal DIFRPageEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnProgressDelegate = null;
            this.m_OnRecognizerTipDelegate = null;
            this.m_OnRegionProcessedDelegate = null;
            this.m_OnPageProcessedDelegate = null;
        }
    }
    
    /// <summary>
    /// FRPage Events Provider.
    /// </summary>
    internal sealed partial class DIFRPageEvents_EventProvider : DIFRPageEvents_Event, IDisposable
    {
        
        /// <summary>
        /// The COM object given to the constructor, viewed as a connection-point container. Only
        /// Init reads it, to look up the connection point.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sinks in the order their add calls succeeded, one per add. It is null before the first
        /// add and again after the last sink is removed, and Init creates it together with
        /// m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point shared by all sinks of this provider. Null acts as the "not set up"
        /// signal that every add method checks before calling Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs only from the add methods, under the provider lock, when m_ConnectionPoint is null:
        /// on the first add, and again on the first add after the last remove.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The 16 bytes form the interface id passed to FindConnectionPoint. Each provider in
            // this file builds its own array, and the arrays differ from one another.
            System.Guid tempConnectionPointGuid = new System.Guid(new byte[] {
                        132,
                        16,
                        0,
                        144,
                        0,
                        0,
                        86,
                        16,
                        151,
                        110,
                        0,
                        128,
                        72,
                        213,
                        58,
                        227});
            // On a failing result this throws before any field is assigned. m_ConnectionPoint then
            // stays null and the list is not created, so the next add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempConnectionPointGuid, out tempConnectionPoint);
            // Once set, later add calls skip Init and reuse this connection point.
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // Always a new empty list, because the remove methods drop the old list at the same
            // moment they clear the connection point.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call makes its own sink and its own Advise, even for a handler already added.
        /// Adding the same handler twice runs it twice per event until it is removed twice.
        /// </summary>
        public void add_OnProgress(DIFRPageEvents_OnProgressEventHandler A_1)
        {
            // Locks on the provider instance, which also guards every other add and remove on it.
            // The finally block releases the lock even if Init or Advise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRPageEvents_SinkHelper tempSinkHelper = new DIFRPageEvents_SinkHelper();
                int tempCookie = 0;
                // The sink is registered before its delegate is stored, so an event delivered in
                // that gap finds a null delegate and is ignored. If Advise throws, the sink never
                // reaches the list.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                // The cookie is what remove later passes to Unadvise.
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnProgressDelegate = A_1;
                // A sink is listed only after Advise succeeds, so every sink in the list holds a
                // live cookie.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Does nothing when the list is null, meaning no handler was added yet or the last sink
        /// was already removed. It also does nothing when no sink holds an equal delegate.
        /// </summary>
        public void remove_OnProgress(DIFRPageEvents_OnProgressEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                // A null list also means m_ConnectionPoint is null, since both are set in Init and
                // cleared together below.
                if ((this.m_aEventSinkHelpers != null))
                {
                    // The count is taken before RemoveAt and then tells whether the removed sink
                    // was the only one. With two sinks the count is 2, so one is removed and the
                    // connection is kept. A later remove then sees a count of 1 and tears the
                    // connection down.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRPageEvents_SinkHelper tempSinkHelper = ((DIFRPageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // The non-null check skips sinks made for the other events. Delegates
                        // compare equal when they have the same target and method, or equal
                        // invocation lists for multicast ones. Passing null never matches, because
                        // Equals(null) is false and the second test is never reached.
                        if (((tempSinkHelper.m_OnProgressDelegate != null) 
                                    && ((tempSinkHelper.m_OnProgressDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_OnProgressDelegate) == true))))
                        {
                            // The sink leaves the list before Unadvise runs, so if Unadvise
                            // throws, the list no longer holds it.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Other sinks still use the connection point, so it and the list are
                            // kept. The break means only the first matching sink is removed.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // This was the only sink, so the runtime wrapper's reference to
                                // the connection point is released.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                // Clearing the field makes the next add call Init again.
                                this.m_ConnectionPoint = null;
                            }
                            // Reached only after the last-sink branch, because the other branch
                            // has already left the loop. The list is empty at this point and gets
                            // replaced by Init.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_OnProgress, but only m_OnRecognizerTipDelegate is set on the new sink.
        /// </summary>
        public void add_OnRecognizerTip(DIFRPageEvents_OnRecognizerTipEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                // Every add makes a new sink, so a sink never carries handlers for two events.
                DIFRPageEvents_SinkHelper tempSinkHelper = new DIFRPageEvents_SinkHelper();
                int tempCookie = 0;
                // Advise runs before the delegate is stored, as in add_OnProgress.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnRecognizerTipDelegate = A_1;
                // Stored only once Advise has succeeded and the cookie is in place.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one sink: the first whose tip delegate equals A_1.
        /// </summary>
        public void remove_OnRecognizerTip(DIFRPageEvents_OnRecognizerTipEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Pre-removal count. A value of 1 means this call removes the final sink.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRPageEvents_SinkHelper tempSinkHelper = ((DIFRPageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Only sinks created by add_OnRecognizerTip have this field set, so sinks
                        // for other events never match here.
                        if (((tempSinkHelper.m_OnRecognizerTipDelegate != null) 
                                    && ((tempSinkHelper.m_OnRecognizerTipDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_OnRecognizerTipDelegate) == true))))
                        {
                            // Removed from the list first, then disconnected by its cookie.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Sinks remain, so the shared connection point stays.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Last sink gone, so the connection point reference is released.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            // Cleared together with m_ConnectionPoint so the two stay in step.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_OnProgress, with the region handler stored on the new sink.
        /// </summary>
        public void add_OnRegionProcessed(DIFRPageEvents_OnRegionProcessedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRPageEvents_SinkHelper tempSinkHelper = new DIFRPageEvents_SinkHelper();
                int tempCookie = 0;
                // Registers the sink with the source. Its cookie is unique to this sink and is
                // needed later to disconnect it.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnRegionProcessedDelegate = A_1;
                // The list keeps the sink reachable from .NET for as long as it stays connected.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first sink whose region handler equals A_1, or does nothing if none does.
        /// </summary>
        public void remove_OnRegionProcessed(DIFRPageEvents_OnRegionProcessedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Captured before RemoveAt changes Count. The loop does not run past a
                    // removal, because both branches below break.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRPageEvents_SinkHelper tempSinkHelper = ((DIFRPageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Equality is tested in both directions.
                        if (((tempSinkHelper.m_OnRegionProcessedDelegate != null) 
                                    && ((tempSinkHelper.m_OnRegionProcessedDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_OnRegionProcessedDelegate) == true))))
                        {
                            // Takes the sink out before disconnecting it.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // At least one other sink is still connected.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // No sinks remain, so the provider lets go of the connection
                                // point.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            // Makes the provider look as it did before the first add.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same steps as add_OnProgress, with the page-processed handler stored on the new sink.
        /// </summary>
        public void add_OnPageProcessed(DIFRPageEvents_OnPageProcessedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRPageEvents_SinkHelper tempSinkHelper = new DIFRPageEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnPageProcessedDelegate = A_1;
                // The sink stays listed until a matching remove takes it out.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes the first sink whose page-processed handler equals A_1.
        /// </summary>
        public void remove_OnPageProcessed(DIFRPageEvents_OnPageProcessedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // A count of 1 means the connection point is released below.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRPageEvents_SinkHelper tempSinkHelper = ((DIFRPageEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Sinks for the other three events have this field null and are skipped.
                        if (((tempSinkHelper.m_OnPageProcessedDelegate != null) 
                                    && ((tempSinkHelper.m_OnPageProcessedDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_OnPageProcessedDelegate) == true))))
                        {
                            // The index i is valid here because the loop breaks right after any
                            // removal.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Keeps the connection for the sinks still in the list.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Releases the connection point after its final sink has been
                                // disconnected.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            // The next add re-creates the list through Init.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast asks the COM object for the container interface and throws InvalidCastException
        /// if it is not supported. No connection is made until the first add.
        /// </summary>
        public DIFRPageEvents_EventProvider(object A_1)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(A_1));
        }
        
        /// <summary>
        /// Looks up the non-public Finalize declared on object and invokes it on this instance.
        /// Invoke dispatches a virtual method to the instance's own override. SuppressFinalize then
        /// stops the garbage collector from finalizing the instance again.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// FRDocument Events Sink Helper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class DIFRDocumentEvents_SinkHelper : DIFRDocumentEvents
    {
        
        /// <summary>
        /// Handler run by OnProgress on document sinks. Each sink created by this provider's add
        /// methods gets only one of the three handlers.
        /// </summary>
        public DIFRDocumentEvents_OnProgressEventHandler m_OnProgressDelegate;
        
        /// <summary>
        /// Handler run by OnRecognizerTip. It stays null on sinks created for the other events.
        /// </summary>
        public DIFRDocumentEvents_OnRecognizerTipEventHandler m_OnRecognizerTipDelegate;
        
        /// <summary>
        /// Handler run by OnPageProcessed. It stays null on sinks created for the other events.
        /// </summary>
        public DIFRDocumentEvents_OnPageProcessedEventHandler m_OnPageProcessedDelegate;
        
        /// <summary>
        /// Cookie from Advise, used by the remove methods to Unadvise this sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The document counterpart of the page sink's OnProgress. The delegate must assign A_3
        /// through out, and that value returns to the COM caller.
        /// </summary>
        public void OnProgress(FRDocument A_1, int A_2, ref bool A_3)
        {
            if ((m_OnProgressDelegate != null))
            {
                m_OnProgressDelegate(A_1, A_2, out A_3);
                return;
            }
        }
        
        /// <summary>
        /// Passes the tip text through unchanged. A_3 returns whatever the delegate assigns, or is
        /// left unchanged when no delegate is set.
        /// </summary>
        public void OnRecognizerTip(FRDocument A_1, string A_2, ref bool A_3)
        {
            if ((m_OnRecognizerTipDelegate != null))
            {
                m_OnRecognizerTipDelegate(A_1, A_2, out A_3);
                return;
            }
        }
        
        /// <summary>
        /// Besides the document, passes an integer and the processing stage. No value flows back to
        /// the source.
        /// </summary>
        public void OnPageProcessed(FRDocument A_1, int A_2, PageProcessingStageEnum A_3)
        {
            if ((m_OnPageProcessedDelegate != null))
            {
                m_OnPageProcessedDelegate(A_1, A_2, A_3);
                return;
            }
        }
        
        /// <summary>
        /// Starts with no delegates and cookie 0 until the provider connects it and stores one
        /// handler.
        /// </summary>
        internal DIFRDocumentEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnProgressDelegate = null;
            this.m_OnRecognizerTipDelegate = null;
            this.m_OnPageProcessedDelegate = null;
        }
    }
    
    /// <summary>
    /// FRDocument Events Provider.
    /// </summary>
    internal sealed partial class DIFRDocumentEvents_EventProvider : DIFRDocumentEvents_Event, IDisposable
    {
        
        /// <summary>
        /// The wrapped COM document object as a connection-point container, used only by Init.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One entry per successful add, null when no sink is connected.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until the first add, and again after the last remove.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Sets up the connection point and list for document events. It runs lazily under the
        /// lock.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // A different 16-byte id from the page provider's, so this looks up a separate
            // connection point on the object.
            System.Guid tempConnectionPointGuid = new System.Guid(new byte[] {
                        137,
                        16,
                        0,
                        144,
                        0,
                        0,
                        86,
                        16,
                        151,
                        110,
                        0,
                        128,
                        72,
                        213,
                        58,
                        227});
            // A failure here throws with both fields untouched, so a later add retries.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempConnectionPointGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // The new list pairs with the connection point just obtained.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Creates and connects a dedicated sink for the document progress handler. Duplicate
        /// handlers get duplicate sinks.
        /// </summary>
        public void add_OnProgress(DIFRDocumentEvents_OnProgressEventHandler A_1)
        {
            // Serializes this add with every other add and remove on the same provider.
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRDocumentEvents_SinkHelper tempSinkHelper = new DIFRDocumentEvents_SinkHelper();
                int tempCookie = 0;
                // A sink that fails to connect is thrown away before it reaches the list.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnProgressDelegate = A_1;
                // The sink becomes removable only once it is in this list.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Disconnects the first sink holding an equal progress handler.
        /// </summary>
        public void remove_OnProgress(DIFRDocumentEvents_OnProgressEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Count before removal, used below to detect the last sink.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRDocumentEvents_SinkHelper tempSinkHelper = ((DIFRDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // A null A_1 matches nothing, so the call changes nothing.
                        if (((tempSinkHelper.m_OnProgressDelegate != null) 
                                    && ((tempSinkHelper.m_OnProgressDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_OnProgressDelegate) == true))))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Other sinks remain, so the connection point is kept.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // The final sink is gone, so the connection point is released.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            // Dropped with the connection point. The next add goes through Init
                            // again.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as add_OnProgress, storing the document tip handler.
        /// </summary>
        public void add_OnRecognizerTip(DIFRDocumentEvents_OnRecognizerTipEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRDocumentEvents_SinkHelper tempSinkHelper = new DIFRDocumentEvents_SinkHelper();
                int tempCookie = 0;
                // The cookie returned here is the only handle for disconnecting this sink later.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnRecognizerTipDelegate = A_1;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Disconnects the first sink holding an equal tip handler. Any other sinks for the same
        /// handler stay connected.
        /// </summary>
        public void remove_OnRecognizerTip(DIFRDocumentEvents_OnRecognizerTipEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRDocumentEvents_SinkHelper tempSinkHelper = ((DIFRDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Sinks for other document events have this field null and are skipped.
                        if (((tempSinkHelper.m_OnRecognizerTipDelegate != null) 
                                    && ((tempSinkHelper.m_OnRecognizerTipDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_OnRecognizerTipDelegate) == true))))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Stops after the first match while other sinks are still connected.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Releases the connection point after its last sink is gone.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern, storing the document page-processed handler.
        /// </summary>
        public void add_OnPageProcessed(DIFRDocumentEvents_OnPageProcessedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRDocumentEvents_SinkHelper tempSinkHelper = new DIFRDocumentEvents_SinkHelper();
                int tempCookie = 0;
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_OnPageProcessedDelegate = A_1;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Disconnects the first sink holding an equal page-processed handler.
        /// </summary>
        public void remove_OnPageProcessed(DIFRDocumentEvents_OnPageProcessedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRDocumentEvents_SinkHelper tempSinkHelper = ((DIFRDocumentEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Requires equality from both delegates' sides.
                        if (((tempSinkHelper.m_OnPageProcessedDelegate != null) 
                                    && ((tempSinkHelper.m_OnPageProcessedDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_OnPageProcessedDelegate) == true))))
                        {
                            // The index is safe to remove because the loop exits right after.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Connection kept for the remaining sinks.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Last sink removed, so the connection point is released.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Accepts any object but needs it to expose a connection-point container. Otherwise the
        /// cast throws.
        /// </summary>
        public DIFRDocumentEvents_EventProvider(object A_1)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(A_1));
        }
        
        /// <summary>
        /// Same reflective Finalize call followed by SuppressFinalize as in the page provider.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// FRPages Events Sink Helper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class DIFRPagesEvents_SinkHelper : DIFRPagesEvents
    {
        
        /// <summary>
        /// Handler for page removal. Like the other handlers here, it is set on one sink only by
        /// the matching add method.
        /// </summary>
        public DIFRPagesEvents_PageRemovedEventHandler m_PageRemovedDelegate;
        
        /// <summary>
        /// Handler for page addition.
        /// </summary>
        public DIFRPagesEvents_PageAddedEventHandler m_PageAddedDelegate;
        
        /// <summary>
        /// Handler for renumbering, which receives only the collection.
        /// </summary>
        public DIFRPagesEvents_PagesRenumberedEventHandler m_PagesRenumberedDelegate;
        
        /// <summary>
        /// Cookie returned when this sink was advised on the pages collection's connection point.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Forwards the collection, the removed page and an integer. No parameter is ref, so
        /// nothing goes back to the source.
        /// </summary>
        public void PageRemoved(FRPages A_1, FRPage A_2, int A_3)
        {
            if ((m_PageRemovedDelegate != null))
            {
                m_PageRemovedDelegate(A_1, A_2, A_3);
                return;
            }
        }
        
        /// <summary>
        /// Forwards the collection and an integer. It is ignored while no handler is set.
        /// </summary>
        public void PageAdded(FRPages A_1, int A_2)
        {
            if ((m_PageAddedDelegate != null))
            {
                m_PageAddedDelegate(A_1, A_2);
                return;
            }
        }
        
        /// <summary>
        /// Forwards only the collection, so the handler must query it for the new numbering.
        /// </summary>
        public void PagesRenumbered(FRPages A_1)
        {
            if ((m_PagesRenumberedDelegate != null))
            {
                m_PagesRenumberedDelegate(A_1);
                return;
            }
        }
        
        /// <summary>
        /// A new sink handles nothing until the provider stores a delegate on it.
        /// </summary>
        internal DIFRPagesEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_PageRemovedDelegate = null;
            this.m_PageAddedDelegate = null;
            this.m_PagesRenumberedDelegate = null;
        }
    }
    
    /// <summary>
    /// FRPages Events Provider.
    /// </summary>
    internal sealed partial class DIFRPagesEvents_EventProvider : DIFRPagesEvents_Event, IDisposable
    {
        
        /// <summary>
        /// The pages collection viewed as a connection-point container.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Sinks for all three pages-collection events share this one list.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// One connection point serves all three pages-collection events.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Performs the one-time lookup for the pages-collection event interface. It runs again
        /// only after a full teardown.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Another distinct interface id, separate from the page and document providers.
            System.Guid tempConnectionPointGuid = new System.Guid(new byte[] {
                        135,
                        16,
                        0,
                        144,
                        0,
                        0,
                        86,
                        16,
                        151,
                        110,
                        0,
                        128,
                        72,
                        213,
                        58,
                        227});
            // An exception here leaves the provider uninitialized and the add call's lock
            // released.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempConnectionPointGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Adds a page-removal handler through a new sink of its own.
        /// </summary>
        public void add_PageRemoved(DIFRPagesEvents_PageRemovedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRPagesEvents_SinkHelper tempSinkHelper = new DIFRPagesEvents_SinkHelper();
                int tempCookie = 0;
                // Any failure here keeps the sink out of the list.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_PageRemovedDelegate = A_1;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Disconnects the first sink whose page-removal handler equals A_1.
        /// </summary>
        public void remove_PageRemoved(DIFRPagesEvents_PageRemovedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // A pre-removal count of 1 triggers the full teardown below.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRPagesEvents_SinkHelper tempSinkHelper = ((DIFRPagesEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((tempSinkHelper.m_PageRemovedDelegate != null) 
                                    && ((tempSinkHelper.m_PageRemovedDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_PageRemovedDelegate) == true))))
                        {
                            // Index removal is safe because the loop ends right after it.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Last sink disconnected, so the connection point is released.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a page-added handler through a new sink of its own.
        /// </summary>
        public void add_PageAdded(DIFRPagesEvents_PageAddedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRPagesEvents_SinkHelper tempSinkHelper = new DIFRPagesEvents_SinkHelper();
                int tempCookie = 0;
                // Connects the sink first, then stores its cookie and handler.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_PageAddedDelegate = A_1;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Disconnects the first sink whose page-added handler equals A_1.
        /// </summary>
        public void remove_PageAdded(DIFRPagesEvents_PageAddedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRPagesEvents_SinkHelper tempSinkHelper = ((DIFRPagesEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Skips sinks created for page removal or renumbering.
                        if (((tempSinkHelper.m_PageAddedDelegate != null) 
                                    && ((tempSinkHelper.m_PageAddedDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_PageAddedDelegate) == true))))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Other sinks remain, possibly for the other pages events.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Adds a renumbering handler through a new sink of its own.
        /// </summary>
        public void add_PagesRenumbered(DIFRPagesEvents_PagesRenumberedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIFRPagesEvents_SinkHelper tempSinkHelper = new DIFRPagesEvents_SinkHelper();
                int tempCookie = 0;
                // The returned cookie identifies this sink alone.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_PagesRenumberedDelegate = A_1;
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Disconnects the first sink whose renumbering handler equals A_1.
        /// </summary>
        public void remove_PagesRenumbered(DIFRPagesEvents_PagesRenumberedEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIFRPagesEvents_SinkHelper tempSinkHelper = ((DIFRPagesEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Matching uses delegate equality in both directions.
                        if (((tempSinkHelper.m_PagesRenumberedDelegate != null) 
                                    && ((tempSinkHelper.m_PagesRenumberedDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_PagesRenumberedDelegate) == true))))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // Final sink removed, so the connection point is released.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            // Cleared so the next add rebuilds it through Init.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws if the object lacks the container interface. Nothing is connected yet.
        /// </summary>
        public DIFRPagesEvents_EventProvider(object A_1)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(A_1));
        }
        
        /// <summary>
        /// Same reflective Finalize call followed by SuppressFinalize as in the other providers.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Exporter Events Sink Helper.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class DIExporterEvents_SinkHelper : DIExporterEvents
    {
        
        /// <summary>
        /// The single handler kind for exporter sinks.
        /// </summary>
        public DIExporterEvents_ReportPercentageEventHandler m_ReportPercentageDelegate;
        
        /// <summary>
        /// Cookie that remove_ReportPercentage passes to Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Unlike the other sinks, the flag is passed to the delegate by ref. The delegate sees the
        /// caller's value and may leave it unchanged, and the final value returns to the source.
        /// </summary>
        public void ReportPercentage(int A_1, ref bool A_2)
        {
            if ((m_ReportPercentageDelegate != null))
            {
                m_ReportPercentageDelegate(A_1, ref A_2);
                return;
            }
        }
        
        /// <summary>
        /// A new sink stays inert until the provider assigns its handler.
        /// </summary>
        internal DIExporterEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ReportPercentageDelegate = null;
        }
    }
    
    /// <summary>
    /// Exporter Events Provider.
    /// </summary>
    internal sealed partial class DIExporterEvents_EventProvider : DIExporterEvents_Event, IDisposable
    {
        
        /// <summary>
        /// The exporter object as a connection-point container.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink per added percentage handler.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null until the first add, and again after the last remove.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Lazy setup for the exporter event interface, run only under the lock.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Its own 16-byte interface id, distinct from the other three providers'.
            System.Guid tempConnectionPointGuid = new System.Guid(new byte[] {
                        65,
                        16,
                        0,
                        144,
                        0,
                        0,
                        86,
                        16,
                        151,
                        110,
                        0,
                        128,
                        72,
                        213,
                        58,
                        227});
            // A failure here throws before either field is set.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tempConnectionPointGuid, out tempConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each call connects a new sink, so the same handler added twice is called twice per
        /// event.
        /// </summary>
        public void add_ReportPercentage(DIExporterEvents_ReportPercentageEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                DIExporterEvents_SinkHelper tempSinkHelper = new DIExporterEvents_SinkHelper();
                int tempCookie = 0;
                // The sink is registered before its handler is stored, so an early event is
                // ignored.
                this.m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);
                tempSinkHelper.m_dwCookie = tempCookie;
                tempSinkHelper.m_ReportPercentageDelegate = A_1;
                // Only connected sinks reach the list.
                this.m_aEventSinkHelpers.Add(tempSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Disconnects the first sink with an equal handler. An unknown or null handler leaves
        /// everything as it was.
        /// </summary>
        public void remove_ReportPercentage(DIExporterEvents_ReportPercentageEventHandler A_1)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if ((this.m_aEventSinkHelpers != null))
                {
                    // Count before removal. A value of 1 leads to full teardown.
                    int tempSinkCount = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; (i < tempSinkCount); i = (i + 1))
                    {
                        DIExporterEvents_SinkHelper tempSinkHelper = ((DIExporterEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Every exporter sink has this field set, so in practice only the equality
                        // tests decide a match.
                        if (((tempSinkHelper.m_ReportPercentageDelegate != null) 
                                    && ((tempSinkHelper.m_ReportPercentageDelegate.Equals(A_1) == true) 
                                    && (A_1.Equals(tempSinkHelper.m_ReportPercentageDelegate) == true))))
                        {
                            // Removed from the list before Unadvise runs.
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                            // Connection kept for the other sinks.
                            if ((tempSinkCount > 1))
                            {
                                break;
                            }
                            else
                            {
                                // No sinks remain, so the connection point is released.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                            }
                            // The list goes together with the connection point, ready for Init on
                            // the next add.
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws if the object does not expose the container interface. Connection is
        /// deferred to the first add.
        /// </summary>
        public DIExporterEvents_EventProvider(object A_1)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(A_1));
        }
        
        /// <summary>
        /// Invokes Finalize on the instance through reflection, then suppresses later finalization
        /// by the garbage collector.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
