/*
 * Prompts the user for credentials under a settable title and instructions, and raises the Help
 * event.
 */
using System;
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface ICredentialsProvider
    {
        string Title { get; set; }
        string Instructions { get; set; }

        UserCredential GetCredentialsFromUser();

        event EventHandler Help;
    }
}
