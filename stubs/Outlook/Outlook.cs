// Stand-in for the Outlook object model (Microsoft.Office.Interop.Outlook): the members the code calls. Mail items live as
// .msg files in folders under the local application data folder (MsgKit writes them, MsgReader reads them); there is no
// address book, so a recipient resolves when it is a well-formed SMTP address.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }
    public enum OlBodyFormat { olFormatPlain = 1, olFormatHTML = 2 }
    public enum OlAttachmentType { olByValue = 1 }
    public enum OlMailRecipientType { olOriginator = 0, olTo = 1, olCC = 2, olBCC = 3 }
    public enum OlDefaultFolders { olFolderDeletedItems = 3, olFolderOutbox = 4, olFolderDrafts = 16 }
    public enum OlWindowState { olMaximized = 0, olNormalWindow = 2 }
    public enum OlInspectorClose { olDiscard = 1 }
    public enum OlRecipientSelectors { olShowNone = 0 }

    public delegate void ItemEvents_SendEventHandler(ref bool Cancel);
    public delegate void ItemEvents_CloseEventHandler(ref bool Cancel);
    public delegate void InspectorEvents_CloseEventHandler();

    public interface ItemEvents_Event
    {
        event ItemEvents_SendEventHandler Send;
        event ItemEvents_CloseEventHandler Close;
    }

    public interface InspectorEvents_Event
    {
        event InspectorEvents_CloseEventHandler Close;
    }

    public class Application
    {
        readonly NameSpace session = new NameSpace();
        public NameSpace Session { get { return session; } }
        /// <summary>
        /// Any type string gives the same NameSpace here; Outlook accepts only "MAPI".
        /// </summary>
        public NameSpace GetNamespace(string type) { return session; }
        public MailItem CreateItem(OlItemType itemType) { return new MailItem(); }
    }

    public class ApplicationClass : Application { }

    public class NameSpace
    {
        public static string StoreFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Outlook");
        readonly SyncObjects syncObjects = new SyncObjects();

        /// <summary>
        /// Logon does nothing here; Outlook logs on to a profile.
        /// </summary>
        public void Logon(object Profile = null, object Password = null, object ShowDialog = null, object NewSession = null) { }
        public SyncObjects SyncObjects { get { return syncObjects; } }
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder) { return MAPIFolder.Of(folder); }
        public SelectNamesDialog GetSelectNamesDialog() { return new SelectNamesDialog(); }

        public object OpenSharedItem(string path)
        {
            if (!File.Exists(path)) throw new COMException("Cannot open file: " + path, unchecked((int)0x80030002));
            return MailItem.Load(path);
        }
    }

    public class SyncObjects
    {
        public SyncObject this[int index] { get { if (index != 1) throw new COMException("Array index out of bounds.", unchecked((int)0x8002000B)); return new SyncObject(); } }
    }

    // Sent items are already in the outbox folder; there is no server to synchronise with.
    public class SyncObject
    {
        public void Start() { }
    }

    public class MAPIFolder
    {
        /// <summary>
        /// FolderPath here is a directory on disk under NameSpace.StoreFolder, such as Outbox or
        /// Drafts; in Outlook it is the folder's path in the store, which begins with two
        /// backslashes.
        /// </summary>
        public string FolderPath { get; private set; }

        internal static MAPIFolder Of(OlDefaultFolders folder)
        {
            string name = folder == OlDefaultFolders.olFolderDeletedItems ? "Deleted Items" : folder.ToString().Substring(8);
            string path = Path.Combine(NameSpace.StoreFolder, name);
            Directory.CreateDirectory(path);
            return new MAPIFolder { FolderPath = path };
        }
    }

    public class MailItem : ItemEvents_Event
    {
        Recipients recipients;
        readonly Attachments attachments = new Attachments();
        Inspector inspector;
        ItemEvents_SendEventHandler sendHandlers;
        ItemEvents_CloseEventHandler closeHandlers;

        public MailItem() { recipients = new Recipients(); MessageClass = "IPM.Note"; Subject = ""; Body = ""; }

        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public OlBodyFormat BodyFormat { get; set; }
        public string SentOnBehalfOfName { get; set; }
        public string MessageClass { get; set; }
        public DateTime ReceivedTime { get; set; }
        public string SenderEmailType { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public bool Sent { get; private set; }
        public string FilePath { get; private set; }
        public Recipients Recipients { get { return recipients; } }
        public Attachments Attachments { get { return attachments; } }
        public string To { get { return Names(OlMailRecipientType.olTo); } }
        public string CC { get { return Names(OlMailRecipientType.olCC); } }
        public string BCC { get { return Names(OlMailRecipientType.olBCC); } }
        public Inspector GetInspector { get { return inspector ?? (inspector = new Inspector(this)); } }

        event ItemEvents_SendEventHandler ItemEvents_Event.Send { add { sendHandlers += value; } remove { sendHandlers -= value; } }
        event ItemEvents_CloseEventHandler ItemEvents_Event.Close { add { closeHandlers += value; } remove { closeHandlers -= value; } }

        string Names(OlMailRecipientType type)
        {
            return string.Join("; ", recipients.Cast<Recipient>().Where(r => r.Type == (int)type).Select(r => r.Name));
        }

        /// <summary>
        /// Send here raises the Send handlers, checks and resolves the recipients, writes the item
        /// as a .msg into the Outbox directory and closes its window; nothing is delivered, unlike
        /// Outlook.
        /// </summary>
        public void Send()
        {
            bool cancel = false;
            sendHandlers?.Invoke(ref cancel);
            if (cancel) return;
            if (!recipients.Cast<Recipient>().Any(r => r.Type != (int)OlMailRecipientType.olOriginator))
                throw new COMException("There must be at least one name or contact group in the To, Cc, or Bcc box.", unchecked((int)0x80004005));
            foreach (Recipient r in recipients)
                if (!r.Resolve()) throw new COMException("Outlook does not recognize one or more names.", unchecked((int)0x80004005));
            Sent = true;
            SaveTo(MAPIFolder.Of(OlDefaultFolders.olFolderOutbox));
            Close(OlInspectorClose.olDiscard);
        }

        public void Save() { SaveTo(FilePath != null ? new MAPIFolder() : MAPIFolder.Of(OlDefaultFolders.olFolderDrafts)); }

        public object Copy()
        {
            MailItem copy = (MailItem)MemberwiseClone();
            copy.recipients = new Recipients(recipients.Cast<Recipient>());
            copy.inspector = null; copy.sendHandlers = null; copy.closeHandlers = null; copy.FilePath = null;
            return copy;
        }

        public object Move(MAPIFolder folder)
        {
            string old = FilePath;
            FilePath = null;
            SaveTo(folder);
            if (old != null && old != FilePath) File.Delete(old);
            return this;
        }

        /// <summary>
        /// Delete removes the .msg file outright; Outlook moves the item to Deleted Items unless it
        /// is already there.
        /// </summary>
        public void Delete()
        {
            if (FilePath != null) File.Delete(FilePath);
            FilePath = null;
        }

        public void Display(object Modal = null) { GetInspector.Show(Modal is bool && (bool)Modal); }

        /// <summary>
        /// SaveMode is ignored and nothing is saved, and a Close handler that sets Cancel does not
        /// keep the window open, unlike Outlook.
        /// </summary>
        public void Close(OlInspectorClose SaveMode)
        {
            bool cancel = false;
            closeHandlers?.Invoke(ref cancel);
            if (inspector != null) inspector.Hide();
        }

        void SaveTo(MAPIFolder folder)
        {
            string dir = folder.FolderPath ?? Path.GetDirectoryName(FilePath);
            string path = FilePath ?? Path.Combine(dir, Guid.NewGuid().ToString("N") + ".msg");
            string from = string.IsNullOrEmpty(SentOnBehalfOfName) ? Environment.UserName : SentOnBehalfOfName;
            using (var email = new MsgKit.Email(new MsgKit.Sender(from, from), new MsgKit.Representing(from, from), Subject ?? ""))
            {
                foreach (Recipient r in recipients)
                {
                    if (r.Type == (int)OlMailRecipientType.olCC) email.Recipients.AddCc(r.Address ?? r.Name, r.Name);
                    else if (r.Type == (int)OlMailRecipientType.olBCC) email.Recipients.AddBcc(r.Address ?? r.Name, r.Name);
                    else if (r.Type == (int)OlMailRecipientType.olTo) email.Recipients.AddTo(r.Address ?? r.Name, r.Name);
                }
                email.BodyText = Body ?? "";
                if (BodyFormat == OlBodyFormat.olFormatHTML) email.BodyHtml = HTMLBody;
                if (Sent) email.SentOn = DateTime.Now;
                foreach (Attachment a in attachments) email.Attachments.Add(a.PathName, -1, false, a.DisplayName);
                email.Save(path);
            }
            FilePath = path;
        }

        internal static MailItem Load(string path)
        {
            using (var msg = new MsgReader.Outlook.Storage.Message(path))
            {
                // A message that is not an email gets its MsgReader type name as MessageClass
                // here, where Outlook gives an IPM class such as IPM.Appointment.
                MailItem item = new MailItem
                {
                    FilePath = path,
                    Subject = msg.Subject ?? "",
                    Body = msg.BodyText ?? "",
                    HTMLBody = msg.BodyHtml,
                    MessageClass = msg.Type == MsgReader.Outlook.MessageType.Email ? "IPM.Note" : msg.Type.ToString(),
                    ReceivedTime = (msg.ReceivedOn ?? msg.SentOn)?.LocalDateTime ?? File.GetLastWriteTime(path),
                    SenderName = msg.Sender?.DisplayName,
                    SenderEmailAddress = msg.Sender?.Email,
                    SenderEmailType = "SMTP",
                };
                foreach (var r in msg.Recipients)
                {
                    Recipient added = item.recipients.Add(r.Email ?? r.DisplayName);
                    added.Type = r.Type == MsgReader.Outlook.RecipientType.Cc ? 2 : r.Type == MsgReader.Outlook.RecipientType.Bcc ? 3 : 1;
                }
                return item;
            }
        }
    }

    public class Attachment
    {
        public string PathName { get; internal set; }
        public string DisplayName { get; internal set; }
    }

    public class Attachments : IEnumerable
    {
        readonly List<Attachment> items = new List<Attachment>();

        /// <summary>
        /// Type and Position are ignored here and only the path is kept; the file is read when the
        /// item is saved, so it must still exist then, while Outlook copies a by-value file when it
        /// is added.
        /// </summary>
        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            string path = (string)Source;
            if (!File.Exists(path)) throw new COMException("Cannot find this file.", unchecked((int)0x80070002));
            Attachment a = new Attachment { PathName = path, DisplayName = (DisplayName as string) ?? Path.GetFileName(path) };
            items.Add(a);
            return a;
        }

        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Recipients : IEnumerable
    {
        readonly List<Recipient> items = new List<Recipient>();
        public Recipients() { }
        internal Recipients(IEnumerable<Recipient> from) { foreach (Recipient r in from) { Recipient c = Add(r.Name); c.Type = r.Type; c.Resolved = r.Resolved; } }
        public int Count { get { return items.Count; } }
        public Recipient this[int index] { get { return items[index - 1]; } }

        public Recipient Add(string Name)
        {
            Recipient r = new Recipient(this, Name);
            items.Add(r);
            return r;
        }

        public void Remove(int Index) { items.RemoveAt(Index - 1); }
        internal int IndexOf(Recipient r) { return items.IndexOf(r) + 1; }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class Recipient
    {
        readonly Recipients owner;
        internal Recipient(Recipients owner, string name) { this.owner = owner; Name = name; Type = (int)OlMailRecipientType.olTo; }

        public string Name { get; private set; }
        public int Type { get; set; }
        public int Index { get { return owner.IndexOf(this); } }
        public bool Resolved { get; internal set; }
        public string Address { get { return Resolved ? Name : null; } }
        public AddressEntry AddressEntry { get { return new AddressEntry(); } }
        public PropertyAccessor PropertyAccessor { get { return new PropertyAccessor(this); } }

        public bool Resolve()
        {
            try { Resolved = new System.Net.Mail.MailAddress(Name).Address == Name.Trim(); }
            catch (FormatException) { Resolved = false; }
            catch (ArgumentException) { Resolved = false; }
            return Resolved;
        }
    }

    // Without an address book no entry is a contact, Exchange user or distribution list.
    public class AddressEntry
    {
        internal AddressEntry() { }
        public ContactItem GetContact() { return null; }
        public ExchangeUser GetExchangeUser() { return null; }
        public ExchangeDistributionList GetExchangeDistributionList() { return null; }
    }

    public class ContactItem
    {
        public string BusinessFaxNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string OtherFaxNumber { get; set; }
    }

    public class ExchangeUser { public PropertyAccessor PropertyAccessor { get; } }

    public class ExchangeDistributionList { public PropertyAccessor PropertyAccessor { get; } }

    public class PropertyAccessor
    {
        const string SmtpAddress = "http://schemas.microsoft.com/mapi/proptag/0x39FE001E";
        readonly Recipient recipient;
        internal PropertyAccessor(Recipient recipient) { this.recipient = recipient; }

        /// <summary>
        /// Only the SmtpAddress schema name is answered, and only for a recipient that resolves;
        /// any other property throws, while Outlook's accessor reads other MAPI properties too.
        /// </summary>
        public object GetProperty(string SchemaName)
        {
            if (recipient != null && SchemaName == SmtpAddress && recipient.Resolve()) return recipient.Address;
            throw new COMException("The property \"" + SchemaName + "\" is unknown or cannot be found.", unchecked((int)0x8004010F));
        }
    }

    // There is no address book to pick from, so the dialog always ends without a selection.
    public class SelectNamesDialog
    {
        readonly Recipients recipients = new Recipients();
        public bool ShowOnlyInitialAddressList { get; set; }
        public OlRecipientSelectors NumberOfRecipientSelectors { get; set; }
        public bool AllowMultipleSelection { get; set; }
        public Recipients Recipients { get { return recipients; } }
        public bool Display() { return false; }
    }

    // The mail item's window: a form with the item's recipients and subject and a Send button.
    public class Inspector : InspectorEvents_Event
    {
        readonly MailItem item;
        Form form;
        InspectorEvents_CloseEventHandler closeHandlers;
        internal Inspector(MailItem item) { this.item = item; }

        public OlWindowState WindowState
        {
            set { if (form != null) form.WindowState = value == OlWindowState.olMaximized ? FormWindowState.Maximized : FormWindowState.Normal; }
        }

        event InspectorEvents_CloseEventHandler InspectorEvents_Event.Close { add { closeHandlers += value; } remove { closeHandlers -= value; } }

        public void Close(OlInspectorClose SaveMode) { item.Close(SaveMode); }

        /// <summary>
        /// Closing this form from its own title bar raises no Close event here, while Outlook
        /// raises it however the window is closed; only Hide, reached through Close or Send, raises
        /// it.
        /// </summary>
        internal void Show(bool modal)
        {
            form = new Form { Name = "Inspector", Text = item.Subject + " - Message" };
            Button send = new Button { Name = "Send", Text = "Send", Dock = DockStyle.Bottom };
            send.Click += (s, e) => item.Send();
            form.Controls.Add(new Label { Text = "To: " + item.To + "\r\nSubject: " + item.Subject, Dock = DockStyle.Fill });
            form.Controls.Add(send);
            if (modal) form.ShowDialog(); else form.Show();
        }

        internal void Hide()
        {
            if (form == null) return;
            Form f = form;
            form = null;
            f.Close();
            closeHandlers?.Invoke();
        }
    }
}
