/*
 * Keeps the settings XML of a ZdConfig in Active Directory. Under the Services container of the
 * configuration naming context, it maintains a container named by DalmevelContainer holding a
 * serviceConnectionPoint named by DalmevelConfig; that object's serviceBindingInformation
 * attribute carries the XML. Save creates both objects, or deletes and recreates them if either
 * already existed, then writes the XML and clears the config's dirty flag; Load reads the
 * attribute back. Every entry path is rebuilt from rootDSE on each call, so no directory handle is
 * kept between calls.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.IO;
using System.Runtime.InteropServices;
using Dalmevel.Core;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{
    [ComVisible(false)]
    public class ZdAdConfig
    {
        /// <summary>
        /// Relative names of the two objects; the LDAP paths in GetDalmevelEntry and GetConfigEntry
        /// repeat them literally and must stay in step.
        /// </summary>
        private const string DalmevelContainer = "CN=Pribevel ZenvoVel";
        private const string DalmevelConfig = "CN=Config";
        private const string serviceBindingInformation = "serviceBindingInformation";

        /// <summary>
        /// Compared with COMException.ErrorCode to tell an existing or missing object apart from
        /// other directory failures.
        /// </summary>
        public const int adsiObjectAlreadyExists = -2147019886;
        public const int adsiNoSuchObjectOnServer = -2147016656;

        private ZdConfig zdConfig;

        public ZdAdConfig(ZdConfig config)
        {
            zdConfig = config;

        }

        /// <summary>
        /// Only the lookup of the Services container is tried. ArgumentException, ExternalException
        /// (which COMException derives from) and NullReferenceException mean no usable directory
        /// and give false; other errors propagate.
        /// </summary>
        public bool IsAdPresent()
        {
            try
            {
                GetServicesEntry();
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error, e, string.Format("ZdAdConfig.IsAdPresent(): Error: '{0}'", e.Message));

                if (e is ArgumentException ||
                    e is ExternalException ||
                    e is NullReferenceException)
                {
                    return false;
                }

                throw;
            }

            return true;
        }

        /// <summary>
        /// Returns true only if both the container and the config object were newly created, and
        /// false if either already existed. Any other failure comes out as an ApplicationException
        /// with a translated message.
        /// </summary>
        public bool CreateAdObjects()
        {
            bool newObject = true;

            try
            {
                DirectoryEntry rootDse = GetServicesEntry();
                DirectoryEntry dalmevelDse = null;

                try
                {
                    // On success this is the new entry. If the commit throws, this is reset to null and the
                    // existing container is bound by its path below.
                    dalmevelDse = rootDse.Children.Add(DalmevelContainer, "container");
                    dalmevelDse.CommitChanges();
                }
                catch (COMException e)
                {
                    // Only the already-exists code is tolerated; in that case the container is
                    // bound by its path instead.
                    if (e.ErrorCode != adsiObjectAlreadyExists)
                    {
                        throw new ApplicationException(Translator.GetTranslatedString("errormsg.cannotaccessad"), e);
                    }
                    dalmevelDse = null;
                    newObject = false;
                }

                if (dalmevelDse == null)
                {
                    dalmevelDse = GetDalmevelEntry();
                }

                try
                {
                    // The config object is created under the container, so the container must
                    // exist or be bound first.
                    DirectoryEntry configDse = dalmevelDse.Children.Add(DalmevelConfig, "serviceConnectionPoint");
                    configDse.CommitChanges();
                }
                catch (COMException e)
                {
                    if (e.ErrorCode != adsiObjectAlreadyExists)
                    {
                        throw e;
                    }
                    newObject = false;
                }

            }
            catch (Exception e)
            {
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.cannotaccessad"), e);
            }

            return newObject;
        }

        /// <summary>
        /// Removes the config object before its container, so the container is empty when it is
        /// deleted. A no-such-object code at either step is ignored, so the method also succeeds on
        /// a partly or fully deleted tree.
        /// </summary>
        public void DeleteAdObjects()
        {
            DirectoryEntry rootDse = GetServicesEntry();
            DirectoryEntry configDse = GetConfigEntry();
            DirectoryEntry dalmevelDse = GetDalmevelEntry();

            try
            {
                dalmevelDse.Children.Remove(configDse);
            }
            catch (COMException e)
            {
                if (e.ErrorCode != adsiNoSuchObjectOnServer)
                {
                    throw;
                }
            }

            try
            {
                rootDse.Children.Remove(dalmevelDse);
            }
            catch (COMException e)
            {
                if (e.ErrorCode != adsiNoSuchObjectOnServer)
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// If CreateAdObjects reports that something already existed, both objects are deleted and
        /// created again, so the config object starts fresh before the XML is written. A failure in
        /// the delete step is wrapped in an ApplicationException.
        /// </summary>
        public void Save()
        {
            if (!CreateAdObjects())
            {
                try
                {
                    DeleteAdObjects();   
                }
                catch (Exception e)
                {
                    throw new ApplicationException(Translator.GetTranslatedString("errormsg.cannotaccessad"), e);
                }
                CreateAdObjects();
            }

            DirectoryEntry configDse = GetConfigEntry();
            var writer = new StreamWriter(ZdFileConfig.ConfigCacheFilepath);
            // The whole settings XML becomes the attribute value and is sent to the directory by
            // CommitChanges.
            configDse.Properties[serviceBindingInformation].Value = zdConfig.CreateSettingsXml();
            writer.Close();
            configDse.CommitChanges();

            // indicate that we are not dirty
            zdConfig.IsDirty = false;
        }

        /// <summary>
        /// Expects the config object to exist and its attribute to hold a string; the XML is handed
        /// to the config unchanged.
        /// </summary>
        public void Load()
        {
            DirectoryEntry configDse = GetConfigEntry();
            zdConfig.SetSettingsXml((string)configDse.Properties[serviceBindingInformation].Value);
        }

        private DirectoryEntry GetServicesEntry()
        {
            DirectoryEntry rootDse = new DirectoryEntry("LDAP://rootDSE");

            var servicesDse = "LDAP://CN=Services," + rootDse.Properties["configurationNamingContext"].Value;

            return new DirectoryEntry(servicesDse);
        }

        private DirectoryEntry GetDalmevelEntry()
        {
            DirectoryEntry rootDse = GetServicesEntry();

            // This prefix has to match the DalmevelContainer name used when the entry is created.
            var dalmevelDse = "LDAP://CN=Pribevel ZenvoVel," + rootDse.Properties["distinguishedName"].Value;
            return new DirectoryEntry(dalmevelDse);
        }

        private DirectoryEntry GetConfigEntry()
        {
            DirectoryEntry rootDse = GetServicesEntry();

            // Same base as GetDalmevelEntry, with the config object's name in front.
            var configDse = "LDAP://CN=Config,CN=Pribevel ZenvoVel," + rootDse.Properties["distinguishedName"].Value;
            return new DirectoryEntry(configDse);
        }

    }
}
