using System.Linq;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Builds URLs from parts.
    /// </summary>
    public static class UrlBuilder
    {
        /// <summary>
        /// Joins the non-empty parts with single slashes, e.g. ("Docs/", "/2020", "a.pdf") gives "Docs/2020/a.pdf".
        /// </summary>
        public static string Combine(params string[] parts)
        {
            string[] used = parts.Where(p => !string.IsNullOrEmpty(p) && p.Trim('/').Length > 0).ToArray();
            return string.Join("/", used.Select((p, i) => i == 0 ? p.TrimEnd('/') : p.Trim('/')));
        }
    }
}
