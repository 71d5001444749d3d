/*
 * Event data carrying the new log level. The constructor sets the level, and the private setter
 * means only this class can change it afterwards.
 */
using System;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Events
{
    [ComVisible(false)]
    public class LogLevelChangedEventArgs
        : EventArgs
    {
        public Enums.LogLevels LogLevel
        {
            get;
            private set;
        }
        
        public LogLevelChangedEventArgs(Enums.LogLevels newLogLevel)
        {
            this.LogLevel = newLogLevel;
        }        
    }
}
