namespace FREngine {
    /// <summary>
    /// Coclass interface of the engine's document object, created by IEngine.CreateFRDocument.
    /// </summary>
    public interface FRDocument : IFRDocument {
    }
}
