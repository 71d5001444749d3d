namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a type that can aggregate events and notify subscribers when events are published.
    /// </summary>
    public interface IEventAggregator
    {
        /// <summary>
        /// Subscribe accepts any object, while ISubscriber&lt;T&gt; declares the handler for events
        /// of type T.
        /// </summary>
        void Subscribe(object subscriber);
        void Publish<TEvent>(TEvent eventToPublish);
    }
}
