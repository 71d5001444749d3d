using System;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    /// <summary>
    /// A free-text line for the send log about one document.
    /// </summary>
    public class GenericMessageEventArgs : MessageEventArgs
    {
        public GenericMessageEventArgs(Guid batchId, string documentName, LogMessageType type, string message) : base(type, message)
        {
            BatchId = batchId;
            _documentName = documentName ?? string.Empty;
            _ownerType = batchId == Guid.Empty ? LogMessageOwnerType.Document : LogMessageOwnerType.DocumentInBatch;
        }

        public Guid BatchId { get; }
    }
}
