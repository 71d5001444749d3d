using System.Text.RegularExpressions;
using Dalmevel.Utilities;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Reads a command line of the form "%%[command: value]" (or "%%[command]").
    /// </summary>
    public class SingleValueParser
    {
        /// <summary>
        /// True when the line holds the command; value is the trimmed text after the colon.
        /// commandStart may be given bare ("fax") or as "%%[fax:" / "fax:".
        /// </summary>
        public bool ParseSingleValue(string line, string commandStart, out string value, bool fromCrystalReports)
        {
            value = string.Empty;
            if (string.IsNullOrEmpty(line) || string.IsNullOrEmpty(commandStart))
                return false;
            if (fromCrystalReports)
                line = CommonFunctions.ConvertWith29Offset(line, false);
            string name = commandStart.Trim();
            if (name.StartsWith("%%["))
                name = name.Substring(3);
            name = name.TrimEnd(':').Trim();
            Match m = Regex.Match(line, @"%%\[\s*" + Regex.Escape(name) + @"\s*(?::([^\]]*))?(?:\]|$)", RegexOptions.IgnoreCase);
            if (!m.Success)
                return false;
            value = m.Groups[1].Value.Trim();
            return true;
        }
    }
}
