namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// The control file that goes with a document in a capture queue.
    /// </summary>
    public class CaptureControlFile
    {
        public string FilePath { get; set; }
    }
}
