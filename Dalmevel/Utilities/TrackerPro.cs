/*
 * Wraps a native PDF library, reached through integer document handles, to read, change and write
 * PDF files. It counts pages and outline items, sets document info, encrypts and signs, merges,
 * copies page ranges, adds bookmarks and extracts text. Each public operation creates a handle,
 * reads a file into it and calls library functions whose result code is 0 (or, for some reads,
 * non-negative) on success; most operations free the handle with iPXCp_Delete in a finally block.
 * Failing codes become ZDTrackerException messages through FormatTrackerProError, which looks for
 * a translated text before asking the library. Files changed in place are written to a temp file
 * first and then copied over the source. The only instance state is mergeSpecVersion, which
 * SetFormat sets and Merge reads.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using Dalmevel.Core;
using Dalmevel.DataModel.Enums;
using PDFXCp;

namespace Dalmevel.Utilities
{
    [ComVisible(false)]
    public class TrackerPro
    {
        // Password check results
        const int ENCRYPT_PASS_WRONG = 0;
		/// <summary>
		/// Merge and the private CheckPdfPassword overload accept only this value and
		/// ENCRYPT_PASS_OWNER; ENCRYPT_PASS_WRONG and any other result count as a rejected
		/// password.
		/// </summary>
		const int ENCRYPT_PASS_USER = 1;
		const int ENCRYPT_PASS_OWNER = 2;
        /// <summary>
        /// Extension that both ExtractTextToFile overloads give to the text files they name.
        /// </summary>
        private const string FILEXT_TXT = ".txt";
        /// <summary>
        /// The only format string that SetFormat maps to something other than the default version.
        /// </summary>
        private const string FORMAT_14 = "1.4";

        /// <summary>
        /// Version that Merge stamps on its output unless it is pxc_Undef. It starts at 1.5, only
        /// SetFormat changes it, and it stays in force for every later Merge on this instance.
        /// </summary>
        public XCPro35_Defs.PXC_SpecVersion mergeSpecVersion = XCPro35_Defs.PXC_SpecVersion.pxc_V15;
        
        public TrackerPro()
        {
        }
        
        /// <summary>
        /// Returns a fresh handle, or 0 if init did not produce one; the init result code itself is
        /// dropped. The caller owns the handle and must release it with iPXCp_Delete.
        /// </summary>
        private int CreatePdf()
        {
            int tempHandle = 0;
            XCPro35_Defs.iPXCp_Init(out tempHandle, XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode);
            return tempHandle;
        }

        /// <summary>
        /// Returns true only if init returns 0 and the read returns a non-negative code. pdfHandle
        /// keeps whatever init produced even when false is returned, so callers that free by
        /// testing the handle for non-zero also free it after a failed read. Exceptions are shown
        /// in a message box and reported as false.
        /// </summary>
        private bool OpenPDF(string filename, out int pdfHandle )
        {
            bool ret = false;
            pdfHandle = 0;

            try
            {
                if (XCPro35_Defs.iPXCp_Init(out pdfHandle, XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode) == 0)
                {
                    if (XCPro35_Defs.iPXCp_ReadDocumentW(pdfHandle, filename, 0) >= 0)
                    {
                        ret = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return ret;
        }

        /// <summary>
        /// The handle is not freed here, so the caller stays responsible for it. A non-zero write
        /// result throws with the target file name and the formatted library error.
        /// </summary>
        private void SavePDF(int pdfFile, string filename, bool overwrite)
        {
            int hr;
            // Overwrite replaces an existing file; otherwise pcdCreateNew is used, and the
            // library's result code decides what happens when the file already exists.
            if (overwrite) {
                hr = XCPro35_Defs.iPXCp_WriteDocumentW(pdfFile, filename, XCPro35_Defs.PXCp_CreationDisposition.pcdOverwrite, 0);
            } else {
                hr = XCPro35_Defs.iPXCp_WriteDocumentW(pdfFile, filename, XCPro35_Defs.PXCp_CreationDisposition.pcdCreateNew, 0);
            }

            if (hr != 0) {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.writingpdf") + filename + ": " + TrackerPro.FormatTrackerProError(hr));
            }
        }

        /// <summary>
        /// Returns the page count, or 0 when the handle cannot be created, the file cannot be read
        /// or counting fails, so a 0 cannot be told apart from an error.
        /// </summary>
        public int GetPages(string pdfFile)
        {
            int ret = 0;
            int tempHandle = CreatePdf();
            if (tempHandle != 0)
            {
                int hr = XCPro35_Defs.iPXCp_ReadDocumentW(tempHandle, pdfFile, 0);
                // An encrypted file gets one try with the empty password; if that is accepted,
                // FinishReadDocument completes the read and its code replaces hr.
                if (hr == PDFXCp_Error.PS_ERR_DocEncrypted && CheckPdfPassword(tempHandle, string.Empty))
                {
                    hr = XCPro35_Defs.iPXCp_FinishReadDocument(tempHandle, 0);
                }
                if (hr == 0)
                {
                    int pageCount = 0;
                    hr = XCPro35_Defs.iPXCp_GetPagesCount(tempHandle, out pageCount);
                    if (hr == 0)
                    {
                        ret = pageCount;
                    }
                }

                // Runs on every path after a handle was made, so GetPages never keeps a handle
                // open.
                XCPro35_Defs.iPXCp_Delete(tempHandle);
            }

            return ret;
        }   

        /// <summary>
        /// Returns 1 when no handle can be had or the root item is 0; otherwise it returns the
        /// count of items reached by the walk. When pdfHandle is 0 the file is opened here.
        /// </summary>
        public int CountSections(string filename, int pdfHandle)
        {
            int ret = 1;

            if (pdfHandle == 0)
                OpenPDF(filename, out pdfHandle);

            if (pdfHandle != 0)
            {
                // count bookmarks
                int rootBookMark = 0;
                XCPro35_Defs.iPXCp_GetRootBMItem(pdfHandle, out rootBookMark );

                if (rootBookMark == 0)
                    return ret;

                int nextBookMark = 0;
                // Starts at the root's last child. With three top-level items A, B, C the walk
                // goes C→B (2), B→A (3), A→0 (stop) and returns 3; a single child gives 1.
                XCPro35_Defs.iPXCp_BMGetItem(pdfHandle, rootBookMark, XCPro35_Defs.PXCp_OutlinePos.opxLastChild, out nextBookMark);
                int prevBookMark = 0;
                do
                {
                    // Walking goes back from the root's last item by opxPrev; each non-zero result
                    // counts one more outline item on top of the starting count of 1.
                    prevBookMark = 0;

                    XCPro35_Defs.iPXCp_BMGetItem(pdfHandle, nextBookMark, XCPro35_Defs.PXCp_OutlinePos.opxPrev, out prevBookMark );
                    if (prevBookMark != 0) {
                            ret++;
                    }

                    nextBookMark = prevBookMark;

                }
                while (prevBookMark != 0);
            }

            return ret;
        }

        /// <summary>
        /// Returns the number of sections in the Section Outline
        /// </summary>
        /// <param name="filename">File to get the sections for.</param>
        /// <param name="sections"></param>
        public int GetSections(string filename, out Hashtable sections)
        {
            // Start value 1 is what callers get when the file cannot be opened.
            int ret = 1;
            Hashtable ret_val = new Hashtable();

            int pdfHandle = 0;
            if (OpenPDF(filename, out pdfHandle))
            {
                // CountSections is passed the open handle, so it does not reopen the file.
                ret = CountSections(filename, pdfHandle);

                // The second walk runs only when CountSections found more than one outline item.
                if (ret > 1)
                {
                    // count sections
                    int rootBookMark = 0;
                    XCPro35_Defs.iPXCp_GetRootBMItem(pdfHandle, out rootBookMark );         

                    // With no root item the handle is freed right away and 1 is returned, skipping
                    // the shared cleanup below.
                    if (rootBookMark == 0)
                    {
                        XCPro35_Defs.iPXCp_Delete(pdfHandle);
                        sections = ret_val;
                        return 1;
                    }

                    // This walk begins at the root item itself and follows opxPrev, adding one for
                    // each non-zero predecessor on top of the value from CountSections.
                    int nextBookMark = rootBookMark;
                    int prevBookMark = 0;

                    do
                    {
                        prevBookMark = 0;

                        XCPro35_Defs.iPXCp_BMGetItem(pdfHandle, nextBookMark, XCPro35_Defs.PXCp_OutlinePos.opxPrev, out prevBookMark );
                        if (prevBookMark != 0)
                        {
                            ret++;
                        }

                        nextBookMark = prevBookMark;
                    }
                    while (prevBookMark != 0);
                }
            }

            // Frees the handle whenever one exists, including one that init produced before a
            // failed read in OpenPDF.
            if (pdfHandle != 0)
            {
                XCPro35_Defs.iPXCp_Delete(pdfHandle);
            }

            sections = ret_val;
            return ret;
        }

        public int SetInfo(string filename, string title, string subject, string author, string keywords, string creator)
        {           
            // The handle is created before the try, so the finally below frees it on every exit
            // path, including every throw.
            int pdfFile = CreatePdf();
            try
            {

            int hr = XCPro35_Defs.iPXCp_ReadDocumentW(pdfFile, filename, 0);
            if(hr != 0) {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readfile") + filename + ": " + TrackerPro.FormatTrackerProError(hr));
            }
        
            // Each field is set only when its string is non-empty, so passing "" leaves that info
            // field as it is in the file; a null string throws NullReferenceException on Length.
            if (title.Length > 0) {
               hr = XCPro35_Defs.iPXCp_SetDocumentInfoW(pdfFile, XCPro35_Defs.PXC_StdInfoField.sifTitle, title);
               if (hr != 0) {
                     throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.settitle") + title + ": " + TrackerPro.FormatTrackerProError(hr));
               }
            }
            if (subject.Length > 0) {
                hr = XCPro35_Defs.iPXCp_SetDocumentInfoW(pdfFile, XCPro35_Defs.PXC_StdInfoField.sifSubject, subject);
                if (hr != 0) {
                     throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.setsubject") + subject + ": " + TrackerPro.FormatTrackerProError(hr));
                }
            }
            if (author.Length > 0) {
                hr = XCPro35_Defs.iPXCp_SetDocumentInfoW(pdfFile, XCPro35_Defs.PXC_StdInfoField.sifAuthor, author);
                if (hr!= 0) {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.setauthor") + author + ": " + TrackerPro.FormatTrackerProError(hr));
                }
            }
            if (keywords.Length > 0) {
                hr = XCPro35_Defs.iPXCp_SetDocumentInfoW(pdfFile, XCPro35_Defs.PXC_StdInfoField.sifKeywords, keywords);
                if (hr != 0) {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.setkeywords") + keywords + ": " + TrackerPro.FormatTrackerProError(hr));
                }
            }
             if (creator.Length > 0) {
                hr = XCPro35_Defs.iPXCp_SetDocumentInfoW(pdfFile, XCPro35_Defs.PXC_StdInfoField.sifCreator, creator);
                if (hr != 0) {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.setcreator") + creator + ": " + TrackerPro.FormatTrackerProError(hr));
                }
            }

            // The document goes to a temp file first and reaches filename only after a full
            // successful write, so a failed write throws and leaves the original file untouched.
            string tempFile = System.IO.Path.GetTempFileName();
            hr = XCPro35_Defs.iPXCp_WriteDocumentW (pdfFile, tempFile, XCPro35_Defs.PXCp_CreationDisposition.pcdOverwrite, 0);
            if(hr != 0) {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.writingpdf") + tempFile + ": " + TrackerPro.FormatTrackerProError(hr));
            }

            File.Copy(tempFile, filename, true);
            File.Delete(tempFile);

            // Any failure has already thrown, so the value returned here is always 0.
            return hr;
            }
            finally
            {
                XCPro35_Defs.iPXCp_Delete(pdfFile);
            }
        }

        public int SetSecurity(string filename, string userPassword, string ownerPassword, int Permissions, bool enableDigitalSigning, string certificatePath, string certificatePassword, bool enableTimeStamping, string timeStampingServer, bool enableTimeStampingLogging, string timeStampingUsername, string timeStampingPassword)
        {

            int pdfDocument = CreatePdf();
            int hr = 0;

            try
            {
                hr = XCPro35_Defs.iPXCp_ReadDocumentW(pdfDocument, filename, 0);
                if (hr != 0)
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readfile") + filename + ": " + TrackerPro.FormatTrackerProError(hr));
                }

                // Security is enabled unless ClientCommonFunctions.CheckDisablePDFSecurity returns
                // true; the passwords are passed as given.
                hr = XCPro35_Defs.iPXCp_EnableSecurity(pdfDocument, !ClientCommonFunctions.CheckDisablePDFSecurity(), userPassword, ownerPassword);
                
                if (hr != 0)
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readfile") + filename + ": " + TrackerPro.FormatTrackerProError(hr));
                }


                // The caller's Permissions value is passed straight to the library; a failure
                // throws before any signing or writing.
                hr = XCPro35_Defs.iPXCp_SetPermissions(pdfDocument, 0x28, Permissions);
                if (hr != 0)
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readfile") + filename + ": " + TrackerPro.FormatTrackerProError(hr));
                }

                if (enableDigitalSigning)
                {
                    // vrect is passed by ref to the signing call with all four edges set to 0.
                    XCPro35_Defs.PXC_RectF vrect = new XCPro35_Defs.PXC_RectF();
                    vrect.left = 0d;
                    vrect.right = 0d;
                    vrect.top = 0d;
                    vrect.bottom = 0d;

                    if (enableTimeStamping)
                    {
                        // The user name and password go to the server only when
                        // enableTimeStampingLogging is set; otherwise empty strings are sent.
                        hr = XCPro35_Defs.iPXCp_SetTSAServerW(pdfDocument, timeStampingServer, (enableTimeStampingLogging ? timeStampingUsername : string.Empty), (enableTimeStampingLogging ? timeStampingPassword : string.Empty));
                        if (hr != 0)
                        {
                            throw new ZDTrackerException(string.Format(Translator.GetTranslatedString("errormsg.timestamppdf"), TrackerPro.FormatTrackerProError(hr)));
                        }
                    }

                    // Runs after the optional timestamp server setup, so a failing server setup
                    // throws before any signing is tried.
                    hr = XCPro35_Defs.iPXCp_SignDocumentUsingPFXW(pdfDocument, certificatePath, certificatePassword, 0, ref vrect, "", "", "", "", 0);

                    if (hr != 0)
                    {
                        throw new ZDTrackerException(string.Format(Translator.GetTranslatedString("errormsg.signpdf"), TrackerPro.FormatTrackerProError(hr)));
                    }

                }


                // As in SetInfo, the file is written to a temp file and then copied over the
                // source, so a failed write leaves the original unchanged.
                string tempFile = Path.GetTempFileName();
                hr = XCPro35_Defs.iPXCp_WriteDocumentW(pdfDocument, tempFile, XCPro35_Defs.PXCp_CreationDisposition.pcdOverwrite, 0);
                if (hr != 0)
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.writingpdf") + tempFile + ": " + TrackerPro.FormatTrackerProError(hr));
                }

                File.Copy(tempFile, filename, true);
                File.Delete(tempFile);
            }
            finally
            {
                XCPro35_Defs.iPXCp_Delete(pdfDocument);
            }

            // Reached only when every step returned 0, so the method returns 0 or throws.
            return hr;
        }

        public void SetFormat(string format)
        {
            // A switch on a null string goes to default, so null and every string other than "1.4"
            // select 1.5.
            switch(format)
            {
                case FORMAT_14:
                    {
                        mergeSpecVersion = XCPro35_Defs.PXC_SpecVersion.pxc_V14;
                        break;
                    }
                default :
                    {
                        mergeSpecVersion = XCPro35_Defs.PXC_SpecVersion.pxc_V15;
                        break;
                    }
            }
        }

        /// <summary>
        /// pdfFiles keys are the attachment paths to merge and its values are the names used in
        /// bookmark titles. The parent file always comes first in the merged output.
        /// </summary>
        public bool CombinePDFs(string parentFile, Dictionary<string, string> pdfFiles, string outputFilename, bool addBookmarks)
        {
            bool ret = true;
            ArrayList PDFList = new ArrayList();

            PDFList.Add(parentFile);
            foreach (string field in pdfFiles.Keys)
            {
                PDFList.Add(field);
            }

            // Merge throws on library failures; its return code is not read here, and the output
            // file's existence is checked instead.
            Merge(PDFList, outputFilename, "");

            if (File.Exists(outputFilename) == false)
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.mergingpdfs"));
            }
            else
            {
                // add book marks

                if (addBookmarks)
                {
                    // Maps the zero-based first page of each part in the merged file to a display
                    // name.
                    IDictionary<int, string> markMap = new Dictionary<int, string>();
                    
                    int pageNumber = 0;
                    int nextStartPage = -1;
                    int pageCount = 0;    

                    // embedded document
                    pageCount = GetPages(parentFile);
                    // Running offset: with a 3-page parent and attachments of 2 and 4 pages, the
                    // keys become 0, 3 and 5.
                    nextStartPage = pageCount + pageNumber;
                    
                    markMap.Add(pageNumber, Path.GetFileNameWithoutExtension(parentFile));       
                    pageNumber = nextStartPage;

                    // embedded attachments 
                    foreach(string key in pdfFiles.Keys) 
                    {
                        // Both loops enumerate the same unchanged dictionary, so these offsets
                        // follow the order Merge appended the pages in. A file whose page count
                        // cannot be read counts as 0 pages, which gives the next part the same
                        // key, and Dictionary.Add then throws ArgumentException.
                        pageCount = GetPages(key);
                        nextStartPage = pageCount + pageNumber;
                        
                        markMap.Add(pageNumber, Path.GetFileNameWithoutExtension(pdfFiles[key]));
                        pageNumber = nextStartPage;
                    }

                    // The merged file is rewritten in place with only these bookmarks, because
                    // deleteExisting is true.
                    if (!AddBookmarks(outputFilename, markMap, true))
                    {
                        ret = false;
                    }
                }
            }

            return ret;
        }
        
        //sortedMap sorted by key ascending order
        public bool AddBookmarks(string pdfFile, IDictionary<int, string> bookmarks, bool deleteExisting)
        {
            bool ret = true;

            int hr = 0;
            
            // An empty map returns true without opening the file.
            if (bookmarks.Count < 1)
                return ret;
           
            int pdfHandle = 0;
            
            if (OpenPDF(pdfFile, out pdfHandle))
            {               
                if (deleteExisting)
                {
                    // A negative result clears ret, which ends the insertion loop before it
                    // starts, and the file is then left unsaved.
                    hr = XCPro35_Defs.iPXCp_BMDeleteAllItems(pdfHandle);
                    if (hr < 0)
                    {
                        ret = false;
                    }
                }
        
                bool firstBookMark = true;
                // The cast works for Dictionary<int,string>, whose enumerator implements
                // IDictionaryEnumerator; Key comes back as a boxed int and is unboxed further
                // down.
                IDictionaryEnumerator enumerator = (IDictionaryEnumerator)bookmarks.GetEnumerator();
                // The loop stops at the first failed insertion, because ret is tested before each
                // entry.
                while(enumerator.MoveNext() && (ret != false))
                {
                    int r_idx;
                    XCPro35_Defs.PXCp_BMInfo bookMark = new XCPro35_Defs.PXCp_BMInfo();
                    bookMark.cbSize = Marshal.SizeOf(bookMark);
                    bookMark.Mask = (uint)(XCPro35_Defs.PXCp_BookmarkInfoMask.bmkimDest | XCPro35_Defs.PXCp_BookmarkInfoMask.bmkimTitle);

                    string title;
                    int parentPos;
                    // Only the first entry the enumerator yields gets the fixed title; every later
                    // one gets "Attachment - " followed by its map value.
                    if (firstBookMark) {
                        title = "Email Body";
                        firstBookMark = false;
                        parentPos = 4;
                    }
                    else
                    {
                        title = "Attachment - " + enumerator.Value;
                        parentPos = 6;
                    }

                    // Builds a null-terminated UTF-16 copy of the title in unmanaged memory.
                    // "Email Body" has 10 characters, so the buffer holds 11 chars, 22 bytes are
                    // allocated, and LengthOfTitle is 22, a byte count that includes the
                    // terminator.
                    char[] buffer = new char[title.Length + 1];
                    title.CopyTo(0, buffer, 0, title.Length);
                    buffer[title.Length] = '\x0';
                    int allocSize = buffer.Length * 2;
                    IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(allocSize);
                    Marshal.Copy(buffer, 0, ptr, buffer.Length);
                    bookMark.TitleW = ptr;
                    bookMark.LengthOfTitle = buffer.Length * 2;

                    XCPro35_Defs.PXCp_BMDestination destination = new XCPro35_Defs.PXCp_BMDestination();
                    bookMark.Destination = destination;
                    bookMark.Destination.DestType = XCPro35_Defs.PXC_OutlineDestination.odtPageXYZ;
                    // The map key is used as the destination page number, so the keys must be page
                    // indexes as CombinePDFs builds them, starting at 0.
                    bookMark.Destination.PageNumber = (int)enumerator.Key;
                    
                    // The title memory is freed right after this call on every iteration, whether
                    // or not the insertion succeeded.
                    hr = XCPro35_Defs.iPXCp_BMInsertItem(pdfHandle, 0, parentPos, out r_idx, ref bookMark);

                    if(hr<0)
                    {
                        string errorMessage = FormatTrackerProError(hr);
                        ret = false;
                    }

                    // free the ptr
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
                }
        
                // The file is overwritten in place only when every step succeeded; on failure the
                // handle is freed without writing, so the file keeps its old content.
                if (ret)
                {
                    try
                    {
                        SavePDF(pdfHandle, pdfFile, true);
                    }
                    finally
                    {
                        XCPro35_Defs.iPXCp_Delete(pdfHandle);
                    }
                }
                else
                {
                    XCPro35_Defs.iPXCp_Delete(pdfHandle);
                }
            }
   
            return ret;
        }

        public int Merge(ArrayList pdfFiles, string outputFilename, string password)
        {
            // No files gives an invalid-argument code instead of an exception, and nothing is
            // written.
            if(pdfFiles.Count == 0) 
            {
                return PDFXCp_Error.DPro_ERR_INVARG;
            }

            // A single file is copied over outputFilename as is, with no password check and no
            // spec version change.
            if(pdfFiles.Count == 1) 
            {
                File.Copy((string)pdfFiles[0], outputFilename, true);
                return 0;
            }

            // Empty target document that receives every source's pages; the outer finally frees it
            // on all paths.
            int pdfFile = CreatePdf();
            if(pdfFile == 0) 
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.initpdflibrary"));
            }

            try
            {
            for(int i = 0; i < pdfFiles.Count; i++)
            {
                // Each source gets its own handle, and the inner finally frees it before the next
                // file is read.
                int sourceHandle = CreatePdf();
                if(sourceHandle == 0) 
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.initpdflibrary"));
                }

                try 
                {
                    int hr = XCPro35_Defs.iPXCp_ReadDocumentW(sourceHandle, (string)pdfFiles[i], 0);
                    //check if file is password protected
                    if (hr != 0 && hr != PDFXCp_Error.PS_ERR_DocEncrypted)
                    {
                        throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readingpdf") + ": " + TrackerPro.FormatTrackerProError(hr));
                    }

                    // Every encrypted source is checked against the same password argument. The
                    // password is turned into one byte per character by StringToByteArray, and the
                    // read is then completed with FinishReadDocument.
                    if (hr == PDFXCp_Error.PS_ERR_DocEncrypted)
                    {
                        System.IO.MemoryStream stream = new System.IO.MemoryStream();
                        BinaryWriter writer = new System.IO.BinaryWriter(stream);

                        writer.Write(password);
                        writer.Close();
                        stream.Close();

                        int iret = XCPro35_Defs.iPXCp_CheckPassword(sourceHandle, StringToByteArray(password), password.Length);
                        if (iret != ENCRYPT_PASS_USER && iret != ENCRYPT_PASS_OWNER)
                        {
                            throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.checkpassword"));
                        }
                        
                        //cont read after password check
                        hr = XCPro35_Defs.iPXCp_FinishReadDocument(sourceHandle, 0);
                        if (hr != 0)
                        {
                            throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.finishpdfread"));
                        }
                    }

                    // Takes every page of the source: a 5-page file gives StartPage 0 and EndPage
                    // 4.
                    XCPro35_Defs.PXCp_CopyPageRange[] PageRange = new XCPro35_Defs.PXCp_CopyPageRange[1];
                    PageRange[0].StartPage = 0;
                    int pageCount = 0;
                    hr = XCPro35_Defs.iPXCp_GetPagesCount(sourceHandle, out pageCount);
                    if (hr != 0)
                    {
                        throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.mergingpdfs") + TrackerPro.FormatTrackerProError(hr));
                    }
                    PageRange[0].EndPage = pageCount - 1;
                    PageRange[0].InsertBefore = -1;

                    hr = XCPro35_Defs.iPXCp_InsertPagesTo(sourceHandle, pdfFile, PageRange, 1, 0);
                    if (hr != 0)
                    {
                        throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.mergingpdfs") + TrackerPro.FormatTrackerProError(hr));
                    }
                }
                
                catch (Exception) {
                    throw;
                }
                finally 
                {
                    XCPro35_Defs.iPXCp_Delete(sourceHandle);
                }
            }

            // Applied after all pages are in place and before the single write of the merged
            // document.
            if (this.mergeSpecVersion != XCPro35_Defs.PXC_SpecVersion.pxc_Undef ) 
            {
                XCPro35_Defs.iPXCp_SetSpecVersion(pdfFile, this.mergeSpecVersion);
            }

            // The merged output overwrites any existing file; since a non-zero result throws,
            // Merge returns 0 whenever it returns normally.
            int res = XCPro35_Defs.iPXCp_WriteDocumentW(pdfFile, outputFilename, XCPro35_Defs.PXCp_CreationDisposition.pcdOverwrite, 0);
            if (res != 0) 
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.writingpdf") + outputFilename + ": " + TrackerPro.FormatTrackerProError(res));
            }
            return res;
            }
            finally
            {
                XCPro35_Defs.iPXCp_Delete(pdfFile);
            }
        }

        /// <summary>
        /// Returns true at once for a file that is not encrypted. For an encrypted one, the result
        /// comes from the handle-based overload called on the open document. A failed init throws
        /// ApplicationException, not ZDTrackerException.
        /// </summary>
        public bool CheckPdfPassword(string path, string password)
        {
            int pdfFile = CreatePdf();
            if (pdfFile == 0)
            {
                throw new ApplicationException(Translator.GetTranslatedString("errormsg.initpdflibrary"));
            }

            int hr = XCPro35_Defs.iPXCp_ReadDocumentW(pdfFile, path, 0);
            //check if file is password protected
            if (hr != 0 && hr != PDFXCp_Error.PS_ERR_DocEncrypted)
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readingpdf") + ": " + TrackerPro.FormatTrackerProError(hr));
            }

            if (hr == PDFXCp_Error.PS_ERR_DocEncrypted)
            {
                return CheckPdfPassword(pdfFile, password);
            }
            else
            {
                XCPro35_Defs.iPXCp_Delete(pdfFile);
                return true;
            }
        }

        /// <summary>
        /// startPage is one-based. startPage 3 with numberOfPages 2 gives the zero-based range 2..3
        /// (EndPage = 3 + 2 - 1 - 1), which copies pages 3 and 4 into a new document.
        /// </summary>
        public void CopyPages(string inputFilename, string outputFilename, int startPage, int numberOfPages)
        {
            int res = 0;

            int pdfFile = 0;
            if (!OpenPDF(inputFilename, out pdfFile))
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readingpdf") + ": " + TrackerPro.FormatTrackerProError(res));
            }
            int newPdfFile = CreatePdf();
            try
            {

            XCPro35_Defs.PXCp_CopyPageRange[] PageRange = new XCPro35_Defs.PXCp_CopyPageRange[1];
            PageRange[0].StartPage = startPage - 1;
            PageRange[0].EndPage = startPage + numberOfPages - 1 - 1;
            PageRange[0].InsertBefore = -1;

            res = XCPro35_Defs.iPXCp_InsertPagesTo(pdfFile, newPdfFile, PageRange, 1, 0);
            if (res != 0)
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readingpdf") + ": " + TrackerPro.FormatTrackerProError(res));
            }

            // The new document overwrites outputFilename; its handle is freed in the finally block
            // below.
            SavePDF(newPdfFile, outputFilename, true);

            // The source handle is freed here and then zeroed, so the finally block does not
            // delete it a second time.
            res = XCPro35_Defs.iPXCp_Delete(pdfFile);
            pdfFile = 0;
            if (res != 0)
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + TrackerPro.FormatTrackerProError(res));
            }
            }
            finally
            {
                if (pdfFile != 0)
                {
                    XCPro35_Defs.iPXCp_Delete(pdfFile);
                }
                XCPro35_Defs.iPXCp_Delete(newPdfFile);
            }
        }

        public string  ExtractTextToFile(string filename)
        {
            string outputFilename = string.Empty;
            try
            {
                // Puts the text file next to the input with a .txt extension: "C:\docs\a.pdf"
                // becomes "C:\docs\a.txt", and a bare "a.pdf", whose directory is "", becomes
                // "a.txt".
                if (System.IO.Path.GetDirectoryName(filename) != "")
                {
                    outputFilename = System.IO.Path.GetDirectoryName(filename) + System.IO.Path.DirectorySeparatorChar + System.IO.Path.GetFileNameWithoutExtension(filename) + FILEXT_TXT;
                }
                else
                {
                    outputFilename = System.IO.Path.GetDirectoryName(filename) + System.IO.Path.GetFileNameWithoutExtension(filename) + FILEXT_TXT;
                }

                return ExtractTextToFile(filename, outputFilename);
            }
            catch (ArgumentException exc)
            {
                // ArgumentException from the Path calls or from the inner overload is reported as
                // an invalid file name when the extension is not .pdf (checked
                // case-insensitively), and as a read error otherwise.
                if(System.IO.Path.GetExtension(filename).ToUpper() != ".PDF")
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.invalidfilename"));
                }
                else 
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readfile") + ": " + exc.Message);
                }
            }

            
        }
        /// <summary>
        /// Returns the path actually written, which differs from outputFilename when that file
        /// already exists.
        /// </summary>
        public string ExtractTextToFile(string filename, string outputFilename)
        {
            int hr = 0;
            int document = 0;
            int fileExists = 0;
            int pageCount = 0;

            XCPro35_Defs.PXP_TETextComposeOptions textCompose = new XCPro35_Defs.PXP_TETextComposeOptions();
            StreamWriter sw = null;
            try
            {
                if (OpenPDF(filename, out document) == false)
                {
                    // Open failures are split by extension: files not ending in .pdf get the
                    // invalid-file-name message.
                    if (System.IO.Path.GetExtension(filename).ToUpper() != ".PDF")
                    {
                        throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.invalidfilename") + ": " + TrackerPro.FormatTrackerProError(fileExists));
                    }
                    else
                    {
                        throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readfile") + ": " + TrackerPro.FormatTrackerProError(fileExists));
                    }
                }

                // An existing output file is never overwritten; a new GUID-named .txt in the same
                // directory is used instead.
                if (File.Exists(outputFilename))
                {
                    if (System.IO.Path.GetDirectoryName(outputFilename) != "")
                    {
                        outputFilename = System.IO.Path.GetDirectoryName(outputFilename) + System.IO.Path.DirectorySeparatorChar + System.Guid.NewGuid().ToString() + FILEXT_TXT;
                    }
                    else
                    {
                        outputFilename = System.IO.Path.GetDirectoryName(outputFilename) + System.Guid.NewGuid().ToString() + FILEXT_TXT;
                    }

                }

                sw = File.CreateText(outputFilename);

                // Must run before any page extraction: it prepares the document and gives the
                // compose options passed to every page call.
                textCompose = PreparePDFTextExtraction(document);

                hr = XCPro35_Defs.iPXCp_GetPagesCount(document, out pageCount);
                if (hr != 0)
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + TrackerPro.FormatTrackerProError(hr));
                }

                // Pages are written in order, each followed by CRLF; a page whose extraction fails
                // writes an empty string and the loop goes on.
                for (int i = 0; i < pageCount; i++) 
                {
                    string extractedText = string.Empty;
                    ExtractTextFromPage(document, ref textCompose, i, ref extractedText);
                    WriteExtractedTextToFile(sw, extractedText);
                }
            }
            catch (ArgumentException exc)
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readfile") + ": " + exc.Message);
            }
            catch (ZDTrackerException) 
            {
                throw;
            }
            catch (Exception exc) 
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.readingpdf") + ": " + TrackerPro.FormatTrackerProError(hr) + exc.Message); 
            }
            finally 
            {
                // Ends extraction and frees the document handle, then closes the writer;
                // FinishPDFTextExtraction does nothing for a zero handle.
                hr = FinishPDFTextExtraction(document);
                if (sw != null)
                {
                    sw.Close();
                }
            }

            return outputFilename;
        }

        private XCPro35_Defs.PXP_TETextComposeOptions PreparePDFTextExtraction(int document)
        {
            int hr = 0;
            // Prepares the document for text extraction; it must succeed before the compose
            // parameters can be read.
            hr = XCPro35_Defs.iPXCp_ET_Prepare(document);
            if(hr != 0) 
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + TrackerPro.FormatTrackerProError(hr));
            }

            XCPro35_Defs.PXP_TETextComposeOptions textCompose;
            // Starts from the library's current compose settings and changes only the compose
            // method and the space handling, both switched to TJ-based positions.
            hr = XCPro35_Defs.iPXCp_ET_GetCurrentComposeParams(document, out textCompose);
            if (hr != 0)
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + TrackerPro.FormatTrackerProError(hr));
            }
            textCompose.ComposeMethod = XCPro35_Defs.PXP_TE_TextComposeMethod.PXP_TE_TCM_ByCursorPositionUsingTJ;
            textCompose.AddSpaces = XCPro35_Defs.PXP_TE_AddSpaces.PXP_TE_AS_UseByTJPositions;

            return textCompose;
        }
        private void ExtractTextFromPage(int document,ref XCPro35_Defs.PXP_TETextComposeOptions textCompose, int page, ref string textBuffer)
        {
            int hr = 0;
            int bytesReturned = 0;
            IntPtr rawtextBufferPointer = IntPtr.Zero;

            // The options go by ref so every page uses the same settings that
            // PreparePDFTextExtraction set.
            hr = XCPro35_Defs.iPXCp_ET_GetPageContentAsTextW(document, page, ref textCompose, out rawtextBufferPointer, ref bytesReturned);
            if (hr == 0)
            {
                // On success the native buffer is read as a string up to its first null; on
                // failure textBuffer keeps the value it came in with.
                textBuffer = Marshal.PtrToStringAuto(rawtextBufferPointer);
                textBuffer = textBuffer + "\r\n";
            }
        }
        private void WriteExtractedTextToFile(StreamWriter outputStream, string extractedText)
        {
            try
            {
                // Any write error is wrapped in ZDTrackerException, which ExtractTextToFile lets
                // pass unchanged.
                outputStream.Write(extractedText);
            }
            catch (Exception exc)
            {
                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + exc.Message); 
            }
        }
        /// <summary>
        /// Ends extraction and then deletes the handle, so callers must not free the handle again.
        /// Each step throws on a non-zero code; a zero handle returns 0 without calling the
        /// library.
        /// </summary>
        private int FinishPDFTextExtraction(int document)
        {
            int hr = 0;
            if (document != 0)
            {
                hr = XCPro35_Defs.iPXCp_ET_Finish(document);
                if (hr != 0)
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + TrackerPro.FormatTrackerProError(hr));
                }

                hr = XCPro35_Defs.iPXCp_Delete(document);
                if (hr != 0)
                {
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + TrackerPro.FormatTrackerProError(hr));
                }
            }

            return hr;
        }

        private bool CheckPdfPassword(int document, string password)
        {
            // The length passed is the character count, which matches the byte array because
            // StringToByteArray writes one byte per char.
            int hr = XCPro35_Defs.iPXCp_CheckPassword(document, StringToByteArray(password), password.Length);
            if (hr != ENCRYPT_PASS_USER && hr != ENCRYPT_PASS_OWNER)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Static, so every method can use it when building messages. A translated text is looked
        /// up first, then the library's own message, then a generic translated template.
        /// </summary>
        public static string FormatTrackerProError(int res)
        {
            //Format the message based on the return result value
            string key = string.Format("pdf.errormsg.0x{0}", res.ToString("x"));
            string result = Translator.GetTranslatedString(key);

            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            Logger.Log(LogLevels.Warning, "[TrackerPro]: Unable to find error message by key '" + key + "'");
            //Format the message based on the return result value
            int size = 0;
            // The first call with a null buffer returns the size needed; the second fills a buffer
            // one byte larger than that size.
            size = PDFXCp_Error.iPXCp_Err_FormatErrorCode(res, null, size);
            if (size > 0)
            {
                byte[] buffer = new byte[size + 1];
                if (PDFXCp_Error.iPXCp_Err_FormatErrorCode(res, buffer, size) > 0)
                {
                    result = PDFXCp_Error.BytesToString(buffer, size);
                    return result;
                }
            }

            // Fallback when neither a translation nor a library message exists; the raw code is
            // passed as the template's first argument.
            return string.Format(Translator.GetTranslatedString("pdf.errormsg.unknown"), res);
        }

        /// <summary>
        /// Keeps only the low 8 bits of each char and adds no terminator: 'A' becomes 65, 'é'
        /// (U+00E9) becomes 0xE9, and chars above U+00FF lose their high byte.
        /// </summary>
        private static byte[] StringToByteArray(string text)
        {
            byte[] result = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                result[i] = (byte)text[i];
            }
            return result;
        }
    }
}
