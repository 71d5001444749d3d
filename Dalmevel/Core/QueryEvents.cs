/*
 * Declares handler signatures for synchronisation timeouts, batch abort, load failure, sending and
 * archiving, template errors and archive availability. Each handler takes a sender and a dedicated
 * argument object.
 */
using Dalmevel.Entities;
using Dalmevel.Utilities;
using System.Runtime.InteropServices;
using Dalmevel.DataModel.Enums;
#region Archive

namespace Dalmevel.Core
{
    /// <summary>
    /// These handlers take their argument types from Dalmevel.Entities.
    /// </summary>
    [ComVisible(false)]
    public delegate void SynchTimeoutEventHandler( object sender, SynchTimeoutEventArgs args );

    /// <summary>
    /// Only the timeout handler above carries ComVisible(false). This one and the ones below follow
    /// the assembly's default COM visibility.
    /// </summary>
    public delegate void AbortBatchQueryEventHandler( object sender, AbortBatchQueryEventArgs args );

    public delegate void BatchLoadFailEventHandler( object sender, BatchLoadFailEventArgs args );

    public delegate void BatchSentEventHandler( object sender, BatchSentEventArgs args );

    public delegate void BatchArchivedEventHandler( object sender, BatchArchivedEventArgs args );

    public delegate void DocumentArchivedEventHandler( object sender, DocumentArchivedEventArgs args );

    public delegate void ApplyTemplateErrorEventHandler( object sender, ApplyTemplateErrorEventArgs args );

    public delegate void ArchiveNotAvailableEventHandler( object sender, ArchiveNotAvailableEventArgs args );
}
#endregion
