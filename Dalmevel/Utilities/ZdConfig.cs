using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Dalmevel.Utilities;
using System.Runtime.InteropServices;


namespace Dalmevel.Utilities
{
    /// <summary>
    /// Stored and retrieves configuration options that are used in regular archiver mode.
    /// </summary>
    [ComVisible( false )]
    public class ZdConfig
    {
        private ArrayList upgrades = new ArrayList(); // upgrades are licence strings
        private ArrayList users = new ArrayList(); // each entry is a string containing the user's name 
        private Hashtable folders = new Hashtable(); // key is the folder's name, value is the folder's path
        private string starter = string.Empty;
        private string archiveFolder = string.Empty;
        private bool archiveOption = false;
        private bool singleFolder = false;
        private bool saveDataAsCsv = false;

        private string registrationCode = string.Empty;
        /// <summary>
        /// Defaults to construction time. SetSettingsXml replaces it when a stored value is
        /// present.
        /// </summary>
        private long registrationStartDate = DateTime.Now.Ticks; // Stores the date from which the client started its registration
        private string title = string.Empty;
        private string firstName = string.Empty;
        private string lastName = string.Empty;
        private string jobTitle = string.Empty;
        private string phone = string.Empty;
        private string fax = string.Empty;
        private string email = string.Empty;
        private string companyName = string.Empty;
        private string address1 = string.Empty;
        private string address2 = string.Empty;
        private string city = string.Empty;
        private string provinceState = string.Empty;
        private string postcodeZip = string.Empty;
        private string country = string.Empty;
        private string employees = string.Empty;
        private string industrySector = string.Empty;

        /// <summary>
        /// Set by every setter that changes a value. Cleared only by whoever saves the settings.
        /// </summary>
        protected bool isDirty; // true means that we need to save changes

        #region Constructors
        /// <summary>
        /// Constructs an instance of a Dalmevel config.
        /// </summary>
        /// <remarks>Default constructor, not much going on here.</remarks>
        public ZdConfig()
        {
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Returns a configured LicenceEditor instance. Used to access licence details and upgrades.
        /// </summary>
        public LicenceEditor GetLicence()
        {
            return new LicenceEditor( starter, upgrades );
        }


        #region Properties
        /// <summary>
        /// Get or set the IsDirty property. If set to True, configuration has been changed. If False, no
        /// change has been made since the last time it was saved to file.
        /// </summary>
        public bool IsDirty
        {
            set
            {
                isDirty = value;
            }

            get
            {
                return isDirty;
            }
        }

        /// <summary>
        /// The new value must not be null: calling Equals on it would throw. The flag is set only
        /// when the value really changes.
        /// </summary>
        private void SetDirty( ref string dest, ref string source )
        {
            if( !source.Equals( dest ) )
            {
                dest = source;
                IsDirty = true;
            }
        }

        /// <summary>
        /// Title attribute of the user being registered
        /// </summary>
        public string Title
        {
            set { SetDirty( ref title, ref value ); }
            get { return title; }
        }

        /// <summary>
        /// First Name attribute of the user being registered
        /// </summary>
        public string FirstName
        {
            set { SetDirty( ref firstName, ref value ); }
            get { return firstName; }
        }

        /// <summary>
        /// Last Name attribute of the user being registered
        /// </summary>
        public string LastName
        {
            set { SetDirty( ref lastName, ref value ); }
            get { return lastName; }
        }

        /// <summary>
        /// JobTitle attribute of the user being registered
        /// </summary>
        public string JobTitle
        {
            set { SetDirty( ref jobTitle, ref value ); }
            get { return jobTitle; }
        }

        /// <summary>
        /// Phone attribute of the user being registered
        /// </summary>
        public string Phone
        {
            set { SetDirty( ref phone, ref value ); }
            get { return phone; }
        }

        /// <summary>
        /// Fax attribute of the user being registered
        /// </summary>
        public string Fax
        {
            set { SetDirty( ref fax, ref value ); }
            get { return fax; }
        }

        /// <summary>
        /// Email attribute of the user being registered
        /// </summary>
        public string Email
        {
            set { SetDirty( ref email, ref value ); }
            get { return email; }
        }

        /// <summary>
        /// Company Name attribute of the user being registered
        /// </summary>
        public string CompanyName
        {
            set
            {
                // Uses != so null is accepted here, unlike the setters that go through SetDirty.
                if( companyName != value )
                {
                    companyName = value;
                    this.IsDirty = true;

                    // Trigger the registration period restart if we were already registered
                    if( this.IsRegistered() )
                    {
                        registrationStartDate = DateTime.Now.Ticks;
                    }
                }
            }
            get { return companyName; }
        }

        /// <summary>
        /// Address1 attribute of the user being registered
        /// </summary>
        public string AddressLine1
        {
            set { SetDirty( ref address1, ref value ); }
            get { return address1; }
        }

        /// <summary>
        /// Address2 attribute of the user being registered
        /// </summary>
        public string AddressLine2
        {
            set { SetDirty( ref address2, ref value ); }
            get { return address2; }
        }

        /// <summary>
        /// City attribute of the user being registered
        /// </summary>
        public string City
        {
            set { SetDirty( ref city, ref value ); }
            get { return city; }
        }

        /// <summary>
        /// ProvinceState attribute of the user being registered
        /// </summary>
        public string ProvinceState
        {
            set { SetDirty( ref provinceState, ref value ); }
            get { return provinceState; }
        }

        /// <summary>
        /// PostcodeZip attribute of the user being registered
        /// </summary>
        public string PostcodeZip
        {
            set { SetDirty( ref postcodeZip, ref value ); }
            get { return postcodeZip; }
        }

        /// <summary>
        /// Country attribute of the user being registered
        /// </summary>
        public string Country
        {
            set { SetDirty( ref country, ref value ); }
            get { return country; }
        }

        /// <summary>
        /// Employees attribute of the user being registered
        /// </summary>
        public string Employees
        {
            set { SetDirty( ref employees, ref value ); }
            get { return employees; }
        }

        /// <summary>
        /// IndustrySector attribute of the user being registered
        /// </summary>
        public string IndustrySector
        {
            set { SetDirty( ref industrySector, ref value ); }
            get { return industrySector; }
        }

        /// <summary>
        /// Get or set registration code. This code is generated by us (not users) based on the user's
        /// licence and company name. Must match the output of LicenceEditor.GenerateRegCode.
        /// </summary>
        public string RegistrationCode
        {
            set { SetDirty( ref registrationCode, ref value ); }
            get { return registrationCode; }
        }

        /// <summary>
        /// Returns true if user has been registered. Checks if registration code is correct, given
        /// licence and company name.
        /// </summary>
        public bool IsRegistered()
        {
            // The code counts as valid if it matches either GenerateRegCode2 or GenerateRegCode
            // for the current company name.
            bool result = false;
            try
            {
                LicenceEditor lic = new LicenceEditor( starter, upgrades );
                result = (lic.GenerateRegCode2( companyName ) == registrationCode);

                if( !result )
                {
                    result = (lic.GenerateRegCode( companyName ) == registrationCode);
                }
            }
            catch( Exception ex )
            {
                result = false; // not registered - ex means code is invalid 
                // These exceptions mean "not registered"; any other exception propagates.
                if( ex is System.ApplicationException || ex is NullReferenceException || ex is ArgumentException || ex is DivideByZeroException )
                {
                    //Ignore the above listed errors.
                }
                else
                {
                    throw;
                }
            }
            return result;
        }

        protected void UpdateRegistrationStartDate()
        {
            if( IsRegistered() )
            {
                registrationStartDate = DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// Days left in a 30-day window from registrationStartDate. Example: started 12 days ago
        /// gives 18. From day 31 on the result is 0, and a start date in the future also gives 0.
        /// </summary>
        public long RegistrationDaysRemaining()
        {
            // This method only applies to non-trial users.
            if( this.IsEval() || this.IsTrial() ) return 0;

            // TimeSpan.Days truncates, so 12.9 days counts as 12.
            TimeSpan ts = DateTime.Now.Subtract( new DateTime( registrationStartDate ) );

            if( ts.Days < 0 ) return 0;
            if( ts.Days > 30 ) return 0;

            return (30 - ts.Days);
        }

        public bool IsEval()
        {
            bool isEval = false;
            // Depends only on the starter licence prefix; upgrades are not consulted.
            if( ((starter != null) && (starter.StartsWith( "0000" ))) )
            {
                isEval = true;
            }
            return isEval;
        }

        public bool IsTrial()
        {
            bool isTrial = false;
            LicenceEditor lic = this.GetLicence();
            if( lic.HasExpiry() )
            {
                isTrial = true;
            }
            return isTrial;
        }

        /// <summary>
        /// A non-trial licence never expires here, whatever its expiry date.
        /// </summary>
        public bool HasExpired()
        {
            LicenceEditor lic = this.GetLicence();
            if( this.IsTrial() )
            {
                if( lic.ExpiryDate < DateTime.Now )
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return false;
        }
        #endregion


        #region Manipulate Users
        /// <summary>
        /// Adds a user to the list of users who can access Dalmevel. No action if user already accessible.
        /// The name v ariable must conform to the following conventions:
        /// <list>
        /// <item>Machine$Session  Local account (machine and default account)</item>
        /// <item>Machine$Document Local account (machine and Managed Document user)</item>
        /// <item>Domain$Dalmevel  Domain account (any domain account)</item>
        /// <item>Domain\Dalmevel  Domain account (any domain account using SharePoint)</item>
        /// <item>Domain$Document  Domain account (only specifically configured system account)</item>
        /// <item>Domain\Document  Domain account (only specifically configured system account using SharePoint)</item>
        /// </list>
        /// </summary>
        /// <param name="user">The name of the account being added, including the machine or domain account.</param>
        /// <returns>True if account was not already in the list, otherwise false.</returns>
        public bool AddUser( string user )
        {
            // Cleaned before the duplicate check, so different spellings of the same account
            // collapse to one entry.
            user = UserAccounts.GetCleanUserName( user );

            if( users.Contains( user ) ) return false;
            users.Add( user );
            this.IsDirty = true;

            return true;
        }
        /// <summary>
        /// Removes a user from the list of users who can access Dalmevel. No action if user is not accessible.
        /// </summary>
        /// <param name="user">The name of the account being removed, including the machine or domain account.</param>
        /// <returns>True if account was in the list, otherwise false.</returns>
        /// <remarks>
        /// The name v ariable must conform to the following conventions:
        /// <list>
        /// <item>Machine$Session  Local account (machine and default account)</item>
        /// <item>Machine$Document Local account (machine and Managed Document user)</item>
        /// <item>Domain$Dalmevel  Domain account (any domain account)</item>
        /// <item>Domain\Dalmevel  Domain account (any domain account using SharePoint)</item>
        /// <item>Domain$Document  Domain account (only specifically configured system account)</item>
        /// <item>Domain\Document  Domain account (only specifically configured system account using SharePoint)</item>
        /// </list>    
        /// </remarks>
        public bool RemoveUser( string user )
        {
            string user2;

            user2 = UserAccounts.GetCleanUserName( user );

            // Removes both the raw and the cleaned form, so entries stored either way are dropped.
            // Returns true if either was found.
            bool result = RemoveExactUser( user );

            result = (RemoveExactUser( user2 ) ? true : result);

            return result;
        }
        private bool RemoveExactUser( string user )
        {
            if( !users.Contains( user ) ) return false;
            // ArrayList.Remove drops only the first match.
            users.Remove( user );
            this.IsDirty = true;
            return true;
        }
        /// <summary>
        /// Removes all users from the list.
        /// </summary>
        public void ClearUsers()
        {
            if( users.Count > 0 )
            {
                users.Clear();
                this.IsDirty = true;
            }
        }
        /// <summary>
        /// Returns the list of all users, where each entry is a string containing a user design.
        /// </summary>
        public ArrayList GetUsers()
        {
            // Returns the live list. Edits made through it do not set IsDirty.
            return users;
        }
        #endregion

        #region Manipulate Upgrades
        /// <summary>
        /// Get or set the starter licence string.
        /// </summary>
        public string Starter
        {
            set
            {
                if( starter != value )
                {
                    starter = value;
                    this.IsDirty = true;
                    // Registration depends on the licence, so the period restarts if the new
                    // licence still validates the stored code.
                    UpdateRegistrationStartDate();
                }
            }
            get
            {
                return starter;
            }
        }

        /// <summary>
        /// Adds an upgrade to the list of upgrades. No action if the licence has already been added.
        /// </summary>
        /// <param name="licence">Upgrade licence string</param>
        /// <returns>True if licence was not already in the list, otherwise false.</returns>
        /// <remarks>The entire licence string is used as a key.</remarks>
        public bool AddUpgrade( string licence )
        {
            // The whole string must match exactly, case included.
            if( upgrades.Contains( licence ) ) return false;

            upgrades.Add( licence );
            this.IsDirty = true;
            UpdateRegistrationStartDate();

            return true;
        }

        /// <summary>
        /// Removes an upgrade from the licence list.
        /// </summary>
        /// <param name="licence">Upgrade licence string</param>
        /// <returns>True if licence was in the list, otherwise false.</returns>
        public bool RemoveUpgrade( string licence )
        {
            // Only the first matching entry is removed.
            if( !upgrades.Contains( licence ) ) return false;
            upgrades.Remove( licence );
            this.IsDirty = true;
            UpdateRegistrationStartDate();
            return true;
        }

        /// <summary>
        /// Removes all upgrades from the licence list.
        /// </summary>
        public void ClearUpgrades()
        {
            if( upgrades.Count > 0 )
            {
                upgrades.Clear();
                this.IsDirty = true;
                UpdateRegistrationStartDate();
            }
        }
        /// <summary>
        /// Returns the list of upgrade licences currently in use.
        /// </summary>
        /// <returns></returns>
        public ArrayList GetUpgrades()
        {
            // Returns the live list. Edits made through it do not set IsDirty.
            return upgrades;
        }
        #endregion

        #region Manipulate Folders

        /// <summary>
        /// Adds a Folder to the list of Folders. No action if a folder with an identical name has already been added.
        /// Folder names must be unique.
        /// </summary>
        /// <param name="name">Unique name assigned to folder</param>
        /// <param name="path">Path where the folder resides</param>
        /// <returns>True if name was not already in the list and name and path are not empty; otherwise false.</returns>
        public bool AddFolder( string name, string path )
        {
            // Empty names or paths are logged and refused rather than stored.
            if( name == null || name.Length == 0 || path == null || path.Length == 0 )
            {
                Logger.Log( Dalmevel.DataModel.Enums.LogLevels.Warn, "ZdConfig.AddFolder(): name or path of folder are empty." );
                return false;
            }

            // Hashtable keys compare case-sensitively, so "Orders" and "orders" are separate
            // folders.
            if( folders.ContainsKey( name ) ) return false;

            folders.Add( name, path );
            this.IsDirty = true;

            return true;
        }

        /// <summary>
        /// Removes a folder with a particular name from the list of folders. No action if folder name not in
        /// the folder list.
        /// </summary>
        /// <param name="name">Unique name assigned to folder</param>
        /// <returns>True if name was in the list; otherwise false.</returns>
        public bool RemoveFolder( string name )
        {
            if( name == null || name.Length == 0 )
            {
                Logger.Log( Dalmevel.DataModel.Enums.LogLevels.Warn, "ZdConfig.RemoveFolder(): name of folder is empty." );
                return false;
            }

            if( !folders.ContainsKey( name ) ) return false;

            folders.Remove( name );
            // Keeps ArchiveFolder from naming a folder that is no longer in the list.
            if( archiveFolder == name ) archiveFolder = string.Empty;
            this.IsDirty = true;

            return true;
        }

        /// <summary>
        /// Removes all entries from the folder list.
        /// </summary>
        public void ClearFolders()
        {
            if( folders.Count > 0 )
            {
                folders.Clear();
                archiveFolder = string.Empty;
                this.IsDirty = true;
            }
        }

        /// <summary>
        /// Returns the list of all the folder which have been added to Dalmevel. The result is a Hashtable, where
        /// each entry contains a name (key) which identifies the folder and a path belonging to the folder.
        /// </summary>
        public Hashtable GetFolders()
        {
            // Returns the live table. Edits made through it do not set IsDirty.
            return folders;
        }
        #endregion

        #region Miscellaneous
        /// <summary>
        /// Gets or sets the name of the folder where documents will be archived. It must
        /// correspond to one of the folders in the folder list. Archiving can be enabled/disabled in the archive option.
        /// </summary>
        public string ArchiveFolder
        {
            set
            {
                // Membership in the folder list is not checked here.
                if( archiveFolder != value )
                {
                    archiveFolder = value;
                    this.IsDirty = true;
                }
            }
            get
            {
                return archiveFolder;
            }
        }

        /// <summary>
        /// Gets or sets the archive option. If we're using the archiver, this will be set to true. Otherwise it is false.
        /// </summary>
        public bool ArchiveOption
        {
            set
            {
                if( archiveOption != value )
                {
                    archiveOption = value;
                    this.IsDirty = true;
                }
            }
            get
            {
                return archiveOption;
            }
        }

        /// <summary>
        /// Gets or sets the single folder option. If we'rs using a single folder option, this will be set to true. Otherwise it is false.
        /// When a single folder is used the users do not need to select folders when archiving.
        /// </summary>
        public bool SingleFolder
        {
            set
            {
                if( singleFolder != value )
                {
                    singleFolder = value;
                    this.IsDirty = true;
                }
            }
            get
            {
                return singleFolder;
            }
        }

        public bool SaveDataAsCsv
        {
            set
            {
                if( saveDataAsCsv != value )
                {
                    saveDataAsCsv = value;
                    IsDirty = true;
                }
            }
            get
            {
                return saveDataAsCsv;
            }
        }

        /// <summary>
        /// Gets a string containing the XML from which all settings can be recreated.
        /// </summary>
        public string CreateSettingsXml()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                XmlWriterSettings writerSettings = new XmlWriterSettings();

                // The output goes to a string, and the declaration is omitted, so this encoding
                // never appears in the result.
                writerSettings.Encoding = Encoding.UTF8;
                writerSettings.Indent = false;
                writerSettings.CloseOutput = true;
                writerSettings.ConformanceLevel = ConformanceLevel.Auto;
                writerSettings.DoNotEscapeUriAttributes = true;
                writerSettings.NewLineHandling = NewLineHandling.None;
                writerSettings.NewLineOnAttributes = false;
                writerSettings.OmitXmlDeclaration = true;
                writerSettings.CheckCharacters = true;

                using( XmlWriter writer = XmlWriter.Create( sb, writerSettings ) )
                {

                    writer.WriteStartDocument();

                    writer.WriteStartElement( "zdconfig" );

                    // Format marker written for readers of the XML. SetSettingsXml does not read
                    // it.
                    writer.WriteElementString( "revision", "1.0" );

                    writer.WriteStartElement( "licence" );
                    writer.WriteElementString( "starter", starter );
                    writer.WriteStartElement( "upgrades" );
                    foreach( string upgrade in upgrades )
                    {
                        writer.WriteElementString( "upgrade", upgrade );
                    }
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement( "users" );
                    foreach( string user in users )
                    {
                        writer.WriteElementString( "user", user );
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement( "folders" );
                    foreach( string name in folders.Keys )
                    {
                        writer.WriteStartElement( "folder" );
                        writer.WriteElementString( "name", name );
                        writer.WriteElementString( "path", folders[name].ToString() );
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();

                    writer.WriteStartElement( "archive" );
                    // Booleans are written as "True" or "False", the exact text SetSettingsXml
                    // compares against.
                    writer.WriteElementString( "archiveOption", this.archiveOption.ToString() );
                    writer.WriteElementString( "folderName", archiveFolder );
                    writer.WriteElementString( "singleFolder", singleFolder.ToString() );
                    writer.WriteElementString( "saveDataAsCsv", saveDataAsCsv.ToString() );
                    writer.WriteEndElement();

                    writer.WriteStartElement( "registration" );
                    writer.WriteElementString( "registrationCode", registrationCode );
                    // Stored as raw ticks in decimal, read back with Convert.ToInt64.
                    writer.WriteElementString( "registrationStart", Convert.ToString( registrationStartDate ) );
                    writer.WriteElementString( "title", title );
                    writer.WriteElementString( "firstName", firstName );
                    writer.WriteElementString( "lastName", lastName );
                    writer.WriteElementString( "jobTitle", jobTitle );
                    writer.WriteElementString( "phone", phone );
                    writer.WriteElementString( "fax", fax );
                    writer.WriteElementString( "email", email );
                    writer.WriteElementString( "companyName", companyName );
                    writer.WriteElementString( "address1", address1 );
                    writer.WriteElementString( "address2", address2 );
                    writer.WriteElementString( "city", city );
                    writer.WriteElementString( "provinceState", provinceState );
                    writer.WriteElementString( "postcodeZip", postcodeZip );
                    writer.WriteElementString( "country", country );
                    writer.WriteElementString( "employees", employees );
                    writer.WriteElementString( "industrySector", industrySector );
                    writer.WriteEndElement();

                    writer.WriteEndElement();

                    writer.WriteEndDocument();
                    writer.Close();
                }

                return sb.ToString();
            }
            catch( Exception ex )
            {
                if( Logger.IsLoggerSet() )
                {
                    Logger.Log( Dalmevel.DataModel.Enums.LogLevels.Warn, ex, "ZdConfig.CreateSettingsXml(): " );
                }
                // These failures return an empty string instead of throwing, so callers must treat
                // empty as "nothing produced".
                if( ex is System.IO.IOException || ex is ArgumentException || ex is System.Security.SecurityException || ex is System.UnauthorizedAccessException || ex is System.InvalidOperationException || ex is System.NullReferenceException )
                {
                    return string.Empty;
                }
                else
                {
                    throw;
                }
            }

        }
        /// <summary>
        /// Initializes all settings from the specified XML, <see cref="ZdConfig.CreateSettingsXml"/> for details about the
        /// XML format being used.
        /// </summary>
        public void SetSettingsXml( string xml )
        {
            //Empty all the contained objects.
            upgrades.Clear();
            // Only the collections are reset. Scalar fields keep their previous values whenever
            // the XML lacks them.
            users.Clear();
            folders.Clear();

            XmlDocument doc = new XmlDocument();
            // No resolver, so external DTDs and entities referenced in the XML are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml( xml );

            // The zdconfig, licence, starter, upgrades, users and folders nodes are required. A
            // missing one throws here and is not caught.
            XmlNode config = doc.SelectSingleNode( "zdconfig" );

            XmlNode licence = config.SelectSingleNode( "licence" );

            XmlNode starter = licence.SelectSingleNode( "starter" );
            // Assigned to the field directly, so neither IsDirty nor the registration date is
            // touched.
            this.starter = starter.InnerText;

            XmlNodeList uppies = licence.SelectSingleNode( "upgrades" ).SelectNodes( "upgrade" );
            foreach( XmlNode gradie in uppies )
            {
                // Goes through AddUpgrade, so loading sets IsDirty and may reset the registration
                // date using the old code. The stored date read further down overwrites that.
                AddUpgrade( gradie.InnerText );
            }

            XmlNodeList userNodes = config.SelectSingleNode( "users" ).SelectNodes( "user" );
            foreach( XmlNode userNode in userNodes )
            {
                // Added directly: no duplicate check, no IsDirty, and a different cleaning than
                // AddUser uses.
                users.Add( UserAccounts.GetCleanUserNameWithEmail( userNode.InnerText ) );
            }

            XmlNodeList folderNodes = config.SelectSingleNode( "folders" ).SelectNodes( "folder" );
            foreach( XmlNode folderNode in folderNodes )
            {
                // Hashtable.Add throws ArgumentException on a repeated folder name, which ends the
                // whole load.
                folders.Add( folderNode.SelectSingleNode( "name" ).InnerText, folderNode.SelectSingleNode( "path" ).InnerText );
            }
            XmlNode archive;
            try
            {//get the archive part of the xml file
                // Only XmlException and NullReferenceException are caught for this block.
                archive = config.SelectSingleNode( "archive" );
                this.archiveOption = (archive.SelectSingleNode( "archiveOption" ).InnerText == "True");
                this.archiveFolder = archive.SelectSingleNode( "folderName" ).InnerText;
                this.singleFolder = (archive.SelectSingleNode( "singleFolder" ).InnerText == "True");
                this.saveDataAsCsv = (archive.SelectSingleNode( "saveDataAsCsv" ).InnerText == "True");
            }
            catch( Exception ex ) when ( ex is XmlException || ex is NullReferenceException )
            {
                Logger.Log( Dalmevel.DataModel.Enums.LogLevels.Info, ex, "ZdConfig.SetSettingsXml(): Error loading archive data" );
                //running the first time so there is no archive into the dalmevel.xml file.
            }


            XmlNode registration = config.SelectSingleNode( "registration" );

            // Fields are set in order. If one fails, those already read keep their new values and
            // the rest keep their old ones.
            try
            {
                this.registrationCode = registration.SelectSingleNode( "registrationCode" ).InnerText;
                this.title = registration.SelectSingleNode( "title" ).InnerText;
                this.firstName = registration.SelectSingleNode( "firstName" ).InnerText;
                this.lastName = registration.SelectSingleNode( "lastName" ).InnerText;
                this.jobTitle = registration.SelectSingleNode( "jobTitle" ).InnerText;
                this.phone = registration.SelectSingleNode( "phone" ).InnerText;
                this.fax = registration.SelectSingleNode( "fax" ).InnerText;
                this.email = registration.SelectSingleNode( "email" ).InnerText;
                this.companyName = registration.SelectSingleNode( "companyName" ).InnerText;
                this.address1 = registration.SelectSingleNode( "address1" ).InnerText;
                this.address2 = registration.SelectSingleNode( "address2" ).InnerText;
                this.city = registration.SelectSingleNode( "city" ).InnerText;
                this.provinceState = registration.SelectSingleNode( "provinceState" ).InnerText;
                this.postcodeZip = registration.SelectSingleNode( "postcodeZip" ).InnerText;
                this.country = registration.SelectSingleNode( "country" ).InnerText;
                this.employees = registration.SelectSingleNode( "employees" ).InnerText;
                this.industrySector = registration.SelectSingleNode( "industrySector" ).InnerText;
                Logger.Log( Dalmevel.DataModel.Enums.LogLevels.Debug, string.Format( "Loading registration date from {0}", registration.SelectSingleNode( "registrationStart" ).InnerText ) );
                // Read last, so a missing or malformed start value still leaves the other
                // registration fields loaded. The previous start date is kept in that case.
                this.registrationStartDate = Convert.ToInt64( registration.SelectSingleNode( "registrationStart" ).InnerText );
            }
            catch( Exception ex )
            {
                if( Logger.IsLoggerSet() )
                {
                    Logger.Log( Dalmevel.DataModel.Enums.LogLevels.Info, ex, "Error loading registration data" );
                }
                // Missing or malformed registration data is logged and tolerated; other exceptions
                // propagate.
                if( ex is ArgumentException || ex is FormatException || ex is OverflowException || ex is XmlException )
                {
                    //Ignore the above listed errors
                }
                else
                {
                    throw;
                }
            }
        }
        #endregion
        #endregion
    }
}
