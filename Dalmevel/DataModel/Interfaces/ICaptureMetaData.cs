/*
 * Exposes capture metadata. GetBarcodes returns an untyped ICaptureDocsQueueCol, so its items come
 * back as object.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents capture metadata
    /// </summary>
    public interface ICaptureMetaData
    {
        #region Get Meta Data Items
        ICaptureDocsQueueCol GetBarcodes();
        #endregion

    }
}
