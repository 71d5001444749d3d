/*
 * Picks a converter for a file by its extension, gives it the settings held in this object's
 * properties, runs it and returns the paths or names it produces. The converter list is built once
 * in the constructor. The settings are read again on each DoConversion call, so they must be set
 * before that call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dalmevel.DataModel.Enums;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{
    public class DocumentConverter : IDocumentConverter
    {
        public List<IConverter> Converters { get; private set; }

        public DocumentConverter()
        {
            this.DefaultEmailFormat = EmailFormats.Text;
            Converters = GetAvailableConverters();
            this.OutputFolder = ZDFileInfo.GetLocalFolder();
        }

        private List <IConverter> GetAvailableConverters()
        {
            return new  List<IConverter>(){ new DocumentCreator(), new ScanConverter()};
            
        }

        public EmailFormats DefaultEmailFormat { get; set; }

        public bool BatchLicensed { get; set; }

        public  bool BatchHoldForPreview { get; set; }

        public bool DeleteAfterImport { get; set; }

        public bool ProcessEmbeddedCommands { get; set; }

        public string OutputFolder { get; set; }

        public List<String> DoConversion(String filename)
        {
            Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Informational, String.Format("DocumentConverter.DoConversion() Filename: {0}", filename));
            // Lower-cases the extension and drops its dot, so "Report.PDF" becomes "pdf". Each
            // converter's handled extension is lower-cased too.
            string extension = Path.GetExtension(filename).ToLower().TrimStart(new char[] { '.' });

            // Only the first converter whose extension matches is used, because the loop returns
            // from inside it.
            foreach (IConverter converter in this.Converters)
            {
                if (converter.GetFileExtensionHandled().ToLower() == extension)
                {
                    converter.Initialize(filename, this.DefaultEmailFormat, this.BatchLicensed, this.BatchHoldForPreview, this.ProcessEmbeddedCommands, this.OutputFolder);

                    List <String>results = converter.DoConversion();
                    if (this.DeleteAfterImport)
                    {
                        Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Informational, "DocumentConverter.DoConversion() Cleaning up files");
                         // Cleanup runs only after DoConversion returns, so an exception thrown
                         // during conversion skips it.
                         converter.CleanUpFiles();
                    }
                    return results;
                }
            }
            Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Informational, "DocumentConverter.DoConversion() Unknown file type, could not convert");
            // An unmatched extension gives an empty list, not null.
            return new List<String>();
        }

    }
}
