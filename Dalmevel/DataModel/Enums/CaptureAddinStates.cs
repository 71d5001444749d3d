using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the state of the capture add-in.
    /// </summary>
    /// <remarks>
    /// Don't change enumeration ordinals unless you change them in the java script as well.
    /// Update to addin.js, in UpdateAddinState function.
    /// </remarks>
    [ComVisible(false)]
    public enum CaptureAddinStates
    {
        /// <summary>
        /// Ordinals are implicit, from 0 to 7. Inserting a member shifts every later value, so
        /// append new states at the end.
        /// </summary>
        Normal,
        Uploading,
        Downloading,
        Refreshing,
        Deleting,
        Scanning,
        Error,
        RefreshRequired
    }
}
