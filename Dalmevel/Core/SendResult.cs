/*
 * Collects the outcome of delivering one document by email, fax and print, and turns it into
 * counts and yes/no summaries. A caller sets Type first, which switches the per-channel flags on
 * or off. The caller then fills in the success and failure address strings, the fax strings and
 * the Print list, and calls ProcessResult with the Document that was sent. ProcessResult reads
 * those strings and the Document's printer names to add to the recipient counters and to build
 * SuccessPrinters. AllResult and AnySuccess read the same state afterwards, so their answers
 * depend on what was filled in and whether ProcessResult has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalmevel.DataModel;
using Dalmevel.Exceptions;
using Dalmevel.FileSystem;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{
    /// <summary>
    /// Most results are plain fields behind properties; the recipient counters are also added to by
    /// ProcessResult, and SuccessPrinters is written only there.
    /// </summary>
    public class SendResult
    {
        #region Private Fields

        /// <summary>
        /// Overall email outcome flag; AllResult also requires the combined unsuccessful address
        /// string to be empty before treating email as fully successful.
        /// </summary>
        private bool emailResult;
        private bool faxResult;
        /// <summary>
        /// One entry per printer, in the same order as the semicolon-separated names in the
        /// Document's PrinterName.
        /// </summary>
        private List<bool> printResult = new List<bool>();
        /// <summary>
        /// Kept in step with sendEmail, sendFax and sendPrint by the Type setter, which is the only
        /// code here that sets those flags.
        /// </summary>
        private DeliveryType type;
        /// <summary>
        /// Running totals: ProcessResult adds to them, so after a call they hold their starting
        /// values plus whatever that call counted.
        /// </summary>
        private int successRecipients = 0;
        private int unsuccessRecipients = 0;
        private string successEmailsTo = string.Empty;
        private string successEmailsCc = string.Empty;
        private string successEmailsBcc = string.Empty;
        private string unsuccessEmailsTo = string.Empty;
        private string unsuccessEmailsCc = string.Empty;
        private string unsuccessEmailsBcc = string.Empty;
        private string successFaxes = string.Empty;
        private string unsuccessFaxes = string.Empty;
        /// <summary>
        /// Built only by ProcessResult, which appends each printer name that succeeded followed by
        /// a semicolon; the property has no setter.
        /// </summary>
        private string successPrinters = string.Empty;
        private string successPublications = string.Empty;
        private string unsuccessPublications = string.Empty;
        private bool archived;
        private string docName = string.Empty;
        private string successEmailFrom = string.Empty;
        private string unsuccessEmailFrom = string.Empty;
        /// <summary>
        /// Channel switches read by ProcessResult; they start false, so nothing is counted until
        /// Type is set.
        /// </summary>
        private bool sendEmail;
        private bool sendFax;
        private bool sendPrint;
        private bool exceptionOccured;
        private bool archiveAttempted;

        #endregion Private Fields

        #region Public Properties

        /// <summary>
        /// Gets or sets the archived.
        /// </summary>
        /// <value>
        /// The archived.
        /// </value>
        public bool Archived
        {
            get { return archived; }
            set { archived = value; }
        }
        /// <summary>
        /// Gets or sets the archive attempted.
        /// </summary>
        /// <value>
        /// The archive attempted.
        /// </value>
        public bool ArchiveAttempted
        {
            get { return archiveAttempted; }
            set { archiveAttempted = value; }
        }

        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>
        /// The email.
        /// </value>
        public bool Email
        {
            get { return emailResult; }
            set { emailResult = value; }
        }

        /// <summary>
        /// Gets or sets the fax.
        /// </summary>
        /// <value>
        /// The fax.
        /// </value>
        public bool Fax
        {
            get { return faxResult; }
            set { faxResult = value; }
        }

        /// <summary>
        /// Gets or sets the print.
        /// </summary>
        /// <value>
        /// The print result.
        /// </value>
        public List<bool> Print
        {
            get { return printResult; }
            set { printResult = value; }
        }

        public void ProcessResult(Document document)
        {
            if (sendEmail)
            {
                // UnsuccessEmails joins the To, Cc and Bcc strings with nothing between them, so
                // the count comes out right only if each non-empty part already ends with ';'.
                unsuccessRecipients += UnsuccessEmails.Trim().Split(';').Length - 1;
                successRecipients += SuccessEmails.Trim().Split(';').Length - 1;
            }
            if (sendFax)
            {
                successRecipients += SuccessFaxes.Trim().Split(';').Length - 1;
                unsuccessRecipients += UnsuccessFaxes.Trim().Split(';').Length - 1;
            }
            // Print is counted per list entry rather than from a string. When printing is off or
            // the list is empty, SuccessPrinters is cleared instead, so names appended by an
            // earlier call do not survive.
            if (sendPrint && printResult.Count > 0)
            {
                // Index i pairs each result with the printer name at the same position; for
                // PrinterName "P1;P2" and results [true, false], the success count grows by one,
                // the failure count by one, and SuccessPrinters becomes "P1;". The list must not
                // have more entries than there are names.
                string[] printerArray = document.PrinterName.Split(';');
                int i = 0;
                foreach (bool printRes in printResult)
                {
                    if (printRes)
                    {
                        successRecipients++;
                        successPrinters += printerArray[i] + ";";
                    }
                    else
                    {
                        unsuccessRecipients++;
                    }
                    i++;
                }
            }
            else
            {
                successPrinters = string.Empty;
            }
        }
        /// <summary>
        /// Setting the delivery type also sets the three channel flags; for example, emailandprint
        /// turns email and print on and fax off.
        /// </summary>
        public DeliveryType Type
        {
            get { return type; }
            set
            {
                type = value;
                // A value not listed here leaves the flags as they were, while the type field
                // still takes the new value.
                switch (type)
                {

                    case DeliveryType.email:
                        sendEmail = true;
                        sendFax = false;
                        sendPrint = false;
                        break;
                    case DeliveryType.fax:
                        sendEmail = false;
                        sendFax = true;
                        sendPrint = false;
                        break;
                    case DeliveryType.print:
                        sendEmail = false;
                        sendFax = false;
                        sendPrint = true;
                        break;
                    case DeliveryType.emailandfax:
                        sendEmail = true;
                        sendFax = true;
                        sendPrint = false;
                        break;
                    case DeliveryType.emailandprint:
                        sendEmail = true;
                        sendFax = false;
                        sendPrint = true;
                        break;
                    case DeliveryType.faxandprint:
                        sendEmail = false;
                        sendFax = true;
                        sendPrint = true;
                        break;
                    case DeliveryType.emailandfaxandprint:
                        sendEmail = true;
                        sendFax = true;
                        sendPrint = true;
                        break;
                    case DeliveryType.notset:
                        sendEmail = false;
                        sendFax = false;
                        sendPrint = false;
                        break;
                }
            }
        }

        public bool ExceptionOccured
        {
            get { return exceptionOccured; }
            set { exceptionOccured = value; }
        }

        public string DocName
        {
            get { return docName; }
            set { docName = value; }
        }

        #region Emails
        /// <summary>
        /// Gets or sets the successful e-mails To.
        /// </summary>
        /// <value>
        /// The successful e-mails To.
        /// </value>
        public string SuccessEmailsTo
        {
            get { return successEmailsTo; }
            set { successEmailsTo = value; }
        }

        /// <summary>
        /// Gets or sets the success e-mails cc.
        /// </summary>
        /// <value>
        /// The successful e-mails cc.
        /// </value>
        public string SuccessEmailsCc
        {
            get { return successEmailsCc; }
            set { successEmailsCc = value; }
        }
        /// <summary>
        /// Gets or sets the successful e-mails BCC.
        /// </summary>
        /// <value>
        /// The successful e-mails BCC.
        /// </value>
        public string SuccessEmailsBcc
        {
            get { return successEmailsBcc; }
            set { successEmailsBcc = value; }
        }

        public string UnsuccessEmailsTo
        {
            get { return unsuccessEmailsTo; }
            set { unsuccessEmailsTo = value; }
        }

        public string UnsuccessEmailsCc
        {
            get { return unsuccessEmailsCc; }
            set { unsuccessEmailsCc = value; }
        }

        public string UnsuccessEmailsBcc
        {
            get { return unsuccessEmailsBcc; }
            set { unsuccessEmailsBcc = value; }
        }
        #endregion

        /// <summary>
        /// Concatenation of the trimmed To, Cc and Bcc strings; ProcessResult uses it for counting,
        /// and AllResult and AnySuccess use it for emptiness checks.
        /// </summary>
        public string SuccessEmails
        {
            get { return successEmailsTo.Trim() + successEmailsCc.Trim() + successEmailsBcc.Trim(); }
        }

        public string UnsuccessEmails
        {
            get { return unsuccessEmailsTo.Trim() + unsuccessEmailsCc.Trim() + unsuccessEmailsBcc.Trim(); }
        }

        /// <summary>
        /// Expected as semicolon-terminated entries, since ProcessResult counts them with the same
        /// split-and-subtract rule as emails.
        /// </summary>
        public string SuccessFaxes
        {
            get { return successFaxes; }
            set { successFaxes = value; }
        }

        /// <summary>
        /// Gets or sets the unsuccessful faxes.
        /// </summary>
        /// <value>
        /// The unsuccessful faxes.
        /// </value>
        public string UnsuccessFaxes
        {
            get { return unsuccessFaxes; }
            set { unsuccessFaxes = value; }
        }

        /// <summary>
        /// Gets the names of the successful printers.
        /// </summary>
        /// <value>
        /// The successful printers.
        /// </value>
        public string SuccessPrinters
        {
            // Read-only; stays empty until ProcessResult has run with printing on and at least one
            // true entry in Print.
            get { return successPrinters; }
        }

        /// <summary>
        /// Gets or sets the success recipients.
        /// </summary>
        /// <value>
        /// The success recipients.
        /// </value>
        public int SuccessRecipients
        {
            get { return successRecipients; }
            set { successRecipients = value; }
        }

        /// <summary>
        /// Gets or sets the unsuccess recipients.
        /// </summary>
        /// <value>
        /// The unsuccess recipients.
        /// </value>
        public int UnsuccessRecipients
        {
            get { return unsuccessRecipients; }
            set { unsuccessRecipients = value; }
        }

        /// <summary>
        /// Gets or sets the success publications.
        /// </summary>
        /// <value>
        /// The success publications.
        /// </value>
        public string SuccessPublications
        {
            get { return successPublications; }
            set { successPublications = value; }
        }

        /// <summary>
        /// Gets or sets the unsuccessful pulications.
        /// </summary>
        /// <value>
        /// The unsuccess publications.
        /// </value>
        public string UnsuccessPublications
        {
            get { return unsuccessPublications; }
            set { unsuccessPublications = value; }
        }


        /// <summary>
        /// Gets a value indicating whether [print result].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [print result]; otherwise, <c>false</c>.
        /// </value>
        public bool PrintResult
        {
            // True unless some entry in Print is false, so an empty list counts as success; the
            // loop does not stop at the first false, but the result is the same.
            get
            {
                bool retVal = true;

                foreach (bool res in printResult)
                {
                    if (res == false)
                    {
                        retVal = false;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets a value indicating whether all result.
        /// </summary>
        /// <value>
        /// <c>true</c> if [all result]; otherwise, <c>false</c>.
        /// </value>
        public bool AllResult
        {
            get
            {
                // Every channel that the type includes must have succeeded. Email needs both the
                // flag and no unsuccessful addresses, fax needs only the fax flag, and print needs
                // every Print entry to be true.
                switch (type)
                {
                    case DeliveryType.email:
                        {
                            return (emailResult && UnsuccessEmails.Length == 0);
                        }
                    case DeliveryType.fax:
                        {
                            return faxResult;
                        }
                    case DeliveryType.print:
                        {
                            // With an empty Print list this returns true, since PrintResult treats
                            // no entries as no failures.
                            return PrintResult;
                        }
                    case DeliveryType.emailandfax:
                        {
                            return (emailResult && UnsuccessEmails.Length == 0 && faxResult);
                        }
                    case DeliveryType.emailandprint:
                        {
                            return (emailResult && UnsuccessEmails.Length == 0 && PrintResult);
                        }
                    case DeliveryType.faxandprint:
                        {
                            return (faxResult && PrintResult);
                        }
                    case DeliveryType.emailandfaxandprint:
                        {
                            return (emailResult && UnsuccessEmails.Length == 0 && faxResult && PrintResult);
                        }
                    // A type with no channels, or any value not listed, is never reported as fully
                    // successful.
                    case DeliveryType.notset:
                        {
                            return false;
                        }
                    default:
                        {
                            return false;
                        }
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether any succes was sent.
        /// </summary>
        /// <value>
        /// <c>true</c> if any succes was sent; otherwise, <c>false</c>.
        /// </value>
        public bool AnySuccess
        {
            // True when any success string has text or the email flag is set, regardless of Type;
            // publications count here even though ProcessResult never reads or writes them.
            get
            {
                bool retVal = false;

                // SuccessPrinters can contribute only after ProcessResult has filled it, so before
                // that call a print success shows up here only if some other string has text or
                // the email flag is set.
                if ((SuccessEmails.Length) + (successFaxes.Length) + (successPrinters.Length) + (successPublications.Length) > 0 || emailResult == true)
                {
                    retVal = true;
                }

                return retVal;
            }
        }

        public string SuccessEmailFrom
        {
            get { return successEmailFrom; }
            set { successEmailFrom = value; }
        }

        public string UnsuccessEmailFrom
        {
            get { return unsuccessEmailFrom; }
            set { unsuccessEmailFrom = value; }
        }
        #endregion Public Properties
    }
}
