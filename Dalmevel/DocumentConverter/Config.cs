using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using Dalmevel.DocumentConverter.DocsQueue;
using Dalmevel.DocumentConverter.Logging;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.DocumentConverter
{
    /// <summary>
    /// This contains configuration settings for the Doc converter
    /// service. The settings are editable by the user.
    /// </summary>
    public class Config
    {
        #region Member variables
        /// <summary>
        /// Always assigned after loading, overriding any value read from the file.
        /// </summary>
        private const string DefaultCostumerProjectId = "YOUR_CUSTOMER_PROJECT_ID";
        private const string PasswordName = "Password.txt";
        /// <summary>
        /// Used as a search pattern, so any file ending in this suffix in the process folder
        /// matches.
        /// </summary>
        private const string TokenExtension = "*.ABBYY.Cloud.ActivationToken";

        /// <summary>
        /// List of queues that should be monitored
        /// </summary>
        public readonly List<DocsQ> docsQueue;

        /// <summary>
        /// The quality of the converted PDF.
        /// </summary>
        public PDFQuality PDFQuality;

        /// <summary>Whether to use Abbyy for capture.</summary>
        public bool EnableAbbyy;

        /// <summary>
        /// Defines how long to wait before Stellent capture operations are timed out.
        /// </summary>
        public int StellentTimeOut;

        /// <summary>
        /// Defines if we should skip PDF conversion for PDF Files.
        /// </summary>
        public bool StellentBypassPDF;

        /// <summary>The logging level when running.</summary>
        public LogLevel LogLevel;

        /// <summary>Whether to log logs to file.</summary>
        public bool LogToFile;

        /// <summary>Whether to log to Windows event logs.</summary>
        public bool LogToEventLog;

        /// <summary>Enable or disable barcode detection</summary>
        public bool EnableBarcodeDetection;

        /// <summary>Additonal laguages to use for OCR.</summary>
        public string AdditionalOCRLanguages;

        #endregion

        #region Properties

        /// <summary>Gets or sets the path of the ABBYY engine to use.</summary>
        [XmlIgnore]
        public string EngineDllPath = Path.Combine(
            Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location),
            @"Bin\FREngine.dll");

        /// <summary>
        /// Gets or sets the customer project id used with cloud ocr
        /// </summary>
        public string CustomerProjectId;

        /// <summary>
        /// Gets or sets the licence file path for cloud ocr
        /// </summary>
        public string LicensePath;

        /// <summary>
        /// Gets or sets the licence password for cloud ocr
        /// </summary>
        public string LicensePassword;

        #endregion
        
        /// <summary>
        /// Initializes a new instance of the Config class.
        /// </summary>
        private Config()
        {
            docsQueue = new List<DocsQ>();
        }

        #region Methods
        /// <summary>
        /// Reads in values from the config file (used on service startup)
        /// </summary>
        /// <param name="configFile">A valid .Config type xml file</param>
        /// <returns>An instance of the Config object</returns>
        public static Config ReadConfigFromFile(string configFile)
        {
            StreamReader reader = null;
            // Created first so that if the constructor succeeds but deserialization throws, the
            // fallback defaults below still have an object to fill.
            Config cfg = new Config();

            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(Config));

                reader = new StreamReader(configFile);

                // If the XML root is not a Config, "as" yields null and the next line throws a
                // NullReferenceException, which is not among the handled types and so is rethrown.
                cfg = xs.Deserialize(reader) as Config;

                // These three are set after deserialization, so values in the config file for them
                // are always replaced.
                cfg.CustomerProjectId = DefaultCostumerProjectId;
                // Both helpers log and return an empty string on failure rather than throwing, so
                // a missing token or password file does not make loading fail.
                cfg.LicensePath = GetTokenFilePath();
                cfg.LicensePassword = GetPassword();
            }
            catch (Exception ex)
            {
                // Only these exception types fall back to defaults; anything else propagates to
                // the caller.
                if (ex is ArgumentException || ex is IOException ||
                    ex is InvalidOperationException || ex is System.Xml.XmlException ||
                    ex is ArgumentException || ex is IOException || ex is InvalidOperationException ||
                    ex is System.Xml.XmlException)
                {
                    string szMessage = "An error occured when loading the configuration. The configuration was set to defaults";
                    ExtLogger.TheLogger.Log(szMessage, LogLevel.Error);

                    // The fallback object keeps whatever fields deserialization did not reach; the
                    // licence path and password are not filled here, so they stay null on this
                    // path.
                    if (cfg != null)
                    {
                        cfg.LogLevel = LogLevel.Error;
                        cfg.LogToEventLog = false;
                        cfg.LogToFile = true;
                        cfg.PDFQuality = PDFQuality.Better;
                        cfg.EnableAbbyy = true;
                        // The timeout unit is whatever the capture code reads it as; only the
                        // number 10 is fixed here.
                        cfg.StellentTimeOut = 10;
                        cfg.StellentBypassPDF = true;
                        cfg.EnableBarcodeDetection = false;
                        cfg.AdditionalOCRLanguages = string.Empty;
                        cfg.CustomerProjectId = DefaultCostumerProjectId;
                    }
                }
                else
                    throw;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }

            // On a handled error this returns the defaulted instance with an empty queue list, so
            // the service starts watching nothing.
            return cfg;
        }

        /// <summary>
        /// Gets the Dirs queue that is related to the specified file path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>The related DocsQ.</returns>
        public DocsQ GetRelatedQueue(string path)
        {
            // A missing or empty queue list yields null rather than throwing.
            if (this.docsQueue == null || this.docsQueue.Count == 0)
                return null;

            if (path == string.Empty || path == null)
                return null;

            foreach (DocsQ dir in docsQueue)
            {
                // Exact, case-sensitive string match; Location has its trailing backslashes
                // stripped on set, so the path passed in must also have none to match.
                if (path == dir.Location)
                    return dir;
            }

            return null;
        }

        /// <summary>
        /// Gets the path of the folder of the current process
        /// </summary>
        /// <returns></returns>
        private static string GetCurrentProcessFolder()
        {
            var result = string.Empty;

            try
            {
                var process = Process.GetCurrentProcess();
                // MainModule can throw when access is denied; the catch turns that into an empty
                // result.
                var filePath = process.MainModule.FileName;
                result = Path.GetDirectoryName(filePath);
            }
            catch (Exception ex)
            {
                // An empty string from here makes the file searches below look in an invalid
                // folder, which they catch in turn.
                Logger.Log(LogLevels.Fatal, $"Could not get the current process file path: {ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// Gets the path of token file
        /// </summary>
        /// <remarks>Cannot put this in Token class because of recursivity</remarks>
        /// <returns></returns>
        private static string GetTokenFilePath()
        {
            var result = string.Empty;

            try
            {
                // Takes the first match only; with no match, indexing [0] throws
                // IndexOutOfRangeException, which the catch logs and turns into an empty path.
                result = Directory.GetFiles(GetCurrentProcessFolder(), TokenExtension)[0];
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Fatal, $"Could not get the Token file path: {ex.Message}");
            }

            return result;
        }

        /// <summary>
        /// Gets the password used to use the Token file
        /// </summary>
        /// <remarks>Cannot put this in Token class because of recursivity</remarks>
        /// <returns></returns>
        private static string GetPassword()
        {
            var result = string.Empty;

            try
            {
                // Matches the exact file name, so at most one file is found; when it is missing,
                // [0] throws and the catch returns an empty password.
                var passwordFilePath = Directory.GetFiles(GetCurrentProcessFolder(), PasswordName)[0];

                using (StreamReader sr = new StreamReader(passwordFilePath))
                    result = sr.ReadToEnd();
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Fatal, $"Could not retrieve the password: {ex.Message}");
            }

            return result;
        }
        #endregion
    }
}
