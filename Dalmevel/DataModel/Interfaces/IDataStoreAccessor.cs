using System.Collections.Generic;
using Dalmevel.DataModel.Data;
using System.IO;

namespace Dalmevel.DataModel.Interfaces
{
    /// <summary>
    /// Represents an access to a data store.
    /// </summary>
    public interface IDataStoreAccessor
    {
        /// <summary>
        /// Returns whether the data store location is valid to be used for document archiving.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        bool IsDataStoreLocationValid(string dataStoreLocation);

        /// <summary>
        /// Returns whether the data store requires credentials to operate on.
        /// </summary>        
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <returns>True if credentials are required; otherwise false.</returns>
        bool RequiresCredentials(string dataStoreLocation);

        /// <summary>
        /// Sets the credentials to use for operations.
        /// </summary>
        /// <param name="userCredential">The user credential.</param>
        void SetCredentials(UserCredential userCredential, string dataStoreLocation);

        /// <summary>
        /// Sets the OAuth credentials to use for operations.
        /// </summary>
        /// <param name="userCredential">The OAuth credentials.</param>
        void SetCredentials(UserCredential userCredential, string dataStoreLocation, string accessToken, string refreshToken, string appid, string refreshSecret);

        /// <summary>
        /// Archives the specified stream to the data store.
        /// </summary>
        /// <param name="fileStream">The file stream.</param>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="relativePath">The relative path.</param>
        /// <param name="metadata">The metadata.</param>
        /// <returns>Document Url</returns>
        string Archive(Stream fileStream, string dataStoreLocation, string relativePath, IDictionary<string, object> metadata);

        /// <summary>
        /// Performs a search against the data store and returns a collection of matching documents.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="dataStoreQuery">The data store query.</param>
        /// <returns>A collection of matching documents.</returns>
        IList<DataStoreDocument> Search(string dataStoreLocation, DataStoreQuery dataStoreQuery);

        /// <summary>
        /// Deletes the specified document from the data store.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="documentReference">The document reference.</param>
        void Delete(string dataStoreLocation, string documentReference);

        /// <summary>
        /// Downloads the specified document from the data store.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="documentReference">The document reference.</param>
        /// <returns>A stream containing the document.</returns>
        Stream Download(string dataStoreLocation, string documentReference);

        /// <summary>
        /// Retrieves the OAuth credentials
        /// </summary>
        /// <returns>A Dictionary containing the credentials and file url as in the following example:
        ///
        /// {"access_token", "e.5613.3543643"},
        /// {"refresh_token", "d.7752.0877563"},
        /// {"expires_in",   "3600"},
        /// {"user_id",      "AAABBBCCCDDD"},
        /// {"refresh_secret", "AABBCCDD"},
        /// {"file_url",     "https://exampletenant.sharepoint.com/sites/site1"}
        /// </returns>
        Dictionary<string, string> GetCredentials();

        /// <summary>
        /// Test the connection to the datastore.
        /// </summary>
        /// <param name="dataStoreLocation">The datastore location value.</param>
        /// <returns>True if the test connection was successful; false if it was not.</returns>
        bool TestConnection(string dataStoreLocation);

    }
}
