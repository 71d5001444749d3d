using System;
using System.Linq;

namespace Dalmevel.Utilities.System_Dependency
{
    public class FileNaming : IFileNaming
    {
        private readonly IPathAdapter path;

        public FileNaming(IPathAdapter pathAdapter, IDirectoryAdapter directoryAdapter)
        {
            path = pathAdapter ?? new PathAdapter();
        }

        /// <summary>
        /// The file name part of fileName if no existing file (compared by name, ignoring case) has it,
        /// else the first free "name(n).ext", e.g. "report(1).pdf".
        /// </summary>
        public string GetNextUniqueFileName(string fileName, string[] existingFiles)
        {
            var taken = existingFiles.Select(f => path.GetFileName(f)).ToList();
            string name = path.GetFileName(fileName);
            string baseName = path.GetFileNameWithoutExtension(name);
            string extension = path.GetExtension(name);
            for (int i = 1; taken.Contains(name, StringComparer.OrdinalIgnoreCase); i++)
            {
                name = string.Format("{0}({1}){2}", baseName, i, extension);
            }
            return name;
        }
    }
}
