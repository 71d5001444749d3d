/*
 * A barcode value paired with the page number it belongs to.
 */
namespace Dalmevel.DataModel.Interfaces
{
    public interface ICaptureBarcode
    {
        string Value { get; set; }
        int Page { get; set; }
    }
}
