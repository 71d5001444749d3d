namespace Dalmevel.Utilities.System_Dependency
{
    /// <summary>
    /// Picks a file name that none of the existing files has.
    /// </summary>
    public interface IFileNaming
    {
        string GetNextUniqueFileName(string fileName, string[] existingFiles);
    }
}
