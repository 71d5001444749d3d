using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the e-mail Cc address lines, one per "%%[emailcc: value]" line.
    /// </summary>
    public class EmailCcEmbeddedCommand : SingleValueParser, IEmbeddedCommand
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
            get { return "emailcc"; }
        }

        public string Name
        {
            get { return "EmailCcEmbeddedCommand"; }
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
