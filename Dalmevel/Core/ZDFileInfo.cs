/*
 * Holds the file extensions and fixed file names the program uses, plus static helpers that pick
 * folders and map an extension to a document or image type. GetScannedFileName builds an unused
 * bitmap name in the printer output folder, which is the TEMP folder. GetLocalFolder picks the
 * per-user data folder and creates it when it is missing. Both type lookups lower-case the
 * extension and strip its dots before matching, and they log a warning when nothing matches.
 */
using System;
using System.IO;
using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
  #region Dalmevel classifications
  [ComVisible(false)]
  public abstract class ZDFileInfo
  {
    public const string ExtensionNormal = "zdd";
    public const string ExtensionAttachment = "zda";
    public const string ExtensionStationery = "zds";
    /// <summary>
    /// ExtensionScanCtlFile has the same "zsc" value, so GetDocumentTypeFromExtension maps both to
    /// Scan.
    /// </summary>
    public const string ExtensionScan = "zsc";
    public const string ExtensionTemplate = "zdt";
    public const string ExtensionPDF = "pdf";
    public const string ExtensionEmf = "emf";
    public const string ExtensionBmp = "bmp";
    public const string ExtensionGroupFile = "grp";
    public const string ExtensionMetadata = "zdx";
    public const string ExtensionMetadataCsv = "csv";
    public const string ExtensionFaxDocTiff = "tiff";
    public const string ExtensionFaxDocG3s = "g3s";
    public const string ExtensionFaxDocG3f = "g3f";
    public const string ExtensionFaxDocG3n = "g3n";

    public const string ExtensionBatchFile = "zdb";
    public const string ExtensionItemFile = "zdi";
    public const string ExtensionScanCtlFile = "zsc";

    public const string ScannedFileName = "ZdScannedFile.bmp";
    public const string RefreshFile = "ZdRefresh.ctl";
    public const string BatchFile = "ZdBatch.ctl";

    public static string GetScannedFileName()
    {
      // Only a name is returned here; no file is created.
      string newFileName = ZDFileInfo.GetPrinterOutputFolder() + "\\" + ZDFileInfo.ScannedFileName;
      int scannerNumber = 1;

      // While the name is taken, a counter suffix is added or bumped. If ZdScannedFile.bmp exists,
      // the bare name gets "-1" and becomes ZdScannedFile-1.bmp. If that exists too, "-1" is
      // found, the counter goes to 2, and the name becomes ZdScannedFile-2.bmp, and so on.
      while (File.Exists(newFileName))
      {
        newFileName = Path.GetFileNameWithoutExtension(newFileName);
        int hyphenIndex = newFileName.IndexOf("-" + scannerNumber.ToString());
        if (hyphenIndex != -1)
        {
          scannerNumber++;
          newFileName = newFileName.Replace("-" + (scannerNumber - 1).ToString(), "-" + scannerNumber.ToString());
        }
        else
        {
          newFileName = newFileName + "-" + scannerNumber;
        }
        // The bare name lost its folder and extension above, so both are added back before the
        // next existence check.
        newFileName = ZDFileInfo.GetPrinterOutputFolder() + "\\" + newFileName + ".bmp";
      }
      Logger.Log(LogLevels.DEBUG, "FileInfo.GetScannedFileName() new filename: " + newFileName);
      return newFileName;
    }

    /// <summary>
    /// Roaming profiles use ApplicationData and others use LocalApplicationData, both under
    /// Pribevel\ZenvoVel. The folder is created when missing, so callers can write to it
    /// directly.
    /// </summary>
    public static string GetLocalFolder()
    {
      string localFolder = "";

      // Roaming user profiles keep the folder in the roaming application data
      if (RoamingUsers.TheRoamingUsers().Roaming)
      {
        // For example, a roaming profile gives ApplicationData\Pribevel\ZenvoVel, while other
        // profiles give the same subpath under LocalApplicationData.
        localFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(
          System.Environment.SpecialFolder.ApplicationData), "Pribevel");
      }
      else
      {
        localFolder = System.IO.Path.Combine(System.Environment.GetFolderPath(
          System.Environment.SpecialFolder.LocalApplicationData), "Pribevel");
      }
      localFolder = System.IO.Path.Combine(localFolder, "ZenvoVel");

      if (!System.IO.Directory.Exists(localFolder))
      {
        // CreateDirectory also builds the Pribevel parent when that is missing.
        System.IO.Directory.CreateDirectory(localFolder);
      }
      return localFolder;
    }

    public static string GetPrinterOutputFolder()
    {
      // The TEMP environment variable wins, and Path.GetTempPath is used only when TEMP is unset.
      string temp = Environment.GetEnvironmentVariable("TEMP");
      if (temp == null)
      {
        temp = Path.GetTempPath();
      }
      return temp;
    }

    public static string GetLoggingOutputFolder()
    {
      // Logger writes to...
      string loggingOutputFolder = Path.Combine(Path.GetTempPath(), "Dalmevel");
      // Unlike GetLocalFolder, this path is only built here and is not created.
      return loggingOutputFolder;
    }

    public static DocumentType GetDocumentTypeFromExtension(string extension)
    {
      // Lower-casing and dropping every dot makes ".ZDD" and "zdd" match alike. A null extension
      // throws at this line.
      extension = extension.ToLower();
      extension = extension.Replace(".", "");

      DocumentType documentType = DocumentType.Unknown;
      switch (extension)
      {
        case ZDFileInfo.ExtensionNormal:
        // Item files (zdi) count as normal documents.
        case ZDFileInfo.ExtensionItemFile:
          documentType = DocumentType.Normal;
          break;
        case ZDFileInfo.ExtensionStationery:
          documentType = DocumentType.Stationery;
          break;
        case ZDFileInfo.ExtensionScan:
          documentType = DocumentType.Scan;
          break;
        case ZDFileInfo.ExtensionGroupFile:
          documentType = DocumentType.GroupFile;
          break;
        case ZDFileInfo.ExtensionAttachment:
          documentType = DocumentType.Attachment;
          break;
        case ZDFileInfo.ExtensionTemplate:
          documentType = DocumentType.Template;
          break;
        case ZDFileInfo.ExtensionPDF:
          documentType = DocumentType.PDF;
          break;
        case ZDFileInfo.ExtensionMetadata:
          documentType = DocumentType.Metadata;
          break;
        // All three G3 variants and tiff count as fax documents.
        case ZDFileInfo.ExtensionFaxDocG3f:
        case ZDFileInfo.ExtensionFaxDocG3s:
        case ZDFileInfo.ExtensionFaxDocG3n:
        case ZDFileInfo.ExtensionFaxDocTiff:
          documentType = DocumentType.FaxDoc;
          break;
        // Anything else stays Unknown, for example "docx".
        default:
          Logger.Log(LogLevels.WARNING, string.Format(
            "ZDFileInfo.GetDocumentTypeFromExtension(): unknown extension '{0}'.", extension));
          break;
      }

      return documentType;
    }

    public static ImageType GetImageTypeFromExtension(string extension)
    {
      extension = extension.ToLower();
      extension = extension.Replace(".", "");

      ImageType imageType = ImageType.None;
      switch (extension)
      {
        case ExtensionBmp:
          imageType = ImageType.Bmp;
          break;
        case ExtensionEmf:
          imageType = ImageType.Emf;
          break;
        // Every fax extension maps to Tiff. Bmp, emf and pdf have their own types, and document
        // extensions such as zdd fall through to None.
        case ZDFileInfo.ExtensionFaxDocG3f:
          imageType = ImageType.Tiff;
          break;
        case ZDFileInfo.ExtensionFaxDocG3n:
          imageType = ImageType.Tiff;
          break;
        case ZDFileInfo.ExtensionFaxDocG3s:
          imageType = ImageType.Tiff;
          break;
        case ZDFileInfo.ExtensionFaxDocTiff:
          imageType = ImageType.Tiff;
          break;
        case ZDFileInfo.ExtensionPDF:
          imageType = ImageType.Pdf;
          break;
        default:
          Logger.Log(LogLevels.WARNING, string.Format(
            "ZDFileInfo.GetImageTypeFromExtension(): unknown extension '{0}'.", extension));
          break;
      }
      return imageType;
    }
  }
  #endregion
}
