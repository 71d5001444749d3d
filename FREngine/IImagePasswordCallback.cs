namespace FREngine {
    /// <summary>
    /// Members and IID are not known.
    /// </summary>
    public interface IImagePasswordCallback {
    }
}
