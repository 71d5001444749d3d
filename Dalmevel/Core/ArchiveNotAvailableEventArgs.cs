/*
 * Error event for an archive location that cannot be reached. It carries the parent control, the
 * location, a batch flag and the error text, plus a writable Result that holds the handler's
 * answer.
 */
using System.Windows.Forms;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class ArchiveNotAvailableEventArgs : MessageEventArgs
    {
        #region Fields
        private DialogResult _result;
        private string _archiveLocation;
        private bool _isBatch;
        private string _errorMessage;
        private Control _parent;
        #endregion

        #region Properties
        public DialogResult Result
        {
            get { return _result; }
            set { _result = value; }
        }

        public string ArchiveLocation
        {
            get { return _archiveLocation; }
        }

        public bool IsBatch
        {
            get { return _isBatch; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public Control Parent
        {
            get { return _parent; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Calls the base with the type only, so Message and the inherited ToString are empty; the
        /// error text is kept in ErrorMessage instead.
        /// </summary>
        public ArchiveNotAvailableEventArgs(Control parent, string archiveLocation, 
            bool isBatch, string errorMessage) : base(LogMessageType.Error)
        {
            // Defaults to No, which stays the answer when no handler changes it.
            _result = DialogResult.No;
            _parent = parent;
            _archiveLocation = archiveLocation;
            _isBatch = isBatch;
            _errorMessage = errorMessage;
        }
        #endregion
    }
}
