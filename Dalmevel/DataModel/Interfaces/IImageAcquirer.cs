using System;
using System.Collections.ObjectModel;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a means of interacting with an image acquisition API.
    /// </summary>
    public interface IImageAcquirer : IDisposable
    {
        /// <summary>
        /// Gets the id of the image acquirer.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets a collection of compatible and auto compatible devices.
        /// </summary>
        /// <returns>All compatible and auto compatible image devices.</returns>
        Collection<IImageDevice> GetCompatibleDevices();

        /// <summary>
        /// Acquire images from the specified image device.
        /// </summary>
        /// <param name="imageDevice">The image device.</param>
        /// <param name="temporaryFileManager">The temporary file manager to use.</param>
        /// <returns>A collection of image file names</returns>
        Collection<string> AcquireImages(IImageDevice imageDevice, ITemporaryFileManager temporaryFileManager);
    }
}
