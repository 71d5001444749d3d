/*
 * Copies a document's file into one or more archive folders with metadata files beside each copy,
 * and reads that metadata back. Archive picks the locations from the document or the settings and
 * adds a document-type or date subfolder. It then copies the file under a unique name and writes a
 * .zdx XML file through WriteMetadataXml, plus a .csv through WriteMetadataCsv in single-folder
 * mode. GetFieldFromMetadata and PopulateDocumentFromMetadata read the element layout that
 * WriteMetadataXml produces. ArchiveDocument wraps a web service client for deleting, checking and
 * downloading one stored file, and the two definition classes only hold settings.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using Dalmevel.Core;
using Dalmevel.DataModel.Enums;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Xml;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Web;
using System.Collections;
using Dalmevel.SharePointUtilities.DalmevelSharePointService;

namespace Dalmevel.Utilities
{
  /// <summary>
  /// Class for archiving the zetadoc pdf file.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible( false )]
  public class ZdArchive
  {
    #region Constants
    const string sharepointHttpMark = "http:";
    const string sharepointHttpsMark = "https:";
    /// <summary>
    /// A leading "file:" is stripped from a location, and the rest is trimmed, so "file: D:\Arc"
    /// and "D:\Arc" give the same folder.
    /// </summary>
    const string networkFolderMark = "file:";
    /// <summary>
    /// Compared case-sensitively with doc.ArchiveDocument: "no" turns archiving off for that
    /// document even when the setting is on, and "yes" turns it on even when the setting is off.
    /// </summary>
    const string archivingYesFlag = "yes";
    const string archivingNoFlag = "no";
    #endregion

    /// <summary>
    /// Empty constructor
    /// </summary>
    public ZdArchive()
    {
    }

    #region Public methods

    public static string Archive( Document doc, string fileName )
    {
      // The first step of the overload chain that ends in the four-argument Archive.
      return Archive( doc, fileName, true );
    }

    /// <summary>
    /// Archive the latest .zdf file.
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="fileName"></param>
    /// <param name="showErrors"></param>
    /// <returns>Archive folder path.</returns>
    public static string Archive( Document doc, string fileName, bool showErrors )
    {
      // Passes a null send result, so the metadata lists the document's intended recipients rather
      // than confirmed ones.
      return Archive( doc, fileName, true, null );
    }

    /// <summary>
    /// Archive the latest .zdf file.
    /// </summary>
    /// <param name="doc"></param>
    /// <param name="fileName"></param>
    /// <param name="showErrors"></param>
    /// <param name="result"></param>
    /// <returns>Archive folder path.</returns>
    public static string Archive( Document doc, string fileName, bool showErrors, SendResult result )
    {
      // Returns the folder of the last location whose folder was reached; it is set before the
      // copy, so it is returned even if the copy there then fails. The result is empty when
      // archiving is off, when no folder is found, or when an ArgumentException reaches the outer
      // handler.
      try
      {
        string archiveFolderPath = string.Empty;
        // A "no" flag takes priority over both the flag "yes" and the global archive setting.
        if (doc.ArchiveDocument == archivingNoFlag)
        {
          return archiveFolderPath;
        }
        if ( ZDSettings.TheSettings.ArchiveOption || doc.ArchiveDocument == archivingYesFlag )
        {
          string path = "";
          // && binds tighter than ||, so the document's ArchiveFolder is taken whenever it or
          // ArchiveStoreLocation is non-empty. If only ArchiveStoreLocation is set, ArchiveFolder
          // may be null; the check below turns that into an empty path, and nothing is archived.
          if ( doc.ArchiveFolder != null && doc.ArchiveFolder.Length > 0 ||
            doc.ArchiveStoreLocation != null && doc.ArchiveStoreLocation.Length > 0 )
          {
            path = doc.ArchiveFolder;
          }
          else if ( Folder.mAllFolders.Contains( ZDSettings.TheSettings.ArchiveFolder ) )
            path = Folder.mAllFolders[ ZDSettings.TheSettings.ArchiveFolder ].ToString();

          if(path == null)
          {
            path = string.Empty;
          }

          // A semicolon separates several locations, and each one receives its own copy and
          // metadata.
          if ( path != null && path.Length > 0 )
          {
            // multiple storage locations can be supplied
            var paths = path.Split( ';' );
            // Each location has its own try block, so a listed failure at one location is logged
            // and the loop continues with the next.
            foreach ( var p in paths )
            {
              path = p.Trim();
              try
              {
                //Network archive support
                if ( path.IndexOf( networkFolderMark ) == 0 )
                {
                  path = path.Substring( networkFolderMark.Length ).Trim();

                }
                // In single-folder mode, the subfolder is named after ArchiveDocumentType, or else
                // ClassType, or is omitted when both are empty; otherwise a date subfolder is
                // used.
                if ( ZDSettings.TheSettings.SingleFolder )
                {
                  if ( doc.ArchiveDocumentType != null && doc.ArchiveDocumentType.Length > 0 )
                    path += @"\" + doc.ArchiveDocumentType;
                  else if ( doc.ClassType != null && doc.ClassType.Length > 0 )
                    path += @"\" + doc.ClassType;
                }
                else
                {
                  // The folder name is the third and fourth characters of today's year, followed
                  // by month and day padded to two digits, so month 3 becomes "03" and day 12
                  // stays "12".
                  path += @"\" + DateTime.Today.Year.ToString()[ 2 ] + DateTime.Today.Year.ToString()[ 3 ];
                  if ( DateTime.Today.Month < 10 )
                    path += "0";
                  path += DateTime.Today.Month.ToString();
                  if ( DateTime.Today.Day < 10 )
                    path += "0";
                  path += DateTime.Today.Day.ToString();
                }

                // CreateDirectory also builds any missing parent folders, so both a fresh date
                // folder and a fresh type folder are created in one call.
                if ( !Directory.Exists( path ) )
                {
                  Directory.CreateDirectory( path );
                  if ( string.IsNullOrEmpty( doc.ArchiveFolder ) )
                    archiveFolderPath = path;
                }

                archiveFolderPath = path;

                // Copy the .pdf file to the new location
                string ext = Path.GetExtension( fileName );
                // Joins the file-name part of doc.Name with the extension of the source file:
                // doc.Name "Report" and source "x.pdf" give "Report.pdf".
                string newPathAndFileName = path + @"\" + Path.GetFileName( doc.Name ) + ext;

                // If the file already exists in the archive, add (1), (2), (3) until we have a unique filename
                int counter = 1;
                string pathPlusFileName = newPathAndFileName;
                // The suffix is always built from the unnumbered name, so the candidates run
                // "Report (1).pdf", "Report (2).pdf" and so on, rather than "Report (1) (2).pdf".
                while ( File.Exists( newPathAndFileName ) )
                {
                  // Different counter for the filename (not the extension)
                  string counterFilename = Path.GetFileNameWithoutExtension( pathPlusFileName );
                  counterFilename += string.Format( " ({0})", counter );

                  // Reform the filename 
                  newPathAndFileName = path + @"\" + counterFilename + ext;
                  counter++;
                }

                // Copies without overwriting; if a file with this name appears between the check
                // and the copy, the resulting IOException is handled by the per-location catch.
                File.Copy( fileName, newPathAndFileName );

                // Create the associated *.zdx file, containing metadata
                string zdxPath = newPathAndFileName;
                // The metadata file takes the final, possibly numbered, name, so each archived
                // copy gets its own .zdx file.
                zdxPath = path + @"\" + Path.GetFileNameWithoutExtension( zdxPath ) + ".zdx";

                StreamWriter swMetaData = new StreamWriter( zdxPath );
                // The XmlTextWriter that WriteMetadataXml closes also closes this StreamWriter, so
                // the Close on the next line finds it already closed.
                WriteMetadataXml( swMetaData, doc, fileName, result );
                swMetaData.Close();

                // The CSV is written only when both single-folder mode and SaveDataAsCsv are on,
                // and it reuses the .zdx base name, for example "Report (1).csv".
                if ( ZDSettings.TheSettings.SingleFolder &&
                    ZDSettings.TheSettings.SaveDataAsCsv )
                {
                  zdxPath = path + @"\" + Path.GetFileNameWithoutExtension( zdxPath ) + ".csv";
                  StreamWriter csvmetadataFile = new StreamWriter( zdxPath );
                  WriteMetadataCsv( csvmetadataFile, doc, fileName, result );
                  csvmetadataFile.Close();
                }
              }
              catch ( Exception e )
              {
                // Every failure at this location is logged before deciding whether to rethrow it.
                Logger.Log( LogLevels.logERROR, e, "Client.Archive(): Failed to archive to " + path + " " + e.Message );

                // The listed types are swallowed so that the remaining locations still run; any
                // other exception ends the whole call, and the outer handler logs it a second time
                // and rethrows it.
                if ( !( e is ArgumentException ||
                  e is NullReferenceException ||
                  e is IOException ||
                  e is NotSupportedException ||
                  e is UnauthorizedAccessException ||
                  e is InvalidOperationException ||
                  e is System.Security.SecurityException ) )
                {
                  throw;
                }
              }
            }
          }
          return archiveFolderPath;
        }
        return archiveFolderPath;
      }
      catch ( Exception e )
      {
        // Handles failures outside the per-location loop, such as a null doc, as well as rethrown
        // ones; only an ArgumentException is turned into an empty result.
        Logger.Log( LogLevels.logERROR, e, "Client.Archive():" + e.Message );
        if ( e is ArgumentException )
          return string.Empty;
        throw;
      }
    }
    #endregion


    #region private methods
    private static void SaveInSharePoint( string fileName )
    {
      string path = "SOFTWARE\\Pribevel\\ZenvoVel";

      // Each read throws ApplicationException when the key or the named value is missing, so the
      // first missing one stops the remaining reads.
      ReadRegistryOption( Registry.LocalMachine, path, "User" );
      ReadRegistryOption( Registry.LocalMachine, path, "Password" );
      ReadRegistryOption( Registry.LocalMachine, path, "Domain" );
      ReadRegistryOption( Registry.LocalMachine, path, "Url" );
      ReadRegistryOption( Registry.LocalMachine, path, "Folder" );
      ReadRegistryOption( Registry.LocalMachine, path, "Computer" );
    }
    private static string ReadRegistryOption( RegistryKey key, string path, string keyName )
    {
      // OpenSubKey with only a path opens the key read-only, and the key is closed right after
      // reading. The "as string" cast means a value of a non-string registry type counts as
      // missing.
      key = key.OpenSubKey( path );
      if ( key == null )
        throw new ApplicationException( "Registry key cannot be found." );
      // Retrieving the string value
      string value = key.GetValue( keyName ) as string;
      key.Close();
      if ( value == null )
        throw new ApplicationException( "Registry value cannot be found." );
      return value;
    }


    /// <summary>
    /// Write the metadata of the archived file as comma separated values.
    /// </summary>
    /// <param name="streamWriter"></param>
    /// <param name="doc"></param>
    /// <param name="fileName"></param>
    /// <param name="result"></param>
    private static void WriteMetadataCsv( StreamWriter streamWriter, Document doc, String fileName, SendResult result )
    {
      // Writes one record with no line break: file name, time, user, type, quoted recipient
      // columns, subject, body and field values, each followed by a comma, so the record ends with
      // a comma.
      streamWriter.Write( Path.GetFileName( fileName ) + "," );
      streamWriter.Write( DateTime.Now.ToString() + "," );
      streamWriter.Write( ZDSettings.TheSettings.UserName + "," );

      // The same type fallback that Archive uses for the single-folder subfolder name.
      if ( doc.ArchiveDocumentType != null && doc.ArchiveDocumentType.Length > 0 )
        streamWriter.Write( doc.ArchiveDocumentType + "," );
      else
        streamWriter.Write( doc.ClassType + "," );

      // With a send result, only confirmed recipients are written, and the To, Cc and Bcc
      // addresses share one quoted column.
      if ( result != null )
      {
        // Write out list of email recipients
        string[] successEmails = result.SuccessEmailsTo.Trim().Split( ';' );
        streamWriter.Write( "\"" );
        foreach ( string email in successEmails )
        {
          if ( email.Trim().Length > 0 )
            streamWriter.Write( email.Trim() + "," );
        }
        // Write out cc and bcc recipients
        string[] successEmailsCc = result.SuccessEmailsCc.Trim().Split( ';' );
        foreach ( string email in successEmailsCc )
        {
          if ( email.Trim().Length > 0 )
            streamWriter.Write( email.Trim() + "," );
        }
        string[] successEmailsBcc = result.SuccessEmailsBcc.Trim().Split( ';' );
        foreach ( string email in successEmailsBcc )
        {
          if ( email.Trim().Length > 0 )
            streamWriter.Write( email.Trim() + "," );
        }
        streamWriter.Write( "\"," );

        // Write out list of fax recipients                                
        string[] successFaxes = result.SuccessFaxes.Trim().Split( ';' );
        // Faxes and printers each get their own quoted column after the email column.
        streamWriter.Write( "\"" );
        foreach ( string f in successFaxes )
        {
          if ( f.Trim().Length > 0 )
            streamWriter.Write( f.Trim() + "," );
        }
        streamWriter.Write( "\"," );

        // Write out list of printers used recipients                                
        string[] successPrinters = result.SuccessPrinters.Trim().Split( ';' );
        streamWriter.Write( "\"" );
        foreach ( string printer in successPrinters )
        {
          if ( printer.Trim().Length > 0 )
            streamWriter.Write( printer.Trim() + "," );
        }
        streamWriter.Write( "\"," );
      }
      else// attempted send only
      {
        // Write out intended recipients...            
        string[] tos = doc.DeliveryInfo.GetEmailTo();
        // Without a result, the intended addresses are written exactly as returned, with no
        // trimming, and the fax and printer columns are absent, so the record has two columns
        // fewer than with a result.
        streamWriter.Write( "\"" );
        foreach ( string to in tos )
          streamWriter.Write( to + "," );
        string[] ccs = doc.DeliveryInfo.GetEmailCc();
        foreach ( string cc in ccs )
          streamWriter.Write( cc + "," );
        string[] bccs = doc.DeliveryInfo.GetEmailBcc();
        foreach ( string bcc in bccs )
          streamWriter.Write( bcc + "," );
        streamWriter.Write( "\"," );
      }

      // Subject and body are written without quotes, so any comma in them adds extra columns.
      streamWriter.Write( doc.DeliveryInfo.Subject + "," );
      streamWriter.Write( doc.DeliveryInfo.BodyText + "," );

      foreach ( Field field in doc.Fields )
      {
        // A null field writes neither a value nor a comma, so it adds no column.
        if ( field == null )
          streamWriter.Write( string.Empty );
        else
          streamWriter.Write( field.Value + "," );
      }
    }

    /// <summary>
    /// Create structured XML file containing the metadata for the pdf file
    /// </summary>
    /// <param name="streamWriter"></param>
    /// <param name="doc"></param>
    /// <param name="fileName"></param>
    /// <param name="result"></param>
    private static void WriteMetadataXml( StreamWriter streamWriter, Document doc, String fileName, SendResult result )
    {
      // The element layout written here is the one GetFieldFromMetadata and
      // PopulateDocumentFromMetadata read back: ZdMetaData holds the name, time, user, ClassType
      // and AdditionalFields, then DeliveryInfo with Recipients and the email texts.
      XmlTextWriter writer = new XmlTextWriter( streamWriter );

      writer.WriteStartDocument();
      writer.WriteStartElement( "ZdMetaData" );
      writer.WriteElementString( "revision", "1.0" );
      writer.WriteElementString( "DocumentName", Path.GetFileName( fileName ) );
      writer.WriteElementString( "DateTime", DateTime.Now.ToString() );
      writer.WriteElementString( "Username", ZDSettings.TheSettings.UserName );
      writer.WriteElementString( "ClassType", doc.ClassType );

      writer.WriteStartElement( "AdditionalFields" );
      foreach ( Field field in doc.Fields )
      {
        // Each field key becomes an element name, and PopulateDocumentFromMetadata later uses each
        // child's element name as the key again.
        writer.WriteElementString( field.Key, field == null ? string.Empty : field.Value );
      }
      writer.WriteEndElement();

      writer.WriteStartElement( "DeliveryInfo" );
      writer.WriteStartElement( "Recipients" );
      // With a result, Recipients holds Emails, Faxs and Printers elements; without one, it holds
      // only Emails, with the intended addresses in To, Bcc, Cc order.
      if ( result != null )
      {
        writer.WriteStartElement( "Emails" );
        string[] successEmails = result.SuccessEmailsTo.Trim().Split( ';' );
        foreach ( string email in successEmails )
        {
          // Blank entries are skipped, but the kept ones are written untrimmed, unlike in the CSV.
          if ( email.Trim().Length > 0 )
            writer.WriteElementString( "EmailTo", email );
        }
        // cc and bcc recipients
        string[] successEmailsCc = result.SuccessEmailsCc.Trim().Split( ';' );
        foreach ( string email in successEmailsCc )
        {
          if ( email.Trim().Length > 0 )
            writer.WriteElementString( "EmailCc", email );
        }
        string[] successEmailsBcc = result.SuccessEmailsBcc.Trim().Split( ';' );
        foreach ( string email in successEmailsBcc )
        {
          if ( email.Trim().Length > 0 )
            writer.WriteElementString( "EmailBcc", email );
        }
        writer.WriteEndElement();
        writer.WriteStartElement( "Faxs" );
        string[] successFaxes = result.SuccessFaxes.Trim().Split( ';' );
        foreach ( string fax in successFaxes )
        {
          if ( fax.Trim().Length > 0 )
            writer.WriteElementString( "Fax", fax );
        }
        writer.WriteEndElement();

        writer.WriteStartElement( "Printers" );
        string[] successPrinters = result.SuccessPrinters.Trim().Split( ';' );
        foreach ( string printer in successPrinters )
        {
          if ( printer.Trim().Length > 0 )
            writer.WriteElementString( "Printer", printer );
        }
        writer.WriteEndElement();
      }
      else// attempted send only
      {
        writer.WriteStartElement( "Emails" );
        string[] tos = doc.DeliveryInfo.GetEmailTo();
        foreach ( string to in tos )
          writer.WriteElementString( "EmailTo", to );

        string[] bccs = doc.DeliveryInfo.GetEmailBcc();
        foreach ( string bcc in bccs )
          writer.WriteElementString( "EmailBcc", bcc );

        string[] ccs = doc.DeliveryInfo.GetEmailCc();
        foreach ( string cc in ccs )
          writer.WriteElementString( "EmailCc", cc );
        writer.WriteEndElement();
      }
      writer.WriteEndElement(); // end Recipients

      // These come after Recipients inside DeliveryInfo, which is where the readers look for them.
      writer.WriteElementString( "EmailSubject", doc.DeliveryInfo.Subject );
      writer.WriteElementString( "EmailBody", doc.DeliveryInfo.BodyText );
      writer.WriteElementString( "EmailFrom", doc.DeliveryInfo.EmailFrom );
      writer.WriteEndElement(); // end DeliveryInfo
      writer.WriteEndElement(); // end ZdMetaData
      // Closing the XmlTextWriter also closes the StreamWriter passed in.
      writer.Close();
    }

    /// <summary>
    /// Chooses what GetFieldFromMetadata returns; the numbers are set explicitly, so reordering the
    /// members does not change their values.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( false )]
    public enum FieldType
    {
      DocName = 0,
      DateTime = 1,
      UserName = 2,
      ClassType = 3,
      EmailTo = 4,
      EmailCc = 5,
      EmailBcc = 6,
      EmailSubject = 7,
      EmailBody = 8,
      FaxNumber = 9,
      EmailFrom = 10,
    }

    /// <summary>
    /// Retrieves a field from the file's metadata.
    /// </summary>
    /// <param name="xml"></param>
    /// <param name="field"></param>
    /// <returns></returns>
    public static string GetFieldFromMetadata( XmlDocument xml, FieldType field )
    {
      // Expects ZdMetaData as the root element; a missing element makes SelectSingleNode return
      // null, and the following InnerText access then throws NullReferenceException.
      XmlNode rootNode = xml.SelectSingleNode( "ZdMetaData" );

      string retVal = "";

      switch ( field )
      {
        case FieldType.DocName:
          retVal = rootNode.SelectSingleNode( "DocumentName" ).InnerText;
          break;
        case FieldType.DateTime:
          retVal = rootNode.SelectSingleNode( "DateTime" ).InnerText;
          break;
        case FieldType.UserName:
          retVal = rootNode.SelectSingleNode( "Username" ).InnerText;
          break;
        case FieldType.ClassType:
          retVal = rootNode.SelectSingleNode( "ClassType" ).InnerText;
          break;
        // List fields join the text of every matching element, each followed by "; ", so entries a
        // and b give "a; b; ", and no entries give "".
        case FieldType.EmailTo:
          XmlNode xdInfo = rootNode.SelectSingleNode( "DeliveryInfo" );
          XmlNode recipients = xdInfo.SelectSingleNode( "Recipients" );
          XmlNode emails = recipients.SelectSingleNode( "Emails" );
          XmlNodeList emailToList = emails.SelectNodes( "EmailTo" );
          foreach ( XmlNode n in emailToList )
            retVal += n.InnerText + "; ";          
          break;
        case FieldType.EmailCc:
          // same kind of stuff here
          xdInfo = rootNode.SelectSingleNode( "DeliveryInfo" );
          recipients = xdInfo.SelectSingleNode( "Recipients" );
          emails = recipients.SelectSingleNode( "Emails" );
          XmlNodeList emailCcList = emails.SelectNodes( "EmailCc" );
          foreach ( XmlNode n in emailCcList )
            retVal += n.InnerText + "; ";
          break;
        case FieldType.EmailBcc:
          xdInfo = rootNode.SelectSingleNode( "DeliveryInfo" );
          recipients = xdInfo.SelectSingleNode( "Recipients" );
          emails = recipients.SelectSingleNode( "Emails" );
          XmlNodeList emailBccList = emails.SelectNodes( "EmailBcc" );
          foreach ( XmlNode n in emailBccList )
            retVal += n.InnerText + "; ";          
          break;
        case FieldType.EmailSubject:
          XmlNode xdinfo = rootNode.SelectSingleNode( "DeliveryInfo" );
          retVal = xdinfo.SelectSingleNode( "EmailSubject" ).InnerText;
          break;
        case FieldType.EmailBody:
          xdinfo = rootNode.SelectSingleNode( "DeliveryInfo" );
          retVal = xdinfo.SelectSingleNode( "EmailBody" ).InnerText;
          break;
        case FieldType.EmailFrom:
          xdinfo = rootNode.SelectSingleNode( "DeliveryInfo" );
          retVal = xdinfo.SelectSingleNode( "EmailFrom" ).InnerText;
          break;
        // FaxNumber returns the empty initial value.
        case FieldType.FaxNumber:
          // Sorry, not yet implemented!
          break;
        // Reached only for numbers outside the declared members, such as a cast integer.
        default:
          Logger.Log( LogLevels.logERROR, "ZdArchive:GetFieldFromMetadata(): invalid FieldType" );
          break;
      }
      return retVal;
    }

    public static void PopulateDocumentFromMetadata( ref Document doc, XmlDocument xml )
    {
      // Appends recipients to the document's existing EmailTo, EmailCc and EmailBcc, each followed
      // by "; ", so a second call adds them again; subject, body, sender, name and ClassType are
      // overwritten instead.
      XmlNode meta = xml.SelectSingleNode( "ZdMetaData" );

      XmlNode deliveryInfo = meta.SelectSingleNode( "DeliveryInfo" );
      XmlNode recipients = deliveryInfo.SelectSingleNode( "Recipients" );
      XmlNode emails = recipients.SelectSingleNode( "Emails" );
      foreach ( XmlNode n in emails )
      {
        // Names are compared upper-cased, so differences in case still match; any other child of
        // Emails is ignored.
        switch ( n.Name.ToUpper() )
        {
          case "EMAILTO":
            doc.DeliveryInfo.EmailTo += n.InnerText + "; ";
            break;
          case "EMAILCC":
            doc.DeliveryInfo.EmailCc += n.InnerText + "; ";
            break;
          case "EMAILBCC":
            doc.DeliveryInfo.EmailBcc += n.InnerText + "; ";
            break;
          default:
            break;
        }
      }

      doc.DeliveryInfo.Subject = deliveryInfo.SelectSingleNode( "EmailSubject" ).InnerText;
      doc.DeliveryInfo.BodyText = deliveryInfo.SelectSingleNode( "EmailBody" ).InnerText;
      doc.DeliveryInfo.EmailFrom = deliveryInfo.SelectSingleNode( "EmailFrom" ).InnerText;

      XmlNode additionalFields = meta.SelectSingleNode( "AdditionalFields" );
      foreach ( XmlNode n in additionalFields )
      {
        // Each child of AdditionalFields is added with its element name as the key and its text as
        // the value.
        doc.Fields.AddField( n.Name, n.InnerText, false, DynamicsFieldType.ADDITIONAL, false );
      }

      string docName = meta.SelectSingleNode( "DocumentName" ).InnerText;
      // A lowercase ".pdf" is cut at its last occurrence: "Invoice.pdf" gives "Invoice"; without it
      // the name's extension, if any, is dropped instead.
      int indexOfExt = docName.LastIndexOf( ".pdf" );
      doc.Name = indexOfExt >= 0 ? docName.Remove( indexOfExt ) : Path.GetFileNameWithoutExtension( docName );
      // Requires a ClassType element; if it is missing, this line throws after the other values
      // have already been changed.
      doc.ClassType = meta.SelectSingleNode( "ClassType" ).InnerText;
    }
    #endregion

  }

  /// <summary>
  /// Class for create Document object by new version.
  /// </summary>
  public class ArchiveDocument : IDisposable
  {
    /// <summary>
    /// Appended directly to siteUrl, with no separator handling, to form the service endpoint.
    /// </summary>
    const string sharepointLinkSnippet = "/_vti_bin/DalmevelService.asmx";

    string name;
    public string Name
    {
      get { return name; }
      set { name = value; }
    }
    string documentType;
    public string DocumentType
    {
      get { return documentType; }
      set { documentType = value; }
    }

    IDictionary<string, object> documentProperties;
    public IDictionary<string, object> DocumentProperties
    {
      get { return documentProperties; }
      set { documentProperties = value; }
    }

    /// <summary>
    /// Empty means the instance is not tied to an archived file; Delete and Download return early
    /// in that case, while Exists does not check it.
    /// </summary>
    string fileUrl = string.Empty;


    /// <summary>
    /// Set only by the two-argument constructor; the parameterless one leaves both service and
    /// credential null.
    /// </summary>
    DalmevelService service;
    NetworkCredential credential;

    public ArchiveDocument()
    {
      // Creates only the property dictionary; without a service or file URL, Delete and Download
      // return early from this instance.
      documentProperties = new Dictionary<string, object>();
    }
    /// <param name="siteUrl"></param>
    /// <param name="fileUrl"></param>
    public ArchiveDocument( string siteUrl, string fileUrl )
    {
      documentProperties = new Dictionary<string, object>();
      // Uses the current process's default network credentials, and PreAuthenticate sends them
      // with the first request.
      credential = CredentialCache.DefaultNetworkCredentials;
      service = new DalmevelService();
      service.PreAuthenticate = true;
      service.Credentials = credential;
      service.Url = string.Format( "{0}{1}", siteUrl, sharepointLinkSnippet );
      
      this.fileUrl = fileUrl;
    }

    /// <summary>
    /// Returns the service's answer. A SOAP fault or an invalid cast is logged and gives false; any
    /// other exception is logged and rethrown.
    /// </summary>
    public bool Delete()
    {
      if ( fileUrl == string.Empty )
      {
        Logger.Log( LogLevels.logWARN, "ArchiveDocument.Delete(): ArchiveDocument object isn't associated with file in archive." );
        return false;
      }

      bool result = false;
      try
      {
        result = service.DeleteFile( fileUrl );
      }
      catch ( Exception ex )
      {
        Logger.Log( LogLevels.logERROR, ex, "ArchiveDocument.Delete(): " );

        if ( !( ex is SoapException ) &&
          //if there are some unexpected results
          !( ex is InvalidCastException ) )
          throw;
      }
      return result;
    }

    /// <summary>
    /// Follows the same error handling as Delete, but calls the service even when fileUrl is empty.
    /// </summary>
    public bool Exists()
    {
      bool result = false;
      try
      {
        result = service.IsFileExist( fileUrl );
      }
      catch ( Exception ex )
      {
        Logger.Log( LogLevels.logERROR, ex, "ArchiveDocument.Exists(): " );

        if ( !( ex is SoapException ) &&
          //if there are some unexpected results
          !( ex is InvalidCastException ) )
          throw;
      }
      return result;
    }

    /// <param name="destinationPathName"></param>
    /// <returns></returns>
    public string Download( string destinationPathName )
    {
      // The destination must have an extension, which is also kept when a numbered name is built.
      if ( Path.GetExtension( destinationPathName ) == string.Empty )
      {
        Logger.Log( LogLevels.logERROR, "ArchiveDocument.Download(): You haven't set file name to destinationPathName." );
        return string.Empty;
      }


      if ( fileUrl == string.Empty )
      {
        Logger.Log( LogLevels.logWARN, "ArchiveDocument.Download(): ArchiveDocument object isn't associated with file in archive." );
        return string.Empty;
      }
      byte[] b = null;
      string path = destinationPathName;

      FileStream fs = null;
      int counter = 1;
      string filename = System.IO.Path.GetFileName( path );
      string filedir = System.IO.Path.GetDirectoryName( path );
      string filenamewithoutexp = System.IO.Path.GetFileNameWithoutExtension( filename );
      string filenameexp = System.IO.Path.GetExtension( filename );
      // Never overwrites an existing file: "a.pdf" becomes "a (1).pdf", then "a (2).pdf", and so
      // on, in the same folder.
      while ( File.Exists( path ) )
      {
        path = String.Format( @"{0}\{1} ({2}){3}", filedir, filenamewithoutexp, counter, filenameexp );
        counter++;
      }
      try
      {
        // The whole file is loaded into memory and written out in a single call.
        b = service.LoadDocument( fileUrl );

        fs = new System.IO.FileStream( path, System.IO.FileMode.Create, System.IO.FileAccess.Write );
        fs.Write( b, 0, b.Length );
      }
      catch ( Exception ex )
      {
        Logger.Log( LogLevels.logERROR, ex, "ArchiveDocument.Download(): " );
        // Any failure returns an empty path, whether the exception is swallowed or rethrown.
        path = string.Empty;

        if ( !( ex is SoapException ) &&
          //if there are some unexpected results
          !( ex is InvalidCastException ) &&
          !( ex is UnauthorizedAccessException ) &&
          !( ex is ArgumentException ) &&
          !( ex is System.Security.SecurityException ) &&
          !( ex is System.IO.IOException ) &&
          !( ex is NotSupportedException ) )
          throw;
      }
      finally
      {
        // The stream is closed on both success and failure.
        if ( fs != null )
          fs.Close();
      }
      return path;
    }

    public string FileUrl
    {
      get { return fileUrl; }
    }



    /// <summary>
    /// Releases only the service client, and only when it was created.
    /// </summary>
    public void Dispose()
    {
      if ( service != null )
        service.Dispose();
    }
  }

  /// <summary>
  /// Definition of a document property in the archive.
  /// </summary>
  public class ArchiveDocumentPropertyDefinition
  {
    public ArchiveDocumentPropertyDefinition()
    {
    }
    string name;
    string displayName;
    string description;
    /// <summary>
    /// Defaults: text type, indexed, visible, and up to 255 characters.
    /// </summary>
    ColumnType type = ColumnType.Text;
    bool indexed = true;
    bool visible = true;
    int maxLength = 255;

    /// <summary>
    /// The name of the property
    /// </summary>
    public string Name
    {
      get { return name; }
      set { name = value; }
    }
    /// <summary>
    /// The display name of the property 
    /// </summary>
    public string DisplayName
    {
      get { return displayName; }
      set { displayName = value; }
    }
    /// <summary>
    /// The description of the property 
    /// </summary>
    public string Description
    {
      get { return description; }
      set { description = value; }
    }
    /// <summary>
    /// ColumnType, indicates the type of property.
    /// </summary>
    public ColumnType Type
    {
      get { return type; }
      set { type = value; }
    }
    /// <summary>
    /// specifies whether the property should be added as an indexed property of the document library.
    /// </summary>
    public bool Indexed
    {
      get { return indexed; }
      set { indexed = value; }
    }
    /// <summary>
    /// specifies whether the new property should be shown in the document library.
    /// </summary>
    public bool Visible
    {
      get { return visible; }
      set { visible = value; }
    }
    /// <summary>
    /// the maximum number of characters that the UI accepts as text for this property, assuming Single line of text.
    /// </summary>
    public int MaxLength
    {
      get { return maxLength; }
      set { maxLength = value; }
    }
  }

  /// <summary>
  /// Document type.
  /// </summary>
  public class ArchiveDocumentTypeDefinition
  {
    public ArchiveDocumentTypeDefinition()
    {
    }

    string name;
    string description;
    string parentDocumentType;

    /// <summary>
    /// The name of the content type
    /// </summary>
    public string Name
    {
      get { return name; }
      set { name = value; }
    }
    /// <summary>
    /// The description of the content type. 
    /// </summary>
    public string Description
    {
      get { return description; }
      set { description = value; }
    }
    /// <summary>
    /// If the folder exists, the parameter specifies the content type from which the created content type inherits.
    /// </summary>
    public string ParentDocumentType
    {
      get { return parentDocumentType; }
      set { parentDocumentType = value; }
    }
  }
}
