/*
 * Loads and saves user credentials by target name; saving returns a success flag.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface ICredentialStore
    {
        UserCredential LoadCredentials(string targetName);
        bool SaveCredentials(string targetName, string description, UserCredential userCredential);
    }
}
