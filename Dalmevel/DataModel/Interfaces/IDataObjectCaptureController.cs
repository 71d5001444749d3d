/*
 * Decides whether a data object is allowed, and saves it to a file through a temporary file
 * manager.
 */
using Dalmevel.DataModel.Data;

namespace Dalmevel.DataModel.Interfaces
{
    public interface IDataObjectCaptureController
    {
        bool IsAllowed(DataObject dataObject);
        string SaveDataObjectToFile(DataObject dataObject, ITemporaryFileManager temporaryFileManager);
        
    }
}
