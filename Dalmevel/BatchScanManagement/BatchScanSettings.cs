using System.Xml.Serialization;

namespace Dalmevel.BatchScanManagement
{
    /// <summary>
    /// Holds settings for Batch Scanning
    /// </summary>
    public class BatchScanSettings
    {
        #region Member variables

        /// <summary>
        /// Defaults to one page per document so a settings object that was never filled in still
        /// splits at a whole page.
        /// </summary>
        private int batchScanPageInterval = 1;
        /// <summary>
        /// Starts empty rather than null so callers can compare or concatenate the prefix without a
        /// null check.
        /// </summary>
        private string batchScanBarcodePrefix = string.Empty;
        private BatchScanSplitType batchScanSplitType;

        /// <summary>
        /// Defaults to false, so the separator page is kept in the output unless this is set.
        /// </summary>
        private bool batchScanBarcodeDeleteSplitPage;

        #endregion

        #region Properties
        /// <summary>
        /// The type of Filename splitting mode for Batch Scanning.
        /// </summary>
        public BatchScanSplitType BatchScanSplitType
        {
            get { return batchScanSplitType; }
            set { batchScanSplitType = value; }
        }

        /// <summary>
        /// The interval of pages that form a document for the Page Interval
        /// type of Batch Scanning Filename splitting.
        /// </summary>
        public int BatchScanPageInterval
        {
            get { return batchScanPageInterval; }
            set { batchScanPageInterval = value; }
        }

        /// <summary>
        /// The string that prefixes the barcode on a page for the Barcode
        /// separation type of Batch Scanning.
        /// </summary>
        public string BatchScanBarcodePrefix
        {
            get { return batchScanBarcodePrefix; }
            set { batchScanBarcodePrefix = value; }
        }

        /// <summary>
        /// Tells whether the split page should be kept or deleted in the output file.
        /// </summary>
        public bool BatchScanBarcodeDeleteSplitPage
        {
            get { return batchScanBarcodeDeleteSplitPage; }
            set { batchScanBarcodeDeleteSplitPage = value; }
        }
        #endregion
    }
}
