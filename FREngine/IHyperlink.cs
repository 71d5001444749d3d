namespace FREngine {
    /// <summary>
    /// The IID is not known; the members are declared on the class that implements it.
    /// </summary>
    public interface IHyperlink {
    }
}
