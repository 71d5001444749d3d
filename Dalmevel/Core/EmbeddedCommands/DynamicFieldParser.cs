/*
 * Splits a field command at its first comma into key and value, then takes a trailing ARCHIVE word
 * off the value.
 */
using System;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Reads "%%[field: key, value]" or "%%[field: key, value, ARCHIVE]".
    /// </summary>
    public class DynamicFieldParser : GenericParser
    {
        public bool ParseField(string line, out string key, out string value, out string archive, bool fromCrystalReports)
        {
            key = value = archive = string.Empty;
            string text;
            if (!ParseSingleValue(line, "field", out text, fromCrystalReports))
                return false;
            int comma = text.IndexOf(',');
            if (comma < 0)
                return false;
            key = text.Substring(0, comma).Trim();
            value = text.Substring(comma + 1);
            // Only the last comma is checked, so "%%[field: Client, Smith, Jones, archive]" gives
            // key "Client", value "Smith, Jones" and archive "archive", in its written case. A
            // line with no comma, or with an empty key, returns false.
            int last = value.LastIndexOf(',');
            if (last >= 0 && value.Substring(last + 1).Trim().Equals("ARCHIVE", StringComparison.OrdinalIgnoreCase))
            {
                archive = value.Substring(last + 1).Trim();
                value = value.Substring(0, last);
            }
            value = value.Trim();
            return key.Length > 0;
        }
    }
}
