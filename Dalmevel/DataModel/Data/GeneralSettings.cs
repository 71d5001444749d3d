using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// The general settings read and written through an IGeneralSettingsAccessor.
    /// </summary>
    public class GeneralSettings : ILoggerSettings
    {
        public LogLevels LogLevel { get; set; }
        public LogModes LogMode { get; set; }
    }
}
