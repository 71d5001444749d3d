using System.Collections.Generic;

namespace DocumentSplitter
{
    /// <summary>
    /// Cuts one document into several at the given pages.
    /// </summary>
    public interface ISplitter
    {
        /// <summary>
        /// Returns the paths of the files written, one per document, in page order.
        /// </summary>
        List<string> SplitSingleDocument(PageSplits splits, int totalPages);
    }
}
