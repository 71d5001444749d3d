/*
 * Error log message for a document that failed to load, optionally with a question for the user. A
 * handler writes its answer into Result, and HideYesNo is stored for the handler to read.
 */
using System;
using System.Windows.Forms;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class DocumentLoadFailEventArgs : MessageEventArgs
    {
        #region Fields
        private DialogResult _result;
        private bool _hideYesNo;
        private string _question;
        #endregion

        #region Properties
        public DialogResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public bool HideYesNo
        {
            get { return _hideYesNo; }
        }

        public string Question
        {
            get { return _question; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Every constructor starts Result at No, which stays the answer when no handler sets it.
        /// </summary>
        public DocumentLoadFailEventArgs(string message, string question, bool hideYesNo) :
            base(LogMessageType.Error, message)
        {
            _result = DialogResult.No;
            _hideYesNo = hideYesNo;
            _question = question;
        }

        public DocumentLoadFailEventArgs(string message, string question) :
            base(LogMessageType.Error, message)
        {
            _result = DialogResult.No;
            _hideYesNo = false;
            _question = question;
        }

        /// <summary>
        /// Without a question, Question is an empty string rather than null, and HideYesNo is
        /// false, as in the two-argument constructor.
        /// </summary>
        public DocumentLoadFailEventArgs(string message) :
            base(LogMessageType.Error, message)
        {
            _result = DialogResult.No;
            _hideYesNo = false;
            _question = String.Empty;
        }
        #endregion
    }
}
