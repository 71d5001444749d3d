using System;
using System.Collections.Generic;

namespace Dalmevel.DocumentConverter.Capture
{
    /// <summary>
    /// Data found while converting a document: the barcodes on its pages.
    /// </summary>
    [Serializable]
    public class ZdCaptureMetaData
    {
        private List<ZdCaptureBarcode> barcodes = new List<ZdCaptureBarcode>();

        public List<ZdCaptureBarcode> Barcodes
        {
            get { return barcodes; }
            set { barcodes = value; }
        }
    }
}
