/*
 * Forwards file existence, attribute and deletion calls to System.IO.File behind IFileAdapter, so
 * callers can be given another implementation.
 */
using System.IO;

namespace Dalmevel.Utilities.System_Dependency
{
    public class FileAdapter : IFileAdapter
    {
        public bool Exists(string path) { return File.Exists(path); }
        public FileAttributes GetAttributes(string path) { return File.GetAttributes(path); }
        public void SetAttributes(string path, FileAttributes fileAttributes) { File.SetAttributes(path, fileAttributes); }
        public void Delete(string path) { File.Delete(path); }
    }
}
