namespace Dalmevel.DocumentConverter.Capture
{
    /// <summary>
    /// The kind of error kept in the capture error log.
    /// </summary>
    public enum ZdCaptureErrorType { ConvertFail, InitFail }
}
