// Stand-in for the Lotus Notes/Domino interop (Interop.Domino): the members the code calls. NotesSession is the COM class
// of the Notes client; with no Notes client registered its creation fails as COM activation does.
using System.Runtime.InteropServices;

namespace Interop.Domino
{
    public enum MIME_ENCODING { ENC_NONE = 1725, ENC_IDENTITY_BINARY = 1730 }
    public enum EOL_TYPE { EOL_NONE = 5 }

    public class NotesSession
    {
        public NotesSession() { throw new COMException("Class not registered: Notes.NotesSession", unchecked((int)0x80040154)); }
        /// <summary>
        /// The password is ignored here; Domino uses it to initialize the session.
        /// </summary>
        public void Initialize(string Password = "") { }
        /// <summary>
        /// Gives null here; Domino returns a NotesDatabase object.
        /// </summary>
        public NotesDatabase GetDatabase(string Server, string DbFile, bool CreateOnFail = true) { return null; }
        /// <summary>
        /// Gives null here; Domino returns a new NotesStream.
        /// </summary>
        public NotesStream CreateStream() { return null; }
    }

    public interface NotesDatabase
    {
        bool IsOpen { get; }
        bool Open();
        NotesDocument CreateDocument();
    }

    public interface NotesDocument
    {
        bool SaveMessageOnSend { get; set; }
        object ReplaceItemValue(string ItemName, object Value);
        NotesMIMEEntity CreateMIMEEntity(string ItemName = "Body");
        bool CloseMIMEEntities(bool SaveChanges = false, string EntityItemName = "Body");
        void Send(bool AttachForm, ref object Recipients);
    }

    public interface NotesMIMEEntity
    {
        NotesMIMEEntity CreateChildEntity(NotesMIMEEntity NextSibling = null);
        NotesMIMEHeader CreateHeader(string HeaderName);
        void SetContentFromText(NotesStream Stream, string ContentType, MIME_ENCODING Encoding);
        void SetContentFromBytes(NotesStream Stream, string ContentType, MIME_ENCODING Encoding);
    }

    public interface NotesMIMEHeader
    {
        bool SetHeaderVal(string HeaderValue);
    }

    public interface NotesStream
    {
        int WriteText(string Text, EOL_TYPE EOL = EOL_TYPE.EOL_NONE);
        int Write(object Buffer);
        void Close();
        void Truncate();
    }
}
