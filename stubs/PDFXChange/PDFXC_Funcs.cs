// Stand-in for the PDF-XChange SDK functions (PDFXC.PDFXC_Funcs) that Tracker calls: builds new PDFs with PDFsharp.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace PDFXC
{
    public class PDFXC_Funcs
    {
        public enum PXC_CompressionType { }
        public enum PXC_EmbeddType { PXC_Unembed = 0 }

        class NewDoc
        {
            public PdfDocument Pdf = new PdfDocument();
            public bool Compress = true;
            public List<Bitmap> Images = new List<Bitmap>();
        }

        static readonly Dictionary<int, NewDoc> docs = new Dictionary<int, NewDoc>();
        static readonly Dictionary<int, Tuple<int, int>> pages = new Dictionary<int, Tuple<int, int>>();
        static int lastHandle;

        static NewDoc Get(int handle) { lock (docs) return docs.TryGetValue(handle, out NewDoc d) ? d : null; }

        public static int iPXC_NewDocument(out int handle, string regKey, string devCode)
        {
            lock (docs) { handle = ++lastHandle; docs[handle] = new NewDoc(); }
            return 0;
        }

        public static int iPXC_ReleaseDocument(int handle)
        {
            NewDoc d = Get(handle);
            if (d == null) return PDFXCp.XCPro35_Defs.ErrInvalidArg;
            foreach (Bitmap b in d.Images) b.Dispose();
            lock (docs)
            {
                docs.Remove(handle);
                foreach (int page in pages.Where(p => p.Value.Item1 == handle).Select(p => p.Key).ToList()) pages.Remove(page);
            }
            return 0;
        }

        public static int iPXC_WriteDocumentW(int handle, string fileName)
        {
            NewDoc d = Get(handle);
            if (d == null) return PDFXCp.XCPro35_Defs.ErrInvalidArg;
            try
            {
                d.Pdf.Options.CompressContentStreams = d.Compress;
                using (MemoryStream ms = new MemoryStream())
                {
                    d.Pdf.Save(ms, false);
                    File.WriteAllBytes(fileName, ms.ToArray());
                }
                return 0;
            }
            catch (Exception) { return PDFXCp.XCPro35_Defs.ErrWrite; }
        }

        public static int iPXC_GetCompression(int handle, ref bool useCompression, ref bool subsample, ref PXC_CompressionType text, ref int dpi, ref PXC_CompressionType color, ref PXC_CompressionType mono)
        {
            NewDoc d = Get(handle);
            if (d == null) return PDFXCp.XCPro35_Defs.ErrInvalidArg;
            useCompression = d.Compress;
            return 0;
        }

        public static int iPXC_SetCompression(int handle, bool useCompression, bool subsample, PXC_CompressionType text, int dpi, PXC_CompressionType color, PXC_CompressionType mono)
        {
            NewDoc d = Get(handle);
            if (d == null) return PDFXCp.XCPro35_Defs.ErrInvalidArg;
            // Only useCompression is kept here, and iPXC_GetCompression gives back only that; the
            // other arguments, such as dpi, are ignored, whereas the SDK applies them.
            d.Compress = useCompression;
            return 0;
        }

        // Only images are placed on the pages, so there are no fonts to embed.
        public static int iPXC_ClearNoEmbeddList(int handle) { return Get(handle) == null ? PDFXCp.XCPro35_Defs.ErrInvalidArg : 0; }

        public static int iPXC_SetFontEmbeddW(int handle, string fontName, PXC_EmbeddType type) { return Get(handle) == null ? PDFXCp.XCPro35_Defs.ErrInvalidArg : 0; }

        public static int iPXC_SetEmbeddingOptions(int handle, bool embedAll, bool embedSymbolic, bool subset) { return Get(handle) == null ? PDFXCp.XCPro35_Defs.ErrInvalidArg : 0; }

        public static int iPXC_AddPage(int handle, double width, double height, out int page)
        {
            page = 0;
            NewDoc d = Get(handle);
            if (d == null) return PDFXCp.XCPro35_Defs.ErrInvalidArg;
            PdfPage p = d.Pdf.AddPage();
            p.Width = XUnit.FromPoint(width);
            p.Height = XUnit.FromPoint(height);
            lock (docs) { page = ++lastHandle; pages[page] = Tuple.Create(handle, d.Pdf.PageCount - 1); }
            return 0;
        }

        static int AddImage(NewDoc d, Bitmap bitmap, out int id)
        {
            d.Images.Add(bitmap);
            id = d.Images.Count - 1;
            return 0;
        }

        // The metafile is drawn into a bitmap at its own size and resolution.
        public static int iPXC_AddEnhMetafile(int handle, IntPtr hEmf, out int id)
        {
            id = -1;
            NewDoc d = Get(handle);
            if (d == null || hEmf == IntPtr.Zero) return PDFXCp.XCPro35_Defs.ErrInvalidArg;
            try
            {
                using (Metafile meta = new Metafile(hEmf, false))
                {
                    Bitmap bitmap = new Bitmap(Math.Max(1, meta.Width), Math.Max(1, meta.Height));
                    bitmap.SetResolution(meta.HorizontalResolution, meta.VerticalResolution);
                    using (Graphics g = Graphics.FromImage(bitmap)) { g.Clear(Color.White); g.DrawImage(meta, 0, 0, bitmap.Width, bitmap.Height); }
                    return AddImage(d, bitmap, out id);
                }
            }
            catch (Exception) { return PDFXCp.XCPro35_Defs.ErrInvalidImage; }
        }

        public static int iPXC_AddImageA(int handle, string fileName, out int id)
        {
            id = -1;
            NewDoc d = Get(handle);
            if (d == null) return PDFXCp.XCPro35_Defs.ErrInvalidArg;
            try
            {
                using (Bitmap image = new Bitmap(fileName))
                    return AddImage(d, new Bitmap(image), out id);
            }
            catch (Exception) { return PDFXCp.XCPro35_Defs.ErrInvalidImage; }
        }

        public static int iPXC_SetImageTransColor(int handle, int id, int rgb)
        {
            NewDoc d = Get(handle);
            if (d == null || id < 0 || id >= d.Images.Count) return PDFXCp.XCPro35_Defs.ErrInvalidImage;
            d.Images[id].MakeTransparent(Color.FromArgb((rgb >> 16) & 0xff, (rgb >> 8) & 0xff, rgb & 0xff));
            return 0;
        }

        // x, y give the image's top-left corner in points from the page's bottom-left corner.
        public static int iPXC_PlaceImage(int page, int id, double x, double y, double width, double height)
        {
            Tuple<int, int> at;
            lock (docs) if (!pages.TryGetValue(page, out at)) return PDFXCp.XCPro35_Defs.ErrWrongPage;
            NewDoc d = Get(at.Item1);
            if (d == null || id < 0 || id >= d.Images.Count) return PDFXCp.XCPro35_Defs.ErrInvalidImage;
            PdfPage p = d.Pdf.Pages[at.Item2];
            using (XGraphics gfx = XGraphics.FromPdfPage(p, XGraphicsPdfPageOptions.Append))
            using (XImage image = PDFXCp.XCPro35_Defs.ToXImage(d.Images[id]))
                gfx.DrawImage(image, x, p.Height.Point - y, width, height);
            return 0;
        }

        // A string passed by value can't be filled, so no text is given and the caller uses its own.
        public static int iPXC_Err_FormatErrorCode(int code, string buffer, int length)
        {
            return 0;
        }
    }
}
