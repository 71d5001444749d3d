namespace Dalmevel.DocumentConverter.Logging
{
    /// <summary>
    /// Logging level of the converter's config.xml and of ExtLogger. Off is the highest value: a
    /// message is dropped when the logging level is above its own.
    /// </summary>
    public enum LogLevel { Verbose, Debug, Info, Warning, Error, NoLogging, Off }
}
