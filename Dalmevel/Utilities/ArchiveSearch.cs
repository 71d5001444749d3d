using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Microsoft.Win32;
using System.Web;
using System.Text.RegularExpressions;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// This class is used to encompass ArchiveSearch functionality within Dalmevel. The archive search provides a way to do a simple search for any arbitrary element of an archive which has been stored.
    /// </summary>
    public class ArchiveSearch
    {
        private String allWords = null;
        private String anyWords = null;
        private String exceptWords = null;
        private String documentName = null;
        private String dateFrom = null;
        private String dateTo = null;
        private String createdBy = null;
        private String documentType = null;
        private String folder = null;
        /// <summary>
        /// Holds 12 or 14. Both constructors overwrite it with the archive's reported version. 14
        /// switches the results page path and turns off the search page.
        /// </summary>
        private Int32 sharePointVersion = 12; // 12 = SP2007, 14 = SPDS2010
        /// <summary>
        /// Relative path appended after the site URL and a "/". Only used when the version is 12.
        /// </summary>
        private readonly String searchPageSnippet = @"Pages/DalmevelSearch.aspx";
        /// <summary>
        /// Not assigned at its declaration when the version is 14, because the constructor replaces
        /// it; a readonly field may still be set in a constructor.
        /// </summary>
        private readonly String resultPageSnippet = @"Pages/DalmevelSearchResults.aspx";

        private ArchiveHandler archive;
        private String siteUrl;
        private System.Net.NetworkCredential credential = null;
        private IDictionary<String,String> documentProperties = null;
        /// <summary>
        /// Honoured only when the version is 12; with version 14 the results page is opened
        /// instead.
        /// </summary>
        private Boolean isShowSearchPage = false;
        

        #region Public Properties

        /// <summary>
        /// The 'allWords' element of the search. All of these words must be present in the document we are looking for.
        /// </summary>
        /// 
        /// <example>
        /// To execute a search for documents which contains the word SharePoint and Dalmevel you can use the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        /// //Set the all words.
        /// searcher.AllWords = "SharePoint, Dalmevel';
        /// 
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>
        /// 
        public String AllWords
        {

            get 
            {
                return allWords; 
            }

            set
            { 
                allWords = value; 
            }
        }

        /// <summary>
        /// The 'anyWords' element of the search. Any documents containing one or more of these words will be returned in the search execution.
        /// </summary>
        /// 
        /// <example>
        /// To execute a search for documents which contains the word SharePoint or Dalmevel you can use the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        /// //Set the any words.
        /// searcher.AnyWords = "SharePoint, Dalmevel';
        ///
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>
        ///         
        public String AnyWords
        { 
            get
            { 
                return anyWords; 
            }
        
            set
            {
                anyWords = value; 
            }
        }

        /// <summary>
        /// The exceptWords element of the search. Any documents containing any of these words will not be returned by the search; these words are NOT allowed in search results.
        /// </summary>
        /// 
        /// <example>
        /// To execute a search for documents which do not contain the word SharePoint or Dalmevel you would use the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        ///  //Set the except words.
        /// searcher.ExceptWords = 'SharePoint, Dalmevel';
        ///
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>
        /// 
        public String ExceptWords
        { 
            get
            { 
                return exceptWords; 
            }

            set
            {
                exceptWords = value; 
            }
        }

        /// <summary>
        /// This attribute allows you specify the 'filename' of the document to search against.
        /// </summary>
        /// 
        /// <example>
        /// To execute a search for a document with the name 'InterimOrder.pdf' you need to specify the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        ///  //Set the except words.
        /// searcher.DocumentName = "InterimOrder.pdf";
        ///
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>
        public String DocumentName
        {
            get
            {
                return documentName;
            }

            set
            {
                documentName = value;
            }
        }

        /// <summary>
        /// Filter the results to return documents created on or after this date (yyyymmdd).
        /// </summary>
        /// 
        /// <example>
        /// To return documents created on or after the 15th of October 2009, you would use the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        ///  //Set the date from word.
        /// searcher.DateFrom = "20091015";
        ///
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>
        public String DateFrom
        {
            get
            {
                return dateFrom;
            }

            set
            {
                dateFrom = value;
            }
        }
    
        /// <summary>
        /// Filter the results to return documents created on or before this date (yyyymmdd).
        /// </summary>
        /// 
        /// <example>
        /// To return documents created on or before the 15th of October 2009, you would use the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        ///  //Set the date to word.
        /// searcher.DateTo = "20091015";
        ///
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>
        public String DateTo
        {
            get
            {
                return dateTo;
            }

            set
            {
                dateTo = value;
            }
        }

        /// <summary>
        /// Filter the results to include only documents created by this user. Note that a user is the full account name, as follows:
        /// 
        /// Machine$Document
        /// Machine$Dalmevel
        /// Domain$Document
        /// Domain$Dalmevel
        /// </summary>
        public String CreatedBy
        {
            get
            {
                return createdBy;
            }

            set
            {
                createdBy = value;
            }
        }

        /// <summary>
        /// Filter the results to include only documents of this type.
        /// </summary>
        /// 
        /// <example>
        /// To return documents created which are of type PDF, you would use the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        ///  //Set the document type.
        /// searcher.DocumentType = "PDF";
        ///
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>
        public String DocumentType
        {
            get 
            {
                return documentType;
            }            

            set
            {
                documentType = value;
            }
        }

        /// <summary>
        /// Return result only from the specified folder. To search from the top level, please specify the document library name.
        /// For example, D One. To search only files in a particular top level folder, include the
        /// full path allows to the top level folder (for example, D One/Orders). To search only files in a
        /// particular second level folder, include the full path allows to the second level folder
        /// (for example, D One/Orders/UK). Note that any level of folder can be specified.
        /// </summary>
        /// 
        /// <example>
        /// To return documents created which are in a specific folder, you would use the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        ///  //Set the folder to word.
        /// searcher.Folder = "d one/orders/uk";
        ///
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>
        public String Folder
        {
            get
            {
                return folder;
            }

            set
            {
                folder = value;
            }
        }

        /// <summary>
        /// Each pair is sent as its own query parameter. When custom field search is not available,
        /// the values are folded into AllWords instead. The dictionary is then cleared, so the
        /// caller's entries are gone after Search.
        /// </summary>
        public System.Collections.Generic.IDictionary<String, String> DocumentProperties
        {
            get { return documentProperties; }
            set { documentProperties = value; }
        }

        /// <summary>
        /// Takes priority over ShowResultsPage, but only when the version is 12.
        /// </summary>
        public Boolean ShowSearchPage
        {
            get { return isShowSearchPage; }
            set { isShowSearchPage = value; }
        }

        /// <summary>
        /// Defaults to true. If this and ShowSearchPage are both off, the URL is the site root
        /// followed directly by the query.
        /// </summary>
        public Boolean ShowResultsPage
        {
            get { return isShowResultsPage; }
            set { isShowResultsPage = value; }
        }

        #endregion



        #region Class Instantiation

        //Default constructor, stops users from initiating the class on their own.
        internal ArchiveSearch()
        {
            documentProperties = new Dictionary<string, string>();

            sharePointVersion = archive != null ? archive.GetSharePointVersion() : sharePointVersion;
            if (sharePointVersion == 14)
            {
                resultPageSnippet = @"_layouts/Dalmevel/DalmevelSearchResults.aspx";
            }
        }

        /// <summary>
        /// The archive must not be null: its version is read here to choose the results page path.
        /// </summary>
        internal ArchiveSearch( ArchiveHandler archive, String siteUrl, System.Net.NetworkCredential credential )
        {
            documentProperties = new Dictionary<string, string>();
            this.archive = archive;
            this.siteUrl = siteUrl;
            this.credential = credential;

            sharePointVersion = archive.GetSharePointVersion();
            if (sharePointVersion == 14)
            {
                resultPageSnippet = @"_layouts/Dalmevel/DalmevelSearchResults.aspx";
            }
        }

        #endregion

        /// <summary>
        /// Defaults to true, so a new search opens the results page unless told otherwise.
        /// </summary>
        private Boolean isShowResultsPage = true;
        
        #region Private properties

        /// <summary>
        /// Reads the command registered for http URLs and strips it down to the executable path.
        /// Returns an empty string when the key or value is missing.
        /// </summary>
        private String getDefaultBrowser()
        {
            String cmd = String.Empty;
            RegistryKey key = null;

            try
            {
                // Opened read-only; only the default value is read.
                key = Registry.ClassesRoot.OpenSubKey( @"HTTP\shell\open\command", false );

                // Check if the key exists.
                if(key != null)
                {
                    //Get the value for the key.
                    Object tmpKey = key.GetValue(null);

                    //Check whether the value exists.
                    if(tmpKey != null)
                    { 
                        //The key is in the format of 'program.exe "%1"', so we need to clean it up to get the executable.
                        cmd = tmpKey.ToString().ToLower().Replace( "\"", "" );

                        // Example: '"c:\tools\browser.exe" -- "%1"' becomes 'c:\tools\browser.exe
                        // -- %1', then is cut just after ".exe" to give 'c:\tools\browser.exe'.
                        if( !cmd.EndsWith("exe"))
                        {
                            cmd = cmd.Substring( 0, cmd.LastIndexOf(".exe") +4 );
                        }
                    }
                    else
                    {
                        Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Warn, "Can't determine default browser, registry value doesn't exist");
                    }
                }
            }
            finally
            {
                // Closed in finally so the handle is released even if reading the value throws.
                if(key != null)
                {
                    key.Close();
                }
            }

            return cmd;
        }

       
       

        #endregion
        /// <summary>
        /// This method executes the search.
        /// </summary>
        /// 
        /// <example>
        /// To execute a search for a document with the name 'InterimOrder.pdf' you need to specify the following code:
        /// 
        /// <code>
        /// 
        /// //Setup a new credential object.
        /// NetworkCredential credential = new NetworkCredential( userName, password );
        /// 
        /// //Initialize archive helper object.
        /// ArchiveHandler ah = new ArchiveHandler( archiveName, credential );
        /// 
        /// //Create a new search object
        /// ArchiveSearch searcher = ah.NewArchiveSearch();
        /// 
        ///  //Set the except words.
        /// searcher.DocumentName = "InterimOrder.pdf";
        ///
        /// //Call the search method to execute the search.
        /// searcher.Search();
        /// </code>
        /// 
        /// </example>

        public void Search()
        {
            // Builds a query URL from the criteria and opens it in the default browser. The
            // request itself is made by the browser, not by this class.
            Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Debug, "ArchiveSearch.Search called!");

            Boolean hasArchiveId = false;
            // True only when the sole property is the archive id; the key is compared
            // case-insensitively.
            if (DocumentProperties.Count == 1)
            {
                foreach (String key in DocumentProperties.Keys)
                {
                    if (key.ToLower().Equals("dalmevelarchiveid"))
                        hasArchiveId = true;
                }
            }    

            Boolean CustomFieldSupported = (archive.IsSupported(ArchiveFunctionID.CustomFieldSearch)
                                            == ArchiveIsSupported.Supported);
            // Properties stay as separate parameters when the server supports custom fields, when
            // only an archive id goes straight to results, or when the version is 14.
            if (CustomFieldSupported || (hasArchiveId && !ShowSearchPage) || sharePointVersion == 14)
            {
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Debug, "Custom Field Search Supported!");
            }
            else
            {
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Debug, "Custom Field Search NOT Supported!");

                // Example: AllWords "report" with one property value "a b" gives " report a b". A
                // leading space is added, and each value is appended after a space; encoding
                // happens later, when the query is built.
                StringBuilder allWordsBuilder = new StringBuilder();
                allWordsBuilder.AppendFormat(" {0}", AllWords);

                foreach (String key in DocumentProperties.Keys)
                {
                    allWordsBuilder.AppendFormat(" {0}", DocumentProperties[key]);
                }

                AllWords = allWordsBuilder.ToString();
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Debug, "All Words now is: " + AllWords);

                // Cleared so the folded values are not also appended as parameters further down.
                // This also empties the caller's dictionary.
                DocumentProperties.Clear();
            }

            //Setup the url, and ensure it is being encoded for the call.
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat("{0}/", siteUrl);

            // At most one page path is added. If neither page applies, only "?" follows the site
            // URL.
            if(isShowSearchPage && sharePointVersion == 12)
            {
                builder.Append(searchPageSnippet);
            }
            else if (isShowResultsPage)
            {
                builder.Append(resultPageSnippet);
            }

            builder.Append("?");

            //If we have values in all words search, then we need to separate these into two groups: any phrases attributed by the "'s and the remainder. this is because
            //with 2010, we can't pass in multiple 'all' search params.
            if (AllWords != "" && AllWords != null)
            {
                String localString = AllWords;

                //We use a regular expression to find is a phrase exists within the search, to do this we look for text between the "'s.
                StringBuilder sbPattern = new StringBuilder();
                sbPattern.Append( "\"(?<Value>[^\"]+)\""); // Example: "eats, shoots and leaves" this will give eats, shoots and leaves.
                Regex reSearchPattern = new Regex(sbPattern.ToString(), RegexOptions.IgnoreCase);
                MatchCollection matches = reSearchPattern.Matches( localString );

                String remainingWords = String.Empty;
                String phraseWords = String.Empty;

                remainingWords = AllWords;

                //if we have found some results, then we strip out the phrase and provide the relevant search syntax for the two result sets.
                if( matches != null && matches.Count != 0 )
                {
                    // Only the first quoted phrase is extracted; any later quoted text stays in
                    // "all", quotes included.
                    phraseWords = matches[0].Result( "${Value}" );

                    //From the full search, we now take out the phrase element, as we will query for this separately against the phrase querystring element.                    
                    remainingWords = localString.Replace(String.Format("\"{0}\"", phraseWords), "");
                }

                //Append the remaining words to the query string
                if (remainingWords != "")
                {
                    builder.AppendFormat("all={0}&", HttpUtility.UrlEncode(remainingWords));
                }

                //Append the phrase search to the query string.
                if (phraseWords != "")
                {
                    builder.AppendFormat("phrase={0}&", HttpUtility.UrlEncode(phraseWords));
                }
            }

            // Every criterion below is skipped when null or empty, and each appended pair ends in
            // "&".
            if (AnyWords != "" && AnyWords != null)
            {
                builder.AppendFormat("any={0}&", HttpUtility.UrlEncode(AnyWords));
            }

            if (ExceptWords != "" && ExceptWords != null)
            {
                builder.AppendFormat("none={0}&", HttpUtility.UrlEncode(ExceptWords));
            }

            if (DocumentName != "" && DocumentName != null)
            {
                builder.AppendFormat("doc={0}&", HttpUtility.UrlEncode(DocumentName));
            }

            if (DateFrom != "" && DateFrom != null)
            {
                builder.AppendFormat("from={0}&", HttpUtility.UrlEncode(DateFrom));
            }

            if (DateTo != "" && DateTo != null)
            {
                builder.AppendFormat("to={0}&", HttpUtility.UrlEncode(DateTo));
            }

            if (CreatedBy != "" && CreatedBy != null)
            {
                builder.AppendFormat("by={0}&", HttpUtility.UrlEncode(CreatedBy));
            }

            if (DocumentType != "" && DocumentType != null)
            {
                builder.AppendFormat("ct={0}&", HttpUtility.UrlEncode(DocumentType));
            }

            if (Folder != "" && Folder != null)
            {
                builder.AppendFormat("lib={0}&", HttpUtility.UrlEncode(Folder));
            }

            if (DocumentProperties.Count != 0)
            {
                foreach (String key in DocumentProperties.Keys)
                {
                    // Both key and value are encoded, so spaces and "&" in them do not break the
                    // query.
                    builder.AppendFormat("{0}={1}&", HttpUtility.UrlEncode(key), HttpUtility.UrlEncode(DocumentProperties[key]));
                }
            }

            //Clean off any dangling ? created above by just appending ?, and if they didn't query anything, which would then remove the ? at the end.
            String searchUrl = builder.ToString();

            // Runs before the "&" check. With no parameters the URL ends in "?"; with parameters
            // it ends in "&". So exactly one of these two trims applies.
            if (searchUrl.Substring(searchUrl.Length - 1) == "?")
            {
                searchUrl = searchUrl.Substring(0, searchUrl.Length - 1);
            }

            if( searchUrl.Substring( searchUrl.Length -1 ) == "&" )
            {
                searchUrl = searchUrl.Substring(0, searchUrl.Length - 1);
            }

            //Invoke the Url link to open, to execute the search.
            try
            {
                // The URL is passed as an argument to the browser executable rather than opened
                // through the shell. An empty browser path makes Start throw, and the exception is
                // passed on.
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.FileName = getDefaultBrowser();
                proc.StartInfo.Arguments = searchUrl;

                proc.Start(); 
            }
            catch(System.Exception ex)
            {
                throw ex;
            }
        }
    }
}
