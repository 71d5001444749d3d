/*
 * Event data asking for a message box with a given icon, buttons and owner control, with the
 * pressed button reported back in Result. It is also a log message: the icon decides both the box
 * type and the log type, replacing the Information passed to the base.
 */
using System.Windows.Forms;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class ShowMessageEventArgs : MessageEventArgs
    {
        #region Fields
        private MessageBoxIcon _icon;
        private MessageBoxButtons _buttons;
        private Control _owner;
        private DialogResult _result;
        private MessageBoxType _messageType;
        #endregion

        #region Properties
        public MessageBoxIcon Icon
        {
            get { return _icon; }
        }

        public MessageBoxButtons Buttons
        {
            get { return _buttons; }
        }

        public Control Owner
        {
            get { return _owner; }
        }

        public DialogResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public MessageBoxType MessageType
        {
            get { return _messageType; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The icon must be stored before SetMessageTypeFromIcon runs, because that method reads
        /// _icon; the two shorter icon constructors keep the same order.
        /// </summary>
        public ShowMessageEventArgs(string message, MessageBoxIcon icon, MessageBoxButtons buttons, Control owner) : 
            base(LogMessageType.Information, message)
        {
            _icon = icon;
            SetMessageTypeFromIcon();
            _buttons = buttons;
            _owner = owner;
            // None means no answer yet; a handler sets the pressed button here.
            _result = DialogResult.None;
        }

        public ShowMessageEventArgs(string message, MessageBoxIcon icon, MessageBoxButtons buttons) :
            base(LogMessageType.Information, message)
        {
            _icon = icon;
            SetMessageTypeFromIcon();
            _buttons = buttons;
            _owner = null;
            _result = DialogResult.None;
        }

        public ShowMessageEventArgs(string message, MessageBoxIcon icon) :
            base(LogMessageType.Information, message)
        {
            _icon = icon;
            SetMessageTypeFromIcon();
            _buttons = MessageBoxButtons.OK;
            _owner = null;
            _result = DialogResult.None;
        }

        /// <summary>
        /// Without an icon, the box type is set directly to Info and the log type stays
        /// Information, the same result the mapping gives for None.
        /// </summary>
        public ShowMessageEventArgs(string message) :
            base(LogMessageType.Information, message)
        {
            _icon = MessageBoxIcon.None;
            _messageType = MessageBoxType.Info;
            _buttons = MessageBoxButtons.OK;
            _owner = null;
            _result = DialogResult.None;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Maps the icon: Error gives an Error box and Error log; Warning gives Warning and
        /// Warning; Question gives a Question box but Information log; anything else, including
        /// None and Information, gives Info and Information. MessageBoxIcon aliases share values,
        /// so Hand and Stop take the Error case and Exclamation the Warning case.
        /// </summary>
        private void SetMessageTypeFromIcon()
        {
            switch (_icon)
            {
                case MessageBoxIcon.Error:
                    _messageType = MessageBoxType.Error;
                    _type = LogMessageType.Error;
                    break;
                case MessageBoxIcon.Warning:
                    _messageType = MessageBoxType.Warning;
                    _type = LogMessageType.Warning;
                    break;
                case MessageBoxIcon.Question:
                    _messageType = MessageBoxType.Question;
                    _type = LogMessageType.Information;
                    break;
                default:
                    _messageType = MessageBoxType.Info;
                    _type = LogMessageType.Information;
                    break;
            }
        }
        #endregion
    }
}
