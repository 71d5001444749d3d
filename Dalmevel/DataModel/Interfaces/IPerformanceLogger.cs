namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a performance logger interface.
    /// </summary>
    public interface IPerformanceLogger
    {
        /// <summary>
        /// Caches an operation start.
        /// </summary>
        /// <param name="operationName">The operation name.</param>
        void OperationStart(string operationName);

        /// <summary>
        /// Writes an operation end and subsequently the time taken log if start of an operation has been cached.
        /// </summary>
        /// <param name="operationName">The operation name.</param>
        void OperationEnd(string operationName);
    }
}
