/*
 * Sorts files into conversion categories by their extension and rejects types the conversion
 * library will not take. Each category is a list of lowercase extensions, built afresh on every
 * call. Each Is method first requires the file to exist, then looks up the file's lowercased
 * extension in one list. GetDocType runs the checks in a fixed order (fax, image, text, email,
 * excluded), so the first match wins; it throws DCFileNotSupportedException for an excluded type
 * and otherwise reports Unidentified. IsStellentExcludedFile and IsHiddenFile stand apart from
 * GetDocType and are called on their own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dalmevel.DocumentConverter;

namespace Dalmevel.DocumentConverter
{
    public static class FileTypeValidator
    {
        #region Constants

        /// <summary>
        /// All extensions are lowercase with the leading dot, because the lookups compare them with
        /// FileInfo.Extension after ToLower, and List.Contains matches exact strings only.
        /// </summary>
        public const string FILEXT_G3F = ".g3f";
        public const string FILEXT_G3N = ".g3n";
        public const string FILEXT_G3S = ".g3s";
        
        public const string FILEXT_PDF = ".pdf";
        public const string FILEXT_BMP = ".bmp";
        public const string FILEXT_DIB = ".dib";
        public const string FILEXT_PCX = ".pcx";
        public const string FILEXT_DCX = ".dcx";
        public const string FILEXT_JPG = ".jpg";
        public const string FILEXT_JPEG = ".jpeg";
        public const string FILEXT_JPE = ".jpe";
        public const string FILEXT_JFIF = ".jfif";
        public const string FILEXT_GIF = ".gif";
        public const string FILEXT_TIFF = ".tiff";
        public const string FILEXT_TIF = ".tif";
        public const string FILEXT_DJVU = ".djvu";
        public const string FILEXT_DJV = ".djv";
        public const string FILEXT_PNG = ".png";

        public const string FILEXT_DOC = ".doc";
        public const string FILEXT_DOCX = ".docx";
        public const string FILEXT_DOT = ".dot";
        public const string FILEXT_DOTM = ".dotm";
        public const string FILEXT_RTF = ".rtf";
        public const string FILEXT_XLS = ".xls";
        public const string FILEXT_XLSX = ".xlsx";
        public const string FILEXT_PPT = ".ppt";
        public const string FILEXT_PPTX = ".pptx";
        public const string FILEXT_HTML = ".html";
        public const string FILEXT_HTM = ".htm";
        public const string FILEXT_XML = ".xml";
        public const string FILEXT_TXT = ".txt";

        public const string FILEXT_MSG = ".msg";
        public const string FILEXT_MHT = ".mht";
        public const string FILEXT_EML = ".eml";
        
        public const string FILEXT_EXE = ".exe";
        public const string FILEXT_DLL = ".dll";
        public const string FILEXT_BAT = ".bat";
        public const string FILEXT_VBS = ".vbs";
        public const string FILEXT_RAR = ".rar";
        public const string FILEXT_ZIP = ".zip";
        public const string FILEXT_TAR = ".tar";
        public const string FILEXT_GZ = ".gz";
        public const string FILEXT_CAB = ".cab";
        public const string FILEXT_UUE = ".uue";
        public const string FILEXT_BZ2 = ".bz2";
        public const string FILEXT_JAR = ".jar";
        public const string FILEXT_ISO = ".iso";
        public const string FILEXT_ARJ = ".arj";
        public const string FILEXT_TGZ = ".tgz";
        public const string FILEXT_MP3 = ".mp3";
        public const string FILEXT_WMV = ".wmv";
        public const string FILEXT_WMA = ".wma";
        public const string FILEXT_AVI = ".avi";
        public const string FILEXT_MPG = ".mpg";
        public const string FILEXT_MPEG = ".mpeg";
        public const string FILEXT_DAT = ".dat";
        public const string FILEXT_MP4 = ".mp4";
        public const string FILEXT_WAV = ".wav";
        public const string FILEXT_AIFF = ".aiff";
        public const string FILEXT_DB = ".db";

        #endregion
        /// <summary>
        /// A new list is returned on each call, so a caller that edits a returned list does not
        /// change what later checks see.
        /// </summary>
        private static List<string> GetZetafaxFileTypes()
        {
            // GetDocType tests these fax extensions before every other list and reports them as
            // its own category.
            var zetafaxFileTypes = new List<string>
            {
                FILEXT_G3F,
                FILEXT_G3N,
                FILEXT_G3S
            };
            return zetafaxFileTypes;
        }

        /// <summary>
        /// DJVU and DJV appear here and also in GetStellentExcludedFileTypes; GetDocType still
        /// classifies them as Image, since it never consults that second list.
        /// </summary>
        public static List<string> GetImageFileTypes()
        {
            var imageFileTypes = new List<string>
            {
                FILEXT_PDF,
                FILEXT_BMP,
                FILEXT_DIB,
                FILEXT_PCX,
                FILEXT_DCX,
                FILEXT_JPG,
                FILEXT_JPEG,
                FILEXT_JPE,
                FILEXT_JFIF,
                FILEXT_GIF,
                FILEXT_TIFF,
                FILEXT_TIF,
                FILEXT_DJVU,
                FILEXT_DJV,
                FILEXT_PNG
            };
            return imageFileTypes;
        }

        public static List<string> GetTextFileTypes()
        {
            var textFileTypes = new List<string>
            {
                FILEXT_DOC,
                FILEXT_DOCX,
                FILEXT_DOT,
                FILEXT_DOTM,
                FILEXT_RTF,
                FILEXT_XLS,
                FILEXT_XLSX,
                FILEXT_PPT,
                FILEXT_PPTX,
                FILEXT_HTML,
                FILEXT_HTM,
                FILEXT_XML,
                FILEXT_TXT,
            };
            return textFileTypes;
        }

        public static List<string> GetEmailFileTypes()
        {
            var emailFileTypes = new List<string>
            {
                FILEXT_MSG, 
                FILEXT_MHT
            };
            return emailFileTypes;
        }

        /// <summary>
        /// Only a type listed here, or a name with no extension, makes GetDocType throw; any other
        /// unknown extension falls through to Unidentified.
        /// </summary>
        public static List<string> GetExcludedFileTypes()
        {
            var excludedFileTypes = new List<string>
            {
                FILEXT_EXE,
                FILEXT_DLL,
                FILEXT_RAR,
                FILEXT_ZIP,
                FILEXT_TAR,
                FILEXT_GZ,
                FILEXT_CAB,
                FILEXT_UUE,
                FILEXT_BZ2,
                FILEXT_JAR,
                FILEXT_ISO,
                FILEXT_BAT,
                FILEXT_VBS,
                FILEXT_ARJ,
                FILEXT_TGZ,
                FILEXT_MP3,
                FILEXT_WMV,
                FILEXT_WMA,
                FILEXT_AVI,
                FILEXT_MPG,
                FILEXT_MPEG,
                FILEXT_DAT,
                FILEXT_MP4,
                FILEXT_WAV,
                FILEXT_AIFF,
                FILEXT_DB
            };
            return excludedFileTypes;
        }

        private static List<string> GetStellentExcludedFileTypes()
        {
            var excludedFileTypes = new List<string>
            {
                FILEXT_DJVU,
                FILEXT_DJV
            };
            return excludedFileTypes;
        }

        /// <summary>
        /// Order matters because the first test that returns true ends the search. For example,
        /// Scan.PDF on disk gives .pdf and returns Image. The name report has no extension, so it
        /// fails the first four tests and throws. The name missing.pdf with no such file fails
        /// every test, because IsExcludedFile returns false for a missing file that has an
        /// extension, so it comes back Unidentified.
        /// </summary>
        public static DocType GetDocType(string filename)
        {
            if (IsZetafaxFile(filename))
            {
                return DocType.Zetafax;
            }

            if (IsImageFile(filename))
            {
                return DocType.Image;
            }

            if (IsTextFile(filename))
            {
                return DocType.Text;
            }

            if (IsEmailFile(filename))
            {
                return DocType.Email;
            }

            if (IsExcludedFile(filename))
            {
                // The message carries the name exactly as it was passed in, so the caller can
                // report which file was refused.
                var mess = string.Format("The following file is not supported by the document conversion library: {0}", filename);
                throw new DCFileNotSupportedException(mess);
            }
            return DocType.Unidentified;
        }

        /// <summary>
        /// Returns false for a file that does not exist, even if its extension is on the list.
        /// </summary>
        public static bool IsStellentExcludedFile(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }
            // FileInfo.Extension takes only the text from the last dot onward, so archive.tar.gz
            // yields .gz.
            var fileInfo = new FileInfo(filename);
            var excludedFiles =  GetStellentExcludedFileTypes();
            if (excludedFiles.Contains(fileInfo.Extension.ToLower()))
            {
                return true;
            }
            return false;
        }
        
        public static bool IsZetafaxFile(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }
            var fileInfo = new FileInfo(filename);
            var zetafaxFiles = GetZetafaxFileTypes();
            if (zetafaxFiles.Contains(fileInfo.Extension.ToLower()))
            {
                return true;
            }
            return false;
        }

        public static bool IsImageFile(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }
            var fileInfo = new FileInfo(filename);
            var imageFiles = GetImageFileTypes();
            if (imageFiles.Contains(fileInfo.Extension.ToLower()))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Office formats, markup and plain text all count as text here, so a .xlsx or .pptx file
        /// is classified as Text.
        /// </summary>
        public static bool IsTextFile(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }
            var fileInfo = new FileInfo(filename);
            var textFiles = GetTextFileTypes();
            if (textFiles.Contains(fileInfo.Extension.ToLower()))
            {
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Only .msg and .mht are recognised; a file with any other extension returns false here.
        /// </summary>
        public static bool IsEmailFile(string filename)
        {
            if (!File.Exists(filename))
            {
                return false;
            }
            var fileInfo = new FileInfo(filename);
            var emailFiles = GetEmailFileTypes();
            if (emailFiles.Contains(fileInfo.Extension.ToLower()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The extension check comes before the existence check, so a name without an extension
        /// counts as excluded even when no such file exists; Path.HasExtension is also false for a
        /// name that ends in a bare dot.
        /// </summary>
        public static bool IsExcludedFile(string filename)
        {
            if (!Path.HasExtension(filename))
            {
                return true;
            }
            
            if (!File.Exists(filename))
            {
                return false;
            }
            var fileInfo = new FileInfo(filename);
            var excludedFiles = GetExcludedFileTypes();
            if (excludedFiles.Contains(fileInfo.Extension.ToLower()))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Tests the Hidden bit of the attributes with a mask, so other attributes set on the same
        /// file, such as ReadOnly, do not change the answer.
        /// </summary>
        public static bool IsHiddenFile(string filePath)
        {
            var fileInfo = new FileInfo(filePath);
            if ((fileInfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden)
            {
                return true;
            }
            return false;
        }

    }
}
