using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the log mode.
    /// </summary>
    [ComVisible(false)]
    public enum LogModes
    {
        /// <summary>
        /// None is 3, not 0, so a default LogModes value means file and event log.
        /// </summary>
        FileAndEventLog = 0,
        FileOnly = 1,
        EventLogOnly = 2,
        None = 3,

        // Other spellings that callers use.
        EventLogAndFile = FileAndEventLog,
        NoLogging = None
    }
}
