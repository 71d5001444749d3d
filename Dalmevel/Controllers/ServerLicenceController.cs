/*
 * Wraps a LicenceController for callers that pass the user name explicitly, building it in
 * Initialize rather than in the constructor. The constructor only stores the accessor and user.
 * Initialize checks both and creates the inner controller, which loads and validates the licence
 * at once, so Initialize must run before any other member. Each query runs the inner call through
 * ExceptionHandler.Execute, with a filter that logs the exception and returns false. Its local
 * result starts as false or an empty string and is replaced only if the inner call returns.
 */
namespace Dalmevel.Controllers
{
    using System;
    using Dalmevel.DataModel.Constants;
    using Dalmevel.DataModel.Enums;
    using Dalmevel.DataModel.Interfaces;
    using Dalmevel.Exceptions;
    using Dalmevel.Exceptions.ExceptionTypes;
    using Dalmevel.Utilities;

    /// <summary>
    /// Server Licence Controller exposes publically what the client will need to know about the licence.
    /// </summary>
    public class ServerLicenceController : IServerLicenceController, ILicenceController
    {
        /// <summary>
        /// Null until Initialize succeeds; any query made before then throws NullReferenceException
        /// inside the handler, which the filter logs.
        /// </summary>
        private LicenceController _licenseController;
        private ILicenceDataAccessor _licenceDataAccessor;
        private string _currentUser;

        /// <summary>
        /// Gets or sets the license data accessor.
        /// </summary>
        private ILicenceDataAccessor LicenceDataAccessor
        {
            get
            {
                return this._licenceDataAccessor;
            }

            set
            {
                this._licenceDataAccessor = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the ServerLicenceController class.
        /// </summary>
        /// <param name="licenceDataAccessor"></param>
        /// <param name="currentUser"></param>
        public ServerLicenceController(ILicenceDataAccessor licenceDataAccessor, string currentUser)
        {
            // Only plain assignments happen here and neither argument is checked, so null values
            // are reported later by Initialize.
            ExceptionHandler.Execute(
            () =>
            {
                this._currentUser = currentUser;
                this.LicenceDataAccessor = licenceDataAccessor;
            },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Error Creating object", ex);
                return false;
            });
        }

        /// <summary>
        /// Initializes the license component
        /// </summary>
        public void Initialize()
        {
            // Both checks run before the inner controller is built, so an empty user name is
            // rejected here instead of falling back to the process user, as LicenceController
            // would do.
            if (null == this.LicenceDataAccessor)
            {
                throw new ArgumentException("licenceDataAccessor is null");
            }

            if (string.IsNullOrEmpty(this._currentUser))
            {
                throw new LicensingException("User Name is null or empty", ErrorCodes.Generate(4, 33, 2, 9));
            }

            Logger.LogMethodStart();

            ExceptionHandler.Execute(
                () =>
                {
                    // Constructing the controller reads and validates the licence immediately; a
                    // malformed licence number throws ArgumentException, which reaches the filter
                    // below.
                    this._licenseController = new LicenceController(this.LicenceDataAccessor, this._currentUser);
                },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Error initializing the component", ex);
                return false;
            });
        }

        /// <summary>
        /// Indicates whether the current user is licenced.
        /// </summary>
        /// <returns>True or false.</returns>
        public bool IsCurrentUserLicenced()
        {
            // Stays false unless the inner call returns, so a failed lookup reads as not licenced.
            bool result = false;
            Logger.LogMethodStart();

            ExceptionHandler.Execute(
                () =>
                {
                    result = this._licenseController.IsCurrentUserLicenced();
                },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Unable to get the IsCurrentUserLicenced", ex);
                return false;
            });

            return result;
        }

        /// <summary>
        /// Indicates whether the current user is licenced properly to send.
        /// </summary>
        /// <returns>True or false.</returns>
        public bool IsSendLicenced()
        {
            bool result = false;

            Logger.LogMethodStart();

            ExceptionHandler.Execute(
                () =>
                    {
                        // The inner call repeats the user check and then tests the send code list
                        // against the validation result cached at Initialize.
                        result = this._licenseController.IsSendLicenced();
                    },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Unable to get the IsSendLicenced", ex);
                return false;
            });

            return result;
        }

        /// <summary>
        /// Determines whether capture is licenced.
        /// </summary>
        /// <returns>True or false.</returns>
        public bool IsCaptureLicenced()
        {
            bool result = false;

            Logger.LogMethodStart();

            ExceptionHandler.Execute(
                () =>
                {
                    // The inner call repeats the user check and then tests the capture code list
                    // against the validation result cached at Initialize.
                    result = this._licenseController.IsCaptureLicenced();
                },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Unable to get the IsCaptureLicenced", ex);
                return false;
            });

            return result;
        }

        /// <summary>
        /// Determines whether advance send is licenced.
        /// </summary>
        /// <returns>True or false.</returns>
        public bool IsAdvSendLicenced()
        {
            bool result = false;

            Logger.LogMethodStart();

            ExceptionHandler.Execute(
                () =>
                {
                    // The inner call checks the advanced send code list, which is a subset of the
                    // send list.
                    result = this._licenseController.IsAdvSendLicenced();
                },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Unable to get the IsAdvSendLicenced", ex);
                return false;
            });

            return result;
        }

        /// <summary>
        /// Determines whether advanced capture is licenced.
        /// </summary>
        /// <returns>True or false.</returns>
        public bool IsAdvCaptureLicenced()
        {
            bool result = false;

            Logger.LogMethodStart();

            ExceptionHandler.Execute(
                () =>
                {
                    // The inner call checks the advanced capture code list, which is a subset of
                    // the capture list.
                    result = this._licenseController.IsAdvCaptureLicenced();
                },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Unable to get the IsAdvCaptureLicenced", ex);
                return false;
            });

            return result;
        }

        /// <summary>
        /// Gets the licence description.
        /// </summary>
        public string LicenceDescription
        {
            get
            {
                string result = string.Empty;
                Logger.LogMethodStart();

                ExceptionHandler.Execute(
                () =>
                {
                    // Yields the translated error text when validation failed, and the product
                    // text otherwise.
                    result = this._licenseController.LicenceDescription;
                },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Unable to get the LicenceDescription", ex);
                return false;
            });

                return result;
            }
        }

        /// <summary>
        /// Gets the licence number ( the number part only, options & checksum are removed )
        /// </summary>
        public string LicenceNumber
        {
            get
            {
                string result = string.Empty;

                Logger.LogMethodStart();

                ExceptionHandler.Execute(
                () =>
                {
                    // Splits on the separator and keeps the first part, so
                    // "12345678-ABCDEFGH-abcdefgh" gives "12345678". Split returns at least one
                    // element for any non-null string, so a number without separators is returned
                    // whole.
                    string[] licSplitted = this._licenseController.LicenceNumber.Split(new char[] { LicenceController.LicenceNumberSeparator });
                    if (licSplitted.Length > 0)
                    {
                        result = licSplitted[0];
                    }
                },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Unable to get the LicenceNumber", ex);
                return false;
            });

                return result;
            }
        }

        /// <summary>
        /// Gets the Starter Licence Number ( the full licence number as stored in db )
        /// </summary>
        public string StarterLicence
        {
            get
            {
                string result = string.Empty;

                Logger.LogMethodStart();

                ExceptionHandler.Execute(
                () =>
                {
                    // Returns the full stored number including options and checksum, unlike
                    // LicenceNumber, which keeps only the first part.
                    result = this._licenseController.LicenceNumber;
                },
            exceptionProcessedDelegate: null,
            exceptionFilterDelegate: (ex) =>
            {
                Logger.Log(LogLevels.Error, "Unable to get the StarterLicence", ex);
                return false;
            });

                return result;
            }
        }
    }
}
