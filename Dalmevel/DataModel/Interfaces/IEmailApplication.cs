/*
 * Email client wrapper with flags for allowing UI and unresolved recipients. It opens, validates,
 * sends (optionally showing the email) and closes, and raises an event when the user cancels
 * sending.
 */
using System;
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IEmailApplication
    {
        bool AllowUI { get; set; }
        bool AllowUnresolvedRecipients { get; set; }

        void Open();
        void ValidateEmailMessage(EmailMessage emailMessage);
        SendEmailResult SendEmail(EmailMessage emailMessage, bool showEmail);
        void Close();
        event EventHandler UserCancelledSending;
    }
}
