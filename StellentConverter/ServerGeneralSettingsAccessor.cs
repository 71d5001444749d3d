/*
 * Builds the converter's logging settings from config.xml in the install folder named in the
 * registry. GetGeneralSettings maps the config's two logging switches to a log mode and its level
 * to a log level, starting from defaults when the file cannot be read. GetInstallPath reads an
 * InstallPath value under HKLM and returns an empty string when the key, the value or the folder
 * is missing, or when one of the listed access errors occurs. Saving settings is not supported.
 */
using System;
using System.IO;
using System.Security;
using Microsoft.Win32;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter;
using Logging = Dalmevel.DocumentConverter.Logging;

namespace Dalmevel.StellentConverter
{
    /// <summary>
    /// Provides the functionality for accessing the Document Capture registry settings.
    /// </summary>
    public class ServerGeneralSettingsAccessor : IGeneralSettingsAccessor
    {
        private const string CaptureRegKey = @"SOFTWARE\Pribevel\Dalmevel Document Converter";
        private const string ConfigFileName = "config.xml";

        #region IGeneralSettingsAccessor Members

        /// <summary>
        /// Gets the general settings.
        /// </summary>
        /// <returns>A <see cref="GeneralSettings"/> instance representing the current
        /// registry settings.</returns>
        public GeneralSettings GetGeneralSettings()
        {
            // Returned with its default values when the config file cannot be read.
            GeneralSettings settings = new GeneralSettings();

            try
            {
                string dir = GetInstallPath();
                // When GetInstallPath returns an empty string, Path.Combine yields just
                // config.xml, which is resolved against the current working directory.
                string configFile = Path.Combine(dir, ConfigFileName);
                Config config = Config.ReadConfigFromFile(configFile);

                // For example, both switches on gives EventLogAndFile, and both off gives
                // NoLogging.
                if (config.LogToEventLog && config.LogToFile)
                    settings.LogMode = LogModes.EventLogAndFile;
                else if (config.LogToEventLog)
                    settings.LogMode = LogModes.EventLogOnly;
                else if (config.LogToFile)
                    settings.LogMode = LogModes.FileOnly;
                else
                    settings.LogMode = LogModes.NoLogging;

                // A level not listed here leaves the default LogLevel in place.
                switch (config.LogLevel)
                {
                    case Logging.LogLevel.Info:
                        settings.LogLevel = LogLevels.Info;
                        break;
                    case Logging.LogLevel.Error:
                        settings.LogLevel = LogLevels.Error;
                        break;
                    case Logging.LogLevel.Warning:
                        settings.LogLevel = LogLevels.Warning;
                        break;
                    // NoLogging overrides the mode chosen above, even when the file or event-log
                    // switches are on.
                    case Logging.LogLevel.NoLogging:
                        settings.LogLevel = LogLevels.Error;
                        settings.LogMode = LogModes.NoLogging;
                        break;
                }

            }
            catch (Exception ex)
            {
                // Only IOException and its subclasses, such as FileNotFoundException, are
                // swallowed; any other failure is rethrown.
                if (ex is IOException)
                {
                    //Swallow this exception so that the converter can continue to work even if it can't find config.xml
                }
                else
                {
                    throw;
                }
            }

            return settings;

        }

        public void SaveGeneralSettings(GeneralSettings settings)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the installation path of the Document Capture component.
        /// </summary>
        /// <returns></returns>
        public static string GetInstallPath()
        {
            if (Logger.IsLoggerSet())
                Logger.LogMethodStart();

            string retVal = string.Empty;
            try
            {
                // OpenSubKey returns null when the key is absent, which leads to an empty result.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(CaptureRegKey);

                if (key == null)
                    return string.Empty;

                Object o = key.GetValue("InstallPath");

                // A value that is not a string makes this cast throw InvalidCastException, which
                // is not one of the exception types handled below.
                if (o != null)
                    retVal = (String)key.GetValue("InstallPath");

                // A path that is empty or points to a folder that does not exist counts the same
                // as a missing value.
                if (retVal == null || retVal == string.Empty ||
                    !Directory.Exists(retVal))
                {
                    return string.Empty;
                }

                return retVal;
            }
            catch (Exception e)
            {
                // These four exception types produce an empty path; any other exception propagates
                // to the caller.
                if (e is SecurityException
                    || e is ArgumentException
                    || e is IOException
                    || e is UnauthorizedAccessException)
                {
                    // Return empty string if security exception, e.g. under Vista
                    return string.Empty;
                }
                else
                    throw;
            }
        }

        #endregion
    }
}
