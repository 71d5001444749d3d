/*
 * Abstract base for log messages raised as events, holding the text, the log type, the owner type
 * and the batch and document names. The fields are protected so that derived constructors can fill
 * them in after a base constructor has set the defaults: owner Unknown and empty names.
 */
using System;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public abstract class MessageEventArgs : EventArgs
    {
        #region Fields
        protected string _message;
        protected LogMessageType _type;
        protected LogMessageOwnerType _ownerType;
        protected string _batchName;
        protected string _documentName;
        #endregion

        #region Properties
        public string Message
        {
            get { return _message; }
        }

        public LogMessageType Type
        {
            get { return _type; }
        }

        public LogMessageOwnerType OwnerType
        {
            get { return _ownerType; }
        }

        public string BatchName
        {
            get { return _batchName; }
        }

        public string DocumentName
        {
            get { return _documentName; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Every constructor sets the names to empty strings rather than null and the owner to
        /// Unknown. The parameterless one also sets Information and an empty message, which derived
        /// classes may overwrite.
        /// </summary>
        public MessageEventArgs(LogMessageType type, string message)
        {
            _type = type;
            _message = message;
            _ownerType = LogMessageOwnerType.Unknown;
            _batchName = String.Empty;
            _documentName = String.Empty;
        }

        public MessageEventArgs(LogMessageType type)
        {
            _type = type;
            _message = String.Empty;
            _ownerType = LogMessageOwnerType.Unknown;
            _batchName = String.Empty;
            _documentName = String.Empty;
        }

        public MessageEventArgs()
        {
            _type = LogMessageType.Information;
            _message = String.Empty;
            _ownerType = LogMessageOwnerType.Unknown;
            _batchName = String.Empty;
            _documentName = String.Empty;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns the raw message; several derived classes override this to build translated text
        /// and ignore Message.
        /// </summary>
        public override string ToString()
        {
            return _message;
        }
        #endregion
    }
}
