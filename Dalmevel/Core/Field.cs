using System;
using System.Data;

namespace Dalmevel.Core
{
    /// <summary>
    /// Represents a document field. A document object properties such as Author, AltSubject, Comments etc.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public class Field
	{
        // Dynamics recipient fields Organization and Name
        public const string RecipientOrganization = "Organization";
        public const string RecipientName = "Name";

        private Document document;
        private ZDDocument.FieldRow fieldRow;

        /// <summary>
        /// The value of the field
        /// </summary>
        public string Value
        {
            // Reads and writes go straight to the data set row, so the field keeps no separate
            // copy.
            get { return fieldRow.Value; }
            set { this.fieldRow.Value = value; }
        }

        /// <summary>
        /// The Key of the field 
        /// </summary>
        public string Key
        {
            get { return fieldRow.Key; }
            set { this.fieldRow.Key = value; }
        }

        /// <summary>
        /// The key used for archiving a Document in Dynamics CRM e.g ContactSig1 is the Dynamics Key used for a Contacts Signature
        /// </summary>
        public bool Archive
        {
            get { return fieldRow.Archive; }
            set { this.fieldRow.Archive = value; }
        }

        /// <summary>
        /// The key used for dynamics to pull in 'Publish' date,recipient details etc. e.g #Date# #ContactName# #AccountName#
        /// </summary>
        public bool Publish
        {
            get { return fieldRow.Publish; }
            set { this.fieldRow.Publish = value; }
        }

        /// <summary>
        /// DynamicsFieldType
        /// </summary>
        public DynamicsFieldType Type
        {
            // The row stores the type as an int, and this cast does not check that the number is a
            // defined DynamicsFieldType.
            get { return (DynamicsFieldType)fieldRow.Type; }
            set { this.fieldRow.Type = (int)value; }
        }

        /// <summary>
        /// Returns the document this field belongs to.
        /// </summary>
        public Document ParentDocument
        {
            get { return document; }
        }

        /// <summary>
        /// The underlying DataSet row.
        /// </summary>
        public ZDDocument.FieldRow FieldRow
        {
            get { return fieldRow; }
        }

        public long FieldId
        {
            get { return fieldRow.FieldId; }
        }

        /// <summary>
        /// Constructs a new field using the provided DataRow.
        /// </summary>
        /// <param name="_document">The document the field belongs to.</param>
        /// <param name="_fieldRow">The DataRow that contains the fields details.</param>
        public Field( Document _document, ZDDocument.FieldRow _fieldRow )
        {
            this.document = _document;
            this.fieldRow = _fieldRow;
        }

        public override string ToString()
        {
            if( fieldRow != null)
            {
                return Value;
            }

            return base.ToString();
        }

        public override bool Equals( object obj )
        {
            return this == (Field)obj;
        }

        public override int GetHashCode()
        {
            // Sums the document hash and the row id hash, which wraps on overflow in the default
            // unchecked context.
            return this.document.GetHashCode() + this.FieldRow.FieldId.GetHashCode();
        }

        public static bool operator ==( Field field1, Field field2 )
        {

            bool result = false;

            // Cast to object so these null checks compare references instead of calling this
            // operator again.
            if( (object)field1 != null && (object)field2 != null )
            {
               // Both present: they match when the summed hashes of parent document and FieldId
               // are equal, so the same row id under the same document compares equal.
               result = field1.GetHashCode() == field2.GetHashCode();
            }
            else
            {
                // At least one is null, so the result is true only when both are null.
                result = (object)field1 == (object)field2;
            }

            return result;
        }

        public static bool operator !=( Field field1, Field field2 )
        {
            return !( field1 == field2 );
        }
    }
}
