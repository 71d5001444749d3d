/*
 * Holds the process-wide licence status, built once on first access to TheLicence. For
 * network-file, Active Directory or evaluation configurations, the constructor reads the local
 * cached configuration file when it is less than a week old. It combines the cached licences
 * through FakeLicenceEditor and copies the version, users, resale flag, expiry and registration
 * details into fields. It then chooses the first applicable LicenceError, running an eval key
 * check for registered evaluations, and marks the licence valid only if no error applies. With no
 * config location, a stale cache, a licence newer than the app or an absorbed read error, the
 * defaults stay in place: not valid, with NoValidLicence.
 */
using System;
using System.Runtime.InteropServices;
using Dalmevel.Core;
using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Utilities
{
    [System.Runtime.InteropServices.ComVisible(false)]
    public class FakeLicenceInfo
    {
        #region Private Member fields

        private string licenceNumber = "";
        private int version;
        private int users;
        private bool notForResale;
        private DateTime expiryDate;
        private bool hasExpiry;
        private bool eval;
        private bool validLicence;
        private bool validUser = true;
        private bool registered;
        private string registeredTo = string.Empty;
        private long registrationDaysRemaining;
        private int configuredUsers;

        /// <summary>
        /// Lazily created single instance; see TheLicence.
        /// </summary>
        private static FakeLicenceInfo licenceInfo;

        /// <summary>
        /// Stays NoValidLicence unless the constructor gets through the licence checks.
        /// </summary>
        private LicenceError lastError = LicenceError.NoValidLicence;

        #endregion

        #region Constructors/Destructor
        /// <summary>
        /// Private, so instances are only created through TheLicence.
        /// </summary>
        FakeLicenceInfo()
        {
            switch (ZDSettings.TheSettings.ConfigLocation)
            {
                case ConfigLocation.None:
                    // Nothing to do.
                    break;
                case ConfigLocation.ActiveDirectory:
                case ConfigLocation.NetworkFile:
                case ConfigLocation.Evaluation:
                    // Try a cached config file to stop clients hitting their file share too much
                    try
                    {
                        // When IsCacheValid returns false, nothing is read and every field keeps
                        // its default.
                        if (FakeZdFileConfig.IsCacheValid())
                        {
                            FakeZdConfig config = new FakeZdConfig();
                            FakeZdFileConfig fileConfig = new FakeZdFileConfig(config);
                            fileConfig.Load(FakeZdFileConfig.ConfigCacheFilepath);

                            // Rebuilding the editor revalidates every stored licence; an invalid
                            // one throws ApplicationException, which is not in the absorbed list
                            // below.
                            FakeLicenceEditor licence = config.GetLicence();

                            // Only accept licences not later than the current version
                            if (licence.Version <= VersionInfo.AppVersionInt)
                            {
                                this.version = licence.Version;
                                this.users = licence.Users;
                                this.notForResale = licence.NotForResale;

                                // Gracefully handle empty starter licences
                                if (licence.StarterLicence.Length > 0)
                                    this.licenceNumber = licence.StarterLicence.Substring(0, 8);

                                if (licence.HasExpiry())
                                {
                                    this.hasExpiry = true;
                                    this.expiryDate = licence.ExpiryDate;
                                }

                                if (config.IsRegistered())
                                {
                                    this.registered = true;
                                    this.registeredTo = config.CompanyName;
                                }
                                else
                                {
                                    this.registered = false;
                                    // RegistrationDaysRemaining returns 0 for eval and trial
                                    // configurations, so an unregistered one counts as expired in
                                    // HasRegistrationPeriodExpired.
                                    this.registrationDaysRemaining = config.RegistrationDaysRemaining();
                                }

                                if (config.IsEval())
                                {
                                    this.eval = true;
                                }

                                // Set true when the eval key check has already chosen lastError,
                                // so the general checks below are skipped.
                                bool bEvalKeyOk = false;

                                if (this.eval && this.registered)
                                {
                                    // Need to check for version number in eval key.
                                    // This is done only for registered Evals, to help
                                    // ensure no regression of earlier versions.
                                    EvalKey evalKey = new EvalKey();
                                    // Writes a fresh eval key, when none exists or the stored one
                                    // is older, before the checks below read it.
                                    evalKey.CreateEvalKey();

                                    if (evalKey.IsOldVersionEvalKey())
                                    {
                                        this.registered = false;
                                        this.lastError = LicenceError.EarlierVersionEvalKey;
                                        bEvalKeyOk = true;
                                    }

                                    // An expired key sets the error only when the version check
                                    // has not already set one.
                                    if (evalKey.HasExpired() && !bEvalKeyOk)
                                    {
                                        this.lastError = LicenceError.EvalHasExpired;
                                        bEvalKeyOk = true;
                                    }
                                }

                                // The first match wins, in this order: unregistered eval,
                                // unregistered trial, expired trial, expired registration period,
                                // then more configured users than licensed; only when none applies
                                // is the licence valid.
                                if (!bEvalKeyOk)
                                {
                                    if (this.eval && !this.registered)
                                        this.lastError = LicenceError.EvalNotRegistered;
                                    else if (this.hasExpiry && !this.registered)
                                        this.lastError = LicenceError.TrialNotRegistered;
                                    else if (this.HasTrialExpired())
                                        this.lastError = LicenceError.TrialHasExpired;
                                    else if (this.HasRegistrationPeriodExpired())
                                        this.lastError = LicenceError.RegistrationPeriodHasExpired;
                                    else if (config.GetUsers().Count > users)
                                        this.lastError = LicenceError.TooManyUsers;
                                    else
                                    {
                                        this.validLicence = true;
                                        this.lastError = LicenceError.None;
                                    }
                                }

                                // Recorded whatever the outcome, provided the licence version was
                                // accepted.
                                this.configuredUsers = config.GetUsers().Count;
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Logger.Log(LogLevels.warning, exc, "Failed to read licence");

                        // The listed I/O, argument, XML and parse errors are logged as warnings
                        // and leave the defaults. Other types propagate out of the constructor and
                        // TheLicence, leaving licenceInfo null, so the next access tries again.
                        if ((exc is System.IO.IOException) ||
                            (exc is ArgumentException) ||
                            (exc is System.Xml.XmlException) ||
                            (exc is OverflowException) ||
                            (exc is FormatException))
                        {
                            // catching acceptable exception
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

        #region Interrogating the Licence

        public static FakeLicenceInfo TheLicence
        {
            get
            {
                // Built on first access and reused afterwards, so later changes to the cache file
                // are not seen by this instance.
                if (licenceInfo == null)
                    licenceInfo = new FakeLicenceInfo();
                return licenceInfo;
            }
        }

        public string LicenceNumber
        {
            get { return licenceNumber; }
        }

        public int Version
        {
            get { return version; }
        }

        public int Users
        {
            get { return users; }
        }

        public bool NotForResale
        {
            get { return notForResale; }
        }

        public DateTime ExpiryDate
        {
            get { return expiryDate; }
        }

        public bool HasExpiry()
        {
            return hasExpiry;
        }

        public bool HasTrialExpired()
        {
            // True only when an expiry exists and the current time is past it; ExpiryDate is
            // midnight on the first day of the expiry month.
            return hasExpiry && (DateTime.Now > expiryDate);
        }

        public bool HasRegistrationPeriodExpired()
        {
            // A registered licence never counts as expired here; an unregistered one does once
            // RegistrationDaysRemaining reaches 0.
            return !registered && (registrationDaysRemaining == 0);
        }

        public bool Eval
        {
            get { return eval; }
        }

        public bool IsLicenceValid
        {
            get { return validLicence; }
        }

        public bool IsUserValid
        {
            get { return validUser; }
        }

        public LicenceError GetError()
        {
            return lastError;
        }

        public bool Registered
        {
            get { return registered; }
        }

        public long RegistrationDaysRemaining
        {
            get { return registrationDaysRemaining; }
        }

        public string RegisteredTo
        {
            get { return registeredTo; }
        }

        public int ConfiguredUsers
        {
            get { return configuredUsers; }
        }

        #endregion
    }
}
