/*
 * Forwards directory listing and deletion to System.IO.Directory behind a substitutable interface.
 */
using System.IO;

namespace Dalmevel.Utilities.System_Dependency
{
    public class DirectoryAdapter : IDirectoryAdapter
    {
        public string[] GetFiles(string path) { return Directory.GetFiles(path); }
        public string[] GetFiles(string path, string searchPattern) { return Directory.GetFiles(path, searchPattern); }
        public void Delete(string path) { Directory.Delete(path); }
    }
}
