using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using Dalmevel.Utilities;
using Dalmevel.DataModel;
using Dalmevel.DataModel.Enums;


namespace Dalmevel.Core
{
    [ComVisible(false)]
	public class PageGraphic : IDisposable
	{
		#region Class member variables

		private ZDDocument.PageGraphicRow graphicRow;
		private Image image;
		
		#endregion

		#region Constructors

		public PageGraphic(ZDDocument.PageGraphicRow _graphicRow)
		{
			graphicRow = _graphicRow;
		}
		#endregion

		#region IDisposable members
		public void Dispose()
		{
			if(image != null)
			{
                image.Dispose();
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the typed page graphic data row.
		/// </summary>
		public ZDDocument.PageGraphicRow PageGraphicRow
		{
			get { return graphicRow; }
		}

		/// <summary>
		/// Gets the unique Name of this page graphic.
		/// </summary>
		public string Name
		{
			get { return graphicRow.Name; }
		}

		/// <summary>
		/// Gets the ImageType of this page graphic.
		/// </summary>
		public ImageType ImageType
		{
			get
			{
				try
				{
					// A null document is passed because only the image row is needed to read the
					// type.
					ZDImage zdImage = new ZDImage((DocumentOriginal)null, graphicRow.ImageRow);
					return zdImage.ImageType;
				}
				catch(Exception ex)
				{
					Logger.Log(LogLevels.errors, ex);
					// Rethrowing with "throw ex" resets the stack trace to this line.
					throw ex;
				}
			}
		}

		/// <summary>
		/// Gets the <see cref="System.Drawing.Image" /> object for the image data of this page graphic.
		/// Note that page graphic images have not been padded with alpha channel for transparency in this mode.
		/// </summary>
		public Image GetImage()
		{
            try
			{
				// The decoded image is cached and owned by this object; callers must not dispose
				// it.
				if (image == null)
				{
					ZDImage zdImage = new ZDImage((DocumentOriginal)null, graphicRow.ImageRow);
                    // Compressed or plain EMF becomes a Metafile; any other type is decoded as a
                    // bitmap.
                    if (zdImage.ImageType == ImageType.CompressedEmf || zdImage.ImageType == ImageType.Emf)
					{
						// The memory stream stays open because GDI+ images need their source
						// stream for their lifetime.
						image = new Metafile(new MemoryStream(zdImage.DecompressedImageData));
					}
					else
					{
						image = new Bitmap(new MemoryStream(zdImage.DecompressedImageData));
					}
				}
			}
            catch (Exception ex)
			{
                throw ex;
			}
			return image;
		}

		

		public GraphicType Type
		{
			get
			{
				return (GraphicType)Enum.Parse(typeof(GraphicType), graphicRow.Type, true);
			}
		}

		public PointF Location
		{
			get
			{
				return new PointF(graphicRow.X, graphicRow.Y);
			}
			set
			{
				graphicRow.X = value.X;
				graphicRow.Y = value.Y;
				// AcceptChanges marks the row unchanged, so these edits will not show up as
				// pending changes in the data set.
				graphicRow.AcceptChanges();
			}
		}

		public string Text
		{
			get
			{
// We don't have text that is specific to page graphics, this method exists for backwards	compatibility
				return "";
			}
		}

		public string Font
		{
			get
			{
// We don't have text that is specific to page graphics, this method exists for backwards	compatibility
				return "Arial";
			}
		}

		public int FontSize
		{
			get
			{
// We don't have text that is specific to page graphics, this method exists for backwards	compatibility
				return 10;
			}
		}

		public SizeF Size
		{
			get
			{
				return new SizeF(graphicRow.Width, graphicRow.Height);
			}
			set
			{
				graphicRow.Width = value.Width;
				graphicRow.Height = value.Height;
				graphicRow.AcceptChanges();
			}
		}

		public byte[] ImageData
		{
			get
			{
				return graphicRow.ImageRow.ImageData;
			}
		}

		public int RenderOrder
		{
			get
			{
				// A null render order is read as 0.
				if(graphicRow.IsRenderOrderNull())
				{
					return 0;
				}

				return graphicRow.RenderOrder;
			}
			set
			{
				graphicRow.RenderOrder = value;
				graphicRow.AcceptChanges();
			}
		}
		#endregion
	}
}
