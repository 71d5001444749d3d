namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the error status of the XML file.
    /// </summary>
    public enum CaptureErrorType
    {
        /// <summary>
        /// None is 0, the value of an unset field.
        /// </summary>
        None,
        InitFail,
        ConvertFail
    }
}
