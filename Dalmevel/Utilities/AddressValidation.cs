using System;
using System.Net.Mail;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Checks e-mail addresses before they are handed to a mail server.
    /// </summary>
    public static class AddressValidation
    {
        /// <summary>
        /// True for a bare address (no display name) of the form local@domain.
        /// </summary>
        public static bool ValidateEmailAddress(string address)
        {
            if (string.IsNullOrWhiteSpace(address))
                return false;
            try
            {
                MailAddress parsed = new MailAddress(address.Trim());
                return parsed.Address == address.Trim() && parsed.Host.Length > 0 && parsed.User.Length > 0;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
