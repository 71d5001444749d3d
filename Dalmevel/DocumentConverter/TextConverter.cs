using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.DocumentConverter
{
    /// <summary>
    /// This class is used to call the Stellent converter in order to convert text documents to PDF. 
    /// </summary>
    internal class TextConverter
    {
        /// <summary>
        /// The status of the converter.  Do not make public.  This class is contained wholly within the PDFCreator
        /// assembly and should not be available to any other assembly/caller.  At most OK for internal.
        /// </summary>
        private Status status;

        /// <summary>
        /// Gets the status of this converter object.
        /// </summary>
        public Status Status
        {
            get { return status; }
        }

        /// <summary>
        /// Stays null when config.xml is missing or unreadable, which turns off the PDF bypass.
        /// </summary>
        private Config config;

        /// <summary>
        /// This is the constructor for the text converter object.
        /// </summary>
        internal TextConverter()
        {
            this.status = Status.Uninitialized;
        }

        #region SHGetFolderPath
        [DllImport("shell32.dll")]
        static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags,
           [Out]StringBuilder pszPath);
        #endregion

        /// <summary>
        /// This initializes the conversion engine.  This method should only be required to be called once throughout the lifetime of the
        /// document converter service.  
        /// </summary>
        /// <exception cref="DCInitException"></exception>
        internal void Initialize()
        {
            //first check the engine isn't busy
            string message = string.Empty;

            //Can't initialize busy engine so throw an init exception.
            if (status == Status.Busy)
            {
                message = "The Stellent engine is currently being used for another operation. Cannot initialize at this moment";
                throw new DCInitException(message);
            }


            // Config parameters
            string assemblyLocation = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Path.Combine throws if the assembly directory is null.
            string configPath = Path.Combine(assemblyLocation, "config.xml" );
            if (configPath.Equals(string.Empty)  || !File.Exists(configPath))
            {
                message = "Could not find config.xml. Using default settings.";
                Utilities.Logger.Log(LogLevels.logWARN, message);
            }
            else
            {
                try
                {
                    message = "Reading settings from config.xml";
                    Utilities.Logger.Log(LogLevels.logINFO, message);

                    config = Config.ReadConfigFromFile(configPath);
                }
                catch (Exception e)
                {
                    Utilities.Logger.Log(LogLevels.logWARN, "Failed to read config.xml - using default settings. {0}", e.Message);
                }
            }

            //Initialized already so return
            if (status == Status.Initialized)
                return;


            //Finally, we should be ready to initialize!
            status = Status.Initialized;
            message = "Successfully initialized the Text Converter";
            Utilities.Logger.Log(LogLevels.logINFO, message);
        }


        /// <summary>
        /// This is the close convert context process which would normally be called at the end of a successful
        /// conversion routine.
        /// </summary>
        internal void Uninitialize()
        {
            string message = string.Empty;

            //Can't unload busy engine so throw an init exception.
            if (status == Status.Busy)
            {
                message = "The Stellent engine is currently being used for another operation. Cannot unload at this moment";
                throw new DCInitException(message);
            }

            //Already unitialized so there is nothing else to do
            if (status == Status.Uninitialized)
                return;

            //Finally! Set up the status to uninitialized
            status = Status.Uninitialized;
            message = "Successfully uninitialized the Text Converter";
            Utilities.Logger.Log(LogLevels.logINFO, message);
        }

        /// <summary>
        /// This will convert a text based document to a PDF format for further processing.
        /// </summary>
        /// <param name="filename">Full path to the file to be converted.</param>
        /// <param name="stellentTimeOut">Time in milliseconds to wait for the converter.</param>
        /// <returns>The newly converted PDF format file.</returns>
        /// <exception cref="DCConversionException"></exception>
        /// <exception cref="DCNotInitializedException"></exception>
        internal string ConvertDocument(string filename, int stellentTimeOut)
        {
            Utilities.Logger.Log(LogLevels.logINFO, "TextConverter.ConvertDocument called for file: {0}", filename);

            string message = string.Empty;
            string outFileName = string.Empty;

            //Can't convert busy engine.
            if (status == Status.Busy)
            {
                message = "The Stellent engine is currently being used for another operation. Cannot convert at this moment";
                Utilities.Logger.Log(LogLevels.logERR, message);
                throw new DCConversionException(message);
            }

            // Busy is checked first so that a busy engine gets a conversion error rather than a
            // not-initialized error.
            if (Status != Status.Initialized)
            {
                message = "The Stellent engine has not been initialized before the ConvertDocument function was called";
                Utilities.Logger.Log(LogLevels.logERR, message);
                throw new DCNotInitializedException(message);
            }

            //Set the output path 
            string tempInputFile = FileNameValidator.GetValidFileName(filename, false);
            var inputFile = new FileInfo(tempInputFile);
            outFileName = Path.Combine(Path.GetTempPath(), inputFile.Name + ".pdf");

            // If the derived temp name already exists, a GUID name is used so an earlier output is
            // not overwritten.
            if ( File.Exists( outFileName ) )
                outFileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString() + ".pdf");


            Utilities.Logger.Log(LogLevels.logINFO, "OutputFileName set to : {0}", outFileName);

            // Busy blocks other conversions until the end; both the success path and the catch
            // block restore Initialized.
            status = Status.Busy;

            try
            {
                inputFile = new FileInfo(filename);
                // With StellentBypassPDF set, a PDF input is copied as is instead of being
                // converted again. The extension check ignores case.
                if (inputFile.Extension.ToLower() == ".pdf" && config != null && config.StellentBypassPDF)
                {
                    Utilities.Logger.Log(LogLevels.logINFO, "Stellent bypass PDF");
                    try
                    {
                        // Copy throws if outFileName appeared after the existence check; that
                        // error is logged and rethrown.
                        File.Copy(filename, outFileName);
                    }
                    catch (Exception exc)
                    {
                        message = string.Format("Failed to copy PDF using StellentBypassPDF: {0})", exc.Message);
                        Utilities.Logger.Log(LogLevels.logERR, message);
                        throw;
                    }
                    message = string.Format("Successfully copied {0} to a PDF file", filename);
                    Utilities.Logger.Log(LogLevels.logINFO, message);
                }
                else
                {
                    Utilities.Logger.Log(LogLevels.logINFO, "call the StellentConverter executable");
                    var stellentProcess = new Process();
                    var psi = new ProcessStartInfo
                        {
                            CreateNoWindow = true,
                            Arguments = string.Format("/c \"{0}\" \"{1}\"", filename, outFileName),
                        };
                    string filePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    string fileName = Path.Combine(filePath, "StellentConverter.exe");

                    psi.FileName = fileName;
                    psi.WindowStyle = ProcessWindowStyle.Hidden;
                    stellentProcess.StartInfo = psi;

                    bool timedOut = false;
                    try
                    {
                        Utilities.Logger.Log(LogLevels.logINFO, "Start convertion process");
                        stellentProcess.Start();
                        if (!stellentProcess.WaitForExit(stellentTimeOut)) //if convert hasn't exited within the timeout
                        {
                            timedOut = true;
                            stellentProcess.Kill();
                            throw new DCConversionException(string.Format("Conversion of {0} failed. Stellent Converter timed out.", filename));
                        }
                        // Exit code 1 means success for StellentConverter.
                        if (stellentProcess.ExitCode == 1)
                        {
                            Utilities.Logger.Log(LogLevels.logINFO, "Successfully run conversion process.");
                        }
                        else
                        {
                            throw new DCConversionException(string.Format("Conversion of {0} failed. StellentConverter Exit Code: {1}", filename, stellentProcess.ExitCode));
                        }
                    }
                    finally
                    {
                        if (timedOut)
                        {
                            try
                            {
                                // Waits up to 10000 ms, which is 10 seconds, after Kill; if the
                                // process is still alive the service needs a restart.
                                if (!stellentProcess.HasExited && !stellentProcess.WaitForExit(10000)) // created an arbitrary waittime of 10 seconds to wait for Convert to exit properly
                                {
                                    Utilities.Logger.Log(LogLevels.logERR, "StellentConverter process has not exited properly, please restart the Dalmevel Document Converter Service.");
                                    throw new DCConversionException("StellentConverter process has not exited properly, please restart the Dalmevel Document Converter Service.");
                                }
                            }
                            catch (InvalidOperationException )
                            {
                                Utilities.Logger.Log(LogLevels.logINFO, "The StellentConverter process has already exited.");
                            }
                        }
                    }
                    message = string.Format("Successfully converted {0} to a PDF file", filename);
                    Utilities.Logger.Log(LogLevels.logINFO, message);
                }
                status = Status.Initialized;
                return outFileName;
            }
            catch (Exception ex)
            {
                message = string.Format("Failed to convert: {0}", ex.Message);
                Utilities.Logger.Log(LogLevels.logERR, message);
                // Status is reset on every failure so that a single bad file does not leave the
                // engine stuck as Busy.
                status = Status.Initialized;
                throw;
            }
        }
    }
}
