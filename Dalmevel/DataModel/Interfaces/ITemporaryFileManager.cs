using System;
using System.IO;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents a temporary file manager.
    /// </summary>
    public interface ITemporaryFileManager : IDisposable
    {
        /// <summary>
        /// Initializes the temporary file manager to use the specified directory for temporary
        /// file storage. The directory is created if it does not already exist.
        /// </summary>
        /// <param name="directory">The directory to use for temporary file storage.</param>
        void Initialize(string directory);

        /// <summary>
        /// Gets or sets a value indicating whether the files are read only.
        /// </summary>
        /// <value>
        /// <c>true</c> if the files are read only; otherwise, <c>false</c>.
        /// </value>
        bool ReadOnlyFiles { get; set; }

        /// <summary>
        /// Gets the working directory.
        /// </summary>
        string WorkingDirectory { get; }

        /// <summary>
        /// Adds the file using the specified base stream. 
        /// </summary>
        /// <param name="stream">The base stream to use for input.</param>
        /// <param name="fileName">The name to use for the file including its extension.</param>
        /// <returns>The file path.</returns>
        string AddFile(Stream stream, string fileName);

        /// <summary>
        /// Adds the file using the specified base stream. 
        /// </summary>
        /// <param name="stream">The base stream to use for input.</param>
        /// <param name="fileName">The name to use for the file including its extension.</param>
        /// <param name="autoRename">if set to <c>true</c> ensures the the file name is unique by automatically renaming.</param>
        /// <returns>The file path.</returns>
        string AddFile(Stream stream, string fileName, bool autoRename);

        /// <summary>
        /// Deletes the file of the specified name.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        void Delete(string fileName);
    }
}
