using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Dalmevel.Core
{
    /// <summary>
    /// PDF page sizes for the viewer, read with PDFsharp in place of the Foxit SDK. Pages are not
    /// drawn: RenderPage reports false, and with PdfRenderer.Enabled off pages show the placeholder.
    /// </summary>
    public class FoxitPdf : IPdfRenderer, IDisposable
    {
        private readonly List<SizeF> pageSizes = new List<SizeF>();

        public void Unlock()
        {
        }

        public bool Init(byte[] data)
        {
            pageSizes.Clear();
            try
            {
                using (PdfDocument pdf = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Import))
                {
                    foreach (PdfPage page in pdf.Pages)
                        pageSizes.Add(new SizeF((float)page.Width.Point, (float)page.Height.Point));
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool RenderPage(int index, Graphics graphics, RectangleF rect, float scaleFactor)
        {
            return false;
        }

        public int PageCount
        {
            get { return pageSizes.Count; }
        }

        /// <summary>Page width in points (1/72 inch).</summary>
        public double GetWidth(int index)
        {
            return pageSizes[index].Width;
        }

        public double GetHeight(int index)
        {
            return pageSizes[index].Height;
        }

        public double GetHorizontalResolution()
        {
            return 72;
        }

        public double GetVerticalResolution()
        {
            return 72;
        }

        public void Dispose()
        {
            pageSizes.Clear();
        }
    }
}
