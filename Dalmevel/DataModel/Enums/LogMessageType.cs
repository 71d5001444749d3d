namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the type of log message.
    /// </summary>
    public enum LogMessageType
    {
        /// <summary>
        /// Success is 0, so a default value reads as success.
        /// </summary>
        Success = 0,
        Information,
        Warning,
        Error,
        Separator,
        Info = Information, Progress = Information, ERROR = Error, warning = Warning, System = Separator
    }
}
