using System;
using System.Drawing;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// A document held in a data store, as a search returns it.
    /// </summary>
    public class DataStoreDocument
    {
        public DataStoreDocument()
        {
            Metadata = new MetadataItemCollection();
        }

        public string FileName { get; set; }
        public string DocumentType { get; set; }
        public MetadataItemCollection Metadata { get; set; }
        public DateTime Modified { get; set; }
        public Bitmap Icon { get; set; }
        public string DataStoreLocation { get; set; }
        public Uri Url { get; set; }
    }
}
