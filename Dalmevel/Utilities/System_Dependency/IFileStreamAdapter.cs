using System.IO;

namespace Dalmevel.Utilities.System_Dependency
{
    /// <summary>
    /// Opens a System.IO.FileStream, behind an interface so that tests can substitute it.
    /// </summary>
    public interface IFileStreamAdapter
    {
        Stream Create(string path, FileMode mode, FileAccess access);
    }
}
