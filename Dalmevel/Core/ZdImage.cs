/*
 * Wraps one row of a document's Image table. The constructors that take image bytes add a new row
 * to either a Document or a DocumentOriginal. Before storing it, EMF data is Deflate-compressed
 * and recorded under the CompressedEmf type. The constructors that take an existing row only wrap
 * it. Reading DecompressedImageData reverses the compression for CompressedEmf rows. The type is
 * stored as a name string and parsed back into ImageType.
 */
using System;
using System.Runtime.InteropServices;

using Xceed.Compression;

namespace Dalmevel.Core
{
    /// <summary>
    /// Hidden from COM clients.
    /// </summary>
    [ComVisible(false)]
    public class ZDImage : IDisposable
    {
        private ZDDocument.ImageRow _imageRow;
    
        public ZDImage(Document document, byte[] imageData, ImageType imageType)
        {
            // EMF input is stored compressed and tagged CompressedEmf, which is how
            // DecompressedImageData knows to inflate it later.
            if (imageType == ImageType.Emf)
            {
                // The library's license key is assigned before each compression or decompression
                // call.
                Xceed.Compression.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
                byte[] compressedByteArray = Xceed.Compression.QuickCompression.Compress(imageData, CompressionMethod.Deflated, CompressionLevel.Normal);
                _imageRow = document.ZDDocument.Image.AddImageRow(compressedByteArray, ImageType.CompressedEmf.ToString());
            }
            else
            {
                _imageRow = document.ZDDocument.Image.AddImageRow(imageData, imageType.ToString());
            }
        }

        public ZDImage(Document document, ZDDocument.ImageRow imageRow)
        {
            _imageRow = imageRow;
        }

        public ZDImage(DocumentOriginal document, byte[] imageData, ImageType imageType)
        {
            if (imageType == ImageType.Emf)
            {
                Xceed.Compression.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
                byte[] compressedByteArray = Xceed.Compression.QuickCompression.Compress(imageData, CompressionMethod.Deflated, CompressionLevel.Normal);
                _imageRow = document.ZDDocument.Image.AddImageRow(compressedByteArray, ImageType.CompressedEmf.ToString());
            }
            else
            {
                _imageRow = document.ZDDocument.Image.AddImageRow(imageData, imageType.ToString());
            }
        }

        public ZDImage(DocumentOriginal document, ZDDocument.ImageRow imageRow)
        {
            _imageRow = imageRow;
        }

        public ZDDocument.ImageRow ImageRow
        {
            get { return _imageRow; }
        }

        public byte[] ImageData
        {
            get { return _imageRow.ImageData; }
        }

        public byte[] DecompressedImageData
        {
            get
            {
                // Any other type, or null data, is returned exactly as stored.
                if (ImageType == ImageType.CompressedEmf && ImageData != null)
                {
                    Xceed.Compression.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
                    return Xceed.Compression.QuickCompression.Decompress(ImageData, CompressionMethod.Deflated);
                }
                
                return ImageData;
            }
            // Compresses every value, whatever the row's type, and leaves the row's Type string
            // unchanged; the getter decompresses only when that Type is CompressedEmf.
            set
            {
                Xceed.Compression.Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
                byte[] compressedByteArray = Xceed.Compression.QuickCompression.Compress(value, CompressionMethod.Deflated, CompressionLevel.Normal);
                _imageRow.ImageData = compressedByteArray;

            }
        }

        public ImageType ImageType
        {
            // The parse ignores case; a name that matches no ImageType member throws
            // ArgumentException.
            get { return ((ImageType)Enum.Parse(typeof(ImageType), _imageRow.Type, true)); }
        }

        public long ImageId
        {
            get { return _imageRow.ImageId; }
        }

        /// <summary>
        /// Holds no resources of its own, so disposing does nothing and the row stays in its table.
        /// </summary>
        public void Dispose()
        {
        }

    }

}
