/*
 * Decodes and validates licence strings of the form number-options-checksum and folds their
 * options into one combined licence state. From that state it derives six-digit registration
 * codes. A starter licence sets the base, and each upgrade, which must start with U, adds users,
 * may raise the version and may move the expiry earlier. Every licence first passes through
 * GetParts, which checks part lengths and an MD5-based checksum, and then LoadLicenceOptions
 * decodes its eight option characters into the fields. BuildOptions re-encodes the combined state
 * for GenerateRegCode2, while GenerateRegCode hashes the raw licence strings; invalid input raises
 * ApplicationException with translated text.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.IO;
using System.Collections;
using System;
using System.Text;
using Dalmevel.Core;

namespace Dalmevel.Utilities
{    
    [ComVisible(false)]
    public class FakeLicenceEditor
    {
        /// <summary>
        /// Every options part and every checksum part must be exactly this many characters.
        /// </summary>
        private const int PartLength = 8;
        string starterLicence = null;
        /// <summary>
        /// Holds the upper-cased upgrade licence strings in the order they were applied.
        /// </summary>
        ArrayList upgrades = new ArrayList();
        List<string> features = new List<string>();
        Dictionary<FeatureType, FeatureLicenseDetails> featuresDetails = new Dictionary<FeatureType, FeatureLicenseDetails>();
        bool notForResale = false;
        int users = 0;
        /// <summary>
        /// Starts at 1, so the combined version is at least 1 even if every licence encodes 0.
        /// </summary>
        int version = 1;
        /// <summary>
        /// Both expiry fields at 0 mean no expiry; see HasExpiry.
        /// </summary>
        int expiryMonth = 0;
        int expiryYear = 0;

        public FakeLicenceEditor() { }

        /// <summary>
        /// Applies the starter first, then each upgrade in list order; a null list means starter
        /// only, and any invalid licence throws out of the constructor.
        /// </summary>
        public FakeLicenceEditor(string starterLicence, ArrayList upgradeLicences)
        {
            ApplyStarterLicence(starterLicence);
            if (upgradeLicences != null)
            {
                foreach (string upgradeLicence in upgradeLicences)
                    ApplyUpgradeLicence(upgradeLicence);
            }
        }

        public void	ApplyStarterLicence(string licence)
        {
            // Checks run in this order: empty, shorter than 26 characters, then the leading
            // character; a null licence throws NullReferenceException at Length.
            if(0 == licence.Length)
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.licenceempty"));
            if(26 > licence.Length)
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.licenceincorectlength"));
            // A starter must not begin with an uppercase U; the comparison is case-sensitive.
            if("U" == licence.Substring(0,1))
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.starterlicencestartwithu"));
            ApplyLicence(licence);
            // Stored upper-cased only after ApplyLicence succeeds, so a rejected licence leaves
            // starterLicence unchanged.
            this.starterLicence = licence.ToUpper();
        }

        public void	ApplyUpgradeLicence(string licence)
        {
            if(0 == licence.Length)
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.licenceempty"));
            if(26 > licence.Length)
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.licenceincorectlength"));
            if("U" != licence.Substring(0,1))
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.upgradelicencestartwithu"));
            ApplyLicence(licence);
            this.upgrades.Add(licence.ToUpper());
        }

        public void	ApplyLicence(string licence)
        {
            // The comparison is case-sensitive and is made against the stored upper-cased copies.
            if(this.starterLicence == licence || this.upgrades.Contains(licence))
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.licenceapplied"));

            string	licenceNumber = string.Empty;
            string options = string.Empty;
            string	checksum = string.Empty;
            // GetParts throws on a malformed licence or a bad checksum, so options are only
            // decoded after the licence checks out.
            GetParts(licence, ref licenceNumber, ref options, ref checksum);
            // GetParts unmixes only its own copies for checking; this call unmixes the caller's
            // strings so LoadLicenceOptions sees the plain option characters.
            MixCodes(ref options, ref checksum);

            LoadLicenceOptions(licenceNumber, options);
            return;
        }

        /// <summary>
        /// Hashes the company name, the starter and the upgrades joined with dots, so the same
        /// licences applied in a different order give a different code.
        /// </summary>
        public string GenerateRegCode(string Company)
        {
            string toChk = Company + "." + this.starterLicence;
            foreach (String sUpgrade in this.upgrades)
            {
                toChk += ".";
                toChk += sUpgrade;
            }
            int iRet = 29143867;
            int iFactor = 12121;
            for (int i = 0; i < toChk.Length; i++)
            {
                // In the default unchecked context the int arithmetic wraps on overflow rather
                // than throwing; each character's weight depends on its position.
                iRet = iRet + (toChk[i] + iFactor) * iFactor;
                iFactor += 17;
            }
            // Math.Abs throws OverflowException if iRet happens to be int.MinValue.
            iRet = Math.Abs(iRet);
            // Left padding and then keeping the last six characters always yields six digits: 42
            // becomes 000042, and 1234567 becomes 234567.
            string sRes = iRet.ToString().PadLeft(6, '0');
            return sRes.Substring(sRes.Length - 6);
        }

        /// <summary>
        /// Hashes the re-encoded combined options, the first PartLength characters of the starter,
        /// and the company name lower-cased and trimmed, so letter case and surrounding spaces in
        /// the name do not change the code.
        /// </summary>
        public string GenerateRegCode2(string Company)
        {
            string options = BuildOptions(starterLicence, version, users, notForResale, expiryMonth, expiryYear);
            string toChk = options + starterLicence.Substring(0, PartLength) +
                Company.ToLower().Trim();
            int iRet = 29143867;
            int iFactor = 12121;
            for (int i = 0; i < toChk.Length; i++)
            {
                iRet = iRet + (toChk[i] + iFactor) * iFactor;
                iFactor += 17;
            }
            iRet = Math.Abs(iRet);
            string sRes = iRet.ToString().PadLeft(6, '0');
            return sRes.Substring(sRes.Length - 6);
        }

        /// <summary>
        /// Swaps options[i] and checksum[i] at the odd indexes 1, 3, 5 and 7 and leaves even
        /// positions alone, so "abcdefgh" and "12345678" become "a2c4e6g8" and "1b3d5f7h". Applying
        /// it twice restores the input, which lets the same method both mix and unmix.
        /// </summary>
        static void MixCodes(ref string options, ref string checksum)
        {
            StringBuilder newOptions = new StringBuilder(options);
            StringBuilder newChecksum = new StringBuilder(checksum);
            // Both strings must be at least PartLength long, or the indexing throws.
            for(int i=0;i<PartLength;i++)
            {
                int remainder;
                Math.DivRem(i, 2, out remainder);
                if (remainder != 0)
                {
                    newOptions[i] = checksum[i];
                    newChecksum[i] = options[i];
                }
            }
            options = newOptions.ToString();
            checksum = newChecksum.ToString();
        }

        /// <summary>
        /// Splits at the first two hyphens, so "N-abcdefgh-12345678" gives "N", "abcdefgh" and
        /// "12345678". The outputs are assigned only when both hyphens exist with more than two
        /// characters after each; otherwise the caller's initial values are what get checked.
        /// </summary>
        public static void	GetParts(string licence, ref string	licenceNumber, ref string	options, ref string checksum)
        {
            int	pos1	= licence.IndexOf("-");
            if(pos1>-1)
            {
                if(licence.Length>pos1+2)
                {
                    int pos2 = licence.IndexOf("-", pos1+1);
                    if(pos2>-1)
                    {
                        if(licence.Length>pos2+2)
                        {
                            licenceNumber = licence.Substring(0, pos1);
                            options = licence.Substring(pos1+1, pos2-1-pos1);
                            checksum = licence.Substring(pos2+1, licence.Length-pos2-1);
                        }
                    }
                }
            }
            // Throws unless the number is non-empty and both options and checksum are exactly
            // PartLength characters; the outputs keep their mixed form.
            if(0 == licenceNumber.Length ||
                PartLength != options.Length ||
                PartLength != checksum.Length) 
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.invalidlicence")+licence);
            // Unmixes local copies, so the caller's ref values stay as read from the licence.
            string checkOptions = options;
            string checkChecksum = checksum;
            MixCodes(ref checkOptions, ref checkChecksum);
            // The licence's checksum must exactly match the checksum computed from the number and
            // the unmixed options.
            if(0 != string.Compare(ComputeChecksum(licenceNumber, checkOptions), checkChecksum))
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.invalidlicence")+licence);            
        }

        /// <summary>
        /// Computes the MD5 of the number followed by the options, writes each hash byte as decimal
        /// text, joins them and truncates to PartLength characters; bytes 7, 200, 15 start the text
        /// "720015".
        /// </summary>
        static string ComputeChecksum(string licenceNumber, string options)
        {
            string	s= licenceNumber + options;
            // The buffer holds one byte per character, so the text must encode to single bytes in
            // the StreamWriter's UTF-8 encoding or the fixed-size stream throws.
            byte []	buffSourceChars = new byte[s.Length];
            MemoryStream ms = new MemoryStream(buffSourceChars);
            StreamWriter sw = new StreamWriter(ms);
            sw.Write(s);
            sw.Close();
            MD5CryptoServiceProvider md5sp = new MD5CryptoServiceProvider();
            buffSourceChars = md5sp.ComputeHash(buffSourceChars);
            string	result = string.Empty;
            for(int i=0;i<buffSourceChars.Length;i++)
                result += buffSourceChars[i].ToString();
            // The 16 hash bytes give at least 16 digits, so the substring never runs short.
            result = result.Substring(0,PartLength);
            return	result;
        }

        public Dictionary<FeatureType,FeatureLicenseDetails> GetFeaturesDetails()
        {
            // Returns a new dictionary, so adding or removing its entries does not affect this
            // editor.
            return new Dictionary<FeatureType,FeatureLicenseDetails>(featuresDetails);
        }

        /// <summary>
        /// Options layout: position 0 is the product and must be 1, 1 is the version, 2-4 the user
        /// count, 5 the not-for-resale flag, and 6-7 the expiry code.
        /// </summary>
        void	LoadLicenceOptions(string licenceNumber, string licenceOptions)
        {
            string product = licenceOptions.Substring(0,1);
            if(product!="1")
                throw new System.ApplicationException(Translator.GetTranslatedString("errormsg.licencenotforzd"));
            
            // Digits 0-9 give versions 0-9, and letters A-Z give 10-35 via c - 55 ('A' is 65,
            // giving 10); any other character gives 0.
            string	version = licenceOptions.Substring(1,1).ToUpperInvariant();
            char c = version[0];
            int verNumber = 0;
            if(c>='0' && c<='9')
            {
                verNumber = Convert.ToInt32(version);
            }
            else if(c>='A' && c<='Z')
            {
                verNumber = c - 55;
            }
            
            // The combined version is the highest one seen across all applied licences.
            if(verNumber>this.version) this.version = verNumber;

            // User counts from every licence are summed: a starter with 005 plus an upgrade with
            // 010 gives 15. Non-numeric text throws FormatException.
            this.users += Convert.ToInt32(licenceOptions.Substring(2,3));
            
            string	notResale = licenceOptions.Substring(5,1);
            // Once any licence sets the flag, it stays set.
            if(notResale=="1")
                notForResale = true;

            int	expiryCode = 0;
            string	expiryCodeStr = licenceOptions.Substring(6,2).ToUpperInvariant();
            // Two digits give 0-99, and two letters give 100 + 26 × first + second with A counted
            // as 0, so "AA" is 100 and "BC" is 128; any other mix leaves 0.
            if(expiryCodeStr[0]>='0' && expiryCodeStr[0]<='9')
            {
                expiryCode = Convert.ToInt32(expiryCodeStr);
            }
            else if(expiryCodeStr[0]>='A' && expiryCodeStr[0]<='Z' &&
                expiryCodeStr[1]>='A' && expiryCodeStr[1]<='Z')
            {
                expiryCode = 100 + (expiryCodeStr[0]-65)*26 + (expiryCodeStr[1]-65);
            }
            // Code 0 means this licence carries no expiry and leaves the combined expiry
            // untouched.
            if(expiryCode == 0)
                return;
            // The code counts months from January of the formula's base year: code 13 gives the
            // base year plus one, month 2.
            int	year = 2005 + expiryCode / 12;
            int	month = 1+expiryCode % 12;
            // The first expiring licence sets the date and later ones can only move it earlier, so
            // the combined expiry is the soonest one.
            if(0 == this.expiryYear && 0 == this.expiryMonth)
            {
                this.expiryYear = year;
                this.expiryMonth = month;
            }
            else
            {
                DateTime	newDate = new DateTime(year, month, 1);
                DateTime	oldDate = new DateTime(this.expiryYear, this.expiryMonth, 1);
                if(newDate<oldDate)
                {
                    this.expiryYear = year;
                    this.expiryMonth = month;
                }
            }
        }

        /// <summary>
        /// Reverses the expiry decoding. Months from the base year become two digits below 100, or
        /// two letters from 100 up (28 gives "28", 128 gives "BC"). A missing or pre-base date
        /// gives "00", meaning no expiry.
        /// </summary>
        static string	GetExpirationDate(int expiryYear, int expiryMonth)
        {
            if(0>=expiryMonth || 2005 > expiryYear)
                return	"00";
            int	months = (expiryYear - 2005) * 12 + (expiryMonth - 1);
            if(100>months)
            {
                string	strMonths = System.Convert.ToString(months);
                for(int i=strMonths.Length;i<2;i++)
                    strMonths = "0" + strMonths;
                return	strMonths;
            }
            else
            {
                int	k = months - 100;
                int	c1 = (int)System.Math.Floor((double)k/(double)26) + 65;
                int	c2 = k % 26 + 65;
                string	result = string.Empty;
                result += (char)c1;
                result += (char)c2;
                return	result;
            }
        }

        /// <summary>
        /// Reverses the version decoding: 0-9 stay digits, 10 becomes 'A' and 35 becomes 'Z'.
        /// </summary>
        static string	GetVersionCode(int version)
        {
            if(10>version)
            {
                return	version.ToString();
            }
            else
            {
                int	c = version + 55;
                string	s = string.Empty;
                s += (char)c;
                return s;
            }
        }

        /// <summary>
        /// Rebuilds the options string in the layout LoadLicenceOptions reads; a user count above
        /// 999 makes it longer than eight characters.
        /// </summary>
        static string BuildOptions(string licenceNumber, int version, int users, bool notForResale, int expiryMonth, int expiryYear)
        {
            StringBuilder	licenceOptions = new StringBuilder();
            licenceOptions.Append("1");	// Dalmevel
            licenceOptions.Append(GetVersionCode(version));	// Version
            string	strUsers = users.ToString();
            // Left-pads the user count to three digits, so 7 becomes 007.
            for(int i=strUsers.Length;i<3;i++)	// 000 users if none
                licenceOptions.Append("0");
            licenceOptions.Append(strUsers);
            licenceOptions.AppendFormat("{0}",notForResale?"1":"0");	// Not for resale
            licenceOptions.Append(GetExpirationDate(expiryYear, expiryMonth));	// Expiration date
            return	licenceOptions.ToString();
        }

        public string StarterLicence
        {
            get
            {
                return starterLicence;
            }
        }

        public string[] UpgradeLicences
        {
            get
            {
                // Returns a new array on each call.
                return (string[])upgrades.ToArray(typeof(string));
            }
        }

        public string[] FeatureLicences
        {
            get
            {
                return features.ToArray();
            }
        }

        public bool NotForResale
        {
            get
            {
                return notForResale;
            }
        }

        public int Users
        {
            get
            {
                return users;
            }
        }

        public int Version
        {
            get
            {
                return version;
            }
        }

        public DateTime ExpiryDate
        {
            get
            {
                // Throws ArgumentOutOfRangeException when no expiry is set, because year and month
                // are 0; check HasExpiry first.
                return new DateTime(expiryYear, expiryMonth, 1);
            }
        }

        public bool HasExpiry()
        {
            return expiryYear != 0 && expiryMonth != 0;
        }
    }
}
