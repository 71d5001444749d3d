/*
 * Splits the fax command value at its commas into number, sender and priority.
 */
using System.Collections.Generic;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Reads "%%[fax: number, from, priority]"; from and priority are optional.
    /// </summary>
    public class FaxParser : SingleValueParser
    {
        public bool ParseFax(string line, out string fax, out string from, out string priority, bool fromCrystalReports)
        {
            string value;
            bool parsed = ParseSingleValue(line, "fax", out value, fromCrystalReports);
            // This runs even when the line doesn't match; the empty value then leaves all three
            // outputs as empty text, and only the return value tells the two cases apart.
            string[] parts = value.Split(',');
            fax = parts[0].Trim();
            from = parts.Length > 1 ? parts[1].Trim() : string.Empty;
            priority = parts.Length > 2 ? parts[2].Trim() : string.Empty;
            return parsed;
        }
    }
}
