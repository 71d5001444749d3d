using System;

namespace Dalmevel.DocumentConverter.Capture
{
    /// <summary>
    /// Additional file to be included with a captured document.
    /// </summary>
    [Serializable]
    public class ZdCaptureAdditionalFile
    {
        /// <summary>
        /// Full path to the file to be included.
        /// </summary>
        private string fileName = string.Empty;

        /// <summary>
        /// The file type of the additional file to be included.
        /// </summary>
        private ZdCaptureAddtionalFileType fileType;

       

        /// <summary>
        /// Gets or sets the file name to be included.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// Gets or sets the type of file attachment.
        /// </summary>
        public ZdCaptureAddtionalFileType FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }
    }
}
