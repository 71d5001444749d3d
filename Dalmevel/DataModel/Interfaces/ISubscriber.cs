namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a type that can subscribe to event aggregation.
    /// </summary>
    /// <typeparam name="T">The type of event.</typeparam>
    public interface ISubscriber<T>
    {
        /// <summary>
        /// It receives events of type T that an IEventAggregator publishes.
        /// </summary>
        void OnEvent(T e);
    }
}
