/*
 * Runs a command-line tool that drives a native document engine through P/Invoke in one of two
 * modes: /c exports an input file through the engine's PDF filter, and /e saves the attachments of
 * an email file into a folder and writes an XML map from saved paths to original names. Main sets
 * up logging and config, checks three arguments, initialises the engine, runs the chosen mode,
 * de-initialises, and turns each exception type into a process exit code. The document and export
 * handles and the last return code are static fields shared by both modes rather than passed
 * between methods. The code treats a zero return from an engine call as success, and GetErrorMsg
 * turns non-zero codes into log text.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Xml;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter;
using Dalmevel.Diagnostics;
using Dalmevel.Utilities;

namespace Dalmevel.StellentConverter
{
    class Program
    {
        #region declarations

        /// <summary>
        /// Added to separate the program functionality into two modes : Conversion and Extraction 
        /// of attachments from e-mails.
        /// </summary>
        enum OperationType { None = 1, Convert, Extract };
        
        /// <summary>
        /// Byte size of every buffer used for content records, object names and error strings;
        /// names and messages are cut at the first zero byte, or at this length when the buffer
        /// holds no zero.
        /// </summary>
        const int BUFFER_SIZE = 1024;
        /// <summary>
        /// Name of the map file written into the extraction folder after all attachments are saved.
        /// </summary>
        const string XML_FILENAME = "attachments.xml";

        /// <summary>
        /// Passed unchanged as the flags argument of EXOpenExport.
        /// </summary>
        const uint exportFlags = 0;
        /// <summary>
        /// Set by DAOpenDocument and EXOpenExport and read by the close calls, so each failure
        /// branch closes the same handles that were opened.
        /// </summary>
        static uint hDoc = 0;
        static uint hExport = 0;
        /// <summary>
        /// Holds the most recent engine return code; each check assigns it and then compares it, so
        /// its value after a call is the code reported by GetErrorMsg.
        /// </summary>
        static int rc = 0;

        /// <summary>
        /// Stays null when config.xml cannot be read; GetPDFQuality checks for null and falls back
        /// to the print setting.
        /// </summary>
        static Config config;

        #region External DLL mapping

        /// <summary>
        /// Engine entry points are loaded from DLLs under a Stellent subfolder; if one cannot be
        /// loaded, the first call throws DllNotFoundException, which Main reports with its own
        /// message.
        /// </summary>
        [DllImport(@".\Stellent\sccda.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "DAInit")]
        static extern int DAInit();

        /// <summary>
        /// Writes a text message for the code into the caller's buffer; GetErrorMsg reads it up to
        /// the first zero byte.
        /// </summary>
        [DllImport(@".\Stellent\sccda.dll", EntryPoint = "DAGetErrorString")]
        static extern void DAGetErrorString(int errorNumber, byte[] pBuffer, uint bufSize);

        /// <summary>
        /// Takes the option value as a raw pointer plus its size in bytes; callers pass the address
        /// of a local and its size, such as 4 for an int or 1 for a bool.
        /// </summary>
        [DllImport(@".\Stellent\sccda.dll", EntryPoint = "DASetOption", CharSet = CharSet.Ansi)]
        unsafe static extern int DASetOption(uint hDoc, int optionId, void* value, int valueSize);

        /// <summary>
        /// This overload takes a file path as ANSI bytes; the void* overload below takes the
        /// address of an SCCDAOBJECT when a sub-object is opened.
        /// </summary>
        [DllImport(@".\Stellent\sccda.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "DAOpenDocument")]
        static extern int DAOpenDocument(out uint hDoc, int specType, byte[] spec, uint flags);

        [DllImport(@".\Stellent\sccda.dll", EntryPoint = "DAOpenDocument", CharSet = CharSet.Ansi)]
        unsafe static extern int DAOpenDocument(out uint hDoc, int specType, void* spec, uint flags);

        /// <summary>
        /// The output id chooses the export filter and the spec is the output path as ANSI bytes;
        /// on success the export handle is written to hExport.
        /// </summary>
        [DllImport(@".\Stellent\sccex.dll", CharSet = System.Runtime.InteropServices.CharSet.Ansi, EntryPoint = "EXOpenExport")]
        unsafe static extern int EXOpenExport(uint hDoc, int outputId, int specType, byte[] spec, uint flags, int reserved, void* callbackFunc, int callbackData, out uint hExport);

        [DllImport(@".\Stellent\sccex.dll", EntryPoint = "EXRunExport")]
        static extern int EXRunExport(uint hExport);

        [DllImport(@".\Stellent\sccex.dll", EntryPoint = "EXCloseExport")]
        static extern int EXCloseExport(uint hExport);

        [DllImport(@".\Stellent\sccda.dll", EntryPoint = "DACloseDocument")]
        static extern int DACloseDocument(uint hDoc);

        [DllImport(@".\Stellent\sccda.dll", EntryPoint = "DADeInit")]
        static extern int DADeInit();

        /// <summary>
        /// The engine writes the requested information through pInfo; the name queries get
        /// 1024-byte buffers and the number queries get the address of a uint.
        /// </summary>
        [DllImport(@".\Stellent\sccda.dll", EntryPoint = "DAGetObjectInfo")]
        unsafe static extern int DAGetObjectInfo(uint hDoc, int dwInfoId, void* pInfo);

        /// <summary>
        /// Writes the raw bytes of an opened sub-object to the path given as ANSI bytes.
        /// </summary>
        [DllImport(@".\Stellent\sccda.dll", EntryPoint = "DASaveInputObject", CharSet = CharSet.Ansi)]
        static extern int DASaveInputObject(uint hDoc, int specType, byte[] spec, int flags);

        
        [DllImport(@".\Stellent\sccda.dll", EntryPoint = "DASaveTreeRecord", CharSet = CharSet.Ansi)]
        static extern int DASaveTreeRecord(uint hDoc, int dwRecord, int dwSpecType, byte[] spec, int flags);

        /// <summary>
        /// Nested copy of the content record; inside Program the nested name hides the
        /// namespace-level struct, so the CA imports and the extraction code use this one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
        internal struct SCCCAGETCONTENT
        {
            /// <summary>
            /// Set to the record's marshalled size before the first read.
            /// </summary>
            public uint    dwStructSize;
            public uint    dwFlags;
            /// <summary>
            /// Capacity in bytes of the buffer at pDataBuf.
            /// </summary>
            public uint    dwMaxBufSize;
            /// <summary>
            /// dwType is matched against 3 and 6 by the read loop, and dwSubType chooses the action
            /// in HandleObject.
            /// </summary>
            public uint    dwType;
            public uint    dwSubType;
            /// <summary>
            /// The four data words are copied into SCCDAOBJECT so the engine can open the item this
            /// record describes.
            /// </summary>
            public uint    dwData1;
            public uint    dwData2;
            public uint    dwData3;
            public uint    dwData4;
            public uint    dwDataBufSize;
            /// <summary>
            /// Points at unmanaged memory that ExtractAttachments allocates once, reuses for every
            /// read and frees in its finally block.
            /// </summary>
            unsafe public void* pDataBuf;
        }

        /// <summary>
        /// Filled by HandleObject and passed by address as the spec when DAOpenDocument opens a
        /// sub-object.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, CharSet = CharSet.Ansi)]
        internal struct SCCDAOBJECT
        {
            /// <summary>
            /// Set to the marshalled size after the other fields are filled.
            /// </summary>
            public uint    dwSize;
            public uint    hDoc;
            public uint    dwObjectType;
            public uint    dwData1;
            public uint    dwData2;
            public uint    dwData3;
            public uint    dwData4;
        }

        /// <summary>
        /// The content handle is written through the pointer, so the caller passes the address of a
        /// local.
        /// </summary>
        [DllImport(@".\Stellent\sccca.dll", EntryPoint = "CAOpenContent")]
        unsafe static extern int CAOpenContent(uint hDoc, uint* phContent);

        /// <summary>
        /// CAReadFirst and CAReadNext refill the same record passed by reference; the extraction
        /// loop reads its fields after each call.
        /// </summary>
        [DllImport(@".\Stellent\sccca.dll", EntryPoint = "CAReadFirst")]
        static extern int CAReadFirst(uint hcaContent, ref SCCCAGETCONTENT caContent);

        [DllImport(@".\Stellent\sccca.dll", EntryPoint = "CAReadNext")]
        static extern int CAReadNext(uint hcaContent, ref SCCCAGETCONTENT caContent);

        //Windows API to retrieve the users font folder.
        [DllImport("shell32.dll")]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, UInt32 dwFlags, [Out]StringBuilder pszPath);

        #endregion External DLL mapping

        #endregion declarations

        /// <summary>
        /// Every outcome ends in Environment.Exit, so the caller learns the result from the exit
        /// code; Init runs before the argument checks so that argument errors are logged.
        /// </summary>
        static void Main(string[] args)
        {
            OperationType requestedOperation = OperationType.None;
            string inputFile = string.Empty, outputFile = string.Empty, outputDirectory = string.Empty;

            Init();
            
           string errMess;

            //StellentConverter can operate in two modes /c used for converting the input file to the outputfile.
            ///e used for extracting attachments from an email. 
            if (args.Length == 3)
            {
             
                // Only the four exact forms /c, /C, /e and /E are accepted; for example {"/C",
                // "a.doc", "a.pdf"} selects Convert with input a.doc and output a.pdf.
                if (args[0] == "/c" || args[0] == "/C")
                {
                        requestedOperation = OperationType.Convert;
                       
                        inputFile = args[1];
                        outputFile = args[2];
                }
                else if (args[0] == "/e" || args[0] == "/E")
                {
                        requestedOperation = OperationType.Extract;
                        
                        inputFile = args[1];
                        outputDirectory = args[2];

                        try
                        {
                            // Directory.Delete with the recursive flag also removes files left in
                            // the folder. Any failure here exits with
                            // UnauthorizedDirectoryPermissions.
                            if (Directory.Exists(outputDirectory))
                                Directory.Delete(outputDirectory, true);

                            // Recreating the folder after the delete leaves it empty, so its
                            // contents after the run come only from this extraction.
                            Directory.CreateDirectory(outputDirectory);
                        }
                        catch (Exception)
                        {
                            // Any failure while clearing or creating the folder ends the process
                            // before the engine is initialised.
                            Environment.Exit((int)StellentReturnCodes.UnauthorizedDirectoryPermissions);
                        }
                }
                else
                {
                   errMess = string.Format("Stellent conversion failed. The first parameter must be /c or /e, it was: {0}", args[0]);
                   Logger.Log(LogLevels.Error, errMess);
                   // Environment.Exit ends the process here, so no later code runs with an unset
                   // mode.
                   Environment.Exit((int)StellentReturnCodes.InvalidArguments);
                }
            }
            else
            {
                errMess = string.Format("Stellent conversion failed. Wrong number of parameters: {0}", args.Length);
                Logger.Log(LogLevels.Error, errMess);
                Environment.Exit((int)StellentReturnCodes.InvalidArguments);
            }

            // Failures in initialisation, in either mode or in de-initialisation land in the
            // handlers below; UninitialiseStellent runs only when the chosen mode returns
            // normally.
            try
            {
                InitialiseStellent();

                //The requested mode determines the program flow.
                switch (requestedOperation)
                {
                    case OperationType.Convert:
                        ConvertWithStellent(inputFile, outputFile);
                        break;
                    case OperationType.Extract:                        
                        SaveAttachmentsFromFile(inputFile, outputDirectory);
                        break;
                    default:
                        errMess = string.Format("Stellent conversion failed. Check operation type: {0}", requestedOperation.ToString());
                        Logger.Log(LogLevels.Error, errMess);
                        Environment.Exit((int)StellentReturnCodes.InvalidArguments);
                        break;
                }

                UninitialiseStellent();
            }
            catch (DCInitException)
            {
                // InitialiseStellent and UninitialiseStellent log before throwing, so this handler
                // only sets the exit code.
                Environment.Exit((int)StellentReturnCodes.UninitilisedStellentEngine);
            }
            catch (DCConversionException dce)
            {
                // The exception message already holds the engine code, the failing step and the
                // engine's text from GetErrorMsg.
                errMess = string.Format("Stellent conversion failed. Stellent error: {0}", dce.Message);
                Logger.Log(LogLevels.Error, errMess);
                Environment.Exit((int)StellentReturnCodes.Conversion);
            }
            catch (DCFileNotSupportedException dfns)
            {
                // Raised for input that is not an email file and for attachments whose type is
                // excluded after saving.
                Logger.Log(LogLevels.Error, dfns.Message);
                Environment.Exit((int)StellentReturnCodes.FileNotSupported);
            }
            catch (Exception e)
            {
                string message;

                // Reached by any exception not caught above, including those thrown before a mode
                // runs.
                if (e is DllNotFoundException)
                    message = "One of the files in the \"Stellent\" subfolder is missing and caused Stellent to fail.";
                else if (e is System.Runtime.InteropServices.COMException)
                {
                    // The HRESULT is the only detail of the COM failure written to the log.
                    int hr = Marshal.GetHRForException(e);
                    message = string.Format("The Stellent engine threw an exception. Error code : {0}", hr);
                }
                else
                    message = "An unexpected error occured using the Stellent Engine";

                Logger.Log(LogLevels.Error, e, message);
                Environment.Exit((int)StellentReturnCodes.Uncategorised);
            }

            // Reached only after a successful run.
            Environment.Exit((int)StellentReturnCodes.Success);

        }

        /// <summary>
        /// Performs some setup activies for the converter - such has setting up the logger.
        /// </summary>
        private static void Init()
        {
            // The factory is handed to the logger; it supports only the settings accessor, and its
            // other getters throw NotSupportedException.
            IClassFactory classFactory = new ServerClassFactory();
            ILogger logger = new DefaultLogger("ZdDocumentConverter.log", "Dalmevel Document Converter", classFactory);
            Logger.AddLogger(logger);

            string logMsg = string.Empty;
            // config.xml is looked for beside the executing assembly, not in the working
            // directory.
            string binDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string configFile = Path.Combine(binDir, "config.xml");

            // A missing file only warns; reading is still attempted, and if it throws, config
            // stays null and defaults apply.
            if (configFile == string.Empty || !File.Exists(configFile))
            {
                logMsg = "Could not find config.xml. Using default settings.";
                Logger.Log(LogLevels.Warning, logMsg);
            }

            try
            {
                Program.config = Config.ReadConfigFromFile(configFile);
                Logger.Log(LogLevels.Info, "Logger Initialised");
            }
            catch (Exception e)
            {
                // The exception message is added to the warning, and config keeps its null value.
                Logger.Log(LogLevels.Warning, "Failed to read config.xml - using default settings. {0}", e.Message);
            }
        }

        /// <summary>
        /// Converts the input source file to the specified outputfile. The extension of the outputfile determines the 
        /// format that will be used for the outputfile.
        /// </summary>
        /// <param name="inputFile"></param>
        /// <param name="outputFile"></param>
        private static unsafe void ConvertWithStellent(string inputFile, string outputFile)
        {
            // No progress callback is passed to EXOpenExport.
            void* callBackFunction = null;
            string errMess = string.Empty;
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();

            // The temporary copy keeps only the source extension; for example, report.docx becomes
            // a GUID-named .docx file in the temp folder, and the source file is never opened by
            // the engine.
            string alternateSourceFile = Path.Combine(Path.GetTempPath(), (System.Guid.NewGuid().ToString() + Path.GetExtension(inputFile)));

            try
            {
                // Fails with DCInitException before any file is copied when the fonts folder
                // cannot be found.
                byte[] fntDir = GetFontDir();

                // Pinning the font path keeps its address valid for the DASetOption call inside
                // this block.
                fixed (byte* fntDirPtr = fntDir)
                {
                    //The conversion works on a temporary copy of the source file.
                    File.Copy(inputFile, alternateSourceFile);
                    FileInfo tempFileinf = new FileInfo(alternateSourceFile);

                    // File.Copy carries the read-only attribute over from the source; clearing it
                    // lets the later File.Delete calls remove the copy.
                    if ((tempFileinf.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        string readOnlyMsg = "StellentConverter - ConvertWithStellent: Removing Readonly Attribs from temp file";
                        Logger.Log(LogLevels.Info, readOnlyMsg);
                        tempFileinf.Attributes = tempFileinf.Attributes & ~FileAttributes.ReadOnly;
                    }

                    // Paths are encoded as ASCII, so any non-ASCII character reaches the engine as
                    // '?'.
                    if ((rc = DAOpenDocument(out hDoc, StellentCodes.IOTYPE_ANSIPATH, asciiEncoding.GetBytes(alternateSourceFile), 0)) != 0)
                    {
                        errMess = GetErrorMsg("OpenDocument", rc);
                        throw new DCConversionException(errMess);
                    }

                    // The option size is the byte length of the ASCII font path.
                    if ((rc = DASetOption(hDoc, StellentCodes.SCCOPT_FONTDIRECTORY, fntDirPtr, fntDir.Length)) != 0)
                    {
                        errMess = GetErrorMsg("SetOption", rc);
                        DACloseDocument(hDoc);
                        throw new DCConversionException(errMess);
                    }

                    // A C# bool occupies one byte, which matches the size of 1 passed with its
                    // address.
                    bool usePagesAsSlides = true;
                    //set the PagesAsSlidesOption (SetMSOfficeRestore Preserve Information) to TRUE
                    if ((rc = DASetOption(hDoc, 87542, &usePagesAsSlides, 1)) != 0)
                    {
                        errMess = GetErrorMsg("SetOption", rc);
                        DACloseDocument(hDoc);
                        throw new DCConversionException(errMess);
                    }

                    // Passed by address as a 4-byte int value.
                    int sharedSettingsFlags = 0xF000;
                    //set the SharedSettingsFlags (SetSharedOptionsFlags) to 0000F000 
                    if ((rc = DASetOption(hDoc, 338691, &sharedSettingsFlags, 4)) != 0)
                    {
                        errMess = GetErrorMsg("SetOption", rc);
                        DACloseDocument(hDoc);
                        throw new DCConversionException(errMess);
                    }

                    int pdfQuality = GetPDFQuality();

                    // The output id is always FI_PDF, whatever extension outputFile has.
                    if ((rc = EXOpenExport(hDoc, StellentCodes.FI_PDF, StellentCodes.IOTYPE_ANSIPATH, asciiEncoding.GetBytes(outputFile), exportFlags, 0, callBackFunction, 0, out hExport)) != 0)
                    {
                        errMess = GetErrorMsg("OpenExport", rc);
                        DACloseDocument(hDoc);
                        throw new DCConversionException(errMess);
                    }

                    // A failed run closes the export and then the document, the reverse of the
                    // order they were opened in.
                    if ((rc = EXRunExport(hExport)) != 0)
                    {
                        errMess = GetErrorMsg("RunExport", rc);
                        EXCloseExport(hExport);
                        DACloseDocument(hDoc);
                        throw new DCConversionException(errMess);
                    }

                    // The export must be closed before the document it was opened on.
                    if ((rc = EXCloseExport(hExport)) != 0)
                    {
                        errMess = GetErrorMsg("CloseExport", rc);
                        DACloseDocument(hDoc);
                        throw new DCConversionException(errMess);
                    }

                    if ((rc = DACloseDocument(hDoc)) != 0)
                    {
                        errMess = GetErrorMsg("CloseDocument", rc);
                        throw new DCConversionException(errMess);
                    }

                    //Delete the temporary file we will no longer need it.
                    File.Delete(alternateSourceFile);
                }
            }
            catch(DCConversionException)
            {
                // Any partial output is deleted before the engine error is passed on unchanged.
                if (File.Exists(outputFile))
                    File.Delete(outputFile);

                throw;
            }
            catch (Exception e)
            {
                // Other failures also delete any output, then are logged and wrapped so Main exits
                // with the Conversion code.
                if(File.Exists(outputFile))
                    File.Delete(outputFile);

                if (e is COMException)
                {
                    int hr = Marshal.GetHRForException(e);
                    errMess = String.Format("The Stellent engine threw an exception during the conversion of {0}. Error code : {1}", inputFile, hr.ToString());
                }
                else
                    errMess = string.Format("An unexpected error occured during the conversion of {0}", inputFile);

                Logger.Log(LogLevels.Error, e, errMess);
                throw new DCConversionException(errMess);
            }
            finally
            {
                // Removes the temporary copy on every path; when File.Copy itself failed, no copy
                // exists and nothing is deleted.
                if (File.Exists(alternateSourceFile))
                    File.Delete(alternateSourceFile);
            }
        }

        #region Extraction methods

        /// <summary>
        /// Validates the input, extracts every supported attachment into the folder, then writes
        /// the path-to-name map as XML; XmlTextWriter with a null encoding writes UTF-8.
        /// </summary>
        internal static void SaveAttachmentsFromFile(string filename, string outputDirectory)
        {
            string errMess;

            //This method will only work for *.msg files - since only these can contain embedded attachments.
            if (!FileTypeValidator.IsEmailFile(filename))
            {
                errMess = string.Format(
                    "Cannot extract attachments from files other than *.msg. {0} is either not an email file or didn't exist on disk",
                    filename
               );

                throw new DCFileNotSupportedException(errMess);
            }

            //Build up a dictionary of extract files with their original file names
            SerializableDictionary<string, string> extractedAttachments = ExtractAttachments(filename, outputDirectory);

            // The map file sits in the same folder as the extracted attachments.
            string outputFile = Path.Combine(outputDirectory, XML_FILENAME);

            XmlTextWriter xmlWriter = new XmlTextWriter(outputFile, null);
            extractedAttachments.WriteXml(xmlWriter);
            xmlWriter.Close();
        }

        /// <summary>
        /// Main method responsible for the mechanics of extracting files embedded in documents.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="outputDirectory">Directory within which attachment files will be stored.</param>
        /// <returns>Mapping of the extracted file names to the original file names.</returns>
        private static unsafe SerializableDictionary<string, string> ExtractAttachments(string filename, string outputDirectory)
        {
            string errMess = string.Empty;
            string attachmentFile = string.Empty;
            string originalName = string.Empty;

            // Keys are saved paths and values are cleaned original names; Dictionary.Add throws on
            // a repeated key, and SaveAttachmentFile picks a GUID name whenever its chosen path
            // already exists, so each saved path is a new key.
            SerializableDictionary<string, string> filesMap = new SerializableDictionary<string, string>();

            ASCIIEncoding asciiEncoding = new ASCIIEncoding();

            uint hContent = 0;

            try
            {
                // Opens the email itself; the handle goes to the static hDoc and is closed in the
                // inner finally.
                if ((rc = DAOpenDocument(out hDoc, StellentCodes.IOTYPE_ANSIPATH, asciiEncoding.GetBytes(filename), 0)) != 0)
                {
                    errMess = GetErrorMsg("DAOpenDocument", rc);
                    throw new DCConversionException(errMess);
                }

                // From here on, the inner finally closes the document whether extraction succeeds
                // or throws.
                try
                {
                    // Passed by address as a 4-byte int option value.
                    int intDAOPT_IGNORE_EMBEDDED_OLE = 32;

                    //This prevents Stellent Engine from trying to process embedded OLE objects and treats them as binary data streams.
                    if ((rc = DASetOption(hDoc, 338785, &intDAOPT_IGNORE_EMBEDDED_OLE, 4)) != 0)
                    {
                        errMess = GetErrorMsg("DASetOption", rc);
                        throw new DCConversionException(errMess);
                    }


                    // The engine writes the content handle through the address of the local
                    // hContent.
                    if ((rc = CAOpenContent(hDoc, &hContent)) != 0)
                    {
                        errMess = GetErrorMsg("CAOpenContent", rc);
                        throw new DCConversionException(errMess);
                    }

                    // The record's marshalled size is ten uints plus one pointer with 4-byte
                    // packing, for example 48 bytes in a 64-bit process and 44 in a 32-bit one.
                    SCCCAGETCONTENT caContent = new SCCCAGETCONTENT();
                    caContent.dwFlags = 0;
                    caContent.dwMaxBufSize = BUFFER_SIZE;
                    // One 1024-byte unmanaged buffer is shared by every read and freed in the
                    // finally below.
                    IntPtr caContentBufferPtr = Marshal.AllocHGlobal(BUFFER_SIZE);

                    caContent.pDataBuf = (void*)caContentBufferPtr;
                    caContent.dwStructSize = (uint)Marshal.SizeOf(caContent);

                    try
                    {
                        // If the first read fails, extraction stops before any attachment is
                        // saved.
                        if ((rc = CAReadFirst(hContent, ref caContent)) != 0)
                        {
                            errMess = GetErrorMsg("CAReadFirst", rc);
                            throw new DCConversionException(errMess);
                        }
                        // The first record is handled before any CAReadNext call; the loop keeps
                        // reading while the return code is 0 or 963 and stops without error on any
                        // other code.
                        do
                        {
                            // Records whose type is neither 3 nor 6 are skipped.
                            switch (caContent.dwType)
                            {
                                case 3:
                                case 6:
                                    //both Main and embedded masters should be checked and attachments in either extracted
                                    attachmentFile = HandleObject(hDoc, outputDirectory, ref caContent, ref originalName);

                                    //match up the extracted file with the original file
                                    if (attachmentFile != string.Empty)
                                        filesMap.Add(attachmentFile, originalName);

                                    break;
                            }
                        } while ((rc = CAReadNext(hContent, ref caContent)) == 0 || rc == 963);
                    }
                    finally
                    {
                        // Frees the record buffer even when a read or save throws.
                        Marshal.FreeHGlobal(caContentBufferPtr);
                    }

                }
                finally
                {

                    // close input document
                    if ((rc = DACloseDocument(hDoc)) != 0)
                    {
                        errMess = GetErrorMsg("DACloseDocument", rc);
                        throw new DCConversionException(errMess);
                    }
                }
            }
            catch (DCException)
            {
                // Exceptions derived from DCException leave unchanged so Main can choose the
                // matching exit code.
                throw;
            }
            catch (Exception e)
            {
                // Any other exception is logged and wrapped, with the original kept as the inner
                // exception.
                if (e is COMException)
                {
                    int hr = Marshal.GetHRForException(e);
                    errMess = string.Format("The Stellent engine threw an exception when extracting attachments from {0}. Error code : {1}", filename, hr.ToString());
                }
                else
                    errMess = string.Format("An unexpected error occured during the exctraction of the attachments from {0}", filename);

                Logger.Log(LogLevels.Error, e, errMess);
                throw new DCConversionException(errMess, e);
            }

            return filesMap;

        }

        /// <summary>
        /// Returns the saved path, or an empty string for subtypes not listed and for objects that
        /// cannot be opened. originalName receives the original name.
        /// </summary>
        private unsafe static string HandleObject(uint hDoc, string outputDirectory, ref SCCCAGETCONTENT caContent, ref string originalName)
        {
            //do the appropriate action for the various magic objects
            //for most objects, save them with their names, if we don't know
            //the name, make one up ..
            string errMess = string.Empty;
            // Describes the sub-object to open, built from the current content record.
            SCCDAOBJECT objRef = new SCCDAOBJECT();
            int retVal = 0;
            // Stays 0 for every listed subtype except embedded objects.
            uint openFlags = 0;
            uint hSubDoc = 0;

            // Only the subtypes listed below are opened and saved; any other subtype falls through
            // and returns an empty string.
            switch (caContent.dwSubType)
            {
                case StellentCodes.SCCCA_EMBEDDEDOBJECT:
                case StellentCodes.SCCCA_COMPRESSEDFILE:
                case StellentCodes.SCCCA_MESSAGE:
                case StellentCodes.SCCCA_CONTACT:
                case StellentCodes.SCCCA_CALENDARENTRY:
                case StellentCodes.SCCCA_NOTE:
                case StellentCodes.SCCCA_TASK:
                case StellentCodes.SCCCA_JOURNALENTRY:
                case StellentCodes.SCCCA_ATTACHMENT:
                case StellentCodes.SCCCA_FIELDSFILE:
                case StellentCodes.SCCCA_LINKEDOBJECT:
                {
                    objRef.hDoc = hDoc;
                    objRef.dwObjectType = caContent.dwSubType;
                    objRef.dwData1 = caContent.dwData1;
                    objRef.dwData2 = caContent.dwData2;
                    objRef.dwData3 = caContent.dwData3;
                    objRef.dwData4 = caContent.dwData4;
                    // Seven uints with 4-byte packing give a size of 28 bytes.
                    objRef.dwSize = (uint)Marshal.SizeOf(objRef);

                    // Only embedded objects are opened with the continue-on-failure flag.
                    if (caContent.dwSubType == StellentCodes.SCCCA_EMBEDDEDOBJECT)
                        openFlags = StellentCodes.DAOPENDOCUMENT_CONTINUEONFAILURE;

                    // objRef is a local, so its address stays fixed for the call without pinning.
                    retVal = DAOpenDocument(out hSubDoc, StellentCodes.IOTYPE_OBJECT, &objRef, openFlags);

                    if (retVal == 0)
                    {
                        // Two 1024-byte buffers receive the ANSI and wide names; both are freed in
                        // the finally block below.
                        IntPtr objectNameIntPtr = Marshal.AllocHGlobal(BUFFER_SIZE);
                        IntPtr wideObjectNameIntPtr = Marshal.AllocHGlobal(BUFFER_SIZE);
                        try
                        {
                            void* objectName = (void*)objectNameIntPtr;
                            void* wideObjectName = (void*)wideObjectNameIntPtr;
                            uint objectFormatID = 0;
                            uint objectCompressionType = 0;
                            uint objectFlags = 0;

                            // Each query runs only when the one before it returned 0, so retVal
                            // keeps the first failing code.
                            retVal = DAGetObjectInfo(hSubDoc, StellentCodes.DAOBJECT_NAME_A, objectName);
                            if (retVal == 0)
                                retVal = DAGetObjectInfo(hSubDoc, StellentCodes.DAOBJECT_NAME_W, wideObjectName);
                            if (retVal == 0)
                                retVal = DAGetObjectInfo(hSubDoc, StellentCodes.DAOBJECT_FORMATID, &objectFormatID);
                            if (retVal == 0)
                                retVal = DAGetObjectInfo(hSubDoc, StellentCodes.DAOBJECT_COMPRESSIONTYPE, &objectCompressionType);
                            if (retVal == 0)
                                retVal = DAGetObjectInfo(hSubDoc, StellentCodes.DAOBJECT_FLAGS, &objectFlags);

                            if (retVal == 0)
                            {
                                string filename = SaveAttachmentFile(objectName, wideObjectName, hSubDoc, objectFormatID, outputDirectory, ref originalName);
                                return filename;
                            }
                            else
                            {
                                // A failed information query throws and aborts the whole
                                // extraction; the finally block still closes the sub-document and
                                // frees both buffers.
                                errMess = GetErrorMsg("DAOpenDocument (SubDocument/attachment)", retVal);
                                throw new DCConversionException(errMess);
                            }
                        }
                        finally
                        {
                            // Runs after SaveAttachmentFile returns, so the sub-document stays
                            // open while its bytes are saved.
                            DACloseDocument(hSubDoc);
                            Marshal.FreeHGlobal(objectNameIntPtr);
                            Marshal.FreeHGlobal(wideObjectNameIntPtr);
                        }
                    } //if retval == 0

                    break;
                }//case statement
            }//switch statement

            return string.Empty;
        }

        /// <summary>
        /// Saves the attachment 
        /// </summary>
        /// <param name="objectName"></param>
        /// <param name="wideObjectName"></param>
        /// <param name="hSubDoc"></param>
        /// <param name="objectFormatID"></param>
        /// <param name="outputDirectory"></param>
        /// <param name="originalName"></param>
        /// <returns></returns>
        private unsafe static string SaveAttachmentFile(void* objectName, void* wideObjectName, uint hSubDoc, uint objectFormatID, string outputDirectory, ref string originalName)
        {
            int i;
            string errMess = string.Empty;

            //Copy the objectName from the pointer to a byte array.
            IntPtr p = (IntPtr)objectName;
            // Copies the whole 1024-byte buffer, whatever length of name the engine wrote.
            byte[] nameBytes = new byte[BUFFER_SIZE];
            Marshal.Copy(p, nameBytes, 0, BUFFER_SIZE);

            //Look for '\0' to determine end of the string.
            for (i = 0; i < BUFFER_SIZE; i++)
            {
                // When no zero byte is found, i ends at 1024 and the whole buffer is decoded.
                if (nameBytes[i] == '\0')
                    break;
            }
             
            //Convert the byte array back to a string.
            originalName = Encoding.UTF8.GetString(nameBytes, 0, i);
            // The name bytes are decoded as UTF-8, and then invalid file-name characters are
            // stripped.
            originalName = FileNameValidator.RemoveInvalidFileChars(originalName);

            //OLE Objects (sometimes Excel workbooks) have no extension to specify their file type for Windows; have to add it manually
            if (objectFormatID == StellentCodes.FI_OUTLOOK_MSG || !Path.HasExtension(originalName))
            {
                // Only Outlook message objects get an extension, and ChangeExtension replaces any
                // existing one: Minutes becomes Minutes.msg and Notes.txt becomes Notes.msg, while
                // other formats without an extension keep their name.
                switch (objectFormatID)
                {
                    case StellentCodes.FI_OUTLOOK_MSG:    //OLE object
                        originalName = Path.ChangeExtension(originalName, ".msg");  //Stellent OLE Msg file.
                        break;
                }
            }

            //if the filename is empty or invalid then generate a file name.
            originalName = FileNameValidator.GetValidFileName(originalName, true);
            // The saved file goes directly into the output folder under the cleaned original name.
            string newFile = Path.Combine(outputDirectory, originalName);
            FileInfo fileInfo = new FileInfo(newFile);
            // Kept for the GUID fallback, so a clash on Minutes.msg yields a GUID name ending in
            // .msg, while the map still records Minutes.msg as the original name.
            string fileExtension = fileInfo.Extension;

            //dont allow the same name twice.
            if (File.Exists(newFile))
            {
                // Only one existence check is made, and the fresh GUID name is used without
                // checking it again.
                newFile = Path.Combine(outputDirectory, (Guid.NewGuid().ToString() + fileExtension));
            }

            // The save path is passed to the engine as ASCII bytes.
            byte[] newFileArr = Encoding.ASCII.GetBytes(newFile);

            //With the required extraction paramters now passed into the Stellent engine retrieve the file from the object stream and create a temp file.
            if (DASaveInputObject(hSubDoc, StellentCodes.IOTYPE_ANSIPATH, newFileArr, 0) == 0)
            {
                // The check runs after the save, so an excluded attachment is still written to the
                // folder; it is never added to the map, and the exception ends the extraction.
                if (FileTypeValidator.IsExcludedFile(newFile))
                {
                    errMess =
                        string.Format(
                            "The following file attachment is not supported by the document conversion library: {0}",
                            originalName);

                   //If the attachment type is excluded then don't return the filename - since this prevents it appearing in the dictionary
                    //Instead throw a DCFileNotSupportedException to indicate the failure.
                    throw new DCFileNotSupportedException(errMess);
                }

                //Return the path for the newly extracted file - in order to create a mapping between the extracted file and the original file name.
                return newFile;
            }

            //Returning an empty filename indicates that the filename is missing from the table so that we can use an Orphaned Attachment.
            if (originalName == string.Empty)
                return string.Empty;

            // Reached when the save fails for an attachment whose name is not empty; the failure
            // is logged and aborts the extraction.
            errMess = string.Format("Failed to save {0} after it was extracted", originalName);
            Logger.Log(LogLevels.Error, errMess);
            throw new DCConversionException(errMess);
        }

        #endregion


        /// <summary>
        /// Retrieves the user font directory - to be passed into the Stellent engine.
        /// </summary>
        /// <returns></returns>
        private static byte[] GetFontDir()
        {
            string message = string.Empty;
            //Stellent needs to know where the fonts are retrieving the folder from the environment 
            //--> must be supplied to the DAOPT_ADDFONTDIRECTORY parameter.

            const int CSIDL_FONTS = 0x0014;
            // Asks for the folder's default path rather than its current one.
            const UInt32 SHGFP_TYPE_DEFAULT = 0;

            // A capacity of 260 characters matches the MAX_PATH buffer that SHGetFolderPath writes
            // into.
            var fontsFolder = new StringBuilder(260);
            // The return value is not checked; if the call fails, the path stays empty and the
            // Directory.Exists check below throws DCInitException.
            SHGetFolderPath(IntPtr.Zero, CSIDL_FONTS, IntPtr.Zero, SHGFP_TYPE_DEFAULT, fontsFolder);

            string fntDir = fontsFolder.ToString();

            if (!Directory.Exists(fntDir))
            {
                message = "Could not locate the fonts directory. The stellent engine cannot operate without the fonts location";
                throw new DCInitException(message);
            }

            // DASetOption receives these ASCII bytes and their length.
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();
            return asciiEncoding.GetBytes(fntDir);

        }

        /// <summary>
        /// Returns 1 if the quality of the output pdf is set to Print - returns 0 if for equal size
        /// </summary>
        /// <returns></returns>
        private static int GetPDFQuality()
        {
            // Defaults to 1 (print); only an EqualSize setting in a loaded config gives 0, and a
            // null config keeps 1.
            int pdfQuality = 1;
            if (Program.config != null && Program.config.PDFQuality == PDFQuality.EqualSize)
                pdfQuality = 0;

            return pdfQuality;
        }

        /// <param name="str"></param>
        /// <param name="rc"></param>
        /// <returns></returns>
        private static string GetErrorMsg(string str, int rc)
        {
            // Receives the engine's text for rc, which is read up to the first zero byte.
            byte[] buffer = new byte[BUFFER_SIZE];

            DAGetErrorString(rc, buffer, BUFFER_SIZE);

            int i;
            for (i = 0; i < BUFFER_SIZE; i++)
            {
                if (buffer[i] == '\0')
                    break;
            }

            // Builds "code: step: text"; for example rc 5 from "OpenDocument" gives "5:
            // OpenDocument: " followed by the engine text.
            string errorMessage = String.Format("{0}: {1}: {2}", rc, str, (new UTF8Encoding()).GetString(buffer, 0, i));
            return errorMessage;
        }

        /// <summary>
        /// Performs a sequence of stellent engine initialisations.
        /// </summary>
        private static void InitialiseStellent()
        {
            string message;
            // Main calls this once, before either mode touches the engine.
            int retVal = DAInit();

            if (retVal != 0)
            {
                message = string.Format("Failed to initialize the Stellent Engine with error code : {0}", retVal.ToString());
                Logger.Log(LogLevels.Error, message);
                // Thrown without a message; the log entry above carries the code, and Main maps
                // the exception to UninitilisedStellentEngine.
                throw new DCInitException();
            }

            message = "Successfully initialized the Stellent Engine";
            Logger.Log(LogLevels.Info, message);
        }

        /// <summary>
        /// Performs a sequence of stellent engine uninitialisations.
        /// </summary>
        private static void UninitialiseStellent()
        {
            string message;
            // A de-init failure also throws DCInitException, so a run whose conversion succeeded
            // can still exit with UninitilisedStellentEngine.
            int retVal = DADeInit();

            if (retVal != 0)
            {
                message = string.Format("Failed to uninitialize the Stellent Engine with error code : {0}", retVal.ToString());
                Logger.Log(LogLevels.Error, message);
                throw new DCInitException();
            }

            message = "Successfully uninitialized the Stellent Engine";
            Logger.Log(LogLevels.Info, message);
        }
    }
}
