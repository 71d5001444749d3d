/*
 * Collects per-document send records for one named batch and keeps batch-wide counters beside
 * them. Callers add DocumentSendData items one at a time, then read lists of temp file names,
 * document info and results. Each list is rebuilt from the records in their add order, so index i
 * in every list refers to the same document. The counters and the success flag are set either
 * through their properties or in bulk by SetResultFields from a positional result list.
 */
using System.Collections.Generic;

namespace Dalmevel.Core {

    /// <summary>
    /// Holds information for a batch of documents, and the results of sending
    /// those documents.
    /// </summary>
    public class BatchSendData
    {
        private string _batchName;
        private List<DocumentSendData> _docSendData;
        private int _successfulRecipients;
        private int _unsuccessfulRecipients;
        private int _successfulArchives;
        private int _attemptedArchives;
        private bool _success;

        public string BatchName
        {
            get
            {
                return _batchName;
            }
        }

        public List<DocumentSendData> DocSendData
        {
            get
            {
                return _docSendData;
            }
        }

        public int SuccessfulRecipients
        {
            get { return _successfulRecipients;}
            set { _successfulRecipients = value; }
        }

        public int UnsuccessfulRecipients
        {
            get { return _unsuccessfulRecipients;}
            set { _unsuccessfulRecipients = value; }
        }

        public int SuccessfulArchives
        {
            get { return _successfulArchives; }
            set { _successfulArchives = value; }
        }

        public int AttemptedArchives
        {
            get { return _attemptedArchives; }
            set { _attemptedArchives = value; }
        }

        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public List<string> TempFiles
        {
            get
            {
                // A fresh list is built on every read, so changing it does not touch the stored
                // records.
                List<string> tempFileNames = new List<string>();

                foreach (DocumentSendData docSendData in _docSendData)
                {
                    tempFileNames.Add(docSendData.TempFileName);
                }

                return tempFileNames;
            }
        }

        public List<DocumentInfo> DocInfoList
        {
            get
            {
                List<DocumentInfo> docInfoList = new List<DocumentInfo>();

                foreach (DocumentSendData docSendData in _docSendData)
                {
                    docInfoList.Add(docSendData.DocInfo);
                }

                return docInfoList;
            }
        }

        public List<SendResult> DocumentSendResults
        {
            get
            {
                List<SendResult> docSendResults = new List<SendResult>();

                foreach (DocumentSendData docSendData in _docSendData)
                {
                    docSendResults.Add(docSendData.Result);
                }

                return docSendResults;
            }

            set
            {
                // Results are written back by position: a shorter list leaves the later records
                // unchanged, while a longer one throws once i passes the record count.
                for (int i = 0; i < value.Count; i++)
                {
                    _docSendData[i].Result = value[i];
                }
            }
        }

        public BatchSendData(string batchName)
        {
            _batchName = batchName;
            // The archive counters are not set here and keep the int default of zero.
            _successfulRecipients = 0;
            _unsuccessfulRecipients = 0;
            _success = false;

            _docSendData = new List<DocumentSendData>();
        }

        public void AddDocumentResult(DocumentSendData docSendData)
        {
            _docSendData.Add(docSendData);
        }

        /// <summary>
        /// Reads a positional list: entry 1 as successful recipients, entry 2 as unsuccessful
        /// recipients and entry 5 as success, while entries 0, 3 and 4 are only cast and set no
        /// field. Each entry has its own try, so a failure resets just that field to its default
        /// and the rest still load.
        /// </summary>
        public void SetResultFields(List<object> result)
        {
            try
            {
                // we need to cast the following to nothing, since we don't use it and we get a compiler warning
                _ = (List<DocumentInfo>)result[0];
            }
            catch (System.Exception ex)
            {
                new List<DocumentInfo>();
            }

            try
            {
                // Unboxing needs an exact int, so a boxed long of 3 throws InvalidCastException
                // and leaves 0, as does a null or too-short list.
                _successfulRecipients = (int)result[1];
            }
            catch (System.Exception ex)
            {
                _successfulRecipients = 0;
            }

            try
            {
                _unsuccessfulRecipients = (int)result[2];
            }
            catch (System.Exception ex)
            {
                _unsuccessfulRecipients = 0;
            }

            try
            {
                // we need to cast the following to nothing, since we don't use it and we get a compiler warning
                _ = (List<string>)result[3];
            }
            catch (System.Exception ex)
            {
                new List<string>();
            }

            try
            {
                // we need to cast the following to nothing, since we don't use it and we get a compiler warning
                _ = (List<SendResult>)result[4];
            }
            catch (System.Exception ex)
            {
                new List<SendResult>();
            }

            try
            {
                // For example, [docs, 4, 1, files, results, true] gives 4, 1 and true, while a
                // list of five items makes this index throw and leaves success false.
                _success = (bool)result[5];
            }
            catch (System.Exception ex)
            {
                _success = false;
            }
        }
    }
}
