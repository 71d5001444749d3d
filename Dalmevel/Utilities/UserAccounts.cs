using System;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Account names in the form kept in the licensed user list: DOMAIN\user.
    /// </summary>
    public static class UserAccounts
    {
        /// <summary>
        /// Trims the name, turns user@domain.tld into DOMAIN\user and .\user into MACHINE\user.
        /// </summary>
        public static string GetCleanUserName(string userName)
        {
            string name = (userName ?? string.Empty).Trim();
            int at = name.IndexOf('@');
            if (at > 0 && name.IndexOf('\\') < 0)
                name = name.Substring(at + 1).Split('.')[0].ToUpperInvariant() + "\\" + name.Substring(0, at);
            else if (name.StartsWith(".\\"))
                name = Environment.MachineName + name.Substring(1);
            return name;
        }

        /// <summary>
        /// As GetCleanUserName, but an e-mail address stays an e-mail address.
        /// </summary>
        public static string GetCleanUserNameWithEmail(string userName)
        {
            string name = (userName ?? string.Empty).Trim();
            return name.IndexOf('@') > 0 && name.IndexOf('\\') < 0 ? name : GetCleanUserName(name);
        }

        public static string GetCurrentProcessUserName()
        {
            return Environment.UserDomainName + "\\" + Environment.UserName;
        }
    }
}
