/*
 * Carries one batch scan job between the manager and a submitter: the scan file path, the files it
 * was split into, and a capture control file reference, all set from outside.
 */
using System;
using System.Collections.Generic;
using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter.Capture;

namespace Dalmevel.BatchScanManagement
{
    public class BatchScan
    {
        private ZdCaptureControlFile parentCaptureControlFile = null;
        /// <summary>
        /// Generated once per instance and exposed read-only as JobID, so the manager uses it both
        /// as the table key and as the job folder name.
        /// </summary>
        private Guid batchID = Guid.NewGuid();
        private string scanFile = string.Empty;
        private List<string> splitFiles = new List<string>();

        public BatchScan()
        {
        }

        public string ScanFile
        {
            get { return scanFile; }
            set { scanFile = value; }
        }

        public ZdCaptureControlFile CaptureControlFile
        {
            get { return parentCaptureControlFile; }
            set { parentCaptureControlFile = value; }
        }

        public List<string> SplitFiles
        {
            get { return splitFiles; }
            set { splitFiles = value; }
        }

        public Guid JobID
        {
            get { return batchID; }
        }
    }
}
