/*
 * Holds the licence and registration state that the rest of the program reads through the lazily
 * created TheLicence instance. The constructor does its work only when configuration comes from
 * Active Directory, a network file or an evaluation file and the local cache is valid. It then
 * loads the cache, merges its keys through LicenceEditor and picks one LicenceError from a fixed
 * sequence of checks; IsLicenceValid is true only when every check passes. The static DoConfig
 * family refreshes the cache from its source and records that source in the settings. TheLicence
 * is built once, so a refreshed cache is only seen after DumpLicence clears the instance.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;
using System.Reflection;

using Dalmevel.Core;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// LicenceInfo
    /// </summary>
    [ComVisible(false)]
    public class LicenceInfo
    {
        /// <summary>
        /// Eight-digit starter numbers from 55500000 to 55599999 share the prefix 555, which
        /// IsFeatureLicensed matches for batch delivery.
        /// </summary>
        public const int BATCH_STARTER_LICENSE_MIN_NUMBER = 55500000;
        public const int BATCH_STARTER_LICENSE_MAX_NUMBER = 55599999; // 8 digits
        public const string FIRST_THREE_DIGITS_STARTER_LICENSE_NUMBER_WITH_BATCH = "555";
        #region Member Variables

        private string features = string.Empty;
        private int version;
        private int _users = 0;
        /// <summary>
        /// Total users summed over all applied keys; only the constructor sets it.
        /// </summary>
        public int Users
        {
            get
            {
                return _users;
            }
            private set
            {
                _users = value;
            }
        }
        private bool notForResale = false;
        private DateTime expiryDate;
        private bool hasExpiry = false;
        private bool eval = false;
        /// <summary>
        /// Stays false unless every check in the constructor passes; no other member sets it.
        /// </summary>
        private bool _validLicence = false;
        private bool ValidLicence
        {
            get
            {
                return _validLicence;
            }
            set
            {
                _validLicence = value;
            }
        }
        private string licenceNumber = "";
        private string starterLicence = "";
        /// <summary>
        /// Starts true, so for locations that CheckUser does not handle, such as Evaluation, the
        /// user counts as valid.
        /// </summary>
        private bool validUser = true;
        private bool registered = false;
        private string registeredTo = string.Empty;
        /// <summary>
        /// Zero both by default and when the configuration reports no days left;
        /// HasRegistrationPeriodExpired treats zero as expired when unregistered.
        /// </summary>
        private long registrationDaysRemaining = 0;
        /// <summary>
        /// The default reported when no cache is loaded or the location is not one of the three
        /// handled below.
        /// </summary>
        private LicenceError lastError = LicenceError.NoValidLicence;
        private int configuredUsers = 0;

        #endregion

        #region Constructors

        private LicenceInfo()
        {
            // Any other location, Unknown included, leaves every field at its default: licence
            // invalid, NoValidLicence, user valid.
            switch (ZDSettings.TheSettings.ConfigLocation)
            {
                case ConfigLocation.ActiveDirectory:
                case ConfigLocation.NetworkFile:
                case ConfigLocation.Evaluation:
                    try
                    {
                        // Without a valid cache nothing is read and CheckUser is not called.
                        if (ZdFileConfig.IsCacheValid())
                        {
                            ZdConfig config = new ZdConfig();
                            ZdFileConfig fileConfig = new ZdFileConfig(config);
                            fileConfig.Load(ZdFileConfig.ConfigCacheFilepath);

                            LicenceEditor licenceEditor = config.GetLicence();
                            // Keys whose merged version is higher than the running application
                            // version are ignored entirely, leaving the defaults; CheckUser still
                            // runs.
                            if (licenceEditor.Version <= VersionInfo.AppVersionInt)
                            {
                                this.version = licenceEditor.Version;
                                Users = licenceEditor.Users;
                                notForResale = licenceEditor.NotForResale;
                                if (licenceEditor.StarterLicence.Length > 0)
                                {
                                    starterLicence = licenceEditor.StarterLicence;
                                    // StarterLicence is only set through ApplyStarterLicence,
                                    // which requires at least 26 characters, so taking the first
                                    // eight cannot fail.
                                    licenceNumber = licenceEditor.StarterLicence.Substring(0, 8);
                                    if (Logger.IsLoggerSet())
                                    {
                                        Logger.Log(LogLevels.logINFO, "LicenceIngo(): Starter Licence loaded");
                                        Logger.Log(LogLevels.logINFO, "LicenceInfo(): Licence Number: " + licenceNumber);
                                    }
                                }

                                // Without an expiry, expiryDate keeps default(DateTime) and
                                // HasTrialExpired returns false.
                                if (licenceEditor.HasExpiry())
                                {
                                    this.hasExpiry = true;
                                    this.expiryDate = licenceEditor.ExpiryDate;
                                }

                                // CompanyName is copied only for registered configurations;
                                // otherwise registeredTo stays empty.
                                if (config.IsRegistered())
                                {
                                    registered = true;
                                    registeredTo = config.CompanyName;
                                }
                                else
                                {
                                    registered = false;
                                    // Read only for unregistered configurations; a registered one
                                    // keeps the default 0, which HasRegistrationPeriodExpired
                                    // ignores because it checks registered first.
                                    this.registrationDaysRemaining = config.RegistrationDaysRemaining();
                                }

                                if (config.IsEval())
                                    eval = true;

                                bool skipRemainingChecks = false;

                                // Eval keys are inspected only when the configuration is both eval
                                // and registered; the non-short-circuit & gives the same result as
                                // && on these two fields.
                                if (eval & registered)
                                {
                                    //Deal with eval keys
                                    EvalKey ek = new EvalKey();
                                    ek.CreateEvalKey();

                                    // An old-version eval key also clears registered, and it takes
                                    // precedence over an expired key because it sets
                                    // skipRemainingChecks first.
                                    if (ek.IsOldVersionEvalKey())
                                    {
                                        registered = false;
                                        lastError = LicenceError.EarlierVersionEvalKey;
                                        skipRemainingChecks = true;
                                    }

                                    if (ek.HasExpired())
                                    {
                                        if (!skipRemainingChecks)
                                        {
                                            lastError = LicenceError.EvalHasExpired;
                                            skipRemainingChecks = true;
                                        }
                                    }
                                }

                                // The first matching condition decides lastError, so the order
                                // matters: an unregistered eval setup reports EvalNotRegistered
                                // even if its trial date has also passed.
                                if (!skipRemainingChecks)
                                {

                                    if (eval && !registered)
                                    {
                                        lastError = LicenceError.EvalNotRegistered;
                                    }
                                    else if (hasExpiry && !registered)
                                    {
                                        lastError = LicenceError.TrialNotRegistered;
                                    }
                                    else if (this.HasTrialExpired)
                                    {
                                        lastError = LicenceError.TrialHasExpired;
                                    }
                                    else if (this.HasRegistrationPeriodExpired)
                                    {
                                        lastError = LicenceError.RegistrationPeriodHasExpired;
                                    }
                                    else if (config.GetUsers().Count > this.Users)
                                    {
                                        // Equal counts pass: 10 configured users on a 10-user
                                        // licence is valid, while 11 reports TooManyUsers.
                                        lastError = LicenceError.TooManyUsers;
                                    }
                                    else
                                    {
                                        ValidLicence = true;
                                        lastError = LicenceError.None;
                                    }
                                }

                                // Recorded whatever the outcome of the checks, so the configured
                                // user count is available even for an invalid licence.
                                configuredUsers = config.GetUsers().Count;
                            }

                            // Reads the cache file again to set validUser for the current account.
                            CheckUser();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (Logger.IsLoggerSet())
                            Logger.Log(LogLevels.logERROR, ex, "Failed to read licence");
                        // For these types the instance keeps whatever fields were set before the
                        // failure. Other exceptions escape the constructor and therefore the
                        // TheLicence getter.
                        if (ex is IOException ||
                                ex is ArgumentException ||
                                ex is XmlException ||
                                ex is OverflowException ||
                                ex is FormatException)
                        {
                        }
                        else
                        {
                            throw;
                        }
                    }
                    break;
            }
        }
        #endregion

        #region Public Methods

        //Unlocks optional functionality
        public bool IsFeatureLicensed(Dalmevel.Core.FeatureType type)
        {
            // Only BatchDelivery can be licensed. It requires the licence number to start with
            // 555, compared case-insensitively, so 55512345 passes and 12345678 does not.
            switch (type)
            {
                case Dalmevel.Core.FeatureType.BatchDelivery:
                    return (licenceNumber != null)
                        && (licenceNumber.Length >= FIRST_THREE_DIGITS_STARTER_LICENSE_NUMBER_WITH_BATCH.Length)
                        && (string.Compare(licenceNumber.Substring(0, FIRST_THREE_DIGITS_STARTER_LICENSE_NUMBER_WITH_BATCH.Length),
                                     FIRST_THREE_DIGITS_STARTER_LICENSE_NUMBER_WITH_BATCH, true) == 0);
            }

            return false;
        }
        #endregion

        #region Static Methods

        private static LicenceInfo licenceInfo;

        public static LicenceInfo TheLicence
        {
            get
            {
                // Created on first access and reused until DumpLicence clears it.
                if (licenceInfo == null)
                    licenceInfo = new LicenceInfo();
                return licenceInfo;
            }
        }

        public static void DumpLicence()
        {
            // The next TheLicence access builds a fresh instance from the current cache;
            // references obtained earlier keep the old state.
            licenceInfo = null;
        }
        #endregion

        #region Properties
        public string LicenceNumber
        {
            get
            {
                if (Logger.IsLoggerSet())
                    Logger.Log(LogLevels.logINFO, "LicenceInfo.LicenceNumber.Get() returning: " + licenceNumber);
                return licenceNumber;
            }
        }

        public int Version
        {
            get
            {
                return version;
            }
        }

        public bool NotForResale
        {
            get
            {
                return notForResale;
            }
        }

        public DateTime ExpiryDate
        {
            get
            {
                return expiryDate;
            }
        }

        public bool HasExpiry
        {
            get
            {
                return hasExpiry;
            }
        }

        public bool HasTrialExpired
        {
            get
            {
                if (!hasExpiry)
                    return false;
                // expiryDate is the first day of the expiry month, so a key expiring in March 2012
                // counts as expired from midnight local time on 1 March 2012.
                return DateTime.Now > expiryDate;
            }
        }

        public bool HasRegistrationPeriodExpired
        {
            get
            {
                // Also true when no cache was loaded, since registered then stays false and the
                // days stay 0.
                return !registered && registrationDaysRemaining == 0;
            }
        }

        public bool Eval
        {
            get
            {
                return eval;
            }
        }

        public bool IsLicenceValid
        {
            get
            {
                return ValidLicence;
            }
        }

        public bool IsUserValid
        {
            get
            {
                return validUser;
            }
        }

        public LicenceError LastError
        {
            get
            {
                return lastError;
            }
        }

        public bool Registered
        {
            get
            {
                return registered;
            }
        }

        public long RegistrationDaysRemaining
        {
            get
            {
                return registrationDaysRemaining;
            }
        }

        public string RegisteredTo
        {
            get
            {
                return registeredTo;
            }
        }

        public int ConfiguredUsers
        {
            get
            {
                return configuredUsers;
            }
        }

        public string StarterLicence
        {
            get
            {
                return starterLicence;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks only Active Directory and network-file locations; elsewhere validUser keeps its
        /// current value. The name is lowercased, passed through UserAccounts.GetCleanUserName and
        /// compared with each configured user after lowercasing.
        /// </summary>
        public void CheckUser()
        {
            try
            {
                ZDSettings settings = ZDSettings.TheSettings;

                if (settings.ConfigLocation == ConfigLocation.ActiveDirectory ||
                    settings.ConfigLocation == ConfigLocation.NetworkFile)
                {
                    if (ZdFileConfig.IsCacheValid())
                    {
                        ZdConfig config = new ZdConfig();
                        ZdFileConfig fileConfig = new ZdFileConfig(config);
                        fileConfig.Load(ZdFileConfig.ConfigCacheFilepath);

                        string username = ZDSettings.TheSettings.UserName.ToLower();
                        username = UserAccounts.GetCleanUserName(username);
                        ArrayList users = config.GetUsers();

                        // Reset to false before matching so that a true value from an earlier call
                        // cannot carry over.
                        validUser = false;
                        foreach (string user in users)
                        {
                            if (user.ToLower() == username)
                            {
                                //licensed user, continue...
                                validUser = true;
                                break;
                            }
                        }

                        if (!validUser)
                        {
                            //Domain not licenced or there is something wrong in the 'domain part' of the username
                            int domainEnd = username.IndexOf('\\');
                            if (domainEnd != -1)
                            {
                                //remove the domain
                                username = username.Remove(0, domainEnd + 1);

                                foreach (string user in users)
                                {
                                    if (user.ToLower() == username)
                                    {
                                        //licensed user, continue...
                                        validUser = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (Logger.IsLoggerSet())
                    Logger.Log(LogLevels.logERROR, ex, "Failed to verify user is licensed");
                // For these types validUser stays as it stood when the failure happened, which may
                // be false after the reset above.
                if (ex is IOException ||
                        ex is ArgumentException ||
                        ex is XmlException)
                {
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Shows error messages and marks the call as not coming from the API.
        /// </summary>
        public static bool DoConfig()
        {
            return DoConfig(true);
        }

        public static bool DoConfig(bool showErrorMessages)
        {
            return DoConfig(showErrorMessages, false);
        }

        /// <summary>
        /// Every path returns true; whether the cache was refreshed shows only through messages,
        /// the log and the ConfigLocation stored in the settings.
        /// </summary>
        public static bool DoConfig(bool showErrorMessages, bool fromApi)
        {
            ZDSettings.FromAPI = fromApi;

            ZDSettings settings = ZDSettings.TheSettings;

            // An active evaluation flag overrides the stored location before the switch chooses a
            // source.
            if (EvalFlag.Value == EvalFlagMode.On)
            {
                settings.ConfigLocation = ConfigLocation.Evaluation;
            }

            switch (settings.ConfigLocation)
            {
                case ConfigLocation.Unknown:
                    if (Logger.IsLoggerSet())
                        Logger.Log(LogLevels.logINFO, "Case Config Location Unkown!");
                    // With no location yet, an AD read is attempted: success switches the stored
                    // location to ActiveDirectory, and failure is ignored without a message.
                    CacheAdSettings();
                    return true;

                case ConfigLocation.ActiveDirectory:
                    if (!CacheAdSettings())
                    {
                        // The message appears only when the refresh failed and no usable cache
                        // remains; an older but valid cache keeps being used without notice.
                        if (!ZdFileConfig.IsCacheValid())
                        {
                            if (showErrorMessages)
                                ZDMessageBox.ShowInfo(null, Translator.GetTranslatedString("infomsg.connecttoad"));
                        }
                    }
                    return true;

                case ConfigLocation.NetworkFile:
                    // The source is the network configuration file name inside the configured
                    // network folder.
                    if (!CacheFileSettings(Path.Combine(ZDSettings.TheSettings.NetworkConfigFolder,
                        ZdFileConfig.NetworkConfigFilename)))
                    {
                        if (!ZdFileConfig.IsCacheValid())
                        {
                            if (showErrorMessages)
                                ZDMessageBox.ShowInfo(null, Translator.GetTranslatedString("infomsg.connecttonetwork"));
                        }
                    }
                    return true;

                case ConfigLocation.Evaluation:
                    // The eval file is kept under the same file name as the network configuration,
                    // inside the folder returned by ZDFileInfo.GetLocalFolder.
                    if (!CacheEvalFileSettings(Path.Combine(ZDFileInfo.GetLocalFolder(),
                        ZdFileConfig.NetworkConfigFilename)))
                    {
                        if (!ZdFileConfig.IsCacheValid())
                        {
                            if (showErrorMessages)
                                ZDMessageBox.ShowInfo(null, Translator.GetTranslatedString("infomsg.connecttonetwork"));
                        }
                    }
                    return true;
            }

            return true;
        }

        /// <summary>
        /// Loads configuration from Active Directory into a ZdConfig and writes it to the cache
        /// path. Only then does it record ActiveDirectory as the location and save the settings, so
        /// a failed load or write leaves the stored location untouched. The listed exceptions
        /// return false after a warning; others propagate.
        /// </summary>
        private static bool CacheAdSettings()
        {
            try
            {
                ZdConfig config = new ZdConfig();

                ZdAdConfig adConfig = new ZdAdConfig(config);
                ZdFileConfig fileConfig = new ZdFileConfig(config);

                adConfig.Load();
                fileConfig.Save(ZdFileConfig.ConfigCacheFilepath);

                ZDSettings.TheSettings.ConfigLocation = ConfigLocation.ActiveDirectory;
                ZDSettings.Save();
                return true;
            }
            catch (Exception ex)
            {
                if (Logger.IsLoggerSet())
                    Logger.Log(LogLevels.logWARN, ex, "Couldn't cache AD settings");
                if (ex is IOException ||
                        ex is ArgumentException ||
                        ex is XmlException ||
                        ex is ExternalException ||
                        ex is System.InvalidCastException ||
                        ex is UnauthorizedAccessException ||
                        ex is NotSupportedException ||
                        ex is System.Security.SecurityException ||
                        ex is System.InvalidOperationException)
                {
                }
                else
                {
                    throw;
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the same sequence as CacheAdSettings, but reads from the given network file and
        /// records NetworkFile.
        /// </summary>
        private static bool CacheFileSettings(string filePath)
        {
            try
            {
                ZdConfig config = new ZdConfig();
                ZdFileConfig fileConfig = new ZdFileConfig(config);

                fileConfig.Load(filePath);
                fileConfig.Save(ZdFileConfig.ConfigCacheFilepath);

                ZDSettings.TheSettings.ConfigLocation = ConfigLocation.NetworkFile;
                ZDSettings.Save();
                return true;
            }
            catch (Exception ex)
            {
                if (Logger.IsLoggerSet())
                    Logger.Log(LogLevels.logWARN, ex, "Couldn't cache file settings");
                if (ex is ArgumentException ||
                        ex is IOException ||
                        ex is XmlException ||
                        ex is UnauthorizedAccessException ||
                        ex is NotSupportedException)
                {
                }
                else
                {
                    throw;
                }
            }
            return false;
        }

        /// <summary>
        /// If the eval file is missing, seeds it by copying the template from the folder of the
        /// executing assembly without overwriting. It then caches the file and records Evaluation,
        /// like the other sources.
        /// </summary>
        private static bool CacheEvalFileSettings(string filePath)
        {
            try
            {
                ZdConfig config = new ZdConfig();
                ZdFileConfig fileConfig = new ZdFileConfig(config);

                //Write file from the template beside this assembly if it doesn't already exist
                if (!File.Exists(filePath))
                {
                    try
                    {
                        //open the clean configuration/license file 
                        Assembly asm = Assembly.GetExecutingAssembly();
                        string configFilePath = Path.Combine(Path.GetDirectoryName(asm.Location), ZdFileConfig.NetworkConfigFilename);
                        File.Copy(configFilePath, filePath, false);
                    }
                    catch (Exception ex)
                    {
                        if (Logger.IsLoggerSet())
                            Logger.Log(LogLevels.logFATAL, ex, "Failed to copy template eval lic file to users Local Folder");
                        // Copy failures of these types are logged and swallowed; the Load below
                        // then decides whether the method fails.
                        if (ex is COMException ||
                                ex is ExternalException ||
                                ex is IOException ||
                                ex is ArgumentException ||
                                ex is NotSupportedException ||
                                ex is UnauthorizedAccessException ||
                                ex is FormatException)
                        {
                        }
                        else
                        {
                            throw;
                        }
                    }
                }

                fileConfig.Load(filePath);
                fileConfig.Save(ZdFileConfig.ConfigCacheFilepath);

                ZDSettings.TheSettings.ConfigLocation = ConfigLocation.Evaluation;
                ZDSettings.Save();
                return true;
            }
            catch (Exception ex)
            {
                if (Logger.IsLoggerSet())
                    Logger.Log(LogLevels.logWARN, ex, "Couldn't cache eval file settings");
                if (ex is IOException ||
                        ex is ArgumentException ||
                        ex is XmlException ||
                        ex is System.InvalidCastException ||
                        ex is UnauthorizedAccessException ||
                        ex is NotSupportedException ||
                        ex is System.Security.SecurityException ||
                        ex is System.InvalidOperationException)
                {
                }
                else
                {
                    throw;
                }
            }
            return false;
        }

        public static implicit operator LicenceData(LicenceInfo licenceInfo)
        {
            // ExpiryDate is default(DateTime), that is DateTime.MinValue, when the licence has no
            // expiry.
            return new LicenceData(licenceInfo.StarterLicence, licenceInfo.ExpiryDate, licenceInfo.Registered);
        }
        #endregion
    }
}
