/*
 * Forwards each IPathAdapter call unchanged to the static System.IO.Path method of the same name.
 */
using System.IO;

namespace Dalmevel.Utilities.System_Dependency
{
    public class PathAdapter : IPathAdapter
    {
        /// <summary>
        /// Path.Combine returns path2 alone when it is rooted, e.g. ("C:\a", "D:\b") gives "D:\b".
        /// </summary>
        public string Combine(string path1, string path2) { return Path.Combine(path1, path2); }
        public string GetFileName(string path) { return Path.GetFileName(path); }
        public string GetFileNameWithoutExtension(string path) { return Path.GetFileNameWithoutExtension(path); }
        public string GetExtension(string path) { return Path.GetExtension(path); }
        public string GetDirectoryName(string path) { return Path.GetDirectoryName(path); }
    }
}
