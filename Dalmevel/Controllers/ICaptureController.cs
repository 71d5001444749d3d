/*
 * Declares operations on queued capture documents: pointing at a store by connection string,
 * listing items keyed by string, locking, unlocking, viewing current or original content as
 * streams, deleting and saving.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.Controllers
{
    public interface ICaptureController
    {
        void SetDataStoreAccessor(string connectionString);

        System.Collections.Generic.Dictionary<string, CaptureDocumentQueueItem> GetDocuments();

        /// <summary>
        /// Passed by ref, so implementations may replace the caller's item.
        /// </summary>
        bool Lock(ref CaptureDocumentQueueItem captureDocumentQueueItem, string userName);

        bool Unlock(ref CaptureDocumentQueueItem captureDocumentQueueItem, string userName);

        System.IO.Stream View(CaptureDocumentQueueItem captureDocumentQueueItem);

        System.IO.Stream ViewOriginal(CaptureDocumentQueueItem captureDocumentQueueItem);

        bool Delete(CaptureDocumentQueueItem captureDocumentQueueItem, string userName);

        bool Save(CaptureDocumentQueueItem queueDocument);
    }
}
