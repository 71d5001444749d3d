/*
 * Validates licence keys of the form number-options-checksum, merges the settings they carry, and
 * also builds new keys and short registration codes. Each key, whether the starter (not starting
 * with U) or an upgrade (starting with U), goes through ApplyLicence. There, GetParts splits the
 * key and verifies its checksum, MixCodes undoes the character swap between options and checksum,
 * and LoadLicenceOptions folds the eight option characters into the shared fields. Merging keeps
 * the highest version, sums the users, keeps a not-for-resale flag once set and keeps the earliest
 * expiry month. BuildLicence runs the same steps in reverse to produce a key.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Resources;

using Dalmevel.Core;

namespace Dalmevel.Utilities
{
	[ComVisible(false)]
	public class LicenceEditor
	{
        #region Member Variables

		/// <summary>
		/// Starts at 1, so keys carrying version 0 or 1 leave it unchanged; LoadLicenceOptions only
		/// ever raises it.
		/// </summary>
		private int version = 1;
		private int users = 0;
		private bool notForResale = false;
        /// <summary>
        /// Month and year stay 0 until a key with an expiry is applied; HasExpiry and ExpiryDate
        /// rely on that.
        /// </summary>
        private int expiryMonth = 0;
        private int expiryYear = 0;
        private string starterLicence = "";
        private ArrayList upgrades = new ArrayList();
		/// <summary>
		/// Length of both the options block and the checksum block; MixCodes, GetParts and
		/// GenerateRegCode2 assume it.
		/// </summary>
		private const int PartLength = 8;

        #endregion

        #region Constructors

        public LicenceEditor()
		{
      }

        /// <summary>
        /// Throws through ApplyStarterLicence when the starter key is null, empty or invalid,
        /// before any upgrade is applied.
        /// </summary>
        public LicenceEditor(string starterLicence, ArrayList upgradeLicences)
        {
            ApplyStarterLicence(starterLicence);

            if (upgradeLicences != null)
            {
                foreach (string upgradeLicence in upgradeLicences)
                    ApplyUpgradeLicence(upgradeLicence);
            }
        }

        #endregion

        #region Properties

        public string StarterLicence
        {
            get { return starterLicence; }
        }

        public string[] UpgradeLicences
        {
            get { return (string[])(upgrades.ToArray(typeof(string))); }
        }

        public bool NotForResale
        {
		    get { return notForResale; }
        }

        public int Users
        {
            get { return users; }
        }

        public int Version
        {
		    get { return version; }
        }

        public DateTime ExpiryDate
        {
            get 
            { 
                // Valid only when HasExpiry is true; with year and month still 0, the DateTime
                // constructor throws ArgumentOutOfRangeException.
                return new DateTime(expiryYear, expiryMonth, 1); 
            }
        }

        #endregion

        #region Public Methods

        public bool HasExpiry()
        {
            return (expiryYear != 0 && expiryMonth != 0);
        }

        public LicenceEditor Clone()
        {
            // Re-validates the stored starter and upgrade keys into a fresh editor, so it throws
            // if no starter key has been applied yet.
            return new LicenceEditor(starterLicence, upgrades);
        }

        public void ApplyStarterLicence(string licence)
        {
            if (licence == null)
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.licenceempty"));

            if (licence.Length == 0)
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.licenceempty"));

            if (licence.Length < 26)
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.licenceincorectlength"));
        
            if (licence.Substring(0, 1) == "U")
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.starterlicencestartwithu"));

            // The key is stored only after ApplyLicence succeeds, so a rejected key leaves
            // starterLicence as it was. A second starter key replaces the stored text, but its
            // options are merged on top of those already loaded.
            ApplyLicence(licence);
            starterLicence = licence.ToUpper();
        }

        public void ApplyUpgradeLicence(string licence)
        {
            if (licence == null)
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.licenceempty"));

            if (licence.Length == 0)
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.licenceempty"));

            if (licence.Length < 26)
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.licenceincorectlength"));
        
            if (licence.Substring(0, 1) != "U")
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.upgradelicencestartwithu"));

            ApplyLicence(licence);
            upgrades.Add(licence.ToUpper());
        }

        public void ApplyLicence(string licence)
        {
            // Rejects a key already applied as starter or upgrade; the comparison is against the
            // stored uppercased text.
            if (starterLicence == licence || upgrades.Contains(licence))
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.licenceapplied"));

            string licenceNumber = string.Empty;
            string options = string.Empty;
            string checksum = string.Empty;

            GetParts(licence, ref licenceNumber, ref options, ref checksum);
            // GetParts leaves the parts as they appear in the key; this second swap restores the
            // plain options before they are read.
            MixCodes(ref options, ref checksum);
            LoadLicenceOptions(licenceNumber, options);
        }

        /// <summary>
        /// For version 2, 10 users, resale allowed and no expiry, BuildOptions gives 12010000. The
        /// checksum is computed on that unswapped text, with instanceNumber hashed exactly as given
        /// (including any U prefix), as GetParts does. Then the odd positions of the two blocks are
        /// exchanged before the parts are joined with dashes. Users must stay within 0-999 and
        /// version within 0-35 for the options to round-trip.
        /// </summary>
        public static string BuildLicence(string instanceNumber, int version, int users, bool notForResale, int expiryMonth, int expiryYear)
        {
            string options = BuildOptions(instanceNumber, version, users, notForResale, expiryMonth, expiryYear);
            string checksum = ComputeChecksum(instanceNumber.ToString(), options);
            MixCodes(ref options, ref checksum);
            return string.Format("{0}-{1}-{2}", instanceNumber, options, checksum);
        }

        public string GenerateRegCode(string Company)
        {
            // Joins the company, the starter and each upgrade with dots in the order they were
            // applied, so the same keys applied in another order give a different code.
            string input = Company + "." + starterLicence;
  
            foreach (string upgrade in upgrades)
            {
                input += ".";
                input += upgrade;
            }

            // Check code
            int checkNumber = 29143867;
            int multiplier = 12121;
            for (int i = 0; i < input.Length; i++)
            {
                // Each character adds (code + multiplier) * multiplier, with the multiplier
                // growing by 17 per character; int arithmetic wraps silently in the default
                // unchecked context.
                checkNumber += (input[i] + multiplier) * multiplier;
                multiplier += 17;
            }
            checkNumber = Math.Abs(checkNumber);

            // Keeps the last six digits, left-padded: 1234 becomes 001234 and 123456789 becomes
            // 456789.
            string checkCode = checkNumber.ToString().PadLeft(6, '0');
            return checkCode.Substring(checkCode.Length - 6);
        }

        public string GenerateRegCode2(string Company)
        {
            // Uses the merged option values rather than the key text, plus the first eight
            // characters of the starter key and the trimmed, lowercased company. It requires a
            // starter key, because Substring on an empty starterLicence throws.
            string options = BuildOptions("", version, users, notForResale, expiryMonth, expiryYear);
            string input = options + starterLicence.Substring(0, PartLength) + Company.ToLower().Trim();

            // Check code
            int checkNumber = 29143867;
            int multiplier = 12121;
            for (int i = 0; i < input.Length; i++)
            {
                checkNumber += (input[i] + multiplier) * multiplier;
                multiplier += 17;
            }
            checkNumber = Math.Abs(checkNumber);

            string checkCode = checkNumber.ToString().PadLeft(6, '0');
            return checkCode.Substring(checkCode.Length - 6);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Exchanges the characters at odd positions 1, 3, 5 and 7 between the two blocks, so
        /// applying it twice restores the input. For example, 12010000 and abcdefgh become 1b0d0f0h
        /// and a2c1e0g0. Both strings need at least PartLength characters.
        /// </summary>
        private static void MixCodes(ref string options, ref string checksum)
        {
            StringBuilder modifiedOptions = new StringBuilder(options);
            StringBuilder modifiedChecksum = new StringBuilder(checksum);

            for (int i = 0; i < PartLength; i++)
            {
                int mod = 0;
                Math.DivRem(i, 2, out mod);
                if (mod != 0)
                {
                    modifiedOptions[i] = checksum[i];
                    modifiedChecksum[i] = options[i];
                }
            }

            options = modifiedOptions.ToString();
            checksum = modifiedChecksum.ToString();
        }

        public static void GetParts(string licence, ref string licenceNumber, ref string options, ref string checksum)
        {
            // Requires two dashes, each followed by at least two more characters; otherwise the
            // ref outputs keep the values passed in, and the length test below rejects the key.
            // Any extra dash ends up inside the checksum part.
            int firstPart = licence.IndexOf("-");
            if (firstPart > -1 && licence.Length > firstPart + 2)
            {
                int secondPart = licence.IndexOf("-", firstPart + 1);
                if (secondPart > -1 && licence.Length > secondPart + 2)
                {
                    licenceNumber = licence.Substring(0, firstPart);
                    options = licence.Substring(firstPart + 1, secondPart - 1 - firstPart);
                    checksum = licence.Substring(secondPart + 1, licence.Length - secondPart - 1);
                }
            }
            
            if (licenceNumber.Length == 0 || options.Length != PartLength || checksum.Length != PartLength)
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.invalidlicence") + licence);

            string cleanLicenceNumber = licenceNumber;
            if (cleanLicenceNumber[0] == 'U' || cleanLicenceNumber[0] == 'u')
                cleanLicenceNumber = cleanLicenceNumber.Substring(1);

            string cleanOptions = options;
            string cleanChecksum = checksum;
            // Verification works on swapped copies, so the caller's ref outputs still hold the
            // key's own characters.
            MixCodes(ref cleanOptions, ref cleanChecksum);

            // The checksum is recomputed over the number exactly as written, U prefix included,
            // and over the unswapped options.
            if (String.Compare(ComputeChecksum(licenceNumber, cleanOptions), cleanChecksum) != 0)
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.invalidlicence") + licence);
        }

        /// <summary>
        /// Writes the concatenated text into a byte buffer and hashes it with MD5. Each of the 16
        /// hash bytes is then written in decimal without padding, and the first eight digits are
        /// kept; for example, bytes 12, 200, 7, 45 start the string 12200745.
        /// </summary>
        private static string ComputeChecksum(string licenceNumber, string options)
        {
            string combined = licenceNumber + options;
            Byte[] bytes = new Byte[combined.Length];
            MemoryStream memStream = new MemoryStream(bytes);
            StreamWriter writer = new StreamWriter(memStream);
            writer.Write(combined);
            writer.Close();

            MD5 md5 = new MD5CryptoServiceProvider();
            bytes = md5.ComputeHash(bytes);

            string checksum = string.Empty;
            for (int i = 0; i < bytes.Length; i++)
            {
                checksum += bytes[i].ToString();
            }
            checksum = checksum.Substring(0, PartLength);

            return checksum;
        }

        /// <summary>
        /// Option layout: position 0 is the product code, 1 the version, 2-4 the users, 5 the
        /// not-for-resale flag and 6-7 the expiry month index.
        /// </summary>
        private void LoadLicenceOptions(string licenceNumber, string licenceOptions)
        {
            // If 1 Dalmevel, else ZD Outlook or 3 ...other
            if (licenceOptions.Substring(0, 1) != "1")
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.licencenotforzd"));

            // Version
            string versionStr = licenceOptions.Substring(1, 1).ToUpperInvariant();
            char ch = versionStr[0];
            int licVersion = 0;
            if (ch >= '0' && ch <= '9')
            {
                licVersion = Convert.ToInt32(versionStr);
            }
            else if (ch >= 'A' && ch <= 'Z')
            {
                // Letters map to 10 and up: A is 65 - 55 = 10 and Z is 35. Any other character
                // leaves licVersion 0 and the version unchanged.
                licVersion = ch - 55;
            }
            
            if (licVersion > this.version)
                this.version = licVersion;

            // Users
            users += Convert.ToInt32(licenceOptions.Substring(2, 3));

            // Resale
            if (licenceOptions.Substring(5, 1) == "1")
                notForResale = true;

            // Expiry Date
            int monthIndex = 0;
            string monthStr = licenceOptions.Substring(6, 2).ToUpperInvariant();
            if (monthStr[0] >= '0' && monthStr[0] <= '9')
            {
                monthIndex = Convert.ToInt32(monthStr);
            }
            else if (monthStr[0] >= 'A' && monthStr[0] <= 'Z' && monthStr[1] >= 'A' && monthStr[1] <= 'Z')
            {
                // Two-letter codes count from 100 in base 26, so AI is 100 + 0 * 26 + 8 = 108. A
                // letter followed by a non-letter leaves monthIndex 0, meaning no expiry; a digit
                // followed by a non-digit makes Convert.ToInt32 throw FormatException.
                monthIndex = 100 + (monthStr[0] - 65) * 26 + (monthStr[1] - 65);
            }

            if (monthIndex != 0)
            {
                // The index counts months from January 2005: 108 gives year 2005 + 108 / 12 = 2014
                // and month 1 + 0, which is January.
                int year = 2005 + monthIndex / 12;
                int month = 1 + monthIndex % 12;
                // The first expiry seen is taken as is; later keys can only move it earlier.
                if (expiryYear == 0 && expiryMonth == 0)
                {
                    expiryYear = year;
                    expiryMonth = month;
                }
                else
                {
                    if (new DateTime(year, month, 1) < new DateTime(expiryYear, expiryMonth, 1))
                    {
                        expiryYear = year;
                        expiryMonth = month;
                    }
                }
            }
        }

        private static string GetExpirationDate(int expiryYear, int expiryMonth)
        {
            // 00 marks no expiry, and LoadLicenceOptions reads index 0 as none.
            if (expiryMonth <= 0 || expiryYear < 2005)
                return "00";
            
            // Months past 31st Dec 2004
            int expiryMonths = (((expiryYear - 2005) * 12) + (expiryMonth - 1));

            // Indexes 0-99 become two digits; March 2012 is 7 * 12 + 2 = 86. From 100 up, the
            // excess is written as two letters, so January 2014 (index 108, excess 8) becomes AI.
            // The highest encodable index is 100 + 25 * 26 + 25 = 775.
            if (expiryMonths < 100)
            {
                string monthIndex = System.Convert.ToString(expiryMonths);
                for (int i = monthIndex.Length; i < 2; i++)
                    monthIndex = "0" + monthIndex;
                return monthIndex;
            }
            else
            {
                int remainder = expiryMonths - 100;
                int first = (int)Math.Floor(((float)remainder / (float)26)) + 65;
                int second = (remainder % 26) + 65;

                string monthIndex = string.Empty;
                monthIndex += (char)first;
                monthIndex += (char)second;
                return monthIndex;
            }
        }

        private static string GetVersionCode(int version)
        {
            // Versions 0-9 are written as one digit. From 10 up they become one letter, 10 as A
            // and 35 as Z, which is the inverse of the decoding in LoadLicenceOptions.
            if (version < 10)
                return version.ToString();

            int code = version + 55;
            string str = string.Empty;
            str += (char)code;
            return str;
        }

        private static string BuildOptions(string licenceNumber, int version, int users, bool notForResale, int expiryMonth, int expiryYear)
        {
            StringBuilder builder = new StringBuilder();

            // Dalmevel['1'] versus ZD Outlook['2'] versus 3 ...other
            builder.Append("1");

            // Version
            builder.Append(GetVersionCode(version));

            // Users
            string multiUser = users.ToString();
            // Left-pads users to three digits, so 7 becomes 007; values above 999 make the block
            // longer than PartLength.
            for (int i = multiUser.Length; i < 3; i++)
                builder.Append("0");
            builder.Append(multiUser);

            // Not for resale?
            builder.AppendFormat("{0}", (notForResale ? "1" : "0"));

            // Expiration date
            builder.Append(GetExpirationDate(expiryYear, expiryMonth));

            return builder.ToString();
        }

        #endregion
    }
}
