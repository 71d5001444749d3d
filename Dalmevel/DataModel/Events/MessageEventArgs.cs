using System;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.DataModel.Events
{
    public class MessageEventArgs : EventArgs
    {
        public LogMessage Message
        {
            get;
            private set;
        }

        /// <summary>
        /// Constructor for the MessageEventArgs class.
        /// </summary>
        /// <param name="type">The message type</param>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="formatParams">Any paramaters to populate the format with.</param>
        public MessageEventArgs(LogMessageType type, string messageFormat, params object[] formatParams)
        {
            // OwnerType starts as None here; the overloads below replace it after this constructor
            // has run.
            this.Message = new LogMessage();
            this.Message.Type = type;
            this.Message.OwnerType = LogMessageOwnerType.None;
            this.Message.Message = messageFormat;

            // Formatting happens only when arguments are given, so a bare message containing
            // braces, such as "{x}", passes through unchanged. With arguments, an invalid format
            // throws FormatException.
            if (formatParams != null
                && formatParams.Length > 0)
            {
                this.Message.Message = string.Format(messageFormat, formatParams);
            }
        }

        /// <summary>
        /// Constructor for the MessageEventArgs class.
        /// </summary>
        /// <param name="type">The message type</param>
        /// <param name="ownerType">The message owner type.</param>
        /// <param name="documentName">The document name.</param>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="formatParams">Any paramaters to populate the format with.</param>
        public MessageEventArgs(LogMessageType type, LogMessageOwnerType ownerType, string documentName, string messageFormat, params object[] formatParams)
            : this(type, messageFormat, formatParams)
        {
            // This runs after the chained constructor, so these values replace its None owner and
            // add the document name.
            this.Message.DocumentName = documentName;
            this.Message.OwnerType = ownerType;
        }

        /// <summary>
        /// Constructor for the MessageEventArgs class.
        /// </summary>
        /// <param name="type">The message type</param>
        /// <param name="ownerType">The message owner type.</param>
        /// <param name="batchName">The batch name.</param>
        /// <param name="documentName">The document name.</param>
        /// <param name="messageFormat">The message format.</param>
        /// <param name="formatParams">Any paramaters to populate the format with.</param>
        public MessageEventArgs(LogMessageType type, LogMessageOwnerType ownerType, string batchName, string documentName, string messageFormat, params object[] formatParams)
            : this(type, ownerType, documentName, messageFormat, formatParams)
        {
            // This chains through both other constructors in turn, and the batch name is set last.
            this.Message.BatchName = batchName;
        }
    }
}
