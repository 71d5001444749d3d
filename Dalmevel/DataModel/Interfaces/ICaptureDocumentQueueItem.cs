/*
 * A read view of a queued capture document: its control file and path, names, key, type, URL,
 * dates and an integer error code. Only the five lock properties have setters, so lock state is
 * the one part a caller can change through this interface.
 */
using System;
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface ICaptureDocumentQueueItem
    {
        #region Get Properties
        CaptureControlFile CaptureControlFile
        {
            get;
        }

        string ControlFilePath
        {
            get;
        }

        DateTime Date
        {
            get;
        }

        string DocFileName
        {
            get;
        }

        string DocKey
        {
            get;
        }

        string DocName
        {
            get;
        }

        string DocType
        {
            get;
        }

        string DocUrl
        {
            get;
        }

        int ErrorType
        {
            get;
        }

        DateTime LastUpdated
        {
            get;
        }

        /// <summary>
        /// Locked, LockedAt, LockedBy, LockedMachineName and LockedProcessId together describe a
        /// single lock, so set them together to keep the owner details consistent with the flag.
        /// </summary>
        bool Locked
        {
            get;
            set;
        }

        DateTime LockedAt
        {
            get;
            set;
        }

        string LockedBy
        {
            get;
            set;
        }

        string LockedMachineName
        {
            get;
            set;
        }

        string LockedProcessId
        {
            get;
            set;
        }

        string Name
        {
            get;
        }

        string Organization
        {
            get;
        }

        string AssociatedFile
        {
            get;
        }

        #endregion
    }

    
}
