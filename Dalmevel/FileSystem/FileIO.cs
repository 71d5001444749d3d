using System.IO;

namespace Dalmevel.FileSystem
{
    /// <summary>
    /// Temporary file names and folders.
    /// </summary>
    public static class FileIO
    {
        public static string TempDirectory
        {
            get { return Path.GetTempPath(); }
        }

        /// <summary>
        /// Creates an empty, uniquely named file "prefix....tmp" in directory and returns its path.
        /// </summary>
        public static string GetTempFileName(string directory, string prefix)
        {
            GenerateFolder(directory);
            while (true)
            {
                string file = Path.Combine(directory, prefix + Path.GetRandomFileName().Replace(".", string.Empty) + ".tmp");
                try
                {
                    using (new FileStream(file, FileMode.CreateNew)) { }
                    return file;
                }
                catch (IOException) when (File.Exists(file))
                {
                }
            }
        }

        public static string CombinePath(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        /// <summary>Creates the folder (and its parents) when it does not exist.</summary>
        public static void GenerateFolder(string folder)
        {
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
        }
    }
}
