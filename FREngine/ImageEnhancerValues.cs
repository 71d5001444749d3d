namespace FREngine {
    /// <summary>
    /// Engine object passed through as a parameter or return value; members and IID are not known.
    /// </summary>
    public interface ImageEnhancerValues {
    }
}
