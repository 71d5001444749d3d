using System;

namespace Dalmevel.DocumentConverter.Capture
{
    /// <summary>
    /// Represents a single attachment for a file (usually email) which is to be converted.
    /// </summary>
    [Serializable]
    public class ZdCaptureAttachment
    {
        /// <summary>
        /// Gets or sets the full path of an attachment.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the original name of an attachment.
        /// </summary>
        public string RealName { get; set; }

        /// <summary>
        /// Gets or sets the modified date of an attachment.
        /// </summary>
        public DateTime DateModified { get; set; }
    }
}
