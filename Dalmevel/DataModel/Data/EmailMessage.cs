/*
 * Collects what is needed to send one e-mail, with attachments given either as file paths or as
 * named streams; ToString gives a one-line summary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.DataModel.Data
{
    /// <summary>
    /// An e-mail to send: sender, recipients, subject, body and attachments (file paths and named streams).
    /// </summary>
    public class EmailMessage
    {
        /// <summary>
        /// Every string and collection starts empty rather than null, so ToString can join and
        /// count them on a new message; BatchId stays Guid.Empty and EmailFormat its enum default
        /// until set.
        /// </summary>
        public EmailMessage()
        {
            EmailFrom = string.Empty;
            Subject = string.Empty;
            BodyText = string.Empty;
            DocumentName = string.Empty;
            EmailTo = new List<string>();
            EmailCc = new List<string>();
            EmailBcc = new List<string>();
            Attachments = new List<string>();
            AttachmentStreams = new Dictionary<string, Stream>();
        }

        public string EmailFrom { get; set; }
        public List<string> EmailTo { get; set; }
        public List<string> EmailCc { get; set; }
        public List<string> EmailBcc { get; set; }
        public string Subject { get; set; }
        public string BodyText { get; set; }
        public EmailFormats EmailFormat { get; set; }
        public List<string> Attachments { get; set; }
        public Dictionary<string, Stream> AttachmentStreams { get; set; }
        public Guid BatchId { get; set; }
        public string DocumentName { get; set; }

        public override string ToString()
        {
            // Recipients are joined with ';' and attachments are only counted, e.g. two To
            // addresses give "To: a@x;b@x" and two files give "Attachments: 2".
            return string.Format("From: {0}; To: {1}; Cc: {2}; Bcc: {3}; Subject: {4}; Format: {5}; Attachments: {6}; Attachment streams: {7}",
                EmailFrom, string.Join(";", EmailTo), string.Join(";", EmailCc), string.Join(";", EmailBcc),
                Subject, EmailFormat, Attachments.Count, AttachmentStreams.Count);
        }
    }
}
