/*
 * Keeps the subject from the latest subject line that carries text.
 */
using System;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Keeps the e-mail subject of the last "%%[subject: value]" line.
    /// </summary>
    public class SubjectEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        string value = string.Empty;

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string text;
            bool parsedOK = ParseSingleValue(line, CommandStart, out text, fromCrystalReports);
            // A matching line with no text returns true but leaves the old subject, so
            // "%%[subject: Invoice]" followed by "%%[subject]" keeps "Invoice". Reset empties it,
            // and Exist is false while it is empty.
            if (parsedOK && text != string.Empty)
            {
                value = text;
            }
            return parsedOK;
        }

        public void Reset()
        {
            value = string.Empty;
        }

        public string CommandStart
        {
            get { return "subject"; }
        }

        public string Name
        {
            get { return "SubjectEmbeddedCommand"; }
        }

        public object Value
        {
            get { return value; }
        }

        public bool Exist
        {
            get { return value != string.Empty; }
        }

        public string ValueForLog
        {
            get { return value; }
        }
    }
}
