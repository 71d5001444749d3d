/*
 * Carries an error message for a query about aborting a batch. A handler stores its answer in the
 * writable Result property.
 */
using System.Windows.Forms;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class AbortBatchQueryEventArgs : MessageEventArgs
    {
        #region Fields
        /// <summary>
        /// Starts as Cancel, so Cancel is the answer left in place when no handler sets Result.
        /// </summary>
        private DialogResult _result = DialogResult.Cancel;
        #endregion

        #region Properties
        public DialogResult Result
        {
            get
            {
                return _result;
            }

            set
            {
                _result = value;
            }
        }
        #endregion

        #region Constructors
        public AbortBatchQueryEventArgs(string message) : base(LogMessageType.Error, message) { }
        #endregion
    }
}
