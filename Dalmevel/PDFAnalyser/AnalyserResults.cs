using System.Collections.Generic;
using Dalmevel.BatchScanManagement;

namespace Dalmevel.PDFAnalyser
{
    /// <summary>
    /// Stores the PDF Analyser's results.
    /// </summary>
    public class AnalyserResults
    {
        #region Private fields

        /// <summary>
        /// Holds page numbers in the order they were added. Nothing here sorts them or removes
        /// duplicates.
        /// </summary>
        private List<int> pageSplits = new List<int>();
        private BatchScanSplitType splitType;

        private int totalPagesAnalysed;
        private AnalysisResult analysisResult;

        #endregion

        #region Properties

        /// <summary>
        /// Completition status.
        /// </summary>
        public AnalysisResult AnalysisResult
        {
            get { return analysisResult; }
            set { analysisResult = value; }
        }

        /// <summary>
        /// Batch scan split type.
        /// </summary>
        public BatchScanSplitType SplitType
        {
            get { return splitType; }
            set { splitType = value; }
        }

        /// <summary>
        /// List with page all splits.
        /// </summary>
        public List<int> PageSplits
        {
            get
            {
                return pageSplits;
            }
        }

        /// <summary>
        /// Total pages analysed.
        /// </summary>
        public int TotalPagesAnalyses
        {
            get
            {
                return totalPagesAnalysed;
            }
            set
            {
                totalPagesAnalysed = value;
            }
        }
        #endregion

        public void AddSplit(int pageNumber)
        { 
            pageSplits.Add(pageNumber);
        }
    }

    /// <summary>
    /// Completition statuses.
    /// </summary>
    public enum AnalysisResult
    {
        /// <summary>
        /// Not initialised
        /// </summary>
        Uninitialized,

        /// <summary>
        /// Completed successfully
        /// </summary>
        Completed  = 10,

        /// <summary>
        /// Completed with errors
        /// </summary>
        Error      = 20
    }
}
