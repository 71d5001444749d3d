/*
 * The options IConverter takes in Initialize are settable properties here, plus DeleteAfterImport,
 * and the file name goes straight to DoConversion, which returns a string list.
 */
using System.Collections.Generic;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public interface IDocumentConverter
    {
        EmailFormats DefaultEmailFormat { get; set; }

        bool BatchLicensed { get; set; }
        bool BatchHoldForPreview { get; set; }
        bool DeleteAfterImport { get; set; }
        bool ProcessEmbeddedCommands { get; set; }

        string OutputFolder { get; set; }

        List<string> DoConversion(string filename);
    }
}
