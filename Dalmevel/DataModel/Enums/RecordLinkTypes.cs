using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the type of record link.
    /// </summary>
    [ComVisible(false)]
    public enum RecordLinkTypes
    {
        /// <summary>
        /// Nav is the only member and also the default.
        /// </summary>
        Nav = 0
    }
}
