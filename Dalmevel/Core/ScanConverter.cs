/*
 * Turns a scan control file (.zsc) into one saved document. Initialize stores the settings and
 * parses the file's name, image and resolution lines into fields. DoConversion adds each listed
 * image as a page of a new document's root section and saves it under a unique name in the output
 * folder. CleanUpFiles then deletes the control file and the listed images. Initialize must run
 * first, because it resets and fills the lists the other two methods read.
 */
namespace Dalmevel.Core
{
    using System;
    using System.IO;
    using System.Collections.Generic;

    using Dalmevel.DataModel.Enums;
    using Dalmevel.Utilities;

    internal class ScanConverter : IConverter
    {
        /// <summary>
        /// Each prefix is matched case-sensitively at the very start of a control file line.
        /// </summary>
        private const string GRP_FILE_NAME_STR = "FileName=";
        private const string GRP_JOB_NAME_STR = "Document name=";
        private const string GRP_HORIZ_RES = "Horizontal Resolution=";
        private const string GRP_VERT_RES = "Vertical Resolution=";

        /// <summary>
        /// Kept as the document name when the control file has no Document name line.
        /// </summary>
        protected string DocumentName = "New Document";
        protected string FileName;
        protected EmailFormats DefaultEmailFormat;
        protected string outputFolder;

        /// <summary>
        /// Holds the control file plus every image path read from it, which CleanUpFiles deletes.
        /// </summary>
        protected List<string> filesToDelete = new List<string>();
        protected List<string> scannedFiles = new List<string>();

        /// <summary>
        /// These stay 0 until a resolution line is read, and Initialize does not reset them.
        /// </summary>
        protected float horizontalResolution;
        protected float verticalResolution;

        /// <summary>
        ///  File extention handled by the 'Scan Converter' is .zsc
        /// </summary>
        public string GetFileExtensionHandled()
        {
            return "zsc";
        }

        /// <summary>
        /// Only the file name, email format and output folder are stored; the batch,
        /// hold-for-preview and embedded-command flags are just logged.
        /// </summary>
        public void Initialize(string filename, EmailFormats defaultEmailFormat, bool batchLicensed, bool batchHoldForPreview, bool processEmbeddedCommands, string outputFolder)
        {
            Logger.Log(LogLevels.Info, string.Format("ScanConverter.Initialize(): Filename: {0} Email Format: {1} Batch: {2} Hold For Preview: {3} Process Commands: {4}", filename, defaultEmailFormat, batchLicensed, batchHoldForPreview, processEmbeddedCommands));

            // Clearing both lists lets one instance be initialized again for another control file.
            this.filesToDelete.Clear();
            this.scannedFiles.Clear();

            this.FileName = filename;
            this.DefaultEmailFormat = defaultEmailFormat;
            this.outputFolder = outputFolder;

            this.filesToDelete.Add(filename);

            // --- read OCM data
            this.ReadControlFile();
        }

        /// <summary>
        /// Returns a list with the saved document's file name. When no page was added, it returns
        /// an empty list after raising DocumentLoadFailed and logging the error.
        /// </summary>
        public List<string> DoConversion()
        {
            Logger.Log(LogLevels.Info, "ScanConverter.DoConversion()");

            List<string> filesConverted = new List<string>();          

            // create a new document for output
            DocumentOriginal originalDoc = new DocumentOriginal(this.DocumentName, DocumentType.Normal);

            Section curSection;

            // Add each page created from the scan to the document.
            foreach (string bmpFileName in this.scannedFiles)
            {
                curSection = originalDoc.RootSection;

                // With no root section, no pages are added and the document stays empty.
                if (curSection != null)
                {
                    curSection.AddPage(bmpFileName, ZDFileInfo.GetImageTypeFromExtension(Path.GetExtension(bmpFileName)), this.horizontalResolution, this.verticalResolution);
                }
            }

            if (originalDoc.IsEmpty())
            {
                StaticEvents.DocumentLoadFailed(string.Format(Translator.GetTranslatedString("errormsg.emptydoc"), originalDoc.Name), string.Empty, true);
                
                Logger.Log(LogLevels.Error, string.Format(Translator.GetTranslatedString("errormsg.emptydoc"), originalDoc.Name));
            }
            else
            {
                // Save the Original Name before we change it based on scan code
                // We do this because we need to tell the repository what the original
                // name of the document is (so we can pre-populate distribution choices)
                originalDoc.OriginalName = originalDoc.Name;
                
                string zddFileName = string.Empty;
                
                // The document is then renamed to this unique file name without its extension,
                // which can differ from the job name when a file with that name already exists.
                zddFileName = DocumentLoader.GetUniqueFileName(this.outputFolder, originalDoc.Name, "zdd", false, originalDoc.NameFromEmbComm);

                if (originalDoc.RootSection != null)
                {
                    originalDoc.Name = Path.GetFileNameWithoutExtension(zddFileName);
                }

                originalDoc.FileName = zddFileName;
                originalDoc.HoldState = BatchDocumentStateType.Unhold;

                // The default email format is applied only when the document has not already set
                // one.
                if (!originalDoc.IsFormatSet)
                {
                    originalDoc.DeliveryInfo.EmailFormat = this.DefaultEmailFormat;
                }

                originalDoc.SetDefaultRecipientNameAndOrganisation();

                originalDoc.Save();
                filesConverted.Add(originalDoc.FileName);
            }

            return filesConverted;
        }

        /// <summary>
        /// Only an IOException is caught, and it is logged per file; any other exception stops the
        /// loop and propagates to the caller.
        /// </summary>
        public void CleanUpFiles()
        {
            foreach (string fileToDelete in filesToDelete)
            {
                try
                {
                    File.Delete(fileToDelete);
                }
                catch (IOException)
                {
                    Logger.Log(LogLevels.Info, string.Format("ScanConverter.CleanUpFiles() Unable to delete file: {0}", fileToDelete));
                }
            }
        }

        /// <summary>
        /// Reads the control file line by line. A later Document name line overrides an earlier
        /// one, and FileName lines add images in order, which becomes the page order.
        /// </summary>
        private void ReadControlFile()
        {
            using (StreamReader SR = new StreamReader(this.FileName))
            {
                string curLine = string.Empty;

                while ((curLine = SR.ReadLine()) != null)
                {
                    if (curLine.StartsWith(GRP_JOB_NAME_STR))
                    {
                        string documentName = this.GetLineValue(curLine, GRP_JOB_NAME_STR);
                        
                        Logger.Log(LogLevels.Info, string.Format("ScanConverter.ReadControlFile() Document Name from control file (i.e. job name) = '{0}'", documentName));
                        
                        // Characters that are invalid in folder names are replaced with spaces,
                        // and the result is trimmed.
                        documentName = ZdConst.ReplaceChar(documentName, ZdConst.InvalidFolderChars, ' ');
                        documentName = documentName.Trim();

                        this.DocumentName = documentName;
                    }
                    else if (curLine.StartsWith(GRP_FILE_NAME_STR))
                    {
                        string bmpFileName = this.GetLineValue(curLine, GRP_FILE_NAME_STR);

                        // When the listed image path does not exist, a file with the same name in
                        // the control file's folder is used instead. For example, D:\scan\p1.bmp
                        // becomes C:\in\p1.bmp when the control file is in C:\in and that file
                        // exists; otherwise the listed path is kept.
                        if (!File.Exists(bmpFileName))
                        {
                            if (File.Exists(Path.GetDirectoryName(this.FileName) + "\\" + Path.GetFileName(bmpFileName)))
                            {
                                bmpFileName = Path.GetDirectoryName(this.FileName) + "\\" + Path.GetFileName(bmpFileName);
                            }
                        }

                        Logger.Log(LogLevels.Info, string.Format("ScanConverter.ReadControlFile() bmpFileName = '{0}'", bmpFileName));

                        this.scannedFiles.Add(bmpFileName);
                        this.filesToDelete.Add(bmpFileName);
                    }
                    else if (curLine.StartsWith(GRP_HORIZ_RES))
                    {
                        string hres = this.GetLineValue(curLine, GRP_HORIZ_RES);
                        
                        if (!string.IsNullOrEmpty(hres))
                        {
                            // float.Parse throws on non-numeric text, and that exception
                            // propagates out of Initialize.
                            this.horizontalResolution = float.Parse(hres);
                        }
                    }
                    else if (curLine.StartsWith(GRP_VERT_RES))
                    {
                        string vres = this.GetLineValue(curLine, GRP_VERT_RES);

                        if (!string.IsNullOrEmpty(vres))
                        {
                            this.verticalResolution = float.Parse(vres);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Drops the prefix and surrounding spaces, so "FileName= a.bmp " gives "a.bmp".
        /// </summary>
        private string GetLineValue(string line, string header)
        {
            return line.Substring(header.Length).Trim();
        }
    }
}
