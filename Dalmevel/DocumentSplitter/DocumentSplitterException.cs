using System;

namespace Dalmevel.DocumentSplitter
{
    /// <summary>
    /// Raised when a document cannot be split.
    /// </summary>
    public class DocumentSplitterException : Exception
    {
        public DocumentSplitterException(string message) : base(message)
        { }
        public DocumentSplitterException(string message, Exception innerException) : base(message, innerException)
        { }
    }
}
