using System.Security.AccessControl;

namespace Dalmevel.Utilities.System_Dependency
{
    /// <summary>
    /// A System.IO.DirectoryInfo for the path given to Initialize, behind an interface so that tests can substitute it.
    /// </summary>
    public interface IDirectoryInfoAdapter
    {
        void Initialize(string path);
        bool Exists { get; }
        void Create();
        DirectorySecurity GetAccessControl();
    }
}
