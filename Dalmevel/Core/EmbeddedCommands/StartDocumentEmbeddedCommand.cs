/*
 * Sets a flag when a line holds the start-document command; it stays set until Reset, and Value
 * and Exist both report it.
 */
using System;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// "%%[startdocument]" starts a new document at this page.
    /// </summary>
    public class StartDocumentEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        bool exist = false;

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string text;
            bool parsedOK = ParseSingleValue(line, CommandStart, out text, fromCrystalReports);
            // Text after a colon is ignored, so "%%[startdocument: x]" counts as well. ValueForLog
            // gives "True" when the flag is set and empty text when it is not.
            if (parsedOK)
            {
                exist = true;
            }
            return parsedOK;
        }

        public void Reset()
        {
            exist = false;
        }

        public string CommandStart
        {
            get { return "startdocument"; }
        }

        public string Name
        {
            get { return "StartDocumentEmbeddedCommand"; }
        }

        public object Value
        {
            get { return exist; }
        }

        public bool Exist
        {
            get { return exist; }
        }

        public string ValueForLog
        {
            get { return exist ? exist.ToString() : string.Empty; }
        }
    }
}
