/*
 * Error log message for a batch that failed to load; only its text varies.
 */
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class BatchLoadFailEventArgs : MessageEventArgs
    {
        public BatchLoadFailEventArgs(string message) : base(LogMessageType.Error, message) { }
    }
}
