/*
 * Shared declarations with no logic: a column-type enum, a struct of XML element-name constants,
 * enums for evaluation mode, configuration location, licence errors and server type, and a storage
 * interface. Most of the enums and the interface carry ComVisible(false), so COM clients cannot
 * see them. ColumnType, ConfigLocation and LicenceError give zero a meaning, so a
 * default-initialised field of those types takes that meaning. ICrmStore declares an Init taking a
 * server string and a Store taking record and content fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Dalmevel.Utilities
{
	
    #region Helper Enums

    /// <summary>
    /// Enumeration containing the different column types used to display information to the user.
    /// </summary>
    public enum ColumnType
    {
        /// <summary>
        /// Values are explicit and not in declaration order (Text is 2 but declared after Date at
        /// 4), so any stored or compared number depends on these assignments, not on member order.
        /// </summary>
        Default = 0,
        /// <summary>
        /// Represents an integer value
        /// </summary>
        Integer = 1,
        /// <summary>
        /// Represents a date value
        /// </summary>
        Date = 4,
        /// <summary>
        /// Represents a text value
        /// </summary>
        Text = 2,
        /// <summary>
        /// Represents a hyperlinked text value
        /// </summary>
        Hyperlink = 7
    };
  
    #region Helper Structs

    /// <summary>
    /// Because these are const, their values are copied into every assembly that uses them, so a
    /// changed name only takes effect once those assemblies are rebuilt.
    /// </summary>
    public struct XMLTagNames
    {
        public const String ROOT_TAG = "ZdMetaData";
        public const String DELIVERYINFO_TAG = "DeliveryInfo";
        public const String RECIPIENTS_TAG = "Recipients";
        public const String EMAILS_TAG = "Emails";
        public const String EMAILTO_TAG = "EmailTo";
        public const String EMAILCC_TAG = "EmailCc";
        public const String EMAILBCC_TAG = "EmailBcc";
        public const String CLASSTYPE_TAG = "ClassType";
        public const String DATETIME_TAG = "DateTime";
        public const String EMAILSUBJECT_TAG = "EmailSubject";
        public const String EMAILBODY_TAG = "EmailBody";
        public const String EMAILFROM_TAG = "EmailFrom";
        public const String ADDITIONALFIELDS_TAG = "AdditionalFields";
        public const String DOCNAME_TAG = "DocumentName";
        public const String FAXS_TAG = "Faxs";
        public const String FAX_TAG = "Fax";
        public const String USERNAME_TAG = "Username";
        public const String PUBLICATIONS_TAG = "Publications";
        public const String PUBLICATION_TAG = "Publication";
        public const String PRINTERS_TAG = "Printers";
        public const String PRINTER_TAG = "Printer";
    }
		
    [ComVisibleAttribute(false)]
    public enum EvalFlagMode
    {
        /// <summary>
        /// Off is 0, so an unset EvalFlagMode reads as Off.
        /// </summary>
        Off,
        On,
    };

    [ComVisibleAttribute(false)]
    public enum ConfigLocation
    {
        Unknown,
        ActiveDirectory,
        NetworkFile,
        Evaluation,
        /// <summary>
        /// None is an alias with the same value 0 as Unknown, so testing for either is the same
        /// test and a default ConfigLocation equals both.
        /// </summary>
        None = Unknown
    };

    [ComVisibleAttribute(false)]
    public enum LicenceError
    {
        /// <summary>
        /// None is 0, so a default LicenceError means no error.
        /// </summary>
        None,
        NoValidLicence,
        EvalHasExpired,
        TrialHasExpired,
        RegistrationPeriodHasExpired,
        TooManyUsers,
        EvalNotRegistered,
        TrialNotRegistered,
        EarlierVersionEvalKey
    };

    [ComVisibleAttribute(false)]
    public enum ServerType
    {
        Outlook,
        SMTP,
        LotusNotes,
        OutlookRedemption
    }

    [ComVisibleAttribute(false)]
    public interface ICrmStore
    {
        void Init(string server);

        /// <summary>
        /// The record id and record type are passed with the subject, text and file name as
        /// separate strings.
        /// </summary>
        void Store(string recordid, string recordtype, string subject,
               string text, string filename);
    }
    #endregion
    #endregion
}
