using System.IO;

namespace Dalmevel.Utilities.System_Dependency
{
    /// <summary>
    /// The System.IO.File calls the code makes, behind an interface so that tests can substitute them.
    /// </summary>
    public interface IFileAdapter
    {
        bool Exists(string path);
        FileAttributes GetAttributes(string path);
        void SetAttributes(string path, FileAttributes fileAttributes);
        void Delete(string path);
    }
}
