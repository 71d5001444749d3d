using System;

namespace Dalmevel.Entities
{
    /// <summary>
    /// Raised when a synchronisation with the archive did not finish in time.
    /// </summary>
    public class SynchTimeoutEventArgs : EventArgs
    {
    }
}
