/*
 * Wraps one typed delivery row: every recipient, subject and body property reads and writes
 * straight through to that row, so the row is all the state the class keeps. Recipient-style
 * values (email lists, fax numbers, printers, publish targets) are stored as single strings of
 * entries joined by "; ", built by AppendEmailAddress and read back as arrays by
 * SplitEmailAddresses. The SetDeliveryInfo overloads and SetDeliveryInfoFromStruct merge a
 * template into this row. Recipient fields are appended or replaced, and subject, sender and body
 * are filled only where this row has none. The overload taking fields first substitutes dynamic
 * fields in the template text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{
    [ComVisible(false)]
    public class DeliveryInfo
    {
        [System.Xml.Serialization.XmlNamespaceDeclarations]
        private ZDDocument.DeliveryInfoRow deliveryRow;
        private Document document;

        #region Public Properties

        public bool ContainsEmailRecipients
        {
            get
            {
                // The summed lengths are positive exactly when at least one of the three lists is
                // non-empty; whitespace-only text counts as present.
                if ((EmailTo.Length + EmailCc.Length + EmailBcc.Length) > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool ContainsEmailData
        {
            get
            {
                // Same test as ContainsEmailRecipients widened to subject, body and sender, but
                // without fax and printer.
                if ((EmailTo.Length + EmailCc.Length + EmailBcc.Length + Subject.Length
                     + BodyText.Length + EmailFrom.Length) > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool ContainsData
        {
            get
            {
                // Any non-empty delivery field counts; Publish and ShowConfirmation are not part
                // of this test.
                if ((EmailTo.Length + EmailCc.Length + EmailBcc.Length + FaxNumber.Length + Subject.Length
                     + BodyText.Length + Printer.Length + EmailFrom.Length) > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool ContainsFaxRecipients
        {
            get
            {
                if (FaxNumber.Length > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool ContainsRecipients
        {
            get
            {
                // Publish targets do not count as recipients here.
                return (ContainsEmailRecipients || ContainsFaxRecipients || Printer.Length > 0);
            }
        }

        [System.Xml.Serialization.XmlElement("EmailFrom")]
        public string EmailFrom
        {
            get { return deliveryRow.EmailFrom; }
            set { deliveryRow.EmailFrom = value; }
        }

        [System.Xml.Serialization.XmlElement("EmailTo")]
        public string EmailTo
        {
            get { return deliveryRow.EmailTo; }
            set { deliveryRow.EmailTo = value; }
        }

        [System.Xml.Serialization.XmlElement("EmailCc")]
        public string EmailCc
        {
            get { return deliveryRow.EmailCc; }
            set { deliveryRow.EmailCc = value; }
        }

        [System.Xml.Serialization.XmlElement("EmailBcc")]
        public string EmailBcc
        {
            get { return deliveryRow.EmailBcc; }
            set { deliveryRow.EmailBcc = value; }
        }

        [System.Xml.Serialization.XmlElement("FaxNumber")]
        public string FaxNumber
        {
            get
            {
                // A null fax column is reported as "", so the length checks above and the string
                // helpers below can use FaxNumber without a null test.
                if (deliveryRow.IsFaxNumberNull())
                {
                    return "";
                }
                else
                {
                    return deliveryRow.FaxNumber;
                }
            }
            set { deliveryRow.FaxNumber = value; }
        }

        [System.Xml.Serialization.XmlElement("PrinterName")]
        public string Printer
        {
            get { return deliveryRow.PrinterName; }
            set { deliveryRow.PrinterName = value; }
        }

        [System.Xml.Serialization.XmlElement("Subject")]
        public string Subject
        {
            get { return deliveryRow.Subject; }
            set { deliveryRow.Subject = value; }
        }

        [System.Xml.Serialization.XmlElement("BodyText")]
        public string BodyText
        {
            get { return deliveryRow.BodyText; }
            set { deliveryRow.BodyText = value; }
        }

        [System.Xml.Serialization.XmlElement("Publish")]
        public string Publish
        {
            get { return deliveryRow.Publish; }
            set { deliveryRow.Publish = value; }
        }

        public bool ShowConfirmation
        {
            get { return deliveryRow.ShowConfirmation; }
            set { deliveryRow.ShowConfirmation = value; }
        }

        [System.Xml.Serialization.XmlElement("EmailFormat")]
        public EmailFormats EmailFormat
        {
            get
            {
                // A missing or empty stored format defaults to PDF; otherwise the stored text is
                // parsed ignoring case, so "pdf" and "PDF" give the same value.
                if (deliveryRow.EmailFormat == null || deliveryRow.EmailFormat == string.Empty)
                {
                    return EmailFormats.PDF;
                }
                return
                    (EmailFormats)Enum.Parse(typeof(EmailFormats), deliveryRow.EmailFormat, true);
            }
            set { deliveryRow.EmailFormat = value.ToString(); }
        }

        #endregion Public Properties

        #region Constructors

        public DeliveryInfo()
        {
            // Builds a blank Document and borrows the row of that document's own DeliveryInfo, so
            // a new instance starts from that document's default row.
            DocumentOriginal documentOriginal = new DocumentOriginal("", DocumentType.Normal);
            document = new Document(documentOriginal);
            deliveryRow = document.DeliveryInfo.deliveryRow;
        }

        public DeliveryInfo(DocumentOriginal _document, ZDDocument.DeliveryInfoRow _deliveryRow)
        {
            // The supplied row is used as given, rather than the row of the Document built here.
            document = new Document(_document);
            deliveryRow = _deliveryRow;
        }

        public DeliveryInfo(DeliveryInfoStruct deliveryInfoStruct)
        {
            DocumentOriginal documentOriginal = new DocumentOriginal("", DocumentType.Normal);
            document = new Document(documentOriginal);
            deliveryRow = document.DeliveryInfo.deliveryRow;
            // Fills the blank row from the struct in replace mode, so recipients come straight
            // from the struct.
            SetDeliveryInfoFromStruct(deliveryInfoStruct, false);
        }
        #endregion Constructors

        #region Public Methods

        public string[] GetOutlookFaxTo()
        {
            // Keeps only the fax entries that start with "[fax:" in any letter case. For
            // "[FAX:123]; 456" the result is ["[FAX:123]"]. The result is null when FaxNumber
            // holds no entries at all, and an empty array when it has entries but none match.
            string[] outlookFax = SplitEmailAddresses(FaxNumber);

            ArrayList arraylist = new ArrayList();
            if (outlookFax.Length > 0)
            {
                for (int i = 0; i < outlookFax.Length; i++)
                {
                    int index = outlookFax[i].ToLower().IndexOf("[fax:");
                    if (index == 0)
                    {
                        arraylist.Add(outlookFax[i]);
                    }
                }
                return (string[])arraylist.ToArray(typeof(string));
            }
            return null;
        }

        public string GetEmails()
        {
            // Gathers To, then Cc, then Bcc without removing duplicates, and ends each address
            // with ';'. For To "a" and Cc "b" the result is "a;b;", and it is empty when there are
            // no addresses.
            List<string> allAddresses = new List<string>();
            allAddresses.AddRange(GetEmailTo());
            allAddresses.AddRange(GetEmailCc());
            allAddresses.AddRange(GetEmailBcc());
            string email = string.Empty;
            foreach(var e in allAddresses)
            {
                email += e + ";";
            }

            return email;
        }

        public string[] GetEmailTo()
        {
            return SplitEmailAddresses(EmailTo);
        }

        public void AppendEmailTo(string addresses)
        {
            deliveryRow.EmailTo = AppendEmailAddress(deliveryRow.EmailTo, addresses);
        }

        public string[] GetEmailCc()
        {
            return SplitEmailAddresses(EmailCc);
        }

        public void AppendEmailCc(string addresses)
        {
            deliveryRow.EmailCc = AppendEmailAddress(deliveryRow.EmailCc, addresses);
        }

        public string[] GetEmailBcc()
        {
            return SplitEmailAddresses(EmailBcc);
        }

        public void AppendEmailBcc(string addresses)
        {
            deliveryRow.EmailBcc = AppendEmailAddress(deliveryRow.EmailBcc, addresses);
        }

        public string[] GetFaxNumber()
        {
            return SplitEmailAddresses(FaxNumber);
        }

        public void AppendFaxNumber(string addresses)
        {
            try
            {
                // Reading a typed row column that holds DBNull throws StrongTypingException. The
                // catch sets the FaxNumber column of the table's first row to empty and repeats
                // the append.
                deliveryRow.FaxNumber = AppendEmailAddress(deliveryRow.FaxNumber, addresses);
            }
            catch (System.Data.StrongTypingException)
            {
                deliveryRow.Table.Rows[0]["FaxNumber"] = string.Empty;
                deliveryRow.FaxNumber = AppendEmailAddress(deliveryRow.FaxNumber, addresses);
            }
        }

        public string[] GetPrinter()
        {
            return SplitEmailAddresses(Printer);
        }

        public void AppendPrinter(string printer)
        {
            // Puts a "; " separator after existing printer text before AppendEmailAddress joins
            // the new name.
            if ((deliveryRow.PrinterName.Trim() != string.Empty) && !deliveryRow.PrinterName.Trim().EndsWith(";"))
            {
                deliveryRow.PrinterName = deliveryRow.PrinterName.Trim() + "; ";
            }
            deliveryRow.PrinterName = AppendEmailAddress(deliveryRow.PrinterName, printer);
        }

        /// <summary>
        /// In append mode the template's recipient lists are added after this row's entries;
        /// otherwise they overwrite them. Publish follows the same mode.
        /// </summary>
        public void SetDeliveryInfo(DeliveryInfo templateDeliveryInfo, bool append)
        {
            if (append)
            {
                AppendEmailTo(templateDeliveryInfo.EmailTo);
                AppendEmailCc(templateDeliveryInfo.EmailCc);
                AppendEmailBcc(templateDeliveryInfo.EmailBcc);
                AppendFaxNumber(templateDeliveryInfo.FaxNumber);
                AppendPrinter(templateDeliveryInfo.Printer);
                AppendPublish(templateDeliveryInfo.Publish);
            }
            else
            {
                EmailTo = templateDeliveryInfo.EmailTo;
                EmailCc = templateDeliveryInfo.EmailCc;
                EmailBcc = templateDeliveryInfo.EmailBcc;
                FaxNumber = templateDeliveryInfo.FaxNumber;
                Printer = templateDeliveryInfo.Printer;
                Publish = templateDeliveryInfo.Publish;
            }

            // Subject and sender are taken from the template only when this row has none, so
            // values already set here are kept in either mode.
            if (Subject.Length == 0)
            {
                Subject = templateDeliveryInfo.Subject;
            }

            if (EmailFrom.Length == 0)
            {
                EmailFrom = templateDeliveryInfo.EmailFrom;
            }

            // The body counts as empty when nothing but markup and whitespace remains, such as
            // "<p> </p>". The template's format is copied along with its body so the two stay
            // matched.
            string strippedBodyText = HTMLUtilities.StripHTML(BodyText).Trim();
            if (strippedBodyText.Length == 0)
            {
                BodyText = templateDeliveryInfo.BodyText;
                EmailFormat = templateDeliveryInfo.EmailFormat;
            }
        }

        public void SetDeliveryInfo(DeliveryInfo templateDeliveryInfo, Fields fields, bool append)
        {
            // No work to do copying fields
            if (fields.Count == 0) {
                // With no fields to substitute the result equals the plain overload, so that
                // overload does the work.
                SetDeliveryInfo(templateDeliveryInfo, append);
                return;
            }

            string email;
            string emailCc;
            string emailBcc;
            string faxNumber;
            string printer;
            string publish;
            string subject;
            string emailFrom;
            string fieldBody;
            string strippedBodyText;

            // Each template value is copied into a local before substitution, so the template
            // instance itself is left unchanged.
            email = templateDeliveryInfo.EmailTo;
            Document.ReplaceDynamicFields(ref email, fields);

            emailCc = templateDeliveryInfo.EmailCc;
            Document.ReplaceDynamicFields(ref emailCc, fields);

            emailBcc = templateDeliveryInfo.EmailBcc;
            Document.ReplaceDynamicFields(ref emailBcc, fields);

            faxNumber = templateDeliveryInfo.FaxNumber;
            Document.ReplaceDynamicFields(ref faxNumber, fields);

            printer = templateDeliveryInfo.Printer;
            Document.ReplaceDynamicFields(ref printer, fields);

            publish = templateDeliveryInfo.Publish;
            Document.ReplaceDynamicFields(ref publish, fields);

            if (append)
            {
                AppendEmailTo(email);
                AppendEmailCc(emailCc);
                AppendEmailBcc(emailBcc);
                AppendFaxNumber(faxNumber);
                AppendPrinter(printer);
                AppendPublish(publish);
            }
            else
            {
                EmailTo = email;
                EmailCc = emailCc;
                EmailBcc = emailBcc;
                FaxNumber = faxNumber;
                Printer = printer;
                Publish = publish;
            }

            // Subject, sender and body are substituted only when they are actually taken from the
            // template, under the same empty-only rules as the plain overload.
            if (Subject.Length == 0)
            {
                subject = templateDeliveryInfo.Subject;
                Document.ReplaceDynamicFields(ref subject, fields);
                Subject = subject;
            }

            if (EmailFrom.Length == 0)
            {
                emailFrom = templateDeliveryInfo.EmailFrom;
                Document.ReplaceDynamicFields(ref emailFrom, fields);
                EmailFrom = emailFrom;
            }

            strippedBodyText = HTMLUtilities.StripHTML(BodyText).Trim();
            if (strippedBodyText.Length == 0)
            {
                fieldBody = templateDeliveryInfo.BodyText;
                Document.ReplaceDynamicFields(ref fieldBody, fields);
                BodyText = fieldBody;
                EmailFormat = templateDeliveryInfo.EmailFormat;
            }
        }

        /// <summary>
        /// Split email addresses into string array, ie. email1;email2;email3
        /// </summary>
        /// <param name="emailAddresses"></param>
        /// <returns></returns>
        public static string[] SplitEmailAddresses(string emailAddresses)
        {
            // Splitting stops at 100 pieces, so from the 100th piece on, the remaining text stays
            // in one entry, semicolons included. Pieces are trimmed and empty ones dropped, so " a
            // ; ;b; " gives ["a","b"]. The input must not be null.
            string[] strArray = emailAddresses.Split(";".ToCharArray(), 100);
            ArrayList list = new ArrayList();
            foreach (String str in strArray)
            {
                string strTrim = str.Trim();
                if (strTrim.Length > 0)
                {
                    list.Add(strTrim);
                }
            }
            return (string[])list.ToArray(typeof(string));
        }

        public static string AppendEmailAddress(string addressLine, string newAddress)
        {
            // A non-empty line that does not already end in ';' gets "; " before the new text is
            // joined. A "; " is then added unless the result, trimmed, already ends in ';'.
            // Example: "" + "a@x" gives "a@x; ", then + "b@y" gives "a@x; b@y; ". An empty line
            // plus an empty address stays empty.
            if (addressLine.Trim() != string.Empty && !addressLine.Trim().EndsWith(";"))
            {
                addressLine = addressLine.Trim() + "; ";
            }
            addressLine += newAddress;
            if ((addressLine.Length > 0) && !addressLine.Trim().EndsWith(";"))
            {
                addressLine += "; ";
            }
            return addressLine;
        }

        public void ClearEmailOptions()
        {
            EmailBcc = string.Empty;
            EmailCc = string.Empty;
            EmailTo = string.Empty;
            EmailFrom = string.Empty;
        }

        public void ClearFaxOptions()
        {
            FaxNumber = string.Empty;
        }

        public void ClearPrinterOptions()
        {
            deliveryRow.PrinterName = string.Empty;
        }

        public void RemoveEmailAddress(string email)
        {
            // Without this guard the search text would be just ";", and Replace would strip every
            // separator from the lists.
            if (email != string.Empty)
            {
                if (EmailTo.IndexOf(email) != -1)
                {
                    // Only an occurrence followed directly by ';' is removed. From "a@x; b@y; ",
                    // removing "a@x" leaves " b@y; ", and an entry with no ';' after it stays.
                    EmailTo = EmailTo.Replace(email + ";", string.Empty);
                }

                if (EmailCc.IndexOf(email) != -1)
                {
                    EmailCc = EmailCc.Replace(email + ";", string.Empty);
                }

                if (EmailBcc.IndexOf(email) != -1)
                {
                    EmailBcc = EmailBcc.Replace(email + ";", string.Empty);
                }
            }
        }

        public void RemoveFaxAddress(string fax)
        {
            // Same rule as RemoveEmailAddress: the empty check keeps a bare ";" from being removed
            // everywhere, and only "fax;" occurrences are taken out.
            if ((fax != string.Empty) && (FaxNumber.IndexOf(fax) != -1))
            {
                FaxNumber = FaxNumber.Replace(fax + ";", string.Empty);
            }
        }

        /// <summary>
        /// Same merge as SetDeliveryInfo(DeliveryInfo, bool), reading from a struct; the struct
        /// constructor calls it with append set to false.
        /// </summary>
        public void SetDeliveryInfoFromStruct(DeliveryInfoStruct templateDeliveryInfo, bool append)
        {
            if (append)
            {
                AppendEmailTo(templateDeliveryInfo.EmailTo);
                AppendEmailCc(templateDeliveryInfo.EmailCc);
                AppendEmailBcc(templateDeliveryInfo.EmailBcc);
                AppendFaxNumber(templateDeliveryInfo.FaxNumber);
                AppendPrinter(templateDeliveryInfo.Printer);
                AppendPublish(templateDeliveryInfo.Publish);
            }
            else
            {
                EmailTo = templateDeliveryInfo.EmailTo;
                EmailCc = templateDeliveryInfo.EmailCc;
                EmailBcc = templateDeliveryInfo.EmailBcc;
                FaxNumber = templateDeliveryInfo.FaxNumber;
                Printer = templateDeliveryInfo.Printer;
                Publish = templateDeliveryInfo.Publish;
            }

            if (Subject.Length == 0)
            {
                Subject = templateDeliveryInfo.Subject;
            }

            if (EmailFrom.Length == 0)
            {
                EmailFrom = templateDeliveryInfo.EmailFrom;
            }

            string strippedBodyText = HTMLUtilities.StripHTML(BodyText).Trim();
            if (strippedBodyText.Length == 0)
            {
                BodyText = templateDeliveryInfo.BodyText;
                EmailFormat = templateDeliveryInfo.EmailFormat;
            }
        }

        #endregion

        private void AppendPublish(string publish)
        {
            // Publish targets use the same "; "-joined format as the address lists.
            deliveryRow.Publish = AppendEmailAddress(deliveryRow.Publish, publish);
        }
    }
}
