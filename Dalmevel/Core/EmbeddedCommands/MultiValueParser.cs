using System.Collections.Generic;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// A command that may stand on several lines: the value of each "%%[command: value]" line that
    /// has one is collected.
    /// </summary>
    public abstract class MultiValueParser : SingleValueParser
    {
        protected readonly List<string> Items = new List<string>();

        public bool ProcessLine(string line, bool fromCrystalReports)
        {
            string value;
            bool parsedOK = ParseSingleValue(line, CommandStart, out value, fromCrystalReports);
            if (parsedOK && value != string.Empty)
            {
                Items.Add(value);
            }
            return parsedOK;
        }

        public void Reset()
        {
            Items.Clear();
        }

        public abstract string CommandStart { get; }

        public string Name
        {
            get { return GetType().Name; }
        }

        public bool Exist
        {
            get { return Items.Count > 0; }
        }

        public string ValueForLog
        {
            get { return string.Join(";", Items); }
        }
    }
}
