namespace Dalmevel.Controllers
{
    using System.Collections.Generic;
    using System.IO;
    using DataModel.Data;

    /// <summary>
    /// Contract for archiving, searching, downloading and deleting documents in a document store.
    /// </summary>
    public interface IDataStoreController
    {
        /// <summary>
        /// Sets the data store accessor.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        /// <param name="archiveType">Type of the archive.</param>
        void SetDataStoreAccessor(
            string dataStoreLocation,
            string archiveType);

        /// <summary>
        /// Sets the data store accessor.
        /// </summary>
        /// <param name="dataStoreLocation">The data store location.</param>
        void SetDataStoreAccessor(
            string dataStoreLocation);

        /// <summary>
        /// Determines whether [is data store valid].
        /// </summary>
        bool IsDataStoreValid();

        /// <summary>
        /// Archives the specified file.
        /// </summary>
        /// <param name="fileStream">The file.</param>
        /// <param name="relativePath">The relative path.</param>
        /// <param name="metadata">The metadata.</param>
        /// <returns>Document reference</returns>
        string Archive(
            Stream fileStream,
            string relativePath,
            IDictionary<string, object> metadata);

        /// <summary>
        /// Searches the specified data store query.
        /// </summary>
        /// <param name="dataStoreQuery">The data store query.</param>
        IList<DataStoreDocument> Search(DataStoreQuery dataStoreQuery);

        /// <summary>
        /// Deletes the specified document reference.
        /// </summary>
        /// <param name="documentReference">The document reference.</param>
        void Delete(string documentReference);

        /// <summary>
        /// Downloads the document.
        /// </summary>
        /// <param name="documentReference">The document reference.</param>
        /// <returns>File Stream</returns>
        Stream Download(string documentReference);

        /// <summary>
        /// Overload taking only a UserCredential, without the token values of the longer overload.
        /// </summary>
        void SetCredentials(UserCredential credentials);

        /// <summary>
        /// Carries access and refresh tokens, an app id and a refresh secret alongside the user
        /// credential.
        /// </summary>
        void SetCredentials(UserCredential credentials, string accessToken, string refreshToken, string appid, string refreshSecret);

        /// <summary>
        /// Lets callers ask whether SetCredentials is needed for this store.
        /// </summary>
        bool RequiresCredentials();

        /// <summary>
        /// Credentials come back as string name and value pairs.
        /// </summary>
        Dictionary<string, string> GetCredentials();

        /// <summary>
        /// Takes its own location argument, apart from the one given to SetDataStoreAccessor.
        /// </summary>
        bool TestConnection(string dataStoreLocation);
    }
}
