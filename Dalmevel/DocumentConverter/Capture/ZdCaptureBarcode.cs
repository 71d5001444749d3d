using System;
using Dalmevel.DataModel.Interfaces;

namespace Dalmevel.DocumentConverter.Capture
{
    /// <summary>
    /// A barcode value read from a document and the 1-based page it was found on.
    /// </summary>
    [Serializable]
    public class ZdCaptureBarcode : ICaptureBarcode
    {
        public ZdCaptureBarcode()
        {
        }

        public ZdCaptureBarcode(string value, int page)
        {
            Value = value;
            Page = page;
        }

        public string Value { get; set; }

        public int Page { get; set; }
    }
}
