/*
 * Checks how archive locations are matched to data store accessors, which each test registers by
 * name in a fresh Unity container set as ServiceLocator.Current. Register adds a FolderAccessor
 * under each of the names FileSystem, SharePoint2010 and SharePoint, but only the one its argument
 * names gets a folder, so only that one accepts the location. The tests then drive
 * ClientDownloadHelper.DownloadFile, AccessorResolver and ArchiveDataStoreController against that
 * setup and check the per-host accessor type written to the current user's registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dalmevel.Controllers;
using Dalmevel.Controllers.Utilities;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.Utilities;
using Microsoft.Win32;
using Unity;
using Xunit;

namespace Dalmevel.Tests
{
    /// <summary>
    /// Data stores: the accessors are the caller's registrations in ServiceLocator.Current.
    /// </summary>
    [Collection("ServiceLocator")]
    public class ArchiveTests : IDisposable
    {
        /// <summary>
        /// Key under the current user where, as the first test asserts, a value named after the
        /// host records the resolved DataStoreAccessorType as an int.
        /// </summary>
        private const string DataStoresKey = @"Software\Pribevel\Dalmevel\Data Stores";
        /// <summary>
        /// Machine-wide key and value name that Dispose clears; no test here writes this value
        /// itself.
        /// </summary>
        private const string TimeoutKey = @"SOFTWARE\Pribevel\Dalmevel", TimeoutName = "DataStoreAccessorConnectionTimeout";
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ar-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The GUID makes the registry value name and the location unique to each test instance, so
        /// entries stored by other tests do not match it.
        /// </summary>
        private readonly string host = "archive-" + Guid.NewGuid().ToString("N") + ".test";

        /// <summary>
        /// ServiceLocator.Current is static, so each test replaces it with a new container and
        /// registrations from one test never reach the next.
        /// </summary>
        public ArchiveTests()
        {
            Directory.CreateDirectory(dir);
            ServiceLocator.Current = new UnityContainer();
        }

        /// <summary>
        /// False lets DeleteSubKeyTree pass when no test created the key, and the ?. skips the
        /// value when the machine key does not exist.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(dir, true);
            Registry.CurrentUser.DeleteSubKeyTree(DataStoresKey, false);
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(TimeoutKey, true))
                key?.DeleteValue(TimeoutName, false);
        }

        /// <summary>A store the caller registers: documents kept in a folder, valid for locations under its root.</summary>
        private class FolderAccessor : IDataStoreAccessor
        {
            private readonly string root, folder;
            public FolderAccessor(string root, string folder) { this.root = root; this.folder = folder; }
            /// <summary>
            /// A null folder marks an accessor that rejects every location; one with a folder
            /// accepts any location that begins with root.
            /// </summary>
            public bool IsDataStoreLocationValid(string dataStoreLocation) { return folder != null && dataStoreLocation.StartsWith(root); }
            public bool RequiresCredentials(string dataStoreLocation) { return false; }
            public void SetCredentials(UserCredential userCredential, string dataStoreLocation) { }
            public void SetCredentials(UserCredential userCredential, string dataStoreLocation, string accessToken, string refreshToken, string appid, string refreshSecret) { }
            /// <summary>
            /// Copies the stream to folder/relativePath and returns the location joined to that
            /// path, so relative path scan.pdf under location L gives L/scan.pdf.
            /// </summary>
            public string Archive(Stream fileStream, string dataStoreLocation, string relativePath, IDictionary<string, object> metadata)
            {
                using (var file = File.Create(Path.Combine(folder, relativePath)))
                    fileStream.CopyTo(file);
                return dataStoreLocation + "/" + relativePath;
            }
            public IList<DataStoreDocument> Search(string dataStoreLocation, DataStoreQuery dataStoreQuery) { throw new NotSupportedException(); }
            public void Delete(string dataStoreLocation, string documentReference) { throw new NotSupportedException(); }
            /// <summary>
            /// Takes the text after the last '/' as the file name, so a reference ending in
            /// /letterhead.pdf opens letterhead.pdf in the folder.
            /// </summary>
            public Stream Download(string dataStoreLocation, string documentReference) { return File.OpenRead(Path.Combine(folder, documentReference.Substring(documentReference.LastIndexOf('/') + 1))); }
            public Dictionary<string, string> GetCredentials() { return new Dictionary<string, string>(); }
            public bool TestConnection(string dataStoreLocation) { return true; }
        }

        /// <summary>
        /// Registers all three names on every call; validAccessor picks the one that gets the
        /// folder, and null leaves all of them rejecting the location.
        /// </summary>
        private string Register(string validAccessor)
        {
            string location = "http://" + host + "/docs";
            foreach (string name in new[] { "FileSystem", "SharePoint2010", "SharePoint" })
                ServiceLocator.Current.RegisterInstance<IDataStoreAccessor>(name, new FolderAccessor(location, name == validAccessor ? dir : null));
            return location;
        }

        [Fact]
        public void DownloadFileFetchesFromTheStoreThatServesTheLocation()
        {
            string location = Register("SharePoint2010");
            File.WriteAllText(Path.Combine(dir, "letterhead.pdf"), "stationery");
            string target = Path.Combine(dir, "copy.pdf");

            // The third argument holds two ';'-separated entries, an unrelated host and the
            // location in upper case; the copy still comes from the SharePoint2010 accessor's
            // folder, the only one accepting the location.
            string result = ClientDownloadHelper.DownloadFile(target, location + "/letterhead.pdf", "http://other.test/x,1;" + location.ToUpperInvariant() + ",2");

            Assert.Equal(target, result);
            Assert.Equal("stationery", File.ReadAllText(target));
            // The resolved type is stored per host, so Resolve gives the same type for a different
            // path on that host.
            Assert.Equal((int)DataStoreAccessorType.SharePoint2010, Registry.CurrentUser.OpenSubKey(DataStoresKey).GetValue(host));
            Assert.Equal(DataStoreAccessorType.SharePoint2010, AccessorResolver.Resolve(location + "/other"));
        }

        [Fact]
        public void ArchiveDataStoreControllerWorksThroughTheResolvedAccessor()
        {
            string location = Register("FileSystem");
            var controller = new ArchiveDataStoreController();
            controller.SetDataStoreAccessor(location);

            // Only the FileSystem accessor has a folder, so it is the one the controller picked.
            Assert.True(controller.IsDataStoreValid());
            string reference = controller.Archive(new MemoryStream(new byte[] { 1, 2, 3 }), "scan.pdf", new Dictionary<string, object>());
            // The controller hands the accessor the relative path scan.pdf, which FolderAccessor
            // joins to the location.
            Assert.Equal(location + "/scan.pdf", reference);
            // FolderAccessor.Search throws NotSupportedException, which does not satisfy
            // Assert.Throws for ArgumentException, so this exception arises on the controller's
            // side.
            Assert.Throws<ArgumentException>(() => controller.Search(new DataStoreQuery(location, "docs", new QueryConditionStatement("", "scan", QueryConditionStatementTypes.Equals), 0)));
        }

        [Fact]
        public void WithoutARegisteredAccessorTheCallerGetsAnError()
        {
            string location = "http://" + host + "/docs";
            var controller = new ArchiveDataStoreController();

            // With no accessor set, validity reports a missing store, while resolving with nothing
            // registered fails inside Unity.
            Assert.Throws<DataStoreNotFoundException>(() => controller.IsDataStoreValid());
            Assert.Throws<ResolutionFailedException>(() => controller.SetDataStoreAccessor(location));

            // With all three registered but none accepting the location, both calls give
            // DataStoreNotFoundException instead.
            Register(null);
            Assert.Throws<DataStoreNotFoundException>(() => controller.SetDataStoreAccessor(location));
            Assert.Throws<DataStoreNotFoundException>(() => controller.IsDataStoreValid());

            string source = Path.Combine(dir, "direct.pdf"), target = Path.Combine(dir, "copy.pdf");
            File.WriteAllText(source, "direct");
            // A file URI that no accessor accepts is still copied straight from the source to the
            // target.
            string uri = new Uri(source).AbsoluteUri;
            Assert.Equal(target, ClientDownloadHelper.DownloadFile(target, uri, uri + ",1"));
            Assert.Equal("direct", File.ReadAllText(target));
        }
    }
}
