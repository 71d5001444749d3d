using System;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a file creator that creates multi-page TIFFs.
    /// </summary>
    public interface IFileCreator : IDisposable
    {
        /// <summary>
        /// Creates the multi-page TIFF.
        /// </summary>
        void Create();

        /// <summary>
        /// Appends an image to the file.
        /// </summary>
        /// <param name="imageFileName">Name of the image file.</param>
        void AppendPage(string imageFileName);

        /// <summary>
        /// Saves the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        void Save(string fileName);
    }
}
