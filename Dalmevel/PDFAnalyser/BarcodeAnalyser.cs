/*
 * Finds split points in a scanned PDF from the barcodes on its pages, and later shares those
 * barcodes out among the split files' control files. FindSplitPages counts pages, keeps the
 * prefix-filtered barcodes in Barcodes, writes a .dqf control file beside the scan and hands the
 * barcodes to the overridable AnalyseBarcodes. CreateSplitControlFiles later reads that .dqf back,
 * uses SplitBarcodes to give each split file the barcodes in its page range, and saves one renamed
 * .dqf per file under DocumentQueue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Dalmevel.BatchScanManagement;
using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter;
using Dalmevel.DocumentConverter.Capture;
using Dalmevel.DocumentConverter.DocsQueue;
using Dalmevel.Utilities;

namespace Dalmevel.PDFAnalyser
{
    public class BarcodeAnalyser : ISplitPageAnalyser
    {
        protected PDFCreator PdfCreator;
        private ZdCaptureMetaData _captureMetaData;

        /// <summary>
        /// Passed to PdfCreator.FilterBarcodesWithPrefix to choose which barcodes count; it is
        /// empty by default.
        /// </summary>
        public string BarcodePrefix
        {
            get { return barcodePrefix; }
            set { barcodePrefix = value; }
        }

        private string barcodePrefix = string.Empty;

        public BarcodeAnalyser(PDFCreator pdfCreator)
        {
            PdfCreator = pdfCreator;
        }

        /// <summary>
        /// Set by each FindSplitPages call to the filtered barcodes, and null until the first call.
        /// </summary>
        public List<ZdCaptureBarcode> Barcodes { get; private set; } 
        /// <summary>
        /// Write-only from outside; its Location and BatchScanModFolder decide how split control
        /// files are named and where they are saved.
        /// </summary>
        public DocsQ DocumentQueue { private get; set; }
        /// <summary>
        /// When true, SplitBarcodes leaves the barcode page that starts each split out of that
        /// file's page range.
        /// </summary>
        public bool BatchScanBarcodeDeleteSplitPage { get; set; }

        /// <summary>
        /// Checks the input in order (empty name, missing file, no PdfCreator), logging and
        /// throwing on each failure before any PDF work is done.
        /// </summary>
        public AnalyserResults FindSplitPages(string fileName)
        {
            string msg;
            if (fileName == null || fileName.Length == 0)
            {
                msg = string.Format("Cannot find specified file: {0}", fileName);
                Logger.Log(LogLevels.logERROR, msg);
                throw new ArgumentNullException("fileName");
            }

            if (!File.Exists(fileName))
            {
                msg = string.Format("Cannot find specified file: {0}", fileName);
                Logger.Log(LogLevels.logERROR, msg);
                throw new PDFAnalyserException(string.Format("Cannot find specified file: {0}", fileName));
            }

            if (PdfCreator == null)
            {
                msg = "Error while initializing PDFCreator object";
                Logger.Log(LogLevels.logERROR, msg);
                throw new PDFAnalyserException("PDFCreator object not initialized");
            }

            try
            {
                var tracker = new TrackerPro();
                var numberOfPages = tracker.GetPages(fileName);
                // This is thrown inside the try but not caught there, so it reaches the caller
                // unlogged; only DCBarcodeExtractionException is logged and rethrown below.
                if (numberOfPages == 0)
                {
                    throw new PDFAnalyserException("Document to split contains no pages");
                }

                _captureMetaData = new ZdCaptureMetaData();
                // GetBarcodes fills _captureMetaData through its out parameter, replacing the
                // instance created above; that metadata then feeds the control file.
                Barcodes = PdfCreator.FilterBarcodesWithPrefix(PdfCreator.GetBarcodes(fileName, out _captureMetaData), BarcodePrefix);

                var captureControlFileData = ZdCaptureControlFile.GenerateTableFromFile(new FileInfo(fileName), this.DocumentQueue, _captureMetaData);
                // The control file sits beside the PDF with .dqf appended, so scan.pdf gives
                // scan.pdf.dqf, the path CreateSplitControlFiles loads later.
                captureControlFileData.ControlFileName = string.Format("{0}.dqf", fileName);
                captureControlFileData.WriteFileTable();

                var result = AnalyseBarcodes(Barcodes);
                result.TotalPagesAnalyses = numberOfPages;
                return result;
            }
            catch (DCBarcodeExtractionException ex)
            {
                Logger.Log(LogLevels.logERROR, ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Adds a split at each barcode whose page differs from the previous barcode's page, so
        /// barcodes on pages 1,1,4,7 yield splits 1,4,7. Only neighbours are compared, so a page
        /// that comes back after another page splits again.
        /// </summary>
        protected virtual AnalyserResults AnalyseBarcodes(List<ZdCaptureBarcode> barcodes)
        {
            Logger.LogMethodStart();

            // Starts at 0 so the first barcode always opens a split, since pages count from 1 as
            // in SplitBarcodes.
            var prevBcPageNumber = 0;
            var analyserResults = new AnalyserResults() { SplitType = BatchScanSplitType.ConstantBarcode };

            if (barcodes == null)
            {
                Logger.Log(LogLevels.logERROR, "AnalyseBarcodes: Barcode object is null");
                throw new ArgumentNullException();
            }

            try
            {
                foreach (var barcode in barcodes)
                {
                    if (prevBcPageNumber != barcode.Page)
                    {
                        analyserResults.AddSplit(barcode.Page);
                    }
                    prevBcPageNumber = barcode.Page;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.logERROR, ex.Message);
                throw;
            }

            analyserResults.AnalysisResult = AnalysisResult.Completed;
            return analyserResults;
        }
        
        /// <summary>
        /// Gives each split file a copy of the scan's .dqf in which the scan's name is replaced by
        /// a new unique name and only that file's barcodes remain, renumbered from 1. splitFiles
        /// must be in page order, because file i gets range i.
        /// </summary>
        public void CreateSplitControlFiles(string scanFile, IList<string> splitFiles, List<int> pageSplits)
        {
            Logger.LogMethodStart();
            Logger.Log(LogLevels.logINFORMATION, "scanFile: " + scanFile);
            foreach (string str in splitFiles)
            {
                Logger.Log(LogLevels.logINFORMATION, "splitFile: " + str);
            }
            foreach (int num in pageSplits)
            {
                Logger.Log(LogLevels.logINFORMATION, "pageSplit: " + num);
            }
            string fileName = new FileInfo(scanFile).Name;
            
            XDocument docFile = XDocument.Load(string.Format("{0}.dqf", scanFile));
            // Gathers Barcodes elements at any depth; entries whose Page is not an integer are
            // skipped below.
            IEnumerable<XElement> barcodeElements = docFile.Descendants().Elements("Barcodes");
            var barCodeList = new List<ZdCaptureBarcode>();

            foreach (var barCodeElement in barcodeElements.Elements("ZdCaptureBarcode").ToList())
            {
                int pageValue;
                if (int.TryParse(barCodeElement.Element("Page").Value, out pageValue))
                {
                    barCodeList.Add(new ZdCaptureBarcode(barCodeElement.Element("Value").Value, pageValue));
                }
            }

            List<Tuple<string, List<ZdCaptureBarcode>>> allBarcodes = SplitBarcodes(splitFiles, pageSplits, barCodeList);
            
            foreach (Tuple<string, List<ZdCaptureBarcode>> splitFileBarcodes in allBarcodes)
            {
                FileInfo specificFile = new FileInfo(splitFileBarcodes.Item1);
                // This is reloaded for every split file, so each copy starts from the original
                // content and not from the previous file's edits.
                docFile = XDocument.Load(string.Format("{0}.dqf", scanFile));

                IEnumerable<XElement> nodes = docFile.Descendants();
                // Picks a name not yet used in DocumentQueue.Location, so part.pdf becomes
                // part(1).pdf if part.pdf exists.
                var fullName = this.GenerateNextFileName(specificFile.Name);

                ReplaceNodes(nodes, fileName, fullName);

                XElement barCodeNode = docFile.Descendants().Elements("Barcodes").First();
                
                foreach (var bCode in barCodeNode.Elements("ZdCaptureBarcode").ToList())
                {
                    bCode.Remove();
                }

                // And now replace them with the ones for this document. 
                foreach (ZdCaptureBarcode barcode in splitFileBarcodes.Item2)
                {
                    barCodeNode.Add(
                        new XElement("ZdCaptureBarcode",
                            new XElement("Value", barcode.Value),
                            new XElement("Page", barcode.Page)
                            )
                        );
                }
                docFile.Save(string.Format("{0}.dqf", Path.Combine(Path.Combine(DocumentQueue.Location, DocumentQueue.BatchScanModFolder), fullName)));
            }
        }

        /// <summary>
        /// Turns split pages into page ranges, one per split file in order, and returns each file
        /// with the barcodes in its range. Throws IndexOutOfRangeException when there are fewer
        /// ranges than files; extra ranges are ignored.
        /// </summary>
        public List<Tuple<string, List<ZdCaptureBarcode>>> SplitBarcodes(IList<string> splitFiles, IEnumerable<int> pageSplits, IReadOnlyCollection<ZdCaptureBarcode> allBarcodes)
        {
            Logger.LogMethodStart();

            foreach (string splitFile in splitFiles)
            {
                Logger.Log(LogLevels.logINFORMATION, "splitFile " + splitFile);
            }
            foreach (int pageSplit in pageSplits)
            {
                Logger.Log(LogLevels.logINFORMATION, "pageSplit: " + pageSplit);
            }
            foreach (ZdCaptureBarcode barcode in allBarcodes)  
            {
                Logger.Log(LogLevels.logINFORMATION, "Barcode " + barcode.Value + " at page " + barcode.Page);
            }

            var output = new List<Tuple<string, List<ZdCaptureBarcode>>>();

            var batchSplitIntervals = new List<Tuple<int, int>>();
            
            // The splits are sorted and deduplicated, and int.MaxValue is appended so the last
            // range stays open; splits 4,7 give ranges 1-3, 4-6 and 7 to int.MaxValue-1. A split
            // at page 1 adds no empty leading range.
            IList<int> pageSplitsList = pageSplits.Distinct().OrderBy(i => i).Concat(new [] { int.MaxValue }).ToList();
            int left = 1;
            foreach (var right in pageSplitsList)
            {
                if (left < right)
                    batchSplitIntervals.Add(new Tuple<int, int>(left, right - 1));
                left = right;
            }                

            // Removes each range's first page, the separator page that carries the split barcode;
            // splits 1,4 turn ranges 1-3 and 4-open into 2-3 and 5-open.
            if (BatchScanBarcodeDeleteSplitPage)
            {

                bool first = true;
                var newBatchSplitIntervals = new List<Tuple<int, int>>();
                foreach (var batchInterval in batchSplitIntervals)
                {
                    if (first)
                    {
                        first = false;
                        // Count is at least 1 because of the sentinel. When the first split comes
                        // after page 1, the first range holds the pages before any barcode and is
                        // kept whole.
                        if (pageSplitsList.Count >= 1 && pageSplitsList.First() != 1)
                        {
                            newBatchSplitIntervals.Add(batchInterval);
                            continue;
                        }
                    }
                    // One-page ranges hold only the separator, so they are dropped and later files
                    // move up; splits 3,5,6 give 1-2, 4-4 and 7-open.
                    if (batchInterval.Item2 <= batchInterval.Item1)
                        continue;
                    newBatchSplitIntervals.Add(new Tuple<int, int>(batchInterval.Item1 + 1, batchInterval.Item2));
                }
                batchSplitIntervals = newBatchSplitIntervals;
            }

            if (batchSplitIntervals.Count < splitFiles.Count())
                throw new IndexOutOfRangeException();
            
            var intervals = new List<Tuple<string, int, int>>();
            for (var i = 0; i < splitFiles.Count(); i++)
            {
                intervals.Add(new Tuple<string, int, int>(splitFiles[i], batchSplitIntervals[i].Item1, batchSplitIntervals[i].Item2));
            }

            foreach (var interval in intervals)
            {
                Logger.Log(LogLevels.logINFORMATION, "batch interval identified as from: " + interval.Item2 + " to: " + interval.Item3 + " for file: " + interval.Item1);
            }    

            //process barcode cads
            foreach (var interval in intervals)
            {
                var barcodes = new List<ZdCaptureBarcode>();
                foreach (var barcode in allBarcodes)
                {
                    // Pages are renumbered within the file, so a barcode on page 5 in range 4-6
                    // becomes page 2; a barcode on a removed separator page falls in no range and
                    // is dropped.
                    if (barcode.Page >= interval.Item2 && barcode.Page <= interval.Item3)
                        barcodes.Add(new ZdCaptureBarcode(barcode.Value, barcode.Page - interval.Item2 + 1));
                }
                output.Add(new Tuple<string, List<ZdCaptureBarcode>>(interval.Item1, barcodes));
            }

            foreach (var value in output)
            {
                Logger.Log(LogLevels.logINFORMATION, "returning captureBarcodeOutput for file " + value.Item1);
                
                foreach (var barcode in value.Item2)
                {
                    Logger.Log(LogLevels.logINFORMATION, "returning captureBarcodeOutput barcode: " + barcode.Value + " at page: " + barcode.Page);
                }
            }

            return output;
        }

        /// <summary>
        /// Tries name(1), name(2) and so on until no such file exists in DocumentQueue.Location;
        /// with scan.pdf and scan(1).pdf present it returns scan(2).pdf.
        /// </summary>
        private string GenerateNextFileName(string fileName)
        {
            int count = 0;
            string text = Path.Combine(DocumentQueue.Location, Path.GetFileName(fileName));
            while (File.Exists(text))
            {
                text = DocumentQueue.Location + "\\" + Path.GetFileNameWithoutExtension(fileName) + "(" + ++count + ")" + Path.GetExtension(fileName);
            }
            return fileName.Replace(Path.GetFileName(fileName), Path.GetFileName(text));
        }
        /// <summary>
        /// Replaces sourceFile with targetFile in the text of each element that has no child
        /// elements, recursing through those that do.
        /// </summary>
        private static void ReplaceNodes(IEnumerable<XElement> nodes, string sourceFile, string targetFile)
        {
            foreach (XElement node in nodes)
            {
                if (node.Descendants().Any())
                    ReplaceNodes(node.Descendants(), sourceFile, targetFile);
                else
                    node.Value = node.Value.Replace(sourceFile, targetFile);
            }
        }
    }
}
