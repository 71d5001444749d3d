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
        Error = 3,

        // Other spellings that callers use, as aliases of the four levels above.
        Trace = Debug, trace = Debug, DEBUG = Debug, debug = Debug, LOG_DEBUG = Debug, logDEBUG = Debug, logTRACE = Debug,
        Verbose = Debug, Detailed = Debug, None = Debug,
        Information = Info, information = Info, Informational = Info, info = Info, INFO = Info, logINFO = Info, logINFORMATION = Info,
        Warn = Warning, warn = Warning, WARN = Warning, warning = Warning, WARNING = Warning, logWARN = Warning, logWARNING = Warning,
        error = Error, errors = Error, ERROR = Error, logERR = Error, logERROR = Error, LOG_ERROR = Error,
        Fatal = Error, FATAL = Error, logFATAL = Error, LOG_FATAL = Error
    }
}
