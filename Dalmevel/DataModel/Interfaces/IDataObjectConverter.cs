/*
 * One converter for each kind of data object: CanHandle tests the fit, then it reports object info
 * and converts the object to temporary files.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IDataObjectConverter
    {
        bool CanHandle(DataObject dataObject);

        DataObjectInfo GetDataObjectInfo(DataObject dataObject);

        string[] ConvertToFiles(DataObject dataObject, ITemporaryFileManager temporaryFileManager);
    }
}
