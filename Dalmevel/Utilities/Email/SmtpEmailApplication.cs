/*
 * Sends an EmailMessage over SMTP using server settings read from the shared ZDSettings singleton.
 * Callers must call Open before SendEmail. Open and Close only toggle the inherited
 * communicationWithApplicationOpen flag, which SendEmail checks before doing anything. Each
 * SendEmail builds a fresh SMTP client, fills in server name, port and credentials, and supplies a
 * validated default sender when the message has none, then hands the message to that client.
 * Argument, invalid-operation and SMTP exceptions are logged and turn into a default
 * SendEmailResult, while any other exception propagates.
 */
using System;
using System.Net.Mail;
using Dalmevel.Core;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Outlook;
using Dalmevel.SmtpDelivery;

namespace Dalmevel.Utilities.Email
{
    public class SmtpEmailApplication : BaseEmailApplication, IEmailApplication
    {
        /// <summary>
        /// Replaced on every SendEmail call, so no client state carries over from one send to the
        /// next.
        /// </summary>
        private ISmtpClient smtpDeliver;
        private bool allowUI = true;
        private bool allowUnresolvedRecipients = false;

        public SmtpEmailApplication()
        {
        }

        public bool AllowUI
        {
            get { return allowUI; }
            set { allowUI = value; }
        }

        /// <summary>
        /// Returns the client's result, or a new default SendEmailResult when one of the expected
        /// exception types is caught during validation or sending.
        /// </summary>
        public SendEmailResult SendEmail(EmailMessage emailMessage, bool showEmail)
        {
            Logger.LogMethodStart();

            // The flag is set by OpenCommunicationWithApplication and cleared by Close, so calling
            // SendEmail after Close also throws here.
            if (!communicationWithApplicationOpen)
            {
                throw new InvalidOperationException("Communication with the " +
                    "application has not been opened. You must call Open before " +
                    "you can send emails.");
            }

            // Settings are read on every send, so changed server settings apply to the next
            // message without reopening.
            ZDSettings theSettings = ZDSettings.TheSettings;
            this.smtpDeliver = new Dalmevel.SmtpDelivery.SmtpClient();
            this.smtpDeliver.ServerName = theSettings.ServerName;
            this.smtpDeliver.ServerPort = theSettings.ServerPort;
            this.smtpDeliver.ServerPassword = theSettings.RealPassword;
            this.smtpDeliver.ServerUsername = theSettings.ServerUsername;
            // Created before the try so the catch path can return it unchanged as the failure
            // result.
            SendEmailResult result = new SendEmailResult();

            try
            {
                // Validation of the emails
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.debug, "Validating emails");

                // Only an exactly empty sender triggers the fallback; a null EmailFrom is not
                // equal to "" and skips it.
                if (emailMessage.EmailFrom == "")
                {
                    // If the configured default sender fails validation, the client's ServerFrom
                    // is left unset, only a warning is raised, and the send still goes ahead.
                    if (AddressValidation.ValidateEmailAddress(ZDSettings.TheSettings.ServerFrom))
                    {
                        this.smtpDeliver.ServerFrom = ZDSettings.TheSettings.ServerFrom;
                    }
                    else
                    {
                        // The warning is raised against the message's batch and document, with the
                        // rejected address formatted into the translated text.
                        StaticEvents.NewMessage(
                            new GenericMessageEventArgs(
                                emailMessage.BatchId,
                                emailMessage.DocumentName,
                                Dalmevel.DataModel.Enums.LogMessageType.warning,
                                string.Format(
                                    Translator.GetTranslatedString("msgforsendlog.smtpemailfromsettinginvalid"),
                                    ZDSettings.TheSettings.ServerFrom)));
                    }
                }

                result = this.smtpDeliver.SendEmail(emailMessage);
            }
            catch (Exception exc)
            {
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.error, exc, exc.Message);

                // These three types count as expected send failures: they are logged and the
                // default result is returned. Anything else is rethrown by the bare throw, which
                // keeps the original stack trace.
                if ((exc is ArgumentException) ||
                    (exc is InvalidOperationException) ||
                    (exc is SmtpException))
                {
                    // Expected failures are logged and the default result is returned.
                }
                else
                {
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Interface implementation
        /// </summary>
        public void Open()
        {
            // Only sets the open flag; no connection to the server is made until SendEmail runs.
            OpenCommunicationWithApplication();
        }

        /// <summary>
        /// Interface implementation
        /// </summary>
        public void ValidateEmailMessage(EmailMessage emailMessage)
        {
            // Delegates to the base class check; this class adds no SMTP-specific validation of
            // its own.
            VerifyEmailMessageAsSendable(emailMessage);
        }

        /// <summary>
        /// Interface implementation
        /// </summary>
        public void Close()
        {
            CloseCommunicationWithApplication();
        }

        #region IEmailApplication Members

        /// <summary>
        /// Allow us to send unresolved recipients if this is true.
        /// </summary>
        public bool AllowUnresolvedRecipients
        {
            get
            {
                return this.allowUnresolvedRecipients;
            }
            set
            {
                this.allowUnresolvedRecipients = value;
            }
        }

        /// <summary>
        /// Backing delegate for the explicit add and remove accessors of UserCancelledSending.
        /// </summary>
        private EventHandler UserCancelledSendingHandler;

        /// <summary>
        /// Only applies to Outlook integration
        /// </summary>
        public event EventHandler UserCancelledSending
        {
            add
            {
                UserCancelledSendingHandler += value;
            }
            remove
            {
                UserCancelledSendingHandler -= value;
            }
        }

        #endregion

        #region Opening/Closing Communication

        protected override void OpenCommunicationWithApplication()
        {
            try
            {
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.debug, "Creating SMTP client");
                // Marks the session open; SendEmail refuses to run until this flag is true.
                this.communicationWithApplicationOpen = true;
            }
            catch (Exception ex)
            {
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.error, ex, "Failed to initialize communication with SMTP server");

                if ((ex is ArgumentException) ||
                    (ex is InvalidOperationException) ||
                    (ex is SmtpException))
                {
                    // Expected failure types are wrapped in EmailApplicationConnectionException,
                    // so callers see a single connection error type; other exceptions rethrow
                    // unchanged.
                    throw new EmailApplicationConnectionException(
                                "Failed to initialize communication with SMTP Server");
                }
                else
                {
                    throw;
                }
            }
        }

        protected override void CloseCommunicationWithApplication()
        {
            // After this, SendEmail throws InvalidOperationException until Open is called again.
            this.communicationWithApplicationOpen = false;
        }

        #endregion
    }
}
