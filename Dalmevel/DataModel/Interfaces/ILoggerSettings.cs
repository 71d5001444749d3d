/*
 * Holds the logger's level and mode as settable properties.
 */
using Dalmevel.DataModel.Enums;

namespace Dalmevel.DataModel.Interfaces
{
    public interface ILoggerSettings
    {
        LogLevels LogLevel { get; set; }
        LogModes LogMode { get; set; }
    }
}
