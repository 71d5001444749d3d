/*
 * Splits one page's text lines into e-mail body lines and command lines, and passes the command
 * lines to the shared static Storage. Before reading, Register makes sure Storage holds command
 * objects built for the current BatchLicensed value, so BatchLicensed must be set before the
 * constructor runs for a licence change to apply. A body start line turns collection on, and the
 * lines after it are kept as body text instead of being read as commands, until the end marker.
 */
using System;
using System.Collections.Generic;
using Dalmevel.Core.EmbeddedCommands;

namespace Dalmevel.Core
{
    /// <summary>
    /// Reads the embedded commands of one page's text into the shared Storage, and the e-mail
    /// body between "%%[bodytext]" and "%%[endbodytext]".
    /// </summary>
    public class EmbeddedCommand
    {
        private const string BodyTextStart = "bodytext";
        private const string BodyTextEnd = "endbodytext";
        /// <summary>
        /// The BatchLicensed value that Storage was last filled for; it is null until the first
        /// Register, so the first call always fills Storage.
        /// </summary>
        private static bool? registeredLicence;
        private readonly List<string> bodyLines = new List<string>();

        /// <summary>The commands by name; their values hold what the last page text set.</summary>
        public static EmbeddedCommandsStorage Storage { get; } = new EmbeddedCommandsStorage();

        /// <summary>Batch licence of the creator whose pages are read; delivery, archive folder and field commands honour it.</summary>
        public static bool BatchLicensed { get; set; }

        public EmbeddedCommand(List<string> pageText, bool fromCrystalReports)
        {
            Register();
            SingleValueParser parser = new SingleValueParser();
            bool inBody = false;
            // A null page text reads as no lines. The end marker is tested first, so
            // "%%[endbodytext]" closes the body rather than being kept as a body line.
            foreach (string line in pageText ?? new List<string>())
            {
                string value;
                if (parser.ParseSingleValue(line, BodyTextEnd, out value, fromCrystalReports))
                {
                    // This is true only when the end marker closes an open body; an end marker
                    // with no body open sets it back to false.
                    EndBodyTextFound = inBody;
                    inBody = false;
                }
                else if (inBody)
                {
                    bodyLines.Add(line);
                }
                else if (parser.ParseSingleValue(line, BodyTextStart, out value, fromCrystalReports))
                {
                    inBody = true;
                    // Text after the colon becomes the first body line, e.g. "%%[bodytext: Dear
                    // client]" starts the body with "Dear client".
                    if (value != string.Empty)
                        bodyLines.Add(value);
                }
                else
                {
                    Storage.ProcessLine(line, fromCrystalReports);
                }
            }
        }

        public string BodyText
        {
            get { return string.Join(Environment.NewLine, bodyLines); }
        }

        public bool EndBodyTextFound { get; private set; }

        private static void Register()
        {
            // The lock keeps two threads from filling Storage at once. The commands that take the
            // licence are rebuilt only when BatchLicensed changes from the value last used; a
            // repeated value returns early.
            lock (Storage)
            {
                if (registeredLicence == BatchLicensed)
                    return;
                IEmbeddedCommand[] commands =
                {
                    new StartDocumentEmbeddedCommand(), new BatchEmbeddedCommand(), new BatchPreviewEmbeddedCommand(), new FaxEmbeddedCommand(),
                    new PrintEmbeddedCommand(), new DeliveryEmbeddedCommand(BatchLicensed), new OutNameEmbeddedCommand(), new ClassTypeEmbeddedCommand(),
                    new ArchiveFolderEmbeddedCommand(BatchLicensed), new SaveAsPDFEmbeddedCommand(), new CoversheetEmbeddedCommand(),
                    new LetterheadEmbeddedCommand(), new ResolutionEmbeddedCommand(), new ChargeCodeEmbeddedCommand(), new PreviewEmbeddedCommand(),
                    new FromEmbeddedCommand(), new PriorityEmbeddedCommand(), new HyperlinkEmbeddedCommand(), new ArchiveDocumentEmbeddedCommand(),
                    new ArchiveDocumentTypeEmbeddedCommand(), new RecipientNameEmbeddedCommand(), new RecipientOrganisationEmbeddedCommand(),
                    new FieldsEmbeddedCommand(BatchLicensed), new PublishEmbeddedCommand(), new EmailFromEmbeddedCommand(), new EmailEmbeddedCommand(),
                    new EmailCcEmbeddedCommand(), new EmailBccEmbeddedCommand(), new StationeryEmbeddedCommand(), new AttachmentEmbeddedCommand(),
                    new FileAttachmentEmbeddedCommand(), new PDFFileEmbeddedCommand(), new TemplateEmbeddedCommand(), new SubjectEmbeddedCommand(),
                    new EmailFormatEmbeddedCommand(), new ExcludePageEmbeddedCommand()
                };
                foreach (IEmbeddedCommand command in commands)
                    Storage.Replace(command);
                registeredLicence = BatchLicensed;
            }
        }
    }
}
