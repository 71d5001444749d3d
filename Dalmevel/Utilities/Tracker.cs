/*
 * Turns an in-memory document of sections and page images into one PDF file in the temp folder,
 * and can also stamp Bates numbers onto an existing PDF. CreatePDF walks the sections in order.
 * Runs of image-based sections are drawn page by page into a native PDF handle, and each
 * PDFExtraction section's stored bytes become their own temp PDF. The parts are then copied or
 * merged into the final file, which then gets document info, stationery on the extracted pages,
 * and security, in that order. Native calls report failure as a nonzero int, which is turned into
 * ZDTrackerException text through FormatTrackerError.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;

using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

using PDFXC;
using PDFXCp;
using Dalmevel.Core;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// Tracker
    /// </summary>
    [ComVisible(false)]
    public class Tracker
    {
        /// <summary>
        /// Source document for every section, page and graphic read here; it is set only by the
        /// constructor, and CreatePDF rejects a null value before using it.
        /// </summary>
        private Document document;
        /// <summary>
        /// Initializes a new instance of the <see cref="Tracker"/> class.
        /// </summary>
        /// <param name="_document">The _document.</param>
        public Tracker(Document _document)
        {
            // Stored as given with no check, so a null document only surfaces when CreatePDF
            // throws the "errormsg.docempty" error.
            this.document = _document;
        }

        /// <summary>
        /// Creates the PDF.
        /// </summary>
        /// <returns></returns>
        public String CreatePDF()
        {
            // Delegates with true; the flag is passed through unchanged and the result is the path
            // of the finished PDF, or an empty string for the exception types CreatePDF absorbs.
            return this.CreatePDF(true);
        }

        /// <summary>
        /// Creates the PDF.
        /// </summary>
        /// <param name="applyBatesNumbering">if set to <c>true</c> [apply bates numbering].</param>
        /// <returns></returns>
        /// <exception cref="Dalmevel.Core.ZDTrackerException">
        ///   <para>errormsg.docempty</para>
        ///   <para>- or -</para>
        ///   <para>errormsg.docnosections</para>
        /// </exception>
        public String CreatePDF(bool applyBatesNumbering)
        {
            // Output path; it stays unassigned on the thrown paths and becomes "" on the absorbed
            // ones, so the final return only happens after one of those two assignments.
            String newPDFFileName;
            // Ordered list of temp PDF paths, one per flushed image run or extracted section; the
            // finally block deletes each of them, whether the method succeeds, returns early or
            // throws.
            ArrayList pdfDocs = new ArrayList();
            try
            {
                // Native handle of the PDF currently being built from image sections; 0 means none
                // is open, which is what triggers lazy creation and the flush checks below.
                int newPdf = 0;
                int res = 0;

                // Both checks throw ZDTrackerException, which the catch below always rethrows, so
                // callers see these errors rather than an empty result.
                if (this.document == null)
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.docempty"));
                if (this.document.SectionCount == 0)
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.docnosections"));

                // Section order is kept: consecutive image sections share one native document, and
                // each PDFExtraction section ends that run and adds its own file. For sections
                // [image, image, extraction, image] the parts become [temp A (2 sections),
                // extracted, temp B].
                for (int section = 0; section < this.document.SectionCount; section++)
                {
                    if (this.document.GetSection(section).Type != SectionType.PDFExtraction)
                    {
                        if (newPdf == 0)
                        {
                            // The document is created only when an image section needs it, and
                            // compression is configured once, right after creation.
                            res = PDFXC_Funcs.iPXC_NewDocument(out newPdf, XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode);
                            if (res != 0)
                                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.creatingtrackerpdf") +
                                    FormatTrackerError(res));
                            SetCompression(newPdf);

                        }
                        // Runs for every image section, even when the document already exists;
                        // SetEmbeddedFonts clears the no-embed list first, so repeating it
                        // rebuilds the same settings.
                        SetEmbeddedFonts(newPdf);
                        // Adds every page of the section to the open document; this method throws
                        // on failure and returns 0 otherwise.
                        res = InsertSectionPages(newPdf, section);

                    }
                    else
                    {

                        // Writes the open image run to its own temp file before the extracted PDF
                        // is appended, so page order in the merge matches section order. The
                        // handle is released and reset to 0 so the next image section starts a new
                        // document.
                        if (newPdf != 0)
                        {
                            string pdfTemp = Path.GetTempFileName();
                            res = PDFXC_Funcs.iPXC_WriteDocumentW(newPdf, pdfTemp);
                            if (res != 0)
                                throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.savingpdf") + FormatTrackerError(res));
                            PDFXC_Funcs.iPXC_ReleaseDocument(newPdf);
                            newPdf = 0;
                            pdfDocs.Add(pdfTemp);
                        }


                        // Writes the section's stored PDF bytes to a temp file; failures surface
                        // as ZDTrackerException.
                        string section_pdf = this.ExtractPdfFromSection(section);

                        if (section_pdf.Length > 0)
                            pdfDocs.Add(section_pdf);
                        else
                        {
                            // An empty path aborts the whole build with "", and the finally block
                            // still deletes the parts gathered so far.
                            return "";
                        }
                    }
                }

                // Flushes the last image run, which is still open when the document ends with
                // image sections.
                if (newPdf != 0)
                {
                    string pdfTemp = Path.GetTempFileName();
                    res = PDFXC_Funcs.iPXC_WriteDocumentW(newPdf, pdfTemp);
                    if (res != 0)
                        throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.savingpdf") + FormatTrackerError(res));
                    PDFXC_Funcs.iPXC_ReleaseDocument(newPdf);
                    pdfDocs.Add(pdfTemp);
                    newPdf = 0;
                }
                res = 0;

                string docFileName = this.document.Name;
                // Output lives in the temp folder under the document name with a .pdf extension;
                // for a name "Report.doc" the result is "<temp>\Report.pdf", and an existing file
                // of that name is overwritten by the copy below.
                newPDFFileName = Path.Combine(Path.GetTempPath(), Path.ChangeExtension(docFileName, "pdf"));

                // Each section adds either a temp part or to an open run that is flushed above, so
                // at least one part exists here. A single part is just copied; two or more go
                // through TrackerPro.Merge.
                if (pdfDocs.Count == 1)
                {
                    File.Copy((String)pdfDocs[0], newPDFFileName, true);
                }
                else
                {
                    // When the password requirement setting is on, the merge is given the user
                    // password; otherwise it gets an empty string.
                    TrackerPro trkPro = new TrackerPro();
                    res = trkPro.Merge(pdfDocs, newPDFFileName,
                        ZDSettings.TheSettings.ProtectPDFRequirePassword ?
                        ZDSettings.TheSettings.ProtectPDFPassword : "");
                    if (res != 0)
                        throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.mergingdocs") +
                            TrackerPro.FormatTrackerProError(res));
                }
                // The next three steps each reopen the finished file by path, so they run only
                // after the merge or copy has written it; document info comes first, then
                // stationery, then security.
                res = this.SetDocInfo(newPDFFileName);
                if (res != 0)
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.setdocinfo") +
                        TrackerPro.FormatTrackerProError(res));

                    // Draws watermarks for pages of PDFExtraction sections, which
                    // InsertSectionPages never drew because those pages were not rasterised.
                    this.AddStationeryToPdf(newPDFFileName);

                // Security is applied last, once document info and stationery have been written to
                // the output file.
                res = this.AddSecurity(newPDFFileName);
                if (res != 0)
                    throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.setdocsecurity") +
                        TrackerPro.FormatTrackerProError(res));

            }
            catch (Exception e)
            {
                // Every exception is logged before the decision below, including the ones that are
                // rethrown.
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Error, e, "Tracker:CreatePDF()");

                // ZDTrackerException is always rethrown. The listed framework and interop
                // exception types are absorbed and turned into an empty path, and any other type
                // is rethrown with its stack intact.
                if (!(e is ZDTrackerException) && (e is FormatException ||
                    e is InvalidCastException ||
                    e is DataException || e is System.Runtime.InteropServices.COMException ||
                    e is System.DllNotFoundException ||
                    e is System.Runtime.InteropServices.ExternalException ||
                    e is System.ApplicationException ||
                    e is System.IO.IOException ||
                    e is System.Security.SecurityException ||
                    e is System.UnauthorizedAccessException ||
                    e is System.NotSupportedException ||
                    e is System.NullReferenceException ||
                    e is System.ArgumentException))
                {
                    // Callers read an empty string as failure; the log entry above holds the
                    // detail.
                    newPDFFileName = "";
                }
                else
                    throw;
            }
            finally
            {
                // The final file is a copy or merge result, so the part files can all be removed;
                // this also runs on the early return and on rethrow.
                foreach (String fn in pdfDocs)
                    File.Delete(fn);
            }
            return newPDFFileName;
        }
        /// <summary>
        /// Sets the compression.
        /// </summary>
        /// <param name="document">The document.</param>
        /// <returns></returns>
        protected int SetCompression(int document)
        {
            // Start-up values that iPXC_GetCompression overwrites through its ref parameters, so
            // the settings already on the document are kept where they are passed back unchanged.
            bool bUseCompression = false;
            bool bSubsample = false;
            PDFXC_Funcs.PXC_CompressionType text = new PDFXC_Funcs.PXC_CompressionType();
            PDFXC_Funcs.PXC_CompressionType img = new PDFXC_Funcs.PXC_CompressionType();
            PDFXC_Funcs.PXC_CompressionType mono = new PDFXC_Funcs.PXC_CompressionType();

            int DPI_Val = 0;

            // Reads the current values so that subsampling and DPI are passed back as they were,
            // whichever branch runs.
            PDFXC_Funcs.iPXC_GetCompression(document, ref bUseCompression, ref bSubsample, ref text,
                ref DPI_Val, ref img,
                ref mono);

            int status;

            // With compression enabled in the settings, it is forced on and all three compression
            // type arguments get the same fixed value. Otherwise the document's own on/off flag is
            // kept and fixed per-type values are used.
            if (ZDSettings.TheSettings.PDFFileCompression == true)
            {
                status = PDFXC_Funcs.iPXC_SetCompression(document,
                    true // bUseCompress,
                    , bSubsample,
                        (PDFXC_Funcs.PXC_CompressionType)65535,
                    DPI_Val,
                        (PDFXC_Funcs.PXC_CompressionType)65535,
                        (PDFXC_Funcs.PXC_CompressionType)65535);
            }
            else
            {
                status = PDFXC_Funcs.iPXC_SetCompression(document,
                bUseCompression, bSubsample,
                    (PDFXC_Funcs.PXC_CompressionType)1,
                 DPI_Val,
                    (PDFXC_Funcs.PXC_CompressionType)2,
                    (PDFXC_Funcs.PXC_CompressionType)2);
            }
            // The native status is returned to the caller without being checked here.
            return status;
        }
        /// <summary>
        /// Sets the embedded fonts.
        /// </summary>
        /// <param name="newPdf">The new PDF.</param>
        /// <exception cref="Dalmevel.Core.ZDTrackerException">
        /// errormsg.clearembedlist
        /// or
        /// errormsg.embedfont
        /// or
        /// errormsg.embedoption
        /// </exception>
        private void SetEmbeddedFonts(int newPdf)
        {
            int res = 0;
            ZDSettings zdSettings = ZDSettings.TheSettings;

            // Clears the no-embed list first so repeated calls on the same document do not pile up
            // entries from earlier sections.
            res = PDFXC_Funcs.iPXC_ClearNoEmbeddList(newPdf);
            if (res != 0)
                throw new ZDTrackerException(
                    String.Format(Translator.GetTranslatedString("errormsg.clearembedlist"),
                    FormatTrackerError(res)));
            #region exclude/include fonts from embedding
            // Excluded fonts are marked only when embedding is on; with embedding off the list
            // stays empty and the options call below turns embedding off for every font.
            if (zdSettings.EmbedFonts == true)
            {
                // ExcludedFonts is copied into a string array; ToArray with typeof(string) throws
                // InvalidCastException if any element is not a string.
                string[] excludedFonts = (string[])zdSettings.ExcludedFonts.ToArray(typeof(string));
                foreach (String excludedFont in excludedFonts)
                {
                    // The first font the library rejects stops the loop with an exception, and
                    // later fonts are not processed.
                    res = PDFXC_Funcs.iPXC_SetFontEmbeddW(newPdf,
                        excludedFont, PDFXC_Funcs.PXC_EmbeddType.PXC_Unembed);

                    // String.Format puts the error description into the {0} placeholder of the
                    // translated message, so the detail appears only if that message contains one.
                    if (res != 0)
                        throw new ZDTrackerException(
                            String.Format(Translator.GetTranslatedString("errormsg.embedfont"),
                            FormatTrackerError(res)));
                } // foreach excl font
            } // if embed fonts on    
            #endregion

            bool subsetfonts = true; // by default PDFXC_Pro subsets fonts
            // The second argument is fixed to false and subsetting is always requested; only the
            // embed flag comes from the settings.
            res = PDFXC_Funcs.iPXC_SetEmbeddingOptions(newPdf,
                zdSettings.EmbedFonts, false, subsetfonts);
            if (res != 0)
                throw new ZDTrackerException(
                    String.Format(Translator.GetTranslatedString("errormsg.embedoption"),
                    FormatTrackerError(res)));
        }
        /// <summary>
        /// Extracts the PDF from section.
        /// </summary>
        /// <param name="sectionIndex">Index of the section.</param>
        /// <returns></returns>
        private String ExtractPdfFromSection(int sectionIndex)
        {

            String filename;

            try
            {
                // For an extraction section, the first page's image data holds the PDF bytes,
                // which are written to a temp file as they are.
                Section vSection = this.document.GetSection(sectionIndex);
                Page aPage = vSection.GetPage(0);
                filename = Path.GetTempFileName();
                FileStream aFile = File.OpenWrite(filename);
                aFile.Write(aPage.PageRow.ImageRow.ImageData, 0, aPage.PageRow.ImageRow.ImageData.Length);
                aFile.Close();
            }
            catch (Exception e)
            {
                //logger
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Error, e, "Tracker:ExtractPdfFromSection()");
                // Any failure, including a missing page or image row, is logged and wrapped, with
                // the original exception's message appended to the translated text.
                throw new ZDTrackerException(
                    String.Format(Translator.GetTranslatedString("errormsg.extractingpdfdata") +
                    e.Message, e));
            }

            return filename;
        }
        /// <summary>
        /// Inserts the section pages.
        /// </summary>
        /// <param name="newPdf">The new PDF.</param>
        /// <param name="sectionIndex">Index of the section.</param>
        /// <returns></returns>
        /// <exception cref="Dalmevel.Core.ZDTrackerException">
        /// errormsg.creatingpdfpage
        /// or
        /// errormsg.addapgetopdf
        /// or
        /// errormsg.addstamptopdf
        /// </exception>
        private int InsertSectionPages(int newPdf, int sectionIndex)
        {
            // Each page is drawn in layers on a new PDF page sized from its image. Underlay
            // stationery comes first, then the page image, overlay stationery, and stamps. Later
            // drawing appears above earlier drawing.
            Section vSection = this.document.GetSection(sectionIndex);
            for (int i = 0; i < vSection.PageCount; i++)
            {
                int newPage = -1;
                Page aPage = vSection.GetPage(i);
                // Works on a clone of the page image, which is disposed at the end of each
                // iteration along with the page.
                Image image = aPage.CloneImage();

                // Pixels divided by DPI gives inches, and times 72 gives PDF points; a 2550 x 3300
                // image at 300 DPI gives 612 x 792 points.
                double paperHeight = ((double)image.Height / (double)image.VerticalResolution) * 72;
                double paperWidth = ((double)image.Width / (double)image.HorizontalResolution) * 72;

                int res = PDFXC_Funcs.iPXC_AddPage(
                             newPdf, paperWidth, paperHeight, out newPage);
                if (res != 0)
                    throw new ZDTrackerException(
                        Translator.GetTranslatedString("errormsg.creatingpdfpage") +
                        FormatTrackerError(res));

                // The last argument picks the layer: false draws the watermarks whose render order
                // is not on top, true draws the ones on top. The call order below therefore puts
                // the image between the two layers.
                this.AddStationeryToPdf(newPdf, aPage, newPage, paperWidth, paperHeight, false);
                this.AddImageToPdf(newPdf, aPage, image, newPage, paperWidth, paperHeight, false);
                this.AddStationeryToPdf(newPdf, aPage, newPage, paperWidth, paperHeight, true);
               

                // res still holds the iPXC_AddPage result here, which was already checked, so this
                // test sees the same value.
                if (res != 0)
                    throw new ZDTrackerException(
                        Translator.GetTranslatedString("errormsg.addapgetopdf") + FormatTrackerError(res));

                // Stamps are drawn after everything else, so they sit above stationery and the
                // page image; each is cast to Metafile and disposed once it has been placed.
                PageGraphic[] pageGraphics = aPage.GetPageGraphics(GraphicType.Stamp);
                foreach (PageGraphic stamp in pageGraphics)
                {
                    Metafile meta = (Metafile)stamp.GetImage();
                    res = this.AddMetafileToPDF(newPdf, newPage, meta);
                    if (res != 0)
                        throw new ZDTrackerException(
                            Translator.GetTranslatedString("errormsg.addstamptopdf") + FormatTrackerError(res));
                    meta.Dispose();
                    meta = null;

                }//for each stamp

                // Page and image are disposed per iteration so that, on a long section, each
                // page's resources are released before the next is loaded.
                if (aPage != null)
                {
                    aPage.Dispose();
                    aPage = null;
                }
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
            } //for each section page

            return 0;
        }
        /// <summary>
		/// Adds the stationery to PDF.
		/// </summary>
		/// <param name="newPdf">The new PDF.</param>
		/// <param name="newPage">The new page.</param>
		/// <param name="page">The page.</param>
		/// <param name="paperWidth">Width of the paper.</param>
		/// <param name="paperHeight">Height of the paper.</param>
		/// <returns></returns>
		/// <exception cref="Dalmevel.Core.ZDTrackerException">errormsg.addstationerytopdf</exception>
		private int AddStationeryToPdf(int newPdf, Page page, int newPage, double paperWidth, double paperHeight, bool top)
        {
            Logger.LogMethodStart();
            int returnValue = 0;
            #region 

            try
            {
                // Only watermarks whose top or bottom placement equals `top` are drawn, and none
                // at all when the page itself is SNF or XAF.
                PageGraphic[] graphics = page.GetPageGraphics(GraphicType.Watermark);
                foreach (PageGraphic watermark in graphics)
                {
                    if (page.ImageType != ImageType.SNF && page.ImageType != ImageType.XAF &&
                        ClientCommonFunctions.CheckStationeryOnTop((RenderOrderEnum)watermark.RenderOrder) == top)
                    {
                        // SNF and XAF watermarks go through the raster path with white made
                        // transparent; any other type is treated as a metafile.
                        switch (watermark.ImageType)
                        {
                            case ImageType.XAF:
                            case ImageType.SNF:
                                returnValue = AddImageToPDF(newPdf, newPage, paperWidth, paperHeight, watermark.GetImage(), true);
                                break;
                            default:
                                returnValue = AddMetafileToPDF(newPdf, newPage, watermark.GetImage() as Metafile);
                                break;
                        }
                        // The first failing watermark throws, so later watermarks on the page are
                        // not drawn.
                        if (returnValue != 0)
                            throw new ZDTrackerException(Translator.GetTranslatedString("errormsg.addstationerytopdf")
                                + FormatTrackerError(returnValue));
                    }
                }

            }
            catch (Exception ex)
            {
                // Logs and rethrows with the original stack, leaving the error for CreatePDF's
                // catch to classify.
                Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Error, ex);
                throw;
            }
            #endregion
            return returnValue;
        }
        /// <summary>
        /// Adds the image to PDF.
        /// </summary>
        /// <param name="newPdf">The new PDF.</param>
        /// <param name="page">The page.</param>
        /// <param name="image">The image.</param>
        /// <param name="newPage">The new page.</param>
        /// <param name="paperWidth">Width of the paper.</param>
        /// <param name="paperHeight">Height of the paper.</param>
        /// <returns></returns>
        private int AddImageToPdf(int newPdf, Page page, Image image, int newPage, double paperWidth, double paperHeight, bool setTransparent)
        {
            int returnValue;
            // SNF and XAF pages are placed as raster images and any other type as a metafile; a
            // non-metafile image in the default branch reaches AddMetafileToPDF as null.
            switch (page.ImageType)
            {
                case ImageType.SNF:
                case ImageType.XAF:
                    returnValue = AddImageToPDF(newPdf, newPage, paperWidth, paperHeight, image, setTransparent);
                    break;
                default:
                    returnValue = AddMetafileToPDF(newPdf, newPage, image as Metafile);
                    break;
            }
            return returnValue;
        }
        /// <summary>
        /// Adds the metafile to PDF.
        /// </summary>
        /// <param name="newPDF">The new PDF.</param>
        /// <param name="newPage">The new page.</param>
        /// <param name="meta">The meta.</param>
        /// <returns></returns>
        private int AddMetafileToPDF(int newPDF, int newPage, Metafile meta)
        {
            // Metafile size in points, computed as in InsertSectionPages; a 1700-unit width at 200
            // DPI gives 612 points.
            double metaHeight = ((double)meta.Height / (double)meta.VerticalResolution) * 72.0;
            double metaWidth = ((double)meta.Width / (double)meta.HorizontalResolution) * 72.0;

            int vStampID = -1;
            int res = -1;

            // GetHenhmetafile hands the handle to the caller and leaves `meta` unusable for
            // drawing. Wrapping the handle in a Metafile created with deleteEmf true makes its
            // Dispose in the finally delete the handle, whether or not the native calls succeed.
            IntPtr hEnhmetafile = meta.GetHenhmetafile();
            Metafile metahEnhmetafile = new Metafile(hEnhmetafile, true);

            try
            {


                // Registers the metafile with the PDF document and returns an id, which is then
                // placed on the page.
                res = PDFXC_Funcs.iPXC_AddEnhMetafile(newPDF, hEnhmetafile, out vStampID);

                if (res != 0)
                    throw new ZDTrackerException(
                    String.Format(Translator.GetTranslatedString("errormsg.addmetafile"),
                    FormatTrackerError(res)));

                // Placement uses the page handle, not the document handle: x is 0, y is the height
                // minus one, and the size is the metafile's own size in points.
                res = PDFXC_Funcs.iPXC_PlaceImage(
                    newPage, vStampID, 0, metaHeight - 1, metaWidth, metaHeight);

                if (res != 0)
                    throw new ZDTrackerException(
                        String.Format(Translator.GetTranslatedString("errormsg.placemetafile"),
                        FormatTrackerError(res)));
            }
            finally
            {
                metahEnhmetafile.Dispose();
            }
            return 0;
        }
        /// <summary>
        /// Adds the image to PDF.
        /// </summary>
        /// <param name="newPDF">The new PDF.</param>
        /// <param name="newPage">The new page.</param>
        /// <param name="imageWidthPts">The image width PTS.</param>
        /// <param name="imageHeightPts">The image height PTS.</param>
        /// <param name="image">The image.</param>
        /// <returns></returns>
        private int AddImageToPDF(int newPDF, int newPage, double imageWidthPts, double imageHeightPts, Image image, bool setTransparentBackgrnd)
        {
            int vStampID = -1;
            int res = -1;

            // The same fixed file name in the printer output folder is reused on every call, so
            // each call overwrites the previous image.
            string fileName = Path.Combine(ZDFileInfo.GetPrinterOutputFolder(), "ZdTemp.jpg");

            // Saved with no format argument, so the bytes written follow the image's own format
            // whatever the .jpg extension says.
            image.Save(fileName);

            res = PDFXC_Funcs.iPXC_AddImageA(newPDF, fileName, out vStampID);

            // Unlike the other failures here, this throws ApplicationException, which CreatePDF
            // absorbs and turns into an empty result instead of rethrowing.
            if (res != 0)
                throw new ApplicationException(
                String.Format(Translator.GetTranslatedString("errormsg.addmetafile"),
                FormatTrackerError(res)));
            if (setTransparentBackgrnd)
            {
                // Makes white (0xffffff) transparent so stationery drawn under the page shows
                // through; its result is overwritten by the placement call without being checked.
                res = PDFXC_Funcs.iPXC_SetImageTransColor(newPDF, vStampID, 0xffffff);
            }
            // The image is stretched to the full page size passed in, with its origin at x 0 and y
            // of the height minus one.
            res = PDFXC_Funcs.iPXC_PlaceImage(
                newPage, vStampID, 0, imageHeightPts - 1, imageWidthPts, imageHeightPts);

            if (res != 0)
                throw new ZDTrackerException(
                    String.Format(Translator.GetTranslatedString("errormsg.placemetafile"),
                    FormatTrackerError(res)));
            // The temp image is removed only after successful placement; the throws above leave it
            // in the folder.
            if (System.IO.File.Exists(fileName))
            {
                System.IO.File.Delete(fileName);
            }
            return 0;
        }

        #region PDFXC.PDFXC_Funcs / PDFXCp.XCPro35_Defs
        /// <summary>
        /// Sets the doc info.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        public int SetDocInfo(String filename)
        {
            return this.SetDocInfo(filename, "");
        }
        /// <summary>
        /// Sets the doc info.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <param name="title">The title.</param>
        /// <returns></returns>
        public int SetDocInfo(String filename, String title)
        {
            int result;
            TrackerPro oTrackerPdf = new TrackerPro();
            // With no title given, the document's FileName is used when the document is present
            // and reports itself OK; otherwise the target file's own name is used, each without
            // its extension.
            if (0 == (title.Length))
            {
                if (document != null && document.IsDocumentOk)
                    title = Path.GetFileNameWithoutExtension(document.FileName);
                else
                    title = Path.GetFileNameWithoutExtension(filename);
            }
            // Sets the title, leaves the next three fields empty, and passes a fixed application
            // string last; the TrackerPro status is returned unchanged.
            result = oTrackerPdf.SetInfo(filename, title, "", "", "",
                "Dalmevel Client 9.4.2803");
            return result;
        }
        /// <summary>
        /// Adds the security.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        public int AddSecurity(String filename)
        {
            int result = 0;

            // The user (open) password is applied only when the require-password setting is on;
            // otherwise it stays empty.
            String userpassword = "";
            if (ZDSettings.TheSettings.ProtectPDFRequirePassword)
                userpassword = ZDSettings.TheSettings.ProtectPDFPassword;

            // An owner password always exists: the configured author password, or else a new
            // random GUID that nothing here stores, so permissions cannot later be lifted with a
            // known password.
            String authorpassword = ZDSettings.TheSettings.ProtectPDFPasswordAuthor.Length > 0 ?
                ZDSettings.TheSettings.ProtectPDFPasswordAuthor : System.Guid.NewGuid().ToString();

            // Base permission mask; each allowing setting ORs in one standard PDF permission bit,
            // and a set bit grants that right.
            uint permissionsBits = 0xfffff0c0;
            // The print setting is tested twice, so turning it off grants both ordinary printing
            // (0x4) and high-quality printing (0x800) together.
            if (!ZDSettings.TheSettings.ProtectPDFPrint)
                permissionsBits |= 0x4; // print
            if (!ZDSettings.TheSettings.ProtectPDFPrint)
                permissionsBits |= 0x800; // high quality print
            if (!ZDSettings.TheSettings.ProtectPDFModification)
                permissionsBits |= 0x8; // modify
            if (!ZDSettings.TheSettings.ProtectPDFCopying)
                permissionsBits |= 0x10; // extract content
            if (!ZDSettings.TheSettings.ProtectPDFNoteEditing)
                permissionsBits |= 0x20; // modify annotations

            TrackerPro oTrackerPro = new TrackerPro();
            // Signing and time-stamping options are passed straight from the settings; certificate
            // path and password are converted with ToString.
            result = oTrackerPro.SetSecurity(
                filename,
                userpassword, authorpassword, (int)permissionsBits,
                ZDSettings.TheSettings.EnableDigitalSigning,
                ZDSettings.TheSettings.SigningCertificatePath.ToString(),
                ZDSettings.TheSettings.SigningCertificatePassword.ToString(),
                ZDSettings.TheSettings.EnableTimeStamping,
                ZDSettings.TheSettings.TimeStampingServer,
                ZDSettings.TheSettings.EnableTimeStampingServerLogging,
                ZDSettings.TheSettings.TimeStampServerUsername,
                ZDSettings.TheSettings.TimeStampServerPassword);

            return result;
        }

        #endregion

        private static string FormatTrackerError(int res)
        {
            // Key uses the code in lowercase hex, so 130 becomes "pdf.errormsg.0x82" and a
            // negative code prints as eight hex digits, such as "pdf.errormsg.0xffffffff" for -1.
            var errorKey = $"pdf.errormsg.0x{res:x}";
            var errorMsg = Translator.GetTranslatedString(errorKey);

            // A translated message for the code wins; the library lookup below runs only when the
            // translation is missing or empty.
            if (!string.IsNullOrEmpty(errorMsg))
            {
                return errorMsg;
            }

            Logger.Log(Dalmevel.DataModel.Enums.LogLevels.Error, $"[Tracker]: Unable to find error message by key '{errorKey}'");

            int status = 0;
            // The first call passes a null buffer to get the required length; the buffer is then
            // sized one larger and the call is repeated to fill it.
            status = PDFXC_Funcs.iPXC_Err_FormatErrorCode(res, null, status);
            if (status > 0)
            {
                string buffer = new string(' ', status + 1);
                if (PDFXC_Funcs.iPXC_Err_FormatErrorCode(res, buffer, status) > 0)
                    return buffer;
            }

            // Last resort when neither source has text: the "unknown" message with the raw code as
            // its {0} argument.
            return string.Format(Dalmevel.Core.Translator.GetTranslatedString("pdf.errormsg.unknown"), res);

        }

        /// <summary>
        /// Adds the watermarks.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        public bool AddWatermarks(string fileName)
        {
            ZDSettings zdSettings = ZDSettings.TheSettings;
            const int BufferLength = 64;
            const int TextLength = 256;
            // Does nothing and returns false when Bates numbering is off. Otherwise it returns
            // true only if every native step succeeded, but a failing step sets the flag to false
            // without stopping the steps after it.
            if (zdSettings.UseBatesNumbering == true)
            {

                int iPXC_Res = 0;
                int nPages = 0;
                int PDFDoc = 0;
                // Numbering starts at the configured value and is written back after the loop, so
                // the next file continues where this one ended.
                int batesno = zdSettings.BatesNumberStart;

                bool bRetVal = true;

                // Opens the file with the second PDF library; the handle is released by
                // iPXCp_Delete at the end.
                iPXC_Res = XCPro35_Defs.iPXCp_Init(out PDFDoc,
                    XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode);
                if (iPXC_Res != 0)
                {
                    bRetVal = false;
                }

                iPXC_Res = XCPro35_Defs.iPXCp_ReadDocumentW(
                    PDFDoc, fileName, 0);
                if (iPXC_Res != 0)
                {
                    bRetVal = false;
                }

                iPXC_Res = XCPro35_Defs.iPXCp_GetPagesCount(PDFDoc,
                    out nPages);
                if (iPXC_Res != 0)
                {
                    bRetVal = false;
                }

                // One watermark structure is reused for all pages, with only the page range and
                // text changing per page.
                XCPro35_Defs.PXC_Watermark watermark = new XCPro35_Defs.PXC_Watermark();

                watermark.m_Opacity = 255; // Opaque
                // Native code reads the struct size from m_Size, so it must match the marshalled
                // layout of the structure.
                watermark.m_Size = Marshal.SizeOf(watermark);
                watermark.m_Type = XCPro35_Defs.PXC_WaterType.PXC_Water_Text;
                watermark.m_Angle = 0;
                watermark.m_PlaceType = XCPro35_Defs.PXC_WaterPlaceType.PXC_Water_Both;
                watermark.m_PlaceOrder = XCPro35_Defs.PXC_WaterPlaceOrder.PXC_Water_OnTop;

                string sText = "";

                // Font name and text are passed as fixed-size short arrays (64 and 256 elements)
                // filled by StringToShortArr.
                watermark.m_FontName = new short[BufferLength];
                XCPro35_Defs.StringToShortArr(
                    zdSettings.BatesNumberFont.Name,
                    watermark.m_FontName);

                double size = zdSettings.BatesNumberFont.Size;

                watermark.m_FontSize = size;

                watermark.m_Mode = XCPro35_Defs.PXC_TextRenderingMode.PXC_TRM_Fill;

                int lw = 2;
                watermark.m_LineWidth = lw;

                byte r = 0, g = 0, b = 0;
                // ORing three zero bytes gives 0, so the text is always black.
                watermark.m_FColor = r | g | b; // Black

                watermark.m_bItalic = zdSettings.BatesNumberFont.Italic ? 1 : 0;
                // Weight 700 for bold and 400 for regular, following the usual font weight scale.
                watermark.m_FontWeight = zdSettings.BatesNumberFont.Bold ? 700 : 400;

                // Alignment adds a vertical flag to a horizontal flag. Offsets keep their sign
                // from the top or left edges and are negated from the right or bottom edges, so
                // both move the number inward; centred positions set only the Y offset.
                switch (zdSettings.BatesNumberPositionOnForm)
                {
                    case BatesPosition.TopLeft:
                        watermark.m_Align = Convert.ToInt32(
                            XCPro35_Defs.PXC_TextAlign.PXC_TXTA_VTop) +
                            Convert.ToInt32(XCPro35_Defs.PXC_TextAlign.PXC_TXTA_HLeft);
                        watermark.m_XOffset = zdSettings.BatesNumberOffsetX;
                        watermark.m_YOffset = zdSettings.BatesNumberOffsetY;
                        break;
                    case BatesPosition.TopCenter:
                        watermark.m_Align = Convert.ToInt32(
                            XCPro35_Defs.PXC_TextAlign.PXC_TXTA_VTop) +
                            Convert.ToInt32(XCPro35_Defs.PXC_TextAlign.PXC_TXTA_HCenter);
                        watermark.m_YOffset = zdSettings.BatesNumberOffsetY;
                        break;
                    case BatesPosition.TopRight:
                        watermark.m_Align = Convert.ToInt32(
                            XCPro35_Defs.PXC_TextAlign.PXC_TXTA_VTop) +
                            Convert.ToInt32(XCPro35_Defs.PXC_TextAlign.PXC_TXTA_HRight);
                        watermark.m_XOffset = -1 * zdSettings.BatesNumberOffsetX;
                        watermark.m_YOffset = zdSettings.BatesNumberOffsetY;
                        break;
                    case BatesPosition.BottomLeft:
                        watermark.m_Align = Convert.ToInt32(
                            XCPro35_Defs.PXC_TextAlign.PXC_TXTA_VBottom) +
                            Convert.ToInt32(XCPro35_Defs.PXC_TextAlign.PXC_TXTA_HLeft);
                        watermark.m_XOffset = zdSettings.BatesNumberOffsetX;
                        watermark.m_YOffset = -1 * zdSettings.BatesNumberOffsetY;
                        break;
                    case BatesPosition.BottomCenter:
                        watermark.m_Align = Convert.ToInt32(
                            XCPro35_Defs.PXC_TextAlign.PXC_TXTA_VBottom) +
                            Convert.ToInt32(XCPro35_Defs.PXC_TextAlign.PXC_TXTA_HCenter);
                        watermark.m_YOffset = -1 * zdSettings.BatesNumberOffsetY;
                        break;
                    case BatesPosition.BottomRight:
                        watermark.m_Align = Convert.ToInt32(
                            XCPro35_Defs.PXC_TextAlign.PXC_TXTA_VBottom) +
                            Convert.ToInt32(XCPro35_Defs.PXC_TextAlign.PXC_TXTA_HRight);
                        watermark.m_XOffset = -1 * zdSettings.BatesNumberOffsetX;
                        watermark.m_YOffset = -1 * zdSettings.BatesNumberOffsetY;
                        break;
                    // An unlisted position falls back to top-left alignment with no offsets
                    // applied.
                    default:
                        watermark.m_Align = Convert.ToInt32(
                            XCPro35_Defs.PXC_TextAlign.PXC_TXTA_VTop) +
                            Convert.ToInt32(XCPro35_Defs.PXC_TextAlign.PXC_TXTA_HLeft);
                        break;
                }

                string watermarkText = "";

                for (int i = 0; i < nPages; i++)
                {
                    // Prefix plus an eight-digit zero-padded number; with prefix "ABC" and number
                    // 41 the text is "ABC00000041".
                    watermarkText = zdSettings.BatesNumerPrefix + GetNumberString(batesno);
                    //
                    // Add a watermark
                    //
                    watermark.m_NumRanges = 1;
                    // Range [i, i] limits this watermark to the single zero-based page i; it is
                    // copied into unmanaged memory because the struct carries it as a pointer.
                    int[] iRange = new int[2];
                    iRange[0] = i;
                    iRange[1] = i;
                    IntPtr pRange = System.Runtime.InteropServices.Marshal.AllocHGlobal(iRange.Length * sizeof(int));
                    System.Runtime.InteropServices.Marshal.Copy(iRange, 0, pRange, 2);
                    watermark.m_Range = pRange;

                    watermark.m_Text = new short[TextLength];
                    XCPro35_Defs.StringToShortArr(watermarkText, watermark.m_Text);

                    iPXC_Res = XCPro35_Defs.iPXCp_AddWatermark(PDFDoc, ref watermark);
                    if (iPXC_Res != 0)
                    {
                        bRetVal = false;
                    }
                    // Freed after the add call, once per page, so the pointer in the struct is not
                    // used again before it is replaced next iteration.
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(pRange);
                    batesno++;
                }//for each page    
                // Stores the last page's text; with zero pages it stays "". Starting at 41 with 3
                // pages stamps 41 to 43 and saves 44 as the next start.
                zdSettings.LastBatesNumber = watermarkText;
                zdSettings.BatesNumberStart = batesno;
                // Overwrites the source file in place with the numbered pages.
                iPXC_Res = XCPro35_Defs.iPXCp_WriteDocumentW(PDFDoc, fileName,
                    XCPro35_Defs.PXCp_CreationDisposition.PXCp_Overwrite, 0);
                if (iPXC_Res != 0)
                {
                    bRetVal = false;
                }
                XCPro35_Defs.iPXCp_Delete(PDFDoc);
                return bRetVal;
            }//if bates
            // False means numbering is disabled, the same value returned when a step fails.
            return false;
        }//AddWatermarks(string fileName)
        /// <summary>
        /// Gets the number string.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        public string GetNumberString(int number)
        {
            // Pads with zeros to eight characters: 42 becomes "00000042". A number already eight
            // digits or longer gets no zeros, since the loop does not run.
            int numberLength = number.ToString().Length;
            StringBuilder resultBuffer = new StringBuilder();
            for (int i = 0; i < (8 - numberLength); i++)
            {
                resultBuffer.Append("0");
            }
            resultBuffer.Append(number.ToString());
            return resultBuffer.ToString();
        }
        /// <summary>
        /// Adds the stationery.
        /// </summary>
        /// <param name="fileNameOfPDF">File name of PDF.</param>
        /// <param name="page">The page.</param>
        /// <param name="imageData">The image data.</param>
        /// <param name="imageType">The image type.</param>
        /// <param name="renderOrder">The render order.</param>
        /// <returns></returns>
        private bool AddStationery(string fileNameOfPDF, int page, byte[] imageData, ImageType imageType,
            RenderOrderEnum renderOrder)
        {

            int iPXC_Res = 0;
            int nPages = 0;
            int PDFDoc = 0;

            bool bRetVal = true;

            // Each step's failure only clears the result flag; the following steps still run on
            // the same handle.
            iPXC_Res = XCPro35_Defs.iPXCp_Init(out PDFDoc,
                XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode);
            if (iPXC_Res != 0)
            {
                bRetVal = false;
            }

            iPXC_Res = XCPro35_Defs.iPXCp_ReadDocumentW(
                 PDFDoc, fileNameOfPDF, 0);
            if (iPXC_Res != 0)
            {
                bRetVal = false;
            }

            iPXC_Res = XCPro35_Defs.iPXCp_GetPagesCount(PDFDoc,
                out nPages);

            if (iPXC_Res != 0)
            {
                bRetVal = false;
            }

            //
            // Initialize Watermark structure
            //
            XCPro35_Defs.PXC_Watermark watermark = new XCPro35_Defs.PXC_Watermark();

            watermark.m_Opacity = 255; // Opaque
            watermark.m_Size = Marshal.SizeOf(watermark);
            // Image watermark covering one page, placed in the order chosen from renderOrder
            // below.
            watermark.m_Type = XCPro35_Defs.PXC_WaterType.PXC_Water_Image;
            watermark.m_PlaceType = XCPro35_Defs.PXC_WaterPlaceType.PXC_Water_Both;
            watermark.m_PlaceOrder = XCPro35_Defs.PXC_WaterPlaceOrder.PXC_Water_UnderText;

            watermark.m_Align = 0;

            //
            // Add a watermark
            //
            watermark.m_NumRanges = 1;
            // Range [page, page] selects only the given zero-based page, passed as unmanaged
            // memory in the same way as the Bates ranges.
            int[] iRange = new int[2];
            iRange[0] = page;
            iRange[1] = page;
            IntPtr pRange = System.Runtime.InteropServices.Marshal.AllocHGlobal(iRange.Length * sizeof(int));
            System.Runtime.InteropServices.Marshal.Copy(iRange, 0, pRange, 2);
            watermark.m_Range = pRange;

            byte[] imageCopy;
            // Data of any other type is written to the temp file unchanged.
            if (imageType == ImageType.Compressed)      //compressed image data needs to be decompressed before being stored in temp
            {
                Xceed.Compression.Licenser.LicenseKey = "XCEED-LICENSE-KEY-PLACEHOLDER";
                imageCopy = Xceed.Compression.QuickCompression.Decompress(imageData);
            }
            else    //no decompress needed
            {
                imageCopy = imageData;
            }

            //write the image to file
            string tempFile = System.IO.Path.GetTempFileName();       // just use a temp file!
            // The watermark call takes a file name, so the image bytes are written to a temp file
            // first; that file is deleted at the end.
            System.IO.BinaryWriter imageWriter = new BinaryWriter(
                new System.IO.FileStream(tempFile,
                System.IO.FileMode.Create,
                System.IO.FileAccess.Write));
            imageWriter.Write(imageCopy);
            imageWriter.Close();


            //
            // Set the rectangle of the 
            // stationery to be the same size as the page
            //
            XCPro35_Defs.PXC_RectF pageSize = new XCPro35_Defs.PXC_RectF();
            // The watermark size is always taken from the media box of page 0, whichever page is
            // being stamped: right as width and top as height.
            XCPro35_Defs.iPXCp_PageGetBox(PDFDoc, 0, XCPro35_Defs.PXC_PageBox.PXC_Page_Media, out pageSize);
            watermark.m_Width = pageSize.right;
            watermark.m_Height = pageSize.top;

            // Set watermark position in add order
            watermark.m_FileName = new short[260];
            // Overrides the under-text placement set above whenever the render order puts the
            // stationery on top.
            watermark.m_PlaceOrder = ClientCommonFunctions.CheckStationeryOnTop(renderOrder) ?
                XCPro35_Defs.PXC_WaterPlaceOrder.PXC_Water_OnTop :
                XCPro35_Defs.PXC_WaterPlaceOrder.PXC_Water_UnderText;

            XCPro35_Defs.StringToShortArr(tempFile, watermark.m_FileName);
            iPXC_Res = XCPro35_Defs.iPXCp_AddWatermark(PDFDoc, ref watermark);
            if (iPXC_Res != 0)
            {
                bRetVal = false;
            }
            System.Runtime.InteropServices.Marshal.FreeHGlobal(pRange);

            // Rewrites the file in place, so each call saves the whole document again.
            iPXC_Res = XCPro35_Defs.iPXCp_WriteDocumentW(PDFDoc, fileNameOfPDF,
                XCPro35_Defs.PXCp_CreationDisposition.PXCp_Overwrite, 0);
            if (iPXC_Res != 0)
            {
                bRetVal = false;
            }

            // Releases the native handle before the temp image file is deleted.
            XCPro35_Defs.iPXCp_Delete(PDFDoc);
            FileInfo imageFileInfo = new FileInfo(tempFile);

            imageFileInfo.Delete();

            return bRetVal;

        }

        /// <summary>
        /// Adds the stationery to the PDF file.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        private bool AddStationeryToPdf(string filename)
        {
            // Page index i runs over the whole document and is passed as the page index into the
            // finished PDF.
            int numPages = this.document.PageCount;
            for (int i = 0; i < numPages; i++)
            {
                // Only pages of extraction sections get stationery here; image sections had it
                // drawn in InsertSectionPages.
                if (this.document.GetPage(i).Section.Type == SectionType.PDFExtraction)
                {
                    Dalmevel.Core.PageGraphic[] graphics = this.document.GetPage(i).GetPageGraphics(GraphicType.Watermark);
                    // Walks the graphics from last to first; each AddStationery call reopens,
                    // stamps and rewrites the file.
                    if (graphics != null)
                        //loop all the graphics starting from the bottom of the stack
                        for (int j = graphics.Length - 1; j >= 0; j--)
                        {

                            this.AddStationery(filename, i, graphics[j].ImageData,
                                   graphics[j].ImageType, (RenderOrderEnum)graphics[j].RenderOrder);
                        }
                }
            }
            // Returns true in every case; the results of the AddStationery calls are not checked.
            return true;
        }
    }
}
