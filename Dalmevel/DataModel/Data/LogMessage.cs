using System;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// Represents a data messaging log entry
    /// </summary>
    public class LogMessage
    {
        #region Public Properties

        /// <summary>
        /// Contains the date and time of a transaction/event
        /// </summary>
        public DateTime DateTime { get; set; }
        /// <summary>
        /// Contains the name of the batch
        /// </summary>
        public string BatchName { get; set; }
        /// <summary>
        /// Contains the name of the document
        /// </summary>
        public string DocumentName { get; set; }
        /// <summary>
        /// Contains a textual description of the message
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Contains the Dalmevel message type
        /// </summary>
        public LogMessageType Type { get; set; }
        /// <summary>
        /// Contains the type of TCP/IP connected service providing the log message
        /// </summary>
        public LogMessageOwnerType OwnerType { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessage"/> class
        /// </summary>
        public LogMessage()
        {
            // Stamped with local time when created. Callers may overwrite it.
            this.DateTime = DateTime.Now;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the textual representation of the log message
        /// </summary>
        /// <returns>A <see cref="System.String"/> containing the textual representation of the log message.</returns>
        public override string ToString()
        {            
            var message = string.Empty;
            // Message must not be null when DocumentName is set, because ToLowerInvariant is
            // called on it. For example, "Invoice.pdf" and "Saved" give "Invoice.pdf: Saved".
            // "invoice.pdf saved" stays unchanged because the prefix match ignores case.
            if (!string.IsNullOrEmpty(DocumentName) && !Message.ToLowerInvariant().StartsWith(DocumentName.ToLowerInvariant()))
            {
                message = string.Format("{0}: {1}", DocumentName, Message);
            }
            else
            {
                // With no document name this returns Message as is, null included.
                message = Message;
            }
            
            return message;
        }

        #endregion
    }
}
