/*
 * Tests the document pipeline from printed output to saved documents. Print jobs are written as
 * group files, each with a text file of commands per page. PrintJobManager loads them, and
 * DocumentCreator, either directly or through SubmitController, turns them into documents that are
 * reopened to check the commands took effect. Each test gets a fresh temp folder and a registry
 * reference prefix, both removed in Dispose. Many tests end by asserting that folder holds no
 * files, which shows the pipeline deleted every job file it was given. Other tests cover editing,
 * accessories, fields, rendering, send results and translation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Dalmevel.Controllers;
using Dalmevel.Core;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Events;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.FileSystem;
using Xunit;

namespace Dalmevel.Tests
{
    public class CoreTests : IDisposable
    {
        /// <summary>
        /// Registry key under the current user that holds the page reference prefix. Dispose
        /// removes only the value written here, not the key.
        /// </summary>
        private const string PrinterKey = @"SOFTWARE\Pribevel\Dalmevel PDF";
        /// <summary>
        /// A new GUID per instance keeps every test in its own folder, because xUnit builds a new
        /// class instance for each test. Format "N" gives 32 hex digits with no hyphens.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N"));

        public CoreTests()
        {
            // Created before any helper writes into it. PrintJob, Bitmap and Pdf all put their
            // files directly in this folder.
            Directory.CreateDirectory(dir);
            // The virtual printer's installation registers the page reference prefix.
            Dalmevel.Utilities.CommonFunctions.WriteHKCURegistryValue(PrinterKey, "ReferencePrefix", "ZDREF");
        }

        public void Dispose()
        {
            // Recursive, so the "out" subfolders the tests create go with it.
            Directory.Delete(dir, true);
            // The key may not exist, hence the null check. Passing false to DeleteValue means a
            // missing value does not throw.
            using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(PrinterKey, true))
                key?.DeleteValue("ReferencePrefix", false);
        }

        /// <summary>
        /// Client settings stub. Its HTML default is what a document gets when no emailformat
        /// command is present, as the first test asserts.
        /// </summary>
        private class ClientSettings : IClientSettingsProvider
        {
            public int GetDefaultEmailFormat() { return (int)EmailFormats.HTML; }
            public bool GetHoldBatchForPreview() { return false; }
        }

        /// <summary>
        /// Writes a solid-colour BMP of the given pixel size and returns its path. The Graphics
        /// object is disposed before Save, so the fill is finished when the file is written.
        /// </summary>
        internal static string Bitmap(string dir, string name, int width, int height, Color color)
        {
            string file = Path.Combine(dir, name);
            using (Bitmap b = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.Clear(color);
                b.Save(file, ImageFormat.Bmp);
            }
            return file;
        }

        /// <summary>A finished print job: one page image and one text file of commands per page.</summary>
        private string PrintJob(string name, params string[][] pageTexts)
        {
            // Group files are INI-like: one header section, then a "[Page n]" section per page
            // naming its image, its text file, and its size and DPI. For two pages named "X", the
            // files are X-p1.bmp (white), X-p1.txt, X-p2.bmp (gray) and X-p2.txt, with "Total
            // number of pages=2".
            var grp = new List<string> { "[Dalmevel PDF]", "Image Format=BMP", "Append Image Enabled=no", "Bits Per Pixel=24",
                "Document name=" + name, "Total number of pages=" + pageTexts.Length, "Print status=printing finished successfully" };
            for (int i = 0; i < pageTexts.Length; i++)
            {
                // The 80 by 110 size must match the page width and height lines written below.
                string image = Bitmap(dir, name + "-p" + (i + 1) + ".bmp", 80, 110, i % 2 == 0 ? Color.White : Color.Gray);
                string text = Path.Combine(dir, name + "-p" + (i + 1) + ".txt");
                File.WriteAllLines(text, pageTexts[i]);
                grp.AddRange(new[] { "[Page " + (i + 1) + "]", "FileName=" + image, "TextFileName=" + text, "Orientation=Portrait",
                    "Page width in pixels=80", "Page height in pixels=110", "X DPI=96", "Y DPI=96" });
            }
            // Every file lands directly in dir, so an empty dir after processing means the .grp,
            // the .bmp files and the .txt files were all removed.
            string file = Path.Combine(dir, name + ".grp");
            File.WriteAllLines(file, grp);
            return file;
        }

        [Fact]
        public void PrintJob_SubmittedToController_BecomesDocumentWithItsCommands()
        {
            // Output goes into a subfolder. Directory.GetFiles(dir) lists only top-level files, so
            // created documents do not break the emptiness check at the end.
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            // The commands name two To addresses in one list and a subject with a #Customer#
            // placeholder, which the field command fills. Outputfilename sets the document's file
            // name, and bodytext through endbodytext becomes the mail body.
            string grp = PrintJob("Invoice Run", new[] {
                "Dear customer,", "%%[email: alice@example.com, bob@example.com]", "%%[emailcc: carol@example.com]",
                "%%[subject: Invoice for #Customer#]", "%%[field: Customer, ACME Ltd]", "%%[outputfilename: Invoice 42]",
                "%%[bodytext]", "Please find the invoice attached.", "%%[endbodytext]" });
            var created = new List<string>();
            var errors = new List<string>();
            // The controller raises events on its own worker thread, so the lists are locked and
            // the test waits on these events instead of polling.
            var finished = new ManualResetEvent(false);
            var failed = new ManualResetEvent(false);
            using (var controller = new SubmitController(new DocumentCreator(output, false, new ClientSettings()), new PrintJobManager(new GroupFileReader(3))))
            {
                controller.DocumentCreated += (s, e) => { lock (created) created.Add(e.FileName); };
                controller.Message += (s, e) =>
                {
                    if (e.Message.Type == LogMessageType.Error)
                    {
                        lock (errors) errors.Add(e.Message.Message);
                        failed.Set();
                    }
                    // The "Finished processing" message marks the end of a job. The
                    // null-conditional call keeps a message with no text from throwing.
                    if (e.Message.Message?.StartsWith("Finished processing") == true)
                        finished.Set();
                };
                controller.SubmitFile(grp);
                Assert.True(finished.WaitOne(30000), "the print job was not processed");

                // A group file with a line that is neither a header nor a key=value pair is invalid and deleted.
                string broken = Path.Combine(dir, "broken.grp");
                File.WriteAllText(broken, "not a group file");
                controller.SubmitFile(broken);
                Assert.True(failed.WaitOne(30000), "no error reported");
                // File.Delete does not throw when the controller has already removed the file.
                File.Delete(broken);
            }
            lock (errors)
                Assert.Equal(new[] { "The print job is invalid and is being deleted." }, errors);
            lock (created)
                Assert.Equal(Path.Combine(output, "Invoice 42.zdd"), created.Single());
            Assert.Empty(Directory.GetFiles(dir));

            DocumentOriginal doc = new DocumentOriginal(created[0]);
            Assert.Equal("Invoice 42", doc.Name);
            Assert.Equal(1, doc.PageCount);
            Assert.Equal(new[] { "alice@example.com", "bob@example.com" }, doc.DeliveryInfo.GetEmailTo());
            // Cc is kept as a string with each address followed by "; ", while GetEmailTo returns
            // the addresses split into an array.
            Assert.Equal("carol@example.com; ", doc.DeliveryInfo.EmailCc);
            Assert.Equal("Invoice for ACME Ltd", doc.DeliveryInfo.Subject);
            Assert.Equal("Please find the invoice attached.", doc.DeliveryInfo.BodyText);
            Assert.Equal(EmailFormats.HTML, doc.DeliveryInfo.EmailFormat);
            Assert.Equal("ACME Ltd", doc.Fields.GetField("Customer").Value);
        }

        [Fact]
        public void PrintJobAfterOneThatFails_IsProcessedWithNoMessageSubscriber()
        {
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            // A key repeated within one section makes reading the group file throw.
            string broken = Path.Combine(dir, "broken.grp");
            // Reading fails on the repeated "Document name" key. No Message handler is attached,
            // so the test shows the failure is not rethrown through a missing subscriber and does
            // not stop later jobs.
            File.WriteAllLines(broken, new[] { "[Dalmevel PDF]", "Document name=a", "Document name=b" });
            string grp = PrintJob("Letter", new[] { "Dear customer," });
            var created = new ManualResetEvent(false);
            using (var controller = new SubmitController(new DocumentCreator(output, false, new ClientSettings()), new PrintJobManager(new GroupFileReader(3))))
            {
                controller.DocumentCreated += (s, e) => created.Set();
                controller.SubmitFile(broken);
                // Gives the worker time to reach the failing file before the good job is queued
                // behind it.
                Thread.Sleep(1000);
                controller.SubmitFile(grp);
                Assert.True(created.WaitOne(30000), "the print job after the failing one was not processed");
            }
        }

        [Fact]
        public void EachCreatorReadsItsPagesUnderItsOwnBatchLicence()
        {
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            var manager = new PrintJobManager(new GroupFileReader(3));
            // The second constructor argument is the batch licence flag. Only the licensed creator
            // keeps both delivery options.
            var licensed = new DocumentCreator(output, true, new ClientSettings());
            var unlicensed = new DocumentCreator(output, false, new ClientSettings());
            var documents = new List<string>();
            licensed.DocumentCreated += (s, e) => documents.Add(e.FileName);
            unlicensed.DocumentCreated += (s, e) => documents.Add(e.FileName);

            // ProcessGroupFile raises DocumentCreated before returning, so documents[0] belongs to
            // this call and documents[1] to the next.
            licensed.ProcessGroupFile(manager.LoadPrintJob(PrintJob("Licensed", new[] { "%%[deliveryoption: email, fax]" })));
            unlicensed.ProcessGroupFile(manager.LoadPrintJob(PrintJob("Unlicensed", new[] { "%%[deliveryoption: email, fax]" })));

            Assert.Equal("email, fax", string.Join(", ", new DocumentOriginal(documents[0]).DeliveryOption));
            Assert.Equal("email", string.Join(", ", new DocumentOriginal(documents[1]).DeliveryOption));
        }

        [Fact]
        public void PrintJobWithBatchCommands_GivesBatchItemsAndBatchFile()
        {
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            // Three pages: the first two share the batch "Month End" and the third is in "Year
            // End". On pages two and three, startdocument begins a new document, so each page
            // becomes its own batch item.
            string grp = PrintJob("Statements",
                new[] { "%%[batch: Month End]", "%%[email: one@example.com]" },
                new[] { "%%[batch: Month End]", "%%[startdocument]", "%%[fax: 0123 456, Accounts]" },
                new[] { "%%[batch: Year End]", "%%[startdocument]", "%%[email: three@example.com]" });
            var manager = new PrintJobManager(new GroupFileReader(3));
            var creator = new DocumentCreator(output, true, new ClientSettings());
            var documents = new List<string>();
            var batches = new List<string>();
            creator.DocumentCreated += (s, e) => documents.Add(e.FileName);
            creator.BatchCreated += (s, e) => batches.Add(e.FileName);

            var job = manager.LoadPrintJob(grp);
            Assert.Equal(GroupFileStatus.Ready, job.Status);
            creator.ProcessGroupFile(job);
            // Deletes the job's group, image and text files, which the emptiness check at the end
            // depends on.
            manager.CleanupFiles(job);

            Assert.Equal(3, documents.Count);
            // Batch items are saved as .zdi and batches as .zdb, both in the output folder.
            Assert.All(documents, d => Assert.Equal(".zdi", Path.GetExtension(d)));
            Assert.Equal(2, batches.Count);
            string zdb = batches[0];
            Assert.Equal(output, Path.GetDirectoryName(zdb));
            var batch = new BatchDocument(zdb);
            // StartsWith is used because the stored batch name may carry more after the batch
            // command's text.
            Assert.StartsWith("Month End", batch.Name);
            var first = new DocumentOriginal(documents[0]);
            var second = new DocumentOriginal(documents[1]);
            Assert.Equal(batch.Id, first.BatchId);
            Assert.Equal(batch.Id, second.BatchId);
            Assert.Equal(new BatchDocument(batches[1]).Id, new DocumentOriginal(documents[2]).BatchId);
            Assert.Equal(new[] { "one@example.com" }, first.DeliveryInfo.GetEmailTo());
            // A fax command "number, name" is stored as "number@name" followed by "; ".
            Assert.Equal("0123 456@Accounts; ", second.DeliveryInfo.FaxNumber);
            Assert.Empty(Directory.GetFiles(dir));

            string renamed = Path.Combine(output, "Renamed.zdb");
            // Renaming moves the file, so the original .zdb no longer exists afterwards.
            batch.Rename(renamed);
            Assert.Equal("Renamed", new BatchDocument(renamed).Name);
            // DeleteDocuments removes only the items listed in batch.Documents, which is why just
            // the first two are added. The third item and the other batch file remain.
            foreach (string item in documents.Take(2))
                batch.Documents.Add(DocumentInfo.GetMetadata(item));
            batch.DeleteDocuments();
            Assert.Equal(new[] { renamed, batches[1], documents[2] }.OrderBy(f => f), Directory.GetFiles(output).OrderBy(f => f));
        }

        [Fact]
        public void Document_EditedSavedAndReopened_KeepsItsChanges()
        {
            string file = Path.Combine(dir, "Report.zdd");
            // The pages start as red, green, blue. MovePage(2, 1) gives red, blue, green, and
            // deleting page 2 drops green, leaving red and blue in the root section.
            var doc = new DocumentOriginal("Report", DocumentType.Normal);
            doc.FileName = file;
            doc.RootSection.AddPage(Bitmap(dir, "a.bmp", 40, 60, Color.Red), ImageType.Bmp);
            doc.RootSection.AddPage(Bitmap(dir, "b.bmp", 40, 60, Color.Green), ImageType.Bmp);
            doc.RootSection.AddPage(Bitmap(dir, "c.bmp", 40, 60, Color.Blue), ImageType.Bmp);
            doc.RootSection.MovePage(2, 1);
            doc.RootSection.DeletePage(doc.GetPage(2));
            // A two-page PDF is added as a second section. Rotating that section's first page sets
            // the rotation inside the PDF data, which is checked after reopening.
            doc.AddRawPDF(Pdf("appendix.pdf", 2), null, false, false, "", RenderOrderEnum.Default);
            Assert.True(doc.GetSection(1).GetPage(0).RotatePage(90));
            doc.Save();

            var loader = new DocumentLoader();
            Document reopened = loader.LoadDocument(file);
            Assert.Equal(2, reopened.SectionCount);
            // The centre pixel of each reopened page shows that the move and delete were saved.
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, new[] { PixelOf(reopened.GetPage(0)), PixelOf(reopened.GetPage(1)) });
            // Both PDF pages are read from the image data of the section's first page, with only
            // the first rotated by 90.
            using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(reopened.GetSection(1).GetPage(0).PageRow.ImageRow.ImageData), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                Assert.Equal(new[] { 90, 0 }, pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => p.Rotate));
            // Deleting a section and saving must persist: a fresh load sees one section.
            reopened.DeleteSection(reopened.GetSection(1));
            Assert.Equal(1, reopened.SectionCount);
            reopened.Save();
            Assert.Equal(1, new DocumentOriginal(file).SectionCount);

            string template = Path.Combine(dir, "Report.zdt");
            // SaveAs writes a copy with the new type, so the reopened template reports Template.
            Assert.True(reopened.SaveAs(template, DocumentType.Template));
            Assert.Equal(DocumentType.Template, new DocumentOriginal(template).Type);

            string renamed = Path.Combine(dir, "Renamed.zdd");
            // Rename moves the file, so the old path must be gone.
            reopened.Rename(renamed);
            Assert.False(File.Exists(file));
            Assert.Equal("Renamed", new DocumentOriginal(renamed).Name);
        }

        [Fact]
        public void PdfSectionPageMovedDown_KeepsTheOtherPages()
        {
            // With the renderer on, each page of the PDF gets its own page row.
            PdfRenderer.Enabled = true;
            try
            {
                var doc = new DocumentOriginal("Pdf", DocumentType.Normal);
                doc.AddRawPDF(Pdf("three.pdf", 3), null, false, false, "", RenderOrderEnum.Default);
                // AddRawPDF appends the PDF as the last section.
                Section section = doc.GetSection(doc.SectionCount - 1);
                Assert.True(section.GetPage(0).RotatePage(90));
                // Moving page 0 to position 1 must keep all three pages in the PDF data and carry
                // the 90-degree rotation with the moved page, so the order reads 0, 90, 0.
                section.MovePage(0, 1);
                using (var pdf = PdfSharp.Pdf.IO.PdfReader.Open(new MemoryStream(section.GetPage(0).PageRow.ImageRow.ImageData), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                    Assert.Equal(new[] { 0, 90, 0 }, pdf.Pages.Cast<PdfSharp.Pdf.PdfPage>().Select(p => p.Rotate));
            }
            finally
            {
                // PdfRenderer.Enabled is static, so it is reset even when an assertion fails, or
                // later tests would see it on.
                PdfRenderer.Enabled = false;
            }
        }

        /// <summary>
        /// Writes a blank PDF with the given number of pages and returns its path.
        /// </summary>
        private string Pdf(string name, int pages)
        {
            string file = Path.Combine(dir, name);
            using (var pdf = new PdfSharp.Pdf.PdfDocument())
            {
                for (int i = 0; i < pages; i++)
                    pdf.AddPage();
                pdf.Save(file);
            }
            return file;
        }

        private static int PixelOf(Page page)
        {
            // GetImage loads the page image before CloneImage copies it. The copy is wrapped in a
            // new Bitmap that is disposed after reading the centre pixel, away from any edge.
            page.GetImage();
            using (Bitmap b = new Bitmap(page.CloneImage()))
                return b.GetPixel(b.Width / 2, b.Height / 2).ToArgb();
        }

        [Fact]
        public void PrintJob_TakesCommandsFromControlFileOrSubFile()
        {
            var manager = new PrintJobManager(new GroupFileReader(3));

            var control = new ZdPrintControlFile();
            // Create returns a print ID and writes a control file in the printer output folder.
            // Deleting that file keeps the test from leaving it behind.
            string printId = control.Create("ZDREF");
            File.Delete(Path.Combine(ZDFileInfo.GetPrinterOutputFolder(), printId + ".xml"));
            // A record file is named by the print ID plus the record ID, here "00007", and holds
            // the commands for the pages that refer to it.
            string record = Path.Combine(dir, printId + "00007.txt");
            File.WriteAllLines(record, new[] { "%%[subject: From the control file]" });
            control.AddRecord(record);
            control.SetPrintStatus((int)PrintStatus.OK);
            control.Write(Path.Combine(dir, printId + ".xml"));
            var read = ZdPrintControlFile.Read(Path.Combine(dir, printId + ".xml"));
            Assert.Equal(PrintStatus.OK, read.Status);
            Assert.Equal(new[] { record }, read.Records);

            // A reference reads "prefix: printID recordID - copy". The next case leaves out " -
            // copy", and then every part stays empty and the copy number stays 0.
            var reference = new PageReference("ZDREF: " + printId + " 00007 - 2");
            Assert.Equal(new object[] { printId, "00007", 2 }, new object[] { reference.PrintID, reference.RecordID, reference.CopyNumber });
            reference = new PageReference("ZDREF: " + printId + " 00007");
            Assert.Equal(new object[] { "", "", 0 }, new object[] { reference.PrintID, reference.RecordID, reference.CopyNumber });

            // The page text carries a reference, so the job takes its commands from the record
            // file instead of the page text.
            var job = manager.LoadPrintJob(PrintJob("Letters", new[] { "Page one ZDREF: " + printId + " 00007 - 1" }));
            Assert.Equal(GroupFileStatus.Ready, job.Status);
            Assert.Equal(new[] { "%%[subject: From the control file]" }, job.Pages[0].Text);
            // The emptiness check shows cleanup also removed the record and the control file
            // written into dir.
            manager.CleanupFiles(job);
            Assert.Empty(Directory.GetFiles(dir));

            string grp = PrintJob("Orders", new[] { "no commands" }, new[] { "none either" });
            // A .sub file beside the group file replaces the text of the pages it lists, here only
            // page 2. It needs the StartHeader and EndHeader lines around TotalPages and an
            // EndPage after each page.
            File.WriteAllLines(Path.ChangeExtension(grp, ".sub"), new[] { "[StartHeader]", "TotalPages:2", "[EndHeader]",
                "[Page 2]", "%%[email: orders@example.com]", "[EndPage]" });
            job = manager.LoadPrintJob(grp);
            Assert.Equal(new[] { "no commands" }, job.Pages[0].Text);
            Assert.Equal(new[] { "%%[email: orders@example.com]" }, job.Pages[1].Text);

            // With no header markers and no EndPage, the sub file makes the whole job Corrupt.
            File.WriteAllLines(Path.ChangeExtension(grp, ".sub"), new[] { "TotalPages:2", "[Page 1]", "%%[email: x@example.com]" });
            Assert.Equal(GroupFileStatus.Corrupt, manager.LoadPrintJob(grp).Status);
        }

        [Fact]
        public void Accessories_TemplateAndStationery_AreApplied()
        {
            var stationery = new DocumentOriginal("Letterhead", DocumentType.Stationery);
            stationery.RootSection.AddPage(Bitmap(dir, "logo.bmp", 40, 60, Color.Black), ImageType.Bmp);
            stationery.FileName = Path.Combine(dir, "Letterhead.zds");
            // Save(true) is used for a new file path, and the assertion checks the file was
            // written.
            stationery.Save(true);
            Assert.True(File.Exists(stationery.FileName));

            var template = new DocumentOriginal("Standard", DocumentType.Template);
            template.DeliveryInfo.AppendEmailCc("archive@example.com");
            // The template carries a Cc address and the stationery as an accessory, so applying it
            // copies both onto the document.
            template.AccessoryFiles.AddFile(stationery.FileName, DocumentType.Stationery, false);
            template.FileName = Path.Combine(dir, "Standard.zdt");
            template.Save(true);

            var doc = new DocumentOriginal("Letter", DocumentType.Normal);
            doc.RootSection.AddPage(Bitmap(dir, "page.bmp", 40, 60, Color.White), ImageType.Bmp);
            // With a null section the template is applied to the document. Its stationery ends up
            // as one stationery graphic on the page.
            doc.ApplyAccessory(template.FileName, null, false, true, RenderOrderEnum.Default);
            Assert.Equal(new[] { "archive@example.com" }, doc.DeliveryInfo.GetEmailCc());
            Assert.Single(doc.GetPage(0).GetPageGraphics(GraphicType.Stationery));
            doc.RemoveStationery(doc.RootSection);
            Assert.False(doc.HasStationery());
            // Stationery can also be applied on its own to a given section after being removed.
            doc.ApplyAccessory(stationery.FileName, doc.RootSection, false, true, RenderOrderEnum.Default);
            Assert.True(doc.HasStationery());
        }

        [Fact]
        public void FieldsAndDeliveryInfo_FillDynamicText()
        {
            var doc = new Document(new DocumentOriginal("Quote", DocumentType.Normal));
            doc.Fields.AddField("Customer", "ACME", true, DynamicsFieldType.STRING, false);
            doc.Fields.AddField("#Date#", "1 May", false, DynamicsFieldType.DATE, false);
            // Placeholders match field names regardless of case, so "#customer#" finds "Customer".
            // A key given with its hashes, "#Date#", matches "#Date#" too. "#Unknown#" has no
            // field and stays as written.
            string text = "Quote for #customer# dated #Date# (#Unknown#)";
            Document.ReplaceDynamicFields(ref text, doc.Fields);
            Assert.Equal("Quote for ACME dated 1 May (#Unknown#)", text);
            doc.Fields.RemoveFieldWithKey("Customer");
            Assert.Null(doc.Fields.GetField("Customer"));
            Fields fields = doc.Fields;
            // fields is the same object as doc.Fields, so Clear empties the document's fields, and
            // the next AddField must not be refused as a duplicate.
            fields.Clear();
            Assert.NotNull(fields.AddField("#Date#", "2 May", false, DynamicsFieldType.DATE, false));

            DeliveryInfo info = doc.DocumentOriginal.DeliveryInfo;
            info.AppendEmailTo("jane@example.com");
            info.AppendEmailTo("joe@example.org");
            info.AppendFaxNumber("555 1234");
            Assert.Equal(new[] { "jane@example.com", "joe@example.org" }, info.GetEmailTo());
            // Setting EmailBcc directly and then appending gives both addresses in order.
            info.EmailBcc = "ann@example.com";
            info.AppendEmailBcc("bob@example.com");
            Assert.Equal(new[] { "ann@example.com", "bob@example.com" }, info.GetEmailBcc());
            Assert.True(info.ContainsEmailRecipients && info.ContainsFaxRecipients);
            // Defaults come from the first To address: the part before "@" becomes the recipient
            // name, and the first label of the domain ("example" from example.com) becomes the
            // organisation.
            doc.DocumentOriginal.SetDefaultRecipientNameAndOrganisation();
            Assert.Equal("jane", doc.Fields.GetField(Field.RecipientName).Value);
            Assert.Equal("example", doc.Fields.GetField(Field.RecipientOrganization).Value);
        }

        [Fact]
        public void ImagePage_RendersIntoGraphics()
        {
            var doc = new DocumentOriginal("Picture", DocumentType.Normal);
            // At 96 DPI a 50 by 70 pixel image gives a page size of 50 by 70.
            Page page = doc.RootSection.AddPage(Bitmap(dir, "pic.bmp", 50, 70, Color.Yellow), ImageType.Bmp, 96, 96);
            Assert.Equal(new Size(50, 70), page.GetSize());
            using (var target = new Bitmap(100, 140))
            {
                using (Graphics g = Graphics.FromImage(target))
                {
                    g.Clear(Color.Black);
                    // The target is twice the page size, so the image is scaled by two. The centre
                    // pixel at (50, 70) must be yellow, not the black background.
                    page.RenderImage(g, new RectangleF(0, 0, 100, 140));
                }
                Assert.Equal(Color.Yellow.ToArgb(), target.GetPixel(50, 70).ToArgb());
            }
        }

        [Fact]
        public void BitmapPage_RotatedBy90_SwapsWidthAndHeightAndLeavesNoTempFile()
        {
            string temp = Environment.GetEnvironmentVariable("TEMP");
            // TEMP points at dir so any temporary file from the rotation would show up there. The
            // assertion below finds only the source image.
            Environment.SetEnvironmentVariable("TEMP", dir);
            try
            {
                var doc = new DocumentOriginal("Turned", DocumentType.Normal);
                Page page = doc.RootSection.AddPage(Bitmap(dir, "turn.bmp", 50, 70, Color.Yellow), ImageType.Bmp, 96, 96);
                Assert.True(page.RotatePage(90));
                // A 90-degree turn swaps width and height: 50 by 70 becomes 70 by 50.
                Assert.Equal(new Size(70, 50), page.GetSize());
                Assert.Equal(new[] { "turn.bmp" }, Directory.GetFiles(dir).Select(Path.GetFileName));
            }
            finally
            {
                // Restored in finally so other tests in the process see the usual TEMP.
                Environment.SetEnvironmentVariable("TEMP", temp);
            }
        }

        [Fact]
        public void SendResult_CountsRecipientsAndWritesLogText()
        {
            var doc = new Document(new DocumentOriginal("Invoice 7", DocumentType.Normal));
            // "Office;Hall" adds two printers, and the Print results below mark the first as
            // printed and the second as failed.
            doc.DocumentOriginal.DeliveryInfo.AppendPrinter("Office;Hall");
            var result = new SendResult { Type = DeliveryType.emailandprint, SuccessEmailsTo = "a@example.com;", UnsuccessEmailsCc = "b@example.com;" };
            result.Print.AddRange(new[] { true, false });
            // The inputs give two successes (one To address and the first printer) and two
            // failures (one Cc address and the second printer), matching the counts asserted.
            // SuccessPrinters lists only the printer whose result is true.
            result.ProcessResult(doc);
            Assert.Equal(2, result.SuccessRecipients);
            Assert.Equal(2, result.UnsuccessRecipients);
            Assert.Equal("Office;", result.SuccessPrinters);
            Assert.False(result.AllResult);

            string zdd = Path.Combine(dir, "Invoice 7.zdd");
            doc.DocumentOriginal.FileName = zdd;
            doc.DocumentOriginal.Save(true);
            // The event text is built from the document name in the saved metadata and from the
            // result's failure and success counts.
            var sent = new DocumentSentEventArgs(new DocumentSendData(Path.Combine(dir, "x.pdf"), DocumentInfo.GetMetadata(zdd)) { Result = result }, string.Empty);
            Assert.Equal("'Invoice 7': 2 recipient(s) failed, 2 succeeded.", sent.ToString());
        }

        [Fact]
        public void Translator_GivesTextsAndTranslatesAForm()
        {
            Assert.Equal("Pages of this type cannot be rotated.", Translator.GetTranslatedString("InfoMsg.RotateNotSupported"));
            // A key with no text gives an empty string, not null and not the key.
            Assert.Equal(string.Empty, Translator.GetTranslatedString("no.such.key"));

            // The form, panel, control and tool names are the keys Translate looks up. The Label
            // "?" is replaced and the TextBox keeps the text typed into it. The toolbar's
            // LabelTool, reached through the toolbar rather than Controls, is translated as well.
            using (var form = new System.Windows.Forms.Form { Name = "BatchPreviewControl" })
            {
                var panel = new System.Windows.Forms.Panel { Name = "AddressToolTipText" };
                var to = new System.Windows.Forms.Label { Name = "AddressTypeTo", Text = "?" };
                var typed = new System.Windows.Forms.TextBox { Name = "AddressTypeCc", Text = "typed" };
                panel.Controls.AddRange(new System.Windows.Forms.Control[] { to, typed });
                var bar = new Xceed.SmartUI.Controls.ToolBar.SmartToolBar { Name = "AddressField" };
                var fax = new Xceed.SmartUI.Controls.ToolBar.LabelTool("AddressTypeFax", "?");
                bar.Items.Add(fax);
                form.Controls.AddRange(new System.Windows.Forms.Control[] { panel, bar });

                Translator.Translate(form);

                Assert.Equal(new[] { "To", "typed", "Fax" }, new[] { to.Text, typed.Text, fax.Text });
            }
        }

        [Fact]
        public void GroupFileImport_ThroughDocumentLoader_CreatesTheDocument()
        {
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            string grp = PrintJob("Legacy", new[] { "%%[outputfilename: Imported]", "%%[emailformat: text]" });
            var loader = new DocumentLoader();
            // One document is created. The emailformat command in the job overrides the HTML
            // default passed here, and the job's input files are removed afterwards.
            Assert.Equal(1, loader.FromGroupFile(grp, true, false, true, EmailFormats.HTML, output));
            string zdd = Path.Combine(output, "Imported.zdd");
            Assert.True(loader.IsDocumentPresent(zdd));
            Assert.Equal(EmailFormats.Text, new DocumentOriginal(zdd).DeliveryInfo.EmailFormat);
            Assert.Empty(Directory.GetFiles(dir));
        }

        [Fact]
        public void PrintJob_WithInvalidAddress_IsHeldWithAMessage()
        {
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            var manager = new PrintJobManager(new GroupFileReader(3));
            var creator = new DocumentCreator(output, false, new ClientSettings());
            var messages = new List<string>();
            string created = null;
            creator.Message += (s, e) => messages.Add(e.Message.Message);
            creator.DocumentCreated += (s, e) => created = e.FileName;
            // The "|" in the address and the unknown format each give one message, in command
            // order. The document is still created, but on hold and without the bad address.
            creator.ProcessGroupFile(manager.LoadPrintJob(PrintJob("Held", new[] { "%%[email: bad|address@example.com]", "%%[emailformat: fancy]" })));
            Assert.Equal(new[] { "Invalid character in the e-mail command: bad|address@example.com", "'fancy' is not an e-mail format." }, messages);
            var doc = new DocumentOriginal(created);
            Assert.Equal(BatchDocumentStateType.Hold, doc.HoldState);
            Assert.Empty(doc.DeliveryInfo.GetEmailTo());
        }
    }
}
