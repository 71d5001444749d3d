/*
 * Describes an SMTP sender whose server settings are set as properties before SendEmail sends one
 * message and reports accepted and rejected addresses.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.SmtpDelivery
{
    public interface ISmtpClient
    {
        string ServerUsername { get; set; }
        string ServerPassword { get; set; }

        string ServerFrom { get; set; }

        string ServerName { get; set; }

        int ServerPort { get; set; }

        bool Secure { get; set; }

        SendEmailResult SendEmail(EmailMessage emailMessage);
    }
}
