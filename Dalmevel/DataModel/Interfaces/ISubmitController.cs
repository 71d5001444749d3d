using System;
using Dalmevel.DataModel.Events;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents the submit controller.
    /// </summary>
    public interface ISubmitController
        : IMessageEvents
    {
        /// <summary>
        /// Raised when a document has been created.
        /// </summary>
        event EventHandler<FileCreatedEventArgs> DocumentCreated;

        /// <summary>
        /// Raised when a batch of documents has been created.
        /// </summary>
        event EventHandler<FileCreatedEventArgs> BatchCreated;

        /// <summary>
        /// Submits the specific file.
        /// </summary>
        /// <param name="filename">The file to submit.</param>
        void SubmitFile(string filename);

        /// <summary>
        /// Adds an extra directory to include when checking for new submissions.
        /// </summary>
        /// <param name="directory">The directory to include.</param>
        void AddDirectory(string directory);

        /// <summary>
        /// Starts the timer.
        /// </summary>
        /// <param name="interval">The interval (miliseconds)</param>
        void StartTimer(double interval);

        /// <summary>
        /// Stops the timer.
        /// </summary>
        void StopTimer();

        /// <summary>
        /// Checks for new submissions.
        /// </summary>
        void CheckForNewSubmissions();
    }
}
