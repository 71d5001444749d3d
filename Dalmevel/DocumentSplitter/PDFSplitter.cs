using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;
using DocumentSplitter;

namespace Dalmevel.DocumentSplitter
{
    /// <summary>
    /// Splits a PDF into one file per document: each split page starts a new document that runs
    /// up to the page before the next one. Files are named &lt;source&gt;_&lt;n&gt;.pdf in the output folder.
    /// </summary>
    public class PDFSplitter : ISplitter
    {
        public List<string> SplitSingleDocument(PageSplits splits, int totalPages)
        {
            if (splits == null) throw new ArgumentNullException("splits");
            if (totalPages < 1) throw new DocumentSplitterException("Document to split contains no pages");

            var starts = splits.Pages.Where(p => p > 1 && p <= totalPages).Distinct().OrderBy(p => p).ToList();
            starts.Insert(0, 1);
            string source = splits.Initial.SourceFile;
            string name = Path.GetFileNameWithoutExtension(source);
            var files = new List<string>();
            try
            {
                var tracker = new TrackerPro();
                for (int i = 0; i < starts.Count; i++)
                {
                    int end = i + 1 < starts.Count ? starts[i + 1] - 1 : totalPages;
                    string output = Path.Combine(splits.Initial.OutputFolder, string.Format("{0}_{1}.pdf", name, i + 1));
                    tracker.CopyPages(source, output, starts[i], end - starts[i] + 1);
                    files.Add(output);
                }
            }
            catch (ApplicationException ex)
            {
                Logger.Log(LogLevels.Error, ex, "PDFSplitter: Failed to split {0}", source);
                throw new DocumentSplitterException(string.Format("Failed to split {0}", source), ex);
            }
            return files;
        }
    }
}
