using System.Collections.Generic;
using Dalmevel.DataModel.Data;
using System.IO;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents an access to store that contains capture queue item files. 
    /// </summary>
    public interface ICaptureDataStoreAccessor
    {
        /// <summary>
        /// Returns whether the data store location is valid to be used for queue item access.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <returns>True if valid; otherwise false.</returns>
        bool IsDataStoreLocationValid(string dataStoreLocation);
        
        /// <summary>
        /// Gets a list of file paths for capture queue items.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <returns>A list of file paths.</returns>
        IList<string> GetDocuments(string dataStoreLocation);

        /// <summary>
        /// Creates a capture queue item from a document file. 
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns>A capture queue item.</returns>
        CaptureDocumentQueueItem CreateDocument(string dataStoreLocation, string filePath);

        /// <summary>
        /// Loads a capture queue item.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="captureDocumentQueueItem">The capture queue item.</param>
        void LoadDocument(string dataStoreLocation, ref CaptureDocumentQueueItem captureDocumentQueueItem);

        /// <summary>
        /// Stores a capture queue item.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="captureDocumentQueueItem">The capture queue item.</param>
        /// <returns>True of successful; otherwise false.</returns>
        bool StoreDocument(string dataStoreLocation, CaptureDocumentQueueItem captureDocumentQueueItem);

        /// <summary>
        /// Gets a stream of the file contents from the document.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="filePath">The file path.</param>
        /// <returns>The stream of file contents.</returns>
        Stream GetContent(string dataStoreLocation, string filePath);

        /// <summary>
        /// Deletes the capture queue item and its files from the data store.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="captureDocumentQueueItem">The capture queue item.</param>
        /// <returns>True if deletion from the data store was successful; otherwise false.</returns>
        bool Delete(string dataStoreLocation, CaptureDocumentQueueItem captureDocumentQueueItem);
    }
}
