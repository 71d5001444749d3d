using System.Collections;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;

using Dalmevel.Core;
using Dalmevel.DataModel.Enums;
using System.Runtime.InteropServices;
using Dalmevel.Outlook;
using System;
using System.IO;
using System.Xml;
using Dalmevel.Utilities;
using System.Security;
using System;

using Dalmevel.DataModel;


namespace Dalmevel.Utilities
{
   /// <summary>
   /// Store user preferences
   /// </summary>
   [Serializable, ComVisible(false)]
   public class ZDSettings : ISerializable, IDisposable
   {
      private enum Props
      {
         BatchPreviewControlColumnWidth = 0,
         ConfirmFileDelete = 1,
         ViewEmailsBeforeSending,
         DeleteAutoSendMessages,
         DeleteAfterSend,
         ProtectPDFRequirePassword,
         ProtectPDFPassword,
         ProtectPDFPasswordAuthor,
         ProtectPDFPrint,
         ProtectPDFModification,
         ProtectPDFCopying,
         ProtectPDFNoteEditing,
         MruFolders,
         ClientRectangle,
         DocumentTreeSplitterPoint,
         AccessoriesSize,
         AccessoriesVisibility,
         AccessoriesSplitterPoint,
         SinglePageControlViewMode,
         SinglePageControlZoomFactor,
         AutoUpdate,
         AssistantBannerVisibility,
         AssistantHelpVisibility,
         NetworkConfigFolder,
         ConfigLocation,
         LastUsedAccesFolder,
         AccessoriesType,
         HoldForPreview,
         ExcludedFonts,
         EmbedFonts,
         UseDefaultEmbedFonts,
         ArchiveFolder,
         ArchiveOption,
         UserName,
         SingleFolder,
         SaveDataAsCsv,
         ActDatabases,
         EmfThreshold,
         LoggerLevel,
         LogToFile,
         LogToEventLog,
         UseDefaultDataSource,
         DisplayScanSettings,
         MultiPageScanning,
         DefaultScanDevice,
         UserInfo,
         Server,
	      ServerName,
	      ServerPort,
	      ServerUsername,
	      ServerPassword,
	      ServerFrom,
         LotusServerName,
         LotusServerMailFile,
         LotusServerUsername,
         LotusServerPassword,
         EmailFormat,
         UseBatesNumbering,
         BatesNumerPrefix,
         LastBatesNumber,
         BatesNumberFont,
         BatesNumberPositionOnForm,
         BatesNumberOffsetX,
         BatesNumberOffsetY,
         BatchDialogShow,
         HoldBatchForPreview,
         DeleteBatchAfterSend,
         EnableDocumentAutomation,
         ViewEmailBeforeSendingForBatch,
         PDFFileCompression,
         LogWindowVisibility,
         LogWindowSplitterPoint,
         HandleErrorsSilently,
         MinimizeToSystemTray,
         AccessoryWindow,
         ArchiveSplitterDistance,
         EnableDigitalSigning,
         SigningCertificatePath,
         SigningCertificatePassword,
         EnableTimeStamping,
         TimeStampingServer,
         EnableTimeStampingServerLogging,
         TimeStampServerUsername, 
         TimeStampServerPassword
      }
      /// <summary>
      /// We store the widths of the document control columns here
      /// </summary>
      public int[] BatchPreviewControlColumnsWidth = new int[0];

      static bool fromAPI = false;

      /// <summary>
      /// Ask for confirmation before deleting files
      /// </summary>
      public bool ConfirmFileDelete = true;

      /// <summary>
      /// Preview sent emails
      /// </summary>
      public bool ViewEmailsBeforeSending = false;

      /// <summary>
      /// Should delete automatically generated emails
      /// </summary>
      bool DeleteAutoSendMessages = false;

      /// <summary>
      /// Delete generated PDF after sending
      /// </summary>
      public bool DeleteAfterSend = false;

      /// <summary>
      /// Should we require a password to open the PDF?
      /// </summary>
      public bool ProtectPDFRequirePassword = false;

      /// <summary>
      /// Should we allow copying of the PDF
      /// </summary>
      public bool ProtectPDFCopying = false;

      /// <summary>
      /// Should we allow modification of the PDF
      /// </summary>
      public bool ProtectPDFModification = false;

      /// <summary>
      /// Allow note editing
      /// </summary>
      public bool ProtectPDFNoteEditing = false;

      /// <summary>
      /// The password to open the PDF (optional)
      /// </summary>
      public string ProtectPDFPassword = "";

      /// <summary>
      /// the password to open and modify the document (optional)
      /// </summary>
      public string ProtectPDFPasswordAuthor = "";

      /// <summary>
      /// Should we allow printing of the PDF
      /// </summary>
      public bool ProtectPDFPrint = false;

      /// <summary>
      /// List of most recently used output folders
      /// </summary>
      ArrayList MruFolders = new ArrayList();

      /// <summary>
      /// The last known client rectangle of the ZDDocs view.
      /// </summary>
      public Rectangle ClientRectangle = Rectangle.Empty;

      /// <summary>
      /// The point where the left splitter splits between the document tree 
      /// and the user can add/edit copyAs data.
      /// </summary>
      public Point DocumentTreeSplitterPoint = Point.Empty;

      /// <summary>
      /// The name of the accessories window
      /// </summary>
      public string AccessoryWindow = "";

      /// <summary>
      /// The point where the right part of the splitter between the document preview
      /// and the accessories is dragged to.
      /// </summary>
      public Point AccessoriesSplitterPoint = Point.Empty;

      /// <summary>
      /// The zoom factor the document preview is set to.
      /// </summary>
      public float SinglePageControlZoomFactor = 1.0f;

      /// <summary>
      /// Automatically check and download Dalmevel updates
      /// </summary>
      public bool AutoUpdate = true;

      /// <summary>
      /// Display The Add-on banner
      /// </summary>
      public bool AssistantBannerVisibility = true;

      /// <summary>
      /// Display the assistant help
      /// </summary>
      public bool AssistantHelpVisibility = true;

      /// <summary>
      /// Store The settings files on the network location
      /// </summary>
      public string NetworkConfigFolder = "";

      /// <summary>
      /// Store the last used folder
      /// </summary>
      public string LastUsedAccesFolder = "";

      /// <summary>
      /// The type when adding accesories
      /// </summary>
      public string AccessoriesType = "";

      /// <summary>
      /// Show PDF in preview
      /// </summary>
      public bool HoldForPreview = true;

      /// <summary>
      /// A list of fonts that should not get embedded with the PDF
      /// </summary>
      public ArrayList ExcludedFonts = new ArrayList();

      /// <summary>
      /// Wether to embed Fonts or not
      /// </summary>
      public bool EmbedFonts = true;

      /// <summary>
      /// Wether to use default font list or show one to the user
      /// </summary>
      public bool UseDefaultEmbedFonts = true;

      /// <summary>
      /// The path to the archive folder
      /// </summary>
      public string ArchiveFolder = "";

      /// <summary>
      /// The name of the archive option
      /// </summary>
      public bool ArchiveOption = true;

      /// <summary>
      /// Sets the username property id the config files
      /// </summary>
      public string UserName = "";
      public string UserInfo = "";

      /// <summary>
      /// Flag for reading method of data, csv, or database esch
      /// </summary>
      public bool SingleFolder;

      /// <summary>
      /// Flag for reading method of data, csv, or database escv
      /// </summary>
      public bool SaveDataAsCsv;

      /// <summary>
      /// A list of all databases  added by the Add On. 
      /// </summary>
      public System.Collections.ArrayList ActDatabases = new System.Collections.ArrayList();

      /// <summary>
      /// The view mode the document preview is set to.
      /// </summary>
      public ViewMode SinglePageControlViewMode;


      /// <summary>
      /// Sets the threshold at which EMF is discarded in favour of High Res graphic method (bytes)
      /// </summary>
      public int EmfThreshold = 0;

      /// <summary>
      /// The log level to be used at all times
      /// </summary>
      public LogLevel LoggerLevel = LogLevel.Info;
      
      /// <summary>
      /// Determines if logs should go to file
      /// </summary>
      public bool LogToFile = true;

      /// <summary>
      /// Determines if logs should go to EventLog
      /// </summary>
      public bool LogToEventLog = true;

      /// <summary>
      /// Should we use pre-set data source for Zx Data, instead of asking the user for it?
      /// </summary>
      public bool UseDefaultDataSource = false;


      /// <summary>
      /// Where the configuration is stored
      /// </summary>
      public ConfigLocation ConfigLocation;

      /// <summary>
      /// Should we show the 'Scanning' panel, or scan directly to preset documents?
      /// </summary>
      public bool DisplayScanSettings = true;

      /// <summary>
      /// Should we run the document though a process to scan multi-page ?
      /// </summary>
      public bool MultiPageScanning = true;

      /// <summary>
      /// Default Scan Device name to auto select e.g 'Scanner 1' ...
      /// </summary>
      public string DefaultScanDevice = "";

      /// <summary>
      /// The delivery option that Dalmevel should use as default when the delivery panel is shown.
      /// 
      /// No changes are made to the UI in Word, Outlook and Dalmevel Server, and is merely kept for backwards compatibility.
      /// </summary>
      public string DefaultDeliveryOptions = "emailandfax";

      /// <summary>
      /// Determines the email server send method to use
      /// </summary>
      public ServerType Server;

      /// <summary>
      /// Name of SMTP server
      /// </summary>
      public string ServerName = "";

      /// <summary>
      /// Port for SMTP server
      /// </summary>
      public int ServerPort = 25;

      /// <summary>
      /// Username for SMTP server
      /// </summary>
      public string ServerUsername = "";

      /// <summary>
      /// Password for SMTP server
      /// </summary>
      public string ServerPassword = "";

      /// <summary>
      /// Authenticated user from address
      /// </summary>
      public string ServerFrom = "";

      /// <summary>
      /// The user's real password, which is stored encrypted, and decrypted (!) in the RealPassword property.
      /// </summary>
      internal string realPassword = "";

      /// <summary>
      /// The decrypted password for the SMTP server
      /// </summary>
      public string RealPassword
      {
         get
         {
            realPassword = Crypt.Instance.Decrypt(ServerPassword);
            return realPassword;
         }
      }

      /// <summary>
      /// Name of Lotus Notes server
      /// </summary>
      public string LotusServerName = string.Empty;
      public string LotusServerMailFile = string.Empty;

      /// <summary>
      /// Username for Lotus Notes server
      /// </summary>
      public string LotusServerUsername = string.Empty;


      /// <summary>
      /// Password for Lotus Notes server
      /// </summary>
      public string LotusServerPassword = string.Empty;

      /// <summary>
      /// The format of the email sent
      /// </summary>
      private Dalmevel.Core.EmailFormat emailFormat;
      public Dalmevel.DataModel.Enums.EmailFormats EmailFormat 
      {
         get
         {
            return (Dalmevel.DataModel.Enums.EmailFormats)(Convert.ToUInt32(emailFormat));
         }
         set
         {
            emailFormat = (EmailFormat)Convert.ToInt32(value);
         }
      }

      /// <summary>
      /// Should we use bates numbering for this document?
      /// </summary>
      public bool UseBatesNumbering = false;

      /// <summary>
      /// Bates Numbering prefix (if required)
      /// </summary>
      public string BatesNumerPrefix = "";

      /// <summary>
      /// Last Bates number used
      /// </summary>
      public string LastBatesNumber = string.Empty;

      /// <summary>
      /// Bates Number Start number
      /// </summary>
      public int BatesNumberStart = 0;

      /// <summary>
      /// Bates Number Font
      /// </summary>
      public System.Drawing.Font BatesNumberFont = new System.Drawing.Font("Times New Roman", 10);

      /// <summary>
      /// Position of Bates Number on Form
      /// </summary>
      public BatesPosition BatesNumberPositionOnForm = BatesPosition.LowerLeft;

      /// <summary>
      /// Where on the X Axis should the Bates Number should appear from the corner
      /// </summary>
      public int BatesNumberOffsetX = 0;

      /// <summary>
      /// Where on the Y Axis should the Bates Number should appear from the corner
      /// </summary>
      public int BatesNumberOffsetY = 0;

      /// <summary>
      /// Wether to ask user for batch control dialog or use config file, Default is true then show the dialogue 
      /// </summary>
      public bool BatchDialogShow = true;

      /// <summary>
      /// Determines if you want to autosend the batch after pocessing 
      /// </summary>
      public bool HoldBatchForPreview = true;

      /// <summary>
      /// Determines whether ot not you delete batches after sendin them
      /// </summary>
      public bool DeleteBatchAfterSend = false;

      /// <summary>
      /// Determines whether to preview email or not whean processing batches ?
      /// </summary>
      public bool ViewEmailBeforeSendingForBatch = false;

      /// <summary>
      /// Literally an enable/disable switch which allows plugin updates without having to uninstall/install
      /// </summary>
      public bool EnableDocumentAutomation = true;

      /// <summary>
      /// Enables pdf compression for native PDF files and ZenvoVel
      /// </summary>
      public bool PDFFileCompression = false;

      /// <summary>
      /// Accessories visibility
      /// </summary>
      public bool AccessoriesVisibility;
      
      /// <summary>
      /// Log windows visbility
      /// </summary>
      public bool LogWindowVisibility;

      /// <summary>
      /// The point where the top part of the splitter between the log window is dragged to.
      /// </summary>
      public System.Drawing.Point LogWindowSplitterPoint = Point.Empty;

      /// <summary>
      /// Hide all visible errors and exceptions from the user
      /// </summary>
      public bool HandleErrorsSilently = false;

      /// <summary>
      /// Should the DalmevelDocs minimize to taskbar instead of system tray
      /// </summary>
      public bool MinimizeToSystemTray;

      /// <summary>
      /// Split distrance for the archive dialog
      /// </summary>
      public int ArchiveSplitterDistance = 0;

      #region Signing settings

      /// <summary>
      /// Enable digital siging on pdf
      /// </summary>
      public bool EnableDigitalSigning = false;

      /// <summary>
      /// The path to the PDF Signing certificate
      /// </summary>
      public string SigningCertificatePath = string.Empty;

      /// <summary>
      /// The password to PDF Signing certificate
      /// </summary>
      public string SigningCertificatePassword = string.Empty;

      /// <summary>
      /// Enable TimeStamping on pdf
      /// </summary>
      public bool EnableTimeStamping = false;

      /// <summary>
      /// Time Stamping server address
      /// </summary>
      public string TimeStampingServer = string.Empty;

      /// <summary>
      /// Time stamp server username if autentication is neaded
      /// </summary>
      public string TimeStampServerUsername = string.Empty;

      /// <summary>
      /// Time stamp server password if autentication is neaded
      /// </summary>
      public string TimeStampServerPassword = string.Empty;

      /// <summary>
      /// Enable TimeStamping Server Logging
      /// </summary>
      public bool EnableTimeStampingServerLogging = false;

      #endregion
      
      protected ZDSettings()
      {
      }


      protected static ZDSettings settingsInstance = null;

      protected ZDSettings(SerializationInfo info, StreamingContext context)
      {
         try
         {
            if (info == null) return;

            BatchPreviewControlColumnsWidth = TryLoadParameter(Props.BatchPreviewControlColumnWidth.ToString(), info, BatchPreviewControlColumnsWidth) as int[];
            ViewEmailsBeforeSending = Convert.ToBoolean(TryLoadParameter(Props.ViewEmailsBeforeSending.ToString(), info, ViewEmailsBeforeSending));
            ConfirmFileDelete = Convert.ToBoolean(TryLoadParameter(Props.ConfirmFileDelete.ToString(), info, ConfirmFileDelete));
            AutoUpdate = Convert.ToBoolean(TryLoadParameter(Props.AutoUpdate.ToString(), info, AutoUpdate));
            DeleteAutoSendMessages = Convert.ToBoolean(TryLoadParameter(Props.DeleteAutoSendMessages.ToString(), info, DeleteAutoSendMessages));
            DeleteAfterSend = Convert.ToBoolean(TryLoadParameter(Props.DeleteAfterSend.ToString(), info, DeleteAfterSend));
            ProtectPDFRequirePassword = Convert.ToBoolean(TryLoadParameter(Props.ProtectPDFRequirePassword.ToString(), info, ProtectPDFRequirePassword));
            ProtectPDFCopying = Convert.ToBoolean(TryLoadParameter(Props.ProtectPDFCopying.ToString(), info, ProtectPDFCopying));
            ProtectPDFModification = Convert.ToBoolean(TryLoadParameter(Props.ProtectPDFModification.ToString(), info, ProtectPDFModification));
            ProtectPDFNoteEditing = Convert.ToBoolean(TryLoadParameter(Props.ProtectPDFNoteEditing.ToString(), info, ProtectPDFNoteEditing));
            ProtectPDFPassword = Convert.ToString(TryLoadParameter(Props.ProtectPDFPassword.ToString(), info, ProtectPDFPassword));
            ProtectPDFPasswordAuthor = Convert.ToString(TryLoadParameter(Props.ProtectPDFPasswordAuthor.ToString(), info, ProtectPDFPasswordAuthor));
            ProtectPDFPrint = Convert.ToBoolean(TryLoadParameter(Props.ProtectPDFPrint.ToString(), info, ProtectPDFPrint));
            MruFolders = (ArrayList)(TryLoadParameter(Props.MruFolders.ToString(), info, MruFolders));
            ClientRectangle = (Rectangle)(TryLoadParameter(Props.ClientRectangle.ToString(), info, ClientRectangle));
            DocumentTreeSplitterPoint = (System.Drawing.Point)(TryLoadParameter(Props.DocumentTreeSplitterPoint.ToString(), info, DocumentTreeSplitterPoint));
            AccessoriesVisibility = Convert.ToBoolean(TryLoadParameter(Props.AccessoriesVisibility.ToString(), info, AccessoriesVisibility));
            AccessoriesSplitterPoint = (System.Drawing.Point)(TryLoadParameter(Props.AccessoriesSplitterPoint.ToString(), info, AccessoriesSplitterPoint));
            SinglePageControlViewMode = (ViewMode)(TryLoadParameter(Props.SinglePageControlViewMode.ToString(), info, SinglePageControlViewMode));
            SinglePageControlZoomFactor = (float)(TryLoadParameter(Props.SinglePageControlZoomFactor.ToString(), info, SinglePageControlZoomFactor, typeof(Double)));
            AssistantBannerVisibility = Convert.ToBoolean(TryLoadParameter(Props.AssistantBannerVisibility.ToString(), info, AssistantBannerVisibility));
            AssistantHelpVisibility = Convert.ToBoolean(TryLoadParameter(Props.AssistantHelpVisibility.ToString(), info, AssistantHelpVisibility));
            NetworkConfigFolder = Convert.ToString(TryLoadParameter(Props.NetworkConfigFolder.ToString(), info, NetworkConfigFolder));
            ConfigLocation = (ConfigLocation)Convert.ToInt32(TryLoadParameter(Props.ConfigLocation.ToString(), info, ConfigLocation));
            LastUsedAccesFolder = Convert.ToString(TryLoadParameter(Props.LastUsedAccesFolder.ToString(), info, LastUsedAccesFolder));
            AccessoriesType = Convert.ToString(TryLoadParameter(Props.AccessoriesType.ToString(), info, AccessoriesType));
            HoldForPreview = Convert.ToBoolean(TryLoadParameter(Props.HoldForPreview.ToString(), info, HoldForPreview));
            ExcludedFonts = (ArrayList)(TryLoadParameter(Props.ExcludedFonts.ToString(), info, ExcludedFonts));
            EmbedFonts = Convert.ToBoolean(TryLoadParameter(Props.EmbedFonts.ToString(), info, EmbedFonts));
            UseDefaultEmbedFonts = Convert.ToBoolean(TryLoadParameter(Props.UseDefaultEmbedFonts.ToString(), info, UseDefaultEmbedFonts));
            ArchiveFolder = Convert.ToString(TryLoadParameter(Props.ArchiveFolder.ToString(), info, ArchiveFolder));
            ArchiveOption = Convert.ToBoolean(TryLoadParameter(Props.ArchiveOption.ToString(), info, ArchiveOption));
            UserName = Convert.ToString(TryLoadParameter(Props.UserName.ToString(), info, UserName));
            SingleFolder = Convert.ToBoolean(TryLoadParameter(Props.SingleFolder.ToString(), info, SingleFolder));
            SaveDataAsCsv = Convert.ToBoolean(TryLoadParameter(Props.SaveDataAsCsv.ToString(), info, SaveDataAsCsv));
            ActDatabases = (ArrayList)TryLoadParameter(Props.ActDatabases.ToString(), info, ActDatabases);
            EmfThreshold = Convert.ToInt32(TryLoadParameter(Props.EmfThreshold.ToString(), info, EmfThreshold));
            LoggerLevel = (LogLevel)Convert.ToInt32(TryLoadParameter(Props.LoggerLevel.ToString(), info, LoggerLevel));
            LogToFile = Convert.ToBoolean(TryLoadParameter(Props.LogToFile.ToString(), info, LogToFile));
            LogToEventLog = Convert.ToBoolean(TryLoadParameter(Props.LogToEventLog.ToString(), info, LogToEventLog));
            UseDefaultDataSource = Convert.ToBoolean(TryLoadParameter(Props.UseDefaultDataSource.ToString(), info, UseDefaultDataSource));
            DisplayScanSettings = Convert.ToBoolean(TryLoadParameter(Props.DisplayScanSettings.ToString(), info, DisplayScanSettings));
            MultiPageScanning = Convert.ToBoolean(TryLoadParameter(Props.MultiPageScanning.ToString(), info, MultiPageScanning));
            DefaultScanDevice = Convert.ToString(TryLoadParameter(Props.DefaultScanDevice.ToString(), info, DefaultScanDevice));
            UserInfo = Convert.ToString(TryLoadParameter(Props.UserInfo.ToString(), info, UserInfo));
            Server = (ServerType)TryLoadParameter(Props.Server.ToString(), info, this.Server);
            ServerName = Convert.ToString(TryLoadParameter(Props.ServerName.ToString(), info, ServerName));
            ServerPort = Convert.ToInt32(TryLoadParameter(Props.ServerPort.ToString(), info, ServerPort));
            ServerUsername = Convert.ToString(TryLoadParameter(Props.ServerUsername.ToString(), info, ServerUsername));
            ServerPassword = Convert.ToString(TryLoadParameter(Props.ServerPassword.ToString(), info, ServerPassword));
            ServerFrom = Convert.ToString(TryLoadParameter(Props.ServerFrom.ToString(), info, ServerFrom));
            LotusServerName = Convert.ToString(TryLoadParameter(Props.LotusServerName.ToString(), info, LotusServerName));
            LotusServerMailFile = Convert.ToString(TryLoadParameter(Props.LotusServerMailFile.ToString(), info, LotusServerMailFile));
            LotusServerUsername = Convert.ToString(TryLoadParameter(Props.LotusServerUsername.ToString(), info, LotusServerUsername));
            LotusServerPassword = Convert.ToString(TryLoadParameter(Props.LotusServerPassword.ToString(), info, LotusServerPassword));
            UseBatesNumbering = Convert.ToBoolean(TryLoadParameter(Props.UseBatesNumbering.ToString(), info, UseBatesNumbering));
            BatesNumerPrefix = Convert.ToString(TryLoadParameter(Props.BatesNumerPrefix.ToString(), info, BatesNumerPrefix));
            LastBatesNumber = Convert.ToString(TryLoadParameter(Props.LastBatesNumber.ToString(), info, LastBatesNumber));
            if (LastBatesNumber != string.Empty)
            {
               BatesNumberStart = Convert.ToInt32((LastBatesNumber.Substring(LastBatesNumber.Length - 8, 8))) + 1;
            }
            BatesNumberFont = (System.Drawing.Font)TryLoadParameter(Props.BatesNumberFont.ToString(), info, BatesNumberFont);
            BatesNumberPositionOnForm = (BatesPosition)TryLoadParameter(Props.BatesNumberPositionOnForm.ToString(), info, BatesNumberPositionOnForm);
            BatesNumberOffsetX = Convert.ToInt32(TryLoadParameter(Props.BatesNumberOffsetX.ToString(), info, BatesNumberOffsetX));
            BatesNumberOffsetY = Convert.ToInt32(TryLoadParameter(Props.BatesNumberOffsetY.ToString(), info, BatesNumberOffsetY));
            BatchDialogShow = Convert.ToBoolean(TryLoadParameter(Props.BatchDialogShow.ToString(), info, BatchDialogShow));
            HoldBatchForPreview = Convert.ToBoolean(TryLoadParameter(Props.HoldBatchForPreview.ToString(), info, HoldBatchForPreview));
            DeleteBatchAfterSend = Convert.ToBoolean(TryLoadParameter(Props.DeleteBatchAfterSend.ToString(), info, DeleteBatchAfterSend));
            ViewEmailBeforeSendingForBatch = Convert.ToBoolean(TryLoadParameter(Props.ViewEmailBeforeSendingForBatch.ToString(), info, ViewEmailBeforeSendingForBatch));
            EnableDocumentAutomation = Convert.ToBoolean(TryLoadParameter(Props.EnableDocumentAutomation.ToString(), info, EnableDocumentAutomation));
            PDFFileCompression = Convert.ToBoolean(TryLoadParameter(Props.PDFFileCompression.ToString(), info, PDFFileCompression));
            emailFormat = (EmailFormat)Convert.ToInt32(TryLoadParameter(Props.EmailFormat.ToString(), info, emailFormat));
            LogWindowVisibility = Convert.ToBoolean(TryLoadParameter(Props.LogWindowVisibility.ToString(), info, LogWindowVisibility));
            LogWindowSplitterPoint = (System.Drawing.Point)(TryLoadParameter(Props.LogWindowSplitterPoint.ToString(), info, LogWindowSplitterPoint));
            HandleErrorsSilently = Convert.ToBoolean(TryLoadParameter(Props.HandleErrorsSilently.ToString(), info, HandleErrorsSilently));
            MinimizeToSystemTray = Convert.ToBoolean(TryLoadParameter(Props.MinimizeToSystemTray.ToString(), info, MinimizeToSystemTray));
            AccessoryWindow = Convert.ToString(TryLoadParameter(Props.AccessoryWindow.ToString(), info, AccessoryWindow));
            ArchiveSplitterDistance = Convert.ToInt32(TryLoadParameter(Props.ArchiveSplitterDistance.ToString(), info, ArchiveSplitterDistance));
            EnableDigitalSigning = Convert.ToBoolean(TryLoadParameter(Props.EnableDigitalSigning.ToString(), info, EnableDigitalSigning));
            SigningCertificatePath = Convert.ToString(TryLoadParameter(Props.SigningCertificatePath.ToString(), info, SigningCertificatePath));
            SigningCertificatePassword = Convert.ToString(TryLoadParameter(Props.SigningCertificatePassword.ToString(), info, SigningCertificatePassword));
            EnableTimeStamping = Convert.ToBoolean(TryLoadParameter(Props.EnableTimeStamping.ToString(), info, EnableTimeStamping));
            TimeStampingServer = Convert.ToString(TryLoadParameter(Props.TimeStampingServer.ToString(), info, TimeStampingServer));
            EnableTimeStampingServerLogging = Convert.ToBoolean(TryLoadParameter(Props.EnableTimeStampingServerLogging.ToString(), info, EnableTimeStampingServerLogging));
            TimeStampServerUsername = Convert.ToString(TryLoadParameter(Props.TimeStampServerUsername.ToString(), info, TimeStampServerUsername));
            TimeStampServerPassword = Convert.ToString(TryLoadParameter(Props.TimeStampServerPassword.ToString(), info, TimeStampServerPassword));
         }
         catch (SerializationException ex)
         {
            if (Logger.IsLoggerSet())
            {
               Logger.Log(LogLevels.Error, ex, "Settings file is missing a parameter");
            }
         }
      }

      private object TryLoadParameter(string name, SerializationInfo info, object defaultValue)
      {
         object value = null;
         try
         {
            value = info.GetValue(name, typeof(object));
            return value;
         }
         catch (SerializationException)
         {
            return defaultValue;
         }
         catch(InvalidCastException)
         {
            return defaultValue;
         }
         catch (ArgumentNullException)
         {
            return defaultValue;
         }
      }

      private double TryLoadParameter(string name, SerializationInfo info, object defaultValue, Type type)
      {
         try
         {
            double value = info.GetDouble(name);
            return value;
         }
         catch (SerializationException)
         {
            return Convert.ToDouble(defaultValue);
         }
         catch (InvalidCastException)
         {
            return Convert.ToDouble(defaultValue);
         }
         catch (ArgumentNullException)
         {
            return Convert.ToDouble(defaultValue);
         }
      }

      [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         if(info == null || fromAPI) return;
         
         info.AddValue(Props.BatchPreviewControlColumnWidth.ToString(), BatchPreviewControlColumnsWidth);
         info.AddValue(Props.ViewEmailsBeforeSending.ToString(), ViewEmailsBeforeSending);
         info.AddValue(Props.ConfirmFileDelete.ToString(), ConfirmFileDelete);
         info.AddValue(Props.AutoUpdate.ToString(), AutoUpdate);
         info.AddValue(Props.DeleteAfterSend.ToString(), DeleteAfterSend);
         info.AddValue(Props.DeleteAutoSendMessages.ToString(), DeleteAutoSendMessages);
         info.AddValue(Props.ProtectPDFRequirePassword.ToString(), ProtectPDFRequirePassword);
         info.AddValue(Props.ProtectPDFCopying.ToString(), ProtectPDFCopying);
         info.AddValue(Props.ProtectPDFModification.ToString(), ProtectPDFModification);
         info.AddValue(Props.ProtectPDFNoteEditing.ToString(), ProtectPDFNoteEditing);
         info.AddValue(Props.ProtectPDFPassword.ToString(), ProtectPDFPassword);
         info.AddValue(Props.ProtectPDFPasswordAuthor.ToString(), ProtectPDFPasswordAuthor);
         info.AddValue(Props.ProtectPDFPrint.ToString(), ProtectPDFPrint);
         info.AddValue(Props.MruFolders.ToString(), MruFolders);
         info.AddValue(Props.ClientRectangle.ToString(), ClientRectangle);
         info.AddValue(Props.DocumentTreeSplitterPoint.ToString(), DocumentTreeSplitterPoint);
         info.AddValue(Props.AccessoriesVisibility.ToString(), AccessoriesVisibility);
         info.AddValue(Props.AccessoriesSplitterPoint.ToString(), AccessoriesSplitterPoint);
         info.AddValue(Props.SinglePageControlViewMode.ToString(), SinglePageControlViewMode);
         info.AddValue(Props.SinglePageControlZoomFactor.ToString(), SinglePageControlZoomFactor);
         info.AddValue(Props.AssistantBannerVisibility.ToString(), AssistantBannerVisibility);
         info.AddValue(Props.AssistantHelpVisibility.ToString(), AssistantHelpVisibility);
         info.AddValue(Props.NetworkConfigFolder.ToString(), NetworkConfigFolder);
         info.AddValue(Props.ConfigLocation.ToString(), ConfigLocation);
         info.AddValue(Props.LastUsedAccesFolder.ToString(), LastUsedAccesFolder);
         info.AddValue(Props.AccessoriesType.ToString(), AccessoriesType);
         info.AddValue(Props.HoldForPreview.ToString(), HoldForPreview);
         info.AddValue(Props.ExcludedFonts.ToString(), ExcludedFonts);
         info.AddValue(Props.EmbedFonts.ToString(), EmbedFonts);
         info.AddValue(Props.UseDefaultEmbedFonts.ToString(), UseDefaultEmbedFonts);
         info.AddValue(Props.ArchiveFolder.ToString(), ArchiveFolder);
         info.AddValue(Props.ArchiveOption.ToString(), ArchiveOption);
         info.AddValue(Props.UserName.ToString(), UserName);
         info.AddValue(Props.SingleFolder.ToString(), SingleFolder);
         info.AddValue(Props.SaveDataAsCsv.ToString(), SaveDataAsCsv);
         info.AddValue(Props.ActDatabases.ToString(), ActDatabases);
         info.AddValue(Props.EmfThreshold.ToString(), EmfThreshold);
         info.AddValue(Props.LoggerLevel.ToString(), LoggerLevel);
         info.AddValue(Props.LogToFile.ToString(), LogToFile);
         info.AddValue(Props.LogToEventLog.ToString(), LogToEventLog);
         info.AddValue(Props.UseDefaultDataSource.ToString(), UseDefaultDataSource);
         info.AddValue(Props.DisplayScanSettings.ToString(), DisplayScanSettings);
         info.AddValue(Props.MultiPageScanning.ToString(), MultiPageScanning);
         info.AddValue(Props.DefaultScanDevice.ToString(), DefaultScanDevice);
         info.AddValue(Props.UserInfo.ToString(), UserInfo);
         info.AddValue(Props.Server.ToString(), Server);
         info.AddValue(Props.ServerName.ToString(), ServerName);
         info.AddValue(Props.ServerPort.ToString(), ServerPort);
         info.AddValue(Props.ServerUsername.ToString(), ServerUsername);
         info.AddValue(Props.ServerPassword.ToString(), ServerPassword);
         realPassword = Crypt.Instance.Decrypt(ServerPassword);
         info.AddValue(Props.ServerFrom.ToString(), ServerFrom);
         info.AddValue(Props.LotusServerName.ToString(), LotusServerName);
         info.AddValue(Props.LotusServerMailFile.ToString(), LotusServerMailFile);
         info.AddValue(Props.LotusServerUsername.ToString(), LotusServerUsername);
         info.AddValue(Props.LotusServerPassword.ToString(), LotusServerPassword);
         info.AddValue(Props.UseBatesNumbering.ToString(), UseBatesNumbering);
         info.AddValue(Props.BatesNumerPrefix.ToString(), BatesNumerPrefix);
         info.AddValue(Props.LastBatesNumber.ToString(), LastBatesNumber);
         info.AddValue(Props.BatesNumberFont.ToString(), BatesNumberFont);
         info.AddValue(Props.BatesNumberPositionOnForm.ToString(), BatesNumberPositionOnForm);
         info.AddValue(Props.BatesNumberOffsetX.ToString(), BatesNumberOffsetX);
         info.AddValue(Props.BatesNumberOffsetY.ToString(), BatesNumberOffsetY);
         info.AddValue(Props.BatchDialogShow.ToString(), BatchDialogShow);
         info.AddValue(Props.HoldBatchForPreview.ToString(), HoldBatchForPreview);
         info.AddValue(Props.DeleteBatchAfterSend.ToString(), DeleteBatchAfterSend);
         info.AddValue(Props.ViewEmailBeforeSendingForBatch.ToString(), ViewEmailBeforeSendingForBatch);
         info.AddValue(Props.EnableDocumentAutomation.ToString(), EnableDocumentAutomation);
         info.AddValue(Props.PDFFileCompression.ToString(), PDFFileCompression);
         info.AddValue(Props.EmailFormat.ToString(), emailFormat);
         info.AddValue(Props.LogWindowVisibility.ToString(), LogWindowVisibility);
         info.AddValue(Props.LogWindowSplitterPoint.ToString(), LogWindowSplitterPoint);
         info.AddValue(Props.HandleErrorsSilently.ToString(), HandleErrorsSilently);
         info.AddValue(Props.MinimizeToSystemTray.ToString(), MinimizeToSystemTray);
         info.AddValue(Props.AccessoryWindow.ToString(), AccessoryWindow);
         info.AddValue(Props.ArchiveSplitterDistance.ToString(), ArchiveSplitterDistance);
         info.AddValue(Props.EnableDigitalSigning.ToString(), EnableDigitalSigning);
         info.AddValue(Props.SigningCertificatePath.ToString(), SigningCertificatePath);
         info.AddValue(Props.SigningCertificatePassword.ToString(), SigningCertificatePassword);
         info.AddValue(Props.EnableTimeStamping.ToString(), EnableTimeStamping);
         info.AddValue(Props.TimeStampingServer.ToString(), TimeStampingServer);
         info.AddValue(Props.EnableTimeStampingServerLogging.ToString(), EnableTimeStampingServerLogging);
         info.AddValue(Props.TimeStampServerUsername.ToString(), TimeStampServerUsername);
         info.AddValue(Props.TimeStampServerPassword.ToString(), TimeStampServerPassword);
      }

      public static ZDSettings InitSettingsForApi()
      {
         return TheSettings;
      }
      
      /// <summary>
      /// Singleton access to settings
      /// </summary>
      public static ZDSettings TheSettings
      {
         get
         {
            if (settingsInstance == null)
            {
               FileStream fileStream = null;
               string configPath = string.Empty;
               try
               {
                  if (System.IO.File.Exists(SettingsFilePath))
                  {
                     if (!fromAPI)
                     {
                        fileStream = new FileStream(SettingsFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        settingsInstance = (ZDSettings)(new SoapFormatter() { AssemblyFormat = FormatterAssemblyStyle.Simple }.Deserialize(fileStream));
                     }
                     else
                     {
                        configPath = CreateConfigForAPI(SettingsFilePath);
                        fileStream = new FileStream(configPath, FileMode.Open, FileAccess.Read, FileShare.Read);
                        settingsInstance = (ZDSettings)(new SoapFormatter() { AssemblyFormat = FormatterAssemblyStyle.Simple }.Deserialize(fileStream));
                     }
                  }
               }
               catch (SerializationException)
               {
               }
               catch (Exception ex)
               {
                  if (!(ex is ArgumentException) && !(ex is NullReferenceException) && !(ex is IOException) && !(ex is SecurityException) && !(ex is UnauthorizedAccessException) && !(ex is ApplicationException))
                  {
                     throw;
                  }
               }
               finally
               {
                  if (fileStream != null) fileStream.Close();
                  if (configPath != string.Empty)
                  {
                     Logger.Log(LogLevels.Verbose, "Deleting File new path: {0}", configPath);
                     System.IO.File.Delete(configPath);
                  }
               }

               // If for whatever reason we cannot read the settings file we re-create defaults
               if (settingsInstance == null)
               {
                  settingsInstance = new ZDSettings();
               }

               CheckDefaultValues(settingsInstance);
            }

            return settingsInstance;
         }
      }

      private static string CreateConfigForAPI(string filePath)
      {
         StreamReader sr = new StreamReader(filePath);
         string fixedContents = sr.ReadToEnd();
         sr.Close();

         string path = System.IO.Path.GetDirectoryName(filePath) + @"\ApiConfig.config";

         StreamWriter sw = new StreamWriter(path);
         fixedContents = fixedContents.Replace("ZdUtilities", "Dalmevel.Api");
         fixedContents = fixedContents.Replace("ZdCore", "Dalmevel.Api");
         sw.WriteLine(fixedContents);
         sw.Close();

         return path;
      }

      public static bool FromAPI
      {
         set
         {
            ZDSettings.fromAPI = value;
         }
      }

      public static void CheckDefaultValues(ZDSettings settings)
      {
         if (settings.UseDefaultEmbedFonts)
         {
            settings.ExcludedFonts.Clear();
            settings.ExcludedFonts.Add("Arial");
            settings.ExcludedFonts.Add("Times New Roman");
            settings.ExcludedFonts.Add("Courier New");
         }

         if (settings.UserName == null || settings.UserName.Length == 0)
         {
            settings.UserName = Dalmevel.Core.ZdNetwork.GetCurrentLoggedOnUserName();
         }
      }

      /// <summary>
      /// Full name of the settings file
      /// </summary>
      public static string SettingsFilePath
      {
         get 
         {
            string path = System.IO.Path.Combine(ZDFileInfo.GetLocalFolder(), "ZenvoVel");
            path = System.IO.Path.ChangeExtension(path, "config");
            return path;
         }
      }

      /// <summary>
      /// Save the settings to disk
      /// </summary>
      public static void Save()
      {
         if (!fromAPI)
         {
            FileStream fileStream = null;
            try
            {
               fileStream = new FileStream(SettingsFilePath, FileMode.Create);
               new SoapFormatter() { AssemblyFormat = FormatterAssemblyStyle.Simple }.Serialize(fileStream, settingsInstance);
            }
            catch (SerializationException ex)
            {
               if (Logger.IsLoggerSet())
               {
                  Logger.Log(LogLevels.Warning, ex, "Error saving settings to '{0}'", SettingsFilePath);
               }
            }
            catch (Exception ex)
            {
               if (Logger.IsLoggerSet())
               {
                  Logger.Log(LogLevels.Warning, ex, "Error saving settings to '{0}'", SettingsFilePath);
               }
               if (!(ex is UnauthorizedAccessException) && !(ex is SecurityException) && !(ex is ArgumentException) && !(ex is IOException))
               {
                  throw;
               }
            }
            finally
            {
               if (fileStream != null) fileStream.Close();
            }
         }
      }

      public static void LoadSettings(ZDSettings settings)
      {
         ZdConfig zdConfig = new ZdConfig();
         ZdFileConfig zdConfigCache = new ZdFileConfig(zdConfig);
         try
         {
            zdConfigCache.Load(ZdFileConfig.ConfigCacheFilepath);
         }
         catch (Exception ex)
         {
            if (Logger.IsLoggerSet())
            {
               Logger.Log(LogLevels.Info, ex, "Failed to load config cache file");
            }
            if (!(ex is IOException || ex is ArgumentException || ex is XmlException))
            {
               throw;
            }
         }

         if (settings.Server == ServerType.Outlook
            && OutlookVersion.GetOutlookVersion() <= OutlookVersion.Outlook2003)
         {
            // Dalmevel is configured for Outlook 2007 or later, but Outlook 2003 or earlier are installed ...
            Logger.Log(LogLevels.Info, string.Format("Dalmevel is configured for Outlook 2007 or later, but Outlook 2003 or earlier has been detected. Switching to Redemption Integration."));
            settings.Server = ServerType.OutlookRedemption;
         }
         settings.ArchiveFolder = zdConfig.ArchiveFolder;
         settings.ArchiveOption = zdConfig.ArchiveOption;
         settings.SingleFolder = zdConfig.SingleFolder;
         settings.SaveDataAsCsv = zdConfig.SaveDataAsCsv;
         Folder.LoadFolders(zdConfig.GetFolders(), settings.MruFolders);
      }

      public static void RemoveMruFolder(ZDSettings settings, string folder)
      {
         if (settings.MruFolders.Contains(folder))
         {
            settings.MruFolders.Remove(folder);
         }                            
      }

      public static void ReloadSettingsFromFile()
      {
         settingsInstance = null;                
         settingsInstance = TheSettings;         
      }

      #region IDisposable Members

      public void Dispose()
      {
         if(this.BatesNumberFont != null)
         {
            this.BatesNumberFont.Dispose();
         }
      }

      #endregion
   }
}
