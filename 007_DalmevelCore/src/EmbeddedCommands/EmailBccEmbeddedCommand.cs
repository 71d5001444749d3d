using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the e-mail Bcc address lines, one per "%%[emailbcc: value]" line.
    /// </summary>
    public class EmailBccEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        ArrayList items = new ArrayList();

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string value;
            bool parsedOK = ParseSingleValue(line, CommandStart, out value, fromCrystalReports);
            if (parsedOK && value != string.Empty)
            {
                items.Add(value);
            }
            return parsedOK;
        }

        public void Reset()
        {
            items.Clear();
        }

        public string CommandStart
        {
            get { return "emailbcc"; }
        }

        public string Name
        {
            get { return "EmailBccEmbeddedCommand"; }
        }

        public object Value
        {
            get { return items; }
        }

        public bool Exist
        {
            get { return items.Count > 0; }
        }

        public string ValueForLog
        {
            get { return string.Join(";", ((IEnumerable)items).Cast<object>()); }
        }
    }
}
