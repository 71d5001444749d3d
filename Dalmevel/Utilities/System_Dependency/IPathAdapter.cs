namespace Dalmevel.Utilities.System_Dependency
{
    /// <summary>
    /// The System.IO.Path calls the code makes, behind an interface so that tests can substitute them.
    /// </summary>
    public interface IPathAdapter
    {
        string Combine(string path1, string path2);
        string GetFileName(string path);
        string GetFileNameWithoutExtension(string path);
        string GetExtension(string path);
        string GetDirectoryName(string path);
    }
}
