using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the register of the log.
    /// </summary>
    [ComVisible(false)]
    public enum LogLevels
    {
        /// <summary>
        /// Values rise from Debug at 0 to Error at 3.
        /// </summary>
        Debug = 0,
        Info = 1,
        Warning = 2,
        Error = 3
    }
}
