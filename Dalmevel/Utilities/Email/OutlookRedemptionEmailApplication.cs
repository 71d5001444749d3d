/*
 * Sends an EmailMessage through a running Outlook instance and opens the Outlook address book to
 * fill in a DeliveryInfo. Open must succeed first: it creates the Outlook application object and
 * sets communicationWithApplicationOpen, which SendEmail checks, and Close clears both again.
 * SendEmail creates a MailItem and wraps it in a Redemption SafeMailItem authorized with the
 * shared static key. It fills in the body and attachments, adds and resolves recipients, and sorts
 * every address into success or failure strings on a SendEmailResult. It then either shows the
 * SendMail dialog or sends silently and, depending on outlookSyncMode, triggers delivery. The
 * static ShowAddressBook uses Recipients to turn the address book selection into
 * semicolon-terminated strings, which it appends to the DeliveryInfo fields.
 */
namespace Dalmevel.Utilities.Email
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Resources;
    using System.Windows.Forms;

    using Microsoft.Win32;

    using Dalmevel.Core;
    using Dalmevel.DataModel.Data;
    using Dalmevel.DataModel.Enums;
    using Dalmevel.DataModel.Interfaces;
    using Dalmevel.Exceptions.ExceptionTypes;
    using Dalmevel.Outlook;
    using Dalmevel.Outlook.Exceptions;
    using Dalmevel.Outlook.OM;
    using Dalmevel.Utilities;
    using Dalmevel.Utilities.Email;
    using Redemption = ZenvoVel.Redemption;

    using OutlookApplication = Microsoft.Office.Interop.Outlook.Application;
    using DalmevelEmailFormat = Dalmevel.DataModel.Enums.EmailFormats;

    /// <summary>
    /// Dalmevel outlook redemption e-mail implementation.
    /// </summary>
    public class OutlookRedemptionEmailApplication : BaseOutlookEmailApplication, IEmailApplication
    {
        /// <summary>
        /// Redemption key required to work with COM objects in Reedemption, required to prevent lockouts from releaseing versions of Redemption/Outlook that breaks backwards compatability with our code.
        /// </summary>
        private static string RedemptionKey = "YOUR_REDEMPTION_AUTH_KEY";

        /// <summary>
        /// Instance of the outlook application.
        /// </summary>
        private OutlookApplication outlookApplication;

        /// <summary>
        /// Form closed outside of code event (user clicked Cancel).
        /// </summary>
        public event EventHandler UserCancelledSending;

        /// <summary>
        /// Flag indicating whether the UI should be displayed.
        /// We're adding this here for the sake of the Outlook server, because that have AllowUI-property but not the others.
        /// </summary>
        private bool allowUI = true;

        /// <summary>
        /// Get/set whether the UI should be displayed.
        /// We're adding this here for the sake of the Outlook server, because that have AllowUI-property but not the others.
        /// </summary>
        public bool AllowUI
        {
            get { return this.allowUI; }

            set { this.allowUI = value; }
        }

        /// <summary>
        /// Initializes a new instance of the OutlookRedemptionEmailApplication class.
        /// </summary>
        public OutlookRedemptionEmailApplication()
        {
        }

        /// <summary>
        /// Send e-mail message.
        /// </summary>
        /// <param name="emailMessage">Message to send.</param>
        /// <param name="showEmail">Flag to show new message window.</param>
        /// <returns>Success or failure.</returns>
        public SendEmailResult SendEmail(EmailMessage emailMessage, bool showEmail)
        {
            Logger.LogMethodStart();

            // Open sets this flag. After Close it is false again, so SendEmail throws here until
            // Open is called once more. This check and the null check below sit outside the try,
            // so these exceptions never reach the catch block.
            if (!this.communicationWithApplicationOpen)
            {
                throw new InvalidOperationException("Communication with the application has not been opened. You must call Open before you can send emails.");
            }

            if (emailMessage == null)
            {
                throw new ArgumentNullException("EmailMessage");
            }

            // Declared before the try so the catch block can fill in the same result. It stays
            // null only if the debug log call throws before it is assigned.
            var result = (SendEmailResult)null;
            Microsoft.Office.Interop.Outlook.MailItem mailItem = null;
            Redemption.SafeMailItem safeMailItem = null;

            try
            {
                Logger.Log(LogLevels.LOG_DEBUG, emailMessage.ToString());

                result = new SendEmailResult();

                // This have to be the first thing we do to control whether Outlook is running etc and minimize the chance for other errors (like not able to resolve addresses) due to not being able to talk to outlook

                Logger.Log(LogLevels.LOG_DEBUG, "Creating Mail item");
                // The retrier repeats the CreateItem call, up to retries attempts waiting waitTime
                // between them, while it throws or yields null. The null check that follows covers
                // the case where it returns without having assigned an item.
                Retrier.RetryWhenNullOrException(() => mailItem = (Microsoft.Office.Interop.Outlook.MailItem)outlookApplication.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem), retries, waitTime);

                if (mailItem == null)
                {
                    Logger.Log(LogLevels.LOG_ERROR, "Mail item could not be created");
                    throw new EmailApplicationConnectionException("Mail item could not be created");
                }

                Logger.Log(LogLevels.LOG_DEBUG, "Creating Safe mail item");
                // The SafeMailItem is created from its ProgID through Activator rather than with
                // new. An unregistered ProgID makes GetTypeFromProgID return null, and
                // CreateInstance then throws, which the retrier treats like any other failure.
                Retrier.RetryWhenNullOrException(() => safeMailItem = (Redemption.SafeMailItem)Activator.CreateInstance(Type.GetTypeFromProgID("ZenvoVel.SafeMailItem")), retries, waitTime);

                if (safeMailItem == null)
                {
                    Logger.Log(LogLevels.LOG_ERROR, "Safe Mail item could not be created");
                    throw new Dalmevel.Core.ZDRedemptionApiException("Redemption library returned a null SafeMailItem");
                }

                // Authorize access to the safe mail item
                safeMailItem.AuthKey = RedemptionKey;

                Logger.Log(LogLevels.LOG_DEBUG, "Wrapping Mail item with Safe mail item");

                // From here on, recipients are added through safeMailItem.Recipients, while the
                // subject, body and attachments are still set directly on the wrapped mailItem.
                safeMailItem.Item = mailItem;

                mailItem.Subject = emailMessage.Subject;

                // Set email format
                switch (emailMessage.EmailFormat)
                {
                    // Plain text mode strips HTML from BodyText first. A format other than Text or
                    // Html matches neither case, so the body and the body format are left unset.
                    case DalmevelEmailFormat.Text:
                        Logger.Log(LogLevels.LOG_DEBUG, "Setting email format to Text");
                        mailItem.Body = HTMLUtilities.StripHTML(emailMessage.BodyText);
                        mailItem.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatPlain;
                        break;

                    case DalmevelEmailFormat.Html:
                        Logger.Log(LogLevels.LOG_DEBUG, "Setting email format to HTML");
                        mailItem.HTMLBody = emailMessage.BodyText;
                        mailItem.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML;
                        break;
                }

                Logger.Log(LogLevels.LOG_DEBUG, "Adding attachments to the email");
                // Add attachment.
                foreach (string attachmentPath in emailMessage.Attachments)
                {
                    if (File.Exists(attachmentPath))
                    {
                        // The position argument is the body length plus one, which puts the
                        // attachment after the body text, and the display name is the bare file
                        // name. A missing file aborts the whole send with FileNotFoundException,
                        // which the catch block below turns into a failed result instead of
                        // rethrowing it.
                        mailItem.Attachments.Add(attachmentPath, Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue, emailMessage.BodyText.Length + 1, Path.GetFileName(attachmentPath));
                    }
                    else
                    {
                        Logger.Log(LogLevels.LOG_ERROR, String.Format("Attachment file: {0} does not exist. Aborting Sending.", attachmentPath));
                        throw new FileNotFoundException(attachmentPath);
                    }
                }


                // Add recipients to the email.
                Logger.Log(LogLevels.LOG_DEBUG, "Adding recipients");
                // The order To, Cc, Bcc matters: the resolve loop below maps each 1-based
                // recipient index back to one of these three lists by that order alone. Each
                // address is resolved without a dialog as it is added.
                AddRecipients(safeMailItem, emailMessage.EmailTo.ToArray(), Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo, false);
                AddRecipients(safeMailItem, emailMessage.EmailCc.ToArray(), Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC, false);
                AddRecipients(safeMailItem, emailMessage.EmailBcc.ToArray(), Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC, false);


                Logger.Log(LogLevels.LOG_DEBUG, "Validating email from address");
                // Verify that From address is a valid address, or fails with exception
                if (emailMessage.EmailFrom != "")
                {
                    // The From address is resolved on a separate temporary item, so the sender is
                    // never added as a recipient of the real message. Only its SMTP address is
                    // copied over.
                    Microsoft.Office.Interop.Outlook.MailItem tempMailItem = null;
                    Redemption.SafeMailItem tempSafeMailItem = null;
                    Retrier.RetryWhenNullOrException(() => tempMailItem = (Microsoft.Office.Interop.Outlook.MailItem)outlookApplication.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem), retries, waitTime);

                    if (tempMailItem == null)
                    {
                        Logger.Log(LogLevels.LOG_ERROR, "Temporary Mail item could not be created");
                        throw new EmailApplicationConnectionException("Temporary Mail item could not be created");
                    }

                    Logger.Log(LogLevels.LOG_DEBUG, "Creating temporary Safe mail item for resolveing from address");
                    Retrier.RetryWhenNullOrException(() => tempSafeMailItem = (Redemption.SafeMailItem)Activator.CreateInstance(Type.GetTypeFromProgID("ZenvoVel.SafeMailItem")), retries, waitTime);

                    if (tempSafeMailItem == null)
                    {
                        Logger.Log(LogLevels.LOG_ERROR, "Temporary Safe Mail item could not be created");
                        throw new Dalmevel.Core.ZDRedemptionApiException("Redemption library returned a null SafeMailItem");
                    }

                    // Authorize access to the safe mail item
                    tempSafeMailItem.AuthKey = RedemptionKey;

                    tempSafeMailItem.Item = tempMailItem;

                    // The sender is added with the originator type and resolved without UI. A
                    // false result means Outlook could not match it to an address book entry.
                    Redemption.SafeRecipient from = tempSafeMailItem.Recipients.Add(emailMessage.EmailFrom);
                    from.Type = (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olOriginator;

                    // Fails if we need to UI between user and Outlook and have UI-disabled
                    // or if we fail to resolve the recipient
                    if (!from.Resolve(false))
                    {
                        // A failed sender resolve logs, posts a translated error to the send log,
                        // and throws OutlookEmailFromResolveException. The catch block then
                        // decides whether to rethrow it.
                        Logger.Log(LogLevels.LOG_ERROR, String.Format("Failed to resolve the from address: {0}. Aborting send.", emailMessage.EmailFrom));
                        StaticEvents.NewMessage(new GenericMessageEventArgs(emailMessage.BatchId, emailMessage.DocumentName, LogMessageType.Error, String.Format(Translator.GetTranslatedString("msgforsendlog.failedfromresolveabortsend"), emailMessage.EmailFrom)));
                        throw new OutlookEmailFromResolveException(emailMessage.EmailFrom);
                    }

                    // Both the on-behalf-of sender and the reported From address use the SMTP
                    // address of the resolved entry, not the text the caller supplied.
                    mailItem.SentOnBehalfOfName = from.AddressEntry.SMTPAddress;
                    result.SuccessEmailFrom = from.AddressEntry.SMTPAddress;
                }

                // Remove failed to resolve recipients
                int toCount = emailMessage.EmailTo.Count;
                int ccCount = emailMessage.EmailCc.Count;
                int bccCount = emailMessage.EmailBcc.Count;

                List<int> deleteRecipients = new List<int>();
                // Unresolved recipients are kept when either this instance allows them or the
                // client-wide setting does. In that case every recipient is counted as successful
                // and none is deleted.
                bool allowUnresolved = this.AllowUnresolvedRecipients || ClientCommonFunctions.CheckAllowUnresolvedEmailRecipients();

                // Redemption recipient collections are 1-based, so i runs from 1 to Count
                // inclusive.
                for (int i = 1; i <= safeMailItem.Recipients.Count; i++)
                {
                    if (!allowUnresolved && !safeMailItem.Recipients[i].Resolved)
                    {
                        Logger.Log(LogLevels.LOG_DEBUG, String.Format("Recipient not resolved, adding to delete list: '{0}'", safeMailItem.Recipients[i].Name));

                        // This maps the 1-based index back to the source list. For example, with 2
                        // To, 1 Cc and 1 Bcc: i=1 and i=2 give EmailTo[0] and EmailTo[1], i=3
                        // gives EmailCc[3-2-1]=EmailCc[0], and i=4 gives
                        // EmailBcc[4-2-1-1]=EmailBcc[0]. Each address is appended followed by ';'.
                        if ((i - 1) <= toCount - 1)
                        {
                            result.UnsuccessEmailsTo += emailMessage.EmailTo[i - 1] + ";";
                        }
                        else if ((i - 1) <= (toCount + ccCount - 1))
                        {
                            result.UnsuccessEmailsCc += emailMessage.EmailCc[(i - toCount) - 1] + ";";
                        }
                        else
                        {
                            result.UnsuccessEmailsBcc += emailMessage.EmailBcc[((i - toCount) - ccCount) - 1] + ";";
                        }
                        // Indexes are only collected here, not removed inside the loop. Removing
                        // them now would shift later recipients while i is still walking the
                        // collection.
                        deleteRecipients.Add(i);
                    }
                    else
                    {
                        // The same index mapping as above, but the address goes into the success
                        // strings.
                        if ((i - 1) <= toCount - 1)
                        {
                            result.SuccessEmailsTo += emailMessage.EmailTo[i - 1] + ";";
                        }
                        else if ((i - 1) <= (toCount + ccCount - 1))
                        {
                            result.SuccessEmailsCc += emailMessage.EmailCc[(i - toCount) - 1] + ";";
                        }
                        else
                        {
                            result.SuccessEmailsBcc += emailMessage.EmailBcc[((i - toCount) - ccCount) - 1] + ";";
                        }
                    }
                }

                int deleted = 0;
                foreach (int i in deleteRecipients)
                {
                    Logger.Log(LogLevels.LOG_DEBUG, String.Format("Deleting recipient: '{0}'", safeMailItem.Recipients[(i - deleted)].Name));
                    // Each removal shifts every later recipient down by one, so each stored index
                    // is reduced by the number already removed. For example, the list [2, 4]
                    // removes 2 and then 4-1=3.
                    safeMailItem.Recipients.Remove(i - deleted);
                    deleted++;
                }

                // Finally no point in showing the send dialog if we are showing email
                result.Result = false;
                // The method returns early with Result false only when every recipient was removed
                // and no dialog will be shown. A message with no recipients at all has an empty
                // delete list, so it continues on to sending.
                if (deleteRecipients.Count == (emailMessage.EmailTo.Count + emailMessage.EmailCc.Count + emailMessage.EmailBcc.Count) && deleteRecipients.Count != 0 && !showEmail)
                {
                    Logger.Log(LogLevels.LOG_DEBUG, "Returning before sending as all recepients were deleted");

                    return result;
                }

                // and finally, if we made it so far, send it
                Logger.Log(LogLevels.LOG_DEBUG, "Sending mail");

                // In dialog mode the user completes the send, so Result comes from the dialog
                // rather than from a Send call.
                if (showEmail)
                {
                    Logger.Log(LogLevels.LOG_DEBUG, "Showing dialogs");

                    // The form receives the already-populated SafeMailItem, including any
                    // recipients kept after the resolve step.
                    SendMail sendMailForm = new SendMail();

                    // Initialize the safemailitem, Redemption-instance, and authorization key.
                    sendMailForm.SafeMailItem = safeMailItem;
                    Logger.Log(LogLevels.LOG_DEBUG, "Outlook Sage Mail Item instance created");

                    // Check if send was completed before showing the email.
                    if (sendMailForm.ShowDialog() == DialogResult.OK)
                    {
                        result.Result = true;

                        // Update recipients.
                        if (sendMailForm.EmailTo != null)
                        {
                            // Each field the form returns replaces the resolve-time success
                            // string. A null field keeps the value computed above.
                            result.SuccessEmailsTo = sendMailForm.EmailTo;
                        }
                        if (sendMailForm.EmailCc != null)
                        {
                            result.SuccessEmailsCc = sendMailForm.EmailCc;
                        }
                        if (sendMailForm.EmailBcc != null)
                        {
                            result.SuccessEmailsBcc = sendMailForm.EmailBcc;
                        }
                    }
                    else
                    {
                        // On cancel every address that had counted as successful is moved to the
                        // failure strings, appended after any addresses that were already
                        // unresolved. The From address moves the same way.
                        StaticEvents.NewMessage(new GenericMessageEventArgs(emailMessage.BatchId, emailMessage.DocumentName, LogMessageType.Warning, String.Format(Translator.GetTranslatedString("msgforsendlog.emailcancelledbyuser"))));
                        Logger.Log(LogLevels.LOG_DEBUG, "User cancelled sending of email by closing Email dialog.");
                        result.UnsuccessEmailsTo = result.UnsuccessEmailsTo + result.SuccessEmailsTo;
                        result.UnsuccessEmailsCc = result.UnsuccessEmailsCc + result.SuccessEmailsCc;
                        result.UnsuccessEmailsBcc = result.UnsuccessEmailsBcc + result.SuccessEmailsBcc;

                        result.SuccessEmailsTo = String.Empty;
                        result.SuccessEmailsCc = String.Empty;
                        result.SuccessEmailsBcc = String.Empty;

                        result.UnsuccessEmailFrom = result.SuccessEmailFrom;
                        result.SuccessEmailFrom = String.Empty;
                    }
                }
                else
                {
                    // Silent sending goes through the SafeMailItem. The result is set to true
                    // without checking Send.
                    Logger.Log(LogLevels.LOG_DEBUG, "Sending silently");
                    safeMailItem.Send();
                 
                    Logger.Log(LogLevels.LOG_DEBUG, "Outlook Mail Item Send returned");

                    // We ignore the result, just assume everything went fine.
                    result.Result = true;

                    // outlookSyncMode only matters for silent sends. Any mode other than these two
                    // does nothing more, and failures in either case are only logged, leaving
                    // Result true.
                    switch (outlookSyncMode)
                    {
                        case OutlookSyncModes.DeliverNow:
                            try
                            {
                                Redemption.MAPIUtils mapiUtils = null;
                                // MAPIUtils is created the same way as SafeMailItem and needs the
                                // same key before DeliverNow is called.
                                Retrier.RetryWhenNullOrException(() => mapiUtils = (Redemption.MAPIUtils)Activator.CreateInstance(Type.GetTypeFromProgID("ZenvoVel.MAPIUtils")), retries, waitTime);

                                if (mapiUtils != null)
                                {
                                    // Authorize access to the item.
                                    mapiUtils.AuthKey = RedemptionKey;
                                    
                                    mapiUtils.DeliverNow(0, 0);
                                }
                                else
                                {
                                    throw new Dalmevel.Core.ZDRedemptionApiException("Redemption library returned a null MAPIUtils object");
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(LogLevels.LOG_ERROR, ex, "Failure attempting to call DeliverNow() with MapiUtils");
                            }
                            break;
                        case OutlookSyncModes.SyncSendReceive:
                            try
                            {
                                // The MAPI namespace is logged on, and the first entry of the
                                // 1-based SyncObjects collection is started to trigger a
                                // send/receive.
                                var mapi = this.outlookApplication.GetNamespace("MAPI");
                                mapi.Logon();
                                var sendRec = mapi.SyncObjects[1];
                                sendRec.Start();
                            }
                            catch (Exception ex)
                            {
                                Logger.Log(LogLevels.LOG_ERROR, ex, "Failure attempting to manually trigger send/receive");
                            }
                            break;
                    }

                }

                // The success path returns here with Result true, except when the early return
                // above already ended the method.
                Logger.Log(LogLevels.LOG_DEBUG, String.Format("Returning {0}", result.Result));
                return result;
            }
            catch (Exception exc)
            {
                // Every failure inside the try comes here. The exception is logged and the
                // translated error is posted to the send log before the result is rebuilt.
                Logger.Log(LogLevels.LOG_ERROR, exc.GetType().ToString() + " - " + exc.Message);
                StaticEvents.NewMessage(new GenericMessageEventArgs(emailMessage.BatchId, emailMessage.DocumentName, LogMessageType.Error, String.Format(Translator.GetTranslatedString("msgforsendlog.failemailunexpectederroroutlookredemp"))));
                result.Result = false;
                result.UnsuccessEmailFrom = emailMessage.EmailFrom;

                // Every address from the message is appended to the failure strings, and every
                // success string is cleared below, so the caller sees the whole send as failed.
                foreach (string recipient in emailMessage.EmailBcc)
                {
                    result.UnsuccessEmailsBcc += recipient + ";";
                }
                foreach (string recipient in emailMessage.EmailCc)
                {
                    result.UnsuccessEmailsCc += recipient + ";";
                }
                foreach (string recipient in emailMessage.EmailTo)
                {
                    result.UnsuccessEmailsTo += recipient + ";";
                }



                result.SuccessEmailFrom = "";
                result.SuccessEmailsBcc = "";
                result.SuccessEmailsCc = "";
                result.SuccessEmailsTo = "";

                // Only Redemption API, COM, invalid cast and missing-file exceptions are turned
                // into a returned result. The checks use is, so derived types count as well. Any
                // other exception is rethrown with its original stack trace after the bookkeeping
                // above, and the filled result is discarded.
                if (!(exc is Dalmevel.Core.ZDRedemptionApiException) && !(exc is COMException) && !(exc is InvalidCastException) && !(exc is FileNotFoundException))
                {
                    throw;
                }

                return result;
            }

        }

        /// <summary>
        /// Display the Outlook address book.
        /// </summary>
        /// <param name="owner">The MDI parent of any form we might spawn.</param>
        /// <param name="deliveryInfo">The delivery information.</param>
        /// <param name="forFax">False for e-mail, True for fax</param>
        /// <param name="forEmailFrom">True for searching for a from email address.</param>
        public static void ShowAddressBook(Control owner, DeliveryInfo deliveryInfo, bool forFax, bool forEmailFrom)
        {
            // Requires a non-null owner, whose window handle becomes the address book's parent,
            // and a non-null deliveryInfo, whose address fields are updated in place.
            Logger.LogMethodStart();
            // Validate arguments
            if (owner == null)
            {
                throw new ArgumentNullException("owner");
            }

            if (deliveryInfo == null)
            {
                throw new ArgumentNullException("deliveryInfo");
            }

            // The redemption dll doesn't like to be called from C#, we therefor use the activator
            Redemption.MAPIUtils mapiUtils = (Redemption.MAPIUtils)Activator.CreateInstance(Type.GetTypeFromProgID("ZenvoVel.MAPIUtils"));
            // Authorize access to all functions to use the item
            mapiUtils.AuthKey = RedemptionKey;

            Redemption.SafeRecipients safeRecipients;
            // Recipients.Init turns the returned SafeRecipients into To, Cc and Bcc strings, each
            // entry followed by ';'. A null set leaves all three strings empty.
            Recipients recipients = new Recipients();

            // If we're searching from a from email address
            if (forEmailFrom)
            {
                Logger.Log(LogLevels.LOG_DEBUG, "Showing address book to search for a from email address.");

                // In sender mode only the To string is read. The first entry before ';' becomes
                // EmailFrom, trimmed, and EmailFrom is only replaced when it was non-null and
                // something was picked.
                safeRecipients = mapiUtils.AddressBook(null, null, true, false, 0,
                                null, null, null, owner.Handle.ToInt32());
                recipients.Init(safeRecipients, false);

                if (deliveryInfo.EmailFrom != null && recipients.To.Trim() != "")
                {
                    if (recipients.To.Contains(";"))
                    {
                        // For example, a To string of "a@x;b@y;" sets EmailFrom to "a@x".
                        deliveryInfo.EmailFrom = recipients.To.Substring(0, recipients.To.IndexOf(';'));
                    }
                    else
                    {
                        deliveryInfo.EmailFrom = recipients.To;
                    }
                    deliveryInfo.EmailFrom = deliveryInfo.EmailFrom.Trim();
                }
            }
            else if (forFax)
            {
                Logger.Log(LogLevels.LOG_DEBUG, "Showing address book to search for a fax address.");

                // Fax mode calls Init with forFaxOnly set, so entries become fax-style addresses.
                // For an entry whose address contains '/', Init shows a message box and
                // contributes an empty string when the fax number or company name is missing.
                safeRecipients = mapiUtils.AddressBook(null, null, false, false, 1,
                                null, null, null, owner.Handle.ToInt32());
                recipients.Init(safeRecipients, true);
                deliveryInfo.FaxNumber = deliveryInfo.FaxNumber?.Trim();
                if (deliveryInfo.FaxNumber != null)
                {
                    // The picked entries are appended after a ';' separator. A trimmed empty
                    // FaxNumber therefore becomes ";" plus the picked entries, and a null
                    // FaxNumber stays null.
                    if (deliveryInfo.FaxNumber.EndsWith(";"))
                    {
                        deliveryInfo.FaxNumber += recipients.To;
                    }
                    else
                    {
                        deliveryInfo.FaxNumber = deliveryInfo.FaxNumber + ";" + recipients.To;
                    }
                }
            }
            else
            {
                Logger.Log(LogLevels.LOG_DEBUG, "Showing address book to search for a to, cc, or bcc email address.");
                safeRecipients = mapiUtils.AddressBook(null, null, false, false, 3,
                                null, null, null, owner.Handle.ToInt32());

                // A null result is only logged. Init then yields empty strings, so the fields
                // below are only trimmed, apart from the added separator.
                if (safeRecipients == null)
                {
                    Logger.Log(LogLevels.LOG_ERROR, "Address book returned a null recipient set.");
                }

                recipients.Init(safeRecipients);
                // A separator is added only when the existing trimmed text is non-empty and lacks
                // one. For example, "a@x" with picked "b@y;" becomes "a@x;b@y;". A null field
                // stays null, and the same rule applies to Cc and Bcc below.
                deliveryInfo.EmailTo = deliveryInfo.EmailTo?.Trim();
                if (deliveryInfo.EmailTo != null)
                {
                    if (deliveryInfo.EmailTo.Length > 0 && !deliveryInfo.EmailTo.EndsWith(";"))
                    {
                        deliveryInfo.EmailTo += ";";
                    }
                    deliveryInfo.EmailTo += recipients.To;
                }
                deliveryInfo.EmailCc = deliveryInfo.EmailCc?.Trim();
                if (deliveryInfo.EmailCc != null)
                {
                    if (deliveryInfo.EmailCc.Length > 0 && !deliveryInfo.EmailCc.EndsWith(";"))
                    {
                        deliveryInfo.EmailCc += ";";
                    }
                    deliveryInfo.EmailCc += recipients.Cc;
                }
                deliveryInfo.EmailBcc = deliveryInfo.EmailBcc?.Trim();
                if (deliveryInfo.EmailBcc != null)
                {
                    if (deliveryInfo.EmailBcc.Length > 0 && !deliveryInfo.EmailBcc.EndsWith(";"))
                    {
                        deliveryInfo.EmailBcc += ";";
                    }
                    deliveryInfo.EmailBcc += recipients.Bcc;
                }
            }
            // Cleanup runs only after the fields have been updated. An exception earlier in the
            // method skips it.
            mapiUtils.Cleanup();
        }
        
        /// <summary>
        /// Add recipents to email.
        /// </summary>
        /// <param name="safeMailItem"> Redemption enabled e-mail.</param>
        /// <param name="addresses"> Array of addresses.</param>
        /// <param name="addressType"> Tells if it is an recipient, copy or blind copy reciepient.</param>
        /// <param name="showResolveDialog">Flag to indicate whether to show the "how to resolve dialog" if resolve failes</param>
        private static void AddRecipients(Redemption.SafeMailItem safeMailItem, string[] addresses,
                                          Microsoft.Office.Interop.Outlook.OlMailRecipientType addressType, Boolean showResolveDialog)
        {
            // A null item or a null address array adds nothing and reports nothing.
            if (safeMailItem == null || addresses == null)
            {
                return;
            }

            foreach (string emailAddress in addresses)
            {
                // Each address is added with the given recipient type, and Resolve's return value
                // is ignored here. SendEmail later reads each recipient's Resolved flag to decide
                // what to delete.
                Redemption.SafeRecipient recipient = safeMailItem.Recipients.Add(emailAddress);
                recipient.Type = (int)addressType;
                recipient.Resolve(showResolveDialog);
            }
        }

        /// <summary>
        /// Create a communication channel with the outlook application.
        /// </summary>
        protected override void OpenCommunicationWithApplication()
        {
            try
            {
                Logger.Log(LogLevels.LOG_DEBUG, "Creating Outlook instance");
                // Any failure here, including the null check below, is logged and rethrown as
                // EmailApplicationConnectionException. The original exception survives only in the
                // log.
                outlookApplication = new Microsoft.Office.Interop.Outlook.ApplicationClass();

                if (outlookApplication == null)
                {
                    Logger.Log(LogLevels.LOG_ERROR, "Outlook instance could not be created");
                    throw new EmailApplicationConnectionException("Failed to initialize communication with Outlook");
                }

                // The flag is set only after the Outlook object exists, which is the condition
                // SendEmail checks before doing anything.
                communicationWithApplicationOpen = true;
            }
            catch (Exception exc)
            {
                Logger.Log(LogLevels.LOG_ERROR, exc, "Failed to initialize communication with Outlook");
                throw new EmailApplicationConnectionException("Failed to initialize communication with Outlook");
            }
        }

        /// <summary>
        /// Closes the communication with the outlook application.
        /// </summary>
        protected override void CloseCommunicationWithApplication()
        {
            // Clearing the flag makes later SendEmail calls throw until Open runs again. The
            // Outlook reference is dropped without any further call on it.
            this.communicationWithApplicationOpen = false;
            this.outlookApplication = null;
        }

        /// <summary>
        /// Opens communication with our external application.
        /// </summary>
        public void Open()
        {
            // Open retries the whole connection attempt with the same retries and waitTime
            // settings that SendEmail uses for item creation.
            Retrier.RetryWhenException(() => this.OpenCommunicationWithApplication(), retries, waitTime);
        }

        /// <summary>
        /// Validates an email message for sendability.
        /// </summary>
        /// <param name="emailMessage">The email message to validate.</param>
        public void ValidateEmailMessage(EmailMessage emailMessage)
        {
            // SendEmail does not call this itself, so a caller that wants validation must call it
            // before sending.
            this.VerifyEmailMessageAsSendable(emailMessage);
        }

        /// <summary>
        /// Closes communication with our external application.
        /// </summary>
        public void Close()
        {
            this.CloseCommunicationWithApplication();
        }

        /// <summary>
        /// Gets or sets whether unresolved recipients are allowed.
        /// </summary>
        public bool AllowUnresolvedRecipients
        {
            // SendEmail reads this together with the client-wide setting when it decides whether
            // to delete unresolved recipients.
            get { return this.allowUnresolvedRecipients; }
            set { this.allowUnresolvedRecipients = value; }
        }
    }
}
