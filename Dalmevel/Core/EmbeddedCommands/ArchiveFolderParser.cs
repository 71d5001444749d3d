using System;

namespace Dalmevel.Core.EmbeddedCommands
{
    /// <summary>
    /// Reads "%%[archivefolder: folder]" and "%%[privatearchivefolder: folder]".
    /// </summary>
    public class ArchiveFolderParser : SingleValueParser
    {
        public bool ParseArchiveFolder(string line, out string folder, out string privateFolder, bool fromCrystalReports)
        {
            privateFolder = string.Empty;
            if (ParseSingleValue(line, "archivefolder", out folder, fromCrystalReports))
                return true;
            return ParseSingleValue(line, "privatearchivefolder", out privateFolder, fromCrystalReports);
        }

        /// <summary>
        /// A SharePoint site (http/https address) or a Dalmevel archive ("dalmevel:" prefix).
        /// </summary>
        public bool isSharePointSiteOrDalmevel(string folder)
        {
            string f = (folder ?? string.Empty).Trim();
            return f.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || f.StartsWith("https://", StringComparison.OrdinalIgnoreCase)
                || f.StartsWith("dalmevel:", StringComparison.OrdinalIgnoreCase);
        }
    }
}
