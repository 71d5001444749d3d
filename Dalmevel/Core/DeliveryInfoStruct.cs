using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Dalmevel.DataModel;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{

    /// <summary>
    /// An instance of DeliveryInfoStruct with its PropertyChanged event exposed.
    /// Internal use only.
    /// </summary>
    [ComVisible(false)]
    public class DeliveryInfoStruct
    {
        #region " PropertyChanged Event Wiring "

        internal event EventHandler PropertyChanged;

        #endregion

        #region " Constructors "

        public DeliveryInfoStruct()
        {

        }

        public DeliveryInfoStruct(DeliveryInfo deliveryInfo)
        {
            this.SetDeliveryInfo(deliveryInfo, false);
        }

        #endregion

        #region " Event Firing Methods "

        /// <summary>
        /// Nothing in this class calls this method, so setting a property here does not raise
        /// PropertyChanged.
        /// </summary>
        private void OnDocumentDataUpdated()
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, EventArgs.Empty);
        }

        #endregion

        #region Email/faxfield overrides

        public string[] GetOutlookFaxTo()
        {
            string[] recipients = DeliveryInfoStruct.SplitEmailAddresses(this.FaxNumber);
            ArrayList fieldValues = new ArrayList();
            // The result is null only when the fax line has no entries. If entries exist but none
            // start with "[fax:", an empty array is returned instead.
            if (recipients.Length > 0)
            {
                for (int i = 0; i < recipients.Length; i++)
                {
                    // Only entries that begin with "[fax:" are kept, compared without regard to
                    // case, so plain numbers in the fax line are left out.
                    int found = recipients[i].ToLower().IndexOf("[fax:");
                    if (found == 0)
                    {
                        fieldValues.Add(recipients[i]);
                    }
                }
                return (string[])fieldValues.ToArray(typeof(string));
            }
            else return null;
        }

        #endregion

        #region "Properties and methods"

        /// <summary>
        /// returns true if at least one email To, CC or BCC address exists
        /// </summary>
        public bool ContainsEmailRecipients
        {
            get
            {
                // Lengths of the raw text are summed, so a line holding only spaces or semicolons
                // still counts as a recipient.
                return this.EmailTo.Length + this.EmailCc.Length + this.EmailBcc.Length > 0;
            }
        }

        /// <summary>
        /// returns true if any email address, subject, body text or sender has been entered
        /// </summary>
        public bool ContainsEmailData
        {
            get
            {
                return this.EmailTo.Length + this.EmailCc.Length + this.EmailBcc.Length + this.Subject.Length + this.BodyText.Length + this.EmailFrom.Length > 0;
            }
        }

        /// <summary>
        /// returns true if anything has been entered in to the task pane.
        /// </summary>
        public bool ContainsData
        {
            get
            {
                return this.EmailTo.Length + this.EmailCc.Length + this.EmailBcc.Length + this.FaxNumber.Length + this.Subject.Length + this.BodyText.Length + this.Printer.Length + this.EmailFrom.Length > 0;
            }
        }

        /// <summary>
        /// Returns true if at least one fax address is contained.
        /// </summary>
        public bool ContainsFaxRecipients
        {
            get
            {
                // This checks the raw text length, so a fax line holding only separators still
                // counts as containing fax recipients.
                return this.FaxNumber.Length > 0;
            }
        }

        /// <summary>
        /// Returns true if a printer, fax address or email address has been entered by the user.
        /// </summary>
        public bool ContainsRecipients
        {
            get
            {
                return this.ContainsEmailRecipients || this.ContainsFaxRecipients || this.Printer.Length > 0;
            }
        }

        /// <summary>
        /// Returns the email addresses that are contained in emailTo, emailCC, or EmailBCC fields in a semi-colon delimited string
        /// </summary>
        public string GetEmails()
        {

            // Entries are listed in To, then Cc, then Bcc order, each followed by ";". Duplicates
            // across the three lines are kept, and no recipients gives an empty string.
            List<string> list = new List<string>();
            list.AddRange(this.GetEmailTo());
            list.AddRange(this.GetEmailCc());
            list.AddRange(this.GetEmailBcc());
            string emails = string.Empty;
            foreach (string email in list)
            {
                emails += email + ";";
            }
            return emails;
        }

        #region "To"
        private string emailTo = string.Empty;
        /// <summary>
        /// Contains a semicolon delimited list of email addresses that will receive one copy of this print job.
        /// </summary>
        public String EmailTo
        {
            get { return this.emailTo; }
            set
            {
                this.emailTo = value;
            }
        }

        /// <summary>
        /// Returns the individual email addresses entered into the text box as an array of strings.
        /// </summary>
        public string[] GetEmailTo()
        {
            return DeliveryInfoStruct.SplitEmailAddresses(this.EmailTo);
        }

        public void AppendEmailTo(string addresses)
        {
            this.EmailTo = DeliveryInfoStruct.AppendEmailAddress(EmailTo, addresses);
        }

        #endregion
        #region "cc"
        private string emailCc = string.Empty;
        public string EmailCc
        {
            get { return this.emailCc; }
            set
            {
                this.emailCc = value;
            }
        }

        /// <summary>
        /// Returns the individual email addresses entered into the text box as an array of strings.
        /// </summary>
        public string[] GetEmailCc()
        {
            return DeliveryInfoStruct.SplitEmailAddresses(this.EmailCc);
        }

        public void AppendEmailCc(string addresses)
        {
            this.EmailCc = DeliveryInfoStruct.AppendEmailAddress(this.EmailCc, addresses);
        }
        #endregion
        #region "bcc"
        private string emailBcc = string.Empty;
        public string EmailBcc
        {
            get { return this.emailBcc; }
            set
            {
                this.emailBcc = value;
            }
        }

        /// <summary>
        /// Returns the individual email addresses entered into the text box as an array of strings.
        /// </summary>
        public string[] GetEmailBcc()
        {
            return DeliveryInfoStruct.SplitEmailAddresses(EmailBcc);
        }

        public void AppendEmailBcc(string addresses)
        {
            this.EmailBcc = DeliveryInfoStruct.AppendEmailAddress(this.EmailBcc, addresses);
        }
        #endregion
        #region "Fax"
        public string[] GetFaxNumber()
        {
            return DeliveryInfoStruct.SplitEmailAddresses(this.FaxNumber);
        }

        public void AppendFaxNumber(string addresses)
        {
            this.FaxNumber = DeliveryInfoStruct.AppendEmailAddress(this.FaxNumber, addresses);
        }
        #endregion

        #region "Subject"
        private string subject = string.Empty;
        /// <summary>
        /// Gets or sets the email subject for printing operations to email.
        /// </summary>
        public string Subject
        {
            get { return this.subject; }
            set
            {
                this.subject = value;
            }
        }
        #endregion
        #region "Body Text"
        private string bodyText = string.Empty;
        /// <summary>
        /// Gets or Sets the body text for email printing operations.  If Html content was imported, this
        /// would be Html.
        /// </summary>
        public string BodyText
        {
            get { return this.bodyText; }
            set
            {
                this.bodyText = value;
            }
        }
        #endregion

        #region "Fax Number"
        private string faxNumber = string.Empty;
        /// <summary>
        /// Gets or sets the Fax Number to be used for print options.
        /// </summary>
        public string FaxNumber
        {
            get { return this.faxNumber; }
            set
            {
                this.faxNumber = value;
            }
        }
        #endregion

        private string publish = string.Empty;

        public string Publish
        {
            get { return this.publish; }
            set
            {
                this.publish = value;
            }
        }

        private string emailFrom = string.Empty;
        public string EmailFrom
        {
            get { return this.emailFrom; }
            set
            {
                this.emailFrom = value;
            }
        }

        private bool showConfirmation;
        public bool ShowConfirmation
        {
            get { return showConfirmation; }
            set
            {
                showConfirmation = value;
            }
        }

        private EmailFormats emailFormat;
        public EmailFormats EmailFormat
        {
            get { return emailFormat; }
            set
            {
                emailFormat = value;
            }
        }

        private string printer = string.Empty;
        public string Printer
        {
            get { return this.printer; }
            set
            {
                this.printer = value;
            }
        }

        /// <summary>
        /// In append mode the template's recipients, fax, printer and publish values are added to
        /// the current ones. Otherwise they replace them. Subject, sender and body are filled from
        /// the template only when they are still empty, so values the user entered are never
        /// overwritten.
        /// </summary>
        public void SetDeliveryInfo(DeliveryInfo templateDeliveryInfo, bool append)
        {
            if (append)
            {
                this.AppendEmailTo(templateDeliveryInfo.EmailTo);
                this.AppendEmailCc(templateDeliveryInfo.EmailCc);
                this.AppendEmailBcc(templateDeliveryInfo.EmailBcc);
                this.AppendFaxNumber(templateDeliveryInfo.FaxNumber);
                this.AppendPrinter(templateDeliveryInfo.Printer);
                this.AppendPublish(templateDeliveryInfo.Publish);
            }
            else
            {
                this.EmailTo = templateDeliveryInfo.EmailTo;
                this.EmailCc = templateDeliveryInfo.EmailCc;
                this.EmailBcc = templateDeliveryInfo.EmailBcc;
                this.FaxNumber = templateDeliveryInfo.FaxNumber;
                this.Printer = templateDeliveryInfo.Printer;
                this.Publish = templateDeliveryInfo.Publish;
            }
            if (this.Subject.Length == 0)
                this.Subject = templateDeliveryInfo.Subject;
            if (this.EmailFrom.Length == 0)
                this.EmailFrom = templateDeliveryInfo.EmailFrom;

            // Body text made only of markup or whitespace counts as empty, so an empty HTML shell
            // is still replaced by the template body.
            if (HTMLUtilities.StripHTML(this.BodyText).Trim().Length == 0)
            {
                // The format is copied only together with the body, so the body text and its
                // format always come from the same source.
                this.BodyText = templateDeliveryInfo.BodyText;
                this.EmailFormat = templateDeliveryInfo.EmailFormat;
            }
        }

        private void AppendPublish(string publish)
        {
            this.Publish = DeliveryInfoStruct.AppendEmailAddress(this.Publish, publish);
        }

        private void AppendPrinter(string printer)
        {
            // The printer line gets its own separator before the join, so a line set directly
            // without a trailing semicolon does not run into the next printer name.
            if (this.Printer.Trim() != string.Empty
                && !this.Printer.Trim().EndsWith(";"))
            {
                this.Printer = this.Printer.Trim() + "; ";
            }

            this.Printer = DeliveryInfoStruct.AppendEmailAddress(this.Printer, printer);
        }

        /// <summary>
        /// This works like the two-argument overload, but every template value has dynamic fields
        /// substituted before it is used.
        /// </summary>
        public void SetDeliveryInfo(DeliveryInfo templateDeliveryInfo, Fields fields, bool append)
        {
            // With no fields there is nothing to substitute, so the plain overload gives the same
            // result.
            if (fields.Count == 0)
            {
                this.SetDeliveryInfo(templateDeliveryInfo, append);
                return;
            }

            string emailTo = templateDeliveryInfo.EmailTo;
            Document.ReplaceDynamicFields(ref emailTo, fields);
            string emailCc = templateDeliveryInfo.EmailCc;
            Document.ReplaceDynamicFields(ref emailCc, fields);
            string emailBcc = templateDeliveryInfo.EmailBcc;
            Document.ReplaceDynamicFields(ref emailBcc, fields);
            string fax = templateDeliveryInfo.FaxNumber;
            Document.ReplaceDynamicFields(ref fax, fields);
            string printer = templateDeliveryInfo.Printer;
            Document.ReplaceDynamicFields(ref printer, fields);
            string publish = templateDeliveryInfo.Publish;
            Document.ReplaceDynamicFields(ref publish, fields);

            if (append)
            {
                this.AppendEmailTo(emailTo);
                this.AppendEmailCc(emailCc);
                this.AppendEmailBcc(emailBcc);
                this.AppendFaxNumber(fax);
                this.AppendPrinter(printer);
                this.AppendPublish(publish);
            }
            else
            {
                this.EmailTo = emailTo;
                this.EmailCc = emailCc;
                this.EmailBcc = emailBcc;
                this.FaxNumber = fax;
                this.Printer = printer;
                this.Publish = publish;
            }

            // Subject, sender and body are substituted only when they will actually be used, which
            // is when the current value is empty.
            if (this.Subject.Length == 0)
            {
                string subject = templateDeliveryInfo.Subject;
                Document.ReplaceDynamicFields(ref subject, fields);
                this.Subject = subject;
            }

            if (this.EmailFrom.Length == 0)
            {
                string emailFrom = templateDeliveryInfo.EmailFrom;
                Document.ReplaceDynamicFields(ref emailFrom, fields);
                this.EmailFrom = emailFrom;
            }

            if (HTMLUtilities.StripHTML(this.BodyText).Trim().Length == 0)
            {
                string bodyText = templateDeliveryInfo.BodyText;
                Document.ReplaceDynamicFields(ref bodyText, fields);
                this.BodyText = bodyText;
                this.EmailFormat = templateDeliveryInfo.EmailFormat;
            }
        }

        /// <summary>
        /// Splits the incoming string at any semicolons.
        /// </summary>
        /// <param name="emailAddresses">The string to be split.</param>
        /// <returns>A string array containing the elements of the string split at the semicolon delimiter.</returns>
        public static string[] SplitEmailAddresses(string emailAddresses)
        {
            // At most 100 pieces are made, so any text past the 99th semicolon stays inside the
            // last piece as one entry. Pieces are trimmed and empty ones dropped, so "a; ;b;"
            // gives ["a", "b"], and an empty input gives an empty array.
            string[] emails = emailAddresses.Split(";".ToCharArray(), 100);
            ArrayList addresses = new ArrayList();
            string address;

            foreach (string email in emails)
            {
                address = email.Trim();
                if (address.Length > 0)
                {
                    addresses.Add(address);
                }
            }
            return (string[])addresses.ToArray(typeof(string));
        }

        public static string AppendEmailAddress(String addressLine, String newAddress)
        {
            // A non-empty line that does not already end in a semicolon gets "; " before the new
            // text is joined. A non-empty result always ends with a semicolon, so "a@x" plus "b@y"
            // gives "a@x; b@y" followed by "; ". An empty line plus an empty address stays empty.
            if (addressLine.Trim() != string.Empty && !addressLine.Trim().EndsWith(";"))
                addressLine = addressLine.Trim() + "; ";
            addressLine += newAddress;
            if (addressLine.Length > 0 && !addressLine.Trim().EndsWith(";"))
                addressLine += "; ";
            return addressLine;
        }

        public void ClearEmailOptions()
        {
            this.EmailBcc = string.Empty;
            this.EmailCc = string.Empty;
            this.EmailTo = string.Empty;
            this.EmailFrom = string.Empty;
        }

        public void ClearFaxOptions()
        {
            this.FaxNumber = string.Empty;
        }

        public void RemoveEmailAddress(string email)
        {
            if (email == string.Empty) return;
            // Only the form followed by a semicolon is removed. "a@x; b@y" with "b@y" stays
            // unchanged because nothing follows the last address. A removed address can also match
            // part of a longer one, so removing "b@x" from "ab@x;" leaves "a".
            if (this.EmailTo.IndexOf(email) != -1)
                this.EmailTo = this.EmailTo.Replace(email + ";", string.Empty);
            if (this.EmailCc.IndexOf(email) != -1)
                this.EmailCc = this.EmailCc.Replace(email + ";", string.Empty);
            if (this.EmailBcc.IndexOf(email) != -1)
                this.EmailBcc = this.EmailBcc.Replace(email + ";", string.Empty);
        }

        public void RemoveFaxAddress(string fax)
        {
            if (fax == string.Empty) return;
            // This follows the same rule as email removal: only "fax;" is removed, so a final
            // number with no trailing semicolon stays in the line.
            if (this.FaxNumber.IndexOf(fax) != -1)
                this.FaxNumber = this.FaxNumber.Replace(fax + ";", string.Empty);
        }
        #endregion
    }
}
