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
        private readonly string dir = Path.Combine(Path.GetTempPath(), "coretests-" + Guid.NewGuid().ToString("N"));

        private class DebugLog : ILogger
        {
            public void Log(LogLevels l, string m) { if (l >= LogLevels.Warning) Console.WriteLine("LOG " + l + ": " + m); }
            public void ChangeLogMode(LogModes m) { }
            public void ChangeLogLevel(LogLevels l) { }
            public void Dispose() { }
        }
        static CoreTests() { Dalmevel.Utilities.Logger.AddLogger(new DebugLog()); }

        public CoreTests()
        {
            Directory.CreateDirectory(dir);
            // The virtual printer's installation registers the page reference prefix.
            Dalmevel.Utilities.CommonFunctions.WriteHKCURegistryValue(@"SOFTWARE\Pribevel\Dalmevel PDF", "ReferencePrefix", "ZDREF");
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private class ClientSettings : IClientSettingsProvider
        {
            public int GetDefaultEmailFormat() { return (int)EmailFormats.HTML; }
            public bool GetHoldBatchForPreview() { return false; }
        }

        private string Bitmap(string name, int width, int height, Color color)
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
            var grp = new List<string> { "[Dalmevel PDF]", "Image Format=BMP", "Append Image Enabled=no", "Bits Per Pixel=24",
                "Document name=" + name, "Total number of pages=" + pageTexts.Length, "Print status=printing finished successfully" };
            for (int i = 0; i < pageTexts.Length; i++)
            {
                string image = Bitmap(name + "-p" + (i + 1) + ".bmp", 80, 110, i % 2 == 0 ? Color.White : Color.Gray);
                string text = Path.Combine(dir, name + "-p" + (i + 1) + ".txt");
                File.WriteAllLines(text, pageTexts[i]);
                grp.AddRange(new[] { "[Page " + (i + 1) + "]", "FileName=" + image, "TextFileName=" + text, "Orientation=Portrait",
                    "Page width in pixels=80", "Page height in pixels=110", "X DPI=96", "Y DPI=96" });
            }
            string file = Path.Combine(dir, name + ".grp");
            File.WriteAllLines(file, grp);
            return file;
        }

        [Fact]
        public void PrintJob_SubmittedToController_BecomesDocumentWithItsCommands()
        {
            string output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            string grp = PrintJob("Invoice Run", new[] {
                "Dear customer,", "%%[email: alice@example.com, bob@example.com]", "%%[emailcc: carol@example.com]",
                "%%[subject: Invoice for #Customer#]", "%%[field: Customer, ACME Ltd]", "%%[outputfilename: Invoice 42]",
                "%%[bodytext]", "Please find the invoice attached.", "%%[endbodytext]" });
            var created = new List<string>();
            var messages = new List<string>();
            var done = new ManualResetEvent(false);
            using (var controller = new SubmitController(new DocumentCreator(output, false, new ClientSettings()), new PrintJobManager(new GroupFileReader(3))))
            {
                controller.DocumentCreated += (s, e) => { created.Add(e.FileName); done.Set(); };
                controller.Message += (s, e) => messages.Add(e.ToString());
                controller.SubmitFile(grp);
                Assert.True(done.WaitOne(30000), "no document created");
            }
            Assert.Equal(Path.Combine(output, "Invoice 42.zdd"), created.Single());
            for (int i = 0; i < 50 && File.Exists(grp); i++)
                Thread.Sleep(100);
            Assert.Empty(Directory.GetFiles(dir));

            DocumentOriginal doc = new DocumentOriginal(created[0]);
            Assert.Equal("Invoice 42", doc.Name);
            Assert.Equal(1, doc.PageCount);
            Assert.Equal(new[] { "alice@example.com", "bob@example.com" }, doc.DeliveryInfo.GetEmailTo());
            Assert.Equal("carol@example.com; ", doc.DeliveryInfo.EmailCc);
            Assert.Equal("Invoice for ACME Ltd", doc.DeliveryInfo.Subject);
            Assert.Equal("Please find the invoice attached.", doc.DeliveryInfo.BodyText);
            Assert.Equal(EmailFormats.HTML, doc.DeliveryInfo.EmailFormat);
            Assert.Equal("ACME Ltd", doc.Fields.GetField("Customer").Value);
        }
    }
}
