using System.Collections.Generic;
using System.Linq;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Reads a command whose value is a list separated by commas or semicolons.
    /// </summary>
    public class GenericParser : SingleValueParser
    {
        public bool Parse(string line, string commandStart, out List<string> values, bool fromCrystalReports)
        {
            string value;
            bool parsed = ParseSingleValue(line, commandStart, out value, fromCrystalReports);
            values = value.Split(',', ';').Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
            return parsed;
        }
    }
}
