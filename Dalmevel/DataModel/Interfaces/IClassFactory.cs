/*
 * Factory that hands out the settings accessor, the data object converter provider, the capture
 * controller, the temporary file manager and the metadata collector provider.
 */
namespace Dalmevel.DataModel.Interfaces
{
    public interface IClassFactory
    {
        IGeneralSettingsAccessor GetGeneralSettingsAccessorInstance();

        IDataObjectConverterProvider GetDataObjectConverterProviderInstance();

        IDataObjectCaptureController GetDataObjectCaptureControllerInstance();

        ITemporaryFileManager GetTemporaryFileManagerInstance();

        IMetadataCollectorProvider GetMetadataCollectorProviderInstance();                   
    }
}
