namespace Dalmevel.DocumentConverter
{
    /// <summary>
    /// State of the converter engines: Busy while a call is running.
    /// </summary>
    public enum Status { Uninitialized, Initialized, Busy }
}
