/*
 * Wraps a natively loaded OCR engine that turns image files into PDF/A documents and reads
 * barcodes from them, with license checks before each conversion. LoadEngineObject loads the
 * engine DLL, binds its exported functions to delegates and creates the IEngine. Initialize and
 * Uninitialize drive that load and unload through Status, which goes from Uninitialized to Busy to
 * Initialized and back. ConvertDocument and GetBarcodes each run CheckAbbyLimit, build a processed
 * document with GetDocument, collect barcode blocks page by page and export to a temporary PDF.
 * Settings come from a config.xml beside the assembly, cached in _config, and license state is
 * cached in _license.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using FREngine;
using Microsoft.Win32;
using Dalmevel.DataModel.Enums;
using Dalmevel.DocumentConverter.Capture;
using Dalmevel.Utilities;
using static Dalmevel.Utilities.Logger;

namespace Dalmevel.DocumentConverter
{
    // ReSharper disable once InconsistentNaming
    internal class ImageConverter
    {
        /// <summary>
        /// Registry path under HKEY_LOCAL_MACHINE that holds the LimitExceeded and LimitNear
        /// override values. A positive value in either one makes the matching limit check return
        /// true without consulting the license.
        /// </summary>
        private const string CaptureRegKey = @"Software\Pribevel\Dalmevel Document Converter";

        /// <summary>
        /// COM engine object created by the native InitializeEngine export. Null means the engine
        /// is not loaded, and several methods load it on demand when they find it null.
        /// </summary>
        private IEngine _engine;
        /// <summary>
        /// License used for every volume and expiration check. It is set from the engine's current
        /// license on load, otherwise by GetAbbyyLicense, and cleared on unload.
        /// </summary>
        private ILicense _license;
        /// <summary>
        /// Name of the predefined profile loaded into the engine right after it is created. Only
        /// LoadEngineObject reads it, so SetQualityPDF or SetFilesize must run before the engine is
        /// loaded to take effect.
        /// </summary>
        private string _barcodeRecognitionProfile;

        /// <summary>
        /// Signature of the native InitializeEngine export, called with stdcall and Unicode
        /// strings. The engine object comes back through the ref parameter, and the int result is
        /// an HRESULT later passed to Marshal.ThrowExceptionForHR.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        private delegate int InitializeEngine(string customerProjectId, string licensePath, string licensePassword,
                                              string tempFolder, string dataFolder, bool isSharedCpuCoresMode,
                                              ref IEngine engine);

        /// <summary>
        /// Signature of the native DeinitializeEngine export, called by UninitializeEngine after
        /// the managed references to the engine are dropped.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DeinitializeEngine();

        /// <summary>
        /// Signature of the DllCanUnloadNow export. A result of zero (S_OK) means the library may
        /// be freed, and UninitializeEngine checks this before calling FreeLibrary.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        private delegate int DllCanUnloadNow();

        /// <summary>
        /// Settings read from config.xml by GetConfig on first success and reused afterwards.
        /// </summary>
        private Config _config;
        /// <summary>
        /// Module handle from LoadLibraryEx. It is reset to IntPtr.Zero whenever the library is
        /// released, so a freed handle is not kept.
        /// </summary>
        private IntPtr _dllHandle;
        /// <summary>
        /// These delegates are bound to exports of the library behind _dllHandle. They are valid
        /// only while it stays loaded and are set to null whenever it is released.
        /// </summary>
        private InitializeEngine _initializeEngine;
        private DeinitializeEngine _deinitializeEngine;
        private DllCanUnloadNow _dllCanUnloadNow;

        /// <summary>
        /// Recognition language list, with the configured languages appended after English. For
        /// example, "German, French" becomes "English,German,French" once spaces are removed.
        /// </summary>
        private const string FormatAdditionalLanguages =
            "English,{0}";

        /// <summary>
        /// Win32 loader functions used to load the engine library from a configured path, look up
        /// its exports and release it.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadLibraryEx(string dllToLoad, IntPtr reserved, uint flags);

        [DllImport("kernel32", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        private static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32", SetLastError = true)]
        private static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// Remaining-page threshold that IsConversionLimitNear uses when the license reports a
        /// total volume of zero or less.
        /// </summary>
        private const int ConversionLimitComparator = 100;
        /// <summary>
        /// LOAD_WITH_ALTERED_SEARCH_PATH: with an absolute path, the loader searches the library's
        /// own folder for its dependent DLLs instead of the application folder.
        /// </summary>
        private const uint LoadWithAlteredSearchPath = 0x00000008;

        /// <summary>
        /// Reports whether the license's expiration date has already passed, loading the engine
        /// first if needed. It refreshes _license through GetAbbyyLicense on every call. It returns
        /// false when ExpirationDate returns false, and also on the expiration day itself, because
        /// only a date strictly before today counts as expired.
        /// </summary>
        public bool IsAbbyyLicenseExpired()
        {
            Logger.LogMethodStart();

            if (_engine == null)
            {
                var result = LoadEngineObject(ref _engine);
                // Failure HRESULTs already throw inside LoadEngineObject, so a nonzero result
                // reaching this check is a success code other than S_OK.
                if (result != 0)
                {
                    var exceptionMessage =
                        "The Abbyy engine has not been initialized.  Cannot determine if the license is valid.";

                    throw new DCLicenseException(exceptionMessage);
                }
            }

            GetAbbyyLicense();

            if (_license == null)
            {
                var exceptionMessage =
                    "The Abbyy License has not been initialized.  Cannot determine if the license is valid.";

                throw new DCLicenseException(exceptionMessage);
            }


            int year;
            int month;
            int day;

            var err = _license.ExpirationDate(out year, out month, out day);
            if (!err)
            {
                return false;
            }

            return DateTime.Today > new DateTime(year, month, day);
        }

        /// <summary>
        /// Gets the first available Abbyy license that has not expired.
        /// Throws a DCLicenseException if the engine, the configuration or a license is not available.
        /// </summary>
        private void GetAbbyyLicense()
        {
            // Problems are collected in this message and thrown once at the end, so a later
            // condition overwrites an earlier one. The empty project id message is still thrown
            // when licenses are found afterwards, even though _license has been set by then.
            var exceptionMessage = string.Empty;
            Logger.LogMethodStart();

            if (_engine == null)
            {
                // Loading can call back into this method when the engine has no current license.
                // Every caller passes ref _engine, so the field is already set at that point and
                // no second load starts.
                LoadEngineObject(ref _engine);
            }

            if (_engine != null)
            {
                var config = GetConfig();
                if (config != null)
                {
                    if (String.IsNullOrEmpty(config.CustomerProjectId))
                    {
                        exceptionMessage = "Customer ProjectId not found.";
                    }
                    var licenseCollection = _engine.GetAvailableLicenses(config.CustomerProjectId,
                                                                         "0");
                    if (licenseCollection == null || licenseCollection.Count == 0)
                    {
                        exceptionMessage = "No available licenses. Cannot determine if the license is valid.";
                    }
                    else
                    {
                        // Walks the licenses in collection order and stops at the first whose
                        // ExpirationDate call returns false or whose date is still in the future.
                        // If none qualifies, _license is left on the last license in the
                        // collection.
                        foreach (ILicense license in licenseCollection)
                        {
                            _license = license;
                            int year;
                            int month;
                            int day;

                            var err = license.ExpirationDate(out year, out month, out day);
                            if (!err || DateTime.Today < new DateTime(year, month, day))
                            {
                                break;
                            }
                        }

                    }
                }
                else
                {
                    exceptionMessage = "Configuration not found";
                }
            }
            else
            {
                exceptionMessage = "Engine not initialized";
            }
            if (!String.IsNullOrEmpty(exceptionMessage))
            {
                throw new DCLicenseException(exceptionMessage);
            }
        }

        /// <summary>
        /// Returns the remaining page volume of the cached license without fetching one, so a
        /// license must already have been obtained.
        /// </summary>
        private int GetRemainingConversionUnits()
        {
            Logger.LogMethodStart();

            if (_license == null)
            {
                throw new DCLicenseException(
                                             "The Abbyy engine license could not be read. Cannot determine the number of remaining conversion units.");
            }

            return _license.VolumeRemaining[LicenseCounterMeasuringUnitEnum.LCM_Pages];
        }


        /// <summary>
        /// Checks the number of remaining functions of the license.
        /// </summary>
        private bool IsConversionLimitExceeded()
        {
            Logger.LogMethodStart();

            // Checks in order: a positive LimitExceeded registry value, then the cached license,
            // then a freshly fetched one. It throws only when no license can be obtained.
            RegistryKey captureRegistryKey = Registry.LocalMachine.OpenSubKey(CaptureRegKey);

            if (captureRegistryKey != null)
            {
                var limitExceededValue = captureRegistryKey.GetValue("LimitExceeded");

                if (limitExceededValue != null)
                {
                    // The value is cast straight to int, so it must be stored as a DWORD; a value
                    // of any other registry type makes this cast throw InvalidCastException.
                    var limitExceeded = (int)limitExceededValue;

                    if (limitExceeded > 0)
                        return true;
                }
            }

            if (_license != null)
            {
                // Exceeded means exactly zero pages remain; any positive count passes.
                return _license.VolumeRemaining[LicenseCounterMeasuringUnitEnum.LCM_Pages] == 0;
            }

            GetAbbyyLicense();

            if (_license != null)
            {

                return _license.VolumeRemaining[LicenseCounterMeasuringUnitEnum.LCM_Pages] == 0;
            }

            var exceptionMessage =
                "The Abbyy engine license could not be read.  Cannot determine if the conversion limit has been exceeded.";

            throw new DCLicenseException(exceptionMessage);
        }


        /// <summary>
        /// Checks the number of remaining functions of the license.
        /// </summary>
        private bool IsConversionLimitNear()
        {
            var isNear = false;

            Logger.LogMethodStart();

            // Same registry override as in IsConversionLimitExceeded, but read from the LimitNear
            // value.
            RegistryKey captureRegistryKey = Registry.LocalMachine.OpenSubKey(CaptureRegKey);

            if (captureRegistryKey != null)
            {
                var limitNearValue = captureRegistryKey.GetValue("LimitNear");

                if (limitNearValue != null)
                {
                    var limitNear = (int)limitNearValue;

                    if (limitNear > 0)
                        return true;
                }
            }

            if (_license == null)
            {
                // Try to get a valid license before failing out
                GetAbbyyLicense();
                if (_license == null)
                {
                    var exceptionMessage =
                        "The Abbyy engine license could not be read.  Cannot determine if the conversion limit is near.";

                    throw new DCLicenseException(exceptionMessage);
                }
            }

            // Near means fewer than a tenth of the total volume is left, using integer division. A
            // volume of 5000 gives 500, so 499 remaining pages is near and 500 is not. A volume of
            // 15 gives 1, so only zero remaining counts.
            var num = _license.VolumeRemaining[LicenseCounterMeasuringUnitEnum.LCM_Pages];
            var vol = _license.Volume[LicenseCounterMeasuringUnitEnum.LCM_Pages];

            if (vol > 0)
            {
                var testVolume = vol / 10;
                if (num < testVolume)
                {
                    isNear = true;
                }
            }
            else
            {
                // Without a positive total volume the fixed threshold applies: 99 remaining pages
                // is near, 100 is not.
                if (num < ConversionLimitComparator)
                {
                    isNear = true;
                }
            }

            return isNear;
        }

        /// <summary>
        /// Checks whether the license expires this month.
        /// </summary>
        private bool IsLicenseAboutToExpire()
        {
            var isNear = false;
            Logger.LogMethodStart();

            if (_license == null)
            {
                // Try to get a valid license before failing out
                GetAbbyyLicense();
                if (_license == null)
                {
                    var exceptionMessage =
                        "The Abbyy engine license could not be read.  Cannot determine if the license is about to expire.";

                    throw new DCLicenseException(exceptionMessage);
                }
            }

            int year;
            int month;
            int day;

            // When ExpirationDate returns false, the method returns false and CheckAbbyLimit logs
            // no expiry warning.
            var err = _license.ExpirationDate(out year, out month, out day);
            if (!err)
            {
                return false;
            }

            DateTime currentDate = DateTime.Now;

            if (currentDate.Year >= year)
            {
                if (DateTime.Now.Month >= month)
                {
                    isNear = true;
                }
            }

            return isNear;
        }

        internal ImageConverter()

        {
            // A new converter starts Uninitialized. Nothing is loaded until Initialize runs or a
            // method that loads the engine on demand is called.
            Status = Status.Uninitialized;
        }

        /// <summary>
        /// Lifecycle state shared by Initialize, Uninitialize and ConvertDocument. While it is
        /// Busy, a second load, unload or conversion throws, and every path that sets Busy restores
        /// Initialized or Uninitialized before returning or throwing.
        /// </summary>
        public Status Status { get; private set; }


        internal void Initialize()
        {
            Logger.LogMethodStart();

            var exceptionMessage = string.Empty;
            var limit = _license.Volume[LicenseCounterMeasuringUnitEnum.LCM_Pages];
            // License checks run before the state switch, so an exceeded limit stops the load. A
            // DCLicenseException from these checks resets Status to Uninitialized and is rethrown
            // inside a DCInitException. When the engine is already Initialized, calling this only
            // repeats the checks.
            try
            {
                if (IsConversionLimitExceeded())
                {
                    exceptionMessage =
                        $"The Abbyy license has been exceeded. 0 of {limit} conversion units remain. The service was stopped automatically.";

                    throw new DCLicenseLimitException(exceptionMessage);
                }
                if (IsConversionLimitNear())
                {
                    Logger.Log(LogLevels.Warn,
                               "Abbyy document conversion limit is near. You have {0} remaining conversions from a total of {1}",
                               GetRemainingConversionUnits().ToString(), limit.ToString());
                }
            }
            catch (DCLicenseException ex)
            {
                Status = Status.Uninitialized;
                exceptionMessage = "Abbyy could not be initialized due to a licensing error.";
                throw new DCInitException(exceptionMessage, ex);
            }

            // Busy throws instead of waiting, and only Uninitialized actually loads the engine.
            switch (Status)
            {
                case Status.Initialized:
                    break;

                case Status.Busy:
                    exceptionMessage =
                        "The Abbyy engine is currently being used for another operation. Cannot initialize at this moment";
                    throw new DCInitException(exceptionMessage);

                case Status.Uninitialized:
                    InitialiseEngine();
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void InitialiseEngine()
        {
            // Busy is set before loading, so an Initialize, Uninitialize or ConvertDocument call
            // made meanwhile throws instead of overlapping the load.
            Status = Status.Busy;
            string message;
            try
            {
                var errorCode = 0;
                // An engine already loaded on demand, for example by a license check, is reused
                // and errorCode stays 0.
                if (_engine == null)
                {
                    errorCode = LoadEngineObject(ref _engine);
                    Logger.Log(LogLevels.Debug, $"Got Engine Object {errorCode}");
                }

                // Failure HRESULTs already throw inside LoadEngineObject, so only nonzero success
                // codes reach this check. The DCInitException raised here is caught by the handler
                // below and wrapped again with the generic message.
                if (errorCode != 0)
                {
                    Status = Status.Uninitialized;
                    message = string.Format("Failed to initialize the Abbyy Engine with error code : {0}",
                                            errorCode.ToString());

                    Log(LogLevels.Error, message);

                    throw new DCInitException(message, errorCode);
                }

                Status = Status.Initialized;
                message = "Successfully initialized the Abbyy Engine";

                Log(LogLevels.Debug, message);
            }
            catch (Exception exception)
            {
                // Every failure leaves Status at Uninitialized, so a later Initialize call
                // attempts the load again.
                Status = Status.Uninitialized;

                if (exception is DllNotFoundException)
                {
                    message =
                        "One of the files in the \"OCR\" subfolder is missing and caused the Abbyy initialization to fail.";
                }
                else if (exception is COMException)
                {
                    // GetHRForException extracts the HRESULT carried by the COM exception so it
                    // can appear in the logged message.
                    var hResult =
                        Marshal.GetHRForException(exception);

                    message =
                        $"The Abbyy engine threw an exception during the initialization. Error code : {hResult.ToString()}";
                }
                else
                {
                    message =
                        "An unexpected error occured during the initialization of the Abbyy Engine";
                }

                Log(LogLevels.Error, exception, message);

                throw new DCInitException(message, exception);
            }
        }

        internal void Uninitialize()
        {
            Logger.LogMethodStart();

            // Mirrors Initialize: Busy throws, Uninitialized does nothing, and only Initialized
            // unloads the engine.
            switch (Status)
            {
                case Status.Busy:
                    var exceptionMessage =
                        "The Abbyy engine is currently being used for another operation. Cannot unload at this moment";
                    throw new DCInitException(exceptionMessage);

                case Status.Uninitialized:
                    break;

                case Status.Initialized:
                    UninitializeEngine();
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void UninitializeEngine()
        {
            // Busy blocks other lifecycle calls and conversions while the native library is being
            // released.
            Status = Status.Busy;
            string message;
            try
            {
                var errorCode = 0;
                if (_engine != null)
                {
                    // Order matters here. References are cleared, then the native engine is
                    // deinitialized, then two collections around WaitForPendingFinalizers release
                    // the COM wrappers so DllCanUnloadNow can report that no objects remain alive.
                    _license = null;
                    _engine = null;
                    _deinitializeEngine();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    GC.Collect();
                    errorCode = _dllCanUnloadNow();
                    if (errorCode == 0)
                    {
                        // The library is freed only when DllCanUnloadNow returns S_OK. Otherwise
                        // it stays loaded, but the handle and delegates are still discarded below
                        // and the nonzero code is reported as an error.
                        FreeLibrary(_dllHandle);
                    }

                    _dllHandle = IntPtr.Zero;
                    _initializeEngine = null;
                    _deinitializeEngine = null;
                    _dllCanUnloadNow = null;
                }

                if (errorCode != 0)
                {
                    // The DCInitException thrown here is caught by the handler below and wrapped
                    // again with its generic message.
                    Status = Status.Uninitialized;
                    message = string.Format("Failed to uninitialize the Abbyy Engine with error code : {0}",
                                            errorCode.ToString());

                    Log(LogLevels.Error, message);

                    throw new DCInitException(message, errorCode);
                }

                Status = Status.Uninitialized;
                message = "Successfully uninitialized the Abbyy Engine";

                Log(LogLevels.Debug, message);
            }
            catch (Exception exception)
            {
                Status = Status.Uninitialized;

                if (exception is DllNotFoundException)
                {
                    message =
                        "One of the files in the \"OCR\" subfolder is missing and caused the Abbyy uninitialization to fail.";
                }
                else if (exception is COMException)
                {
                    var hResult =
                        Marshal.GetHRForException(exception);

                    message =
                        $"The Abbyy engine threw an exception during the uninitialization. Error code : {hResult.ToString()}";
                }
                else
                {
                    message =
                        "An unexpected error occured during the uninitialization of the Abbyy Engine";
                }

                Log(LogLevels.Error, exception, message);

                throw new DCInitException(message, exception);
            }
        }

        internal string ConvertDocument(string filename, out ZdCaptureMetaData documentMetaData)
        {
            // Converts one image file to a PDF/A file in the temp folder and returns that path,
            // which the caller then owns. When barcode detection is enabled in config, barcodes
            // from each page are added to documentMetaData with 1-based page numbers.
            Log(LogLevels.Debug, "ImageConverter.ConvertDocument called for file: {0}", filename);
            Logger.LogMethodStart();
            documentMetaData = new ZdCaptureMetaData();
            documentMetaData.Barcodes.Clear();
            // License limits are checked before the status checks, so an exceeded limit throws
            // DCLicenseLimitException even while the engine is busy or unloaded.
            CheckAbbyLimit();
            if (Status == Status.Busy)
            {
                var exceptionMessage =
                    "The Abbyy engine is currently being used for another operation. Cannot convert at this moment";
                throw new DCConversionException(exceptionMessage);
            }

            if (Status != Status.Initialized || _engine == null)
            {
                var message =
                    "The Abbyy engine has not been initialized before the ConvertDocument function was called";
                Log(LogLevels.Error, message);
                throw new DCNotInitializedException(message);
            }

            // Busy is set only after both checks pass, and both the success path and the failure
            // path below restore Initialized.
            Status = Status.Busy;
            var tempConverted = GetTempFilename(filename);
            try
            {
                var document = GetDocument(filename);

                try
                {
                    if (IsBarcodeDetectionEnabled())
                    {
                        var pageCount = document.Pages.Count;
                        for (var page = 0; page < pageCount; page++)
                        {
                            var currentPage = document.Pages[page];
                            // Pages without an image document are skipped and contribute no
                            // barcodes.
                            if (currentPage.ImageDocument == null)
                                continue;

                            var items = GetItemsFromBlocks(document.Pages[page].Layout.Blocks);
                            foreach (var barcode in items)
                            {
                                // GetItemsFromBlocks returns cleaned strings, so the as-cast keeps
                                // their text; page + 1 turns the loop index into a 1-based page
                                // number.
                                documentMetaData.Barcodes.Add(new ZdCaptureBarcode(barcode as string, page + 1));
                            }

                            var message = "Barcode processing complete";
                            Log(LogLevels.Debug, message);
                        }
                    }

                    ExportDocument(document, tempConverted);
                }
                finally
                {
                    // The document is closed even when barcode reading or export fails. The forced
                    // collection then releases its COM wrappers before the next file is processed.
                    document.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }

                var successMessage =
                    $"Successfully converted {filename} to a PDF file";

                Log(LogLevels.Debug, successMessage);
                Status = Status.Initialized;
                return tempConverted;
            }
            catch (Exception exception)
            {
                // Status returns to Initialized even on failure, so the loaded engine stays usable
                // for the next file.
                Status = Status.Initialized;
                string errorMessage;

                if (exception is COMException)
                {
                    var hResult =
                        Marshal.GetHRForException(exception);

                    errorMessage =
                        $"The Abbyy engine threw an exception during the conversion of {filename}. Error code : {hResult.ToString()}";
                }
                else
                {
                    errorMessage = $"An unexpected error occured during the conversion of {filename}";
                }

                Log(LogLevels.Error, exception, errorMessage);

                throw new DCConversionException(errorMessage, exception);
            }
        }

        private static IEnumerable<object> GetItemsFromBlocks(ILayoutBlocks barcodeBlocks)
        {
            // Collects the text of every barcode block in block order, passed through
            // RemoveInvalidCharacters. Null entries and other block types are skipped, and a null
            // barcode text is added to the list as null.
            var readBarcodes = new List<object>();
            Logger.LogMethodStart();

            for (var i = 0; i < barcodeBlocks.Count; ++i)
            {
                var block = barcodeBlocks.Item(i);

                if (block == null || block.Type != BlockTypeEnum.BT_Barcode)
                {
                    continue;
                }

                var barcodeBlock = block.GetAsBarcodeBlock();
                var udpatedString = RemoveInvalidCharacters(barcodeBlock.Text);
                Log(LogLevels.Debug, $"Barcode detected: {udpatedString}");
                readBarcodes.Add(udpatedString);
            }

            return readBarcodes;
        }

        private static string RemoveInvalidCharacters(string inputString)
        {
            Log(LogLevels.Debug, "ImageConverter.RemoveInvalidCharacters called for string: {0}", inputString);
            Logger.LogMethodStart();
            // remove any weird characters we can find
            if (inputString == null)
            {
                return null;
            }

            var outputString = new StringBuilder();
            foreach (var c in inputString)
            {
                // allow characters in the printable range, newlines and tabs
                if ((c > 31 && c < 255) || (c == '\t') || (c == '\n') || (c == '\r'))
                    outputString.Append(c);
            }

            return outputString.ToString();
        }

        private Config GetConfig()
        {
            // Reads config.xml from the executing assembly's folder and caches it on success. A
            // missing file returns null without caching, so each later call checks the disk again
            // and logs the warning again.
            Logger.LogMethodStart();

            if (_config != null)
                return _config;

            var codeBasePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (codeBasePath == null)
                return _config;
            var configPath = Path.Combine(codeBasePath, "config.xml");
            if (configPath == string.Empty || !File.Exists(configPath))
            {
                Log(LogLevels.Warn, "Could not find config.xml. Using default settings.");
                return null;
            }

            _config = Config.ReadConfigFromFile(configPath);

            return _config;
        }

        private void ExportDocument(IFRDocument document, string outputFile)
        {
            // Writes the document as PDF/A with the image-only compliance mode at the best
            // resolution setting, and does nothing when the engine is not loaded.
            Logger.LogMethodStart();

            if (_engine == null)
            {
                return;
            }

            var exportParams = _engine.CreatePDFExportParams();

            exportParams.ResolutionType = PDFResolutionTypeEnum.PRTE_BEST;
            exportParams.PDFAComplianceMode = PDFAComplianceModeEnum.CM_ImageOnly;

            document.Export(outputFile, FileExportFormatEnum.FEF_PDFA, exportParams);
        }

        private DocumentProcessingParams GetProcessingParams()
        {
            // Builds processing parameters that detect pictures, tables and text with model
            // analysis prohibited, then sets the recognition languages from config. Returns null
            // if the engine is not loaded.
            Logger.LogMethodStart();

            if (_engine == null)
            {
                return null;
            }

            var config = GetConfig();

            var procParams = _engine.CreateDocumentProcessingParams();
            var pageProcParams = procParams.PageProcessingParams;
            var pageAnalysisParams = pageProcParams.PageAnalysisParams;

            pageAnalysisParams.DetectPictures = true;
            pageAnalysisParams.DetectTables = true;
            pageAnalysisParams.DetectText = true;
            pageAnalysisParams.ProhibitModelAnalysis = true;


            // With no additional languages configured, the engine's default language setting is
            // left unchanged.
            if (string.IsNullOrEmpty(config.AdditionalOCRLanguages))
            {
                return procParams;
            }

            try
            {
                var normalizedLanguageList = config.AdditionalOCRLanguages.Replace(" ", "");

                pageProcParams.RecognizerParams.SetPredefinedTextLanguage(
                                                                          string.Format(
                                                                                        FormatAdditionalLanguages,
                                                                                        normalizedLanguageList));
            }
            catch (Exception ex)
            {
                // A language list the engine rejects is only logged; processing continues with the
                // parameters built so far.
                Logger.Log(LogLevels.Error, ex);
            }

            return procParams;
        }

        public List<ZdCaptureBarcode> GetBarcodes(string filename, out ZdCaptureMetaData documentMetaData)
        {
            // Returns every barcode with its 1-based page number regardless of config, while
            // documentMetaData gets the same barcodes only when detection is enabled. The document
            // is also exported to a temporary PDF, which is then copied over the input file, so
            // the file at filename is replaced by the PDF. Unlike ConvertDocument, this method
            // neither checks nor changes Status.
            Log(LogLevels.Debug, "ImageConverter.GetBarcodes called for file: {0}", filename);
            Logger.LogMethodStart();

            var readBarodes = new List<ZdCaptureBarcode>();
            documentMetaData = new ZdCaptureMetaData();
            documentMetaData.Barcodes.Clear();
            CheckAbbyLimit();
            try
            {
                var document = GetDocument(filename);
                var tempConverted = GetTempFilename(filename);

                try
                {
                    var pageCount = document.Pages.Count;
                    bool barCodeDetectionRequired = IsBarcodeDetectionEnabled();

                    for (var page = 0; page < pageCount; page++)
                    {
                        var currentPage = document.Pages[page];
                        if (currentPage.ImageDocument != null)
                        {
                            var items = GetItemsFromBlocks(currentPage.Layout.Blocks);
                            foreach (var barcode in items)
                            {
                                readBarodes.Add(new ZdCaptureBarcode(barcode.ToString(), page + 1));
                                var message =
                                    $"ImageConverter.GetPagesWithBarcodes: {filename}: Barcode {barcode} discovered in page number {page + 1}";
                                Log(LogLevels.Debug, message);
                                if (barCodeDetectionRequired)
                                {
                                    documentMetaData.Barcodes.Add(new ZdCaptureBarcode(barcode.ToString(), page + 1));
                                }
                            }
                        }
                    }

                    ExportDocument(document, tempConverted);
                }
                finally
                {
                    document.Close();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    // The copy sits in the finally block, so it is attempted after the document is
                    // closed whether or not processing and export succeeded.
                    File.Copy(tempConverted, filename, true);
                }

                string message1;
                // Finding no barcode is not an error; it is logged as a warning and an empty list
                // is returned.
                if (readBarodes.Count == 0)
                {
                    message1 = $"No barcode found in the file {filename}";
                    Log(LogLevels.Warn, message1);
                }
                else
                {
                    message1 =
                        $"Successfully read the barcodes from the file {filename}";

                    Log(LogLevels.Debug, message1);
                }

                return readBarodes;
            }
            catch (Exception exception)
            {
                string message;
                if (exception is COMException)
                {
                    var hResult =
                        Marshal.GetHRForException(exception);

                    message =
                        $"The Abbyy engine threw an exception during the conversion of {filename}. Error code : {hResult.ToString()}";
                }
                else
                {
                    message =
                        $"An unexpected error occured during the conversion of {filename}";
                }

                Log(LogLevels.Error, exception, message);

                throw new DCConversionException(message, exception);
            }
        }

        private void CheckAbbyLimit()
        {
            // Throws DCLicenseLimitException when the limit is exceeded, and only logs warnings
            // when pages are running low or IsLicenseAboutToExpire returns true. _license must
            // already be set, because the total volume is read before any check.
            Logger.LogMethodStart();
            string message;
            var limit = _license.Volume[LicenseCounterMeasuringUnitEnum.LCM_Pages];
            if (IsConversionLimitExceeded())
            {
                message = $"The Abbyy license has been exceeded. 0 of {limit} conversion units remain.";
                Log(LogLevels.Error, message);
                throw new DCLicenseLimitException(message);
            }
            if (IsConversionLimitNear())
            {
                message =
                    $"Abbyy document conversion limit is near. You have {GetRemainingConversionUnits()} remaining conversions from a total of {limit}";
                Log(LogLevels.Warn, message);
            }

            if (IsLicenseAboutToExpire())
            {
                message = "Abbyy document conversion licence expires this month.";
                Log(LogLevels.Warn, message);
            }
        }

        private FRDocument GetDocument(string filename)
        {
            // Loads the image with skew correction, runs processing with GetProcessingParams and
            // synthesizes the document. The caller owns the returned document and must close it,
            // as ConvertDocument and GetBarcodes do in their finally blocks.
            var document = _engine.CreateFRDocument();

            var prepareProcImgMode = _engine.CreatePrepareImageMode();
            prepareProcImgMode.CorrectSkew = true;
            document.AddImageFile(filename, prepareProcImgMode, null);

            document.Process(GetProcessingParams());
            document.Synthesize(null);
            return document;
        }

        private static string GetTempFilename(string filename)
        {
            // The candidate name is the input's file name plus ".pdf" in the temp folder, so
            // scan.tif becomes scan.tif.pdf. Files with the same name in different folders map to
            // the same candidate, and an existing file there switches the name to a new GUID.
            var fileInfo = new FileInfo(filename);

            var tempConvertedFilename =
                Path.Combine(Path.GetTempPath(), fileInfo.Name + ".pdf");
            if (File.Exists(tempConvertedFilename))
            {
                tempConvertedFilename =
                    Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            }

            return tempConvertedFilename;
        }

        private bool IsBarcodeDetectionEnabled()
        {
            // Barcode detection is off when config.xml is missing; only a loaded config can enable
            // it.
            var retVal = false;

            var config = GetConfig();
            if (config != null)
            {
                retVal = config.EnableBarcodeDetection;
            }
            else
            {
                var message = "Failed to read config.xml";
                Log(LogLevels.Debug, message);
            }

            return retVal;
        }

        private int LoadEngineObject(ref IEngine engineToInit)
        {
            // Loads the engine library from the configured path, binds its three exports, creates
            // the engine and returns the HRESULT from InitializeEngine. On any exception the
            // partial load is undone and the exception is rethrown, so no library handle or
            // delegates are left behind.
            var retVal = 0;
            var config = GetConfig();

            _dllHandle = LoadLibraryEx(config.EngineDllPath, IntPtr.Zero, LoadWithAlteredSearchPath);

            try
            {
                if (_dllHandle == IntPtr.Zero)
                {
                    throw new Exception($"Can't load {config.EngineDllPath}");
                }

                // Each of the three exports is required; a missing one throws, and the catch below
                // frees the library.
                var initAddr = GetProcAddress(_dllHandle, "InitializeEngine");

                if (initAddr == IntPtr.Zero)
                {
                    throw new Exception("Can't find InitializeEngine function");
                }

                var dinitAddr = GetProcAddress(_dllHandle, "DeinitializeEngine");

                if (dinitAddr == IntPtr.Zero)
                {
                    throw new Exception("Can't find DeinitializeEngine function");
                }

                var dllFindCanUnloadNow = GetProcAddress(_dllHandle, "DllCanUnloadNow");
                if (dllFindCanUnloadNow == IntPtr.Zero)
                {
                    throw new Exception("Can't find DllCanUnloadNow function");
                }

                _initializeEngine = (InitializeEngine)Marshal.GetDelegateForFunctionPointer(initAddr,
                    typeof(InitializeEngine));
                _deinitializeEngine = (DeinitializeEngine)Marshal.GetDelegateForFunctionPointer(dinitAddr,
                    typeof(DeinitializeEngine));


                _dllCanUnloadNow = (DllCanUnloadNow)Marshal.GetDelegateForFunctionPointer(dllFindCanUnloadNow,
                    typeof(DllCanUnloadNow));

                retVal = _initializeEngine.Invoke(
                                                  config.CustomerProjectId,
                                                  config.LicensePath,
                                                  config.LicensePassword,
                                                  string.Empty,
                                                  string.Empty,
                                                  false,
                                                  ref engineToInit);

                Log(LogLevels.Debug, "Initializing frEngine...License Path: {0}, CustomerProjectId: {1}", config.LicensePath, config.CustomerProjectId);

                // Throws a COMException for a failure HRESULT; success codes, including nonzero
                // ones, fall through and are returned.
                Marshal.ThrowExceptionForHR(retVal);

                // At debug log level the engine writes its own log to a fixed file under the temp
                // folder.
                if (config.LogLevel == Logging.LogLevel.Debug)
                {
                    engineToInit.StartLogging(Path.Combine(Path.GetTempPath(), @"Dalmevel\ZdAbbyy.log"), true);
                }

                engineToInit.LoadPredefinedProfile(_barcodeRecognitionProfile);
                Log(LogLevels.Debug, "Current license is {0}", engineToInit.CurrentLicense?.SerialNumber);
                // The engine's current license is preferred; otherwise GetAbbyyLicense picks one
                // from the available licenses.
                if (engineToInit.CurrentLicense != null)
                {
                    _license = engineToInit.CurrentLicense;
                }
                else
                {
                    GetAbbyyLicense();
                }
            }
            catch (Exception)
            {
                // Clearing the engine and collecting twice releases its COM wrappers before
                // FreeLibrary unloads the code behind them. The bare throw keeps the original
                // exception and stack.
                engineToInit = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                FreeLibrary(_dllHandle);
                _dllHandle = IntPtr.Zero;
                _initializeEngine = null;
                _deinitializeEngine = null;
                _dllCanUnloadNow = null;
                throw;
            }

            return retVal;
        }

        internal void SetQualityPDF()
        {
            // Selects the accuracy-oriented barcode profile for the next engine load.
            _barcodeRecognitionProfile = "BarcodeRecognition_Accuracy";
        }

        internal void SetFilesize()
        {
            // Selects the speed-oriented barcode profile for the next engine load.
            _barcodeRecognitionProfile = "BarcodeRecognition_Speed";
        }
    }
}
