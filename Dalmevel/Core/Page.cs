using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using PDFXCp;
using System.Reflection;
using System.Runtime.InteropServices;
using Dalmevel.Utilities;
using Dalmevel.Controllers;
using Dalmevel.DataModel;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    [ComVisible(false)]
	public class Page : IDisposable
	{
		#region Class member variables		
		private Document document;
		private Image m_Image = null;
		private ZDDocument.PageRow pageRow;
        private PageGraphic[] stationery;
        private PageGraphic[] stamps;
        private float horizScale;
        private float vertScale;
        private RectangleF displayRect = new RectangleF();
		#endregion

		#region Types
		public ImageType ImageType
		{
			get
			{
				ImageType type = ImageType.None;
				if (pageRow.ImageRow != null
					&& pageRow.ImageRow.Type != null)
				{
					// The stored type name is matched case-insensitively; an unknown name throws
					// ArgumentException.
					type = (ImageType)Enum.Parse(typeof(ImageType), pageRow.ImageRow.Type, true);
				}
				return type;
			}
		}
		#endregion

		#region Public Properties
		
		/// <summary>
		/// Gets the section the page belongs to.
		/// </summary>
		public Section Section
		{
			// Sections are looked up by their Order value, so it has to match the section's
			// position in the document.
			get { return document.GetSection(pageRow.SectionRow.Order); }
		}

		/// <summary>
		/// Gets the typed datarow object that stores the data for this page.
		/// </summary>
		public ZDDocument.PageRow PageRow
		{
			get { return pageRow; }
		}

		/// <summary>
		/// Gets the parent document.
		/// </summary>
		public Document ParentDocument
		{
			get { return document; }
		}

		/// <summary>
		/// Gets the order number of the page within the document.
		/// </summary>
		public int Order
		{
			get { return pageRow.Order; }
		}

		/// <summary>
		/// Gets the unique ID of the page.
		/// </summary>
		public long PageId
		{
			get { return pageRow.PageId; }
		}

		/// <summary>
		/// Gets whether this is a landscape-oriented page.
		/// </summary>
		public bool LandScape
		{
			get
			{
                bool result;
                if (this.ImageType == ImageType.Pdf)
                {
                    // For a PDF the orientation comes from the page size in the PDF itself, not
                    // from the placeholder image.
                    using (FoxitPdf foxitPdf = new FoxitPdf())
                    {
                        foxitPdf.Init(this.ImageData);

                        result = foxitPdf.GetWidth(this.Order) > foxitPdf.GetHeight(this.Order);
                    }
                }
                else
                {
                    GetImage();
                    // Compares physical size in inches, so pixels at different horizontal and
                    // vertical DPI still give the right shape. Example: 1700 px at 200 dpi is 8.5
                    // in wide.
                    return (m_Image.Width / m_Image.HorizontalResolution) > (m_Image.Height / m_Image.VerticalResolution);
                }
                return result;
			}
		}

		/// <summary>
		/// Gets whether the page can move to a lower order (up).
		/// </summary>
		public bool CanMoveUp
		{
			get { return Order > 0; }
		}

		/// <summary>
		/// Gets whether the page can move to a higher order (down).
		/// </summary>
		public bool CanMoveDown
		{
			// Order is zero-based within the section, so the last page has Order equal to
			// PageCount - 1.
			get { return Order < Section.PageCount - 1; }
		}

		/// <summary>
		/// Gets whether the page can be deleted (if it is the last page in the document, can only be deleted if the section is not Header).
		/// </summary>
		public bool CanDelete
		{
            // A Header section page may only go if another page remains in the document.
            get { return Section.Type != SectionType.Header || document.PageCount > 1; }
		}

		/// <summary>
		/// Returns whether the current page format can be rotated.
		/// </summary>
		public bool CanRotate
		{
			get
			{
				return ImageType == ImageType.Bmp || ImageType == ImageType.Pdf;
			}
		}


		/// <summary>
		/// Gets the raw image data for this page (contents of image column).
		/// </summary>
		public byte[] ImageData
		{
			get
			{
				byte[] data = null;
				if (pageRow.ImageRow != null)
				{
					data = pageRow.ImageRow.ImageData;
				}
				return data;
			}
			set
			{
				// Throws NullReferenceException when the page has no image row.
				pageRow.ImageRow.ImageData = value;
			}
		}


		/// <summary>
		/// Gets the decompressed image data for this page (contents of image column).
		/// </summary>
		public byte[] DecompressedImageData
		{
			get
			{
				if (pageRow.ImageRow == null)
				{
					return null;
				}
				ZDImage zdimage = new ZDImage(document, pageRow.ImageRow);

				return zdimage.DecompressedImageData;
			}
		}

		/// <summary>
		/// Gets the horizontal scale factor of the image.
		/// </summary>
		public float HorizontalScale
		{
			get { return horizScale; }
		}

		/// <summary>
		/// Gets the vertical scale factor of the image.
		/// </summary>
		public float VerticalScale
		{
			get { return vertScale; }
		}

		/// <summary>
		/// Gets the DisplayRect bounding box of the page image.
		/// </summary>
		public RectangleF DisplayRect
		{
			get { return displayRect; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Constructs a Page object.
		/// </summary>
		/// <param name="_doc">(Document)The parent document</param>
		/// <param name="_pageRow">(PageRow) data</param>
		public Page(Document _doc, ZDDocument.PageRow _pageRow)
		{
			document = _doc;
			pageRow = _pageRow;
		}

		/// <summary>
		/// Constructs a page object from its parent DocumentOriginal.
		/// </summary>
		/// <param name="_doc">(DocumentOriginal) The parent document object</param>
		/// <param name="_pageRow">(PageRow) data</param>
		public Page(DocumentOriginal _doc, ZDDocument.PageRow _pageRow)
			: this(new Document(_doc), _pageRow)
		{
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Calling this method will force the image to be reloaded.
		/// </summary>
		public void RefreshImage()
		{
			if (m_Image != null)
			{
				m_Image.Dispose();
			}
			m_Image = null;
			GetImage();
		}

		/// <summary>
		/// Moves the page up a place.
		/// </summary>
		public void MoveUp()
		{
			Section.MovePage(Order, Order - 1);
		}

		/// <summary>
		/// Moves the page down a place.
		/// </summary>
		public void MoveDown()
		{
			Section.MovePage(Order, Order + 1);
		}

		/// <summary>
		/// Deletes the data for this page.
		/// </summary>
		public void DeleteData()
		{
			if (pageRow.ImageRow != null)
			{
				// A PDF section keeps its data on one row, so one page is cut out of the file
				// rather than deleting the row; a single-page section drops the row instead.
				if (ImageType == ImageType.Pdf && Section.PageCount != 1)
				{
                    Logger.Log(LogLevels.errors, string.Format("Before: PageID={0} ", PageId));
						
					// The library works on files, so the section PDF is written to a temp file,
					// edited, read back, and the temp file deleted.
					string fileName = ExtractPdfFromSection(Section.SectionId);

					// Order is passed as the page number, so it must match the numbering the PDF
					// library expects.
					RemovePage(fileName, Order);

					using (FileStream inStream = File.OpenRead(fileName))
					{
						// The new array is assigned first and then filled through the getter,
						// which returns the same array.
						ImageData = new byte[inStream.Length];
						inStream.Read(ImageData, 0, (int)inStream.Length);
					}
					File.Delete(fileName);
				}
				else
				{
					pageRow.ImageRow.Delete();
				}
			}
		}

		/// <summary>
		/// Gets the image from the image data, if it has not already been loaded.
		/// </summary>
		public void GetImage()
		{
			MemoryStream memStreamImage = null;

			if (m_Image == null && pageRow.ImageRow != null)
			{
				switch (ImageType)
				{
					case ImageType.Pdf:
						// PDF pages show a fixed placeholder image from the assembly resources;
						// the real page is drawn by the PDF renderer.
						Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Dalmevel.Core.pdf_page.emf");
						m_Image = Image.FromStream(stream);
						break;
					case ImageType.Tiff:
						// Tiff data is decompressed before decoding, while Bmp data is decoded as
						// stored.
						memStreamImage = new MemoryStream(DecompressedImageData);
						m_Image = new Bitmap(memStreamImage);
						break;
					case ImageType.Bmp:
						memStreamImage = new MemoryStream(ImageData);
						m_Image = new Bitmap(memStreamImage);
						break;
					default:
                        memStreamImage = new MemoryStream(DecompressedImageData);
						m_Image = new Metafile(memStreamImage);
						break;
				}
			}
		}

        /// <summary>
        /// Gets the image dimension size
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Size GetSize()
        {
            if (PdfRenderer.Enabled && this.ImageType == ImageType.Pdf)
            {
                var renderer = document.GetPdfRendererBySection(this.Section);
                if (renderer != null)
                {
                    double width = renderer.GetWidth(Order);
                    double height = renderer.GetHeight(Order);

                    // A zero or negative size from the renderer falls back to the placeholder
                    // image size.
                    if (width > 0 && height > 0)
                    {
                        return new Size((int)width, (int)height);
                    }
                }
            }

            GetImage();
            if (m_Image != null)
            {
                var width = m_Image.Width;
                var height = m_Image.Height;
                return new System.Drawing.Size(width, height);
            }
            else
            {
                // An empty size means the page has no image row.
                return System.Drawing.Size.Empty;
            }
        }

        /// <summary>
        /// Gets the image dimension resolution
        /// </summary>
        /// <returns></returns>
        public System.Drawing.SizeF GetResolution()
        {
            if (PdfRenderer.Enabled && this.ImageType == ImageType.Pdf)
            {
                var renderer = document.GetPdfRendererBySection(this.Section);
                if (renderer != null)
                {
                    double xResol = renderer.GetHorizontalResolution();
                    double yResol = renderer.GetVerticalResolution();

                    // Non-positive renderer resolutions fall through to the image's own DPI.
                    if (xResol > 0 && yResol > 0)
                    {
                        return new SizeF((float)xResol, (float)yResol);
                    }
                }
            }

            GetImage();
            if (m_Image != null)
            {
                var xResol = m_Image.HorizontalResolution;
                var yResol = m_Image.VerticalResolution;
                return new SizeF(xResol, yResol);
            }
            else
            {
                // Zero resolution signals that no image could be loaded; callers dividing by it
                // must check.
                return new SizeF();
            }
        }

        /// <summary>
        /// Clones the image, caller responsible for disposing resultant image.
        /// </summary>
        /// <returns></returns>
        public System.Drawing.Image CloneImage()
        {
            MemoryStream memStreamImage = null;

            if (pageRow.ImageRow == null)
            {
                return null;
            }

            System.Drawing.Image cloneImage;

            if (ImageType == ImageType.Tiff || ImageType == ImageType.Bmp)
            {
                float horzRes = GetHorizontalResolution();
                float vertRes = GetVerticalResolution();

                memStreamImage = new MemoryStream(DecompressedImageData);
                Bitmap img = new Bitmap(memStreamImage);

                // Zero means no resolution was stored, so the DPI decoded from the image data is
                // kept.
                if (horzRes != 0 && vertRes != 0)
                {
                    img.SetResolution(horzRes, vertRes);
                }

                cloneImage = img;
            }
            else if (ImageType == ImageType.Pdf)
            {
                // PDF data is not a metafile, so the placeholder page image is cloned instead.
                GetImage();
                cloneImage = (System.Drawing.Image)m_Image.Clone();
            }
            else
            {
                // Any other type is decoded as a metafile.
                memStreamImage = new MemoryStream(DecompressedImageData);
                Metafile img = new Metafile(memStreamImage);
                cloneImage = img;
            }

            return cloneImage;
        }

        /// <summary>
        /// Gets the horizontal resolution for a page
        /// </summary>
        /// <returns></returns>
        public float GetHorizontalResolution()
        {
            float horzRes = 0;
            try
            {
                // Reading a null typed column throws StrongTypingException, which is reported as
                // 0.
                horzRes = (float)pageRow.HorizontalResolution;
            }
            catch (StrongTypingException)
            {
                return 0;
            }
            return horzRes;
        }


        /// <summary>
        /// Gets the vertical resolution for a page
        /// </summary>
        /// <returns></returns>
        public float GetVerticalResolution()
        {
            float vertRes = 0;
            try
            {
                vertRes = (float)pageRow.VerticalResolution;
            }
            catch (StrongTypingException)
            {
                return 0;
            }
            return vertRes;
        }

        /// <summary>
        /// Loads the page graphics data for this page.
        /// </summary>
        /// <param name="reset">Pass true/false whether to force a reload of the graphics.</param>
        public void LoadPageGraphics(bool reset)
        {
            if (stationery == null || reset)
            {
                // Old graphics are disposed before replacing them so their images are released.
                if (stationery != null)
                {
                    foreach (PageGraphic graphic in stationery)
                    {
                        graphic.Dispose();
                    }
                }

                stationery = GetPageGraphics(GraphicType.Stationery);
            }

            if (stamps == null || reset)
            {
                if (stamps != null)
                {
                    foreach (PageGraphic graphic in stamps)
                    {
                        graphic.Dispose();
                    }
                }

                stamps = GetPageGraphics(GraphicType.Stamp);
            }
        }
        
		/// <summary>
		/// Renders the contents (image and page graphics) of the page to the specified Graphics object.
		/// The page will fill the rectangle provided, where scaling is required it will preserve the aspect ratio.
		/// Any empty space will be middle-aligned.
		/// </summary>
		/// <param name="graphics">The Graphics object to render the page to.</param>
		/// <param name="rect">(RectangleF) rectangular location on graphics in which to render the page</param>
		public void RenderImage(Graphics graphics, RectangleF rect)
        {
            this.RenderImage(graphics, rect, 1);
        }

        public void RenderImage(Graphics graphics, RectangleF rectDest, float scaleFactor)
		{
			// Graphics are always reloaded, so edits to the rows show on every render at the cost
			// of decoding again.
			LoadPageGraphics(true);

            if (ImageType == ImageType.Bmp)
			{
				GetImage();
                displayRect = rectDest;
                // Scale is displayed inches over image inches. Example: a 1700 px, 200 dpi image
                // (8.5 in) drawn 1632 px wide at 96 dpi (17 in) gives 2.0.
                horizScale = rectDest.Width / graphics.DpiX / (m_Image.Width / m_Image.HorizontalResolution);
                vertScale = rectDest.Height / graphics.DpiY / (m_Image.Height / m_Image.VerticalResolution);
                // Bitmaps are stretched to fill rectDest with no aspect correction, unlike the
                // branch below.
                graphics.DrawImage(
					m_Image,
					rectDest
				);
				// Draw all page graphics regardless of render order
                foreach (PageGraphic graphic in stationery)
                {
                    graphics.DrawImage(graphic.GetImage(), rectDest);
                }
			}
			else
			{
                foreach (PageGraphic graph in stationery)
				{
                    // Stationery not marked as on top is drawn first so the page image covers it.
                    if (!ClientCommonFunctions.CheckStationeryOnTop((RenderOrderEnum)(graph.RenderOrder)))
                    {
                        graphics.DrawImage(graph.GetImage(), rectDest);
                    }
				}

                if (PdfRenderer.Enabled)
                {
                    if (this.ImageType == ImageType.Pdf)
                    {
                        // If the renderer fails, the code falls through to drawing the placeholder
                        // image with the usual stationery passes.
                        if (RenderPdfImage(graphics, rectDest, scaleFactor))
                        {
                            foreach (PageGraphic graph in stationery)
                            {
                                if (ClientCommonFunctions.CheckStationeryOnTop((RenderOrderEnum)(graph.RenderOrder)))
                                {
                                    graphics.DrawImage(graph.GetImage(), rectDest);
                                }
                            }
                            // Stamps are drawn here, since returning skips the placeholder drawing
                            // and the stamp pass at the end.
                            if (stamps != null)
                            {
                                foreach (PageGraphic stamp in stamps)
                                {
                                    PointF pnt = stamp.Location;
                                    RectangleF pRect = new RectangleF(pnt.X, stamp.Location.Y, stamp.Size.Width, stamp.Size.Height);
                                    graphics.DrawImage(stamp.GetImage(), pRect);
                                }
                            }
                            return;
                        }
                    }
                }

				GetImage();
                displayRect = rectDest;
                horizScale = rectDest.Width / graphics.DpiX / (m_Image.Width / m_Image.HorizontalResolution);
                vertScale = rectDest.Height / graphics.DpiY / (m_Image.Height / m_Image.VerticalResolution);

                // Calculate largest area whilst retaining aspect ratio (scale image to rectDest)
                SizeF sizeDest = new SizeF(m_Image.Width / m_Image.HorizontalResolution, m_Image.Height / m_Image.VerticalResolution);
                // The smaller ratio keeps the whole image inside rectDest. Example: a 8.5x11 image
                // in a 17x11 box scales by 1.0 and is centred horizontally.
                float scale = Math.Min(rectDest.Width / sizeDest.Width, rectDest.Height / sizeDest.Height);
                sizeDest.Width *= scale;
                sizeDest.Height *= scale;

                graphics.DrawImage(m_Image,
                    rectDest.X + (rectDest.Width - sizeDest.Width) / 2,
                    rectDest.Y + (rectDest.Height - sizeDest.Height) / 2,
                    sizeDest.Width, sizeDest.Height);

				// Now render all page graphics that go on top
				foreach (PageGraphic graph in stationery)
				{
                    if (ClientCommonFunctions.CheckStationeryOnTop((RenderOrderEnum)(graph.RenderOrder)))
					{
						graphics.DrawImage(graph.GetImage(), rectDest);
					}
				}
			}

			// Finally render all stamps

            if (stamps != null)
            {
                // Stamps use their own stored location and size, not rectDest, so they are in the
                // graphics' own coordinates.
                foreach (PageGraphic graph in stamps)
                {
                    PointF pnt = graph.Location;
                    RectangleF pRect = new RectangleF(pnt.X, graph.Location.Y, graph.Size.Width, graph.Size.Height);
                    graphics.DrawImage(graph.GetImage(), pRect);
                }
            }
		}

		public bool RenderPdfImage(Graphics graphics, RectangleF rectDest, float scaleFactor)
		{
            var renderer = document.GetPdfRendererBySection(this.Section);
			if(renderer != null)
            {
                return renderer.RenderPage(this.Order, graphics, rectDest, scaleFactor);
            }

			Logger.Log(LogLevels.debug, String.Format("Unable to render pdf page {0} in {1}", this.Order, this.Section.Name));			
			return false;
		}

		/// <summary>
		/// Gets the page graphics page level of the specified type.
		/// </summary>
		/// <param name="graphicType">The type of page graphic</param>
		/// <returns>An array of page graphics</returns>
		public PageGraphic[] GetPageGraphics(GraphicType graphicType)
		{
			ArrayList ary = new ArrayList();
            ZDDocument.PageGraphicRow[] graphicRows = pageRow.GetPageGraphicRows();
			GraphicType type;

			foreach (ZDDocument.PageGraphicRow graphRow in graphicRows)
			{
				// The row type name is parsed case-insensitively; an unknown name throws.
				type = (GraphicType)Enum.Parse(typeof(GraphicType), graphRow.Type, true);

				// GraphicType.None acts as a wildcard and returns every graphic on the page.
				if (graphicType == type || graphicType == GraphicType.None)
				{
					ary.Add(new PageGraphic(graphRow));
				}
			}

			return (PageGraphic[])ary.ToArray(typeof(PageGraphic));
		}

		/// <summary>
		/// Rotates the page from it's current zero page rotation.
		/// </summary>
		/// <param name="angle">Must be 90, 270, or -90</param>
		/// <returns></returns>
		public bool RotatePage(int angle)
		{
			// The image is loaded first only to check the page has data; for a PDF this is the
			// placeholder.
			GetImage();

			if (m_Image == null)
			{
				return false;
			}

			if (ImageType == ImageType.Bmp)
			{
				switch (angle)
				{
					case 90:
						// The bitmap is rotated in memory, then encoded back into ImageData and
						// reloaded so both stay in step.
						m_Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
						break;
					case 270:
						m_Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
						break;
					default:
						Logger.Log(LogLevels.warning,
							String.Format("Page.RotateImage(): angle {0} not supported.", angle));
						// Any angle other than 90 or 270, including -90, is refused for bitmaps.
						return false;
				}
				ImageData = ImageTool.GetImageDataFromBitmap(m_Image as Bitmap);
				RefreshImage();
			}
			else if (ImageType == ImageType.Pdf)
			{
				string fileName = ExtractPdfFromSection(Section.SectionId);

				// The rotation is set on the page inside the section PDF and the whole file is
				// stored back.
				RotatePageInPdf(fileName, Order, angle);

				using (FileStream inStream = File.OpenRead(fileName))
				{
					byte[] dataArr = new byte[inStream.Length];
					inStream.Read(dataArr, 0, (int)inStream.Length);
					ImageData = dataArr;
				}

				File.Delete(fileName);
			}
			else
			{
                // Other formats show a message and still return true.
                ZDMessageBox.ShowInfo(null, Translator.GetTranslatedString("infomsg.rotatenotsupported"));
			}

			return true;
		}

        private bool RemovePage(string fileName, int pageNumber)
		{
			int iDocHandle = 0;
			bool confirmRemovePage = true;
			
			Logger.Log(LogLevels.errors, string.Format("Remove: PageNumber={0} ", pageNumber));
			
			// The returned handle and status codes are not checked; the result is always reported
			// as true.
			XCPro35_Defs.iPXCp_Init(out iDocHandle, XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode);

			XCPro35_Defs.iPXCp_ReadDocumentW(iDocHandle, fileName, 0);
			XCPro35_Defs.iPXCp_RemovePage(iDocHandle, pageNumber);
			XCPro35_Defs.iPXCp_WriteDocumentW(iDocHandle, fileName, XCPro35_Defs.PXCp_CreationDisposition.PXCp_CreationDisposition_Overwrite, 0);
			XCPro35_Defs.iPXCp_Delete(iDocHandle);

			return confirmRemovePage;
		}

		private string ExtractPdfFromSection(long sectionId)
		{
			// An unknown section id resolves to index 0, so the first section's PDF would be used.
			int sectionNo = GetSectionIndex(sectionId);

			try
			{
				Section section = document.GetSection(sectionNo);

				// The section's PDF lives on its first page's image row.
				using (Page pagePdf = section.GetPage(0))
				{
					// GetTempFileName creates the file; callers must delete it after use.
					string fileName = Path.GetTempFileName();
					using (FileStream outStream = File.OpenWrite(fileName))
					{
						outStream.Write(pagePdf.PageRow.ImageRow.ImageData, 0, pagePdf.PageRow.ImageRow.ImageData.Length);
					}

					return fileName;
				}
			}
			catch (Exception ex)
			{
				Logger.Log(LogLevels.errors, ex, "Tracker:ExtractPdfFromSection()");
				throw new ApplicationException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + ex.Message, ex);
			}
		}

		private int GetSectionIndex(long sectionId)
		{
			for (int i = 0; i < document.SectionCount; i++)
			{
				if (document.GetSection(i).SectionId == sectionId)
				{
					return i;
				}
			}

			//if not found return it as the 1st one
			return 0;
		}

		private void RotatePageInPdf(string fileName, int pageNumber, int angle)
		{
			int iDocHandle = 0;
			int pageRotation = 0;

//Init the PDF library
			XCPro35_Defs.iPXCp_Init(out iDocHandle, XCPro35_Defs.g_RegKey, XCPro35_Defs.g_DevCode);

//Load the PDF
			XCPro35_Defs.iPXCp_ReadDocumentW(iDocHandle, fileName, 0);

//get the page rotation
			XCPro35_Defs.iPXCp_PageGetRotate(iDocHandle, pageNumber, out pageRotation);

			// Angles add to the current rotation and wrap once. Example: 270 + 180 = 450 becomes
			// 90; -90 on 0 stays -90.
			pageRotation += angle;
			if (pageRotation >= 360)
			{
				pageRotation -= 360;
			}

			XCPro35_Defs.iPXCp_PageSetRotate(iDocHandle, pageNumber, pageRotation);

			XCPro35_Defs.iPXCp_WriteDocumentW(iDocHandle, fileName, XCPro35_Defs.PXCp_CreationDisposition.PXCp_CreationDisposition_Overwrite, 0);
			XCPro35_Defs.iPXCp_Delete(iDocHandle);
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Page graphics are disposed here too, since each may hold a decoded image.
		/// </summary>
		public void Dispose()
		{
			if (m_Image != null)
			{
				m_Image.Dispose();
				m_Image = null;
			}

			if (stationery != null)
			{
                foreach (PageGraphic graphic in stationery)
                {
                    graphic.Dispose();
                }
			}

			if (stamps != null)
			{
                foreach (PageGraphic graphic in stamps)
                {
                    graphic.Dispose();
                }
			}
		}


		#endregion
    }
}
