using System;
using System.IO;
using System.Linq;
using Dalmevel.DataModel.Data;

namespace Dalmevel.Outlook
{
    /// <summary>
    /// Common part of the e-mail applications: the open/closed state of the connection to the mail
    /// application and the check that a message can be sent.
    /// </summary>
    public abstract class BaseEmailApplication
    {
        protected bool communicationWithApplicationOpen = false;

        protected abstract void OpenCommunicationWithApplication();

        protected abstract void CloseCommunicationWithApplication();

        /// <summary>
        /// A message is sendable when it has at least one non-empty recipient and every attachment file exists.
        /// </summary>
        /// <exception cref="ArgumentNullException">The message is null.</exception>
        /// <exception cref="InvalidCastException">A field of the message is not valid for sending.</exception>
        protected void VerifyEmailMessageAsSendable(EmailMessage emailMessage)
        {
            if (emailMessage == null)
                throw new ArgumentNullException("emailMessage");

            if (emailMessage.EmailTo.Count + emailMessage.EmailCc.Count + emailMessage.EmailBcc.Count == 0)
                throw new InvalidCastException("The email message has no recipients.");

            foreach (string recipient in emailMessage.EmailTo.Concat(emailMessage.EmailCc).Concat(emailMessage.EmailBcc))
                if (string.IsNullOrEmpty(recipient))
                    throw new InvalidCastException("The email message has an empty recipient.");

            foreach (string attachment in emailMessage.Attachments)
                if (!File.Exists(attachment))
                    throw new InvalidCastException("The attachment file does not exist: " + attachment);
        }
    }
}
