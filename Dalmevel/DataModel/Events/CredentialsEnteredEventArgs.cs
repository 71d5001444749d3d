using System;
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Events
{
    /// <summary>
    /// The credentials a user entered in a view.
    /// </summary>
    public class CredentialsEnteredEventArgs : EventArgs
    {
        public UserCredential Credentials { get; private set; }

        public CredentialsEnteredEventArgs(UserCredential credentials)
        {
            this.Credentials = credentials;
        }
    }
}
