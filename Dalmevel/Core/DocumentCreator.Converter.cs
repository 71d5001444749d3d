/*
 * Lets a DocumentCreator act as the converter for "grp" print-job files. Initialize stores the
 * file name and options, DoConversion loads and processes the job, and CleanUpFiles passes the
 * loaded job back to the PrintJobManager, so the calls must come in that order. DoConversion
 * collects the file names raised through DocumentCreated and BatchCreated while ProcessGroupFile
 * runs, and returns them in the order they were raised. The creator also answers its own
 * IClientSettingsProvider calls with the format and hold values given to Initialize.
 */
using System;
using System.Collections.Generic;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Events;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.FileSystem;

namespace Dalmevel.Core
{
    /// <summary>
    /// The document creator as the group file (.grp) converter of DocumentConverter: reads the
    /// print job, creates its documents and returns their file names.
    /// </summary>
    public partial class DocumentCreator : IConverter, IClientSettingsProvider
    {
        private readonly PrintJobManager printJobManager = new PrintJobManager(new GroupFileReader(3));
        private string groupFileName;
        private EmailFormats defaultEmailFormat;
        private bool batchHoldForPreview;
        private bool processEmbeddedCommands;
        private GroupFile groupFile;

        public DocumentCreator()
        {
            // The creator is its own settings provider, so the explicit interface methods below
            // report what Initialize stored.
            this.clientSettingsProvider = this;
        }

        public string GetFileExtensionHandled()
        {
            return "grp";
        }

        public void Initialize(string filename, EmailFormats defaultEmailFormat, bool batchLicensed, bool batchHoldForPreview, bool processEmbeddedCommands, string outputFolder)
        {
            this.groupFileName = filename;
            this.defaultEmailFormat = defaultEmailFormat;
            this.batchLicenced = batchLicensed;
            this.batchHoldForPreview = batchHoldForPreview;
            this.processEmbeddedCommands = processEmbeddedCommands;
            this.outputFolder = outputFolder;
            // With groupFile cleared, CleanUpFiles does nothing until the next DoConversion loads
            // a job.
            this.groupFile = null;
        }

        public List<string> DoConversion()
        {
            List<string> created = new List<string>();
            // The handlers come off in finally, so a later conversion never adds to this list,
            // even if loading or processing throws.
            EventHandler<FileCreatedEventArgs> collect = (sender, e) => created.Add(e.FileName);
            DocumentCreated += collect;
            BatchCreated += collect;
            try
            {
                groupFile = printJobManager.LoadPrintJob(groupFileName);
                // A null job, or a status other than Ready, gives back an empty list.
                if (groupFile != null && groupFile.Status == GroupFileStatus.Ready)
                {
                    // When embedded commands are off, each page's text is cleared so no command
                    // line is read from it.
                    if (!processEmbeddedCommands)
                        groupFile.Pages.ForEach(page => page.Text.Clear());
                    ProcessGroupFile(groupFile);
                }
            }
            finally
            {
                DocumentCreated -= collect;
                BatchCreated -= collect;
            }
            return created;
        }

        public void CleanUpFiles()
        {
            if (groupFile != null)
                printJobManager.CleanupFiles(groupFile);
        }

        int IClientSettingsProvider.GetDefaultEmailFormat()
        {
            return (int)defaultEmailFormat;
        }

        bool IClientSettingsProvider.GetHoldBatchForPreview()
        {
            return batchHoldForPreview;
        }
    }
}
