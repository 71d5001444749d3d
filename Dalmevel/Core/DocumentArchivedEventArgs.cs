/*
 * Log message reporting whether one document was archived and where. Success is either passed in
 * directly or derived from the log type, where only LogMessageType.Success counts as success. The
 * constructors differ in owner type: the first two keep Unknown, the third sets Document, and the
 * fourth chooses from the batch name. ToString ignores Message and builds its text from the
 * document name, the archive path and the success flag.
 */
using System;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class DocumentArchivedEventArgs : MessageEventArgs
    {
        #region Fields
        private bool _success;
        private string _archivePath;
        #endregion

        #region Properties
        public bool Success
        {
            get { return _success; }
        }

        public string ArchivePath
        {
            get { return _archivePath; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The log type follows the flag: true gives Success, false gives Error.
        /// </summary>
        public DocumentArchivedEventArgs(string documentName, string archivePath, bool success)
            : base(success ? LogMessageType.Success : LogMessageType.Error)
        {
            _documentName = documentName;
            _archivePath = archivePath;
            _success = success;
        }

        public DocumentArchivedEventArgs(string documentName, string archivePath, LogMessageType type)
            : base(type)
        {
            _documentName = documentName;
            _archivePath = archivePath;
            _success = type == LogMessageType.Success ? true : false;
        }

        public DocumentArchivedEventArgs(string documentName, string archivePath, LogMessageType type,
            string message) : base(type, message)
        {
            _ownerType = LogMessageOwnerType.Document;
            _documentName = documentName;
            _archivePath = archivePath;
            _success = type == LogMessageType.Success ? true : false;
        }

        /// <summary>
        /// An empty batch name marks the owner as a standalone Document; any other name marks it as
        /// a BatchDocument.
        /// </summary>
        public DocumentArchivedEventArgs(string batchName, string documentName, string archivePath,
            LogMessageType type, string message) : base(type, message)
        {
            if (batchName == String.Empty)
            {
                _ownerType = LogMessageOwnerType.Document;
            }
            else
            {
                _ownerType = LogMessageOwnerType.BatchDocument;
            }
            _batchName = batchName;
            _documentName = documentName;
            _archivePath = archivePath;
            _success = type == LogMessageType.Success ? true : false;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Chooses among four texts: success or failure, each with or without the archive path. An
        /// empty path selects the variant formatted with the document name alone; otherwise the
        /// name is {0} and the path is {1}.
        /// </summary>
        public override string ToString()
        {
            if (_success)
            {
                if (_archivePath == String.Empty)
                {
                    return String.Format(Translator.GetTranslatedString("msgforsendlog.successfularchivedocumentnopath"),
                        _documentName);
                }
                else
                {
                    return String.Format(Translator.GetTranslatedString("msgforsendlog.successfularhivedocument"),
                        _documentName, _archivePath);
                }
            }
            else
            {
                if (_archivePath == String.Empty)
                {
                    return String.Format(Translator.GetTranslatedString("msgforsendlog.unsuccessfularchivedocumentnopath"),
                        _documentName);
                }
                else
                {
                    return String.Format(Translator.GetTranslatedString("msgforsendlog.unsuccessfularhivedocument"),
                        _documentName, _archivePath);
                }
            }
        }
        #endregion
    }
}
