using Unity;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// The container the library resolves its services from; the caller registers them (delivery mechanisms,
    /// data store accessors, ...) in Current before use.
    /// </summary>
    public static class ServiceLocator
    {
        private static IUnityContainer current = new UnityContainer();

        public static IUnityContainer Current
        {
            get { return current; }
            set { current = value; }
        }
    }
}
