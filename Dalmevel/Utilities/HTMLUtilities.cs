using System.Net;
using System.Text.RegularExpressions;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Plain text from HTML mail bodies.
    /// </summary>
    public static class HTMLUtilities
    {
        /// <summary>
        /// Drops style/script blocks and tags, turns line-breaking tags into new lines and decodes entities.
        /// </summary>
        public static string StripHTML(string html)
        {
            if (string.IsNullOrEmpty(html))
                return string.Empty;
            string text = Regex.Replace(html, @"<(style|script)[^>]*>.*?</\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"<\s*(br|/p|/div|/tr|/li)\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            return WebUtility.HtmlDecode(text);
        }
    }
}
