// Stand-in for Redemption (ZenvoVel.Redemption): SafeMailItem, SafeRecipients, SafeRecipient, AddressEntry and MAPIUtils
// working on the Outlook stand-in's MailItem. There is no address book: the address book dialog returns no recipients.
using System.Collections;
using System.Collections.Generic;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZenvoVel.Redemption
{
    public class SafeMailItem
    {
        public object Item { get; set; }
        public string AuthKey { set { } }
        Outlook.MailItem Mail { get { return (Outlook.MailItem)Item; } }
        public SafeRecipients Recipients { get { return new SafeRecipients(Mail.Recipients); } }
        public string To { get { return Mail.To; } }
        public string CC { get { return Mail.CC; } }
        public string BCC { get { return Mail.BCC; } }
        public void Send() { Mail.Send(); }
    }

    public class SafeRecipients : IEnumerable
    {
        readonly Outlook.Recipients recipients;
        public SafeRecipients(Outlook.Recipients recipients) { this.recipients = recipients; }
        public int Count { get { return recipients.Count; } }
        public SafeRecipient this[int index] { get { return new SafeRecipient(recipients[index]); } }
        public SafeRecipient Add(string name) { return new SafeRecipient(recipients.Add(name)); }
        public void Remove(int index) { recipients.Remove(index); }

        public IEnumerator GetEnumerator()
        {
            List<SafeRecipient> list = new List<SafeRecipient>();
            foreach (Outlook.Recipient r in recipients) list.Add(new SafeRecipient(r));
            return list.GetEnumerator();
        }
    }

    public class SafeRecipient
    {
        readonly Outlook.Recipient recipient;
        public SafeRecipient(Outlook.Recipient recipient) { this.recipient = recipient; }
        public string Name { get { return recipient.Name; } }
        public string Address { get { return recipient.Address; } }
        public bool Resolved { get { return recipient.Resolved; } }
        public int Type { get { return recipient.Type; } set { recipient.Type = value; } }
        public AddressEntry AddressEntry { get { return recipient.Resolved ? new AddressEntry(recipient.Address) : null; } }
        public bool Resolve(bool ShowDialog = false) { return recipient.Resolve(); }
    }

    public class AddressEntry
    {
        const int PR_SMTP_ADDRESS = 0x39FE001E;
        readonly string address;
        public AddressEntry(string address) { this.address = address; }
        public string SMTPAddress { get { return address; } }
        public object this[int propTag] { get { return propTag == PR_SMTP_ADDRESS ? address : null; } }
    }

    public class MAPIUtils
    {
        public string AuthKey { set { } }
        /// <summary>
        /// Does nothing here, whereas Redemption's DeliverNow starts delivery of queued mail.
        /// </summary>
        public void DeliverNow(int Flags = 0, int ParentWndHandle = 0) { }
        public SafeRecipients AddressBook(object Recipients = null, object Title = null, object OneAddress = null, object ForceResolution = null, object RecipLists = null, object ToLabel = null, object CcLabel = null, object BccLabel = null, object ParentWindow = null)
        {
            return new SafeRecipients(new Outlook.Recipients());
        }
        public void Cleanup() { }
    }
}
