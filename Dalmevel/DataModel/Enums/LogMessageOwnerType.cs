namespace Dalmevel.DataModel.Enums
{
    /// <summary>
    /// Represents the type of owner that held a message text.
    /// </summary>
    public enum LogMessageOwnerType
    {
        /// <summary>
        /// None is 0, and the later members take 1 to 3 implicitly.
        /// </summary>
        None = 0,
        Document,
        DocumentInBatch,
        Batch,
        Unknown = None, DOCUMENT = Document, BatchDocument = DocumentInBatch, BATCH = Batch
    }
}
