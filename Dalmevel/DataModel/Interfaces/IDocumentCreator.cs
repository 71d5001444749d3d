using System;
using Dalmevel.DataModel.Events;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents document creator.
    /// </summary>
    public interface IDocumentCreator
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
        /// Processes the group file.
        /// </summary>
        /// <param name="groupFile">The group file.</param>
        void ProcessGroupFile(Data.GroupFile groupFile);
    }
}
