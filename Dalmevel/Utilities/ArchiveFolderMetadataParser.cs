using System;
using System.Linq;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Reads an archive folder entry: "type:location" (type a DataStoreAccessorType name, e.g.
    /// "sharepoint2010:http://server/site") or a bare location, whose type is left to the resolver (None).
    /// </summary>
    public static class ArchiveFolderMetadataParser
    {
        public static void ParseDataStoreLocation(string entry, out DataStoreAccessorType type, out string location)
        {
            type = DataStoreAccessorType.None;
            location = (entry ?? string.Empty).Trim();
            int colon = location.IndexOf(':');
            string name = colon > 0 ? location.Substring(0, colon).Trim() : null;
            if (name != null && Enum.GetNames(typeof(DataStoreAccessorType)).Contains(name, StringComparer.OrdinalIgnoreCase))
            {
                type = (DataStoreAccessorType)Enum.Parse(typeof(DataStoreAccessorType), name, true);
                location = location.Substring(colon + 1).Trim();
            }
        }
    }
}
