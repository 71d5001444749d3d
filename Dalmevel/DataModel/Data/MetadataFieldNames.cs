/*
 * Field-name keys used to read or write document metadata, in two groups: names specific to this
 * product, and SharePoint list field names such as FileLeafRef and FileRef. Each constant's value
 * is the same text as its own name, except ContentType, whose value contains a space.
 */
using System;
using System.Runtime.InteropServices;

namespace Dalmevel.DataModel.Data
{
    [ComVisible(false)]
    public static class MetadataFieldNames
    {
        /* Dalmevel Specific Metadata Field Names */
        public const string DocumentType = "DocumentType";
        public const string ArchivedBy = "ArchivedBy";
        
        public const string DalmevelRecordLink = "DalmevelRecordLink";
        public const string DalmevelRecordLinkType = "DalmevelRecordLinkType";
        public const string DalmevelRecordNo = "DalmevelRecordNo";
        public const string DalmevelFax = "DalmevelFax";
        
        public const string DalmevelFrom = "DalmevelFrom";
        public const string DalmevelEmail = "DalmevelEmail";
        public const string DalmevelCc = "DalmevelCc";
        public const string DalmevelBcc = "DalmevelBcc";
        public const string DalmevelPrinter = "DalmevelPrinter";
        public const string DalmevelOrganization = "DalmevelOrganization";
        public const string DalmevelRecipientName = "DalmevelRecipientName";
        public const string DalmevelDateSent = "DalmevelDateSent";
        public const string DalmevelDateReceived = "DalmevelDateReceived";

        /// <summary>
        /// XPathDalmevelarchiveid reads an element with a similar name in lowercase, while this
        /// field key keeps its mixed case.
        /// </summary>
        public const string DalmevelArchiveID = "DalmevelArchiveID";

        /* Sharepoint Specific Metadata Field Names */
        public const string FileLeafRef = "FileLeafRef";
        public const string FileRef = "FileRef";
        public const string Modified = "Modified";
        public const string Created = "Created";
        public const string ListId = "ListId";
        public const string ListItemId = "ListItemId";
        public const string Title = "Title";
        /// <summary>
        /// The space is part of the field name, so code that matches on this value must keep it,
        /// even though the constant's name has no space.
        /// </summary>
        public const string ContentType = "Content Type";
        public const string Author = "Author";
    }
}
