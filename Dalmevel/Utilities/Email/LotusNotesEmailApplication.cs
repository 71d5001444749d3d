/*
 * Sends an EmailMessage through a locally installed Lotus Notes client, either silently or by
 * opening a prepared memo in the Notes editor. SendEmail reads the server, mail file and decrypted
 * password from the shared settings, then passes the recipients, subject, HTML body and attachment
 * paths to one of two static builders. Both builders follow the same order: create a session, open
 * the mail database, create a Memo document, write a text/html MIME body, and add one MIME child
 * per attachment. They then close the MIME entities and either send the memo or save it and open
 * it in the UI.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Interop.Domino;
using Dalmevel.DataModel.Constants;
using Dalmevel.DataModel.Data;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;
using Dalmevel.Outlook;
using Dalmevel.Utilities;

namespace Dalmevel.Utilities.Email
{
  /// <summary>
  /// Implements IEmailApplication on top of BaseEmailApplication. Open and Close only change the
  /// inherited communicationWithApplicationOpen flag, and each send creates and releases its own
  /// Notes session.
  /// </summary>
  public class LotusNotesEmailApplication : BaseEmailApplication, IEmailApplication
  {
    private bool allowUI = true;
    /// <summary>
    /// Composite format for a registry path under SOFTWARE. SendSilentViaLotusNotes fills both
    /// placeholders to build the key that holds the IgnoreUNIDErrorRegKey value.
    /// </summary>
    private static string regFormatString = @"SOFTWARE\{0}\{1}";
    private static string IgnoreUNIDErrorRegKey = "IgnoreUNIDError";
    /// <summary>
    /// Written to the registry when the value is missing, so a missing value leaves UNID-error
    /// ignoring switched on.
    /// </summary>
    private static string YesValue = "Yes";
    /// <summary>
    /// Compared case-insensitively as a prefix: a stored value that starts with "no" switches
    /// UNID-error ignoring off.
    /// </summary>
    private static string NoValue = "No";

    public bool AllowUI
    {
      get
      {
        return this.allowUI;
      }
      set
      {
        this.allowUI = value;
      }
    }

    /// <summary>
    /// Chooses the interactive or silent path from showEmail, passing each one arrays copied from
    /// the message's lists plus EmailFrom. A null message throws ArgumentNullException. Other
    /// failures come back either as a result with Result false or as an ApplicationException from
    /// the chosen path.
    /// </summary>
    public SendEmailResult SendEmail(EmailMessage emailMessage, bool showEmail)
    {
      Logger.LogMethodStart();
      if (emailMessage == null)
        throw new ArgumentNullException("emailMessage");
      // Server name, mail file and password all come from the shared ZDSettings instance, so
      // changes made there take effect on the next call.
      ZDSettings theSettings = ZDSettings.TheSettings;
      string lotusServerName = theSettings.LotusServerName;
      string lotusServerMailFile = theSettings.LotusServerMailFile;
      // The password is stored encrypted in the settings and is decrypted here on each call.
      string password = Crypt.Instance.Decrypt(theSettings.LotusServerPassword);
      string messageBodyText = emailMessage.BodyText;
      string[] emailTo = emailMessage.EmailTo.ToArray();
      string[] emailCc = emailMessage.EmailCc.ToArray();
      string[] emailBcc = emailMessage.EmailBcc.ToArray();
      string subject = emailMessage.Subject;
      string bodyText = messageBodyText;
      string[] attachments = emailMessage.Attachments.ToArray();
      if (showEmail)
      {
        string toList = LotusNotesEmailApplication.GetAddressesFromArray(emailMessage.EmailTo.ToArray());
        string ccList = LotusNotesEmailApplication.GetAddressesFromArray(emailMessage.EmailCc.ToArray());
        string bccList = LotusNotesEmailApplication.GetAddressesFromArray(emailMessage.EmailBcc.ToArray());
        // Interactive path: the memo is saved and opened in the Notes editor rather than sent from
        // this code.
        return LotusNotesEmailApplication.SendWithUiViaLotusNotes(lotusServerName, lotusServerMailFile, password, emailTo, emailCc, emailBcc, subject, bodyText, attachments, emailMessage.EmailFrom);
      }
      // Silent path: the memo is built and sent through the Domino interop without showing any
      // window.
      return LotusNotesEmailApplication.SendSilentViaLotusNotes(lotusServerName, lotusServerMailFile, password, emailTo, emailCc, emailBcc, subject, bodyText, attachments, emailMessage.EmailFrom);
    }

    /// <summary>
    /// Builds the memo through late-bound COM calls starting from the Notes.NotesSession ProgID,
    /// saves it in the mail database and opens it in the Notes UI. No Send call is made here, so
    /// Result true means the memo was saved and opened in the editor. Each stage has its own catch
    /// that fills the Unsuccess fields. The finally block drops the COM references and forces a
    /// garbage collection.
    /// </summary>
    private static SendEmailResult SendWithUiViaLotusNotes(string serverName, string mailFileName, string password, string[] emailTo, string[] emailCc, string[] emailBcc, string subject, string bodyText, string[] files, string emailFrom)
    {
      SendEmailResult result = new SendEmailResult();
      Type notesSessionType;
      object notesSession;
      object database;
      object document;
      object uiWorkspace;
      object bodyMimeEntity;
      object stream = null;
      Type documentType;
      object htmlMimeEntity;
      try
      {
        // Comma-joined form of each list; for example {"a","b"} becomes "a, b". These strings are
        // used only to fill the result fields.
        string toList = LotusNotesEmailApplication.GetAddressesFromArray(emailTo);
        string ccList = LotusNotesEmailApplication.GetAddressesFromArray(emailCc);
        string bccList = LotusNotesEmailApplication.GetAddressesFromArray(emailBcc);
        try
        {
          // If the ProgID is not registered, GetTypeFromProgID returns null and CreateInstance
          // throws ArgumentNullException. That is an ArgumentException, so the catch below returns
          // a failure result instead of throwing.
          notesSessionType = Type.GetTypeFromProgID("Notes.NotesSession");
          notesSession = Activator.CreateInstance(notesSessionType);
        }
        catch (Exception ex)
        {
          Logger.Log(LogLevels.Error, ex, "Lotus Notes is not installed.");
          result.Result = false;
          // Result lists use semicolons, with a trailing one when the list is non-empty: "a, b"
          // becomes "a; b;", while an empty list stays "". Every result field in this class uses
          // the same formula.
          result.UnsuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailFrom = emailFrom;
          // The listed COM and reflection exception types, and their subclasses, end in a returned
          // failure result. Any other exception type is wrapped in ApplicationException and
          // thrown.
          if (!(ex is ExternalException) && !(ex is ArgumentException) && (!(ex is MissingMethodException) && !(ex is MemberAccessException)) && (!(ex is NotSupportedException) && !(ex is TargetException) && (!(ex is TypeLoadException) && !(ex is MethodAccessException))))
            throw new ApplicationException("Lotus Notes is not installed.", ex);
          return result;
        }
        try
        {
          // GETDATABASE is called with false as its third argument, which asks Notes not to create
          // the database when it cannot open it. COM errors here are ExternalException and produce
          // the failure result below.
          database = notesSessionType.InvokeMember("GETDATABASE", BindingFlags.InvokeMethod, (Binder) null, notesSession, new object[3]{ (serverName), (mailFileName), false });
        }
        catch (Exception ex)
        {
          Logger.Log(LogLevels.Error, ex, "Could not establish a connection with the Lotus Domino server.");
          result.Result = false;
          result.UnsuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailFrom = emailFrom;
          if (!(ex is ArgumentException) && !(ex is MissingFieldException) && (!(ex is MethodAccessException) && !(ex is TargetException)) && (!(ex is NotSupportedException) && !(ex is AmbiguousMatchException) && (!(ex is MissingMethodException) && !(ex is ExternalException))))
            throw new ApplicationException("Could not establish a connection with the Lotus Domino server.", ex);
          return result;
        }
        try
        {
          // notesSessionType is used to invoke members on other objects such as the database and
          // document. Late-bound COM calls dispatch by member name, so the target object decides
          // what actually runs.
          document = notesSessionType.InvokeMember("CREATEDOCUMENT", BindingFlags.InvokeMethod, (Binder) null, database, (object[]) null);
          // The recipient arrays are stored directly in SendTo, CopyTo and BlindCopyTo, so each
          // address becomes one value of a multi-value item.
          LotusNotesEmailApplication.ReplaceItemValue(notesSessionType, document, "Form", (object) "Memo");
          LotusNotesEmailApplication.ReplaceItemValue(notesSessionType, document, "SendTo", (object) emailTo);
          LotusNotesEmailApplication.ReplaceItemValue(notesSessionType, document, "CopyTo", (object) emailCc);
          LotusNotesEmailApplication.ReplaceItemValue(notesSessionType, document, "BlindCopyTo", (object) emailBcc);
          LotusNotesEmailApplication.ReplaceItemValue(notesSessionType, document, "Subject", (object) subject);
          Logger.Log(LogLevels.Trace, "Creating HTML body");
          // Body becomes a MIME item. Its first child holds the HTML text and later children hold
          // attachments, so the HTML part has to be created before the attachment loop.
          bodyMimeEntity = document.GetType().InvokeMember("CreateMIMEEntity", BindingFlags.InvokeMethod, (Binder) null, document, new object[1]{ ("Body") });
          Logger.Log(LogLevels.Trace, "Creating HTML body, child");
          htmlMimeEntity = bodyMimeEntity.GetType().InvokeMember("CreateChildEntity", BindingFlags.InvokeMethod, (Binder) null, bodyMimeEntity, (object[]) null);
          try
          {
            Logger.Log(LogLevels.Trace, "Creating HTML body, stream");
            stream = notesSessionType.InvokeMember("CreateStream", BindingFlags.InvokeMethod, (Binder) null, notesSession, (object[]) null);
            stream.GetType().InvokeMember("WriteText", BindingFlags.InvokeMethod, (Binder) null, stream, new object[1]{ bodyText });
            Logger.Log(LogLevels.Trace, "Creating HTML body, coping stream");
            // The method is looked up through the body entity's type but runs on htmlMimeEntity,
            // which is the target argument. The body is declared as HTML in ISO-8859-1 with no
            // transfer encoding.
            bodyMimeEntity.GetType().InvokeMember("SetContentFromText", BindingFlags.InvokeMethod, (Binder) null, htmlMimeEntity, new object[3]{ (stream), "text/html;charset=iso-8859-1", MIME_ENCODING.ENC_NONE });
            Logger.Log(LogLevels.Trace, "Creating HTML body, text/html;charset=iso-8859-1");
          }
          catch (Exception ex)
          {
            Logger.Log(LogLevels.Trace, ex, "Creating HTML body unexpected");
            // Rethrown so that the outer catch can decide between returning a failure result and
            // throwing ApplicationException.
            throw ex;
          }
          finally
          {
            // Runs on both success and failure, closing and truncating the stream after its text
            // has been handed to the MIME entity.
            if (stream != null)
            {
              Logger.Log(LogLevels.Trace, "Creating HTML body closing");
              stream.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, (Binder) null, stream, (object[]) null);
              stream.GetType().InvokeMember("Truncate", BindingFlags.InvokeMethod, (Binder) null, stream, (object[]) null);
            }
          }
          if (emailFrom != "")
          {
            if (emailFrom.Contains(";"))
              LotusNotesEmailApplication.ReplaceItemValue(notesSessionType, document, "From", (object) emailFrom.Substring(0, emailFrom.IndexOf(';')));
            else
              LotusNotesEmailApplication.ReplaceItemValue(notesSessionType, document, "From", (object) emailFrom);
          }
          // Each path in files becomes a child MIME entity of Body with Content-Type,
          // Content-Disposition and Content-ID headers. The last two carry the bare file name
          // returned by Path.GetFileName.
          foreach (string attachmentPath in files)
          {
            string fileName = Path.GetFileName(attachmentPath);
            Logger.Log(LogLevels.Trace, string.Format("Attachments: {1}({0})", (object) attachmentPath, (object) fileName), new object[0]);
            object attachmentMimeEntity = bodyMimeEntity.GetType().InvokeMember("CreateChildEntity", BindingFlags.InvokeMethod, (Binder) null, bodyMimeEntity, (object[]) null);
            Logger.Log(LogLevels.Trace, string.Format("Attachments: CreateChildEntity"), new object[0]);
            object mimeHeader = bodyMimeEntity.GetType().InvokeMember("CreateHeader", BindingFlags.InvokeMethod, (Binder) null, attachmentMimeEntity, new object[1]{ ("Content-Type") });
            Logger.Log(LogLevels.Trace, string.Format("Attachments: Content-Type"), new object[0]);
            mimeHeader.GetType().InvokeMember("SetHeaderVal", BindingFlags.InvokeMethod, (Binder) null, mimeHeader, new object[1]{ ("multipart/mixed") });
            Logger.Log(LogLevels.Trace, string.Format("Attachments: multipart/mixed"), new object[0]);
            mimeHeader = bodyMimeEntity.GetType().InvokeMember("CreateHeader", BindingFlags.InvokeMethod, (Binder) null, attachmentMimeEntity, new object[1]
            {
              ((object) "Content-Disposition")
            });
            Logger.Log(LogLevels.Trace, string.Format("Attachments: Content-Disposition"), new object[0]);
            mimeHeader.GetType().InvokeMember("SetHeaderVal", BindingFlags.InvokeMethod, (Binder) null, mimeHeader, new object[1]
            {
              ((object) ("attachment; filename=" + fileName))
            });
            Logger.Log(LogLevels.Trace, string.Format("attachment; filename={0}", (object) fileName), new object[0]);
            object contentIdHeader = bodyMimeEntity.GetType().InvokeMember("CreateHeader", BindingFlags.InvokeMethod, (Binder) null, attachmentMimeEntity, new object[1]
            {
              ((object) "Content-ID")
            });
            Logger.Log(LogLevels.Trace, string.Format("Attachments: Content-ID"), new object[0]);
            contentIdHeader.GetType().InvokeMember("SetHeaderVal", BindingFlags.InvokeMethod, (Binder) null, contentIdHeader, new object[1]
            {
              ((object) fileName)
            });
            Logger.Log(LogLevels.Trace, string.Format("Attachments: SetHeaderVal"), new object[0]);
            // FileMode.Open throws if the file does not exist. FileNotFoundException is not among
            // the outer catch's types, so it is wrapped in ApplicationException and thrown.
            using (System.IO.FileStream fileStream = System.IO.File.Open(attachmentPath, System.IO.FileMode.Open))
            {
              using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader((System.IO.Stream) fileStream))
              {
                try
                {
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: Open,BinaryReader"), new object[0]);
                  stream = notesSessionType.InvokeMember("CreateStream", BindingFlags.InvokeMethod, (Binder) null, notesSession, (object[]) null);
                  // The whole file is read into memory in one call, sized by the stream length.
                  var fileBytes = new System.IO.BinaryReader((System.IO.Stream)fileStream).ReadBytes((int)fileStream.Length);
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: new NotesStream"), new object[0]);

                  // Bytes are written in blocks of 32768, and chunkCount is length / 32768 + 1.
                  // For example, 70000 bytes gives blocks of 32768, 32768 and 4464. 65536 bytes
                  // gives two full blocks and then an empty one. An empty file gives a single
                  // empty block.
                  int writeLength = 32768;
                  var chunkCount = fileBytes.Length / writeLength + 1;

                  for (int i = 0; i < chunkCount; i++)
                  {
                    // The last iteration copies only length % writeLength bytes, so Array.Copy
                    // never reads past the end of fileBytes.
                    if (i == chunkCount - 1)
                    {
                      int lenLeft = fileBytes.Length % writeLength;
                      var chunk = new byte[lenLeft];
                      Array.Copy(fileBytes, i * writeLength, chunk, 0, lenLeft);
                      stream.GetType().InvokeMember("Write", BindingFlags.InvokeMethod, (Binder)null, stream, new object[1] { (chunk) });
                    }
                    else
                    {
                      var chunk = new byte[writeLength];
                      Array.Copy(fileBytes, i * writeLength, chunk, 0, writeLength);
                      stream.GetType().InvokeMember("Write", BindingFlags.InvokeMethod, (Binder)null, stream, new object[1] { (chunk) });
                    }
                  }
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: Write"), new object[0]);
                  // The content type comes from the file extension through
                  // ServiceConstants.GetMimeType, and the bytes are stored with identity binary
                  // encoding.
                  var mimeType = ServiceConstants.GetMimeType(System.IO.Path.GetExtension(attachmentPath));
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: mimetype {0}", mimeType));
                  bodyMimeEntity.GetType().InvokeMember("SetContentFromBytes", BindingFlags.InvokeMethod, (Binder) null, attachmentMimeEntity, new object[3]
                  {
                    ((object) stream),
                    ((object) mimeType),
                    ((object) MIME_ENCODING.ENC_IDENTITY_BINARY)
                  });
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: SetContentFromBytes"), new object[0]);
                }
                catch (Exception ex)
                {
                  Logger.Log(LogLevels.Trace, ex, "Creating Attachment unexpected");
                  throw ex;
                }
                finally
                {
                  // Closes the attachment stream whether or not the write succeeded. An exception
                  // from the try block still propagates after this runs.
                  if (stream != null)
                  {
                    Logger.Log(LogLevels.Trace, "Creating Attachment closing");
                    stream.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, (Binder) null, stream, (object[]) null);
                    stream.GetType().InvokeMember("Truncate", BindingFlags.InvokeMethod, (Binder) null, stream, (object[]) null);
                  }
                }
              }
            }
          }
          Logger.Log(LogLevels.Trace, "Creating HTML body closing body");
          // Commits the MIME entities built above to the Body item, with true meaning save the
          // changes. It has to come after the attachment loop so that every part is included.
          document.GetType().InvokeMember("CloseMIMEEntities", BindingFlags.InvokeMethod, (Binder) null, document, new object[2]
          {
            (true),
            ((object) "Body")
          });
          // Here SaveMessageOnSend is written as an item; the silent path sets the document
          // property of the same name instead.
          LotusNotesEmailApplication.ReplaceItemValue(notesSessionType, document, "SaveMessageOnSend", (object) true);
          documentType = document.GetType();
          string name = "ReplaceItemValue";
          BindingFlags invokeAttr = BindingFlags.InvokeMethod;
          object targetDocument = document;
          object[] args = new object[2];
          args[0] = (object) "postDate";
          int index = 1;
          // postDate holds the current date as a short date string, so its format follows the
          // current culture's short date pattern.
          DateTime now = DateTime.Now;
          string shortDateString = now.ToShortDateString();
          args[index] = (object) shortDateString;
          documentType.InvokeMember(name, invokeAttr, (Binder) null, targetDocument, args);
          // Saves the document into the mail database before the UI workspace opens it for
          // editing. The three arguments are force, make-response and mark-read, passed as true,
          // false and false.
          notesSessionType.InvokeMember("Save", BindingFlags.InvokeMethod, (Binder) null, document, new object[3]
          {
            (true),
            (false),
            (false)
          });
          // The UI workspace comes from its own ProgID; a failure to create it falls into the
          // outer catch.
          Type uiWorkspaceType = Type.GetTypeFromProgID("Notes.NotesUIWorkspace");
          uiWorkspace = Activator.CreateInstance(uiWorkspaceType);
          uiWorkspaceType.InvokeMember("OpenDatabase", BindingFlags.InvokeMethod, (Binder) null, uiWorkspace, new object[2]
          {
            (serverName),
            (mailFileName)
          });
          // Opens the saved document in the Notes editor. Whatever the user then does there is not
          // reported back to this method.
          uiWorkspaceType.InvokeMember("Editdocument", BindingFlags.InvokeMethod, (Binder) null, uiWorkspace, new object[6]
          {
            ((object) false),
            ((object) document),
            ((object) false),
            (""),
            (true),
            ((object) false)
          });
          // The success fields list the same addresses the caller passed, formatted the same way
          // as the failure fields.
          result.Result = true;
          result.SuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.SuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.SuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.SuccessEmailFrom = emailFrom;
          return result;
        }
        catch (Exception ex)
        {
          // Any failure between document creation and the editor call ends up here, whichever step
          // raised it.
          Logger.Log(LogLevels.Error, ex, " A problem was encountered attaching the PDF to the email.");
          result.Result = false;
          result.UnsuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailFrom = emailFrom;
          if (!(ex is ArgumentException) && !(ex is MissingFieldException) && (!(ex is MethodAccessException) && !(ex is TargetException)) && (!(ex is NotSupportedException) && !(ex is AmbiguousMatchException) && (!(ex is MissingMethodException) && !(ex is ExternalException))))
            throw new ApplicationException(" A problem was encountered attaching the PDF to the email.", ex);
          return result;
        }
      }
      finally
      {
        // Runs on every return and throw. It drops the COM references and forces a collection so
        // their wrappers become collectible right away rather than at some later collection.
        notesSession = null;
        database = null;
        document = null;
        uiWorkspace = null;
        GC.Collect();
      }
    }

    /// <summary>
    /// Builds and sends the memo through the early-bound Interop.Domino types and initialises the
    /// session with the password. The stages match SendWithUiViaLotusNotes, but attachments are
    /// written in a single Write call. Password and connection errors return a failure result only
    /// for ExternalException. A COM error about an existing UNID may be ignored, depending on a
    /// registry value.
    /// </summary>
    private static SendEmailResult SendSilentViaLotusNotes(string serverName, string mailFileName, string password, string[] emailTo, string[] emailCc, string[] emailBcc, string subject, string bodyText, string[] files, string emailFrom)
    {
      NotesSession notesSession;
      NotesDatabase notesDatabase;
      NotesDocument notesDocument;
      NotesMIMEEntity bodyMimeEntity = (NotesMIMEEntity) null;
      NotesStream notesStream = (NotesStream) null;
      SendEmailResult result = new SendEmailResult();
      string toList = LotusNotesEmailApplication.GetAddressesFromArray(emailTo);
      string ccList = LotusNotesEmailApplication.GetAddressesFromArray(emailCc);
      string bccList = LotusNotesEmailApplication.GetAddressesFromArray(emailBcc);
      try
      {
        try
        {
          notesSession = new NotesSession();
        }
        catch (Exception ex)
        {
          Logger.Log(LogLevels.Error, ex, "Lotus Notes is not installed.");
          result.Result = false;
          result.UnsuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailFrom = emailFrom;
          if (!(ex is ExternalException) && !(ex is ArgumentException) && (!(ex is MissingMethodException) && !(ex is MemberAccessException)) && (!(ex is NotSupportedException) && !(ex is TargetException) && (!(ex is TypeLoadException) && !(ex is MethodAccessException))))
            throw new ApplicationException("Lotus Notes is not installed.", ex);
          return result;
        }
        try
        {
          // A COMException from Initialize is an ExternalException and ends in a failure result.
          // Any other exception type is wrapped in ApplicationException and thrown.
          notesSession.Initialize(password);
        }
        catch (Exception ex)
        {
          Logger.Log(LogLevels.Error, ex, "Incorrect Lotus Notes password.");
          result.Result = false;
          result.UnsuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailFrom = emailFrom;
          if (!(ex is ExternalException))
            throw new ApplicationException("Incorrect Lotus Notes password", ex);
          return result;
        }
        try
        {
          // The database is opened explicitly if GetDatabase returned it closed. The false
          // argument asks Notes not to create the database.
          notesDatabase = notesSession.GetDatabase(serverName, mailFileName, false);
          if (!notesDatabase.IsOpen)
            notesDatabase.Open();
        }
        catch (Exception ex)
        {
          Logger.Log(LogLevels.Error, ex, "Could not establish a connection with the Lotus Domino server.");
          result.Result = false;
          result.UnsuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailFrom = emailFrom;
          if (!(ex is ExternalException))
            throw new ApplicationException("Could not establish a connection with the Lotus Domino server.", ex);
          return result;
        }
        try
        {
          notesDocument = notesDatabase.CreateDocument();
          notesDocument.ReplaceItemValue("Form", (object) "Memo");
          // Recipients are logged joined with commas before they are stored in the document.
          Logger.Log(LogLevels.Trace, "Passing recipients: {0}", new object[] {(object) string.Join(", ", emailTo)});
          notesDocument.ReplaceItemValue("SendTo", (object) emailTo);
          notesDocument.ReplaceItemValue("CopyTo", (object) emailCc);
          notesDocument.ReplaceItemValue("BlindCopyTo", (object) emailBcc);
          notesDocument.ReplaceItemValue("Subject", (object) subject);
          Logger.Log(LogLevels.Trace, "Creating HTML body");
          bodyMimeEntity = notesDocument.CreateMIMEEntity("Body");
          Logger.Log(LogLevels.Trace, "Creating HTML body, child");
          // Passing null appends the new child as the last child of Body. The HTML part therefore
          // comes first, and attachments follow in the order of files.
          NotesMIMEEntity htmlMimeEntity = bodyMimeEntity.CreateChildEntity((NotesMIMEEntity) null);
          try
          {
            Logger.Log(LogLevels.Trace, "Creating HTML body, stream");
            notesStream = notesSession.CreateStream();
            // EOL_NONE writes the HTML without adding a line terminator.
            notesStream.WriteText(bodyText, EOL_TYPE.EOL_NONE);
            Logger.Log(LogLevels.Trace, "Creating HTML body, coping stream");
            htmlMimeEntity.SetContentFromText(notesStream, "text/html;charset=iso-8859-1", MIME_ENCODING.ENC_NONE);
            Logger.Log(LogLevels.Trace, "Creating HTML body, text/html;charset=iso-8859-1");
          }
          catch (Exception ex)
          {
            Logger.Log(LogLevels.Trace, ex, "Creating HTML body unexpected");
            throw ex;
          }
          finally
          {
            if (notesStream != null)
            {
              Logger.Log(LogLevels.Trace, "Creating HTML body closing");
              notesStream.Close();
              notesStream.Truncate();
            }
          }
          if (emailFrom != "")
          {
            if (emailFrom.Contains(";"))
              notesDocument.ReplaceItemValue("From", (object) emailFrom.Substring(0, emailFrom.IndexOf(';')));
            else
              notesDocument.ReplaceItemValue("From", (object) emailFrom);
          }
          foreach (string attachmentPath in files)
          {
            string fileName = Path.GetFileName(attachmentPath);
            Logger.Log(LogLevels.Trace, string.Format("Attachments: {1}({0})", (object) attachmentPath, (object) fileName));
            NotesMIMEEntity attachmentMimeEntity = bodyMimeEntity.CreateChildEntity((NotesMIMEEntity) null);
            Logger.Log(LogLevels.Trace, string.Format("Attachments: CreateChildEntity"));
            NotesMIMEHeader notesMimeHeader = attachmentMimeEntity.CreateHeader("Content-Type");
            Logger.Log(LogLevels.Trace, string.Format("Attachments: Content-Type"));
            notesMimeHeader.SetHeaderVal("multipart/mixed");
            Logger.Log(LogLevels.Trace, string.Format("Attachments: multipart/mixed"));
            notesMimeHeader = attachmentMimeEntity.CreateHeader("Content-Disposition");
            Logger.Log(LogLevels.Trace, string.Format("Attachments: Content-Disposition"));
            notesMimeHeader.SetHeaderVal("attachment; filename=" + fileName);
            Logger.Log(LogLevels.Trace, string.Format("attachment; filename={0}", (object) fileName));
            notesMimeHeader = attachmentMimeEntity.CreateHeader("Content-ID");
            Logger.Log(LogLevels.Trace, string.Format("Attachments: Content-ID"));
            notesMimeHeader.SetHeaderVal(fileName);
            Logger.Log(LogLevels.Trace, string.Format("Attachments: SetHeaderVal"));
            using (FileStream fileStream = File.Open(attachmentPath, FileMode.Open))
            {
              using (BinaryReader binaryReader = new BinaryReader((Stream) fileStream))
              {
                try
                {
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: Open,BinaryReader"));
                  notesStream = notesSession.CreateStream();
                  // The whole file is read into memory and then passed to the Notes stream in one
                  // Write call, unlike the chunked writes of the interactive path.
                  var fileBytes = new BinaryReader((Stream)fileStream).ReadBytes((int)fileStream.Length);
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: new NotesStream"));
                  notesStream.Write((object) fileBytes);
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: Write"));
                  var mimeType = ServiceConstants.GetMimeType(Path.GetExtension(attachmentPath));
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: mimetype {0}", mimeType));
                  attachmentMimeEntity.SetContentFromBytes(notesStream, mimeType, MIME_ENCODING.ENC_IDENTITY_BINARY);
                  Logger.Log(LogLevels.Trace, string.Format("Attachments: SetContentFromBytes"));
                }
                catch (Exception ex)
                {
                  Logger.Log(LogLevels.Trace, ex, "Creating Attachment unexpected");
                  throw ex;
                }
                finally
                {
                  if (notesStream != null)
                  {
                    Logger.Log(LogLevels.Trace, "Creating Attachment closing");
                    notesStream.Close();
                    notesStream.Truncate();
                  }
                }
              }
            }
          }
          Logger.Log(LogLevels.Trace, "Creating HTML body closing body");
          notesDocument.CloseMIMEEntities(true, "Body");
          // Sets the document property so that a copy of the memo is kept in the mail database
          // when it is sent.
          notesDocument.SaveMessageOnSend = true;
          notesDocument.ReplaceItemValue("postDate", (object) DateTime.Now.ToShortDateString());
          try
          {
            Logger.Log(LogLevels.Trace, "Attempt sending without recipients parameter");
            NotesDocument documentToSend = notesDocument;
            bool receipt = false;
            object recipients = (object) "";
            // Send is called with false as its first argument and an empty recipients value; the
            // addresses come from the SendTo, CopyTo and BlindCopyTo items set above. recipients
            // is a local because the interop signature takes it by ref.
            documentToSend.Send(receipt, ref recipients);
          }
          catch (COMException ex)
          {
            // Only a COMException reaches this registry check. The value is read from the HKLM key
            // built from regFormatString, and "Yes" is written there if it is absent.
            string keyNameInHKLM = string.Format(LotusNotesEmailApplication.regFormatString, (object) "Pribevel", (object) "ZenvoVel");
            string ignoreValue = CommonFunctions.ReadHKLMRegistryValueOrWriteIfNotThere<string>(keyNameInHKLM, LotusNotesEmailApplication.IgnoreUNIDErrorRegKey, LotusNotesEmailApplication.YesValue);
            // Ignoring stays on unless the stored value starts with "no" in any letter case. Null,
            // "Yes" or "yes" keep it on, while "No" or "NO" switch it off.
            bool ignoreUnidError = ignoreValue == null || !ignoreValue.ToLower().StartsWith(LotusNotesEmailApplication.NoValue.ToLower());
            // A matching UNID message is logged and treated as sent, so the method still reports
            // success. Any other COMException is rethrown and, being an ExternalException, ends in
            // the failure result below.
            if (ignoreUnidError && ex.Message.Contains("Database already contains a document with this ID (UNID)"))
              Logger.Log(LogLevels.Trace, (Exception) ex, "UNID exception detected. Ignoring");
            else
              throw ex;
          }
          Logger.Log(LogLevels.Trace, "Sent without recipients parameter successfully");
          result.Result = true;
          result.SuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.SuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.SuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.SuccessEmailFrom = emailFrom;
          return result;
        }
        catch (Exception ex)
        {
          Logger.Log(LogLevels.Error, ex, " A problem was encountered attaching the PDF to the email.");
          result.Result = false;
          result.UnsuccessEmailsTo = toList.Replace(',', ';') + (toList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsCc = ccList.Replace(',', ';') + (ccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailsBcc = bccList.Replace(',', ';') + (bccList.Trim().Length > 0 ? ";" : "");
          result.UnsuccessEmailFrom = emailFrom;
          // Only ArgumentException and ExternalException, which covers COMException, produce a
          // returned failure result. Others, such as a missing attachment file, are wrapped in
          // ApplicationException and thrown.
          if (!(ex is ArgumentException) && !(ex is ExternalException))
            throw new ApplicationException(" A problem was encountered attaching the PDF to the email.", ex);
          return result;
        }
      }
      finally
      {
        // Runs on every return and throw, dropping the interop references and forcing a
        // collection.
        notesSession = null;
        notesDatabase = null;
        notesDocument = null;
        GC.Collect();
      }
    }

    /// <summary>
    /// Joins the addresses with ", " between items and nothing after the last one. {"a"} gives "a",
    /// {"a","b","c"} gives "a, b, c", and an empty array gives "". The array must not be null,
    /// because Length is read first.
    /// </summary>
    private static string GetAddressesFromArray(string[] addresses)
    {
      StringBuilder stringBuilder = new StringBuilder();
      for (int index = 0; index < addresses.Length - 1; ++index)
        stringBuilder.AppendFormat("{0}, ", (object) addresses[index]);
      if (addresses.Length > 0)
        stringBuilder.Append(addresses[addresses.Length - 1]);
      return stringBuilder.ToString();
    }

    /// <summary>
    /// Late-bound helper for the interactive path. It invokes ReplaceItemValue by name on target,
    /// replacing the named item's value in the document.
    /// </summary>
    private static void ReplaceItemValue(Type type, object target, string item, object value)
    {
      type.InvokeMember("ReplaceItemValue", BindingFlags.InvokeMethod, (Binder) null, target, new object[2]
      {
        (item),
        (value)
      });
    }

    /// <summary>
    /// Only marks communication as open through the base flag; no Notes session is created until
    /// SendEmail runs.
    /// </summary>
    public void Open()
    {
      this.OpenCommunicationWithApplication();
    }

    /// <summary>
    /// Delegates the check to the base class's VerifyEmailMessageAsSendable.
    /// </summary>
    public void ValidateEmailMessage(EmailMessage emailMessage)
    {
      this.VerifyEmailMessageAsSendable(emailMessage);
    }

    /// <summary>
    /// Only clears the base flag; the sessions that SendEmail creates are released inside each send
    /// method.
    /// </summary>
    public void Close()
    {
      this.CloseCommunicationWithApplication();
    }

    public event EventHandler UserCancelledSending;

    private bool allowUnresolvedRecipients;

    public bool AllowUnresolvedRecipients
    {
      get
      {
        return this.allowUnresolvedRecipients;
      }
      set
      {
        this.allowUnresolvedRecipients = value;
      }
    }

    protected override void OpenCommunicationWithApplication()
    {
      this.communicationWithApplicationOpen = true;
    }

    protected override void CloseCommunicationWithApplication()
    {
      this.communicationWithApplicationOpen = false;
    }
  }
}
