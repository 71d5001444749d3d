/*
 * Exercises file system components against files under a unique temporary folder, which the
 * constructor creates and Dispose deletes recursively. Group files are written in the sectioned
 * key=value layout of a print job, with one page image and one text file each. GroupFileReader
 * reads them back, and the tests check the parsed fields and the status of finished, unfinished,
 * incomplete, empty and absent jobs. Other tests cover the temporary workspace manager's file
 * naming and life cycle, copying an attachment from a path or a file URL, and reading a batch id
 * from XML. The rest cover accepting a dropped file through a test class factory and mapping
 * exceptions to user and admin messages.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Dalmevel.Controllers;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Exceptions;
using Dalmevel.Exceptions.ExceptionTypes;
using Dalmevel.FileSystem;
using Xunit;
using DataObject = Dalmevel.DataModel.Data.DataObject;

namespace Dalmevel.Tests
{
    /// <summary>
    /// File system jobs: print job group files, the temporary workspace, attachments, file drops.
    /// </summary>
    public class FileSystemTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps each test instance's files apart from other runs.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "fs-" + Guid.NewGuid().ToString("N"));

        public FileSystemTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete removes every group, page and workspace file the tests leave
            // behind.
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// Writes one print job: an optional page image, a text file, and the .grp file that points
        /// to both by absolute path. Passing withPageFile as false leaves the image missing, and
        /// the reader then marks the job Invalid.
        /// </summary>
        private string WriteGroupFile(string name, string printStatus, bool withPageFile = true)
        {
            string page = Path.Combine(dir, name + "1.emf"), text = Path.Combine(dir, name + "1.txt");
            if (withPageFile)
                File.WriteAllText(page, "emf");
            // The second text line is a reference marker, and the read test expects both lines
            // back unchanged in page.Text.
            File.WriteAllLines(text, new[] { "Invoice 42", "%%[ZDREF:abc]" });
            string grp = Path.Combine(dir, name + ".grp");
            // The first section header gives the printer name, and the document name contains a
            // colon that the reader turns into a space.
            File.WriteAllLines(grp, new[]
            {
                "[Dalmevel PDF]", "Image Format=EMF", "Append Image Enabled=yes", "Bits Per Pixel=24",
                "Document name=Invoice: 42 - Crystal Reports", "Total number of pages=1", "Print status=" + printStatus,
                "[Page 1]", "FileName=" + page, "TextFileName=" + text, "Orientation=Portrait",
                "Page width in pixels=850", "Page height in pixels=1100", "X DPI=100", "Y DPI=100",
            }, Encoding.Default);
            return grp;
        }

        [Fact]
        public void ReadGroupFileGivesTheStatusTheSubmitControllerProcesses()
        {
            string grp = WriteGroupFile("job", "Printing finished successfully");

            // A finished print status gives Ready, and the printer, document name, flags and page
            // fields all come from the file.
            GroupFile groupFile = new GroupFileReader(3).ReadGroupFile(grp, true);

            Assert.Equal(GroupFileStatus.Ready, groupFile.Status);
            Assert.Equal("Dalmevel PDF", groupFile.Printer);
            // The colon is replaced by a space and the space after it is kept, so two spaces
            // separate Invoice and 42.
            Assert.Equal("Invoice  42 - Crystal Reports", groupFile.DocumentName);
            Assert.True(groupFile.FromCrystalReports && groupFile.AppendImageEnabled);
            // Page data comes from the [Page 1] section, and the page text is read from the file
            // named by TextFileName.
            GroupFilePage page = Assert.Single(groupFile.Pages);
            Assert.Equal(new[] { "Invoice 42", "%%[ZDREF:abc]" }, page.Text);
            Assert.Equal(1, page.Number);
            Assert.Equal(850, page.PageWidthInPixels);
        }

        [Fact]
        public void FindGroupFilesReadsEveryJobWithItsStatus()
        {
            // Three more jobs cover the other statuses: started but not finished, finished but
            // with the page image missing, and a zero-length .grp.
            WriteGroupFile("busy", "Printing started");
            WriteGroupFile("gone", "Printing finished successfully", withPageFile: false);
            File.WriteAllText(Path.Combine(dir, "empty.grp"), "");

            // Keyed by the file name without its extension, so each status can be looked up by the
            // name that WriteGroupFile was given.
            var statuses = new GroupFileReader(3).FindGroupFiles(dir, false)
                .ToDictionary(g => Path.GetFileNameWithoutExtension(g.FileName), g => g.Status);

            Assert.Equal(GroupFileStatus.InProgress, statuses["busy"]);
            Assert.Equal(GroupFileStatus.Invalid, statuses["gone"]);
            Assert.Equal(GroupFileStatus.Invalid, statuses["empty"]);
            // A path with no file behind it gives MissingGroupFile rather than an exception.
            Assert.Equal(GroupFileStatus.MissingGroupFile, new GroupFileReader(3).ReadGroupFile(Path.Combine(dir, "none.grp"), false).Status);
        }

        [Fact]
        public void TemporaryFileManagerKeepsFilesInItsFolderAndRemovesThem()
        {
            string work = Path.Combine(dir, "work");
            var manager = new TemporaryFileManager();
            // Initialize creates the folder and places a Dalmevel.lok file inside it.
            manager.Initialize(work);
            Assert.True(File.Exists(Path.Combine(work, "Dalmevel.lok")));

            // Repeating a name gets a numbered suffix: report.pdf, then report(1).pdf, then
            // report(2).pdf. The true flag on the second call leaves this naming unchanged.
            string first = manager.AddFile(new MemoryStream(Encoding.ASCII.GetBytes("one")), "report.pdf");
            string second = manager.AddFile(new MemoryStream(Encoding.ASCII.GetBytes("two")), "report.pdf", true);
            string third = manager.AddFile(new MemoryStream(Encoding.ASCII.GetBytes("three")), "report.pdf");

            Assert.Equal(Path.Combine(work, "report.pdf"), first);
            Assert.Equal(Path.Combine(work, "report(1).pdf"), second);
            Assert.Equal(Path.Combine(work, "report(2).pdf"), third);
            Assert.Equal("two", File.ReadAllText(second));

            // Delete takes a file name inside the managed folder, not a full path.
            manager.Delete("report(1).pdf");
            Assert.False(File.Exists(second));

            // Dispose removes the whole folder, lock file included, and AddFile afterwards throws
            // DataAccessException.
            manager.Dispose();
            Assert.False(Directory.Exists(work));
            Assert.Throws<DataAccessException>(() => manager.AddFile(new MemoryStream(), "late.pdf"));
        }

        [Fact]
        public void TemporaryFileManagerReportsAFolderItCannotUse()
        {
            // A plain file sits at the target path, so Initialize cannot create the folder there.
            string blocker = Path.Combine(dir, "file");
            File.WriteAllText(blocker, "not a folder");
            var manager = new TemporaryFileManager();

            Assert.ThrowsAny<IOException>(() => manager.Initialize(blocker));

            // After a failed Initialize the manager has no folder, and AddFile fails just as it
            // does after Dispose.
            Assert.Throws<DataAccessException>(() => manager.AddFile(new MemoryStream(), "a.pdf"));
        }

        [Fact]
        public void CheckAttachmentGivesALocalFileForAPathOrAUrl()
        {
            // The space in the name checks that the %20 in the file URL is decoded back in the
            // copied file's name.
            string source = Path.Combine(dir, "a b.txt");
            File.WriteAllText(source, "attached");
            var tempFolders = new List<string>();
            try
            {
                // For a plain path the result is a readable local file; for a file URL the content
                // is copied into a new temporary folder that is added to tempFolders.
                string local = AttachmentManager.CheckAttachment(source, ref tempFolders);
                string fromUrl = AttachmentManager.CheckAttachment(new Uri(source).AbsoluteUri, ref tempFolders);

                Assert.Equal("attached", File.ReadAllText(local));
                Assert.Equal("attached", File.ReadAllText(fromUrl));
                Assert.Equal("a b.txt", Path.GetFileName(fromUrl));
                // The URL copy lies under the last folder added to tempFolders, which the caller
                // owns and must delete.
                Assert.StartsWith(tempFolders.Last(), fromUrl);
                // A URL to a missing file throws FailedToDownloadFileAttachmentException.
                Assert.Throws<FailedToDownloadFileAttachmentException>(() => AttachmentManager.CheckAttachment(new Uri(Path.Combine(dir, "none.txt")).AbsoluteUri, ref tempFolders));
            }
            finally
            {
                // Deletes every folder that CheckAttachment added, skipping any that no longer
                // exist.
                tempFolders.Where(Directory.Exists).ToList().ForEach(f => Directory.Delete(f, true));
            }
        }

        [Fact]
        public void GetBatchIdFromDocumentReadsTheBatchId()
        {
            var id = Guid.NewGuid();
            // Three inputs: a valid BatchId, a BatchId that is not a GUID, and no BatchId element
            // at all.
            string doc = Path.Combine(dir, "doc.xml"), bad = Path.Combine(dir, "bad.xml"), none = Path.Combine(dir, "none.xml");
            File.WriteAllText(doc, "<?xml version=\"1.0\"?><Document><Name>x</Name><BatchId>" + id + "</BatchId></Document>");
            File.WriteAllText(bad, "<Document><BatchId>not-a-guid</BatchId></Document>");
            File.WriteAllText(none, "<Document><Name>x</Name></Document>");

            Assert.Equal(id, DocumentInfoDataAccessor.GetBatchIdFromDocument(doc));
            // An unparseable value and a missing element both give Guid.Empty rather than an
            // error.
            Assert.Equal(Guid.Empty, DocumentInfoDataAccessor.GetBatchIdFromDocument(bad));
            Assert.Equal(Guid.Empty, DocumentInfoDataAccessor.GetBatchIdFromDocument(none));
        }

        /// <summary>The caller's class factory: hands out the file drop converter.</summary>
        private class ClassFactory : IClassFactory, IDataObjectConverterProvider
        {
            /// <summary>
            /// Provides only the file drop converter for the capture controller to choose from. The
            /// other factory methods throw, so these tests pass only if the controller never calls
            /// them.
            /// </summary>
            public Collection<IDataObjectConverter> GetDataObjectConverters() { return new Collection<IDataObjectConverter> { new FileDataObjectConverter() }; }
            /// <summary>
            /// Returns the same instance, so the factory is also its own converter provider.
            /// </summary>
            public IDataObjectConverterProvider GetDataObjectConverterProviderInstance() { return this; }
            public IGeneralSettingsAccessor GetGeneralSettingsAccessorInstance() { throw new NotSupportedException(); }
            public IDataObjectCaptureController GetDataObjectCaptureControllerInstance() { throw new NotSupportedException(); }
            public ITemporaryFileManager GetTemporaryFileManagerInstance() { throw new NotSupportedException(); }
            public IMetadataCollectorProvider GetMetadataCollectorProviderInstance() { throw new NotSupportedException(); }
        }

        private static DataObject Drop(string format, object data)
        {
            // Built with a null inner object; SetData then stores the payload under the given
            // format name.
            var dataObject = new DataObject(null);
            dataObject.SetData(format, data);
            return dataObject;
        }

        [Fact]
        public void DataObjectCaptureControllerTakesASingleDroppedFile()
        {
            string file = Path.Combine(dir, "dropped.pdf"), other = Path.Combine(dir, "other.pdf");
            File.WriteAllText(file, "pdf");
            File.WriteAllText(other, "pdf");
            var controller = new DataObjectCaptureController(new ClassFactory());

            // Only a drop of one file passes: two files, a folder or a text drop are refused. For
            // one file, SaveDataObjectToFile returns the dropped path itself.
            Assert.True(controller.IsAllowed(Drop(DataFormats.FileDrop, new[] { file })));
            Assert.Equal(file, controller.SaveDataObjectToFile(Drop(DataFormats.FileDrop, new[] { file }), null));
            Assert.False(controller.IsAllowed(Drop(DataFormats.FileDrop, new[] { file, other })));
            Assert.False(controller.IsAllowed(Drop(DataFormats.FileDrop, new[] { dir })));
            Assert.False(controller.IsAllowed(Drop(DataFormats.Text, "text")));

            // An empty file list fails as ControllerException with the message on the admin side.
            var noFiles = Assert.Throws<ControllerException>(() => controller.SaveDataObjectToFile(Drop(DataFormats.FileDrop, new string[0]), null));
            Assert.Equal("The data object converter returned no files.", noFiles.Context.AdminMessage);
            // A format that no converter takes also fails as ControllerException, this time with a
            // user-facing message.
            var noConverter = Assert.Throws<ControllerException>(() => controller.SaveDataObjectToFile(Drop(DataFormats.Text, "text"), null));
            Assert.Equal("The item could not be captured. The dropped item is not supported.", noConverter.Context.UserMessage);
        }

        /// <summary>
        /// Runs an action that throws through ExceptionHandler with the file system context
        /// provider, and keeps the context passed to the handler; the result stays null if the
        /// handler is never called.
        /// </summary>
        private static ExceptionContext ContextFor(Exception exception)
        {
            ExceptionContext context = null;
            ExceptionHandler.Execute<FileSystemExceptionContextProvider>(() => { throw exception; }, (e, c) => context = c, e => true);
            return context;
        }

        [Fact]
        public void FileSystemExceptionContextProviderMapsEachExceptionType()
        {
            // PathTooLongException gets its own user message and error code.
            ExceptionContext tooLong = ContextFor(new PathTooLongException());
            Assert.Equal("The file path is too long.", tooLong.UserMessage);
            Assert.Equal("99-05-99-02", tooLong.ErrorCode);

            // A plain IOException gets separate admin and user messages.
            ExceptionContext io = ContextFor(new IOException());
            Assert.Equal("A file system error occurred. Check that the file or folder exists and is not in use.", io.AdminMessage);
            Assert.Equal("The file could not be read or written. Close any program using the file and try again.", io.UserMessage);

            string accessDenied = "Access to the file or folder was denied. Check that the user has permission to the file or folder.";
            Assert.Equal(accessDenied, ContextFor(new UnauthorizedAccessException()).AdminMessage);
            // An exception type the provider does not map, here ArgumentNullException, falls back
            // to the generic admin message.
            Assert.Equal("An unexpected error occurred. Check the log file for details.", ContextFor(new ArgumentNullException()).AdminMessage);
        }
    }
}
