/*
 * A converter names the file extension it handles, takes a file and options in Initialize, and
 * returns a string list from DoConversion.
 */
using Dalmevel.DataModel.Enums;
using System.Collections.Generic;

namespace Dalmevel.Core
{
    public interface IConverter
    {
        string GetFileExtensionHandled();
        void Initialize(string filename, EmailFormats defaultEmailFormat, bool batchLicensed, bool batchHoldForPreview, bool processEmbeddedCommands, string outputFolder);
        List<string> DoConversion();
        void CleanUpFiles();
    }
}
