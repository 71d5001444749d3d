/*
 * Logs a message at a given level; the mode and level can be changed while running, and the logger
 * is disposable.
 */
using System;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.DataModel.Interfaces
{
    public interface ILogger : IDisposable
    {
        void Log(LogLevels logLevel, string message);
        void ChangeLogMode(LogModes logMode);        
        void ChangeLogLevel(LogLevels logLevel);
    }
}
