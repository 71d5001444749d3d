/*
 * Builds the XML control record for a captured file and writes it to disk: GenerateTableFromFile
 * fills in the file name, the queue location and the barcodes, then ControlFileName must be set
 * before WriteFileTable serializes the object to that path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Dalmevel.DocumentConverter.DocsQueue;

namespace Dalmevel.DocumentConverter.Capture
{
    /// <summary>
    /// The control file (.dqf) kept beside a captured document: its name, its queue and its
    /// barcodes, written as XML.
    /// </summary>
    [Serializable]
    public class ZdCaptureControlFile
    {
        private List<ZdCaptureBarcode> barcodes = new List<ZdCaptureBarcode>();

        public string FileName { get; set; }

        public string DocsQueueLocation { get; set; }

        public List<ZdCaptureBarcode> Barcodes
        {
            get { return barcodes; }
            set { barcodes = value; }
        }

        /// <summary>
        /// Kept out of the XML; WriteFileTable only reads it as the target path.
        /// </summary>
        [XmlIgnore]
        public string ControlFileName { get; set; }

        public static ZdCaptureControlFile GenerateTableFromFile(FileInfo file, DocsQ queue, ZdCaptureMetaData meta)
        {
            // A null queue leaves DocsQueueLocation null, and XmlSerializer then omits that
            // element from the output.
            var controlFile = new ZdCaptureControlFile { FileName = file.Name, DocsQueueLocation = queue == null ? null : queue.Location };
            // The barcodes are copied into this object's own list, so later additions to
            // meta.Barcodes do not show up here.
            if (meta != null)
                controlFile.Barcodes.AddRange(meta.Barcodes);
            return controlFile;
        }

        public void WriteFileTable()
        {
            // StreamWriter creates or overwrites the file; a null or empty ControlFileName throws
            // before anything is written.
            using (var writer = new StreamWriter(ControlFileName))
                new XmlSerializer(typeof(ZdCaptureControlFile)).Serialize(writer, this);
        }
    }
}
