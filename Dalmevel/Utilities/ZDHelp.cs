/*
 * Opens topics of a compiled HTML help file for the application. On its first call, ShowHelp fills
 * a static table mapping HelpId values to topic page names. It then builds the help file path from
 * the executable's folder and the translator's culture, and shows the mapped page, or the Welcome
 * page for an id without an entry. Help errors are reported to the user in a translated message
 * box; argument and not-supported errors stop there, and all others are rethrown.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Dalmevel.Core;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Abstract with only static members, so it is used without instances.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public abstract class ZDHelp
    {
        /// <summary>
        /// Stays null until the first ShowHelp call fills it; later calls reuse the same table.
        /// </summary>
        private static Hashtable topicsTable;
        /// <summary>
        /// Created when the class is first used, and passed as the owner of every help window
        /// instead of the caller's control.
        /// </summary>
        private static Form parentFormForHelpPopup = new Form();

        /// <summary>
        /// Every member has an entry in InitTopicsTable, so a new member needs a matching Add there
        /// or it opens the Welcome page.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public enum HelpId
        {
            Welcome,
            Stationery,
            Annotation,
            Attachment,
            DocAttachment,
            DocTemplate,
            PDFFile,
            DeliveryOptions,
            Accessories,
            DocExplorer,
            ReadingPane,
            Thumbnail,
            ConfigOptions,
            AutoSend,
            AddStationery,
            AddAttachment,
            AddPdfDoc,
            CreateTemplate,
            AddTemplate,
            PrintToZd,
            ZenvoVel,
            SendDocViaEmail,
            AddressBook,
            OriginalDoc,
            GetStarted,
            UseThumbnail,
            GeneralConfig,
            MainLicencing,
            EnterLicenceNumber,
            UserManagement,
            UserInformation,
            MainNetFolders,
            AddNetFolders,
            EditNetFolders,
            EnterRegistrationCode,
            ActDbConfig,
            ArchivingClient,
            ArchivingAdmin,
            Resubmit,
            OptionsGeneral,
            OptionsLicensing,
            OptionsPdf,
            OptionsAct,
            OptionsDiagnostics,
            OptionsFonts,
            OptionsScanner,
            FaxOptions,
            SendDocViaFax,
            UpgradingFromEval,
            RequestTrialLicense,
            Registration,
            RegisterEvalSyst,
            RegisterFromDiffP,
            MergeDocuments,
            ChangeAutomationSettings,
            BatchPreviewPane,
            SendDocumentsAsBatch,
            Batch,
            WorkItem,
            Automation,
            BatesNumbering,
            MergeFiles,
            MailServerSettings
        }

        /// <summary>
        /// Each id may be added only once, since Hashtable.Add throws ArgumentException on a
        /// duplicate key. The values are page names inside the help file, not paths on disk.
        /// </summary>
        private static void InitTopicsTable()
        {
            topicsTable = new Hashtable();
            topicsTable.Add(HelpId.Welcome, "Welcome.htm");
            topicsTable.Add(HelpId.ZenvoVel, "WhatDalmevelCanDoForYou.htm");
            topicsTable.Add(HelpId.GetStarted, "turtorial1gettingstarted.htm");
            topicsTable.Add(HelpId.Stationery, "What_is_electronic_stationery.htm");
            topicsTable.Add(HelpId.Annotation, "What_is_an_annotation.htm");
            topicsTable.Add(HelpId.Attachment, "What_are_attachments.htm");
            topicsTable.Add(HelpId.DocAttachment, "What_are_Document_attachments.htm");
            topicsTable.Add(HelpId.DocTemplate, "What_are_Document_Templates.htm");
            topicsTable.Add(HelpId.PDFFile, "What_are_PDF_files.htm");
            topicsTable.Add(HelpId.DeliveryOptions, "What_are_the_delivery_options.htm");
            topicsTable.Add(HelpId.Accessories, "What_is_the_Accessories_option.htm");
            topicsTable.Add(HelpId.DocExplorer, "What_is_the_Document_Explorer_.htm");
            topicsTable.Add(HelpId.ReadingPane, "What_is_the_reading_pane.htm");
            topicsTable.Add(HelpId.Thumbnail, "What_is_the_thumbnail_view.htm");
            topicsTable.Add(HelpId.ConfigOptions, "What_settings_are_there.htm");
            topicsTable.Add(HelpId.OriginalDoc, "What_is_the_original_document.htm");

            topicsTable.Add(HelpId.ActDbConfig, "ActDatabaseSettings.htm");
            topicsTable.Add(HelpId.PrintToZd, "How_to_Print_to_the_Dalmevel_P.htm");
            topicsTable.Add(HelpId.AutoSend, "How_to_automate_document_sendi.htm");
            topicsTable.Add(HelpId.AddStationery, "How_to_add_stationary_to_your_.htm");
            topicsTable.Add(HelpId.AddAttachment, "How_to_add_a_document_attachme.htm");
            topicsTable.Add(HelpId.CreateTemplate, "How_to_create_a_document_templ.htm");
            topicsTable.Add(HelpId.SendDocViaEmail, "How_to_send_a_document_via_ema.htm");
            topicsTable.Add(HelpId.AddPdfDoc, "How_to_include_PDF_files.htm");
            topicsTable.Add(HelpId.AddTemplate, "How_to_use_a_document_template.htm");
            topicsTable.Add(HelpId.AddressBook, "How_to_use_an_address_book.htm");
            topicsTable.Add(HelpId.UseThumbnail, "How_to_use_the_thumbnail_view.htm");
            topicsTable.Add(HelpId.Resubmit, "Resend_a_sent_PDF.htm");

            topicsTable.Add(HelpId.ArchivingClient, "Archiving.htm");
            topicsTable.Add(HelpId.ArchivingAdmin, "Archiving2.htm");
            topicsTable.Add(HelpId.OptionsGeneral, "General_Settings.htm");
            topicsTable.Add(HelpId.OptionsLicensing, "Licensing.htm");
            topicsTable.Add(HelpId.OptionsPdf, "PDF_Security.htm");
            topicsTable.Add(HelpId.OptionsAct, "ACT.htm");
            topicsTable.Add(HelpId.OptionsDiagnostics, "Diagnostics.htm");
            topicsTable.Add(HelpId.OptionsFonts, "Fonts.htm");
            topicsTable.Add(HelpId.OptionsScanner, "Scanning.htm");
            topicsTable.Add(HelpId.FaxOptions, "Set_faxing_options.htm");
            topicsTable.Add(HelpId.SendDocViaFax, "Send_a_document_via_fax.htm");
            topicsTable.Add(HelpId.MergeDocuments, "Merge_Documents.htm");


            topicsTable.Add(HelpId.GeneralConfig, "GeneralConfiguration.htm");

            topicsTable.Add(HelpId.MainLicencing, "ZenvoVellicencing.htm");
            topicsTable.Add(HelpId.EnterLicenceNumber, "Enterlicencenumber.htm");

            topicsTable.Add(HelpId.UserManagement, "UserManagement.htm");
            topicsTable.Add(HelpId.MainNetFolders, "Sharednetworkfolders.htm");
            topicsTable.Add(HelpId.AddNetFolders, "Addafolder.htm");
            topicsTable.Add(HelpId.EditNetFolders, "Edit_a_folder.htm");
            topicsTable.Add(HelpId.EnterRegistrationCode, "EnterRegistrationCode.htm");
            topicsTable.Add(HelpId.UpgradingFromEval, "Upgrading_from_an_evaluation_s.htm");
            topicsTable.Add(HelpId.RequestTrialLicense, "Requesting_a_trial_license.htm");
            topicsTable.Add(HelpId.Registration, "Registration.htm");
            topicsTable.Add(HelpId.RegisterEvalSyst, "Registering_an_Evaluation_syst.htm");
            topicsTable.Add(HelpId.RegisterFromDiffP, "Registering_from_a_different_P.htm");

            topicsTable.Add(HelpId.SendDocumentsAsBatch, "Send_documents_as_a_batch.htm");
            topicsTable.Add(HelpId.ChangeAutomationSettings, "Change_the_automation_settings.htm");
            topicsTable.Add(HelpId.BatchPreviewPane, "The_batch_preview_pane.htm");
            topicsTable.Add(HelpId.Batch, "A_batch.htm");
            topicsTable.Add(HelpId.WorkItem, "Document.htm");
            topicsTable.Add(HelpId.Automation, "Automation.htm");

            topicsTable.Add(HelpId.BatesNumbering, "Bates_Numbering.htm");
            topicsTable.Add(HelpId.UserInformation, "User_Information.htm");
            topicsTable.Add(HelpId.MergeFiles, "Combine.htm");
            topicsTable.Add(HelpId.MailServerSettings, "configuremailserversettings.htm");
        }


        /// <summary>
        /// Needs no setup from callers, because the topic table is built on demand here.
        /// </summary>
        public static void ShowHelp(Control parent, HelpId id)
        {
            try
            {
                if (topicsTable == null)
                {
                    InitTopicsTable();
                }
                // The help file is looked up next to the executable, not in the current directory.
                string path = Path.GetDirectoryName(Application.ExecutablePath);
                // The file name depends on Translator.CultureInfo, so every culture needs its own
                // dalmevel_<culture>.chm file.
                string filename = "dalmevel_" + Translator.CultureInfo + ".chm";
                // Example: with the executable in folder D and a culture string of "en-US", the
                // path is D\dalmevel_en-US.chm.
                path = Path.Combine(path, filename);

                HelpNavigator nav = HelpNavigator.Topic;

                // Ids missing from the table fall back to the Welcome page rather than failing.
                if (topicsTable.Contains(id))
                {
                    Help.ShowHelp(parentFormForHelpPopup, path, nav, topicsTable[id]);
                }
                else
                {
                    Help.ShowHelp(parentFormForHelpPopup, path, nav, topicsTable[HelpId.Welcome]);
                }

            }
            catch (Exception e)
            {
                // The user sees the message for every failure, before it is decided whether to
                // swallow or rethrow it.
                ZDMessageBox.ShowError(null, string.Format(Translator.GetTranslatedString("errormsg.openhelpfile"), e.Message));

                if (e is ArgumentException ||
                    e is NotSupportedException)
                {
                    //Just means help error has occurred    
                }
                else
                {
                    throw;
                }

            }
        }
    }


}
