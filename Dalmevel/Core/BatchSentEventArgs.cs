/*
 * Log message for a sent batch, built from a BatchSendData whose per-document send results are
 * counted into a status text. Every constructor reads the batch name from the data and computes
 * that text once, so ToString returns the stored text and ignores Message. The data must not be
 * null.
 */
using System;
using System.Linq;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class BatchSentEventArgs : MessageEventArgs
    {
        #region Fields
        private string _sentStatus;
        private BatchSendData _batchSendData;
        #endregion

        #region Properties
        public BatchSendData BatchSendData
        {
            get { return _batchSendData; }
        }
        #endregion

        #region Constructors
        public BatchSentEventArgs(BatchSendData batchSendData,
            LogMessageType type, string message) : base(type, message)
        {
            _batchSendData = batchSendData;
            _ownerType = LogMessageOwnerType.Batch;
            _batchName = batchSendData.BatchName;

            _sentStatus = CreateStatusString();
        }

        public BatchSentEventArgs(BatchSendData batchSendData, LogMessageType type) : base(type)
        {
            _batchSendData = batchSendData;
            _ownerType = LogMessageOwnerType.Batch;
            _batchName = batchSendData.BatchName;

            _sentStatus = CreateStatusString();
        }

        public BatchSentEventArgs(BatchSendData batchSendData)
        {
            _batchSendData = batchSendData;
            _ownerType = LogMessageOwnerType.Batch;
            _batchName = batchSendData.BatchName;

            _sentStatus = CreateStatusString();
        }
        #endregion

        #region Public methods
        public override string ToString()
        {
            return _sentStatus;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Sorts each document result into one of three counts: AllResult counts as sent; otherwise
        /// any unsuccessful recipients count as sent with errors; otherwise not sent. Four results
        /// (two complete, one with 3 failed recipients, one with none) give sent 2, with errors 1,
        /// not sent 1.
        /// </summary>
        private string CreateStatusString()
        {
            int noSentCount = 0;
            int sentCount = 0;
            int sentCountWithErrors = 0;

            foreach (SendResult sendResult in _batchSendData.DocumentSendResults)
            {
                if (sendResult.AllResult)
                {
                    sentCount++;
                }
                else
                {
                    if (sendResult.UnsuccessRecipients > 0)
                    {
                        sentCountWithErrors++;
                    }
                    else
                    {
                        noSentCount++;                        
                    }
                }
            }

            // An empty result list gives the not-sent text; the loop above does nothing in that
            // case.
            if (_batchSendData.DocumentSendResults.Count == 0)
            {
                return Translator.GetTranslatedString("msgforsendlog.batchnotsent");
            }
            if (sentCount == _batchSendData.DocumentSendResults.Count)
            {
                return Translator.GetTranslatedString("msgforsendlog.batchsendallsuccessful");
            }
            else
            {
                // The format receives sent-with-errors as {0}, sent as {1} and not-sent as {2}, so
                // the four-result example yields 1, 2, 1.
                return String.Format(Translator.GetTranslatedString("sendresultdialog.messageforbatch"),
                    sentCountWithErrors, sentCount, noSentCount);
            }
        }
        #endregion
    }
}
