using System;
using System.IO;
using Dalmevel.BatchScanManagement;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.PDFAnalyser
{
    /// <summary>
    /// Calculate the splits based on a defined page interval.
    /// </summary>
    public class PageIntervalAnalyser : ISplitPageAnalyser
    {
        /// <summary>
        /// Pages per document; always 1 or more, so the split loop below always ends.
        /// </summary>
        private int interval = 1;

        public PageIntervalAnalyser()
        {
        }

        public PageIntervalAnalyser(int interval)
        {
            if (interval < 1)
            {
                Logger.Log(LogLevels.logWARNING, "Incorrect Page Interval defined, set to default value 1");
                this.interval = 1;
            }
            else
            {
                this.interval = interval;
            }
        }
        
        /// <summary>
        /// Finds pages breaks in a file based on a preset interval.
        /// </summary>
        /// <param name="fileName">The PDF file to analyse.</param>
        /// <returns>Result of analysing PDF file.</returns>
        public AnalyserResults FindSplitPages(string fileName)
        {
            var msg = string.Empty;
            if (fileName == null || fileName.Length == 0)
            {
                msg = string.Format("Cannot find specified file: {0}", fileName);
                Logger.Log(LogLevels.logERROR, msg);
                throw new ArgumentNullException("Cannot find specifed file");
            }

            if (!File.Exists(fileName))
            {
                msg = string.Format("Cannot find specified file: {0}", fileName);
                Logger.Log(LogLevels.logERROR, msg);
                throw new PDFAnalyserException("Cannot find specifed file");
            }

            var tracker = new TrackerPro();
            var totalPageCount = tracker.GetPages(fileName);
            if (totalPageCount == 0)
            {
                msg = string.Format("The following document doesn't contain any page: {0}", fileName);
                Logger.Log(LogLevels.logERROR, msg);
                throw new PDFAnalyserException("Document to split contains no pages");
            }
            // Reduced to the page count, so a short document yields no splits and stays whole.
            // This change applies to this call only.
            var pageInterval = interval;
            if (pageInterval > totalPageCount)
            {
                msg = string.Format("The PageInterval is bigger than the total number of pages of the document: {0}", fileName);
                Logger.Log(LogLevels.logWARNING, msg);
                pageInterval = totalPageCount;
            }

            var result = new AnalyserResults();
            // Page 1 is never a split. Example: 10 pages with interval 4 give splits at 5 and 9.
            int page = 1 + pageInterval;
            while (page <= totalPageCount)
            {
                result.AddSplit(page);
                page += pageInterval;
            }
            result.SplitType = BatchScanSplitType.PageInterval;
            result.TotalPagesAnalyses = totalPageCount;
            result.AnalysisResult = AnalysisResult.Completed;
            return result;
        }
    }
}
