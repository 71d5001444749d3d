/*
 * Error log message for a failed fax send, tied to a batch and a document name; the owner type
 * stays Unknown.
 */
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class FaxSendFailedEventArgs : MessageEventArgs
    {

        public FaxSendFailedEventArgs(string batchName, string documentName, string message) : base(LogMessageType.Error, message)
        {
            _batchName = batchName;
            _documentName = documentName;
        }
    }
}
