/*
 * Raises StartWritingLogs, then shows the run's start time, end time and time taken.
 */
using System;

namespace Dalmevel.DataModel.Interfaces
{
    public interface ILoggingTestView
    {
        void SetStartTime(DateTime startTime);
        void SetEndTime(DateTime endTime);
        void SetTimeTaken(TimeSpan timeTaken);

        event EventHandler StartWritingLogs;
    }
}
