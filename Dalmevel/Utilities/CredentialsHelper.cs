/*
 * Prompts for a user name and password in a small modal dialog and hands them to the caller's
 * setter. It repeats until the caller's check reports that no credentials are needed, or until the
 * user cancels.
 */
using System;
using System.Windows.Forms;
using Dalmevel.DataModel.Data;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Asks the user for a data store's credentials until the store accepts them or the user cancels.
    /// </summary>
    public static class CredentialsHelper
    {
        /// <summary>
        /// True once credentialsRequired() no longer asks for credentials; false when the user cancels.
        /// </summary>
        public static bool GetCredentialsFromUser(string location, Func<bool> credentialsRequired, Action<UserCredential> setCredentials)
        {
            // The dialog is shown once before credentialsRequired is consulted, so even a store
            // that needs no credentials prompts once.
            do
            {
                UserCredential credential = AskUser(location);
                if (credential == null)
                {
                    return false;
                }
                // Credentials are applied before the check so that credentialsRequired can test
                // them; a rejected entry leads to another prompt.
                setCredentials(credential);
            }
            while (credentialsRequired());
            return true;
        }

        private static UserCredential AskUser(string location)
        {
            using (var form = new Form { Text = location, FormBorderStyle = FormBorderStyle.FixedDialog, Width = 360, Height = 170, StartPosition = FormStartPosition.CenterScreen })
            {
                var user = new TextBox { Left = 110, Top = 12, Width = 220 };
                var password = new TextBox { Left = 110, Top = 42, Width = 220, UseSystemPasswordChar = true };
                var ok = new Button { Text = "OK", Left = 170, Top = 80, DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", Left = 255, Top = 80, DialogResult = DialogResult.Cancel };
                form.Controls.AddRange(new Control[] { new Label { Text = "User name", Left = 10, Top = 15 }, user, new Label { Text = "Password", Left = 10, Top = 45 }, password, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                // The text is split at the first backslash only, so "corp\jo" gives Domain "corp"
                // and UserName "jo". Without a backslash, the whole text is the user name and
                // Domain is left unset.
                string[] parts = user.Text.Split(new[] { '\\' }, 2);
                return parts.Length == 2
                    ? new UserCredential { Domain = parts[0], UserName = parts[1], Password = password.Text }
                    : new UserCredential { UserName = user.Text, Password = password.Text };
            }
        }
    }
}
