/*
 * Reads one group file, or all group files in a directory, optionally including page text.
 */
using System.Collections.Generic;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IGroupFileReader
    {
        Data.GroupFile ReadGroupFile(string filename, bool readPageText);

        List<Data.GroupFile> FindGroupFiles(string directory, bool readPageText);
    }
}
