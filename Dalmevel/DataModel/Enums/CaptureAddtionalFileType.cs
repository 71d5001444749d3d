using System;

namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the type of an additional file in the capture queue item.
    /// </summary>
    /// <remarks>
    /// Don't change enumeration ordinals unless you change them in capture file reader/writer as well. 
    /// Update these values up by 10 if adding new values so that the OTHER type remains as the last value. 
    /// Make sure it has the Serializable attribute set so that can be serialized into the control file.
    /// </remarks>
    [Serializable]
    public enum CaptureAddtionalFileType
    {
        /// <summary>
        /// Other stays fixed at 100. New types take 10, 20 and so on, staying below it.
        /// </summary>
        ExtractedText = 0,
        Other = 100
    }
}
