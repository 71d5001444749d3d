namespace Dalmevel.BatchScanManagement
{
    /// <summary>
    /// How a scanned batch is split into documents. None leaves it whole.
    /// </summary>
    public enum BatchScanSplitType { None, PageInterval, ConstantBarcode, ValueChangeBarcode }
}
