using System.Collections.Generic;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// One [section] of an INI-style file with its key=value pairs.
    /// </summary>
    public class IniSection
    {
        public IniSection(string name)
        {
            Name = name;
            Values = new Dictionary<string, string>();
        }

        public string Name { get; private set; }

        public Dictionary<string, string> Values { get; private set; }
    }
}
