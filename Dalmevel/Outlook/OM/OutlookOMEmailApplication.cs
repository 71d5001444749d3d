using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;
using Dalmevel.Outlook.Exceptions;
using Unity;
using STA = System.Threading;

namespace Dalmevel.Outlook.OM
{
    /// <summary>
    /// Sends mail through a live Outlook instance over COM. Open must succeed before SendEmail, and
    /// the address book methods use the application object that Open creates.
    /// </summary>
    public class OutlookOMEmailApplication : BaseOutlookEmailApplication, IEmailApplication
    {
        private bool allowUI = true;
        
        /// <summary>
        /// Outlook Classes required for communicating via Outlook using the Interop
        /// </summary>
        private Microsoft.Office.Interop.Outlook.NameSpace outlookNamespace;
        private Microsoft.Office.Interop.Outlook.Application outlookApplication;

        private IOutlookEmailSendDialog outlookEmailSendDialog;
        public OutlookOMEmailApplication(IOutlookEmailSendDialog outlookEmailSendDialog)
        {
            this.outlookEmailSendDialog = outlookEmailSendDialog;
        }
        public bool AllowUI
        {
            get { return allowUI; }
            set { allowUI = value; }
        }

        public void Open()
        {
            Retrier.RetryWhenException(() => { OpenCommunicationWithApplication(); }, retries, waitTime);
        }

        /// <summary>
        /// Validates that an email message is ready to be sent upon the email application.
        /// </summary>
        /// <param name="emailMessage">The EmailMessage to validate</param>
        /// <exception cref="InvalidCastException">Thrown when some of the emailMessage fields are not valid for sending</exception>
        public void ValidateEmailMessage(EmailMessage emailMessage)
        {
            VerifyEmailMessageAsSendable(emailMessage); // Verifies the message is sendable.
        }

        /// <summary>
        /// Sends the supplied email using Outlook through the COM Interface.
        /// </summary>
        /// <param name="emailMessage">The EmailMessage to send.</param>
        /// <param name="showEmail">Whether or not to show the email for review before sending.</param>
        /// <returns>The result of sending the email. True if successfull, false if the UI was shown and UI sendnig was cancelled.</returns>
        /// <exception cref="System.ArgumentNullException">If the emailMessage is null.</exception>
        /// <exception cref="System.InvalidOperationException">If no open communication with an email application has been established.</exception>
        /// <exception cref="EmailRecipientException">Cannot verify some or all recipients in Outlook Address Book.</exception>
        /// <exception cref="OutlookCOMException">Any COM exceptions that occur in Outlook.</exception>
        public SendEmailResult SendEmail(EmailMessage emailMessage, bool showEmail)
        {
            Logger.LogMethodStart();

            // The open-state check comes before the null check, so calling before Open throws
            // InvalidOperationException even for a null message.
            if (!communicationWithApplicationOpen)
                throw new InvalidOperationException("Communication with the application has not been opened. You must call Open before you can send emails.");

            if (emailMessage == null)
                throw new ArgumentNullException("emailMessage");

            SendEmailResult sendEmailResult = null;
            Microsoft.Office.Interop.Outlook.MailItem outlookMailItem = null;

            // method throws exceptions which will be caught by the exception handler around the call to SendEmail
            ExceptionHandler.Execute(() =>
            {
                Logger.Log(LogLevels.Detailed, emailMessage.ToString());
                sendEmailResult = new SendEmailResult();

                // This call to create a Mail Item seems to fail from time to time...
                Retrier.RetryWhenNullOrException(() => { return outlookMailItem = outlookApplication.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem); }, retries, waitTime);

                Logger.Log(LogLevels.Detailed, "Adding attachments to the email");
                // Add attachments. A missing attachment file aborts sending.
                foreach (string filePath in emailMessage.Attachments)
                {
                    if (File.Exists(filePath))
                    {
                        // The position argument is one past the body length, which places each
                        // attachment after the body text. BodyText is read here, so a null body
                        // fails as soon as the message has at least one attachment.
                        outlookMailItem.Attachments.Add(
                            filePath,
                            Microsoft.Office.Interop.Outlook.OlAttachmentType.olByValue,
                            emailMessage.BodyText.Length + 1,
                            Path.GetFileName(filePath)
                        );
                    }
                    else
                    {
                        // Sending is all-or-nothing for attachments. The first missing file throws
                        // before the subject, body or recipients are set.
                        Logger.Log(LogLevels.Fatal, $"Attachment file: {filePath} does not exist. Aborting Sending.");
                        throw new FileNotFoundException(filePath);
                    }
                }

                // Set the email subject
                outlookMailItem.Subject = emailMessage.Subject;

                // Handling formatting, depending on the email format.
                switch (emailMessage.EmailFormat)
                {
                    // Text format strips HTML from the body before setting it. Any format other
                    // than Text or Html leaves the body and body format unset.
                    case EmailFormats.Text:
                        Logger.Log(LogLevels.Detailed, "Setting email format to Text");
                        outlookMailItem.Body = HTMLUtilities.StripHTML(emailMessage.BodyText);
                        outlookMailItem.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatPlain;
                        break;

                    case EmailFormats.Html:
                        Logger.Log(LogLevels.Detailed, "Setting email format to HTML");
                        outlookMailItem.HTMLBody = emailMessage.BodyText;
                        outlookMailItem.BodyFormat = Microsoft.Office.Interop.Outlook.OlBodyFormat.olFormatHTML;
                        break;

                    default:
                        break;
                }

                // Handle Impersonation
                if (emailMessage.EmailFrom != "")
                {
                    // This call to create a Mail Item seems to fail from time to time...
                    Microsoft.Office.Interop.Outlook.MailItem outlookTempMailItem = null;
                    // The From address is test-resolved on a throwaway item, not on the real
                    // message. If it fails to resolve, the real message never carries an
                    // unresolvable sender.
                    Retrier.RetryWhenNullOrException(() => { return outlookTempMailItem = outlookApplication.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem); }, retries, waitTime);

                    Microsoft.Office.Interop.Outlook.Recipient testFromRecip = outlookTempMailItem.Recipients.Add(emailMessage.EmailFrom);
                    testFromRecip.Type = (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olOriginator; // dctOriginator == 0 - No BodyFormat Specified, but doesn't mater for this type

                    // At attempt to send from an email address not registered with Exchange always causes Outlook to throw up
                    // an message box even if this is done silently through the API. Don't want that. And can't deal with that 
                    // with the Dalmevel API from a Windows Service so instead we test the 'from' address to see if it validates.
                    if (testFromRecip.Resolve())
                    {
                        // SentOnBehalfOfName is set only after the address resolves. Otherwise the
                        // send aborts with OutlookEmailFromResolveException, which the handler
                        // below does not mark as handled.
                        outlookMailItem.SentOnBehalfOfName = emailMessage.EmailFrom;
                        sendEmailResult.SuccessEmailFrom = emailMessage.EmailFrom;
                    }
                    else
                    {
                        Logger.Log(LogLevels.Fatal, $"Failed to resolve the from address: {emailMessage.EmailFrom}. Aborting send.");
                        throw new OutlookEmailFromResolveException(emailMessage.EmailFrom);
                    }
                }

                // Add the recipients 
                // work around: this doesn't seem to be resolvable from the api. if a user opts in to send to unresolved addressees 
                // then it just adds the email address as an option and then fails to find them in the outbox. if your exchange server doesn't allow 
                // them then the bug arises because that's what it is trying to do and it still puts it in the outbox even though it can't do it. 
                // so no way of distinguishing it from any other sort of problem sending the message from the outbox. No matter, there is still 
                // user feedback of actual problem
                foreach (string toRecipient in emailMessage.EmailTo)
                {
                    // AddValidRecipientToMessage returns false only for an address that did not
                    // resolve while unresolved recipients are not allowed. Empty addresses throw
                    // instead, which aborts the whole send.
                    if (!AddValidRecipientToMessage(toRecipient, (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo, outlookMailItem, AllowUnresolvedRecipients))
                    {
                        // Each list is built as ';'-terminated text. For example, two good To
                        // addresses a@x and b@y give SuccessEmailsTo "a@x;b@y;".
                        sendEmailResult.UnsuccessEmailsTo += toRecipient + ";";
                    }
                    else
                    {
                        sendEmailResult.SuccessEmailsTo += toRecipient + ";";
                    }
                }
                foreach (string ccRecipient in emailMessage.EmailCc)
                {
                    if (!AddValidRecipientToMessage(ccRecipient, (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC, outlookMailItem, AllowUnresolvedRecipients))
                    {
                        sendEmailResult.UnsuccessEmailsCc += ccRecipient + ";";
                    }
                    else
                    {
                        sendEmailResult.SuccessEmailsCc += ccRecipient + ";";
                    }
                }
                foreach (string bccRecipient in emailMessage.EmailBcc)
                {
                    if (!AddValidRecipientToMessage(bccRecipient, (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC, outlookMailItem, AllowUnresolvedRecipients))
                    {
                        sendEmailResult.UnsuccessEmailsBcc += bccRecipient + ";";
                    }
                    else
                    {
                        sendEmailResult.SuccessEmailsBcc += bccRecipient + ";";
                    }
                }

                if (showEmail)
                {
                    Logger.Log(LogLevels.Detailed, "Showing Email dialog.");

                    outlookEmailSendDialog.SetMailItem(outlookMailItem);

                    Logger.Log(LogLevels.Detailed, "Outlook Mail Item Send returned");

                    bool userSent = outlookEmailSendDialog.Show();
                    // Result is true only if the review dialog reports that the user sent the
                    // message. Closing the window raises UserCancelledSending before the result is
                    // rewritten.
                    if (userSent)
                    {
                        sendEmailResult.Result = true;
                    }
                    else
                    {
                        Logger.Log(LogLevels.Detailed, "User cancelled sending by closing email window.");
                        OnUserCancelledSending(new EventArgs());
                        sendEmailResult.Result = false;
                        // Now have no way of knowing which ones were sent and which weren't in the case where
                        // the user cancels or the email fails to send to one or more addresses later.
                        // So we are going to report them all as not sent
                        sendEmailResult.UnsuccessEmailsTo += sendEmailResult.SuccessEmailsTo;
                        sendEmailResult.UnsuccessEmailsCc += sendEmailResult.SuccessEmailsCc;
                        sendEmailResult.UnsuccessEmailsBcc += sendEmailResult.SuccessEmailsBcc;
                        sendEmailResult.SuccessEmailsTo = string.Empty;
                        sendEmailResult.SuccessEmailsCc = string.Empty;
                        sendEmailResult.SuccessEmailsBcc = string.Empty;
                        sendEmailResult.UnsuccessEmailFrom = sendEmailResult.SuccessEmailFrom;
                        sendEmailResult.SuccessEmailFrom = string.Empty;
                    }
                }
                else if (outlookMailItem.Recipients.Count > 0)
                {
                    Logger.Log(LogLevels.Detailed, "Sending silently");
                    outlookMailItem.Send();

                    Logger.Log(LogLevels.Detailed, "Outlook Mail Item Send returned");
                    sendEmailResult.Result = true;

                    // Only SyncSendReceive triggers a manual send/receive. Every other mode relies
                    // on Outlook to flush the Outbox itself.
                    switch (outlookSyncMode)
                    {
                        // Undcoumented SyncMode based on existing codebase to force sending - not exposed on API Interface.
                        case OutlookSyncModes.SyncSendReceive:
                            // It has been necessary to manually trigger the send and receive using this code in the past - seems not to be needed with 2013 at the moment.

                            // Decided not to attempt to address problems with spelling mistakes in code - the properties have been left the same as any client upgrading
                            // may be referring to the old Sync* properties.
                            //This code ran immediately after the "Send()" so wasn't always sending the message - since the Dalmevel API has sent it will always exist in
                            //                  the Outbox.
                            Action syncSend = () =>
                            {
                                // COM collections are 1-based, so index 1 is the first sync
                                // object.
                                Microsoft.Office.Interop.Outlook.SyncObject outlookSyncObject = outlookNamespace.SyncObjects[1];
                                outlookSyncObject.Start();
                            };

                            // A failed send/receive is only logged. By this point Send has already
                            // returned and Result stays true.
                            ExceptionHandler.Execute(syncSend, null, (ex) => {
                                Logger.Log(LogLevels.Fatal, ex, "Failure attempting to manually trigger send/receive");
                                return true; // Exception Handled
                            });

                            break;

                        default:
                            break;
                    }
                }

                Logger.Log(LogLevels.Detailed, $"Returning {sendEmailResult.Result}");
            }, 
            null,                            
            ex => // When exception is caught by ExceptionHandler test the exception to handle
            {
                // Runs for any exception thrown in the send body. It rebuilds the result so that
                // every requested address, and the From address, is reported as failed and no
                // address is reported as sent, whatever was added before the failure.
                Logger.Log(LogLevels.Fatal, ex.GetType().ToString() + " - " + ex.Message);
                // Fill fail email object because the function is exited.
                sendEmailResult.Result = false;
                sendEmailResult.UnsuccessEmailFrom = emailMessage.EmailFrom;
                foreach (string bccRecipient in emailMessage.EmailBcc) { sendEmailResult.UnsuccessEmailsBcc += bccRecipient + ";"; }
                foreach (string ccRecipient in emailMessage.EmailCc) { sendEmailResult.UnsuccessEmailsCc += ccRecipient + ";"; }
                foreach (string toRecipient in emailMessage.EmailTo) { sendEmailResult.UnsuccessEmailsTo += toRecipient + ";"; }
                sendEmailResult.SuccessEmailsTo = string.Empty;
                sendEmailResult.SuccessEmailsCc = string.Empty;
                sendEmailResult.SuccessEmailsBcc = string.Empty;
                sendEmailResult.SuccessEmailFrom = string.Empty;

                // Determine if the exception that is thrown would be thrown elsewhere in this method or not
                if (ex is System.Runtime.InteropServices.COMException ||
                    ex is InvalidCastException ||
                    ex is FileNotFoundException)
                {
                    return true; // Exception handled.
                }

                return false;
            });

            return sendEmailResult;
        }

        public void Close()
        {
            CloseCommunicationWithApplication();
        }
        /// <summary>
        /// Adds the picked addresses to the message passed in. Cancelling the dialog or picking
        /// nobody leaves the message unchanged.
        /// </summary>
        public void ShowAddressBook(ref EmailMessage emailMessage)
        {
            Logger.LogMethodStart();

            try
            {
                Microsoft.Office.Interop.Outlook.SelectNamesDialog namesDialog = outlookApplication.Session.GetSelectNamesDialog();
                namesDialog.ShowOnlyInitialAddressList = false;

                bool isOk = namesDialog.Display();

                if (isOk)
                {
                    Microsoft.Office.Interop.Outlook.Recipients recipients = namesDialog.Recipients;
                    
                    try
                    {
                        var recipientsCount = recipients.Count;
                        if (recipientsCount == 0)
                            return;

                        foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in recipients)
                        {
                            string emailAddress = GetEmailAddressFromRecipient(recipient);

                            // Entries of any type other than To, CC or BCC are dropped.
                            switch (recipient.Type)
                            {
                                case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olTo:
                                    emailMessage.EmailTo.Add(emailAddress);
                                    break;
                                case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olCC:
                                    emailMessage.EmailCc.Add(emailAddress);
                                    break;
                                case (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC:
                                    emailMessage.EmailBcc.Add(emailAddress);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (ArgumentNullException ex)
                    {
                        Logger.Log(LogLevels.Fatal, ex, "Failed to get recipients from address book");
                    }
                }
                
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Fatal, ex);
                if (ex is COMException)
                    throw new OutlookAddressBookException("Unexpected error showing the Outlook Address Book.", ex);
                else
                    throw;
            }
        }

        /// <summary>
        /// Returns one fax number, or "" when the dialog is cancelled, nothing is picked, the pick
        /// does not resolve or no fax is found.
        /// </summary>
        public String ShowAddressBookForFax()
        {
            Logger.LogMethodStart();

            String faxNumber = "";

            try
            {
                Microsoft.Office.Interop.Outlook.SelectNamesDialog namesDialog = outlookApplication.Session.GetSelectNamesDialog();
                namesDialog.ShowOnlyInitialAddressList = false;

                // hide to, cc and BCC
                namesDialog.NumberOfRecipientSelectors = Microsoft.Office.Interop.Outlook.OlRecipientSelectors.olShowNone;
                namesDialog.AllowMultipleSelection = false;

                bool isOk = namesDialog.Display();

                if (isOk)
                {
                    Microsoft.Office.Interop.Outlook.Recipients recipients = namesDialog.Recipients;

                    try
                    {
                        var recipientsCount = recipients.Count;
                        if (recipientsCount == 0)
                            return faxNumber;

                        // More than one pick throws InvalidOperationException. The inner catch
                        // does not take it, so the outer catch rethrows it.
                        if (recipientsCount > 1)
                            throw new InvalidOperationException();

                        foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in recipients)
                        {
                            // An entry that does not resolve leaves the result as "".
                            if (recipient.Resolve())
                            {
                                Microsoft.Office.Interop.Outlook.ContactItem exContact = recipient.AddressEntry.GetContact();
                                if (exContact != null)
                                {
                                    // find fax
                                    if (!string.IsNullOrEmpty(exContact.BusinessFaxNumber))
                                    {
                                        faxNumber = exContact.BusinessFaxNumber;
                                    }
                                    else if (!string.IsNullOrEmpty(exContact.HomeFaxNumber))
                                    {
                                        faxNumber = exContact.HomeFaxNumber;
                                    }
                                    else if (!string.IsNullOrEmpty(exContact.OtherFaxNumber))
                                    {
                                        faxNumber = exContact.OtherFaxNumber;
                                    }
                                    else
                                    {
                                        // This ArgumentException is caught by the inner catch
                                        // below, so the caller gets "" rather than an exception.
                                        throw new ArgumentException("No fax number found in Exchange contact");
                                    }
                                }
                                else
                                {
                                    // If the entry is not a contact, an Exchange user is tried
                                    // next, then a distribution list.
                                    Microsoft.Office.Interop.Outlook.ExchangeUser exUser = recipient.AddressEntry.GetExchangeUser();
                                    if (exUser != null)
                                    {
                                        String fax = null;
                                        try
                                        {
                                            // A COM failure here leaves fax null, which leads to
                                            // the "no fax" path and a result of "".
                                            fax = (string)exUser.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x3A23001F");
                                        }
                                        catch (COMException ex)
                                        {
                                            // Fax number property inaccessible or doesn't exist
                                            Logger.Log(LogLevels.Warning, ex, "Fax number property inaccessible or doesn't exist in Exchange contact");
                                        }

                                        if (!string.IsNullOrEmpty(fax))
                                        {
                                            faxNumber = fax;
                                        }
                                        else
                                        {
                                            throw new ArgumentException("No fax number found in Exchange contact");
                                        }
                                    }
                                    else
                                    {
                                        Microsoft.Office.Interop.Outlook.ExchangeDistributionList exDistro = recipient.AddressEntry.GetExchangeDistributionList();
                                        if (exDistro != null)
                                        {
                                            String fax = null;
                                            try
                                            {
                                                fax = (string)exDistro.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x3A23001F");
                                            }
                                            catch (COMException ex)
                                            {
                                                // Fax number property inaccessible or doesn't exist
                                                Logger.Log(LogLevels.Warning, ex, "Fax number property inaccessible or doesn't exist in Exchange distribution list contact");
                                            }

                                            if (!string.IsNullOrEmpty(fax))
                                            {
                                                faxNumber = fax;
                                            }
                                            else
                                            {
                                                throw new ArgumentException("No fax number found in Exchange distribution list contact");
                                            }
                                        }
                                        else
                                        {
                                            throw new OutlookAddressBookException("Cannot locate fax address for recipient");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (ArgumentException ex)
                    {
                        Logger.Log(LogLevels.Fatal, ex, "Failed to get recipients from address book");
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Fatal, ex);
                if (ex is System.Runtime.InteropServices.COMException)
                    throw new OutlookAddressBookException("Unexpected error showing the Outlook Address Book.", ex);
                else
                    throw;
            }
            return faxNumber;
        }

        /// <summary>
        /// Returns the single picked address, or "" on cancel or an empty pick. More than one pick
        /// throws InvalidOperationException.
        /// </summary>
        public String ShowAddressBookForFrom()
        {
            Logger.LogMethodStart();

            String email = "";

            try
            {
                Microsoft.Office.Interop.Outlook.SelectNamesDialog namesDialog = outlookApplication.Session.GetSelectNamesDialog();
                namesDialog.ShowOnlyInitialAddressList = false;

                // hide to, cc and BCC
                namesDialog.NumberOfRecipientSelectors = Microsoft.Office.Interop.Outlook.OlRecipientSelectors.olShowNone;
                namesDialog.AllowMultipleSelection = false;

                bool isOk = namesDialog.Display();

                if (isOk)
                {
                    Microsoft.Office.Interop.Outlook.Recipients recipients = namesDialog.Recipients;

                    try
                    {
                        var recipientsCount = recipients.Count;
                        if (recipientsCount == 0)
                            return email;

                        if (recipientsCount > 1)
                            throw new InvalidOperationException();

                        foreach (Microsoft.Office.Interop.Outlook.Recipient recipient in recipients)
                        {
                            // This loop runs exactly once, since the count was checked to be 1.
                            email = GetEmailAddressFromRecipient(recipient);
                        }
                    }
                    catch (ArgumentNullException ex)
                    {
                        Logger.Log(LogLevels.Fatal, ex, "Failed to get recipients from address book");
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Fatal, ex);
                if (ex is COMException)
                    throw new OutlookAddressBookException("Unexpected error showing the Outlook Address Book.", ex);
                else
                    throw;
            }
            return email;
        }

        private static string GetEmailAddressFromRecipient(Microsoft.Office.Interop.Outlook.Recipient recipient)
        {
            string emailAddress = "";

            Microsoft.Office.Interop.Outlook.PropertyAccessor accessor = recipient.PropertyAccessor;
            // ToString is called on the raw property value, so a null value throws here instead of
            // returning "".
            emailAddress = accessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x39FE001E").ToString();

            return emailAddress;
        }

        private bool AddValidRecipientToMessage(string recipient, int recipientType, Microsoft.Office.Interop.Outlook.MailItem message, bool allowUnresolved)
        {
            if (string.IsNullOrEmpty(recipient))
            {
                Logger.Log(LogLevels.Fatal, $"AddValidRecipientToMessage called with bad param: recipient");
                throw new ArgumentException("An empty string is not a valid recipient email address", "recipient");
            }

            // Accepts only 0 to 3, the values of OlMailRecipientType: originator, To, CC and BCC.
            if (recipientType < (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olOriginator || recipientType > (int)Microsoft.Office.Interop.Outlook.OlMailRecipientType.olBCC)
            {
                Logger.Log(LogLevels.Fatal, $"AddValidRecipientToMessage recipient has an unknown type.");
                throw new ArgumentException($"Invalid recipient Type: {recipientType}", recipientType.ToString());
            }

            if (message == null)
            {
                Logger.Log(LogLevels.Fatal, $"AddValidRecipientToMessage called with null param: message");
                throw new ArgumentNullException("message");
            }

            try
            {
                // The Type must be set before Resolve so the entry is resolved in its intended
                // slot.
                Microsoft.Office.Interop.Outlook.Recipient recip = message.Recipients.Add(recipient);
                recip.Type = recipientType;

                // Built this way because Dalmevel can also mark recipients resolved if Outlook cannot. The client app can control if this is allowed. allowUnresolved = true;
                if (!recip.Resolve() && !allowUnresolved)
                {
                    Logger.Log(LogLevels.Warning,
                        $"Failed to resolve recipient '{recipient}' of type {recipientType} using Outlook. Adding to the failed list.");

                    // The unresolved entry was already added to the message, so it is removed by
                    // its index to keep it from being sent.
                    message.Recipients.Remove(recip.Index);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Fatal, $"Unexpected error resolving recipients with Outlook Session: Exception: {ex.Message}");
                // The failure is logged and rethrown unchanged, so the caller's handler decides
                // the outcome.
                throw;
            }

            return true;
        }

        #region IEmailApplication Members

        public event EventHandler UserCancelledSending;
        public void OnUserCancelledSending(EventArgs e)
        {
            if (UserCancelledSending != null)
            {
                // The event is raised with a null sender.
                UserCancelledSending(null, e);
            }
        }

        #endregion

        protected override void OpenCommunicationWithApplication()
        {
            Logger.LogMethodStart();
            // Closing first lets Open be called again, and lets Retrier repeat it, starting from a
            // reset state.
            CloseCommunicationWithApplication();

            try
            {
                // Check if Outlook is running
                var openOutlookProcess = Process.GetProcessesByName("OUTLOOK").Where(x => x.SessionId == Process.GetCurrentProcess().SessionId);
                if (!openOutlookProcess.Any())
                {
                    Logger.Log(LogLevels.None, "Outlook is not running. Starting a new instance and connecting.");
                    outlookApplication = new Microsoft.Office.Interop.Outlook.Application();
                    outlookNamespace = outlookApplication.GetNamespace("MAPI");
                    // The returned folder is discarded. The call is made only for its effect on
                    // the newly started instance.
                    outlookNamespace.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderOutbox);
                }
                else
                {
                    Logger.Log(LogLevels.None, "Outlook is running already. Logging on to existing profile sesison.");
                    outlookApplication = new Microsoft.Office.Interop.Outlook.Application();
                    outlookNamespace = outlookApplication.GetNamespace("MAPI");
                    // Empty profile and password log on to the session of the instance that is
                    // already running.
                    outlookNamespace.Logon("", "");
                }

                communicationWithApplicationOpen = true;
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Fatal, ex, "Failed to initialize communication with Outlook");
                throw new EmailApplicationConnectionException("Failed to initialize communication with Outlook");
            }

            // Check that it really is open...
            if (outlookApplication == null || outlookNamespace == null)
            {
                Logger.Log(LogLevels.Fatal, "Failed to initialize communication with Outlook.");
                throw new EmailApplicationConnectionException("Failed to initialize communication with Outlook");
            }
        }

        protected override void CloseCommunicationWithApplication()
        {
            // Only drops the references and the open flag. Outlook itself is never told to quit
            // here.
            communicationWithApplicationOpen = false;
            outlookApplication = null;
            outlookNamespace = null;
        }

        #region IEmailApplication Members
        /// <summary>
        /// The explicit interface property forwards to the base class value, which SendEmail reads
        /// for every recipient.
        /// </summary>
        bool IEmailApplication.AllowUnresolvedRecipients
        {
            get
            {
                return this.AllowUnresolvedRecipients;
            }
            set
            {
                this.AllowUnresolvedRecipients = value;
            }
        }
        #endregion
    }
}
