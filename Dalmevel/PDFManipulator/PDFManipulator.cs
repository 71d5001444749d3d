using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.PDFManipulator
{
    /// <summary>
    /// It basically allows us to combine a PDF document in a COM component so that it can be used in the Word VBA components. In this way you will have a VBA component in Word that calls the following in a DLL:   component of word -->comcomponent-->DLL]
    /// </summary>
    [ComVisible(true),
    Guid("E26E9A31-E933-4c34-9E1B-20D1E9CD35D5")]
    public interface IPDFManipulator
    {
        /// <summary>
        /// Combines the current Word doc (as a PDF) with attachments that are PDFs
        /// </summary>
        /// <remarks>You can use this method to combine a series of PDFs into one document, and to carry forward any previous
        /// versions.
        /// <para>A root-level bookmark is created for each attachment</para></remarks>
        /// <param name="parentFilename">This is the current Word document with a proposed title page and TOC added</param>
        /// <param name="attachments">This is a dictionary of PDFs, with the actual file path as the key (including the file extension), and the visual description as the value.</param>
        /// <param name="addBookmarks">AddBookmarks. Bookmarks are always added, whatever its value.</param>
        /// <param name="PDFformat">This is the outputformat for the file, e.g., PDF/A 2a.</param>
        /// <returns>File path to combined PDF</returns>
        string CombinePDFs(string parentFilename, Dictionary<string, string> attachments, bool addBookmarks, string PDFformat);

        /// <summary>
        /// Takes a PDF file and counts the number of sections found. The is will help us to obtain the proper Table of contenets.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        int CountSections(string filename);
        /// <summary>
        /// Sepparates the PDF file using the bookmarkas the separator and returns the sections in a hashtable. 
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        int SplitIntoSections(string filename, out Hashtable sections);
        /// <summary>
        /// Extracts text from a PDF file and lists results in a text fill.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>The filename of the file generated</returns>
        string ExtractText(string filename);
        /// <summary>
        /// Extracts text from a PDF file and lists results in a text fill.
        /// </summary>
        /// <param name="filename"></param>
        /// <returns>The filename of the file generated</returns>
        string ExtractText(string filename, string outputFilename);
    }

    /// <summary>
    /// The class is COM-visible so COM clients can create it, and they reach these
    /// members through IPDFManipulator.
    /// </summary>
    [ComVisible(true), ClassInterface(ClassInterfaceType.AutoDispatch), Guid("6E256161-EFEE-44a0-943E-8735A18AD93B")]
    public class PDFManipulator : IPDFManipulator, IDisposable
    {

        /// <summary>
        /// A public parameterless constructor is required for COM clients to create the object.
        /// </summary>
        public PDFManipulator()
        {
        }

        /// <summary>
        /// Combines the current Word doc (as a PDF) with attachments that are PDFs
        ///<para>A root-level bookmark is created for each attachment</para>
        /// </summary>
        /// <param name="parentFilename">This is the current Word document with a proposed title page and TOC added</param>
        /// <param name="attachments">This is a dictionary of PDFs, with the actual file path as the key (including the file extension), and the visual description as the value.</param>
        /// <param name="addBookmarks">AddBookmarks. Bookmarks are always added, whatever its value.</param>
        ///  <param name="PDFformat">This is the outputformat for the file, e.g., PDF/A 2a.</param>
        /// <returns>File path to combined PDF</returns>
        public string CombinePDFs(string parentFilename, Dictionary<string, string> attachments, bool addBookmarks, string PDFformat)
        {
            string fileName;

            try
            {
                TrackerPro trackerPro = new TrackerPro();
                trackerPro.SetFormat(PDFformat);
                // GetDirectoryName returns null for a root path and throws on an empty or invalid
                // one; either way the result feeds straight into the output path.
                fileName = System.IO.Path.GetDirectoryName(parentFilename);
                fileName = fileName + "\\" + Path.GetFileNameWithoutExtension(parentFilename);
                fileName += "_combined.pdf";

                // A parent named report.docx yields report_combined.pdf in the same folder; if
                // that already exists, a fresh GUID name is used so an earlier combined file is
                // never overwritten.
                if (File.Exists(fileName))
                {
                    fileName = System.IO.Path.GetDirectoryName(parentFilename);

                    fileName = System.IO.Path.Combine(fileName, Guid.NewGuid().ToString());
                    fileName += ".pdf";
                }

                // Constructing a FileInfo validates the path syntax without touching the disk; an
                // IOException such as PathTooLongException falls back to a shorter GUID name.
                try
                {
                    FileInfo fi = new FileInfo(fileName);

                }
                catch (IOException)
                {
                    fileName = System.IO.Path.GetDirectoryName(parentFilename);

                    fileName = System.IO.Path.Combine(fileName, Guid.NewGuid().ToString());
                    fileName += ".pdf";

                }


                // The last argument is always true, so the addBookmarks parameter has no effect
                // and every attachment gets a root-level bookmark.
                bool isCompleted = trackerPro.CombinePDFs(parentFilename, attachments, fileName, true);

                // A false result still leaves a combined file at fileName, so it is logged as a
                // warning and the path is still returned.
                if (!isCompleted)
                {
                    string message = string.Format("Combining of PDFs completed with warnings");
                    Logger.Log(LogLevels.WARN, message);
                }
            }
            catch (ApplicationException ex)
            {
                string message = string.Format("Failed to combine PDFs");
                Logger.Log(LogLevels.FATAL, ex, message);
                // An empty string is the failure signal for callers, so callers must check for it
                // rather than expect an exception.
                fileName = "";
            }
            return fileName;
        }

        /// <summary>
        /// COunts all the sections existing in a PDF file i.e: all teh chapter start bookmarks and their respective subordinates
        /// </summary>
        /// <param name="filename">Path file to the PDF file we want to count</param>
        /// <returns>Number of bookmarks found in the Document</returns>
        public int CountSections(string filename)
        {
            string message;
            try
            {
                TrackerPro trackerPro = new TrackerPro();
                // The second argument is passed as zero here; its meaning lies inside TrackerPro.
                return trackerPro.CountSections(filename, 0);
            }
            catch (ApplicationException ex)
            {
                message = string.Format("Failed to count sections in PDF. Either the file does not exist, or it could not be opened.");
                Logger.Log(LogLevels.FATAL, ex, message);
                // The failure is logged here and then rethrown to the caller, unlike CombinePDFs,
                // which swallows it and returns an empty string.
                throw ex;
            }
        }

        /// <summary>
        /// Use bookmarks to see each chapter, saving to multiple PDF files.
        /// </summary>
        public int SplitIntoSections(string filename, out Hashtable sections)
        {
            string message;
            int chapters = 0;

            try
            {
                TrackerPro trackerPro = new TrackerPro();
                // sections is assigned only by GetSections; if it throws, the exception is
                // rethrown, so callers never see an unassigned out value.
                chapters = trackerPro.GetSections(filename, out sections);
            }
            catch (ApplicationException ex)
            {
                message = string.Format("Failed to divide PDF into sections.");
                Logger.Log(LogLevels.FATAL, ex, message);
                throw ex;
            }
            return chapters;

        }

        /// <summary>
        /// This method extracts text from a PDF file and lists the results in a text file.
        /// </summary>
        /// <param name="filename">The PDF file path </param>
        /// <returns>The filename of the file generated</returns>
        public string ExtractText(string filename)
        {
            // No exception handling or logging happens here, so any failure inside TrackerPro
            // reaches the caller unchanged.
            TrackerPro trackerPro = new TrackerPro();
            return trackerPro.ExtractTextToFile(filename);
        }

        /// <summary>
        /// Same as the single-argument overload but lets the caller choose the output path, which
        /// is passed through as given.
        /// </summary>
        public string ExtractText(string filename, string outputFilename)
        {
            TrackerPro trackerPro = new TrackerPro();
            return trackerPro.ExtractTextToFile(filename, outputFilename);
        }

        /// <summary>
        /// The class holds no resources, so this is empty; a TrackerPro is created per call and
        /// never kept between calls.
        /// </summary>
        public void Dispose()
        {

        }


    }
}
