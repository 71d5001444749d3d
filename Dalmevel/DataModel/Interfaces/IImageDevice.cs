using System;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a device from which images can be acquired.
    /// </summary>
    public interface IImageDevice
    {
        /// <summary>
        /// Gets the image acquirer id is associated with.
        /// </summary>
        Guid ImageAcquirerId { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }
    }
}
