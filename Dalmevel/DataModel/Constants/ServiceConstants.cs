namespace Dalmevel.DataModel.Constants
{
    /// <summary>
    /// Constants shared by the delivery services.
    /// </summary>
    public static class ServiceConstants
    {
        public const string DefaultMimeType = "application/octet-stream";

        /// <summary>
        /// The MIME type of a file extension such as ".pdf" (with or without the dot); unknown ones give application/octet-stream.
        /// </summary>
        public static string GetMimeType(string extension)
        {
            if (string.IsNullOrEmpty(extension))
                return DefaultMimeType;
            return System.Web.MimeMapping.GetMimeMapping("file" + (extension.StartsWith(".") ? extension : "." + extension));
        }
    }
}
