/*
 * Log message for one sent document, wrapping its DocumentSendData. ToString gives a one-line
 * summary from the recipient counts. LogMessage builds a multi-line report from the delivery type,
 * calling the email, fax and printer helpers in a fixed order. The document name is copied from
 * DocInfo.Name at construction, so the data must not be null, and the batch name decides whether
 * the owner is Document or BatchDocument.
 */
using System;
using System.Text;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class DocumentSentEventArgs : MessageEventArgs
    {
        #region Fields
        private DocumentSendData _docSendData;
        #endregion

        #region Properties
        public DocumentSendData DocSendData
        {
            get { return _docSendData; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// All three constructors share the owner rule: an empty batch name means a standalone
        /// Document, any other name a BatchDocument. They differ only in whether the type and
        /// Message are given; the last one keeps Information from the base.
        /// </summary>
        public DocumentSentEventArgs(DocumentSendData docSendData,
            string batchName, LogMessageType type, string message) : base(type, message)
        {
            _docSendData = docSendData;
            _documentName = docSendData.DocInfo.Name;
            _batchName = batchName;
            if (batchName == string.Empty)
            {
                _ownerType = LogMessageOwnerType.Document;
            }
            else
            {
                _ownerType = LogMessageOwnerType.BatchDocument;
            }            
        }

        public DocumentSentEventArgs(DocumentSendData docSendData, 
            string batchName, LogMessageType type) : base(type)
        {
            _docSendData = docSendData;
            _documentName = docSendData.DocInfo.Name;
            _batchName = batchName;
            if (batchName == string.Empty)
            {
                _ownerType = LogMessageOwnerType.Document;
            }
            else
            {
                _ownerType = LogMessageOwnerType.BatchDocument;
            }
        }

        public DocumentSentEventArgs(DocumentSendData docSendData, string batchName)
        {
            _docSendData = docSendData;
            _documentName = docSendData.DocInfo.Name;
            _batchName = batchName;
            if (batchName == string.Empty)
            {
                _ownerType = LogMessageOwnerType.Document;
            }
            else
            {
                _ownerType = LogMessageOwnerType.BatchDocument;
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// AllResult is checked first. Otherwise any recipient count above zero gives the failed
        /// text with the name as {0}, unsuccessful as {1} and successful as {2}, so 1 failed and 2
        /// delivered gives name, 1, 2. When both counts are zero, the not-sent text is used.
        /// </summary>
        public override string ToString()
        {
            if (DocSendData.Result.AllResult)
            {
                return String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendallsuccessful"), _documentName);
            }
            else if (DocSendData.Result.UnsuccessRecipients > 0 || DocSendData.Result.SuccessRecipients > 0)
            {
                return String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendfailed"),
                    _documentName, DocSendData.Result.UnsuccessRecipients, DocSendData.Result.SuccessRecipients);
            }
            else
            {
                return String.Format(Translator.GetTranslatedString("msgforsendlog.documentnotsended"), _documentName);
            }
        }
        #endregion

        #region PriteString
        /// <summary>
        /// Returns an empty string when there are no successful emails, which tells emailsMessage
        /// to add no line. The sender is included only when SuccessEmailFrom is non-empty.
        /// </summary>
        private string successEmailsMessage()
        {
            if (DocSendData.Result.SuccessEmails != String.Empty)
            {
                if (DocSendData.Result.SuccessEmailFrom != String.Empty)
                {
                    return String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendemailsuccessful"),
                        DocSendData.Result.SuccessEmails,
                        DocSendData.Result.SuccessEmailFrom);
                }
                else
                {
                    return String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendemailsuccessfulnofrom"),
                        DocSendData.Result.SuccessEmails);
                }
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Works like successEmailsMessage but for the failed addresses, using UnsuccessEmails and
        /// UnsuccessEmailFrom.
        /// </summary>
        private string failedEmailsMessage()
        {
            if (DocSendData.Result.UnsuccessEmails != String.Empty)
            {
                if (DocSendData.Result.UnsuccessEmailFrom != String.Empty)
                {
                    return String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendemailfail"),
                        DocSendData.Result.UnsuccessEmails,
                        DocSendData.Result.UnsuccessEmailFrom);
                }
                else
                {
                    return String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendemailfailnofrom"),
                        DocSendData.Result.UnsuccessEmails);
                }
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Appends the success line before the failure line and skips either one when its helper
        /// returned an empty string, so an email result with no addresses adds nothing.
        /// </summary>
        private void emailsMessage(ref StringBuilder builder)
        {
            string tmpStr = String.Empty;

            tmpStr = successEmailsMessage();
            if (tmpStr != String.Empty)
            {
                builder.AppendLine(tmpStr);
            }

            tmpStr = failedEmailsMessage();
            if (tmpStr != String.Empty)
            {
                builder.AppendLine(tmpStr);
            }
        }

        /// <summary>
        /// Builds the report: first an overall success line when AllResult is set, then the
        /// sections chosen by the delivery type, always in email, fax, print order. notset adds
        /// only the empty-recipients line; any value not listed adds nothing.
        /// </summary>
        public string LogMessage
        {
            get
            {
                StringBuilder strbuilder = new StringBuilder();
                string tmpStr = string.Empty;

                if (DocSendData.Result.AllResult)
                {
                    strbuilder.AppendLine(Translator.GetTranslatedString("msgforsendlog.documentsendallsuccessful"));
                }

                DeliveryType delType = DocSendData.Result.Type;
                switch (delType)
                {
                    case DeliveryType.notset:
                        strbuilder.AppendLine(Translator.GetTranslatedString("msgforsendlog.emptyreipients"));
                        break;
                    case DeliveryType.email:
                        {
                            emailsMessage(ref strbuilder);
                            break;
                        }
                    case DeliveryType.fax:
                        {
                            faxMessage(ref strbuilder);
                            break;
                        }
                    case DeliveryType.print:
                        {
                            printerMessage(ref strbuilder);
                            break;
                        }
                    case DeliveryType.emailandfax:
                        {
                            emailsMessage(ref strbuilder);
                            faxMessage(ref strbuilder);
                            break;
                        }
                    case DeliveryType.emailandprint:
                        {
                            emailsMessage(ref strbuilder);
                            printerMessage(ref strbuilder);
                            break;
                        }
                    case DeliveryType.faxandprint:
                        {
                            faxMessage(ref strbuilder);
                            printerMessage(ref strbuilder);
                            break;
                        }
                    case DeliveryType.emailandfaxandprint:
                        {
                            emailsMessage(ref strbuilder);
                            faxMessage(ref strbuilder);
                            printerMessage(ref strbuilder);
                            break;
                        }
                    default:
                        break;
                }

                // AppendLine ends every line with a newline, so the trailing one is trimmed. Lines
                // A and B give A, newline, B, and an empty builder gives an empty string.
                return strbuilder.ToString().TrimEnd('\n', '\r');
            }
        }

        /// <summary>
        /// Pairs results with printers by position: the printer setting is split on ';', and the
        /// n-th Print result reports on the n-th name. With "P1;P2" and results true, false, P1
        /// gets the success line and P2 the failure line. The setting must hold at least as many
        /// names as there are results.
        /// </summary>
        private void printerMessage(ref StringBuilder builder)
        {
            string[] printers = DocSendData.DocInfo.DeliveryInfo.Printer.Split(new char[] { ';' });
            int printerN = 0;

            foreach (bool tmpPrintRes in DocSendData.Result.Print)
            {
                if (tmpPrintRes)
                {
                    builder.AppendLine(String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendprintsuccessful"), printers[printerN]));
                }
                else
                {
                    builder.AppendLine(String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendprintfail"), printers[printerN]));
                }
                printerN++;
            }
        }

        /// <summary>
        /// The success and failure lines are independent; each is added only when its fax list is
        /// non-empty, so both can appear.
        /// </summary>
        private void faxMessage(ref StringBuilder builder)
        {
            if (DocSendData.Result.SuccessFaxes != String.Empty)
            {
                builder.AppendLine(String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendfaxsuccessful"),
                    DocSendData.Result.SuccessFaxes));
            }
            if (DocSendData.Result.UnsuccessFaxes != String.Empty)
            {
                builder.AppendLine(String.Format(Translator.GetTranslatedString("msgforsendlog.documentsendfaxfail"),
                    DocSendData.Result.UnsuccessFaxes));
            }
        }
        #endregion
    }
}
