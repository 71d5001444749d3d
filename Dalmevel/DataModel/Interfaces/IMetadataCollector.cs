namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Callers check CanHandle before CollectMetadata. The fileName and filePath parameters both
    /// take a file path, and collected items come back as a MetadataItemCollection.
    /// </summary>
    public interface IMetadataCollector
    {
        /// <summary>
        /// Returns true if the collector can collect metadata for the file.
        /// </summary>
        /// <param name="fileName">File path to check.</param>
        /// <returns>True if file can be handled, false otherwise.</returns>
        bool CanHandle(string fileName);

        /// <summary>
        /// Returns metadata collected from the specified file path.
        /// </summary>
        /// <param name="filePath">The file path of the file to collect the metadata for.</param>
        Data.MetadataItemCollection CollectMetadata(string filePath);
    }
}
