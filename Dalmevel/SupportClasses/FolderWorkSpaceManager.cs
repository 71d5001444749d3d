/*
 * Lists a folder's workspace files by extension. Each property filters the folder's top-level
 * files and yields nothing when the folder is missing.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Dalmevel.SupportClasses
{
    /// <summary>
    /// The document (.zdd), batch (.zdb) and batch item (.zdi) files of a workspace folder.
    /// </summary>
    public class FolderWorkSpaceManager
    {
        private readonly string folder;

        public FolderWorkSpaceManager(string folder)
        {
            this.folder = folder;
        }

        public List<string> Documents
        {
            get { return Files("zdd").ToList(); }
        }

        public List<string> Batches
        {
            get { return Files("zdb").ToList(); }
        }

        public IEnumerable<string> BatchItems
        {
            get { return Files("zdi"); }
        }

        /// <summary>
        /// The extra extension check drops names such as "a.zddx", because a three-letter "*.zdd"
        /// search pattern also matches longer extensions.
        /// </summary>
        private IEnumerable<string> Files(string extension)
        {
            if (!Directory.Exists(folder))
                return Enumerable.Empty<string>();
            return Directory.GetFiles(folder, "*." + extension)
                .Where(f => string.Equals(Path.GetExtension(f), "." + extension, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
