/*
 * Splits a scanned PDF only where the barcode value changes, and inherits the file checks, barcode
 * reading and control-file writing from BarcodeAnalyser.
 */
using System;
using Dalmevel.BatchScanManagement;
using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter;
using Dalmevel.DocumentConverter.Capture;
using Dalmevel.Utilities;
using System.Collections.Generic;

namespace Dalmevel.PDFAnalyser
{
    public class BarcodeValueAnalyser : BarcodeAnalyser, ISplitPageAnalyser
    {
        public BarcodeValueAnalyser(PDFCreator pdfCreator) : base(pdfCreator)
        {
            PdfCreator = pdfCreator;
        }
        #region Private methods

        /// <summary>
        /// Looks only at the first barcode on each new page and adds a split when its value differs
        /// from the last such value; prevBcValue starts empty, so the first page with a barcode
        /// always splits. For example, (1,A),(2,A),(3,B),(3,C),(4,C) yields splits 1,3,4, because
        /// the second barcode on page 3 is ignored.
        /// </summary>
        protected override AnalyserResults AnalyseBarcodes(List<ZdCaptureBarcode> barcodes)
        {
            Logger.LogMethodStart();
            var prevBcPageNumber = 0;
            var prevBcValue = string.Empty;
            var analyserResults = new AnalyserResults();
            analyserResults.SplitType = BatchScanSplitType.ValueChangeBarcode;
            if (barcodes == null)
            {
                Logger.Log(LogLevels.logERROR, "AnalyseBarcodes: Barcode object is null");
                throw new ArgumentNullException();
            }
            try
            {
                foreach (ZdCaptureBarcode barcode in barcodes)
                {
                    if (prevBcPageNumber != barcode.Page)
                    {
                        if (barcode.Value != prevBcValue)
                        {
                            analyserResults.AddSplit(barcode.Page);
                        }
                        prevBcValue = barcode.Value;
                    }
                    
                    prevBcPageNumber = barcode.Page;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.logERROR, ex.Message);
                throw ex;
            }
            analyserResults.AnalysisResult = AnalysisResult.Completed;
            return analyserResults;
        }

        #endregion
    }
}
