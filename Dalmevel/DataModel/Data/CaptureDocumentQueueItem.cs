/*
 * Holds the details of one document in a capture queue together with its lock fields. It only
 * stores values, so callers must keep Locked, LockedAt, LockedBy, LockedMachineName and
 * LockedProcessId consistent.
 */
using System;
using Dalmevel.DataModel.Interfaces;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// One document in a capture document queue, with its lock state.
    /// </summary>
    public class CaptureDocumentQueueItem : ICaptureDocumentQueueItem
    {
        /// <summary>
        /// CaptureControlFile.FilePath and ControlFilePath are separate values that this class does
        /// not keep in step.
        /// </summary>
        public CaptureControlFile CaptureControlFile { get; set; }
        public string ControlFilePath { get; set; }
        public DateTime Date { get; set; }
        public string DocFileName { get; set; }
        public string DocKey { get; set; }
        public string DocName { get; set; }
        public string DocType { get; set; }
        public string DocUrl { get; set; }
        public int ErrorType { get; set; }
        public DateTime LastUpdated { get; set; }
        public bool Locked { get; set; }
        public DateTime LockedAt { get; set; }
        public string LockedBy { get; set; }
        public string LockedMachineName { get; set; }
        public string LockedProcessId { get; set; }
        public string Name { get; set; }
        public string Organization { get; set; }
        public string AssociatedFile { get; set; }
    }
}
