/*
 * Contract through which the manager hands a processed batch onward.
 */
namespace Dalmevel.BatchScanManagement
{
    public interface IBatchScanSubmit
    {
        void Submit(BatchScan batchScan);
    }
}
