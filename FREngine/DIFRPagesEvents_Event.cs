/*
 * Presents the DIFRPagesEvents source interface as PageRemoved, PageAdded and PagesRenumbered
 * events, with the provider implementing each explicitly by passing the handler to its add_ or
 * remove_ method.
 */
using System.Runtime.InteropServices;
namespace FREngine {
    [ComEventInterface(typeof(DIFRPagesEvents), typeof(DIFRPagesEvents_EventProvider)), ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface DIFRPagesEvents_Event {
        event DIFRPagesEvents_PageRemovedEventHandler PageRemoved;
        event DIFRPagesEvents_PageAddedEventHandler PageAdded;
        event DIFRPagesEvents_PagesRenumberedEventHandler PagesRenumbered;
    }

    /// <summary>
    /// The provider's add_/remove_ methods serve as the accessors of the interface events.
    /// </summary>
    internal sealed partial class DIFRPagesEvents_EventProvider {
        /// <summary>
        /// Neither accessor stores the handler itself; add_PageRemoved and remove_PageRemoved
        /// decide what happens to it.
        /// </summary>
        event DIFRPagesEvents_PageRemovedEventHandler DIFRPagesEvents_Event.PageRemoved { add { add_PageRemoved(value); } remove { remove_PageRemoved(value); } }
        event DIFRPagesEvents_PageAddedEventHandler DIFRPagesEvents_Event.PageAdded { add { add_PageAdded(value); } remove { remove_PageAdded(value); } }
        event DIFRPagesEvents_PagesRenumberedEventHandler DIFRPagesEvents_Event.PagesRenumbered { add { add_PagesRenumbered(value); } remove { remove_PagesRenumbered(value); } }
    }
}
