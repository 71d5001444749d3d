/*
 * Wraps a packed device-independent bitmap held in unmanaged memory (header, then colour table or
 * masks, then pixel bits) as a GDI+ Bitmap, and converts images between bitmap, EMF, TIFF and
 * raw-byte forms. The data constructor hands the pointer to Initialize, which uses GetBitmapInfo
 * to size the colour table and prepends a 14-byte file header. It writes the whole image to a
 * temporary .bmp and reloads it into m_Bitmap. The header is kept in m_Bmih so BmpToEmf can later
 * derive the page size and DPI. The static helpers work on images passed in, and several write to
 * fixed names such as ZdTemp.bmp and ZdTemp.emf, so concurrent calls overwrite each other's files.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Dalmevel.DataModel.Enums;
using Dalmevel.MetaSupport;
using Dalmevel.Utilities;

namespace Dalmevel.Core
{
    [ComVisible(false)]
    public class ImageTool : IDisposable
    {
        /// <summary>
        /// Pack=1 keeps this at the 14-byte on-disk size (2+4+2+2+4); with default packing the uint
        /// after biType would be padded.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack=1, CharSet=CharSet.Ansi), ComVisible(false)]
        private struct BITMAPFILEHEADER
        {
            public ushort biType;
            public uint biSize;
            public ushort biReserved1;
            public ushort biReserved2;
            public uint biOffBits;
        }
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi), ComVisible(false)]
        public struct BITMAPINFOHEADER{
            public uint biSize; 
            public int biWidth; 
            public int biHeight; 
            public ushort biPlanes; 
            public ushort biBitCount;
            public uint biCompression; 
            public uint biSizeImage; 
            public int biXPelsPerMeter; 
            public int biYPelsPerMeter; 
            public uint biClrUsed; 
            public uint biClrImportant; 
        } 
        /// <summary>
        /// Colour table entries are stored blue first, matching the DIB layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi), ComVisible(false)]
        public struct RGBQUAD{
            public byte blue;
            public byte green;
            public byte red;
            public byte reserved;
        } 
        /// <summary>
        /// Holds only the first colour table entry; the rest of the table is reached by pointer
        /// offsets, not through this struct.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi), ComVisible(false)]
        public struct BITMAPINFO { 
            public BITMAPINFOHEADER bmiHeader; 
            public RGBQUAD rgbQuad; 
        } 
         
        [ DllImport("L2LIB32.dll", CharSet=CharSet.Ansi ) ] 
        internal static extern uint AddPageToTiff(uint hBitmap, uint hPalette, int nRotateAngle ,string lpszFile );
        
        [ DllImport("L2LIB32.dll", CharSet=CharSet.Ansi ) ] 
        internal static extern uint AddPageToTiffEx(uint hBitmap, uint hPalette, int nRotateAngle ,string lpszFile , string lpszIGFunc);  


        [ DllImport("L2LIB32.dll", CharSet=CharSet.Unicode ) ] 
        internal static extern void LoadAccusoftDLL();
        
        [ DllImport("L2LIB32.dll", CharSet=CharSet.Unicode ) ] 
        internal static extern uint ConvertGrphcsFile(char[] pszFileFrom,string [] ppfFileTo,uint FormatTo,char [] pszExtn );


        [ DllImport("gdi32.dll", CharSet=CharSet.Ansi) ] 
        internal static extern bool DeleteObject(IntPtr hObject); 


        private Bitmap m_Bitmap  = null;
        private const int BI_BITFIELDS = 3;
        private const short BITMAPFILEHEADER_SIZE = 14;
        /// <summary>
        /// Only remembers the caller's pointer; this class never allocates or frees that buffer.
        /// </summary>
        private IntPtr m_BitmapData = IntPtr.Zero;
        /// <summary>
        /// Set only by the data constructor's Initialize; BmpToEmf reads its resolution and size,
        /// so an instance built with the empty constructor has an all-zero header here.
        /// </summary>
        private BITMAPINFOHEADER m_Bmih;


        #region Constructor&Destructor
        public ImageTool()
        {
        }
        /// <summary>
        /// pData must point at a BITMAPINFOHEADER followed by its colour table and pixels, with
        /// nDataSize covering all of it; failures surface as ApplicationException, or as
        /// OutOfMemoryException.
        /// </summary>
        public ImageTool(int userdata, IntPtr pData, int nDataSize)
        {
            this.Initialize(userdata,pData, nDataSize);
        }
        ~ImageTool()
        {
        }
        #endregion
        #region Properties
        public Bitmap Bitmap
        {
            get { return m_Bitmap; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Clears the stored pointer without releasing it, because the buffer belongs to the
        /// caller, and disposes the wrapped Bitmap if one was built.
        /// </summary>
        public void Dispose()
        {
            this.m_BitmapData = IntPtr.Zero;
            if (this.m_Bitmap != null)
            {
                this.m_Bitmap.Dispose();
            }
            GC.SuppressFinalize(this);
        }
        [DllImport("gdi32.dll", CharSet=CharSet.Ansi)]
        static private extern IntPtr CreateDIBitmap(IntPtr hdc, [In] IntPtr lpbmih, uint fdwInit, IntPtr lpbInit, [In] IntPtr lpbmi, uint fuUsage); 


        /// <summary>
        /// Returns the colour table size in bytes, which is the gap between the 40-byte header and
        /// the pixel bits. For example, 8 bpp with biClrUsed 0 gives 256 entries, so 1024 bytes. 1
        /// bpp is fixed at 2 entries (8 bytes). 24 bpp with no biClrUsed gives 0.
        /// </summary>
        private void GetBitmapInfo(IntPtr pData, out uint PalSize, out BITMAPINFOHEADER bmih)
        {
            bmih = new BITMAPINFOHEADER();
            bmih = (BITMAPINFOHEADER)Marshal.PtrToStructure(pData, typeof(BITMAPINFOHEADER));

            PalSize = 0;
            switch (bmih.biBitCount)
            {
                case 1:
                    PalSize = 2;
                    break;
                case 4:
                    if (bmih.biClrUsed != 0)
                    {
                        PalSize = bmih.biClrUsed;
                    }
                    else
                    {
                        PalSize = 16;
                    }
                    break;
                case 8:
                    if (bmih.biClrUsed != 0)
                    {
                        PalSize = bmih.biClrUsed;
                    }
                    else
                    {
                        PalSize = 256;
                    }
                    break;
                default:
                    break;
            }


            // For 16 and 32 bpp, BI_BITFIELDS means three DWORD colour masks follow the header (12
            // bytes). Otherwise an explicit biClrUsed count is honoured.
            if (bmih.biBitCount >= 16)
            {
                if (bmih.biCompression == BI_BITFIELDS)
                {
                    PalSize = 3;
                }
                else if (bmih.biClrUsed != 0)
                {
                    PalSize = bmih.biClrUsed;
                }
            }

            // Entries and masks are both 4 bytes wide, so a count becomes a byte size here.
            PalSize = PalSize * 4;
        }
        private void Initialize(int userdata, IntPtr pData, int nDataSize)
        {
            uint PalSize = 0;

            Logger.Log(LogLevels.Debug,"ImageTool.Initialize() userdata: " + userdata.ToString());
            Logger.Log(LogLevels.Debug,"ImageTool.Initialize() DataSize: " + nDataSize.ToString());

            try
            {
                m_BitmapData = pData;

                BITMAPINFOHEADER bmih ;
                this.GetBitmapInfo(m_BitmapData, out PalSize, out bmih );
                m_Bmih = bmih;


                SizeF resolution = new SizeF(0,0);

                // Converts pixels per metre to dots per inch, e.g. 11811 × 0.0254 ≈ 300; a header
                // with 0 leaves the Bitmap's default resolution in place (see the check below).
                resolution.Width  = ((float)m_Bmih.biXPelsPerMeter * 0.0254f);
                resolution.Height = ((float)m_Bmih.biYPelsPerMeter * 0.0254f);
    
                Logger.Log(LogLevels.Debug,"Page resolution is: " + resolution.ToString());

                BITMAPFILEHEADER bmfh;
                
                bmfh = new BITMAPFILEHEADER();
                bmfh.biReserved1 = 0;
                bmfh.biReserved2 = 0;
                // File size is the caller's packed DIB plus the 14-byte file header.
                bmfh.biSize = (uint)(nDataSize + BITMAPFILEHEADER_SIZE);
                // Pixel offset = file header + header struct (40 bytes) + colour table, e.g. 14 +
                // 40 + 1024 = 1078 for an 8 bpp image.
                bmfh.biOffBits = (uint)(BITMAPFILEHEADER_SIZE + PalSize + Marshal.SizeOf(bmih));
                // Written little-endian, this gives the two signature bytes "BM" that mark a BMP
                // file.
                bmfh.biType = 0x4D42;




            // The same temp name is reused on every call, so each call overwrites the previous
            // image.
            FileStream fs = new FileStream(Path.GetTempPath() + "\\ZdTemp.bmp", System.IO.FileMode.Create );
            BinaryWriter bw = new BinaryWriter(fs);
            // Fields are written one by one so the 14 header bytes come out in on-disk order, with
            // no padding.
            bw.Write(bmfh.biType);
            bw.Write(bmfh.biSize);
            bw.Write(bmfh.biReserved1);
            bw.Write(bmfh.biReserved2);
            bw.Write(bmfh.biOffBits);


            // Copies in 16 KB chunks, then the remainder. For nDataSize 40000, k = 2 chunks (32768
            // bytes) are copied, then a final 7232 bytes.
            int BufferSize = 1024 * 16;
            int k = nDataSize / BufferSize;
            // The source address is advanced as a 32-bit integer.
            int p = (Int32)pData;
            for (int i = 0; i < k; i++)
            {
                byte[] b = new byte[BufferSize];
                System.Runtime.InteropServices.Marshal.Copy((IntPtr)p,b,0,BufferSize);
                p += BufferSize;
                bw.Write(b);
            }
               byte[] b2 = new byte[nDataSize - BufferSize * k];
               System.Runtime.InteropServices.Marshal.Copy((IntPtr)p, b2, 0, nDataSize - BufferSize * k);
                bw.Write(b2);

            string tempBmpPath = fs.Name;
            fs.Close();
            // Loading from an in-memory copy of the bytes means the Bitmap does not keep the temp
            // file open, so it can be replaced on the next call.
            m_Bitmap = new Bitmap(new MemoryStream(File.ReadAllBytes(tempBmpPath)));



            if ((resolution.Width > 0) && (resolution.Height > 0))
            {
                m_Bitmap.SetResolution( resolution.Width , resolution.Height);
            }
             }
             catch (OutOfMemoryException oOmException)
             {
                Logger.Log(LogLevels.Error, oOmException.Message);
                // Rethrown as the same exception type so callers can still tell a memory failure
                // apart; every other failure becomes an ApplicationException.
                throw new OutOfMemoryException(oOmException.Message);
             }
             catch (Exception e)
             {
                Logger.Log(LogLevels.Debug,"ImageTool.Initialize() exception thrown: " + e.Message);
                throw new ApplicationException(e.Message);
             }

        }
        
        /// <summary>
        /// Builds m_Bitmap through GDI instead of a temp file. It passes the same packed DIB as
        /// both header and BITMAPINFO to CreateDIBitmap against a metafile reference DC.
        /// </summary>
        private void Initialize(IntPtr pData, int nDataSize, float resolution )
        {
            int lastError = 0;

            try
            {
                uint PalSize = 0;

                BITMAPINFOHEADER bmih;

                EmfMetaSupport ms = new EmfMetaSupport();

                IntPtr emfDc = ms.GetPrintHdc("Dalmevel PDF");

                GetBitmapInfo(pData, out PalSize, out bmih );

                BITMAPINFO bimap_info = (BITMAPINFO)Marshal.PtrToStructure(pData , typeof(BITMAPINFO));

                // Pixel bits start after the header and colour table, found with the same offset
                // rule as the file-header path.
                IntPtr imageData = new IntPtr(pData.ToInt32() + PalSize + Marshal.SizeOf(bmih) );

                // CBM_INIT = 4, DIB_RGB_COLORS = 0
                IntPtr hBitmap = CreateDIBitmap(emfDc ,
                                                pData ,
                                                4 ,
                                                imageData ,
                                                 pData ,
                                                 0 );

                // Captured right after the GDI call so the Win32 error code can go into the
                // wrapped exception message.
                lastError = Marshal.GetLastWin32Error();

                // FromHbitmap builds a GDI+ copy, so the GDI handle and the reference DC can be
                // released right after.
                m_Bitmap = System.Drawing.Image.FromHbitmap(hBitmap);
                DeleteObject(hBitmap);
                ms.DeletePrintHdc(ref emfDc);

                if (resolution > 0)
                {
                    m_Bitmap.SetResolution(resolution , resolution);
                }

            }
            catch (Exception e)
            {
                throw new ApplicationException(String.Format(e.Message + " Error: {0}", lastError));
            }
        }
        /// <summary>
        /// Needs m_Bmih from the data constructor. Writes the held bitmap into a new EMF at the
        /// scanned-file path and returns that path through emfFile.
        /// </summary>
        public bool BmpToEmf(out string emfFile)
        {
            try
            {
                string outputFile = ZDFileInfo.GetScannedFileName();

                EmfMetaSupport ms = new EmfMetaSupport();
                IntPtr emfDc = ms.GetPrintHdc("Dalmevel PDF");

                // DPI is truncated to an integer, e.g. 11811 pels/m gives 299.98, stored as 299.
                int dpi = (int)(((float)m_Bmih.biXPelsPerMeter) *0.01f*2.54f);
                // The frame is the page size in inches, so 2480 px at 299 dpi gives about 8.29.
                RectangleF rectF = new RectangleF(0, 0, (float)m_Bmih.biWidth / dpi, (float)m_Bmih.biHeight / dpi);
                Metafile metaFile = new Metafile(outputFile, emfDc, rectF, MetafileFrameUnit.Inch, EmfType.EmfOnly);
                Graphics g = Graphics.FromImage(metaFile);

                Rectangle destRect = new Rectangle(0, 0, m_Bmih.biWidth, m_Bmih.biHeight);

                g.PageUnit = GraphicsUnit.Inch;
                // Drawing into rectF in inch units stretches the bitmap to the full metafile
                // frame.
                g.DrawImage(this.Bitmap, rectF);
                g.Dispose();
                metaFile.Dispose();
                ms.DeletePrintHdc(ref emfDc);
                emfFile = outputFile;
                return true;

            }
            catch (Exception e)
            {
                emfFile = string.Empty;
                Logger.Log(LogLevels.Error, e, "ImageTool.BmpToEmf(): ");
                ZDMessageBox.ShowError((Control)null, e.Message);

                // Only these exception types become a false result, after the message box has
                // already been shown; anything else is rethrown.
                if (e is ArgumentException || e is ExternalException || e is System.Runtime.InteropServices.COMException || e is NullReferenceException || e is OverflowException || e is InvalidCastException)
                {
                    return false;
                }
                throw;
            }
        }

        /// <summary>
        /// Hands a GDI handle for bmp to the native TIFF routine, with no palette and no rotation,
        /// then deletes the handle. It returns true whenever no exception is raised.
        /// </summary>
        public static bool BmpToTiff( Bitmap bmp , string targetFile)
        {
            try
            {
                LoadAccusoftDLL();
                IntPtr  hbmp = bmp.GetHbitmap();
                // The handle is narrowed to 32 bits to fit the native uint parameter.
                uint source = (uint)((int)(hbmp));

                AddPageToTiffEx( source , 0, 0, targetFile , "IG_IP_color_reduce_bayer");

                DeleteObject(hbmp);
                return true;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error, e, "ImageTool.BmpToTiff(): ");

                if (e is COMException || e is DllNotFoundException || e is ExternalException || e is ArgumentException || e is InvalidCastException)
                {
                    return false;
                }

                throw;
            }
        }
        /// <summary>
        /// Despite the name, this produces greyscale, not two-level black and white. Each pixel is
        /// replaced with its luma (0.299 R + 0.587 G + 0.114 B) with alpha set opaque; pure red
        /// (255,0,0) gives 76.245, which is stored as 76.
        /// </summary>
        public static Boolean ConvertToBAndW( ref Bitmap bmp )
        {
            for(int i = 0; i < bmp.Width; i++)
            {
                for(int j = 0; j < bmp.Height; j++)
                {
                    Color pixelColor = bmp.GetPixel(i, j);
                    double dbR = Convert.ToDouble(pixelColor.R);
                    dbR *= 0.299;
                    double dbG = Convert.ToDouble(pixelColor.G);
                    dbG *= 0.587;
                    double dbB = Convert.ToDouble(pixelColor.B);                    
                    dbB *= 0.114;

                    // Round greyscale value to remove possility of any rounding off errors
                    double greyscale = dbR;
                    greyscale += dbG;
                    greyscale += dbB;
                    greyscale = System.Math.Round(greyscale);
                    bmp.SetPixel(i, j, System.Drawing.Color.FromArgb((byte)greyscale, (byte)greyscale, (byte)greyscale) );
                }
            }
            // Always returns true; failures arrive as exceptions from GetPixel or SetPixel.
            return true;
        }
        /// <summary>
        /// Records image into an EMF file at filename, sized in pixels to the image, on a white
        /// background. It returns a new Metafile opened from the finished file, which the caller
        /// owns and must dispose.
        /// </summary>
        public static Metafile ImageToEmf(Image image , string filename)
        {
            EmfMetaSupport ms = new EmfMetaSupport();
            IntPtr emfDc = ms.GetPrintHdc("Dalmevel PDF");

            RectangleF rectF = new RectangleF(0, 0, (float)image.Size.Width , (float)image.Size.Height );
            Metafile metaFile = new Metafile(filename, emfDc, rectF, MetafileFrameUnit.Pixel);
            Graphics g = Graphics.FromImage(metaFile);

            g.PageUnit = GraphicsUnit.Pixel;
            g.Clear(System.Drawing.Color.White);
            g.DrawImage(image, rectF);

            g.Dispose();
            metaFile.Dispose();
            ms.DeletePrintHdc(ref emfDc);


            // The recording metafile is closed first so the file on disk is complete before it is
            // reopened.
            return new Metafile(filename);
        }

        /// <summary>
        /// Supports only 90 and 270 degrees. Any other angle throws inside the try, is caught, and
        /// gives null. The result is always written to ZdTemp.emf in the printer output folder, and
        /// that path is returned.
        /// </summary>
        public static string RotateMetafile( Metafile inputEmf , int angle)
        {
            try
            {
                EmfMetaSupport ms = new EmfMetaSupport();
                IntPtr emfDc = ms.GetPrintHdc("Dalmevel PDF");



                string outputFile = ZDFileInfo.GetPrinterOutputFolder() + "\\ZdTemp.emf";

                float px = 0;
                float py = 0;
   
                RectangleF rectF = (RectangleF)new Rectangle(0,0,inputEmf.Width , inputEmf.Height);

                if (angle == 90)
                {
                    // A quarter turn swaps the output frame, so a 100×200 input yields a 200×100
                    // metafile.
                    rectF.Height = inputEmf.Width ;
                    rectF.Width = inputEmf.Height;
                    px = 0;
                    // TranslateTransform is prepended to the rotation, so it moves the source
                    // before rotating it. At 90° a point (x, y) lands at (H−1−y, x); with H = 200,
                    // (0, 0) maps to (199, 0), inside the 200-wide frame.
                    py = (-rectF.Width + 1);
                }
                else if (angle == 270)
                {
                    rectF.Height = inputEmf.Width ;
                    rectF.Width = inputEmf.Height ;
                    // At 270° a point (x, y) lands at (y, W−1−x). This shifts the source left by
                    // W−1 so the rotated result lands at non-negative coordinates.
                    px = (-rectF.Height + 1);
                    py = 0;

                }
                else
                {
                    throw new ApplicationException(String.Format("ImageTool.RotateMetafile():Invalid angle parameter {0}",angle) );
                }

                Metafile metaFile = new Metafile(outputFile, emfDc, rectF, MetafileFrameUnit.Pixel, EmfType.EmfOnly);
                Graphics g = Graphics.FromImage(metaFile);
                g.PageUnit = GraphicsUnit.Pixel;
                g.RotateTransform(angle);
                g.TranslateTransform(px, py);
                g.DrawImage(inputEmf, new Rectangle(0,0,inputEmf.Width , inputEmf.Height) );
                g.Dispose();
                metaFile.Dispose();
                ms.DeletePrintHdc(ref emfDc);


                return outputFile;
            }
            catch (Exception e)
            {
                Logger.Log(LogLevels.Error , e, "ImageTool.RotateMetafile()");

                // An invalid angle surfaces here as ApplicationException and becomes null, like
                // bad-argument and null-input failures.
                if (e is ArgumentException || e is NullReferenceException || e is ApplicationException)
                {
                    return null;
                }
                throw;
            }
        }




        /// <summary>
        /// Returns the bytes of bmp as written to disk by Image.Save. The encoder is picked from
        /// the image itself, not from the .bmp extension. The temp file is deleted afterwards.
        /// </summary>
        public static byte[] GetImageDataFromBitmap( Bitmap bmp )
        {
            string filename = Path.Combine(ZDFileInfo.GetPrinterOutputFolder(), "ZdTemp.bmp");

            bmp.Save(filename );

            byte[] imageData = null;

            using (FileStream stream = new FileStream(filename , System.IO.FileMode.Open))
            {
                BinaryReader br = new BinaryReader(stream);
                // The whole file is read into one array sized to the stream length.
                imageData = new byte[stream.Length];
                br.Read(imageData, 0, imageData.Length);
            }

            if (File.Exists(filename) == true) File.Delete(filename);
            return imageData;
        }
        #endregion
    }
}
