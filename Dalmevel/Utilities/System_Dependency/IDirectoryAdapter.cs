namespace Dalmevel.Utilities.System_Dependency
{
    /// <summary>
    /// The System.IO.Directory calls the code makes, behind an interface so that tests can substitute them.
    /// </summary>
    public interface IDirectoryAdapter
    {
        string[] GetFiles(string path);
        string[] GetFiles(string path, string searchPattern);
        void Delete(string path);
    }
}
