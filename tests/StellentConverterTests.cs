/*
 * Runs the converter executable as a child process from the folder of the assembly that holds
 * Config, then checks its exit code and output files. "/c input output" converts text, mail, JPEG,
 * BMP or PDF input to a PDF, and "/e mail folder" saves a mail's attachments plus an XML map of
 * their names. Each test works in its own temp folder, deleted in Dispose. The tests expect exit
 * code 1 after each successful run, and the last test checks the codes for bad arguments and
 * unsupported or failing input.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Dalmevel.DocumentConverter;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Dalmevel.Tests
{
    /// <summary>
    /// StellentConverter.exe run as a child process from beside Dalmevel.dll, as the document converter starts it.
    /// </summary>
    public class StellentConverterTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps test runs from sharing files.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "sc-" + Guid.NewGuid().ToString("N"));

        public StellentConverterTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Starts the executable and returns its exit code. Without a folder it runs from the build
        /// folder in the current working directory. With one, it runs a copy in that folder with
        /// that folder as working directory. The exit must come within 60 seconds or the test
        /// fails.
        /// </summary>
        internal static int Run(string arguments, string folder = null)
        {
            string exe = Path.Combine(folder ?? Path.GetDirectoryName(typeof(Config).Assembly.Location), "StellentConverter.exe");
            // UseShellExecute false starts the file directly as a process, and CreateNoWindow
            // keeps a console from opening.
            var process = Process.Start(new ProcessStartInfo(exe, arguments) { CreateNoWindow = true, UseShellExecute = false, WorkingDirectory = folder ?? Environment.CurrentDirectory });
            Assert.True(process.WaitForExit(60000));
            return process.ExitCode;
        }

        [Fact]
        public void ConvertWritesPdfHoldingTheText()
        {
            string input = Path.Combine(dir, "in.txt"), output = Path.Combine(dir, "out.pdf");
            File.WriteAllText(input, "First line\r\nSecond line\r\n");

            Assert.Equal(1, Run(string.Format("/c \"{0}\" \"{1}\"", input, output)));

            // PDF text is written as literal strings in parentheses, so each line can be searched
            // for in the file read as ASCII.
            string pdf = File.ReadAllText(output, Encoding.ASCII);
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("(First line)", pdf);
            Assert.Contains("(Second line)", pdf);
        }

        [Fact]
        public void ConvertShowsAMailsHeadersAndBodyButNotItsAttachments()
        {
            string mail = Path.Combine(dir, "mail.mht"), output = Path.Combine(dir, "out.pdf");
            string attachment = Convert.ToBase64String(Encoding.ASCII.GetBytes("attached data, handed over by /e"));
            // The body is quoted-printable: "=" at the end of a line is a soft break, so "Body ="
            // and "text" join into "Body text". The base64 attachment text must not reach the PDF.
            File.WriteAllText(mail,
                "MIME-Version: 1.0\r\nFrom: ann@example.com\r\nSubject: Quarterly figures\r\n" +
                "Content-Type: multipart/mixed; boundary=\"XX\"\r\n\r\n" +
                "--XX\r\nContent-Type: text/plain\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\nBody =\r\ntext\r\n" +
                "--XX\r\nContent-Type: application/octet-stream; name=\"data.bin\"\r\nContent-Transfer-Encoding: base64\r\n" +
                "Content-Disposition: attachment; filename=\"data.bin\"\r\n\r\n" + attachment + "\r\n--XX--\r\n");

            Assert.Equal(1, Run(string.Format("/c \"{0}\" \"{1}\"", mail, output)));

            string pdf = File.ReadAllText(output, Encoding.ASCII);
            Assert.Contains("(From: ann@example.com)", pdf);
            Assert.Contains("(Subject: Quarterly figures)", pdf);
            Assert.Contains("(Body text)", pdf);
            Assert.DoesNotContain(attachment, pdf);
        }

        [Fact]
        public void ConvertPutsAJpegOrBmpImageOnAPageOfItsSize()
        {
            foreach (var format in new[] { ImageFormat.Jpeg, ImageFormat.Bmp })
            {
                // ImageFormat.ToString gives the format name, so the two runs use separate input
                // and output files.
                string input = Path.Combine(dir, "in." + format), output = Path.Combine(dir, format + ".pdf");
                using (var bitmap = new Bitmap(40, 30, PixelFormat.Format24bppRgb))
                    bitmap.Save(input, format);

                Assert.Equal(1, Run(string.Format("/c \"{0}\" \"{1}\"", input, output)));

                using (var document = PdfReader.Open(output, PdfDocumentOpenMode.Import))
                {
                    PdfPage page = Assert.Single(document.Pages.Cast<PdfPage>());
                    // A 40 by 30 pixel image gives a page of 40 by 30 points, holding exactly one
                    // image resource of the same pixel size.
                    Assert.Equal(new[] { 40, 30 }, new[] { (int)page.Width.Point, (int)page.Height.Point });
                    PdfDictionary images = page.Resources.Elements.GetDictionary("/XObject");
                    PdfDictionary image = images.Elements.GetDictionary(images.Elements.Keys.Single());
                    Assert.Equal(new[] { 40, 30 }, new[] { image.Elements.GetInteger("/Width"), image.Elements.GetInteger("/Height") });
                }
            }
        }

        [Fact]
        public void ConvertHandsOnAPdfUnchanged()
        {
            string input = Path.Combine(dir, "in.pdf"), output = Path.Combine(dir, "out.pdf");
            var document = new PdfDocument();
            for (int i = 0; i < 3; i++)
                document.AddPage();
            document.Save(input);

            Assert.Equal(1, Run(string.Format("/c \"{0}\" \"{1}\"", input, output)));

            // A PDF input is copied byte for byte, not rebuilt.
            Assert.Equal(File.ReadAllBytes(input), File.ReadAllBytes(output));
            using (var copy = PdfReader.Open(output, PdfDocumentOpenMode.Import))
                Assert.Equal(3, copy.PageCount);
        }

        [Fact]
        public void ExtractSavesEachAttachmentAndTheirNames()
        {
            string mail = Path.Combine(dir, "mail.mht"), output = Path.Combine(dir, "out");
            // Bytes outside the ASCII range, and CR and LF, show the base64 attachment is decoded
            // exactly, with no text handling.
            byte[] binary = { 0, 1, 2, 250, 255, 10, 13 };
            File.WriteAllText(mail,
                "MIME-Version: 1.0\r\nSubject: test\r\nContent-Type: multipart/mixed; boundary=\"XX\"\r\n\r\n" +
                "--XX\r\nContent-Type: text/plain\r\n\r\nBody text\r\n" +
                "--XX\r\nContent-Type: application/octet-stream; name=\"data.bin\"\r\nContent-Transfer-Encoding: base64\r\n" +
                "Content-Disposition: attachment; filename=\"data.bin\"\r\n\r\n" + Convert.ToBase64String(binary) + "\r\n" +
                "--XX\r\nContent-Type: text/plain\r\nContent-Disposition: attachment; filename=\"notes.txt\"\r\n\r\nSome notes\r\n" +
                "--XX--\r\n");

            Assert.Equal(1, Run(string.Format("/e \"{0}\" \"{1}\"", mail, output)));

            Assert.Equal(binary, File.ReadAllBytes(Path.Combine(output, "data.bin")));
            Assert.Equal("Some notes", File.ReadAllText(Path.Combine(output, "notes.txt")));
            // attachments.xml maps each saved file's full path to the attachment's file name. The
            // second attachment is plain text with no transfer encoding and is saved as is.
            var names = new SerializableDictionary<string, string>();
            using (var reader = new XmlTextReader(Path.Combine(output, "attachments.xml")))
                names.ReadXml(reader);
            Assert.Equal("data.bin", names[Path.Combine(output, "data.bin")]);
            Assert.Equal("notes.txt", names[Path.Combine(output, "notes.txt")]);
        }

        [Fact]
        public void WrongArgumentsAndFileTypesAreRefused()
        {
            string text = Path.Combine(dir, "in.txt"), docx = Path.Combine(dir, "in.docx");
            File.WriteAllText(text, "x");
            // A few bytes written under a .docx name give input the converter accepts by type but
            // fails to convert.
            File.WriteAllBytes(docx, new byte[] { 0x50, 0x4B, 3, 4, 20, 0, 0, 0 });

            // A missing output path and an unknown switch both count as invalid arguments.
            // Extracting from a text file is refused as an unsupported file type.
            Assert.Equal(2, Run("/c \"" + text + "\""));                                   // InvalidArguments
            Assert.Equal(2, Run(string.Format("/x \"{0}\" \"{1}\"", text, dir)));           // InvalidArguments
            Assert.Equal(6, Run(string.Format("/e \"{0}\" \"{1}\"", text, Path.Combine(dir, "o")))); // FileNotSupported
            Assert.Equal(5, Run(string.Format("/c \"{0}\" \"{1}\"", docx, Path.Combine(dir, "o.pdf")))); // Conversion

            // Without the engine files beside it the run fails, and its exit code must not be success.
            string copy = Path.Combine(dir, "bin");
            Directory.CreateDirectory(copy);
            // GetFiles copies only the top-level files of the build folder, not its subfolders,
            // into the copy that is then run.
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(typeof(Config).Assembly.Location)))
                File.Copy(file, Path.Combine(copy, Path.GetFileName(file)));
            Assert.Equal(7, Run(string.Format("/c \"{0}\" \"{1}\"", text, Path.Combine(dir, "o.pdf")), copy)); // Uncategorised
        }
    }
}
