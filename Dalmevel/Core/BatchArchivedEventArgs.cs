/*
 * Log message summing up an archive run for a batch, holding the counts of documents archived and
 * documents that failed. Each constructor sets the owner to Batch. Two constructors take the log
 * type from the caller, and the third derives it from the counts. ToString picks its text from the
 * counts alone and ignores Message.
 */
using System;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class BatchArchivedEventArgs : MessageEventArgs
    {
        #region Fields
        private int _successful;
        private int _failed;
        #endregion

        #region Properties
        public int Successful
        {
            get { return _successful; }
        }

        public int Failed
        {
            get { return _failed; }
        }
        #endregion

        #region Constructors
        public BatchArchivedEventArgs(string batchName, int successful, int failed, 
            LogMessageType type, string message) : base(type, message)
        {
            _successful = successful;
            _failed = failed;
            _ownerType = LogMessageOwnerType.Batch;
            _batchName = batchName;
        }

        public BatchArchivedEventArgs(string batchName, int successful, int failed, 
            LogMessageType type) : base(type)
        {
            _successful = successful;
            _failed = failed;
            _ownerType = LogMessageOwnerType.Batch;
            _batchName = batchName;
        }

        /// <summary>
        /// Derives the type from the counts: 3 successful and 0 failed gives Success; any failure,
        /// e.g. 2 and 1, gives Error; 0 and 0 matches neither branch and keeps Information from the
        /// parameterless base constructor.
        /// </summary>
        public BatchArchivedEventArgs(string batchName, int successful, int failed)
        {
            _successful = successful;
            _failed = failed;
            _ownerType = LogMessageOwnerType.Batch;
            _batchName = batchName;

            if (successful > 0 && failed == 0)
            {
                _type = LogMessageType.Success;
            }
            else if (failed > 0)
            {
                _type = LogMessageType.Error;
            }
        }
        #endregion Constructors

        #region Public methods
        /// <summary>
        /// Returns the success text when something succeeded and nothing failed, and the failed
        /// text whenever nothing succeeded, including 0 and 0. Otherwise it formats the mixed text
        /// with failed as {0} and successful as {1}, so 2 successful and 1 failed gives {0}=1,
        /// {1}=2.
        /// </summary>
        public override string ToString()
        {
            if (_successful > 0 && _failed == 0)
            {
                return Translator.GetTranslatedString("msgforsendlog.batcharchivesuccessful");
            }
            else if (_successful == 0)
            {
                return Translator.GetTranslatedString("msgforsendlog.batcharchivefailed");
            }
            else
            {
                return String.Format(Translator.GetTranslatedString("msgforsendlog.batcharchivecomplete"),
                    _failed, _successful);
            }
        }
        #endregion
    }
}
