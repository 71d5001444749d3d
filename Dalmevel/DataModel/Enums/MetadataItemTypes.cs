using System;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the type of metadata item.
    /// </summary>
    [ComVisible(false)]
    public enum MetadataItemTypes
    {
        /// <summary>
        /// Text is 0, so an unset type defaults to text.
        /// </summary>
        Text = 0,
        DateTime = 1
    }
}
