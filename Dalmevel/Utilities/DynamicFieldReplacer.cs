using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Puts document field values into text that names them as #Key#.
    /// </summary>
    public static class DynamicFieldReplacer
    {
        /// <summary>
        /// Each #Key# (any case) becomes the field's value; a key may be given with or without its hashes.
        /// </summary>
        public static string Replace(string text, Dictionary<string, string> fields)
        {
            if (string.IsNullOrEmpty(text) || fields == null)
                return text;
            foreach (KeyValuePair<string, string> field in fields)
            {
                if (string.IsNullOrEmpty(field.Key))
                    continue;
                string token = field.Key.Length > 1 && field.Key.StartsWith("#") && field.Key.EndsWith("#") ? field.Key : "#" + field.Key + "#";
                text = Regex.Replace(text, Regex.Escape(token), (field.Value ?? string.Empty).Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            return text;
        }
    }
}
