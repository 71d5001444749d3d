/*
 * Routes each document to a conversion engine and returns the path of the resulting PDF, merging
 * an email with its converted attachments. One shared instance, reached through DocumentConverter,
 * reads licence flags from the local machine registry and a config.xml beside the assembly when it
 * is first built. Callers then call Initialize, and InitializeStellent for the text converter,
 * before CreatePdf or GetBarcodes, and call Uninitialize when done. The image converter exists
 * only when its licence flag is set, so each use of it is guarded by that flag. Conversions run an
 * external converter executable with a timeout in milliseconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.Win32;
using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter.Capture;

namespace Dalmevel.DocumentConverter
{
    /// <summary>
    /// This class will dispatch the document to the right engine for conversion.
    /// </summary>
    public class PDFCreator
    {
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE that holds the licence switches read by
        /// IsAbbyyLicenced and IsStellentLicenced.
        /// </summary>
        private const string CaptureRegKey = @"Software\Pribevel\Dalmevel Document Converter";
        /// <summary>
        /// Name of the index file the converter executable writes into the extraction folder,
        /// listing the extracted attachments.
        /// </summary>
        private const string XmlFilename = "attachments.xml";
        /// <summary>
        /// Fixed at construction; when it is false, _imageConverter stays null.
        /// </summary>
        private readonly bool _abbyyLicensed;
        private bool _stellentLicenced;
        /// <summary>
        /// Milliseconds, set by Initialize; it stays 0 until Initialize is called.
        /// </summary>
        private int _stellentTimeOut;
        private readonly ImageConverter _imageConverter;
        private readonly TextConverter _textConverter;

        /// <summary>
        /// Lazily created single instance returned by DocumentConverter.
        /// </summary>
        private static PDFCreator _instance;
        /// <summary>
        /// Private so that only DocumentConverter builds the instance. The licence flags are read
        /// first because the image converter is created only when licensed, and the quality
        /// settings below are forwarded to it.
        /// </summary>
        private PDFCreator()
        {
            Status = Status.Uninitialized;
            _abbyyLicensed = IsAbbyyLicenced();
            _stellentLicenced = IsStellentLicenced();
            if (_abbyyLicensed)
                _imageConverter = new ImageConverter();
            _textConverter = new TextConverter();

            // Read configuration parameters
            string assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Without an assembly directory no config can be located, so construction ends here
            // and neither quality setter is called.
            if (assemblyLocation == null) return;

            string configPath = Path.Combine(assemblyLocation, "config.xml");
            // A missing file is not an error: construction continues with defaults.
            if (configPath.Equals(string.Empty) || !File.Exists(configPath))
            {
                Utilities.Logger.Log(LogLevels.logWARN, "Could not find config.xml. Using default settings.");
            }
            else
            {
                try
                {
                    Utilities.Logger.Log(LogLevels.logINFO, "Reading settings from config.xml");

                    Config config = Config.ReadConfigFromFile(configPath);

                    // Smaller selects the file-size setting and any other value selects the
                    // quality setting; both do nothing when the image engine is unlicensed.
                    if (config.PDFQuality == PDFQuality.Smaller)
                    {
                        SetFileSize();

                    }
                    else
                    {
                        SetQualityPdf();

                    }
                }
                catch (Exception e)
                {
                    // Any failure while reading the config is logged and swallowed, so the
                    // singleton is still created.
                    Utilities.Logger.Log(LogLevels.logWARN, "Failed to read config.xml - using default settings. {0}", e.Message);
                }
            }

        }

        /// <summary>
        /// The initialize
        /// </summary>
        /// <exception cref="DCInitException"></exception>
        public void Initialize(bool enableAbbyyInConfigXml, int stellentTimeOut)
        {
            // Initialize prepares only the image converter; the text converter has its own
            // InitializeStellent step.
            try
            {
                // Converts minutes to milliseconds, e.g. 5 becomes 300000. Inputs above 35791
                // minutes exceed the int range of the product.
                _stellentTimeOut = stellentTimeOut*60*1000; // stellentTimeOut is in minutes
                Status = Status.Busy;
                bool abbyyLicenceExpired = false;
                
                // The config switch only logs here; it is acted on inside the licensed branches
                // below.
                if (!enableAbbyyInConfigXml)
                {
                    Utilities.Logger.Log(LogLevels.logWARN, "Abbyy switched off in config.xml file");
                }
                if (_abbyyLicensed)
                {
                    if (enableAbbyyInConfigXml)
                    {
                        try
                        {
                            // A licence exception here is logged and swallowed, which leaves
                            // abbyyLicenceExpired false, so engine initialization is still
                            // attempted below.
                            abbyyLicenceExpired = _imageConverter.IsAbbyyLicenseExpired();
                            if (abbyyLicenceExpired)
                            {
                                Utilities.Logger.Log(LogLevels.logERR, "Abbyy licence has expired.");
                            }
                        }
                        catch (DCLicenseException lex)
                        {
                            Utilities.Logger.Log(LogLevels.logERR, lex, "Abbyy License error");
                        }
                        
                    }
                    
                }
                // Skipped when the engine is unlicensed, expired or switched off; Status still
                // becomes Initialized, and CreatePdf checks _imageConverter.Status before each use
                // of the image converter.
                if (_abbyyLicensed && !abbyyLicenceExpired)
                {
                    if (enableAbbyyInConfigXml)
                    {
                        try
                        {
                            _imageConverter.Initialize();
                        }
                        catch (DCLicenseException e)
                        {
                            Utilities.Logger.Log(LogLevels.logERR, e, "An unexpected error occurred while reading the Abbyy license");
                            // Marks the creator unusable before rethrowing, so callers see
                            // Uninitialized.
                            Status = Status.Uninitialized;
                            throw;
                        }
                    }
                    
                }
                //if we got to here then we are initialised
                Status = Status.Initialized;
            }
            catch (DCInitException)
            {
                // An init failure from any step leaves the creator Uninitialized rather than Busy.
                Status = Status.Uninitialized;
                throw;
            }
        }


        /// <summary>
        /// Prepares the text converter, which text, email and fallback image conversions need.
        /// TextConverter.Initialize throws DCInitException while the text converter is Busy, and
        /// that also marks this creator Uninitialized.
        /// </summary>
        public void InitializeStellent()
        {
            try
            {
                _textConverter.Initialize();
            }
            catch (DCInitException)
            {
                Status = Status.Uninitialized;
                throw;
            }
        }

        /// <summary>
        /// Releases only the text converter. TextConverter.Uninitialize throws DCInitException when
        /// the converter is Busy, and that marks this creator Uninitialized.
        /// </summary>
        public void UninitializeStellent()
        {
            try
            {
                _textConverter.Uninitialize();

            }
            catch (DCInitException)
            {
                Status = Status.Uninitialized;
                throw;
            }
        }
        /// <summary>
        /// The uninitialize.
        /// </summary>
        /// <exception cref="DCInitException"></exception>
        public void Uninitialize()
        {
            try
            {
                Status = Status.Busy;

                // The licence check also avoids the null _imageConverter of an unlicensed
                // instance.
                if (_abbyyLicensed) _imageConverter.Uninitialize();
                // Calls TextConverter.Uninitialize only when it is Initialized, so a Busy text
                // converter is skipped instead of throwing.
                if (_textConverter.Status==Status.Initialized) _textConverter.Uninitialize();

                // Reached only when both releases succeed.
                Status = Status.Uninitialized;

            }
            catch (DCInitException)
            {
                Status = Status.Uninitialized;
                throw;
            }
        }

        /// <summary>
        /// The is abbyy licenced.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsAbbyyLicenced()
        {
            bool retVal = false;
            int iABBYYLicensed = 0;

            try
            {
                // Reads the AL value; only the integer 1 enables the image engine.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(CaptureRegKey);

                // A missing key or value keeps the default 0, so the method returns false.
                if (key != null)
                {
                    var myVal = key.GetValue("AL");
                    if ( myVal != null )
                        iABBYYLicensed = (int)key.GetValue("AL");
                }

                if (1 == iABBYYLicensed)
                    retVal = true;

            }
            catch (System.Security.SecurityException)
            {
                // Lacking permission to read the registry counts as unlicensed.
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// The is stellent licenced.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public static bool IsStellentLicenced()
        {
            var retVal = false;
            var stellentNotLicensed = 0;

            try
            {
                // Reads the SL value. Here 1 disables the text engine and any other value enables
                // it, the opposite sense of the AL flag.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(CaptureRegKey);

                // A missing key or value keeps 0, so the engine counts as enabled.
                if (key != null)
                {
                    var myVal = key.GetValue("SL");
                    if (myVal != null)
                        stellentNotLicensed = (int)key.GetValue("SL");
                }

                if (1 != stellentNotLicensed)
                {
                    retVal = true;
                }

                

            }
            catch (System.Security.SecurityException)
            {
                // Lacking permission to read the registry leaves the engine enabled.
                retVal = true;
            }
            // Logs only when the registry value explicitly disabled the engine.
            if(!retVal)
                Utilities.Logger.Log(LogLevels.logERR, "Stellent Disabled");
            return retVal;
        }

        /// <summary>
        /// The create pdf.
        /// </summary>
        /// <param name="filename">
        /// The filename.
        /// </param>
        /// <param name="documentMetaData">
        /// The document meta data.
        /// </param>
        /// <returns>
        /// The <see cref="string"/>.
        /// </returns>
        /// <exception cref="DCException"></exception>
        public string CreatePdf(string filename, out ZdCaptureMetaData documentMetaData)
        {
            // CreatePdfFromEmail calls CreatePdf again for each attachment, so Status returns to
            // Initialized after each nested call while the email itself is still being processed.
            Status = Status.Busy;
            // Replaced only when the image converter runs; otherwise the caller receives this
            // empty instance.
            documentMetaData = new ZdCaptureMetaData();
            // Stays empty when no licensed engine applies to the file's type; CreatePdfFromEmail
            // tests for string.Empty to skip such files.
            string convertedFile = string.Empty;

            // Get doctype
            DocType docType;
            try
            {
                // FileTypeValidator picks the branch; a DocType with no case below leaves the
                // result empty.
                docType = FileTypeValidator.GetDocType(filename);

                switch (docType)
                {
                    case DocType.Zetafax: // Zetafax
                        if (_stellentLicenced)
                        {
                            // Fax files go through the text converter first. The resulting PDF is
                            // then passed to the image converter when it is ready, and that second
                            // output replaces the first as the result.
                            convertedFile = _textConverter.ConvertDocument(filename, _stellentTimeOut);
                            if (_abbyyLicensed && _imageConverter.Status == Status.Initialized)
                            {
                                convertedFile = _imageConverter.ConvertDocument(convertedFile, out documentMetaData);
                            }
                        }
                        break;
                    case DocType.Email: // Email
                        if (_stellentLicenced)
                        {
                            // Email needs the text engine both to extract attachments and to
                            // convert the parent message; each attachment is dispatched back
                            // through this method.
                            convertedFile = CreatePdfFromEmail(filename);
                        }
                        break;
                    case DocType.Image: // Image
                        // Images prefer the image converter. The text converter is the fallback
                        // unless FileTypeValidator excludes the file, in which case the result
                        // stays empty.
                        if (_abbyyLicensed && _imageConverter.Status == Status.Initialized)
                        {
                            convertedFile = _imageConverter.ConvertDocument(filename, out documentMetaData);
                        }
                        else if (_stellentLicenced && !FileTypeValidator.IsStellentExcludedFile(filename))
                        {
                            convertedFile = _textConverter.ConvertDocument(filename, _stellentTimeOut);
                        }
                        break;
                    case DocType.Text: // Text
                        if (_stellentLicenced)
                        {
                            convertedFile = _textConverter.ConvertDocument(filename, _stellentTimeOut);
                        }
                        break;
                    case DocType.Unidentified: // Unidentified
                        if (_stellentLicenced)
                        {
                            convertedFile = _textConverter.ConvertDocument(filename, _stellentTimeOut);
                        }
                        break;
                }
                Status = Status.Initialized;
                return convertedFile;
            }
            catch (DCException)
            {
                // Restores the ready state so the next document can be processed, then lets the
                // caller handle the failure.
                Status = Status.Initialized;
                throw;
            }
        }

        /// <summary>
        /// Extracts an email's attachments with the external converter, converts the message and
        /// each attachment, and merges them into one PDF. CleanUp removes the temporary files when
        /// the parent conversion fails and after the merge.
        /// </summary>
        private string CreatePdfFromEmail(string filename)
        {
            Utilities.Logger.Log(LogLevels.logINFO, "PDFCreator.CreatePPFFromEmail called for file: {0}", filename);

            string logMessage;
            // A fresh GUID-named folder under the temp directory receives the extracted
            // attachments and attachments.xml.
            string extractedAttachmentsPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var dirInfoForAttachmentsFolder = new DirectoryInfo(extractedAttachmentsPath);
            var stellentProcess = new Process();
            var psi = new ProcessStartInfo
                {
                    CreateNoWindow = true,
                    Arguments = string.Format("/e \"{0}\" \"{1}\"", filename, extractedAttachmentsPath),
                };
            string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            if (filePath != null)
            {
                string fileName = Path.Combine(filePath, "StellentConverter.exe");
                psi.FileName = fileName;
            }
            stellentProcess.StartInfo = psi;

            bool timedOut = false;
            try
            {
                stellentProcess.Start();
                // The timeout is the millisecond value set by Initialize; when it expires the
                // process is killed and the conversion fails.
                if (!stellentProcess.WaitForExit(_stellentTimeOut))//if convert hasn't exited within the timeout
                {
                    timedOut = true;
                    stellentProcess.Kill();
                    throw new DCConversionException(string.Format("Conversion of {0} failed. Stellent Converter timed out.", filename));
                }
                // The converter reports success with exit code 1; any other code deletes the
                // partial extraction folder before failing.
                if (stellentProcess.ExitCode != 1)
                {
                    if (dirInfoForAttachmentsFolder.Exists)
                        dirInfoForAttachmentsFolder.Delete(true);

                    throw new DCConversionException(string.Format("Conversion of {0} failed. StellentConverter Exit Code: {1}", filename, stellentProcess.ExitCode));
                }
            }
            finally
            {
                // After a kill, waits up to a further 10 seconds for the process to end. A process
                // that still runs raises a conversion error asking for a service restart, and that
                // error replaces the timeout exception.
                if (timedOut)
                {
                    try
                    {
                        if (!stellentProcess.HasExited && !stellentProcess.WaitForExit(10000)) // created an arbitrary waittime of 10 seconds to wait for Convert to exit properly
                        {
                            Utilities.Logger.Log(LogLevels.logERR, "StellentConverter process has not exited properly, please restart the Dalmevel Document Converter Service.");
                            throw new DCConversionException("StellentConverter process has not exited properly, please restart the Dalmevel Document Converter Service.");
                        }
                    }
                    catch (InvalidOperationException)
                    {
                        // An InvalidOperationException from HasExited or WaitForExit is logged as
                        // an already-exited process and not rethrown.
                        Utilities.Logger.Log(LogLevels.logINFO, "The StellentConverter process has already exited.");
                    }
                }
            }


            //Use the xml to get attached files and pass them to PDF Creator to convert     

            //load the attachments file name
            var readerAttachmentFile = new XmlTextReader(Path.Combine(extractedAttachmentsPath, XmlFilename));
            // A null resolver stops the reader from fetching any external DTD or entity that the
            // file refers to.
            readerAttachmentFile.XmlResolver = null;

            //load the xml in the xml file into a dictionary object
            var attachments = new SerializableDictionary<string, string>();
            // Adds one entry per extracted attachment: the key is the attachment's full path, and
            // the value is carried through to the merge together with its converted PDF.
            attachments.ReadXml(readerAttachmentFile);
            readerAttachmentFile.Close();

            // The log message lists each extracted path, separated by spaces.
            if (attachments.Count > 0)
            {
                // The method's real result comes from the merge.
                logMessage = string.Format("Successfully extracted the following attachments from {0} : ", filename);
                foreach (string attachment in attachments.Keys)
                {
                    logMessage += attachment + " ";
                }
                Utilities.Logger.Log(LogLevels.logINFO, logMessage);
            }
            //End of getting attachment files

            //Convert the parent email
            string convertedParentFile = string.Empty;
            try
            {
                // The parent message is converted by the text converter; attachments are converted
                // only if this succeeds.
                convertedParentFile = _textConverter.ConvertDocument(filename, _stellentTimeOut);
            }
            catch (DCException)
            {
                //Most of the time this exception will be a convert exception (i.e. we couldn't convert to PDF at all)
                //The caller should issue a decline so the file should be deleted
                //Delete temporary text file created by Stellent's convert
                CleanUp(dirInfoForAttachmentsFolder, null, convertedParentFile);
                // The CleanUp call just above removes only the extraction folder, because
                // convertedParentFile is still empty when the conversion throws.
                throw;
            }
            //End of converting the parent email

            //Convert all attachments
            var convertedFiles = new Dictionary<string, string>();
            if (attachments.Count > 0)
            {
                foreach (string fullPath in attachments.Keys)
                {
                    try
                    {
                        ZdCaptureMetaData dummyMetaData;
                        // Each attachment goes back through CreatePdf, so its type picks the
                        // engine and a nested email recurses into this method.
                        string result = CreatePdf(fullPath, out dummyMetaData);
                        // An empty result means no engine handled the attachment, so it is left
                        // out of the merge.
                        if (result != string.Empty)
                        {
                            // Keyed by the converted PDF path, which CleanUp later deletes, and
                            // paired with the attachment's value from attachments.xml.
                            convertedFiles.Add(result, attachments[fullPath]);
                        }
                    }
                    catch (DCLicenseLimitException)
                    {
                        // A licence-limit failure stops the whole email instead of skipping the
                        // attachment.
                        throw; //rethrow license exceptions which should halt the conversion process
                    }
                    catch (DCException e)
                    {
                        //Log and carry on with the next attachment
                        logMessage = string.Format("Failed to convert the following attachment to PDF : {0}", fullPath);
                        Utilities.Logger.Log(LogLevels.logERR, e, logMessage);
                        //Do not throw as conversion of the attachments is not mission critical
                    }
                }
            }
            //End of converting all the attachments
            try
            {
                var pdfManipulator = new PDFManipulator.PDFManipulator();
                //Combine the two files
                string combinedPdfPath = pdfManipulator.CombinePDFs(convertedParentFile, convertedFiles, true, "1.4"); 
                // CombinePDFs receives the parent PDF and the map of converted attachments; an
                // empty returned path counts as a failed conversion.
                if (combinedPdfPath == string.Empty)
                {
                    throw new DCConversionException();
                }

                return combinedPdfPath;
            }
            finally
            {
                // The finally deletes the parent PDF and each converted attachment, so the
                // combined file it returns must be a file other than convertedParentFile.
                CleanUp(dirInfoForAttachmentsFolder, convertedFiles, convertedParentFile);
            }
        }

        /// <summary>
        /// Removes the extraction folder, each converted attachment PDF and the parent PDF, each
        /// step in its own try so one failed delete does not stop the rest. convertedAttachments
        /// may be null, and an empty parentFile is skipped because File.Exists returns false for
        /// it.
        /// </summary>
        private void CleanUp(DirectoryInfo dirInfoForAttachmentsFolder, Dictionary<string, string> convertedAttachments, string parentFile)
        {
            //This method should not throw exceptions
            try
            {
                //Delete all extracted attachments
                if (dirInfoForAttachmentsFolder.Exists)
                    dirInfoForAttachmentsFolder.Delete(true);
            }
            catch (Exception e)
            {
                // Only IO and security errors are tolerated when deleting the folder; any other
                // exception, including UnauthorizedAccessException, propagates.
                if (e is IOException || e is System.Security.SecurityException)
                {
                    //Not the end of the world, but log it as this might suggest some problems which we should be aware of (i.e. resource usage)
                    Utilities.Logger.Log(LogLevels.logWARN, e,
                        string.Format("PDFCreator - CleanUp: Failed to delete attachments folder {0}",
                            dirInfoForAttachmentsFolder.FullName));
                }
                else
                {
                    throw;
                }
            }
          

            if ((convertedAttachments != null) && (convertedAttachments.Count > 0))
            {
                //Delete all converted pdf output
                foreach (string attachment in convertedAttachments.Keys)
                {
                    try
                    {
                        if (File.Exists(attachment))
                        {
                            File.Delete(attachment);
                        }
                    }
                    catch (Exception e)
                    {

                        // File deletions tolerate IO, argument, unsupported-path and access errors
                        // and log them as warnings.
                        if (e is IOException || e is ArgumentException || e is NotSupportedException ||
                            e is UnauthorizedAccessException)
                        {
                            //Not the end of the world, but log it as this might suggest some problems which we should be aware of (i.e. resource usage)
                            Utilities.Logger.Log(LogLevels.logWARN, e,
                                string.Format("PDFCreator - CleanUp: Failed to delete output file {0}", attachment));
                        }
                        else
                        {
                            throw;
                        }

                    }
                }
            }
            //Delete the converted output of the base file itself
            try
            {
                if (File.Exists(parentFile))
                {
                    File.Delete(parentFile);
                }
            }
            catch (Exception e)
            {
                if (e is IOException || e is ArgumentException || e is NotSupportedException ||
                    e is UnauthorizedAccessException)
                {
                    //Not the end of the world, but log it as this might suggest some problems which we should be aware of (i.e. resource usage)
                    Utilities.Logger.Log(LogLevels.logWARN, e,
                        string.Format("PDFCreator - CleanUp: Failed to delete output file {0}", parentFile));
                }
                else
                {
                    throw;
                }
            }
        }


        /// <summary>
        /// Returns the barcodes found on the pages of the document.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        /// <param name="documentMetaData">
        /// The document meta data.
        /// </param>
        /// <returns>
        /// The list of barcodes.
        /// </returns>
        /// <exception cref="DCBarcodeExtractionException"></exception>
        /// <exception cref="DCLicenseException"></exception>
        public List<ZdCaptureBarcode> GetBarcodes(string fileName, out ZdCaptureMetaData documentMetaData)
        {
            // Barcode detection needs the image converter. An unlicensed instance fails with
            // DCLicenseException, and a Busy or Uninitialized converter fails with
            // DCBarcodeExtractionException.
            string message;
            try
            {
                if (!_abbyyLicensed)
                {
                    message = "PDFCreator.GetBarcodes: Could not get the page splits. Reason: Abbyy not licenced";
                    Utilities.Logger.Log(LogLevels.logERR, message);
                    throw new DCLicenseException(message);
                }

                //run abbyy get barcodes
                if (_imageConverter.Status == Status.Initialized)
                {
                    // Delegates to the image converter, which also supplies documentMetaData.
                    return _imageConverter.GetBarcodes( fileName, out documentMetaData );
                }

                message = "PDFCreator.GetBarcodes: Could not get the page splits. Reason: ImageConverter busy or not initialized";
                Utilities.Logger.Log(LogLevels.logERR, message);
                throw new DCBarcodeExtractionException(message);
            }
            catch (Exception )
            {
                // Every exception, including the two thrown above, is logged once more and
                // rethrown unchanged.
                message = "PDFCreator.GetBarcodes: Could not get the page splits. Reason: ImageConverter busy or not initialized";
                Utilities.Logger.Log(LogLevels.logERR, message);
                throw;
            }
        }

        /// <summary>
        /// Keeps the barcodes whose Value starts with prefix, compared ordinally and so
        /// case-sensitively. With prefix AB, the values ABC1, A and xAB give only ABC1: A is
        /// shorter than the prefix and xAB does not start with it.
        /// </summary>
        public List<ZdCaptureBarcode> FilterBarcodesWithPrefix(List<ZdCaptureBarcode> barcodes, string prefix)
        {
            var filteredBarcodes = new List<ZdCaptureBarcode>();
            string message;

            // A null prefix is an error, unlike an empty one.
            if (prefix == null)
            {
                message = "PDFCreator.FilterBarcodesWithPrefix: No prefix found to use when filtering";
                Utilities.Logger.Log(LogLevels.logERR, message);
                throw new DCBarcodeFilteringException(message);
            }
            // Returns a new empty list, never null.
            if (barcodes == null || barcodes.Count == 0)
            {
                //Can't filter empty list  return an empty list as no barcodes can have the prefix
                message = "PDFCreator.FilterBarcodesWithPrefix: No barcodes found to filter";
                Utilities.Logger.Log(LogLevels.logINFO, message);
                return filteredBarcodes;
            }
            //if there is no prefix then there is no filtering required
            if (prefix.Length==0)
                return barcodes;

            // An empty prefix has already returned the input list itself, so that caller gets the
            // same instance, not a copy.
            try
            {
                foreach (ZdCaptureBarcode barcode in barcodes)
                {
                    message = string.Format(
                        "PDFCreator.FilterBarcodesWithPrefix: Checking prefix against {0}",
                        barcode.Value);
                    Utilities.Logger.Log(LogLevels.logINFO, message);
                    // The length check keeps Substring within the value, so values shorter than
                    // the prefix are skipped.
                    if ((prefix.Length > 0) && (barcode.Value.Length >= prefix.Length) && (string.Compare(barcode.Value.Substring(0, prefix.Length), prefix, StringComparison.Ordinal) == 0))
                    {
                        message = string.Format("PDFCreator.FilterBarcodesWithPrefix: {0} is a valid filtered value",
                                                barcode.Value);
                        Utilities.Logger.Log(LogLevels.logINFO, message);
                        filteredBarcodes.Add(barcode);
                    }
                }
            }
            catch (ArgumentOutOfRangeException e)
            {
                // Wraps the range error in the filtering exception type that callers receive from
                // the other checks.
                message = string.Format("PDFCreator.FilterBarcodesWithPrefix: Error occured when filtering. Exception: {0}", e.Message);
                Utilities.Logger.Log(LogLevels.logERR, message);
                throw new DCBarcodeFilteringException(message);
            }
            return filteredBarcodes;

        }
        /// <summary>
        /// The set quality pdf.
        /// </summary>
        private void SetQualityPdf()
        {
            // Quality settings reach only the image converter; without a licence there is nothing
            // to configure.
            if (_abbyyLicensed) _imageConverter.SetQualityPDF();
        }

        /// <summary>
        /// The set file size.
        /// </summary>
        private void SetFileSize()
        {
            if (_abbyyLicensed)
                _imageConverter.SetFilesize();
        }

        /// <summary>
        /// Gets document converter.
        /// </summary>
        public static PDFCreator DocumentConverter
        {
            // Double-checked: the lock is taken only while the instance is missing, and the second
            // test inside it stops two threads that both saw null from building two instances.
            get
            {
                if (_instance == null)
                {
                    lock (typeof (PDFCreator))
                    {
                        if (_instance == null) _instance = new PDFCreator();
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Gets the status.
        /// </summary>
        public Status Status { get; private set; }
    }
}
