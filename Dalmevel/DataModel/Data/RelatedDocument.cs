using Dalmevel.DataModel.Enums;
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// Wraps one DataStoreDocument. Every property reads and writes through to it, so changes show
    /// up for anyone else holding that instance.
    /// </summary>
    [ComVisible(false)]
    public class RelatedDocument
    {
        /// <summary>
        /// Never null after construction, because the constructor rejects null and there is no
        /// setter.
        /// </summary>
        private DataStoreDocument dataStoreDocument;

        /// <summary>
        /// Gets or sets the file name for the document without the path directory
        /// </summary>
        public string FileName
        {
            get
            {
                return this.dataStoreDocument.FileName;
            }
            set
            {
                this.dataStoreDocument.FileName = value;
            }
        }

        /// <summary>
        /// Gets or sets the metadata value that holds the value of the From header of the source email
        /// </summary>
        public string From
        {
            get
            {
                // Stored in the document's metadata under the key "DalmevelFrom". Any other code
                // reading or writing the sender must use the same key.
                return dataStoreDocument.Metadata.GetMetadataValue<string>("DalmevelFrom");
            }
            set
            {
                dataStoreDocument.Metadata.SetMetadataValue("DalmevelFrom", value);
            }
        }

        /// <summary>
        /// Gets or sets the last modified date and time of the document
        /// </summary>
        public DateTime Modified
        {
            get
            {
                return this.dataStoreDocument.Modified;
            }
            set
            {
                this.dataStoreDocument.Modified = value;
            }
        }

        /// <summary>
        /// Gets or sets the icon that is associated with the document
        /// </summary>
        public Bitmap Icon
        {
            get
            {
                return this.dataStoreDocument.Icon;
            }
            set
            {
                this.dataStoreDocument.Icon = value;
            }
        }

        /// <summary>
        /// Gets or sets the location of the document on the hard drive
        /// </summary>
        public string DataStoreLocation
        {
            get
            {
                return this.dataStoreDocument.DataStoreLocation;
            }
            set
            {
                this.dataStoreDocument.DataStoreLocation = value;
            }
        }

        /// <summary>
        /// Gets or set the document url
        /// </summary>
        public Uri Url
        {
            get
            {
                return this.dataStoreDocument.Url;
            }
            set
            {
                this.dataStoreDocument.Url = value;
            }
        }

        /// <summary>
        /// Returns the wrapped instance itself, not a copy.
        /// </summary>
        public DataStoreDocument DataStoreDocument
        {
            get
            {
                return this.dataStoreDocument;
            }
        }

        public RelatedDocument(DataStoreDocument dataStoreDocument)
        {
            // This check keeps every pass-through property from dereferencing null.
            if (dataStoreDocument == null)
            {
                throw new ArgumentNullException("dataStoreDocument");
            }

            this.dataStoreDocument = dataStoreDocument;
        }
    }
}
