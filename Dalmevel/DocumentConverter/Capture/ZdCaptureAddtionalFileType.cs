namespace Dalmevel.DocumentConverter.Capture
{
    /// <summary>
    /// The kind of an additional file included with a captured document.
    /// </summary>
    public enum ZdCaptureAddtionalFileType { Attachment, ExtractedText }
}
