using System.Collections.Generic;

namespace DocumentSplitter
{
    /// <summary>
    /// A document to split and the 1-based pages that start a new document in it.
    /// </summary>
    public class PageSplits
    {
        private readonly List<int> pages = new List<int>();

        public PageSplits(PageSplit initial)
        {
            Initial = initial;
        }

        public PageSplit Initial { get; private set; }

        public List<int> Pages
        {
            get { return pages; }
        }

        public void Add(List<int> pageNumbers)
        {
            pages.AddRange(pageNumbers);
        }

        /// <summary>
        /// The number of splits, the initial one included.
        /// </summary>
        public int Count()
        {
            return pages.Count + 1;
        }
    }
}
