using System;
using System.Xml.Serialization;

using Dalmevel.BatchScanManagement;

namespace Dalmevel.DocumentConverter.DocsQueue
{
    /// <summary>
    /// Defines an instance of a Docs Q.
    /// </summary>
    [Serializable]
    public class DocsQ
    {
        #region Member variables
        private string description;
        private string location;
        private bool enablePDFTextExtractionToFile;

        private BatchScanSplitType batchScanSplitType;
        /// <summary>
        /// Defaults to one page per document when the XML omits the element.
        /// </summary>
        private int batchScanPageInterval = 1;
        private string batchScanBarcodePrefix = string.Empty;
        private bool batchScanBarcodeDeleteSplitPage;

        /// <summary>
        /// Empty by default so the FilenamePrefix setter never sees null unless the XML supplies
        /// one.
        /// </summary>
        private string filenamePrefix = "";
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the description of the Doc Q.
        /// </summary>
        /// <value>The description.</value>
        [XmlAttribute]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets or sets the location (folder path) of the Doc Q.
        /// </summary>
        /// <value>The location.</value>
        [XmlAttribute]
        public string Location
        {
            get { return location; }
            set
            {
                // Null and empty are stored unchanged; only non-empty values are trimmed.
                if (!string.IsNullOrEmpty(value))
                {
                    // If the value ends with a slash then you should remove it
                    location = value.TrimEnd('\\');
                }
                else
                    location = value;
            }
        }

        /// <summary>
        /// Gets or sets whether PDF text extraction is enabled.
        /// </summary>
        /// <value>The <see cref="EnablePDFTextExtractionToFile"/> enabled.</value>
        public bool EnablePDFTextExtractionToFile
        {
            get { return enablePDFTextExtractionToFile; }
            set { enablePDFTextExtractionToFile = value; }
        }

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

        /// <summary>
        /// If this property is set the given prefix is added.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public string FilenamePrefix
        {
            get { return filenamePrefix; }
            // Only leading spaces are removed; trailing spaces and other whitespace are kept. A
            // null value throws NullReferenceException here.
            set { filenamePrefix = value.TrimStart(' '); }
        }

        #endregion

        #region Exclusive Folders

        /// <summary>
        /// Gets the path of the folder where converted output will be saved
        /// </summary>
        /// <value>The mod folder.</value>
        [XmlIgnore]
        public readonly string ModFolder = @"_converted";

        /// <summary>
        /// Gets the folder where batch scanning output will be saved
        /// </summary>
        /// <value>The folder</value>
        [XmlIgnore]
        public readonly string BatchScanFolder = @"Batch Split";

        /// <summary>
        /// Gets or sets the path of the folder where batch scanning output will be
        /// saved
        /// </summary>
        /// <value>The folder</value>
        [XmlIgnore]
        public string BatchScanModFolder = @"Batch Split\" + @"_converted";
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the DocsQ class with default values.
        /// </summary>
        public DocsQ()
        {
            // Starting with empty strings rather than null lets Location comparisons run without
            // null checks.
            description = string.Empty;
            location = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocsQ"/> class with specified values.
        /// </summary>
        /// <param name="description">The description of the Docs Queue.</param>
        /// <param name="location">The folder path of the Docs Queue.</param>
        public DocsQ(string description, string location)
        {
            Description = description;
            // Goes through the setter so trailing backslashes are trimmed as for deserialized
            // queues.
            Location = location;
        }
        #endregion
    }
}
