/*
 * Opens a real FileStream, passing path, mode and access straight through.
 */
using System.IO;

namespace Dalmevel.Utilities.System_Dependency
{
    public class FileStreamAdapter : IFileStreamAdapter
    {
        public Stream Create(string path, FileMode mode, FileAccess access) { return new FileStream(path, mode, access); }
    }
}
