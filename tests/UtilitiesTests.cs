/*
 * Tests the PDF, archive, settings, configuration, licence, mail, logging and download helpers,
 * mostly against files in a temporary folder of their own. WritePdf builds small valid PDFs by
 * hand, so the PDF tests need no fixture files. ImageDocument builds two-page image documents from
 * bitmaps made by CoreTests.Bitmap. Tests that change the per-user settings, the configuration
 * cache, the registry or the mail outbox first record the old state, then restore it or remove
 * what they added in a finally block. SmtpReceiver serves a single loopback SMTP session on a
 * background thread for the send test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using Dalmevel.Core;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.Outlook.OM;
using Dalmevel.Utilities;
using Dalmevel.Utilities.Email;
using Microsoft.Win32;
using Xunit;

namespace Dalmevel.Tests
{
    /// <summary>
    /// Utilities: PDF production and utilities, archive, settings, licence state and helpers.
    /// </summary>
    public class UtilitiesTests : IDisposable
    {
        /// <summary>
        /// Unique for each instance, and Dispose deletes it recursively, so files written there
        /// need no cleanup of their own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ut-" + Guid.NewGuid().ToString("N"));

        public UtilitiesTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes a PDF with one page per text, each showing its text in Helvetica.
        /// </summary>
        internal static string WritePdf(string path, params string[] pageTexts)
        {
            // Object numbers are list positions plus one: 1 is the catalog, 2 the page tree and 3
            // the font, then each page adds a page object and its content stream. Page i is object
            // 4 + 2i, so with two pages Kids reads [4 0 R 6 0 R].
            int n = pageTexts.Length;
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, n).Select(i => (4 + 2 * i) + " 0 R")) + "] /Count " + n + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            foreach (string text in pageTexts)
            {
                // The text goes between the parentheses as it stands, so callers pass words
                // without parentheses or backslashes.
                string content = "BT /F1 24 Tf 72 700 Td (" + text + ") Tj ET";
                // Before this Add, Count equals the page's own number minus one, so Count + 2 is
                // the stream's number: for the first page Count is 3, the page is 4 and its stream
                // 5.
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (objects.Count + 2) + " 0 R >>");
                // Length counts characters, which equals bytes only because the file is written as
                // ASCII.
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            var pdf = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                // The builder length is the byte offset of the object because every character is
                // ASCII.
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // The cross-reference table has one entry per object plus free entry 0, and each used
            // entry is a ten-digit offset, generation 00000 and n.
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            // startxref gives the table's offset so a reader can find the table from the end of
            // the file.
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }

        [Fact]
        public void TrackerProCombinesPdfsWithBookmarksAndCopiesPages()
        {
            var tracker = new TrackerPro();
            string body = WritePdf(Path.Combine(dir, "body.pdf"), "Body one", "Body two");
            string attachment = WritePdf(Path.Combine(dir, "att.pdf"), "Attachment");
            string combined = Path.Combine(dir, "combined.pdf");

            // The body has two pages and the attachment one, so the combined file has three pages
            // in two sections and an outline entry for each.
            Assert.True(tracker.CombinePDFs(body, new Dictionary<string, string> { { attachment, "invoice.doc" } }, combined, true));

            Assert.Equal(3, tracker.GetPages(combined));
            Assert.Equal(2, tracker.CountSections(combined, 0));
            Assert.Equal(2, tracker.GetSections(combined, out _));
            var outline = PdfSharp.Pdf.IO.PdfReader.Open(combined, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).Outlines;
            // The body gets a fixed title; the attachment gets "Attachment - " plus its display
            // name without the extension.
            Assert.Equal(new[] { "Email Body", "Attachment - invoice" }, outline.Select(o => o.Title).ToArray());

            string copy = Path.Combine(dir, "copy.pdf");
            // The copy has two pages, Body two and Attachment, so the last two arguments start at
            // page 2 and take two pages.
            tracker.CopyPages(combined, copy, 2, 2);
            Assert.Equal(2, tracker.GetPages(copy));
            // ExtractTextToFile returns the path of the text file it writes.
            string text = File.ReadAllText(tracker.ExtractTextToFile(copy));
            Assert.Contains("Body two", text);
            Assert.Contains("Attachment", text);
            Assert.DoesNotContain("Body one", text);
        }

        [Fact]
        public void TrackerProSetsInfoAndSecurityAndChecksThePassword()
        {
            var tracker = new TrackerPro();
            string file = WritePdf(Path.Combine(dir, "doc.pdf"), "Secret");

            tracker.SetInfo(file, "The title", "", "The author", "", "Creator");
            var info = PdfSharp.Pdf.IO.PdfReader.Open(file, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).Info;
            Assert.Equal("The title", info.Title);
            Assert.Equal("The author", info.Author);

            // A file without encryption accepts any password.
            Assert.True(tracker.CheckPdfPassword(file, "anything"));
            // After SetSecurity, the user and owner passwords are each accepted and any other is
            // refused.
            tracker.SetSecurity(file, "user", "owner", 0x4, false, "", "", false, "", false, "", "");
            Assert.True(tracker.CheckPdfPassword(file, "user"));
            Assert.True(tracker.CheckPdfPassword(file, "owner"));
            Assert.False(tracker.CheckPdfPassword(file, "wrong"));
            // GetPages gives 0 for the protected file, the same value it gives for the unreadable
            // file in the next test.
            Assert.Equal(0, tracker.GetPages(file));
        }

        [Fact]
        public void TrackerProReportsFilesItCannotRead()
        {
            var tracker = new TrackerPro();
            string notPdf = Path.Combine(dir, "note.pdf");
            File.WriteAllText(notPdf, "not a pdf");

            // Failures show up differently by method: GetPages returns 0, SetInfo and
            // ExtractTextToFile throw ZDTrackerException, and Merge returns a number instead of
            // throwing.
            Assert.Equal(0, tracker.GetPages(notPdf));
            Assert.Throws<ZDTrackerException>(() => tracker.SetInfo(notPdf, "t", "", "", "", ""));
            Assert.Throws<ZDTrackerException>(() => tracker.ExtractTextToFile(notPdf));
            Assert.Equal(-2113404927, tracker.Merge(new System.Collections.ArrayList(), Path.Combine(dir, "none.pdf"), ""));
        }

        /// <summary>
        /// Two 200 by 300 pixel bitmaps, one white and one gray, become the pages of a new
        /// document.
        /// </summary>
        private Document ImageDocument(string name)
        {
            var original = new DocumentOriginal(name, DocumentType.Normal);
            original.RootSection.AddPage(CoreTests.Bitmap(dir, "p1.bmp", 200, 300, Color.White), ImageType.Bmp, 100, 100);
            original.RootSection.AddPage(CoreTests.Bitmap(dir, "p2.bmp", 200, 300, Color.Gray), ImageType.Bmp, 100, 100);
            return new Document(original);
        }

        [Fact]
        public void TrackerCreatesThePdfOfADocumentWithItsImagePages()
        {
            // CreatePDF writes into the system temp folder under the document's name, so a unique
            // name avoids clashes and the finally block deletes the file.
            string name = "Letter-" + Guid.NewGuid().ToString("N");
            string pdf = Path.Combine(Path.GetTempPath(), name + ".pdf");
            try
            {
                Assert.Equal(pdf, new Tracker(ImageDocument(name)).CreatePDF());
                using (var read = PdfSharp.Pdf.IO.PdfReader.Open(pdf, "", PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                {
                    Assert.Equal(2, read.PageCount);
                    // 200 pixels at 100 per inch is 2 inches, or 144 points; 300 pixels gives 216
                    // points.
                    Assert.Equal(144, read.Pages[0].Width.Point, 0);
                    Assert.Equal(216, read.Pages[0].Height.Point, 0);
                    Assert.Equal("Dalmevel Client 9.4.2803", read.Info.Creator);
                }
                // The output is encrypted even without a password: the raw file has an /Encrypt
                // entry, yet an empty password opens it.
                Assert.Contains("/Encrypt", File.ReadAllText(pdf));
                Assert.True(new TrackerPro().CheckPdfPassword(pdf, ""));
            }
            finally
            {
                File.Delete(pdf);
            }
        }

        [Fact]
        public void TrackerCreatesThePdfOfADocumentWithAPdfSection()
        {
            var original = new DocumentOriginal("Appendix-" + Guid.NewGuid().ToString("N"), DocumentType.Normal);
            original.RootSection.AddPage(CoreTests.Bitmap(dir, "p1.bmp", 200, 300, Color.White), ImageType.Bmp, 100, 100);
            var doc = new Document(original);
            // Adds a three-page PDF as a section after the single image page, giving four pages in
            // all.
            doc.AddRawPDF(WritePdf(Path.Combine(dir, "appendix.pdf"), "One", "Two", "Three"), null, false);

            string pdf = new Tracker(doc).CreatePDF();
            try
            {
                using (var read = PdfSharp.Pdf.IO.PdfReader.Open(pdf, "", PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                    Assert.Equal(4, read.PageCount);
            }
            finally
            {
                File.Delete(pdf);
            }
        }

        [Fact]
        public void OpeningAMissingPdfSaysWhichFileIsMissing()
        {
            string missing = Path.Combine(dir, "missing.pdf");
            var error = Assert.Throws<ApplicationException>(() => ZdClientHelper.OpenSelectedPDFFile(missing));
            // The message gives the full path of the missing file.
            Assert.Equal("Document " + missing + " does not exist.", error.Message);
        }

        [Fact]
        public void ArchiveCopiesThePdfWithMetadataThatReadsBack()
        {
            ZDSettings settings = ZDSettings.TheSettings;
            Document doc = ImageDocument("Order 7");
            doc.ArchiveDocument = "yes";
            doc.ArchiveFolder = Path.Combine(dir, "archive");
            doc.DeliveryInfo.EmailTo = "alice@example.com";
            doc.DeliveryInfo.Subject = "Your order";
            string pdf = WritePdf(Path.Combine(dir, "order.pdf"), "Order");
            // Both flags are process-wide settings, so the finally block turns them off again.
            settings.SingleFolder = true;
            settings.SaveDataAsCsv = true;
            try
            {
                // With archiving on, Archive copies the PDF into ArchiveFolder under the
                // document's name, writes a .csv and a .zdx metadata file beside it, and returns
                // the folder.
                string folder = ZdArchive.Archive(doc, pdf);

                Assert.Equal(doc.ArchiveFolder, folder);
                Assert.True(File.Exists(Path.Combine(folder, "Order 7.pdf")));
                // In the CSV line the subject is followed by empty fields.
                Assert.Contains("Your order,,", File.ReadAllText(Path.Combine(folder, "Order 7.csv")));
                var metadata = new XmlDocument();
                metadata.Load(Path.Combine(folder, "Order 7.zdx"));
                // Each recipient read back from the metadata ends with "; ".
                Assert.Equal("alice@example.com; ", ZdArchive.GetFieldFromMetadata(metadata, ZdArchive.FieldType.EmailTo));
                Document back = new Document(new DocumentOriginal("Empty", DocumentType.Normal));
                ZdArchive.PopulateDocumentFromMetadata(ref back, metadata);
                Assert.Equal("Your order", back.DeliveryInfo.Subject);
                // The name read back is the archived PDF's base name, not the document name.
                Assert.Equal("order", back.Name);

                // A second archive does not overwrite the first: the copy becomes "Order 7
                // (1).pdf".
                ZdArchive.Archive(doc, pdf);
                Assert.True(File.Exists(Path.Combine(folder, "Order 7 (1).pdf")));
                doc.ArchiveDocument = "no";
                // With archiving switched off, nothing is written and the result is an empty
                // string.
                Assert.Equal("", ZdArchive.Archive(doc, pdf));
            }
            finally
            {
                settings.SingleFolder = false;
                settings.SaveDataAsCsv = false;
            }
        }

        [Fact]
        public void SettingsAreSavedAndReadBackFromTheSettingsFile()
        {
            ZDSettings settings = ZDSettings.TheSettings;
            // UserName is the domain and user name of the running process, joined by a backslash.
            Assert.Equal(Environment.UserDomainName + "\\" + Environment.UserName, settings.UserName);
            // The original file bytes, or null when there was no file, so the finally block can
            // restore or delete it.
            byte[] saved = File.Exists(ZDSettings.SettingsFilePath) ? File.ReadAllBytes(ZDSettings.SettingsFilePath) : null;
            settings.ServerName = "smtp.example.com";
            settings.ServerPort = 2525;
            settings.UseDefaultEmbedFonts = false;
            settings.ExcludedFonts.Add("Wingdings");
            ZDSettings.Save();
            try
            {
                // Changed after Save, so the reload shows the values come from the file and not
                // from the instance in memory.
                settings.ServerName = "changed";
                ZDSettings.ReloadSettingsFromFile();

                // ReloadSettingsFromFile replaces TheSettings with a new object, and references
                // taken earlier keep pointing at the old one.
                Assert.NotSame(settings, ZDSettings.TheSettings);
                Assert.Equal("smtp.example.com", ZDSettings.TheSettings.ServerName);
                Assert.Equal(2525, ZDSettings.TheSettings.ServerPort);
                Assert.Contains("Wingdings", ZDSettings.TheSettings.ExcludedFonts.Cast<string>());
            }
            finally
            {
                if (saved == null) File.Delete(ZDSettings.SettingsFilePath); else File.WriteAllBytes(ZDSettings.SettingsFilePath, saved);
                ZDSettings.ReloadSettingsFromFile();
            }
        }

        [Fact]
        public void CentralConfigurationRoundTripsThroughXmlAndTheCacheFile()
        {
            var config = new ZdConfig();
            // A user added as an address is stored in domain\name form, so the same user given in
            // that form counts as a duplicate and is refused.
            Assert.True(config.AddUser("alice@corp.example"));
            Assert.False(config.AddUser("CORP\\alice"));
            config.AddFolder("Invoices", @"\\server\invoices");
            config.ArchiveFolder = "Invoices";
            config.SingleFolder = true;
            config.CompanyName = "ACME";
            config.Starter = "12345678-10050000-12345678";
            Assert.True(config.AddUpgrade("U2345678-10050000-12345678"));
            // The same upgrade number added twice is refused the second time.
            Assert.False(config.AddUpgrade("U2345678-10050000-12345678"));

            var copy = new ZdConfig();
            // CreateSettingsXml and SetSettingsXml carry users, folders, flags, company name,
            // starter and upgrades across to a new instance.
            copy.SetSettingsXml(config.CreateSettingsXml());
            Assert.Equal(new[] { "CORP\\alice" }, copy.GetUsers().Cast<string>().ToArray());
            Assert.Equal(@"\\server\invoices", copy.GetFolders()["Invoices"]);
            Assert.True(copy.SingleFolder);
            Assert.Equal("ACME", copy.CompanyName);
            Assert.Equal(config.Starter, copy.Starter);
            Assert.Equal(new[] { "U2345678-10050000-12345678" }, copy.GetUpgrades().Cast<string>().ToArray());
            // These numbers are not a registered licence, so GetLicence throws
            // ApplicationException.
            Assert.False(copy.IsRegistered());
            Assert.Throws<ApplicationException>(() => copy.GetLicence());

            string cache = ZdFileConfig.ConfigCacheFilepath;
            string saved = File.Exists(cache) ? File.ReadAllText(cache) : null;
            try
            {
                new ZdFileConfig(config).Save(cache);
                // Saving clears IsDirty.
                Assert.False(config.IsDirty);
                var loaded = new ZdConfig();
                new ZdFileConfig(loaded).Load(cache);
                Assert.Equal("Invoices", loaded.ArchiveFolder);
                Assert.True(ZdFileConfig.IsCacheValid());
                // The cache is valid right after saving; a write time eight days back makes it
                // invalid.
                File.SetLastWriteTime(cache, DateTime.Now.AddDays(-8));
                Assert.False(ZdFileConfig.IsCacheValid());
            }
            finally
            {
                if (saved == null) File.Delete(cache); else File.WriteAllText(cache, saved);
            }
        }

        [Fact]
        public void WithoutAValidLicenceTheLicenceChecksRefuse()
        {
            var editor = new LicenceEditor();
            // Each invalid or malformed number is refused with an ApplicationException whose
            // message names the problem, and Users stays 0.
            Assert.Equal("The licence is not valid.12345678-10050000-12345678", Assert.Throws<ApplicationException>(() => editor.ApplyStarterLicence("12345678-10050000-12345678")).Message);
            Assert.Equal("A starter licence starts with U.", Assert.Throws<ApplicationException>(() => editor.ApplyStarterLicence("U2345678-10050000-12345678")).Message);
            Assert.Equal("The licence has the wrong length.", Assert.Throws<ApplicationException>(() => editor.ApplyUpgradeLicence("12345678")).Message);
            Assert.Equal(0, editor.Users);

            Assert.Equal(EvalFlagMode.Off, EvalFlag.Value);
            var evalKey = new EvalKey();
            // With the evaluation flag off, the evaluation key reads as expired with no days left.
            Assert.True(evalKey.HasExpired());
            Assert.Equal(0, evalKey.DaysLeft);

            LicenceInfo.DumpLicence();
            LicenceInfo licence = LicenceInfo.TheLicence;
            // Without a valid licence, LastError is NoValidLicence and BatchDelivery is not
            // licensed.
            Assert.False(licence.IsLicenceValid);
            Assert.Equal(LicenceError.NoValidLicence, licence.LastError);
            Assert.False(licence.IsFeatureLicensed(FeatureType.BatchDelivery));
            LicenceInfo.DumpLicence();
        }

        /// <summary>
        /// A one-session SMTP receiver on 127.0.0.1; Received holds the DATA of the mail.
        /// </summary>
        private sealed class SmtpReceiver : IDisposable
        {
            /// <summary>
            /// Port 0 gives a free loopback port, and Port reads it back for the settings.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            private readonly Thread thread;
            /// <summary>
            /// Filled by the serving thread with every line before DATA; the test reads it after
            /// Dispose has joined that thread.
            /// </summary>
            public readonly List<string> Commands = new List<string>();
            public string Received;
            public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

            public SmtpReceiver()
            {
                listener.Start();
                thread = new Thread(Serve) { IsBackground = true };
                thread.Start();
            }

            /// <summary>
            /// Same dialogue as the delivery tests' receiver, except that EHLO is answered with the
            /// host name. DATA stops at the lone dot or when the connection closes, and only the
            /// last body is kept in Received.
            /// </summary>
            private void Serve()
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (var reader = new StreamReader(client.GetStream(), Encoding.ASCII))
                using (var writer = new StreamWriter(client.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 localhost ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Commands.Add(line);
                        // The verb is the text before the first space, so "MAIL FROM:<...>" gives
                        // MAIL.
                        string verb = line.Split(' ')[0].ToUpperInvariant();
                        if (verb == "DATA")
                        {
                            writer.WriteLine("354 go ahead");
                            var data = new StringBuilder();
                            while ((line = reader.ReadLine()) != null && line != ".")
                                data.AppendLine(line);
                            Received = data.ToString();
                            writer.WriteLine("250 queued");
                        }
                        else if (verb == "QUIT")
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                            writer.WriteLine(verb == "EHLO" ? "250 localhost" : "250 ok");
                    }
                }
            }

            public void Dispose()
            {
                // Stop interrupts an accept still pending, and Join waits at most five seconds for
                // the thread to end.
                listener.Stop();
                thread.Join(5000);
            }
        }

        [Fact]
        public void SmtpEmailApplicationSendsThroughTheConfiguredServer()
        {
            ZDSettings settings = ZDSettings.TheSettings;
            // The configured server is kept so the finally block can put it back for later tests.
            string serverName = settings.ServerName;
            int serverPort = settings.ServerPort;
            var app = new SmtpEmailApplication();
            var message = new EmailMessage { Subject = "Invoice 42", BodyText = "Please pay.", EmailFrom = "billing@example.com" };
            message.EmailTo.Add("alice@example.com");
            // Before Open, SendEmail throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => app.SendEmail(message, false));

            using (var receiver = new SmtpReceiver())
            {
                try
                {
                    settings.ServerName = "127.0.0.1";
                    settings.ServerPort = receiver.Port;
                    app.Open();
                    SendEmailResult result = app.SendEmail(message, false);
                    app.Close();
                    // Disposing before the asserts joins the thread, so Commands and Received are
                    // complete; the using block's later Dispose stops and joins again.
                    receiver.Dispose();

                    Assert.True(result.Result);
                    // Commands holds whole lines, so the RCPT line must match exactly.
                    Assert.Contains("RCPT TO:<alice@example.com>", receiver.Commands);
                    Assert.Contains("Subject: Invoice 42", receiver.Received);
                    Assert.Contains("Please pay.", receiver.Received);
                }
                finally
                {
                    settings.ServerName = serverName;
                    settings.ServerPort = serverPort;
                }
            }
        }

        [Fact]
        public void OutlookSendsThroughTheSendDialogAndMetadataIsReadFromTheSavedMail()
        {
            string attachment = WritePdf(Path.Combine(dir, "invoice.pdf"), "Invoice");
            string subject = "Invoice " + Guid.NewGuid().ToString("N");
            var message = new EmailMessage { Subject = subject, BodyText = "<p>Please pay.</p>", EmailFormat = EmailFormats.HTML, EmailFrom = "billing@example.com" };
            message.EmailTo.Add("alice@example.com");
            // An invalid Cc entry is reported in UnsuccessEmailsCc instead of stopping the send.
            message.EmailCc.Add("not an address");
            message.Attachments.Add(attachment);
            var app = new OutlookOMEmailApplication(new SendMailOM());
            app.Open();

            // The user presses Send in the Outlook window that the dialog shows; after 30 s the dialog is cancelled.
            var user = new System.Windows.Forms.Timer { Interval = 100 };
            // After this deadline the timer stops looking for the compose window and clicks every
            // cancel button it finds, so SendEmail returns instead of waiting.
            DateTime deadline = DateTime.Now.AddSeconds(30);
            // A Forms timer fires only while this thread pumps messages, so the clicks happen
            // while SendEmail shows its dialog.
            user.Tick += (s, e) =>
            {
                var forms = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList();
                var inspector = forms.FirstOrDefault(f => f.Name == "Inspector");
                if (inspector != null)
                    ((System.Windows.Forms.Button)inspector.Controls["Send"]).PerformClick();
                else if (DateTime.Now > deadline)
                    forms.ForEach(f => (f.Controls["buttonCancel"] as System.Windows.Forms.Button)?.PerformClick());
            };
            user.Start();
            var session = new Microsoft.Office.Interop.Outlook.Application().Session;
            string outbox = session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderOutbox).FolderPath;
            // Names of the files already in the outbox, so the new mail can be told apart from
            // older ones.
            var before = new HashSet<string>(Directory.GetFiles(outbox).Select(Path.GetFileName));
            SendEmailResult result = app.SendEmail(message, true);
            user.Dispose();
            app.Close();

            Assert.True(result.Result);
            Assert.Equal("alice@example.com;", result.SuccessEmailsTo);
            Assert.Equal("not an address;", result.UnsuccessEmailsCc);
            Assert.Equal("billing@example.com", result.SuccessEmailFrom);
            // The outbox is shared with other runs: the sent mail is the new file with this test's subject.
            string sent = Directory.GetFiles(outbox).Where(f => !before.Contains(Path.GetFileName(f))).First(f =>
            {
                // A file that cannot be opened as a mail item throws and is skipped.
                try { return ((Microsoft.Office.Interop.Outlook.MailItem)session.OpenSharedItem(f)).Subject == subject; }
                catch (Exception) { return false; }
            });

            var collector = new OutlookOMMetadataCollector();
            // The .eml path is refused.
            Assert.False(collector.CanHandle(Path.ChangeExtension(sent, ".eml")));
            // Records whether the class key existed, so cleanup either deletes the whole key or
            // puts back the previous CurVer value.
            bool created = Registry.ClassesRoot.OpenSubKey("Outlook.Application") == null;
            object version;
            using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"Outlook.Application\CurVer"))
            {
                version = key.GetValue(null);
                // CurVer is set to a known version before CanHandle is checked against the saved
                // mail.
                key.SetValue(null, "Outlook.Application.16");
            }
            try
            {
                Assert.True(collector.CanHandle(sent));
                MetadataItemCollection metadata = collector.CollectMetadata(sent);
                // The sender is read back from the saved mail under the DalmevelFrom metadata key.
                Assert.Equal("billing@example.com", metadata.GetMetadataValue<string>("DalmevelFrom"));
            }
            finally
            {
                if (created)
                    Registry.ClassesRoot.DeleteSubKeyTree("Outlook.Application");
                else
                    using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(@"Outlook.Application\CurVer", true))
                        if (version != null) key.SetValue(null, version); else key.DeleteValue("", false);
                // Removes the sent mail from the shared outbox.
                File.Delete(sent);
            }
        }

        [Fact]
        public void UserLoggerWritesAndRotatesItsLog()
        {
            // A unique file name keeps this log apart from others, and the folder and base name
            // are taken from the path the logger chose.
            var logger = new UserLogger("ut-" + Guid.NewGuid().ToString("N") + ".txt");
            string folder = Path.GetDirectoryName(logger.LogFilePath);
            string name = Path.GetFileNameWithoutExtension(logger.LogFilePath);
            try
            {
                logger.Log(new LogMessage { Type = LogMessageType.Warning, Message = "Disk almost full" });
                logger.Log(new LogMessage { Type = LogMessageType.Separator });
                string[] lines = File.ReadAllLines(logger.LogFilePath);
                // Two entries give three lines: the logger writes a first line of its own, then
                // the warning, then the separator.
                Assert.Equal(3, lines.Length);
                Assert.StartsWith("Warning", lines[1]);
                Assert.Contains("Disk almost full", lines[1]);
                Assert.Contains("-----", lines[2]);

                // 1,100,000 extra characters are enough for the next logger on the same file to
                // rotate it: the old log is renamed with a numbered suffix and the new log holds a
                // single line.
                File.AppendAllText(logger.LogFilePath, new string('x', 1100000));
                var rotated = new UserLogger(Path.GetFileName(logger.LogFilePath));
                Assert.Single(Directory.GetFiles(folder, name + " (*).txt"));
                Assert.Single(File.ReadAllLines(rotated.LogFilePath));
            }
            finally
            {
                // Deletes the log and every rotated copy that shares its base name.
                foreach (string file in Directory.GetFiles(folder, name + "*"))
                    File.Delete(file);
            }
        }

        [Fact]
        public void SpecialCharactersAreRemovedOrReplaced()
        {
            // Each of \ / : * ? " < > | is removed, and letters and the extension stay.
            Assert.Equal("abcdefghij.pdf", SpecialCharacterHandling.RemoveAllSpecialCharactersInString("a\\b/c:d*e?f\"g<h>i|j.pdf"));
            // A replacement that is itself a special character is refused with a plain Exception.
            Assert.Throws<Exception>(() => SpecialCharacterHandling.RemoveAllSpecialCharactersInString("a", "?"));
        }

        [Fact]
        public void ImageDownloaderSavesTheImageFromAFileUrl()
        {
            string source = CoreTests.Bitmap(dir, "logo.bmp", 20, 10, Color.Red);
            string target = Path.Combine(dir, "logo.png");
            var done = new ManualResetEvent(false);
            using (var downloader = new ImageDownloader())
            {
                downloader.DownloadComplete += f => done.Set();
                // StartDownload returns before the file is written, so the test waits up to ten
                // seconds for DownloadComplete.
                downloader.StartDownload(new Uri(source).AbsoluteUri, target);
                Assert.True(done.WaitOne(10000));
            }
            using (Image image = ImageDownloader.LoadImageViaMemStream(target))
                Assert.Equal(new Size(20, 10), image.Size);
            Assert.True(ImageDownloader.IsDownloadedToday(target));
            // IsDownloadedToday is true for a file written just now and false for a path with no
            // file.
            Assert.False(ImageDownloader.IsDownloadedToday(Path.Combine(dir, "missing.png")));
        }
    }
}
