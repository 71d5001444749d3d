namespace Dalmevel.Core
{
    /// <summary>
    /// One document of a send: the temporary file sent, its metadata and the outcome.
    /// </summary>
    public class DocumentSendData
    {
        public DocumentSendData(string tempFileName, DocumentInfo docInfo)
        {
            TempFileName = tempFileName;
            DocInfo = docInfo;
        }

        public string TempFileName { get; }
        public DocumentInfo DocInfo { get; }
        public SendResult Result { get; set; }
    }
}
