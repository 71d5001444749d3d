/*
 * Sets a flag when a line holds the exclude-page command; the flag stays set until Reset.
 */
using System;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// "%%[excludepage]" leaves this page out of the document.
    /// </summary>
    public class ExcludePageEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        bool exist = false;

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string text;
            bool parsedOK = ParseSingleValue(line, CommandStart, out text, fromCrystalReports);
            // Any value after a colon is ignored, so "%%[excludepage: no]" sets the flag too.
            // ValueForLog gives "True" when the flag is set and empty text when it is not.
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
            get { return "excludepage"; }
        }

        public string Name
        {
            get { return "ExcludePageEmbeddedCommand"; }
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
