/*
 * Reads the default email format, as an int, and whether batches are held for preview.
 */
namespace Dalmevel.DataModel.Interfaces
{
    public interface IClientSettingsProvider
    {
        int GetDefaultEmailFormat();
        bool GetHoldBatchForPreview();
    }
}
