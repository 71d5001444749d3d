using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.XPath;
using Dalmevel.Core.EmbeddedCommands;
using Dalmevel.DataModel;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Events;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{
    public partial class DocumentCreator : IDocumentCreator, IMessageEvents
    {
        public event EventHandler<FileCreatedEventArgs> DocumentCreated;
        public event EventHandler<FileCreatedEventArgs> BatchCreated;
        public event EventHandler<Dalmevel.DataModel.Events.MessageEventArgs> Message;

        private bool batchLicenced;
        private string outputFolder = string.Empty;
        private IClientSettingsProvider clientSettingsProvider;

        public DocumentCreator(string outputFolder, bool batchLicenced, IClientSettingsProvider clientSettingsProvider)
        {
            this.outputFolder = outputFolder;
            this.batchLicenced = batchLicenced;
            this.clientSettingsProvider = clientSettingsProvider;
        }

        public void ProcessGroupFile(GroupFile groupFile)
        {
            if (groupFile == null)
                throw new ArgumentNullException("groupFile");

            Logger.Log(LogLevels.DEBUG, "Processing group gile: {0} Document: {1}", groupFile.FileName, groupFile.DocumentName);
            EmbeddedCommand.BatchLicensed = batchLicenced;
            ExceptionHandler.Execute(() =>
            {
                int batchCount = 0;
                int docCount = 0;
                string docOriginalName = groupFile.DocumentName;
                string docName = groupFile.DocumentName;
                string currentBatchName = string.Empty;

                DocumentOriginal doc = new DocumentOriginal(docName, DocumentType.Normal);
                doc.HoldState = BatchDocumentStateType.Unhold;

                BatchDocument currentBatch = null;
                bool currentBatchHold = false;

                int pageNumber = 0;
            
                foreach (GroupFilePage page in groupFile.Pages)
                {
                    //Reset values of embedded commands
                    EmbeddedCommand.Storage.ResetItems();
                    
                    EmbeddedCommand e = new EmbeddedCommand(page.Text, groupFile.FromCrystalReports);
                    pageNumber++;
                    Logger.Log(LogLevels.DEBUG, "Embedded commands for page: {0}", pageNumber);
                    foreach (string item in EmbeddedCommand.Storage.Keys)
                    {
                        if (EmbeddedCommand.Storage[item] != null && EmbeddedCommand.Storage[item].Exist)
                        {
                            Logger.Log(LogLevels.DEBUG, "Name: {0} Value: {1}", item, EmbeddedCommand.Storage[item].ValueForLog);
                        }
                    }

                    try
                    {
                        //Check the new document flag
                        if (Convert.ToBoolean(EmbeddedCommand.Storage["StartDocumentEmbeddedCommand"].Value))
                        {
                            // The first page usually carries this flag while the document is still
                            // empty, so nothing is saved and only a warning is logged.
                            if (doc.IsEmpty())
                            {
                                //Document is empty so don't save it
                                Logger.Log(LogLevels.WARNING, String.Format(Translator.GetTranslatedString("errormsg.emptydoc"), doc.Name));
                            }
                            else
                            {
                                //Save new page elements (these will be in the group file)
                                if (doc.Name == String.Empty)
                                {
                                    //Try and use the filename...
                                    doc.Name = docName;
                                }
                                doc.OriginalName = doc.Name;

                                // A batch member gets the "zdi" extension and a standalone
                                // document "zdd"; the name may be altered to stay unique in the
                                // output folder.
                                string zddFileName = DocumentLoader.GetUniqueFileName(outputFolder, doc.Name,
                                    currentBatch == null ? "zdd" : "zdi", false, doc.NameFromEmbComm);

                                // The name is only synced to the unique file name when the
                                // document has a root section.
                                if (doc.RootSection != null)
                                {
                                    //Reset name if it is changed in the UniqueFileName function
                                    doc.Name = Path.GetFileNameWithoutExtension(zddFileName);
                                }
                                doc.FileName = zddFileName;

                                // The client's default e-mail format applies only when no format
                                // command was accepted for this document.
                                if (!doc.IsFormatSet)
                                {
                                    doc.DeliveryInfo.EmailFormat = (EmailFormats) clientSettingsProvider.GetDefaultEmailFormat();
                                }

                                doc.SetDefaultRecipientNameAndOrganisation();
                                doc.SetAddressing();

                                //Apply accessories!
                                if (!ApplyAccessories(doc, currentBatch))
                                {
                                    doc.HoldState = BatchDocumentStateType.Hold;
                                    currentBatchHold = true;
                                }

                                // batchCount > 0 is always true whenever currentBatch is set here,
                                // so the batch id in practice follows currentBatch alone.
                                if (batchLicenced && currentBatch != null && batchCount > 0)
                                {
                                    doc.BatchId = currentBatch.Id;
                                    doc.Save();
                                    // DocumentCreated is raised without a null check, so a
                                    // listener must be attached before processing.
                                    DocumentCreated(this, new FileCreatedEventArgs(doc.FileName));
                                    Logger.Log(LogLevels.DEBUG, "New document in batch saved");
                                }
                                else
                                {
                                    doc.BatchId = Guid.Empty;
                                    doc.Save();
                                    DocumentCreated(this, new FileCreatedEventArgs(doc.FileName));
                                    Logger.Log(LogLevels.DEBUG, "New standard document saved");
                                }
                            }

                            //Reset for next doc
                            doc = new DocumentOriginal(docName, DocumentType.Normal);
                            doc.HoldState = BatchDocumentStateType.Unhold;
                            docCount++;
                            Logger.Log(LogLevels.DEBUG, String.Format("Starting new document '{0}'", doc.Name));

                            LoadLog.Add(String.Format("Starting new document '{0}'", doc.Name));
                        }

                        //Look for batch embedded command
                        // A batch command only takes effect when batching is licensed; otherwise
                        // pages fall through to standalone documents and currentBatch stays null
                        // for the whole file.
                        if (EmbeddedCommand.Storage["BatchEmbeddedCommand"] != null && EmbeddedCommand.Storage["BatchEmbeddedCommand"].Exist && batchLicenced)
                        {
                            string batchName = string.Empty;
                            bool defaultBatchName = false;
                            // An empty batch command value means "batch under the print job's
                            // document name", and the batch is flagged as carrying a default name.
                            if (EmbeddedCommand.Storage["BatchEmbeddedCommand"].Value.ToString() != string.Empty)
                            {
                                batchName = ZdConst.ReplaceChar(EmbeddedCommand.Storage["BatchEmbeddedCommand"].Value.ToString(), ZdConst.InvalidFolderChars, ' ');
                            }
                            else
                            {
                                batchName = docOriginalName;
                                defaultBatchName = true;
                            }

                            //Check to see if the batch needs to be closed
                            if (currentBatch != null && batchName != currentBatchName)
                            {
                                // Any document held while this batch was open forces the batch
                                // into preview, overriding the setting or a preview command.
                                if (currentBatchHold)
                                {
                                    currentBatch.PreviewBatch = true;
                                }

                                currentBatch.Save();
                                
                                // BatchCreated is raised without a null check, so a listener must
                                // be attached before processing or this throws once a batch
                                // closes.
                                BatchCreated(this, new FileCreatedEventArgs(currentBatch.FileName));
                                Logger.Log(LogLevels.DEBUG, "Batch saved: {0}", currentBatch.Name);
                                currentBatch = null;
                            }

                            //Create a new batch if none is current
                            if (currentBatch == null)
                            {
                                // The new batch starts with the client's hold-for-preview setting;
                                // a later preview command on a page can overwrite it.
                                currentBatch = new BatchDocument(outputFolder, batchName, clientSettingsProvider.GetHoldBatchForPreview(), defaultBatchName);
                                currentBatch.Id = Guid.NewGuid();
                                currentBatch.PreviewBatch = clientSettingsProvider.GetHoldBatchForPreview();
                                currentBatchName = batchName;
                                batchCount++;
                                // The hold flag is per batch, so problems from an earlier batch do
                                // not spill into this one.
                                currentBatchHold = false;
                            }
                        }

                        //Look for recipient's name documents
                        if (EmbeddedCommand.Storage["RecipientNameEmbeddedCommand"] != null &&
                            EmbeddedCommand.Storage["RecipientNameEmbeddedCommand"].Value.ToString() != string.Empty)
                        {
                            // Recipient name and organisation become dynamic fields, so later
                            // commands on this page can reference them in their text.
                            doc.Fields.AddField("Name", EmbeddedCommand.Storage["RecipientNameEmbeddedCommand"].Value.ToString(), false, DynamicsFieldType.STRING, false);
                        }

                        //Look for organisation name documents
                        if (EmbeddedCommand.Storage["RecipientOrganisationEmbeddedCommand"] != null &&
                            EmbeddedCommand.Storage["RecipientOrganisationEmbeddedCommand"].Value.ToString() != string.Empty)
                        {
                            doc.Fields.AddField("Organization", EmbeddedCommand.Storage["RecipientOrganisationEmbeddedCommand"].Value.ToString(), false, DynamicsFieldType.STRING, false);
                        }

                        //Look for hold batch for preview flags
                        if (EmbeddedCommand.Storage["BatchPreviewEmbeddedCommand"] != null && 
                            EmbeddedCommand.Storage["BatchPreviewEmbeddedCommand"].Exist && batchLicenced && currentBatch != null)
                        {
                            Logger.Log(LogLevels.DEBUG, "Setting currentBatch.PreviewBatch = " + EmbeddedCommand.Storage["BatchPreviewEmbeddedCommand"].Value.ToString());
                            // A preview command only affects the batch that is open after this
                            // page's batch command has been handled.
                            currentBatch.PreviewBatch = Convert.ToBoolean(EmbeddedCommand.Storage["BatchPreviewEmbeddedCommand"].Value);
                        }

                    //Apply the fields
                    if (((List<FieldItem>)EmbeddedCommand.Storage["FieldsEmbeddedCommand"].Value).Count > 0)
                    {
                        List<FieldItem> fields = (List<FieldItem>) EmbeddedCommand.Storage["FieldsEmbeddedCommand"].Value;
                        foreach (FieldItem field in fields)
                        {
                            doc.Fields.AddField(field.Key, field.Value, field.Archive, field.Type, false);
                        }
                    }

                    // The output name is field-expanded, stripped of characters invalid in folders
                    // and trimmed; if nothing remains the current name is kept.
                    if (EmbeddedCommand.Storage["OutNameEmbeddedCommand"] != null && EmbeddedCommand.Storage["OutNameEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string realName = EmbeddedCommand.Storage["OutNameEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref realName, doc.Fields);
                        Logger.Log(LogLevels.DEBUG, "DocName renamed = '{0}'", realName);
                        realName = ZdConst.ReplaceChar(realName, ZdConst.InvalidFolderChars, ' ');
                        realName = realName.Trim();
                        if (realName.Length != 0)
                        {
                            doc.Name = realName;
                            // Marking the name as command-given is passed to the unique-name
                            // lookup when the document is saved.
                            doc.NameFromEmbComm = true;
                        }
                    }

                    //Deal with hyperlink flags
                    if (EmbeddedCommand.Storage["HyperlinkEmbeddedCommand"] != null && EmbeddedCommand.Storage["HyperlinkEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        doc.HyperLink = EmbeddedCommand.Storage["HyperlinkEmbeddedCommand"].Value.ToString();
                    }

                    //Deal with publish flags
                    if (EmbeddedCommand.Storage["PublishEmbeddedCommand"] != null && EmbeddedCommand.Storage["PublishEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        doc.DeliveryInfo.Publish = EmbeddedCommand.Storage["PublishEmbeddedCommand"].Value.ToString();
                    }

                    //Deal with archive document flags
                    if (EmbeddedCommand.Storage["ArchiveDocumentEmbeddedCommand"] != null && EmbeddedCommand.Storage["ArchiveDocumentEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        doc.ArchiveDocument = EmbeddedCommand.Storage["ArchiveDocumentEmbeddedCommand"].Value.ToString();
                    }

                    //Deal with archive document type flags
                    if (EmbeddedCommand.Storage["ArchiveDocumentTypeEmbeddedCommand"] != null && EmbeddedCommand.Storage["ArchiveDocumentTypeEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        doc.ArchiveDocumentType = EmbeddedCommand.Storage["ArchiveDocumentTypeEmbeddedCommand"].Value.ToString();
                    }

                    //Deal with archive folder flags (archive folder and file store)
                    if (EmbeddedCommand.Storage["ArchiveFolderEmbeddedCommand"] != null)
                    {
                        try
                        {
                            // The archive command yields three parts: folder, store location and
                            // the client subfolder setting (upper-cased); folders and stores
                            // accumulate with ';' across pages.
                            string[] autocmd = (string[])EmbeddedCommand.Storage["ArchiveFolderEmbeddedCommand"].Value;
                            if (autocmd[0] != String.Empty)
                            {                                
                                if (doc.ArchiveFolder == string.Empty)
                                {
                                    doc.ArchiveFolder = autocmd[0];
                                }
                                else
                                {
                                    doc.ArchiveFolder = doc.ArchiveFolder + ";" + autocmd[0];
                                }
                                doc.ClientSubfolders = autocmd[2].ToUpper();
                            }
                            if (autocmd[1] != String.Empty)
                            {
                                if (doc.ArchiveStoreLocation == string.Empty)
                                {
                                    doc.ArchiveStoreLocation = autocmd[1];
                                }
                                else
                                {
                                    doc.ArchiveStoreLocation = doc.ArchiveStoreLocation + ";" + autocmd[1];
                                }
                            }

                        }
                        catch (Exception)
                        {
                            // A malformed archive command clears every folder collected so far,
                            // not just this page's, and holds the document.
                            doc.ArchiveFolder = string.Empty;
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.errorinautocmdarchivefolder"), EmbeddedCommand.Storage["ArchiveFolderEmbeddedCommand"].Value.ToString());
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }


                    //Look for email addresses
                    foreach (string address in (ArrayList) EmbeddedCommand.Storage["EmailEmbeddedCommand"].Value)
                    {
                        // Every recipient, path and printer value is checked against invalid path
                        // characters before use; a bad value is skipped, reported and holds the
                        // document and its batch.
                        if (address.IndexOfAny(ZdConst.InvalidPathChars) == -1)
                        {
                            string emailTo = address;
                            // Commas in To addresses become ';' separators; Cc and Bcc values are
                            // passed through unchanged.
                            emailTo = emailTo.Replace(',', ';');
                            Document.ReplaceDynamicFields(ref emailTo, doc.Fields);
                            doc.DeliveryInfo.AppendEmailTo(emailTo);
                            Logger.Log(LogLevels.DEBUG, String.Format("Adding EmailTo '{0}'", emailTo));
                        }
                        else
                        {
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinemailautocmd"), address);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }
                    foreach (string ccAddress in (ArrayList) EmbeddedCommand.Storage["EmailCcEmbeddedCommand"].Value)
                    {
                        if (ccAddress.IndexOfAny(ZdConst.InvalidPathChars) == -1)
                        {
                            string emailCc = ccAddress;
                            Document.ReplaceDynamicFields(ref emailCc, doc.Fields);
                            doc.DeliveryInfo.AppendEmailCc(emailCc);
                            Logger.Log(LogLevels.DEBUG, String.Format("Adding EmailTo '{0}'", emailCc));
                        }
                        else
                        {
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinemailautocmd"), ccAddress);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }
                    foreach (string bccAddress in (ArrayList) EmbeddedCommand.Storage["EmailBccEmbeddedCommand"].Value)
                    {
                        if (bccAddress.IndexOfAny(ZdConst.InvalidPathChars) == -1)
                        {
                            string emailBcc = bccAddress;
                            Document.ReplaceDynamicFields(ref emailBcc, doc.Fields);
                            doc.DeliveryInfo.AppendEmailBcc(emailBcc);
                            Logger.Log(LogLevels.DEBUG, String.Format("Adding EmailTo '{0}'", emailBcc));
                        }
                        else
                        {
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinemailautocmd"), bccAddress);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }

                    //Look for Fax numbers
                    foreach (string number in (string[])EmbeddedCommand.Storage["FaxEmbeddedCommand"].Value)
                    {
                        if (number.IndexOfAny(ZdConst.InvalidPathChars) == -1)
                        {
                            string fax = number;
                            Document.ReplaceDynamicFields(ref fax, doc.Fields);
                            doc.DeliveryInfo.AppendFaxNumber(fax);
                            Logger.Log(LogLevels.DEBUG, String.Format("Adding Fax '{0}'", fax));
                        }
                        else
                        {
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinfaxautocmd"), number);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }

                    //Deal with stationery
                    foreach (string stationery in (string[])EmbeddedCommand.Storage["StationeryEmbeddedCommand"].Value)
                    {
                        if (stationery.IndexOfAny(ZdConst.InvalidPathChars) == -1)
                        {
                            string stationeryFile = stationery;
                            Document.ReplaceDynamicFields(ref stationeryFile, doc.Fields);
                            // A stationery name without an extension gets "zds"; any extension
                            // resolving to another type is rejected.
                            if (Path.GetExtension(stationeryFile) == string.Empty)
                            {
                                stationeryFile = Path.ChangeExtension(stationeryFile, "zds");
                            }
                            DocumentType stationeryType = ZDFileInfo.GetDocumentTypeFromExtension(Path.GetExtension(stationeryFile));

                            if (stationeryType == DocumentType.Stationery)
                            {
                                Logger.Log(LogLevels.DEBUG, String.Format("Adding stationery '{0}'", stationeryFile));
                                doc.AccessoryFiles.AddFile(stationeryFile, null, stationeryType, 0, false);
                            }
                            else
                            {
                                string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidstationeryfile"), stationery);
                                if (Message != null)
                                    Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                                doc.HoldState = BatchDocumentStateType.Hold;
                                currentBatchHold = true;
                            }
                        }
                        else
                        {
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinstationeryautocmd"), stationery);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }

                    //Deal with attachments
                    foreach (AttachmentItem attachItem in (AttachmentItem[])EmbeddedCommand.Storage["AttachmentEmbeddedCommand"].Value)
                    {
                        string attachment = attachItem.Attachment;
                        if (attachment.IndexOfAny(ZdConst.InvalidPathChars) == -1)
                        {
                            string attachFile = attachment;
                            Document.ReplaceDynamicFields(ref attachFile, doc.Fields);
                            if (Path.GetExtension(attachFile) == string.Empty)
                            {
                                // An attachment without an extension gets "zda"; normal,
                                // attachment, PDF and fax documents are all added as attachments.
                                attachFile = Path.ChangeExtension(attachFile, "zda");
                            }
                            RenderOrderEnum renderOrder = RenderOrderEnum.Default;
                            if (attachItem.OnTop.HasValue)
                            {
                                // OnTop left unset keeps the default render order; true or false
                                // chooses which layer draws on top.
                                renderOrder = attachItem.OnTop.Value ? RenderOrderEnum.AttachmentOnTop : RenderOrderEnum.StationeryOnTop;
                            }
                            DocumentType attachType = ZDFileInfo.GetDocumentTypeFromExtension( Path.GetExtension(attachFile));
                            switch (attachType)
                            {
                                case DocumentType.Normal:
                                case DocumentType.Attachment:
                                case DocumentType.PDF:
                                case DocumentType.FaxDoc:
                                    {
                                        Logger.Log(LogLevels.DEBUG, String.Format("Adding attachment '{0}'", attachFile));
                                        doc.AccessoryFiles.AddFile(attachFile, DocumentType.Attachment, attachItem.Stationery, renderOrder);
                                        break;
                                    }
                                default:
                                    {
                                        string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidattachmentfile"), attachment);
                                        if (Message != null)
                                            Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                                        doc.HoldState = BatchDocumentStateType.Hold;
                                        currentBatchHold = true;
                                        break;
                                    }
                            }
                        }
                        else
                        {
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinattachmentautocmd"), attachment);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }

                    //Deal with file attachments
                    foreach (string s in (List<string>)EmbeddedCommand.Storage["FileAttachmentEmbeddedCommand"].Value)
                    {
                        string sError = string.Empty;
                        string attachment = s;
                        Document.ReplaceDynamicFields(ref attachment, doc.Fields);

                        //see if we have invalid chars (reported file name parsing problems with EDMS names)
                        if (attachment.IndexOfAny(ZdConst.InvalidPathChars) != -1)
                        {
                            sError = string.Format(Translator.GetTranslatedString("errormsg.invalidcharinfileattachmentautocmd"), s);
                            LoadLog.Add(sError);
                            Logger.Log(LogLevels.ERROR, "Invalid character in fileattachment: " + s);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sError));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                            continue;
                        }

                        //The attachment must be an existing local file or a well formed absolute URI
                        string fileWithPrefix = Uri.EscapeUriString(attachment);
                        if (!File.Exists(attachment) && !Uri.IsWellFormedUriString(fileWithPrefix , UriKind.Absolute))
                        {
                            sError = string.Format(Translator.GetTranslatedString("errormsg.missingfileinfileattachmentautocmd"), attachment);
                            LoadLog.Add(sError);
                            Logger.Log(LogLevels.ERROR, "Cannot find local file to attach: " + attachment);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sError));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                            continue;
                        }

                        doc.FileAttachments.AddFileAttachment(attachment);
                        Logger.Log(LogLevels.DEBUG, String.Format("Adding file attachment '{0}'", attachment));
                    }

                    //Deal with pdfs...
                    foreach (string pdf in (string[])EmbeddedCommand.Storage["PDFFileEmbeddedCommand"].Value)
                    {
                        string pdfFile = pdf;
                        Document.ReplaceDynamicFields(ref pdfFile, doc.Fields);
                        if (pdfFile.IndexOfAny(ZdConst.InvalidPathChars) == -1)
                        {
                            if (Path.GetExtension(pdfFile) == string.Empty)
                            {
                                pdfFile = Path.ChangeExtension(pdfFile, "pdf");
                            }
                            doc.AccessoryFiles.AddFile(pdfFile, DocumentType.PDF, false);
                            Logger.Log(LogLevels.DEBUG, String.Format("Adding pdf attachment '{0}'", pdfFile));
                        }
                        else
                        {
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinpdfautocmd"), pdf);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }


                    //Deal with templates
                    foreach (string template in (string[])EmbeddedCommand.Storage["TemplateEmbeddedCommand"].Value)
                    {
                        Logger.Log(LogLevels.DEBUG, "Found template embedded command: " + template);
                        string templateFile = template;
                        Document.ReplaceDynamicFields(ref templateFile, doc.Fields);
                        if (templateFile.IndexOfAny(ZdConst.InvalidPathChars) == -1)
                        {
                            if (Path.GetExtension(templateFile) == string.Empty)
                            {
                                templateFile = Path.ChangeExtension(templateFile, "zdt");
                            }
                            Logger.Log(LogLevels.DEBUG, String.Format("Adding template '{0}'", templateFile));
                            doc.AccessoryFiles.AddFile(templateFile, DocumentType.Template, false);
                        }
                        else
                        {
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharintemplateautocmd"), template);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }

                    //Apply ClassType command
                    if (EmbeddedCommand.Storage["ClassTypeEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string classtype = EmbeddedCommand.Storage["ClassTypeEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref classtype, doc.Fields);
                        doc.ClassType = classtype;
                    }

                    //Apply Delivery command
                    if (((List<DeliveryType>)EmbeddedCommand.Storage["DeliveryEmbeddedCommand"].Value).Count > 0)
                    {
                        doc.DeliveryOption = (List<DeliveryType>) EmbeddedCommand.Storage["DeliveryEmbeddedCommand"].Value;
                    }
                
                    //Deal with printer flags
                    foreach (string printer in (ArrayList) EmbeddedCommand.Storage["PrintEmbeddedCommand"].Value)
                    {
                        string printerName = printer;
                        try
                        {
                            //For problem with EDMS in document name
                            printerName = printerName.Replace(',', ';');
                            // "*" stands for the machine's default printer; commas become ';'
                            // separators.
                            if (printerName == "*")
                            {
                                printerName = GetSystemDefaultPrinter();
                            }
                            Document.ReplaceDynamicFields(ref printerName, doc.Fields);
                            doc.DeliveryInfo.AppendPrinter(printerName);
                            Logger.Log(LogLevels.DEBUG, String.Format("BlackIceConverter.DoConversion adding Printer '{0}'", printerName));
                        }
                        catch (Exception ex)
                        {
                            Logger.Log(LogLevels.INFO, String.Format(Translator.GetTranslatedString("errormsg.abortautocmdprint"), printerName));
                            Logger.Log(LogLevels.DEBUG, "Exception is: " + ex.Message);
                            string sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinprinterautocmd"), printer);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }

                    //Set the saveaspdfflag
                    if (EmbeddedCommand.Storage["SaveAsPDFEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string saveAsPdf = EmbeddedCommand.Storage["SaveAsPDFEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref saveAsPdf, doc.Fields);
                        doc.SaveAsPdf = saveAsPdf;
                    }

                    //Deal with emailfrom flags
                    if (EmbeddedCommand.Storage["EmailFromEmbeddedCommand"] != null && EmbeddedCommand.Storage["EmailFromEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string emailFrom = EmbeddedCommand.Storage["EmailFromEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref emailFrom, doc.Fields);

                        string sMessage = string.Empty;
                        bool bValid = true;

                        if (emailFrom.IndexOfAny(ZdConst.InvalidPathChars) > -1)
                        {
                            bValid = false;
                            sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidcharinemailautocmd"), emailFrom);
                        }
                        else if (emailFrom.Contains(";"))
                        {
                            // One trailing ';' is tolerated and stripped; any other ';' means
                            // several senders and is rejected.
                            if (emailFrom.Trim().EndsWith(";"))
                            {
                                emailFrom = emailFrom.Trim().Substring(0, emailFrom.Trim().Length - 1);
                            }
                            else
                            {
                                bValid = false;
                                sMessage = String.Format(Translator.GetTranslatedString("errormsg.canonlysendfromoneaddress"), emailFrom);
                            }
                        }

                        if (bValid)
                        {
                            doc.DeliveryInfo.EmailFrom = emailFrom;
                            Logger.Log(LogLevels.DEBUG, String.Format("Adding EmailFrom '{0}'", emailFrom));
                        }
                        else
                        {
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }

                    }

                    //Deal with subject flags
                    if (EmbeddedCommand.Storage["SubjectEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string subject = EmbeddedCommand.Storage["SubjectEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref subject, doc.Fields);
                        doc.DeliveryInfo.Subject = subject;
                    }

                    //Deal with emailFormat flags
                    if (EmbeddedCommand.Storage["EmailFormatEmbeddedCommand"] != null && EmbeddedCommand.Storage["EmailFormatEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string emailFormat = EmbeddedCommand.Storage["EmailFormatEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref emailFormat, doc.Fields);
                        string sMessage = string.Empty;
                        try
                        {
                            // Format names match the enum case-insensitively; a parse failure
                            // holds the document.
                            EmailFormats format = (EmailFormats)Enum.Parse(typeof(EmailFormats), emailFormat, true);
                            doc.DeliveryInfo.EmailFormat = format;
                            doc.IsFormatSet = true;
                            Logger.Log(LogLevels.DEBUG, String.Format("Adding EmailFormat '{0}'", emailFormat));
                        }
                        catch (Exception)
                        {
                            Logger.Log(LogLevels.ERROR, String.Format("Failed to apply EmailFormat '{0}'", emailFormat));
                            sMessage = String.Format(Translator.GetTranslatedString("errormsg.invalidemailformatcommand"), emailFormat);
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }

                    //Deal with bodytext
                    if (e.BodyText.Length > 0)
                    {
                        if (e.EndBodyTextFound)
                        {
                            string body = e.BodyText;
                            // Line breaks become HTML breaks when the accepted format, or the
                            // client default if none was given, is HTML.
                            if(doc.IsFormatSet && doc.DeliveryInfo.EmailFormat == EmailFormats.HTML || !doc.IsFormatSet && clientSettingsProvider.GetDefaultEmailFormat() == (int)EmailFormats.HTML)
                                body = body.Replace(Environment.NewLine, "<BR />");
                            Document.ReplaceDynamicFields(ref body, doc.Fields);
                            doc.DeliveryInfo.BodyText = body;
                        }
                        else
                        {
                            // Body text with no end marker is discarded and holds the document.
                            string sMessage = Translator.GetTranslatedString("errormsg.endbodytextnotfound");
                            if (Message != null)
                                Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (currentBatch == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (currentBatch == null ? string.Empty : currentBatch.Name), string.Empty, sMessage));
                            doc.HoldState = BatchDocumentStateType.Hold;
                            currentBatchHold = true;
                        }
                    }

                    //Deal with coversheet
                    if (EmbeddedCommand.Storage["CoversheetEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string coversheet = EmbeddedCommand.Storage["CoversheetEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref coversheet, doc.Fields);
                        doc.FaxOptions.Coversheet = coversheet;
                    }

                    //Deal with letterhead
                    if (EmbeddedCommand.Storage["LetterheadEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string letterhead = EmbeddedCommand.Storage["LetterheadEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref letterhead, doc.Fields);
                        doc.FaxOptions.Letterhead = letterhead;
                    }

                    //Deal with charge code
                    if (EmbeddedCommand.Storage["ChargeCodeEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string chargeCode = EmbeddedCommand.Storage["ChargeCodeEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref chargeCode, doc.Fields);
                        doc.FaxOptions.ChargeCode = chargeCode;
                    }

                    //Deal with fax preview flag
                    if (EmbeddedCommand.Storage["PreviewEmbeddedCommand"].Exist)
                    {
                        doc.FaxOptions.HoldForPreview = Convert.ToBoolean(EmbeddedCommand.Storage["PreviewEmbeddedCommand"].Value);
                    }
                    //Deal with priority flag
                    if (Convert.ToInt16(EmbeddedCommand.Storage["PriorityEmbeddedCommand"].Value) != 0)
                    {
                        doc.FaxOptions.Priority = Convert.ToInt16(EmbeddedCommand.Storage["PriorityEmbeddedCommand"].Value);
                    }
                    //Deal with resolution flag
                    if (Convert.ToInt16(EmbeddedCommand.Storage["ResolutionEmbeddedCommand"].Value) != 0)
                    {
                        doc.FaxOptions.Resolution = Convert.ToInt16(EmbeddedCommand.Storage["ResolutionEmbeddedCommand"].Value);
                    }
                    //Deal with from flag
                    if (EmbeddedCommand.Storage["FromEmbeddedCommand"].Value.ToString().Length > 0)
                    {
                        string from = EmbeddedCommand.Storage["FromEmbeddedCommand"].Value.ToString();
                        Document.ReplaceDynamicFields(ref from, doc.Fields);
                        doc.FaxOptions.From = from;
                    }
                    }
                    catch (ApplicationException appEx)
                    {
                        Logger.Log(LogLevels.WARNING, String.Format("BlackIceConverter:DoConversion '{0}'", appEx.Message));
                        currentBatchHold = true;
                        continue;
                    }

                    //If autocmd print is here then default it to the system one
                    if (doc.DeliveryOption.Contains(DeliveryType.emailandfaxandprint) || doc.DeliveryOption.Contains(DeliveryType.emailandprint) || doc.DeliveryOption.Contains(DeliveryType.faxandprint) || doc.DeliveryOption.Contains(DeliveryType.print))
                    {
                        if (String.IsNullOrEmpty(doc.PrinterName))
                        {
                            string defaultPrinter = GetSystemDefaultPrinter();
                            doc.DeliveryInfo.AppendPrinter(defaultPrinter);
                        }
                    }

                    //Add the page unless told to exclude it
                    if (!Convert.ToBoolean(EmbeddedCommand.Storage["ExcludePageEmbeddedCommand"].Value))
                    {
                        Section root = doc.RootSection;
                        if (root != null)
                        {
                            root.AddPage(page.FileName, ZDFileInfo.GetImageTypeFromExtension(Path.GetExtension(page.FileName)));
                        }
                    }
                }

                //Now save the document (the last bit!)
                if (doc.IsEmpty())
                {
                    StaticEvents.DocumentLoadFailed(String.Format(Translator.GetTranslatedString("errormsg.emptydoc"), doc.Name),string.Empty , true);
                    Logger.Log(LogLevels.ERROR, String.Format(Translator.GetTranslatedString("errormsg.emptydoc"), doc.Name));
                }
                else
                {
                    if (doc.Name == String.Empty)
                    {
                        //Try and use the filename...
                        doc.Name = docName;
                    }
                    doc.OriginalName = doc.Name;

                    string zddFileName = string.Empty;
                    zddFileName = DocumentLoader.GetUniqueFileName(outputFolder, doc.Name, (currentBatch == null ? "zdd" : "zdi"), false, doc.NameFromEmbComm);

                    if (doc.RootSection != null)
                    {
                        //Reset name if it is changed in the UniqueFileName function
                        doc.Name = Path.GetFileNameWithoutExtension(zddFileName);
                    }
                    doc.FileName = zddFileName;

                    if (!doc.IsFormatSet)
                    {
                        doc.DeliveryInfo.EmailFormat = (EmailFormats)clientSettingsProvider.GetDefaultEmailFormat();
                    }

                    doc.SetDefaultRecipientNameAndOrganisation();
                    doc.SetAddressing();

                    //Apply accessories!
                    if (!ApplyAccessories(doc, currentBatch))
                    {
                        doc.HoldState = BatchDocumentStateType.Hold;
                        currentBatchHold = true;
                    }

                    if (batchLicenced && currentBatch != null && batchCount > 0)
                    {
                        doc.BatchId = currentBatch.Id;
                        doc.Save();
                        DocumentCreated(this, new FileCreatedEventArgs(doc.FileName));
                    }
                    else
                    {
                        // Unlike the mid-file save, this branch leaves BatchId as set on the
                        // document, without resetting it to empty.
                        doc.Save();
                        DocumentCreated(this, new FileCreatedEventArgs(doc.FileName));
                    }
                }

                //Save the current batch
                if (currentBatch != null)
                {
                    Logger.Log(LogLevels.DEBUG, String.Format("Saving batch. PreviewBatch = {0}", currentBatch.PreviewBatch));
                    if (currentBatchHold)
                    {
                        currentBatch.PreviewBatch = true;
                    }

                    currentBatch.Save();
                    
                    BatchCreated(this, new FileCreatedEventArgs(currentBatch.FileName));
                }

            });
        }

        /// <summary>
        /// Apply accessories to document
        /// </summary>
        private bool ApplyAccessories(DocumentOriginal document, BatchDocument batchDocument)
        {
            bool ret = true;

            for (int i = 0; i < document.AccessoryFiles.Count; i++)
            {
                string file = string.Empty;
                try
                {
                    AccessoryFile accessoryFile = document.AccessoryFiles.GetAccessoryFile(i);
                    if (!accessoryFile.Applied)
                    {
                        file = accessoryFile.FileName;
                        Logger.Log(LogLevels.DEBUG, "About to apply accessory");
                        document.ApplyAccessory(accessoryFile, null);
                        Logger.Log(LogLevels.DEBUG, "Finished applying accessory");
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(LogLevels.ERROR, ex, "Error Applying accessory");
                    ret = false;
                    if (Message != null)
                        Message(this, new Dalmevel.DataModel.Events.MessageEventArgs(LogMessageType.ERROR, (batchDocument == null ? LogMessageOwnerType.DOCUMENT : LogMessageOwnerType.BATCH), (batchDocument == null ? string.Empty : batchDocument.Name), document.Name, Translator.GetTranslatedString("errormsg.applyingaccessory"), file, ex.Message));
                    //Keep going for expected errors so that as many accessories as possible are applied
                    if (!(ex is InvalidCastException || ex is DataException || ex is ArgumentException ||
                        ex is NullReferenceException ||
                        ex is IOException || ex is ApplicationException || ex is FormatException ||
                        ex is WebException || ex is FileNotFoundException || ex is UnauthorizedAccessException))
                    {
                        throw;
                    }
                }
            }

            //Check to see if there is an empty section when we have finished apply accessories and if there is then delete it
            if (document.RootSection != null && document.RootSection.PageCount == 0)
            {
                document.DeleteSection(document.RootSection);
            }

            return ret;
        }

        /// <summary>
        /// A fresh PrinterSettings reports the default printer of the machine running this code.
        /// </summary>
        private string GetSystemDefaultPrinter()
        {
            PrinterSettings settings = new PrinterSettings();
            return settings.PrinterName;
        }

    }

}
