/*
 * Implements the class factory given to the converter's logger. It creates only the settings
 * accessor, which reads config.xml. Every other getter throws NotSupportedException, so any caller
 * that asks this factory for converters, capture controllers, temporary files or metadata
 * collectors fails.
 */
using System;
using Dalmevel.DataModel.Interfaces;

namespace Dalmevel.StellentConverter
{
    public class ServerClassFactory : IClassFactory
    {
        #region IClassFactory Members

        public IGeneralSettingsAccessor GetGeneralSettingsAccessorInstance()
        {
            // A new accessor is created on each call, and each one reads config.xml again when
            // asked for settings.
            IGeneralSettingsAccessor generalSettingsAccessor = new ServerGeneralSettingsAccessor();
            return generalSettingsAccessor;
        }

        public IDataObjectConverterProvider GetDataObjectConverterProviderInstance()
        {
            throw new NotSupportedException();
        }

        public IDataObjectCaptureController GetDataObjectCaptureControllerInstance()
        {
            throw new NotSupportedException();
        }

        public ITemporaryFileManager GetTemporaryFileManagerInstance()
        {
            throw new NotSupportedException();
        }

        public IMetadataCollectorProvider GetMetadataCollectorProviderInstance()
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
