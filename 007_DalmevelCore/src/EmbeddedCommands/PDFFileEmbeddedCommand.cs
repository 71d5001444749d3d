using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects the PDF files to append, one per "%%[pdffile: value]" line.
    /// </summary>
    public class PDFFileEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        List<string> items = new List<string>();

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
            get { return "pdffile"; }
        }

        public string Name
        {
            get { return "PDFFileEmbeddedCommand"; }
        }

        public object Value
        {
            get { return items.ToArray(); }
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
