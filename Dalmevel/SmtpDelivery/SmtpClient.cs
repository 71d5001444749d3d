/*
 * Sends one email through System.Net.Mail using connection settings that callers set as properties
 * before each send. SendEmail first calls Open to build a fresh framework SMTP client from
 * ServerName, ServerPort and the credentials. It then validates the sender and recipients, copies
 * subject, body and attachments onto a MailMessage, applies Secure and sends. Accepted and
 * rejected addresses are recorded in a SendEmailResult along the way. Any exception marks the
 * result as failed and is rethrown, and attachments are disposed whether or not the send succeeds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mail;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;

namespace Dalmevel.SmtpDelivery
{
    public class SmtpClient : ISmtpClient
    {
        #region Properties
        private bool _Secure;
        private int _ServerPort = 25; // SMTP Default port
        /// <summary>
        /// Replaced by Open on every SendEmail call, so the send step always uses the client built
        /// for the current call.
        /// </summary>
        private System.Net.Mail.SmtpClient smtpClient;

        public string ServerUsername { get; set; }

        public string ServerPassword { get; set; }

        public string ServerFrom { get; set; }

        public string ServerName { get; set; }

        public int ServerPort
        {
            get { return _ServerPort; }
            set { _ServerPort = value; }
        }

        public bool Secure
        {
            get { return _Secure; }
            set { _Secure = value; }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Returns only when the message was sent; every failure path, including a rejected sender
        /// or a missing attachment, ends in a rethrow, so on failure the result object never
        /// reaches the caller.
        /// </summary>
        public SendEmailResult SendEmail(EmailMessage emailMessage)
        {
            Logger.LogMethodStart();
            
            SendEmailResult output = new SendEmailResult();

            using (MailMessage message = new MailMessage())
            {
                try
                {
                    // Called inside the try so that a failure creating the client goes through the
                    // same logging and result handling as later failures.
                    Open();

                    Logger.Log(message: "Validating emails");

                    string emailFromAddress = emailMessage.EmailFrom;
                    // An empty EmailFrom falls back to ServerFrom, which must itself pass
                    // validation; the chosen address is then checked again by the same validator
                    // below.
                    if (emailFromAddress == "")
                    {
                        if (AddressValidation.ValidateEmailAddress(ServerFrom))
                        {
                            emailFromAddress = ServerFrom;
                        }
                        else
                        {
                            Logger.Log(LogLevels.WARNING, "Email From and Server From fields not valid {0}", ServerFrom);
                            throw new InvalidEmailFromAddressException($"From field: {emailFromAddress}, Server from: {ServerFrom}");
                        }
                    }
                    // The sender is the one address whose rejection is fatal, unlike the
                    // recipients below.
                    if (AddressValidation.ValidateEmailAddress(emailFromAddress))
                    {
                        message.From = new MailAddress(emailFromAddress);
                        output.SuccessEmailFrom = emailFromAddress;
                    }
                    else
                    {
                        output.UnsuccessEmailFrom = emailFromAddress;
                        Logger.Log(message: $"Invalid From Address: {emailFromAddress}");
                        throw new InvalidEmailFromAddressException(emailFromAddress);
                    }

                    // This checks only that some recipient was given, before any is validated; a
                    // message whose recipients are all invalid still passes here.
                    if (emailMessage.EmailTo.Count == 0 && emailMessage.EmailCc.Count == 0 && emailMessage.EmailBcc.Count == 0)
                    {
                        throw new InvalidEmailAddressException("No recipient addresses specified");
                    }

                    // Invalid To addresses are skipped rather than fatal, and each address is
                    // added to its Success or Unsuccess field followed by ';'. For To = [first,
                    // second], with first accepted and second rejected, SuccessEmailsTo gains
                    // "first;" and UnsuccessEmailsTo gains "second;".
                    foreach (string email in emailMessage.EmailTo)
                    {
                        if (AddressValidation.ValidateEmailAddress(email))
                        {
                            message.To.Add(email);
                            output.SuccessEmailsTo = output.SuccessEmailsTo + email + ";";
                        }
                        else
                        {
                            output.UnsuccessEmailsTo = output.UnsuccessEmailsTo + email + ";";
                        }
                    }

                    // Cc and Bcc follow the same rule as To, and each has its own pair of result
                    // fields.
                    foreach (string email in emailMessage.EmailCc)
                    {
                        if (AddressValidation.ValidateEmailAddress(email))
                        {
                            message.CC.Add(email);
                            output.SuccessEmailsCc += email + ";";
                        }
                        else
                        {
                            output.UnsuccessEmailsCc += email + ";";
                        }
                    }

                    foreach (string email in emailMessage.EmailBcc)
                    {
                        if (AddressValidation.ValidateEmailAddress(email))
                        {
                            message.Bcc.Add(email);
                            output.SuccessEmailsBcc += email + ";";
                        }
                        else
                        {
                            output.UnsuccessEmailsBcc += email + ";";
                        }
                    }

                    // The body is set to the raw text here, so a format not handled by the switch
                    // is sent unchanged with IsBodyHtml left false.
                    message.Subject = emailMessage.Subject;
                    message.Body = emailMessage.BodyText;

                    switch (emailMessage.EmailFormat)
                    {
                        case EmailFormats.Text:
                            Logger.Log(message: "Email format set to Text");
                            // Text format removes the HTML from the body instead of sending the
                            // markup as literal text.
                            message.Body = HTMLUtilities.StripHTML(emailMessage.BodyText);
                            break;
                        case EmailFormats.HTML:
                            Logger.Log(message: "Email format set to HTML");
                            message.Body = emailMessage.BodyText;
                            message.IsBodyHtml = true;
                            break;
                    }

                    Logger.Log(message: "Adding attachment paths. Total: {0}", values: emailMessage.Attachments.Count);
                    // A missing file aborts the whole send instead of sending the message without
                    // it.
                    foreach (string attachmentPath in emailMessage.Attachments)
                    {
                        if (File.Exists(attachmentPath))
                        {
                            message.Attachments.Add(new Attachment(attachmentPath));
                        }
                        else
                        {
                            Logger.Log(LogLevels.ERROR, $"Attachment file: {attachmentPath} does not exist. Aborting Sending.");
                            throw new MissingEmailAttachmentException(attachmentPath);
                        }
                    }

                    Logger.Log(message: "Adding attachment streams. Total: {0}", values: emailMessage.AttachmentStreams.Count);
                    foreach (KeyValuePair<string, Stream> attachmentStream in emailMessage.AttachmentStreams)
                    {
                        // A stream entry needs both a non-null stream and a non-empty key, which
                        // becomes the attachment name; if either is missing, the send is aborted.
                        if (!(attachmentStream.Value == null || string.IsNullOrEmpty(attachmentStream.Key)))
                        {
                            message.Attachments.Add(new Attachment(attachmentStream.Value, attachmentStream.Key));
                        }
                        else
                        {
                            Logger.Log(LogLevels.ERROR, $"Attachment stream: {attachmentStream.Key} does not exist. Aborting Sending.");
                            throw new MissingEmailAttachmentException(attachmentStream.Key);
                        }
                    }

                    // Secure is applied just before sending, on the client that Open created for
                    // this call.
                    smtpClient.EnableSsl = Secure;
                    Logger.Log(message: "Sending SMTP email");
                    smtpClient.Send(message);
                    // Result is set true only after Send returns without throwing.
                    output.Result = true;
                }
                catch (Exception ex)
                {
                    // Every exception raised by Open, validation, the attachment steps or Send
                    // lands here.
                    Logger.Log(LogLevels.ERROR, ex, ex.Message);

                    // When the server rejects some recipients, each failed address is appended to
                    // UnsuccessEmailsTo, whichever list it came from, and the success fields are
                    // left as they were.
                    if (ex is SmtpFailedRecipientsException)
                    {
                        SmtpFailedRecipientsException internalEx = ex as SmtpFailedRecipientsException;
                        for (int i = 0; i < internalEx.InnerExceptions.Length; i++)
                        {
                            output.UnsuccessEmailsTo += internalEx.InnerExceptions[i].FailedRecipient;
                        }
                    }
                    else
                    {
                        // For any other failure nothing was sent, so every address recorded as
                        // successful is moved to its matching unsuccessful field and the success
                        // field is cleared.
                        output.UnsuccessEmailFrom = output.SuccessEmailFrom;
                        output.SuccessEmailFrom = string.Empty;
                        output.UnsuccessEmailsTo += output.SuccessEmailsTo;
                        output.SuccessEmailsTo = string.Empty;
                        output.UnsuccessEmailsCc += output.SuccessEmailsCc;
                        output.SuccessEmailsCc = string.Empty;
                        output.UnsuccessEmailsBcc += output.SuccessEmailsBcc;
                        output.SuccessEmailsBcc = string.Empty;
                    }

                    output.Result = false;
                    throw ex;
                }
                finally
                {
                    // Runs on success and failure alike, disposing each attachment and then the
                    // collection. A dispose that throws is logged, and it neither stops the
                    // remaining disposals nor replaces the exception already propagating.
                    foreach (Attachment attachment in message.Attachments)
                    {
                        try
                        {
                            attachment.Dispose();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(LogLevels.ERROR, ex, $"Attachment: Cannot dispose Attachment: {ex.Message}");
                        }
                    }
                    try
                    {
                        message.Attachments.Dispose();
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(LogLevels.ERROR, ex, $"Attachment: Cannot dispose Attachments: {ex.Message}");
                    }
                }
            }

            return output;
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Builds a new framework SMTP client on each send, attaching credentials only when neither
        /// the username nor the password is the empty string.
        /// </summary>
        private void Open()
        {
            try
            {
                Logger.Log(message: "Creating SMTP client");

                smtpClient = new System.Net.Mail.SmtpClient(ServerName, ServerPort);
                if (ServerUsername != string.Empty && ServerPassword != string.Empty)
                    smtpClient.Credentials = new NetworkCredential(ServerUsername, ServerPassword);
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.ERROR, ex, "Failed to initialize communication with SMTP server");
                // Exceptions other than ArgumentException and InvalidOperationException propagate
                // unchanged; those two end in the EmailApplicationConnectionException thrown at
                // the end of this block.
                if (!(ex is ArgumentException || ex is InvalidOperationException))
                    throw;

                if (ex is SmtpException)
                {
                    SmtpException smtpEx = ex as SmtpException;
                    switch (smtpEx.StatusCode)
                    {
                        case SmtpStatusCode.ClientNotPermitted:
                            throw new EmailDeliveryAuthenticationException();
                        case SmtpStatusCode.MustIssueStartTlsFirst:
                            throw new EmailDeliveryTLSException();
                        case SmtpStatusCode.ServiceClosingTransmissionChannel:
                            throw new System.TimeoutException();
                    }
                }

                throw new EmailApplicationConnectionException("Failed to initialize communication with SMTP Server");
            }
        }        
        #endregion
    }
}
