/*
 * Adds one attachment entry for each matching line, split at commas into file, stationery and
 * ontop parts; entries build up across lines until Reset.
 */
using System;
using System.Collections.Generic;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Collects "%%[attachment: file, stationery, ontop]" lines; stationery and ontop (yes/no) are optional.
    /// </summary>
    public class AttachmentEmbeddedCommand : SingleValueParser, IEmbeddedCommand
    {
        List<AttachmentItem> items = new List<AttachmentItem>();

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string value;
            bool parsedOK = ParseSingleValue(line, CommandStart, out value, fromCrystalReports);
            if (parsedOK && value != string.Empty)
            {
                string[] parts = value.Split(',');
                // E.g. "%%[attachment: a.pdf, plain.pdf, yes]" gives ("a.pdf", "plain.pdf",
                // "yes"), and "%%[attachment: a.pdf]" gives ("a.pdf", "", null). A missing
                // stationery is empty text but a missing ontop is null, and a line with no value
                // still returns true.
                items.Add(new AttachmentItem(parts[0].Trim(), parts.Length > 1 ? parts[1].Trim() : string.Empty, parts.Length > 2 ? parts[2].Trim() : null));
            }
            return parsedOK;
        }

        public void Reset()
        {
            items.Clear();
        }

        public string CommandStart
        {
            get { return "attachment"; }
        }

        public string Name
        {
            get { return "AttachmentEmbeddedCommand"; }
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
            get { return string.Join(";", items.ConvertAll(i => i.Attachment)); }
        }
    }
}
