/*
 * Reads a stored licence through the injected data accessor and splits its full number into three
 * eight-character parts. It swaps the odd-indexed characters between the options and checksum
 * parts to recover them, then validates the licence once in the constructor. The resulting error
 * code is cached in licenceError, and both LicenceDescription and every feature check depend on
 * it. Option fields such as product, version, user count, resale flag and expiry are decoded on
 * demand from fixed positions in the recovered options string. UserName and UserNameInput must be
 * set before Create runs, because validation itself performs the user check.
 */
namespace Dalmevel.Controllers
{
    using System;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Text;
    using System.Security.Principal;
    using System.IO;
    using System.Diagnostics.CodeAnalysis;

    using Dalmevel.DataModel.Interfaces;
    using Dalmevel.Utilities;
    using Dalmevel.DataModel.Data;
    using Dalmevel.DataModel.Enums;

    /// <summary>
    /// Licence controller class that lets the calling application query the licence details and status
    /// </summary>
    [SuppressMessage("StyleCopPlus.StyleCopPlusRules", "SP0100:AdvancedNamingRules", Justification = "Reviewed.")]
    public class LicenceController : ILicenceController
    {

        /// <summary>
        /// These codes are matched as prefixes of the full licence number by LicenceDescription and
        /// IsFeatureLicenced, and each feature check accepts its own subset of them.
        /// </summary>
        private const string DalmevelEx = "255";
        private const string DalmevelNAV = "5550";
        private const string DalmevelGP = "5551";
        private const string DalmevelSDK = "5552";
        private const string DalmevelNAV_SS = "5553";
        private const string DalmevelNAV_SS_SC = "5554";
        private const string DalmevelNAV_SS_AC = "5555";
        private const string DalmevelNAV_AS = "5556";
        private const string DalmevelNAV_AS_SC = "5557";
        private const string DalmevelNAV_AS_AC = "5558";
        private const string DalmevelNAVGPTrials = "5559";
        private const string DalmevelGP_SC = "5501";
        private const string DalmevelNAV_SC = "5504";
        private const string DalmevelNAV_AC = "5505";

        /// <summary>
        /// Separates the number, options and checksum parts of the full licence number;
        /// ServerLicenceController also splits on it to return only the first part.
        /// </summary>
        public const char LicenceNumberSeparator = '-';
        /// <summary>
        /// Each of the three parts must be exactly this long: ParseLicenceData rejects anything
        /// else, and MixCodes loops over this many positions.
        /// </summary>
        public const int LicencePartLength = 8;
        private string _licenceNumber;
        /// <summary>
        /// Holds the options part after MixCodes has swapped characters back, so the option
        /// properties below read the recovered values and not the stored ones.
        /// </summary>
        private string _mixedLicenceOptions;
        private string _mixedLicenceChecksum;
        /// <summary>
        /// Set once at the end of Create from CheckLicenceValidity and never recomputed, so every
        /// later check reflects the licence and user as they were at construction.
        /// </summary>
        private LicenceErrors _licenceError;

        /// <remarks>COMPONENT LICENSE DATA</remarks>
        private string __userName = string.Empty;
        /// <summary>
        /// Holds the name as given or as read from the process, possibly including the domain;
        /// __userName holds the cleaned form derived from it.
        /// </summary>
        private string __userNameInput = string.Empty;

        /// <summary>
        /// Gets the data stored in the license, extracts the attributes needed for license validation.
        /// </summary>
        public LicenceData _licenceData { get; private set; }

        /// <summary>
        /// Any value other than NoError makes LicenceDescription return an error text and makes
        /// IsFeatureLicenced, and so every feature check, return false.
        /// </summary>
        public LicenceErrors licenceError
        {
            get
            {
                return this._licenceError;
            }

            private set
            {
                this._licenceError = value;
            }
        }

        /// <summary>
        /// Gets the data accessor to retrieve the _licenceData from.
        /// </summary>
        public ILicenceDataAccessor licenceDataAccessor { get; private set; }

        /// <summary>
        /// Gets or sets the current windows user without the domain name.
        /// </summary>
        public string _userName
        {
            get
            {
                return this.__userName;
            }

            private set
            {
                this.__userName = value;
            }
        }

        /// <summary>
        /// Gets or sets the current windows user, including the dotmain name.
        /// </summary>
        public string _userNameInput
        {
            get
            {
                return this.__userNameInput;
            }

            private set
            {
                this.__userNameInput = value;
            }
        }

        public string licenceNumber
        {
            get
            {
                return this._licenceNumber;
            }

            private set
            {
                this._licenceNumber = value;
            }
        }

        public string mixedLicenceOptions
        {
            get
            {
                return this._mixedLicenceOptions;
            }

            private set
            {
                this._mixedLicenceOptions = value;
            }
        }

        public string mixedLicenceChecksum
        {
            get
            {
                return this._mixedLicenceChecksum;
            }

            private set
            {
                this._mixedLicenceChecksum = value;
            }
        }

        /// <summary>
        /// UserName and _userName read and write the same backing field, and so do UserNameInput
        /// and _userNameInput.
        /// </summary>
        public string UserName
        {
            get
            {
                return this._userName;
            }

            private set
            {
                this._userName = value;
            }
        }

        public string UserNameInput
        {
            get
            {
                return this._userNameInput;
            }

            private set
            {
                this._userNameInput = value;
            }
        }

        /// <summary>
        /// Gets the full licence number ( number-options-checksum )
        /// </summary>
        public string LicenceNumber
        {
            get
            {
                // Returns the whole stored string including options and checksum; for an install
                // without a licence this can be empty or null.
                return this._licenceData.LicenceNumberFull;
            }
        }

        /// <summary>
        /// Gets the licence description.
        /// </summary>
        public string LicenceDescription
        {
            get
            {
                // Errors take priority, so a number that starts with a known code still yields an
                // error text if validation failed.
                if (this.licenceError != LicenceErrors.NoError)
                {
                    return LicenceController.TranslateLicenceError(this.licenceError);
                }

                // Prefixes are tested in this order and the first match wins; the four-digit codes
                // are all distinct, so at most one of them can match, and the three-digit
                // DalmevelEx code is tried only after all of them.
                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelGP))
                {
                    return Dalmevel_Controllers_Resources.LicenceGP;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelSDK))
                {
                    return Dalmevel_Controllers_Resources.LicenceSDK;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV_SS))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_SS;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV_SS_SC))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_SS_SC;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV_SS_AC))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_SS_AC;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV_AS))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_AS;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV_AS_SC))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_AS_SC;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV_AS_AC))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_AS_AC;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAVGPTrials))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAVGPTrials;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelGP_SC))
                {
                    return Dalmevel_Controllers_Resources.LicenceGP_SC;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV_SC))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_SC;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelNAV_AC))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_AC;
                }

                if (this._licenceData.LicenceNumberFull.StartsWith(LicenceController.DalmevelEx))
                {
                    return Dalmevel_Controllers_Resources.LicenceNAV_EX;
                }

                // Fallback text when the full number starts with none of the codes.
                return Dalmevel_Controllers_Resources.LicencePDF;
            }
        }

        #region Private Properties

        // Returns the number of users licenced, as specified by the licence
        private int NumberOfLicencedUsers
        {
            get
            {
                // Characters 2 to 4 of the recovered options are read as a decimal count; for
                // example, options "17025000" give "025", which is 25. Non-digits there make
                // int.Parse throw FormatException.
                return int.Parse(this.mixedLicenceOptions.Substring(2, 3), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        // Returns the licenced product, extracted from the licence
        private int LicencedProduct
        {
            get
            {
                // The first character of the recovered options must be a digit or int.Parse
                // throws, and CheckLicenceValidity accepts only the value 1.
                return int.Parse(this.mixedLicenceOptions[0].ToString(System.Globalization.CultureInfo.InvariantCulture), System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        // Gets the licence version from the mixedLicenceOptions.
        private int LicenceVersion
        {
            get
            {
                // Character 1 works as a single base-36 digit: '0'-'9' give 0-9, and after
                // upper-casing 'A'-'Z' give 10-35, so 'c' gives 12. Any other character gives 0.
                var version = this.mixedLicenceOptions.Substring(1, 1).ToUpperInvariant();

                char versionChar = version[0];
                int licenceVersion = 0;
                if (versionChar >= '0' && versionChar <= '9')
                {
                    licenceVersion = Convert.ToInt32(version);
                }
                else if (versionChar >= 'A' && versionChar <= 'Z')
                {
                    licenceVersion = versionChar - 'A' + 10;
                }

                return licenceVersion;
            }
        }

        private bool NotForResale
        {
            get
            {
                // Only the character '1' at index 5 sets this flag; any other character means
                // false.
                return this.mixedLicenceOptions[5] == '1';
            }
        }

        // Returns the expiry date, extracted from the licence
        private DateTime ExpiryDate
        {
            get
            {
                int months = 0;
                // Characters 6 and 7 hold a month count. Two digits give 0-99 directly, and two
                // letters give 100 + 26 × first + second, so "AB" gives 101 and "ZZ" gives 775. A
                // letter followed by a non-letter leaves the count at 0, while a leading digit
                // followed by a non-digit makes Convert.ToInt32 throw.
                string expiryDate = this.mixedLicenceOptions.Substring(6, 2).ToUpperInvariant();
                if (expiryDate[0] >= '0' && expiryDate[0] <= '9')
                {
                    months = Convert.ToInt32(expiryDate, System.Globalization.CultureInfo.InvariantCulture);
                }
                else if (expiryDate[0] >= 'A' && expiryDate[0] <= 'Z' && expiryDate[1] >= 'A' && expiryDate[1] <= 'Z')
                {
                    months = 100 + ((expiryDate[0] - 'A') * 26) + (expiryDate[1] - 'A');
                }

                // A count of 0, which comes from "00" or unrecognised characters, means the
                // licence never expires.
                if (months == 0)
                {
                    return DateTime.MaxValue;
                }

                // A count of 0 maps to January of base year 2005. For example, 13 gives year 2005
                // + 1 and month 1 + 1 = 2, and 101 gives year 2005 + 8 and month 1 + 5 = 6. The
                // licence counts as expired once the current time passes the start of that month's
                // first day.
                int year = 2005 + (months / 12);
                int month = 1 + (months % 12);

                return new DateTime(year, month, 1);
            }
        }
        #endregion

        #region constructor
        /// <summary>
        /// This overload lets a caller choose the user to check; a null or empty name falls back to
        /// the account running the process.
        /// </summary>
        internal LicenceController(ILicenceDataAccessor licenceDataAccessor, string userName)
        {
            if (licenceDataAccessor == null)
            {
                throw new ArgumentNullException("licenceDataAccessor");
            }

            if (string.IsNullOrEmpty(userName))
            {
                this.UserNameInput = GetCurrentWindowsUserWithDomain();
            }
            else
            {
                this.UserNameInput = userName;
            }

            // UserName must be set before Create, because CheckLicenceValidity calls
            // IsCurrentUserLicenced, which compares against both names.
            this.UserName = UserAccounts.GetCleanUserName(this.UserNameInput);
            // Create can throw out of the constructor: ArgumentException for a malformed licence
            // number, or parse exceptions from the option properties during validation.
            this.Create(licenceDataAccessor);
        }

        public LicenceController(ILicenceDataAccessor licenceDataAccessor)
            : this(licenceDataAccessor, string.Empty)
        {
        }

        private void Create(ILicenceDataAccessor licenceDataAccessor)
        {
            // The order matters: the data is loaded, then parsed into the three parts, then
            // validated, and validation reads the parsed fields.
            this.licenceDataAccessor = licenceDataAccessor;
            this._licenceData = this.licenceDataAccessor.GetLicenceData();

            this.ParseLicenceData(this._licenceData);

            this.licenceError = this.CheckLicenceValidity();
        }

        #endregion

        #region methods

        #region public methods

        /// <summary>
        /// Returns false when the stored licence is flagged invalid. Otherwise it returns true only
        /// if some entry in the user list equals either the input name or the cleaned name,
        /// ignoring case. An empty user list gives false.
        /// </summary>
        public bool IsCurrentUserLicenced()
        {
            Logger.LogMethodStart();

            // check if  the current user is in the licensed users list
            bool isCurrentUserLicenced = this._licenceData.IsLicenceValid;
            if (isCurrentUserLicenced)
            {
                // FirstOrDefault over the selected values yields true at the first matching user
                // and the default false when nothing matches.
                isCurrentUserLicenced =
                    (from user in this._licenceData.Users where user.ToUpperInvariant() == this.UserNameInput.ToUpperInvariant() || user.ToUpperInvariant() == this.UserName.ToUpperInvariant() select true)
                    .FirstOrDefault();
            }

            if (isCurrentUserLicenced == false)
            {
                Logger.Log(LogLevels.Info, "User not licenced.");
            }

            return isCurrentUserLicenced;
        }

        /// <summary>
        /// Is the Send Licence valid ?
        /// </summary>
        /// <returns>True if the current user is licenced.</returns>
        public bool IsSendLicenced()
        {
            Logger.LogMethodStart();
            // The user check runs first, so an unlisted user is rejected before the product code
            // is examined.
            bool isValid = this.IsCurrentUserLicenced();
            if (isValid)
            {
                // This list leaves out DalmevelEx, DalmevelGP_SC, DalmevelNAV_SC and
                // DalmevelNAV_AC, so licences with those prefixes never allow send.
                string[] validLicences = new string[] { 
                    DalmevelNAV, 
                    DalmevelGP, 
                    DalmevelSDK, 
                    DalmevelNAV_SS, 
                    DalmevelNAV_SS_SC, 
                    DalmevelNAV_SS_AC, 
                    DalmevelNAV_AS, 
                    DalmevelNAV_AS_SC, 
                    DalmevelNAV_AS_AC, 
                    DalmevelNAVGPTrials };
                isValid = this.IsFeatureLicenced(validLicences);
            }

            Logger.Log(LogLevels.Info, "Returning {0}", isValid);
            return isValid;
        }

        /// <summary>
        /// Is the Send Licence valid ?
        /// </summary>
        /// <returns>True if the current user is licenced.</returns>
        public bool IsAdvSendLicenced()
        {
            Logger.LogMethodStart();
            bool isValid = this.IsCurrentUserLicenced();
            if (isValid)
            {
                // Advanced send drops the three SS codes from the send list and keeps the plain,
                // SDK, AS and trial codes.
                string[] validLicences = new string[] { DalmevelNAV, DalmevelGP, DalmevelSDK, DalmevelNAV_AS, DalmevelNAV_AS_SC, DalmevelNAV_AS_AC, DalmevelNAVGPTrials };
                isValid = this.IsFeatureLicenced(validLicences);
            }

            Logger.Log(LogLevels.Info, "Returning {0}", isValid);
            return isValid;
        }

        /// <summary>
        /// Is the Capture Licence valid ?
        /// </summary>
        /// <returns>True if the current user is licenced.</returns>
        public bool IsCaptureLicenced()
        {
            Logger.LogMethodStart();
            bool isValid = this.IsCurrentUserLicenced();
            if (isValid)
            {
                // Capture accepts every SC and AC variant plus the plain, SDK and trial codes, but
                // not DalmevelNAV_SS, DalmevelNAV_AS or DalmevelEx.
                string[] validLicences = new string[] { DalmevelNAV, DalmevelGP, DalmevelSDK, DalmevelNAV_SS_SC, DalmevelNAV_SS_AC, DalmevelNAV_AS_SC, DalmevelNAV_AS_AC, DalmevelNAVGPTrials, DalmevelGP_SC, DalmevelNAV_SC, DalmevelNAV_AC };
                isValid = this.IsFeatureLicenced(validLicences);
            }

            Logger.Log(LogLevels.Info, "Returning {0}", isValid);
            return isValid;
        }

        /// <summary>
        /// Is the Capture Licence valid ?
        /// </summary>
        /// <returns>True if the current user is licenced.</returns>
        public bool IsAdvCaptureLicenced()
        {
            Logger.LogMethodStart();
            bool isValid = this.IsCurrentUserLicenced();
            if (isValid)
            {
                // Advanced capture keeps only the AC variants from the capture list, together with
                // the plain, SDK and trial codes.
                string[] validLicences = new string[] { DalmevelNAV, DalmevelGP, DalmevelSDK, DalmevelNAV_SS_AC, DalmevelNAV_AS_AC, DalmevelNAVGPTrials, DalmevelNAV_AC };
                isValid = this.IsFeatureLicenced(validLicences);
            }

            Logger.Log(LogLevels.Info, "Returning {0}", isValid);
            return isValid;
        }
        #endregion

        #region private methods

        private static string GetCurrentWindowsUserWithDomain()
        {
            // Gets the windows identity.
            string windowsIdentity = UserAccounts.GetCurrentProcessUserName();
            // The result becomes UserNameInput and may include the domain; the constructor derives
            // the cleaned UserName from it.
            return windowsIdentity;
        }

        // Parses the licence data.
        private void ParseLicenceData(LicenceData licenceData)
        {
            // A missing licence leaves all three parts as eight '0' characters, and
            // CheckLicenceValidity then returns Unlicenced before reading any of them.
            if (string.IsNullOrEmpty(licenceData.LicenceNumberFull))
            {
                this.licenceNumber = this.mixedLicenceOptions = this.mixedLicenceChecksum = new string('0', LicenceController.LicencePartLength);
            }
            else
            {
                // A valid number has exactly two separators and three eight-character parts, for
                // example "12345678-ABCDEFGH-abcdefgh". Anything else, including extra separators,
                // throws ArgumentException out of the constructor.
                string[] splited = licenceData.LicenceNumberFull.Split(new char[] { LicenceController.LicenceNumberSeparator });
                if (splited.Length != 3 || splited[0].Length != 8 || splited[1].Length != 8 || splited[2].Length != 8)
                {
                    throw new ArgumentException("Invalid licence format", "licenceData");
                }

                this.licenceNumber = splited[0];
                this.mixedLicenceOptions = splited[1];
                this.mixedLicenceChecksum = splited[2];

                // The stored options and checksum have their odd-indexed characters exchanged, and
                // swapping them again recovers the real values before validation reads them.
                LicenceController.MixCodes(ref this._mixedLicenceOptions, ref this._mixedLicenceChecksum);
            }
        }

        private bool IsFeatureLicenced(string[] validLicenceBeginnings)
        {
            // All three conditions must hold: the full number starts with one of the given codes,
            // the user is listed, and the cached validation result is NoError. Evaluation stops at
            // the first false one.
            return
                (from licence in validLicenceBeginnings where this._licenceData.LicenceNumberFull.StartsWith(licence) select true)
                .FirstOrDefault() &&
                this.IsCurrentUserLicenced() &&
                this.licenceError == LicenceErrors.NoError;
        }

        /// <summary>
        /// Checks the validity of the licence by 
        /// 1. Checking for match between licence number and licence options.
        /// 2. Only Dalmevel licencs are valid.
        /// 3. Licences arent expired.
        /// </summary>
        /// <returns>LicenceErrors type, indicating any errors</returns>
        private LicenceErrors CheckLicenceValidity()
        {
            // The checks run in this order and the first failure is returned: missing licence,
            // checksum mismatch, product digit other than 1, expiry passed, user not listed.
            if (string.IsNullOrEmpty(this._licenceData.LicenceNumberFull))
            {
                return LicenceErrors.Unlicenced;
            }

            // The checksum is recomputed from the number part and the recovered options, and it
            // must equal the recovered checksum part exactly.
            if (string.Compare(
                LicenceController.ComputeChecksum(this.licenceNumber, this.mixedLicenceOptions),
                this.mixedLicenceChecksum) != 0)
            {
                return LicenceErrors.InvalidLicence;
            }

            // only Dalmevel licensed products are acceptable
            if (this.LicencedProduct != 1)
            {
                return LicenceErrors.NotZdLicence;
            }

            // Uses local time; when ExpiryDate is DateTime.MaxValue this test never fires.
            if (DateTime.Now > this.ExpiryDate)
            {
                return LicenceErrors.TrialExpired;
            }

            // Because the user check runs here, the cached error also depends on the user name
            // fixed at construction.
            if (!this.IsCurrentUserLicenced())
            {
                return LicenceErrors.UserNotLicenced;
            }

            return LicenceErrors.NoError;
        }

        /// <summary>
        /// Translates a LicenceErrors enum into a more human-readable string.
        /// </summary>
        /// <param name="licenceError">Licence error to convert.</param>
        /// <returns>Human-readable errors.</returns>
        private static string TranslateLicenceError(LicenceErrors licenceError)
        {
            // NoError and any value not listed fall to the default text; LicenceDescription only
            // calls this when the error is not NoError.
            switch (licenceError)
            {
                case LicenceErrors.InvalidLicence:
                    return Dalmevel_Controllers_Resources.LicenceErrorInvalidLicence;
                case LicenceErrors.NotZdLicence:
                    return Dalmevel_Controllers_Resources.LicenceErrorNotZdLicence;
                case LicenceErrors.TrialExpired:
                    return Dalmevel_Controllers_Resources.LicenceErrorTrialExpired;
                case LicenceErrors.Unlicenced:
                    return Dalmevel_Controllers_Resources.LicenceErrorUnlicenced;
                case LicenceErrors.UserNotLicenced:
                    return Dalmevel_Controllers_Resources.LicenceErrorUserNotLicenced;
                default:
                    return Dalmevel_Controllers_Resources.LicenceErrorUnknown;
            }
        }

        // Mixes Licence options with checksum
        private static void MixCodes(ref string options, ref string checksum)
        {
            // The copies are edited while the original strings are read, so each odd position
            // receives the other part's old character rather than one that was already swapped.
            StringBuilder newOptions = new StringBuilder(options);
            StringBuilder newChecksum = new StringBuilder(checksum);
            for (int i = 0; i < LicenceController.LicencePartLength; i++)
            {
                int iMod2 = 0;
                Math.DivRem(i, 2, out iMod2);
                // Only indices 1, 3, 5 and 7 are exchanged. For example, "ABCDEFGH" and "abcdefgh"
                // become "AbCdEfGh" and "aBcDeFgH", and applying the swap twice restores the
                // input.
                if (iMod2 != 0)
                {
                    newOptions[i] = checksum[i];
                    newChecksum[i] = options[i];
                }
            }

            options = newOptions.ToString();
            checksum = newChecksum.ToString();
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private static string ComputeChecksum(string licenceNumber, string licenceOptions)
        {
            string toBeComputed = licenceNumber + licenceOptions;
            // The hash is taken over this buffer, sized to the character count of the concatenated
            // number and options, which the writer fills with their encoded bytes.
            byte[] bytesDataFile = new byte[toBeComputed.Length];
            using (System.IO.MemoryStream fsInput = new System.IO.MemoryStream(bytesDataFile))
            {
                using (var sw = new StreamWriter(fsInput))
                {
                    sw.Write(toBeComputed);
                    // Closing the writer flushes the text into the buffer before the hash is
                    // computed; the array itself stays readable after the stream is disposed.
                    sw.Close();
                }
            }

            using (MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider())
            {
                bytesDataFile = provider.ComputeHash(bytesDataFile);
                string checkSum = string.Empty;
                for (int i = 0; i < bytesDataFile.Length; i++)
                {
                    // Each of the 16 hash bytes is appended as its unpadded decimal value; for
                    // example, bytes 7, 200 and 31 give "720031". The string is therefore between
                    // 16 and 48 digits long.
                    checkSum += bytesDataFile[i].ToString(System.Globalization.CultureInfo.InvariantCulture);
                }

                // Only the first eight digits are kept, matching LicencePartLength, so a valid
                // checksum part consists of digits only.
                checkSum = checkSum.Substring(0, 8);
                return checkSum;
            }
        }
        #endregion
        #endregion
    }
}
