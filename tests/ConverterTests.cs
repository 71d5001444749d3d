/*
 * Exercises the converter service's parts on files made in a per-test temporary folder, which
 * Dispose deletes. Converter() sets up the PDFCreator returned by PDFCreator.DocumentConverter for
 * the CreatePdf tests and the licence test. Scan builds a PDF whose page widths encode page
 * numbers, and Widths reads them back so that each split or submitted file can be checked for
 * exactly which pages it holds. The other tests call the batch scan manager, barcode splitting,
 * config reading, file type and name rules and the error log directly with hand-built inputs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Dalmevel.BatchScanManagement;
using Dalmevel.DocumentConverter;
using Dalmevel.DocumentConverter.Capture;
using Dalmevel.DocumentConverter.DocsQueue;
using Dalmevel.DocumentConverter.Logging;
using Dalmevel.DocumentSplitter;
using Dalmevel.PDFAnalyser;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Dalmevel.Tests
{
    /// <summary>
    /// Batch scanning, document conversion, PDF analysis and manipulation, and the splitter as the converter service used them.
    /// </summary>
    public class ConverterTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cv-" + Guid.NewGuid().ToString("N"));

        public ConverterTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Every CreatePdf call and the BarcodeAnalyser in the licence test use a converter set up
        /// by Initialize(true, 1) followed by InitializeStellent.
        /// </summary>
        private static PDFCreator Converter()
        {
            PDFCreator converter = PDFCreator.DocumentConverter;
            converter.Initialize(true, 1);
            converter.InitializeStellent();
            return converter;
        }

        /// <summary>
        /// This helper is named File and hides System.IO.File inside the class, which is why the
        /// tests write System.IO.File in full for reads and deletes.
        /// </summary>
        private string File(string name, string text)
        {
            string path = Path.Combine(dir, name);
            System.IO.File.WriteAllText(path, text);
            return path;
        }

        /// <summary>A PDF whose page n is 100+n points wide.</summary>
        private string Scan(int pages)
        {
            // Every call writes the same scan.pdf, and the outputs checked below, scan.pdf and
            // scan_1, scan_2 and scan_3, are named after it.
            string path = Path.Combine(dir, "scan.pdf");
            var document = new PdfDocument();
            // With pages = 3 the widths are 101, 102 and 103 points, so Widths returning {101,
            // 102, 103} means the file holds pages 1 to 3 in that order.
            for (int i = 1; i <= pages; i++)
                document.AddPage().Width = PdfSharp.Drawing.XUnit.FromPoint(100 + i);
            document.Save(path);
            return path;
        }

        private static int[] Widths(string pdf)
        {
            // Import mode is enough because pages are only read; widths are cut to whole points to
            // compare with the 100+n values.
            using (var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                return document.Pages.Cast<PdfPage>().Select(p => (int)p.Width.Point).ToArray();
        }

        private static IEnumerable<string> Titles(PdfOutlineCollection outlines)
        {
            // Flattens the outline tree depth-first, each title followed by the titles beneath it.
            return outlines.SelectMany(o => new[] { o.Title }.Concat(Titles(o.Outlines)));
        }

        private BatchScanSubmitToFolder Submitter()
        {
            // Created up front so that tests can place files in it before submitting.
            string destination = Path.Combine(dir, "out");
            Directory.CreateDirectory(destination);
            return new BatchScanSubmitToFolder { DestinationFolder = destination };
        }

        [Fact]
        public void CreatePdfConvertsATextFileThroughStellent()
        {
            ZdCaptureMetaData meta;
            string pdf = Converter().CreatePdf(File("letter-" + Guid.NewGuid().ToString("N") + ".txt", "Dear reader\r\nSecond line\r\n"), out meta);

            // Read as ASCII so the header and the text operand (Dear reader) match as plain text;
            // the PDF is deleted before the assertions so it goes even if one of them fails.
            string content = System.IO.File.ReadAllText(pdf, Encoding.ASCII);
            System.IO.File.Delete(pdf);
            Assert.StartsWith("%PDF", content);
            Assert.Contains("(Dear reader)", content);
            Assert.Empty(meta.Barcodes);
        }

        [Fact]
        public void CreatePdfMergesAMailWithItsAttachments()
        {
            // A multipart/mixed message with a plain body and two text attachments, notes.txt and
            // more.txt; each part opens with --XX and the message closes with --XX--.
            string mail = File("mail-" + Guid.NewGuid().ToString("N") + ".mht",
                "MIME-Version: 1.0\r\nSubject: test\r\nContent-Type: multipart/mixed; boundary=\"XX\"\r\n\r\n" +
                "--XX\r\nContent-Type: text/plain\r\n\r\nBody text\r\n" +
                "--XX\r\nContent-Type: text/plain\r\nContent-Disposition: attachment; filename=\"notes.txt\"\r\n\r\nSome notes\r\n" +
                "--XX\r\nContent-Type: text/plain\r\nContent-Disposition: attachment; filename=\"more.txt\"\r\n\r\nMore notes\r\n" +
                "--XX--\r\n");

            ZdCaptureMetaData meta;
            string pdf = Converter().CreatePdf(mail, out meta);

            // The output is named after the input file plus _combined.pdf; backslashes become '/'
            // first so that Path.GetFileName also strips a Windows-style folder where the
            // separator is '/'.
            Assert.Equal(Path.GetFileName(mail) + "_combined.pdf", Path.GetFileName(pdf.Replace('\\', '/')));
            using (var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
            {
                // One page for the body and one for each attachment; the titles are sorted so only
                // their set is checked, not the bookmark order, and attachment titles drop the
                // file extension.
                Assert.Equal(3, document.PageCount);
                Assert.Equal(new[] { "Attachment - more", "Attachment - notes", "Email Body" }, Titles(document.Outlines).OrderBy(t => t));
            }
            System.IO.File.Delete(pdf);
        }

        [Fact]
        public void CreatePdfRefusesAnUnsupportedType()
        {
            ZdCaptureMetaData meta;
            PDFCreator converter = Converter();
            // An .exe input is rejected by its type, whatever its content.
            Assert.Throws<DCFileNotSupportedException>(() => converter.CreatePdf(File("tool.exe", "MZ"), out meta));
        }

        [Fact]
        public void ABatchIsSplitEveryTwoPagesAndSubmittedWithoutOverwriting()
        {
            var manager = new BatchScanManager { WorkingFolder = Path.Combine(dir, "work") };
            BatchScan batch = manager.AddNewBatch(Scan(5));
            BatchScanSubmitToFolder submitter = Submitter();
            // The existing scan_1.pdf must survive untouched, so the first split is expected as
            // scan_1(1).pdf.
            System.IO.File.WriteAllText(Path.Combine(submitter.DestinationFolder, "scan_1.pdf"), "older");

            // An interval of 2 over 5 pages gives files with pages 1-2, 3-4 and 5, checked below
            // by widths 101-102, 103-104 and 105.
            Assert.True(manager.SplitScanAndSubmit(batch.JobID, new PageIntervalAnalyser(2), submitter, new PDFSplitter()));

            string output = submitter.DestinationFolder;
            Assert.Equal("older", System.IO.File.ReadAllText(Path.Combine(output, "scan_1.pdf")));
            Assert.Equal(new[] { 101, 102 }, Widths(Path.Combine(output, "scan_1(1).pdf")));
            Assert.Equal(new[] { 103, 104 }, Widths(Path.Combine(output, "scan_2.pdf")));
            Assert.Equal(new[] { 105 }, Widths(Path.Combine(output, "scan_3.pdf")));
        }

        [Fact]
        public void WithTheEngineUnlicensedTheBarcodeSplitFailsAndTheScanIsSubmittedWhole()
        {
            var manager = new BatchScanManager { WorkingFolder = Path.Combine(dir, "work") };
            BatchScan batch = manager.AddNewBatch(Scan(3));
            BatchScanSubmitToFolder submitter = Submitter();
            // A real converter is passed, and with its barcode engine unlicensed the split throws
            // DCLicenseException out of SplitScanAndSubmit.
            var analyser = new BarcodeAnalyser(Converter()) { DocumentQueue = new DocsQ("scans", dir) };

            var error = Assert.Throws<DCLicenseException>(() => manager.SplitScanAndSubmit(batch.JobID, analyser, submitter, new PDFSplitter()));
            Assert.Contains("Abbyy not licenced", error.Message);
            // The failure path then submits the original scan whole under its own name, all three
            // pages in order.
            manager.ManageBatchScanFail(batch.JobID, submitter);

            Assert.Equal(new[] { 101, 102, 103 }, Widths(Path.Combine(submitter.DestinationFolder, "scan.pdf")));
        }

        [Fact]
        public void SplitControlFilesCarryTheBarcodesOfTheirPages()
        {
            string scan = Scan(5);
            var queue = new DocsQ("scans", dir);
            // The split control files are written under Batch Split/_converted in the queue
            // folder, so the test creates that folder first.
            Directory.CreateDirectory(Path.Combine(dir, "Batch Split", "_converted"));
            var meta = new ZdCaptureMetaData();
            // Barcodes sit on pages 1, 4 and 5; with splits starting at pages 1 and 4, the second
            // file covers page 4 onward, so it carries ZD2 but not ZD1.
            meta.Barcodes.AddRange(new[] { new ZdCaptureBarcode("ZD1", 1), new ZdCaptureBarcode("ZD2", 4), new ZdCaptureBarcode("X", 5) });
            ZdCaptureControlFile control = ZdCaptureControlFile.GenerateTableFromFile(new FileInfo(scan), queue, meta);
            // The scan's own control file, scan.pdf.dqf, is written beside it before the split
            // files are made.
            control.ControlFileName = scan + ".dqf";
            control.WriteFileTable();

            // The control file for /w/scan_2.pdf is found under the queue's Batch Split/_converted
            // folder as scan_2.pdf.dqf.
            new BarcodeAnalyser(null) { DocumentQueue = queue }.CreateSplitControlFiles(scan, new[] { "/w/scan_1.pdf", "/w/scan_2.pdf" }, new List<int> { 1, 4 });

            string second = System.IO.File.ReadAllText(Path.Combine(dir, "Batch Split", "_converted", "scan_2.pdf.dqf"));
            Assert.Contains("<FileName>scan_2.pdf</FileName>", second);
            Assert.Contains("<Value>ZD2</Value>", second);
            Assert.DoesNotContain("ZD1", second);
        }

        [Fact]
        public void BarcodesAreMappedToTheirSplitAndRenumbered()
        {
            var analyser = new BarcodeAnalyser(null);
            var barcodes = new[] { new ZdCaptureBarcode("A", 3), new ZdCaptureBarcode("B", 6), new ZdCaptureBarcode("C", 7) };

            // Split pages {6, 3} give the same result as 3, 6: a gets pages 1-2, b pages 3-5 and c
            // page 6 on, so A on page 3 becomes b's page 1, and B on 6 and C on 7 become c's pages
            // 1 and 2.
            var splits = analyser.SplitBarcodes(new[] { "a", "b", "c" }, new[] { 6, 3 }, barcodes);
            Assert.Equal(new[] { "a", "b", "c" }, splits.Select(s => s.Item1));
            Assert.Empty(splits[0].Item2);
            Assert.Equal(new[] { "A:1" }, splits[1].Item2.Select(b => b.Value + ":" + b.Page));
            Assert.Equal(new[] { "B:1", "C:2" }, splits[2].Item2.Select(b => b.Value + ":" + b.Page));

            // With the barcode page deleted each document starts a page later; page 1-2 stay whole.
            analyser.BatchScanBarcodeDeleteSplitPage = true;
            // Here b holds pages 4-5 and misses A on page 3, and c starts at page 7, so B on page
            // 6 is dropped and C becomes page 1.
            splits = analyser.SplitBarcodes(new[] { "a", "b", "c" }, new[] { 3, 6 }, barcodes);
            Assert.Empty(splits[1].Item2);
            Assert.Equal(new[] { "C:1" }, splits[2].Item2.Select(b => b.Value + ":" + b.Page));

            // Three files with two split pages work above; two files with none give
            // IndexOutOfRangeException.
            Assert.Throws<IndexOutOfRangeException>(() => analyser.SplitBarcodes(new[] { "a", "b" }, new int[0], barcodes));
        }

        [Fact]
        public void ConfigIsReadFromTheFileOrFallsBackToDefaults()
        {
            // A queue whose Location ends in a backslash, split by page interval 3, plus quality,
            // timeout and log level settings.
            Config config = Config.ReadConfigFromFile(File("config.xml",
                "<Config><docsQueue><DocsQ Description=\"Scans\" Location=\"C:\\Queues\\Scans\\\">" +
                "<BatchScanSplitType>PageInterval</BatchScanSplitType><BatchScanPageInterval>3</BatchScanPageInterval></DocsQ></docsQueue>" +
                "<PDFQuality>Smaller</PDFQuality><StellentTimeOut>5</StellentTimeOut><LogLevel>Warning</LogLevel></Config>"));
            // Looked up without the trailing backslash, the queue is still found.
            DocsQ queue = config.GetRelatedQueue("C:\\Queues\\Scans");
            Assert.Equal(BatchScanSplitType.PageInterval, queue.BatchScanSplitType);
            Assert.Equal(3, queue.BatchScanPageInterval);
            Assert.Equal(PDFQuality.Smaller, config.PDFQuality);
            Assert.Equal(5, config.StellentTimeOut);
            Assert.Equal(LogLevel.Warning, config.LogLevel);

            // Malformed XML gives defaults rather than an exception: timeout 10, log level Error
            // and no queues.
            config = Config.ReadConfigFromFile(File("bad.xml", "<Config><StellentTimeOut>x"));
            Assert.Equal(10, config.StellentTimeOut);
            Assert.Equal(LogLevel.Error, config.LogLevel);
            Assert.Empty(config.docsQueue);
        }

        [Fact]
        public void FileTypesAndNamesFollowTheRules()
        {
            // Extensions match regardless of case, as a.TXT shows.
            Assert.Equal(DocType.Text, FileTypeValidator.GetDocType(File("a.TXT", "")));
            Assert.Equal(DocType.Image, FileTypeValidator.GetDocType(File("a.pdf", "")));
            Assert.Equal(DocType.Email, FileTypeValidator.GetDocType(File("a.mht", "")));
            Assert.Equal(DocType.Zetafax, FileTypeValidator.GetDocType(File("a.g3f", "")));
            // An .eml file is not taken as an email; .mht is.
            Assert.Equal(DocType.Unidentified, FileTypeValidator.GetDocType(File("a.eml", "")));
            // A missing .zip is reported as Unidentified while an existing one throws, and a path
            // with no extension throws even though no file exists there.
            Assert.Equal(DocType.Unidentified, FileTypeValidator.GetDocType(Path.Combine(dir, "missing.zip")));
            Assert.Throws<DCFileNotSupportedException>(() => FileTypeValidator.GetDocType(File("a.zip", "")));
            Assert.Throws<DCFileNotSupportedException>(() => FileTypeValidator.GetDocType(Path.Combine(dir, "noextension")));
            Assert.True(FileTypeValidator.IsStellentExcludedFile(File("a.djvu", "")));

            // Each of < > | " * ? becomes one '_', so the length is kept.
            Assert.Equal("a_b_c_d_e_f_.txt", FileNameValidator.RemoveInvalidFileChars("a<b>c|d\"e*f?.txt"));
            // The non-ASCII é is replaced as well; true returns only the cleaned file name, while
            // false keeps the folder and joins it with a backslash, even after a '/' path.
            Assert.Equal("R_sum_.txt", FileNameValidator.GetValidFileName("/in/Résumé.txt", true));
            Assert.Equal("/in\\R_sum_.txt", FileNameValidator.GetValidFileName("/in/Résumé.txt", false));
        }

        [Fact]
        public void ErrorsAreWrittenToTheQueuesErrorLog()
        {
            // The log goes to _converted/Error.log inside each monitored queue folder, so that
            // folder is made first.
            Directory.CreateDirectory(Path.Combine(dir, "_converted"));
            var log = new ErrorLog();
            log.AddMonitoredDocsQ(new DocsQ("scans", dir));
            string failed = Path.Combine(dir, "bad.txt");
            log.ReportFileError(new MajorError { FailType = ZdCaptureErrorType.ConvertFail, FailFile = failed, FailMessage = "first" });
            // A second ConvertFail for the same file is not written, so only the first message
            // appears.
            log.ReportFileError(new MajorError { FailType = ZdCaptureErrorType.ConvertFail, FailFile = failed, FailMessage = "again" });
            // An init error carries no file but is still written to the monitored queue's log.
            log.ReportInitError(new MajorError { FailType = ZdCaptureErrorType.InitFail, FailMessage = "no engine" });

            string text = System.IO.File.ReadAllText(Path.Combine(dir, "_converted", "Error.log"));
            Assert.Contains("<FailMessage>first</FailMessage>", text);
            Assert.Contains("<DocQueueLocation>" + dir + "</DocQueueLocation>", text);
            Assert.Contains("<FailMessage>no engine</FailMessage>", text);
            Assert.DoesNotContain("again", text);
        }
    }
}
