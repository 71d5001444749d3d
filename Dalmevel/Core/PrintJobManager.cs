/*
 * Loads a print job from a group file through the injected reader and attaches the companion files
 * that hold its embedded commands, then later deletes every file of a finished job. LoadPrintJob
 * derives a control file name from reference text on the first page. When it gets one, it reads
 * that XML control file; otherwise it falls back to a .sub file beside the group file. Command
 * lines replace page text, and problems are reported by changing the group file's Status, in some
 * cases also raising Message. CleanupFiles depends on the AssociatedFiles list filled during
 * loading, so a job must be loaded before it is cleaned up.
 */
namespace Dalmevel.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Dalmevel.DataModel.Data;
    using Dalmevel.DataModel.Enums;
    using Dalmevel.DataModel.Events;
        using Dalmevel.DataModel.Interfaces;
    using Dalmevel.Utilities;

    public class PrintJobManager : IPrintJobManager, IMessageEvents
    {
        /// <summary>
        /// Raised with a translated error text when a control file, first-page reference or sub
        /// file cannot be used; it is invoked through ?. so nothing happens when no handler is
        /// attached.
        /// </summary>
        public event EventHandler<Dalmevel.DataModel.Events.MessageEventArgs> Message;

        private const string SUB_FILE_EXTENSION = ".sub";

        /// <summary>
        /// Set once by the constructor and used only by LoadPrintJob to produce the GroupFile.
        /// </summary>
        private IGroupFileReader groupFileReader;

        public PrintJobManager(IGroupFileReader groupFileReader)
        {
            this.groupFileReader = groupFileReader;
        }

        public GroupFile LoadPrintJob(string groupFileName)
        {
            GroupFile groupFile = this.groupFileReader.ReadGroupFile(groupFileName, true);

            // Corrupt, licensing-error and in-progress jobs are returned exactly as the reader
            // produced them, with no companion file lookup and no status change here.
            if (groupFile.Status == GroupFileStatus.Corrupt ||
                groupFile.Status == GroupFileStatus.LicensingError ||
                groupFile.Status == GroupFileStatus.InProgress)
            {
                return groupFile;
            }

            // When this prefix is blank, FindControlFileName returns an empty name, so only the
            // .sub fallback below can apply.
            string refPrefix = PageReference.GetReferencePrefix();

            string embeddedFileName = this.FindControlFileName(groupFile, refPrefix);
            // The sub file shares the group file's folder and base name, so a group file named
            // job1 with any extension pairs with job1.sub.
            string subFileName = Path.ChangeExtension(groupFile.FileName, SUB_FILE_EXTENSION);

            if (!string.IsNullOrEmpty(embeddedFileName))
            {
                // The control file is looked for next to the group file first, and then in the
                // printer output folder.
                string embImportFilename = Path.Combine(Path.GetDirectoryName(groupFile.FileName), embeddedFileName);

                if (!File.Exists(embImportFilename))
                {
                    embImportFilename = Path.Combine(ZDFileInfo.GetPrinterOutputFolder(), embeddedFileName);
                }

                // Only a Ready job is failed when the control file exists in neither folder; for
                // other statuses the output-folder path is still recorded so cleanup can try it
                // later.
                if (!File.Exists(embImportFilename) && groupFile.Status == GroupFileStatus.Ready)
                {
                    this.Message?.Invoke(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.Error, Translator.GetTranslatedString("errormsg.readprintcontrolfile")));
                    groupFile.Status = GroupFileStatus.Corrupt;
                    return groupFile;
                }

                // Recorded before the commands are read, so CleanupFiles can find this .xml file
                // even if reading it marks the job Corrupt.
                groupFile.AssociatedFiles.Add(embImportFilename);                

                // Get embedded commands from xml, we only need this if the job is close to completion
                if (groupFile.Status == GroupFileStatus.Ready)
                {
                    // This call may set Status to Corrupt, Cancelled or InProgress, and may remove
                    // pages whose commands are missing.
                    this.GetEmbeddedCommandsFromControlFile(groupFile, embImportFilename, refPrefix);
                }
            }
            else if (File.Exists(subFileName))
            {
                groupFile.AssociatedFiles.Add(subFileName);

                // Get embedded commands from .sub, we only need this if the job is close to completion
                if (groupFile.Status == GroupFileStatus.Ready)
                {
                    this.GetEmbeddedCommandsFromSubFile(groupFile, subFileName);
                }
            }

            return groupFile;
        }

        /// <summary>
        /// Deletes page images, page text files, page files, the group file and then the associated
        /// files, skipping any path that no longer exists. Licensing-error jobs keep all their
        /// files.
        /// </summary>
        public void CleanupFiles(GroupFile groupFile)
        {
            Logger.LogMethodStart();

            if (groupFile.Status == GroupFileStatus.LicensingError)
            {
                return;
            }

            // An IO or access error stops the remaining deletions and is only logged; any other
            // exception is logged and rethrown to the caller.
            try
            {
                // Attempt to delete any files that are associated with the group file
                foreach (GroupFilePage page in groupFile.Pages)
                {
                    if (File.Exists(page.FileName))
                    {
                        Logger.Log(LogLevels.Info, "Deleting file: {0}", page.FileName);
                        File.Delete(page.FileName);
                    }

                    if (File.Exists(page.TextFileName))
                    {
                        Logger.Log(LogLevels.Info, "Deleting file: {0}", page.TextFileName);
                        File.Delete(page.TextFileName);
                    }
                }

                foreach (string pageFile in groupFile.PageFiles)
                {
                    if (File.Exists(pageFile))
                    {
                        Logger.Log(LogLevels.Info, "Deleting file: {0}", pageFile);
                        File.Delete(pageFile);
                    }
                }

                if (File.Exists(groupFile.FileName))
                {
                    Logger.Log(LogLevels.Info, "Deleting file: {0}", groupFile.FileName);
                    File.Delete(groupFile.FileName);
                }

                // attempt to delete embedded command files
                {
                    string commandFilename = string.Empty;

                    // The first .xml path in AssociatedFiles is treated as the control file and
                    // taken out of the list, which changes the group file, so it is deleted after
                    // the files it lists.
                    foreach (string filename in groupFile.AssociatedFiles)
                    {
                        if (Path.GetExtension(filename) == ".xml")
                        {
                            commandFilename = filename;
                            Logger.Log(LogLevels.Info, "Control file found: {0}", commandFilename);
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(commandFilename))
                    {
                        groupFile.AssociatedFiles.Remove(commandFilename);
                    }

                    foreach (string filename in groupFile.AssociatedFiles)
                    {
                        if (File.Exists(filename))
                        {
                            Logger.Log(LogLevels.Info, "Deleting file: {0}", filename);
                            File.Delete(filename);
                        }
                    }

                    // Delete the control file after all its associated files
                    if (File.Exists(commandFilename))
                    {
                        Logger.Log(LogLevels.Info, "Deleting file: {0}", commandFilename);
                        File.Delete(commandFilename);
                    }
                }
            }
            catch (IOException x)
            {
                Logger.Log(LogLevels.Error, x, "An error occured attempting to cleanup print job files");
            }
            catch (UnauthorizedAccessException x)
            {
                Logger.Log(LogLevels.Error, x, "Failed to delete file, unauthorized");
            }
            catch (Exception x)
            {
                Logger.Log(LogLevels.Error, x, "Failed to delete a print job file.");
                throw;
            }
        }

        #region Private helper methods

        /// <summary>
        /// Returns the first page's PrintID plus ".xml", so a PrintID of 1234 gives "1234.xml". It
        /// returns an empty string when the prefix is blank or the first page has no reference.
        /// </summary>
        private string FindControlFileName(GroupFile groupFile, string refPrefix)
        {
            Logger.LogMethodStart();

            if (refPrefix.Trim().Equals(string.Empty))
            {
                return string.Empty;
            }

            // Expects the group file to have at least one page.
            GroupFilePage firstPage = groupFile.Pages[0];
            PageReference pageRef = this.GetZdReferenceForPage(firstPage, refPrefix);

            if (pageRef == null)
            {
                Logger.Log(LogLevels.Info, "Dalmevel reference not found on page");
                return string.Empty;
            }

            string controlFileName = pageRef.PrintID + ".xml";

            Logger.Log(LogLevels.Info, string.Format("Control File name: {0}", controlFileName));

            return controlFileName;
        }

        /// <summary>
        /// Walks the page's lines in order and returns a PageReference built from the text running
        /// from the prefix to the end of the first line that contains it, or null when no line
        /// does. For example, the line "xx" + prefix + "42" yields prefix + "42".
        /// </summary>
        private PageReference GetZdReferenceForPage(GroupFilePage page, string refPrefix)
        {
            Logger.LogMethodStart();

            foreach (string line in page.Text)
            {
                // We need to check for a reference string withing the text.
                // Most printers and applications create text files that are encoded with additional
                // characters. The way we decode these depends on which printer was used.
                int startPosition = line.IndexOf(refPrefix);
                if (startPosition >= 0)
                {
                    Logger.Log(LogLevels.Info, "Found reference on page");
                    return new PageReference(line.Substring(startPosition));
                }

                // Check if the text was encoded with Crystal Printer encoding
                string crystalFixed = CommonFunctions.ConvertWith29Offset(line, false);
            
                startPosition = crystalFixed.IndexOf(refPrefix);

                if (startPosition >= 0)
                {
                    Logger.Log(LogLevels.Info, "Found reference on page (crystal)");
                    return new PageReference(crystalFixed.Substring(startPosition));
                }
            }

            Logger.Log(LogLevels.Info, "Reference not found on page");
            return null;
        }

        /// <summary>
        /// Reads the control file, copies its cancelled or in-progress status onto the job, and
        /// requires every listed record file to exist. It then groups pages by reference and puts
        /// each group's command lines on the group's first page, dropping groups with no matching
        /// record.
        /// </summary>
        private void GetEmbeddedCommandsFromControlFile(GroupFile groupFile, string printControlFilename, string refPrefix)
        {
            Logger.LogMethodStart();

            ZdPrintControlFile controlFile = ZdPrintControlFile.Read(printControlFilename);

            // A null result from Read is treated as an unreadable control file, and the job is
            // marked Corrupt.
            if (controlFile == null)
            {
                this.Message?.Invoke(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.Error, Translator.GetTranslatedString("errormsg.readprintcontrolfile")));
                groupFile.Status = GroupFileStatus.Corrupt;
                return;
            }

            if (controlFile.Status == PrintStatus.Cancelled)
            {
                Logger.Log(LogLevels.Info, "Print job was cancelled");
                groupFile.Status = GroupFileStatus.Cancelled;
                return;
            }

            if (controlFile.Status == PrintStatus.InProgress)
            {
                Logger.Log(LogLevels.Info, "Print job still in progress");
                groupFile.Status = GroupFileStatus.InProgress;
                return;
            }

            // Each existing record file is added for later cleanup. The first missing one marks
            // the job Corrupt and stops processing, though records added before it stay in
            // AssociatedFiles.
            foreach (string embCommandsFilename in controlFile.Records)
            {
                if (File.Exists(embCommandsFilename))
                {
                    groupFile.AssociatedFiles.Add(embCommandsFilename);
                }
                else
                {
                    Logger.Log(LogLevels.Error, "Missing embedded command file: {0}", embCommandsFilename);
                    groupFile.Status = GroupFileStatus.Corrupt;
                    return;
                }
            }

            // Create a dictionary of [reference -> pages ] and use that to associate the files with the pages
            // we do it this way because some printers split the print jobs into different files
            // and some print jobs can have more pages than the number of embedded commands files
            // All pages with the same reference must use the same files
            PageReference currentRef = null;

            {
                Dictionary<string, List<GroupFilePage>> refDictionary = new Dictionary<string, List<GroupFilePage>>();

                foreach (GroupFilePage page in groupFile.Pages)
                {
                    PageReference refPage = this.GetZdReferenceForPage(page, refPrefix);

                    // No reference found
                    if (refPage == null)
                    {
                        // Page 1 should have a reference so we can terminate at this point
                        if (page.Number == 1)
                        {
                            Logger.Log(LogLevels.Error, "Page 1 did not have a reference on it");
                            this.Message?.Invoke(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.Error, Translator.GetTranslatedString("errormsg.referencenotfound")));
                            groupFile.Status = GroupFileStatus.Corrupt;
                            return;
                        }

                        // Use the reference of the previous page
                        refPage = currentRef;
                    }

                    // Keep track of the current reference, needed if a page does not have a reference
                    currentRef = refPage;

                    // Pages are grouped by their full reference string. For example, pages 1, 2
                    // and 3 with references R1, none and R2 give {R1: [1, 2], R2: [3]}.
                    if (!refDictionary.ContainsKey(refPage.Reference))
                    {
                        refDictionary.Add(refPage.Reference, new List<GroupFilePage>());
                    }

                    refDictionary[refPage.Reference].Add(page);
                }

                Logger.Log(LogLevels.Info, "BlackIceXMLConverter.GetEmbeddedCommands(): Processing embedded command files");

                foreach (string reference in refDictionary.Keys)
                {
                    List<GroupFilePage> pages = refDictionary[reference];
                    PageReference embCommandReference = new PageReference(reference);

                    bool found = false;

                    // Look through each of the command files till we find the correct one
                    foreach (string embeddedCommandsFilepath in controlFile.Records)
                    {
                        string recordName = Path.GetFileNameWithoutExtension(embeddedCommandsFilepath);

                        // A record matches when its file name without extension equals PrintID
                        // followed by RecordID; PrintID "P5" with RecordID "003" matches a file
                        // named P5003 with any extension.
                        if (recordName == (embCommandReference.PrintID + embCommandReference.RecordID))
                        {
                            string[] lines = File.ReadAllLines(embeddedCommandsFilepath);

                            // The commands are attached to the first page of the reference
                            pages[0].Text.Clear();
                            // Only the first page of the group receives the command lines; the
                            // group's other pages keep their own text.
                            pages[0].Text.AddRange(lines);

                            found = true;
                            break;
                        }
                    }

                    // No command file was found for the page, cleanup the file and dont process it
                    if (found == false)
                    {
                        Logger.Log(LogLevels.Info, "Could not find reference in control file, assuming skipped");

                        // The corresponding embedded command file was not found, do not process these pages
                        // instead they are placed in 'associated files'.
                        foreach (GroupFilePage skippedPage in pages)
                        {
                            // The image file is always recorded, while the text file is recorded
                            // only when the page has one.
                            groupFile.AssociatedFiles.Add(skippedPage.FileName);

                            if (!string.IsNullOrEmpty(skippedPage.TextFileName))
                            {
                                groupFile.AssociatedFiles.Add(skippedPage.TextFileName);
                            }

                            // Removal is from groupFile.Pages, while this loop walks the separate
                            // per-reference list, so that enumeration keeps going over all the
                            // group's pages.
                            groupFile.Pages.Remove(skippedPage);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the text of each page whose number appears in the sub file's EmbeddedCommands;
        /// pages without an entry keep their text. A page-count mismatch or a
        /// ZDBatchLoadFailedException marks the job Corrupt, and other exceptions propagate to the
        /// caller.
        /// </summary>
        private void GetEmbeddedCommandsFromSubFile(GroupFile groupFile, string subFilename)
        {
            Logger.LogMethodStart();

            try
            {
                SubFile subFile = new SubFile(subFilename);

                // Make sure the file has all the correct number of pages
                if (subFile.TotalPages != groupFile.TotalNumberOfPages)
                {
                    this.Message?.Invoke(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.Error, Translator.GetTranslatedString("errormsg.corruptbatch"), groupFile.DocumentName));
                    
                    string logMessage = string.Format("Page count not equal between sub and group file. Aborting processing of print job: {0}",
                        groupFile.FileName);
                    
                    Logger.Log(LogLevels.Error, logMessage);
                    groupFile.Status = GroupFileStatus.Corrupt;
                    return;
                }

                foreach (GroupFilePage page in groupFile.Pages)
                {
                    if (subFile.EmbeddedCommands.ContainsKey(page.Number))
                    {
                        page.Text = subFile.EmbeddedCommands[page.Number];
                    }
                }
            }
            catch (ZDBatchLoadFailedException ex)
            {
                Logger.Log(LogLevels.Error, ex);
                this.Message?.Invoke(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.Error, Translator.GetTranslatedString("errormsg.corruptbatch"), groupFile.DocumentName));
                groupFile.Status = GroupFileStatus.Corrupt;
            }
        }

        #endregion
    }
}
