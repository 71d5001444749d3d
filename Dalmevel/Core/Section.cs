/*
 * Wraps one section row of the typed ZDDocument dataset and manages that section's pages, which
 * are kept in order by their Order column. GetPageRowsInOrder selects this section's page rows
 * sorted by Order, and GetPage, ShufflePageOrders, MovePage and DeleteData all index into that
 * sorted list. In a PDF section the whole PDF is stored as the image data of page 0. Moving a page
 * there writes that data to a temp file, rearranges it through the PDFXCp calls, stores it back on
 * page 0, and then swaps the two page orders. Section equality is decided by a hash built from the
 * parent document and the section id.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;

using Dalmevel.Utilities;
using Dalmevel.DataModel;
using Dalmevel.FileSystem;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
	[ComVisible(false)]
	public class Section
	{
		#region private 

		/// <summary>
		/// Created in the constructor as a new Document around the DocumentOriginal passed in, so
		/// each Section holds its own wrapper.
		/// </summary>
		private Document document;
		private ZDDocument.SectionRow secRow;
		/// <summary>
		/// Read once in the constructor and used only by GetHashCode, so the hash does not depend
		/// on later reads of the row.
		/// </summary>
		private long sectionID;

		#endregion

		#region Public Properties

		public string Name
		{
			get { return secRow.Name; }
			// Assignments to a Root section are ignored silently, which matches CanRename.
			set
			{
				if (this.Type != SectionType.Root)
				{
					this.secRow.Name = value;
				}
			}
		}

		public bool CanRename
		{
			get { return this.Type != SectionType.Root; }
		}

		public Document ParentDocument
		{
			get { return this.document; }
		}

		public SectionType Type
		{
			// Parsed case-insensitively from the row's string on every read; a string that matches
			// no SectionType name makes Enum.Parse throw ArgumentException.
			get { return (SectionType)Enum.Parse(typeof(SectionType), this.secRow.Type, true); }
			set
			{
				this.secRow.Type = value.ToString();
			}
		}

		public ZDDocument.SectionRow SectionRow
		{
			get { return this.secRow; }
		}

		public int Order
		{
			get { return this.secRow.Order; }
		}

		public long SectionId
		{
			get { return this.secRow.SectionId; }
		}

		public ZDDocument.FileRow[] File
		{
			get { return this.document.GetFilesBySectionId(this.SectionId); }
		}

		public bool CanMoveUp
		{
			get { return this.Order > 0; }
		}

		public bool CanMoveDown
		{
			// Valid orders run from 0 to SectionCount - 1; with 3 sections, the one at Order 2
			// cannot move down.
			get { return this.Order < this.document.SectionCount - 1; }
		}

		public bool CanDelete
		{
			get { return this.Type != SectionType.Root; }
		}

		public int PageCount
		{
			get
			{
                int count = 0;
                // A null or deleted section row reports 0 pages instead of having its child rows
                // queried.
                if (this.secRow != null && this.secRow.RowState != DataRowState.Deleted)
                {
                    count = this.secRow.GetPageRows().Length;
                }
                return count;
			}
		}

		#endregion

		#region Constructors

		public Section(DocumentOriginal _document, ZDDocument.SectionRow _secRow)
		{
			this.document = new Document(_document);
			this.secRow = _secRow;
            this.sectionID = this.secRow.SectionId;
        }

        #endregion

        #region Overrides

        public override string ToString()
		{
			if (this.secRow == null)
			{
				return base.ToString();
			}

			return this.Name;
		}

		public override bool Equals(object obj)
		{
			// The argument is cast to Section, so a non-Section object throws
			// InvalidCastException; a null argument compares as not equal because this is never
			// null.
			return this == (Section)obj;
		}

		public override int GetHashCode()
		{
			// The document's hash and the section id are added together; operator == relies on
			// this sum alone.
			return this.document.GetHashCode() + this.sectionID.GetHashCode();
		}

        #endregion

        #region Operator Overrides

        public static bool operator ==(Section section1, Section section2)
		{
			bool equal;
			if (((object)section1 != null) && ((object)section2 != null))
			{
				// When both sides are non-null, matching hash sums are the only test for equality.
				if (section1.GetHashCode() == section2.GetHashCode())
				{
					equal = true;
				}
				else
				{
					equal = false;
				}
			}
			else
			{
				// When either side is null this is a reference comparison, so two nulls are equal.
				equal = ((object)section1 == (object)section2);
			}
			return equal;
		}

		public static bool operator !=(Section section1, Section section2)
		{
			return !(section1 == section2);
		}

        #endregion

        #region Public methods

        public void MoveUp()
		{
			// Swaps this section with the one directly above it; sections at Order 0 stay where
			// they are.
			if (this.CanMoveUp)
				this.document.MoveSection(this, document.GetSection(this.Order - 1));
		}

		public void MoveDown()
		{
			if (this.CanMoveDown)
				document.MoveSection(this, document.GetSection(this.Order + 1));
		}


		/// <summary>
		/// Root sections are never cleared. For a PDF section, the image row on page 0 that holds
		/// the PDF is deleted first, and then each page row is deleted. The second loop sends
		/// whatever pages remain through DeletePage, which also removes the section once it has no
		/// pages.
		/// </summary>
		public void DeleteData()
        {
            if (this.CanDelete)
            {
                //delete pdfs data and rows
                if (this.Type == SectionType.PDF && this.PageCount > 0)
                {
                    this.GetPage(0).PageRow.ImageRow.Delete();

                    // The counter only counts passes: page 0 is deleted each time, and renumbering
                    // afterwards keeps GetPage(0) pointing at the next page.
                    for (int i = this.PageCount; i > 0; i--)
                    {
                        this.GetPage(0).PageRow.Delete();
                        this.ShufflePageOrders();
                    }
                }

                //delete scanned data and rows
                for (int i = this.PageCount; i > 0; i--)
                {
                    this.DeletePage(this.GetPage(0));
                }
            }
        }

        public Page GetPage(int pageIndex)
        {
            ZDDocument.PageRow[] rows = this.GetPageRowsInOrder();
            // The index is a position in the sorted row list, so an index outside 0..PageCount-1
            // throws IndexOutOfRangeException.
            return this.document.GetPageById(rows[pageIndex].PageId);
        }

        public void DeletePage(Page page)
        {
            // The page's own data goes first, then its row, then the rest are renumbered, and last
            // the section is deleted if it is empty. The listed exception types are logged and
            // swallowed, and any step already done stays done; other types are rethrown.
            try
            {
                //delete this pages associated data
                page.DeleteData();

                //delete the page from the database
                page.PageRow.Delete();

                //fix ordering of remaining pages
                ShufflePageOrders();

                //delete the section if it is now empty
                if (this.PageCount == 0)
                {
                    this.document.DeleteSection(this);
                }
            }
            catch (Exception ex)
            {
                //log the error and rethrow exception
                Logger.Log(LogLevels.Error, ex, "Section:DeletePage");
                if (ex is DataException ||
                    ex is IOException ||
                    ex is ArgumentException ||
                    ex is NotSupportedException ||
                    ex is UnauthorizedAccessException)
                    return;
                else
                    throw;
            }
        }

        public void MovePage(int oldIndex, int newIndex)
		{
            try
            {
                // movedPage is the page being moved and displacedPage is the page now at the target index;
                // their orders are exchanged below.
                Page movedPage = this.GetPage(oldIndex);
                // Both pages are looked up before any change, so both indices must be valid even
                // when no move follows.
                Page displacedPage = this.GetPage(newIndex);

                // Equal indices do nothing, and so does a move the page itself refuses.
                if ((oldIndex > newIndex && movedPage.CanMoveUp) || (oldIndex < newIndex && movedPage.CanMoveDown))
                {
                    if (this.Type == SectionType.PDF)
                    {
                        // The PDF rearrangement swaps oldIndex with its neighbour in the direction
                        // of newIndex, so it matches the order swap below when the indices differ
                        // by one.
                        string tempFile = ExtractPdfFromSection(this.SectionId);
                        MovePageInPDF(tempFile, oldIndex, newIndex < oldIndex);

                        FileStream newPdf = System.IO.File.OpenRead(tempFile);
                        byte[] imageData = new byte[newPdf.Length];
                        newPdf.Read(imageData, 0, (int)newPdf.Length);
                        // The rewritten PDF goes back on page 0, where ExtractPdfFromSection reads
                        // it.
                        this.GetPage(0).ImageData = imageData;
                        newPdf.Close();
                        System.IO.File.Delete(tempFile);
                    }

                    // Orders are exchanged rather than shifted: with pages A, B, C, moving index 0
                    // to 2 gives C, B, A. If the PDF step fails, these two lines are not reached.
                    movedPage.PageRow.Order = newIndex;
                    displacedPage.PageRow.Order = oldIndex;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(LogLevels.Error, ex, "Section:MovePage");
                if (ex is FormatException ||
                    ex is InvalidCastException ||
                    ex is ApplicationException ||
                    ex is UnauthorizedAccessException ||
                    ex is ArgumentException ||
                    ex is IOException ||
                    ex is NotSupportedException )
                    return;
                else
                    throw;
            }
        }

		/// <summary>
		/// Renumbers pages from 0 in their current sorted order; orders 0, 2, 5 become 0, 1, 2.
		/// </summary>
		public void ShufflePageOrders()
		{
			ZDDocument.PageRow[] page = this.GetPageRowsInOrder();

			for (int i = 0; i < page.Length; i++)
			{
				page[i].Order = i;
			}
		}

		public Page AddPage(string imageFile, ImageType imageType)
		{
			// Reads the file's bytes and hands them to the private overload for this section's
			// row.
			return this.AddPage(this.secRow, Document.GetByteArrayFromFile(imageFile), imageType);
		}

		public Page AddPage(string imageFile, ImageType imageType, float horizontalResolution, float verticalResolution)
		{
			return this.AddPage(this.secRow, Document.GetByteArrayFromFile(imageFile), imageType, horizontalResolution, verticalResolution);
		}

		#endregion

		#region Private methods

		private ZDDocument.PageRow[] GetPageRowsInOrder()
		{
			// Sort and filter are built as DataTable.Select expressions, with the section id
			// written into the filter as a literal.
			string sort = string.Format("{0} ASC", this.ParentDocument.ZDDocument.Page.OrderColumn.ToString());
			string criteria = string.Format("{0} = {1}", this.ParentDocument.ZDDocument.Page.SectionIdColumn, this.secRow.SectionId);
			ZDDocument.PageRow[] pageRows = (ZDDocument.PageRow[])this.ParentDocument.ZDDocument.Page.Select(criteria, sort);
			return pageRows;
		}

		/// <summary>
		/// Builds a second document by copying page ranges from handle1 into handle2 in their new
		/// order, then overwrites fileName with it. Moving up copies 0..p-2, p, p-1, then p+1..end;
		/// with 5 pages and p = 3 that gives 0, 1, 3, 2, 4. Moving down copies 0..p-1, p+1, p, then
		/// p+2..end; with 5 pages and p = 1 that gives 0, 2, 1, 3, 4.
		/// </summary>
		private void MovePageInPDF(string fileName, int pageNumber, bool up)
		{
			int handle1 = 0;
			int handle2 = 0;
			int count = 0;

			PDFXCp.XCPro35_Defs.iPXCp_Init(out handle1, PDFXCp.XCPro35_Defs.g_RegKey, PDFXCp.XCPro35_Defs.g_DevCode);
			PDFXCp.XCPro35_Defs.iPXCp_Init(out handle2, PDFXCp.XCPro35_Defs.g_RegKey, PDFXCp.XCPro35_Defs.g_DevCode);

			PDFXCp.XCPro35_Defs.iPXCp_ReadDocumentW(handle1, fileName, 0);
			PDFXCp.XCPro35_Defs.iPXCp_GetPagesCount(handle1, out count);

			PDFXCp.XCPro35_Defs.PXCp_CopyPageRange[] pages = new PDFXCp.XCPro35_Defs.PXCp_CopyPageRange[1];
			if (up)
			{
				// Skipped when p is 0 or 1, because then there are no pages before the swapped
				// pair.
				if (pageNumber - 2 >= 0)
				{
					pages[0].StartPage = 0;
					pages[0].EndPage = pageNumber - 2;
					pages[0].InsertBefore = -1;
					pages[0].Reserved = 0;
					PDFXCp.XCPro35_Defs.iPXCp_InsertPagesTo(handle1, handle2, pages, 1, 0);
				}

				pages[0].StartPage = pageNumber;
				pages[0].EndPage = pageNumber;
				pages[0].InsertBefore = -1;
				pages[0].Reserved = 0;
				PDFXCp.XCPro35_Defs.iPXCp_InsertPagesTo(handle1, handle2, pages, 1, 0);

				pages[0].StartPage = pageNumber - 1;
				pages[0].EndPage = pageNumber - 1;
				pages[0].InsertBefore = -1;
				pages[0].Reserved = 0;
				PDFXCp.XCPro35_Defs.iPXCp_InsertPagesTo(handle1, handle2, pages, 1, 0);

				// Skipped when the moved page was the last one.
				if (pageNumber != count - 1)
				{
					pages[0].StartPage = pageNumber + 1;
					pages[0].EndPage = count - 1;
					pages[0].InsertBefore = -1;
					pages[0].Reserved = 0;
					PDFXCp.XCPro35_Defs.iPXCp_InsertPagesTo(handle1, handle2, pages, 1, 0);
				}

			}
			else
			{
				if (pageNumber - 1 >= 0)
				{
					pages[0].StartPage = 0;
					pages[0].EndPage = pageNumber - 1;
					pages[0].InsertBefore = -1;
					pages[0].Reserved = 0;
					PDFXCp.XCPro35_Defs.iPXCp_InsertPagesTo(handle1, handle2, pages, 1, 0);
				}

				pages[0].StartPage = pageNumber + 1;
				pages[0].EndPage = pageNumber + 1;
				pages[0].InsertBefore = -1;
				pages[0].Reserved = 0;
				PDFXCp.XCPro35_Defs.iPXCp_InsertPagesTo(handle1, handle2, pages, 1, 0);

				pages[0].StartPage = pageNumber;
				pages[0].EndPage = pageNumber;
				pages[0].InsertBefore = -1;
				pages[0].Reserved = 0;
				PDFXCp.XCPro35_Defs.iPXCp_InsertPagesTo(handle1, handle2, pages, 1, 0);

				// Skipped when the page below the moved one was the last one.
				if (pageNumber != count - 2)
				{
					pages[0].StartPage = pageNumber + 2;
					pages[0].EndPage = count - 1;
					pages[0].InsertBefore = -1;
					pages[0].Reserved = 0;
					PDFXCp.XCPro35_Defs.iPXCp_InsertPagesTo(handle1, handle2, pages, 1, 0);
				}

			}

			// The source handle is released before the rebuilt document is written over the same
			// file.
			PDFXCp.XCPro35_Defs.iPXCp_Delete(handle1);
            PDFXCp.XCPro35_Defs.iPXCp_WriteDocumentW(handle2, fileName, PDFXCp.XCPro35_Defs.PXCp_CreationDisposition.PXCp_CreationDisposition_Overwrite, 0);
			PDFXCp.XCPro35_Defs.iPXCp_Delete(handle2);
		}

		/// <summary>
		/// Writes page 0's image bytes to a new temp file and returns its path. Any failure is
		/// logged and rethrown as an ApplicationException with a translated message prefix, which
		/// MovePage catches and swallows.
		/// </summary>
		private string ExtractPdfFromSection(long sectionId)
		{
			string tempFile;
			int sectionIndex = this.GetSectionIndex(sectionId);

			try
			{
				// The section is looked up through the document by index instead of using this
				// instance.
				Section oldSection = this.document.GetSection(sectionIndex);
				Page page = oldSection.GetPage(0);
				tempFile = Path.GetTempFileName();
				FileStream tempFileStream = System.IO.File.OpenWrite(tempFile);
				tempFileStream.Write(page.PageRow.ImageRow.ImageData, 0, page.PageRow.ImageRow.ImageData.Length);
				tempFileStream.Close();
			}
			catch (Exception e)
			{
				Logger.Log(LogLevels.Error, e, "Tracker:ExtractPdfFromSection()");
				throw new ApplicationException(Translator.GetTranslatedString("errormsg.extractingpdfdata") + e.Message, e);
			}
			return tempFile;
		}

		/// <summary>
		/// Linear scan over the document's sections; an id that is not found gives index 0.
		/// </summary>
		private int GetSectionIndex(long sectionId)
		{
			for (int i = 0; i < this.document.SectionCount; i++)
			{
				if (this.document.GetSection(i).SectionId == sectionId)
				{
					return i;
				}
			}

			//invalid sectionId passed in or something, so just assume index 0
			return 0;
		}

		/// <summary>
		/// Shifts every page whose order is at least pageIndex; with orders 0, 1, 2, a call with
		/// (1, 1) gives 0, 2, 3.
		/// </summary>
		private void IncrementPageOrder(int pageIndex, int increment)
		{
			ZDDocument.PageRow[] pageRows = this.GetPageRowsInOrder();
			foreach (ZDDocument.PageRow pageRow in pageRows)
			{
				if (pageRow.Order >= pageIndex)
				{
					pageRow.Order = pageRow.Order + increment;
				}
			}
		}

		/// <summary>
		/// For TIFF input, white is made transparent, the bitmap is saved to a fixed file name in
		/// the printer output folder, read back as bytes, and the file is deleted. Other image
		/// types are stored unchanged. The new page goes at the end of the section.
		/// </summary>
		private Page AddPage(ZDDocument.SectionRow secRow, byte[] imageData, ImageType imageType)
		{
			//converting tiff from GDI with transparent background 
			byte[] data;
			if (ImageType.Tiff == imageType)
			{
				Image m = new Bitmap(new MemoryStream(imageData));
				Bitmap b = (Bitmap)m;
				b.MakeTransparent(Color.White);
				MemoryStream cio = new MemoryStream();

				string output = Path.Combine(ZDFileInfo.GetPrinterOutputFolder(), "ZdTemp.tiff");
				b.Save(output);
				using (FileStream fs = new FileStream(output, FileMode.Open))
				{
					BinaryReader br = new BinaryReader(fs);
					data = new byte[fs.Length];
					br.Read(data, 0, data.Length);
				}

				if (System.IO.File.Exists(output))
				{
					System.IO.File.Delete(output);
				}
			}
			else
			{
				data = imageData;
			}

			ZDImage newImage = new ZDImage(this.document, data, imageType);
			ZDDocument.PageRow newPageRow = this.document.ZDDocument.Page.NewPageRow();

			newPageRow.SectionRow = secRow;
			// The new order equals the current page count, so with 3 existing pages the new one
			// gets Order 3.
			newPageRow.Order = secRow.GetPageRows().Length;
			newPageRow.ImageRow = newImage.ImageRow;

			// The row joins the table only after its section, order and image are set.
			this.document.ZDDocument.Page.AddPageRow(newPageRow);
			return new Page(this.document, newPageRow);
		}

		/// <summary>
		/// Works the same way as the overload above and also stores the horizontal and vertical
		/// resolution on the new page row.
		/// </summary>
		private Page AddPage(ZDDocument.SectionRow secRow, byte[] imageData, ImageType imageType, float horizontalResolution, float verticalResolution)
		{
			//converting tiff from GDI with transparent background 
			byte[] data;
			if (ImageType.Tiff == imageType)
			{
				Image m = new Bitmap(new MemoryStream(imageData));
				Bitmap b = (Bitmap)m;
				b.MakeTransparent(Color.White);
				MemoryStream cio = new MemoryStream();

				string output = Path.Combine(ZDFileInfo.GetPrinterOutputFolder(), "ZdTemp.tiff");
				b.Save(output);
				using (FileStream fs = new FileStream(output, FileMode.Open))
				{
					BinaryReader br = new BinaryReader(fs);
					data = new byte[fs.Length];
					br.Read(data, 0, data.Length);
				}

				if (System.IO.File.Exists(output))
				{
					System.IO.File.Delete(output);
				}
			}
			else
			{
				data = imageData;
			}

			ZDImage newImage = new ZDImage(this.document, data, imageType);
			ZDDocument.PageRow newPageRow = this.document.ZDDocument.Page.NewPageRow();

			newPageRow.SectionRow = secRow;
			newPageRow.Order = secRow.GetPageRows().Length;
			newPageRow.ImageRow = newImage.ImageRow;
			newPageRow.HorizontalResolution = horizontalResolution;
			newPageRow.VerticalResolution = verticalResolution;

			this.document.ZDDocument.Page.AddPageRow(newPageRow);
			return new Page(this.document, newPageRow);
		}

		#endregion
	}
}
