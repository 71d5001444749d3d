using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace Dalmevel.Core
{
	/// <summary>
	/// Field wrappers over the document's field rows. Enumeration, Count and index lookup all go
	/// through GetRowsInOrder. Positions therefore follow key order, not insertion order, and
	/// deleted rows are skipped.
	/// </summary>
	[
	ComVisible(false)
	]
	public class Fields : IEnumerable<Field>
	{
		#region Privates
		private Document document;
		private ZDDocument.FieldDataTable fieldTable;
		/// <summary>
		/// Lower-cased keys of live rows, which keeps keys unique regardless of case. Every add or
		/// remove of a row must update this list too.
		/// </summary>
		private List<string> existFieldsKeys = new List<string>();
		#endregion

		#region Constructor
    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="_document">Document that contains the Fields collection</param>
    /// <param name="_fieldTable">Field  that contains Fields collection</param>
 		public Fields(DocumentOriginal _document, ZDDocument.FieldDataTable _fieldTable)
		{
      document = new Document(_document);
			fieldTable = _fieldTable;
      // Needs fieldTable assigned first, because it walks that table.
      CollectExistFields();
		}
		#endregion

    #region Properties
    public Document ParentDocument
    {
      get { return document; }
    }

    /// <summary>
    /// Returns the number of fields within a document
    /// </summary>
    public int Count
    {
      get
      {
        // NOTE: count is based on current field count, not on DataTable
        ZDDocument.FieldRow[] rows = GetRowsInOrder();
        return rows.Length;
      }
    }
    #endregion

    #region public functions

    /// <summary>
    /// Creates a new field and adds it to the table
    /// </summary>
    /// <param name="key">The name of the field, this acts as an index into the table.</param>
    /// <param name="fieldValue">Value of the field</param>
    /// <param name="fieldArchive">Indicates if the field is shown in the archive</param>
    /// <param name="fieldType">Field Type i.e. Date, Time, ZMessageData, ZMessage, Metadata - DataRow</param>
    /// <param name="fieldPublish">Indicates if the field is shown in the location page</param>
    /// <returns>Returns the newly added field</returns>
    public Field AddField(string key, string fieldValue, bool fieldArchive,
      DynamicsFieldType fieldType, bool fieldPublish)
    {
      // A key matching an existing one in any case updates that field in place, taking the new key
      // casing. The field type is not changed. Returns null if no row with that key is found.
      if (existFieldsKeys.Contains(key.ToLowerInvariant()))
      {
        Field from_existing = GetField(key);
        if (from_existing != null)
        {
          from_existing.Key = key;
          from_existing.Value = fieldValue;
          from_existing.Archive = fieldArchive;
          from_existing.Publish = fieldPublish;
        }
        return from_existing;
      }
      
      existFieldsKeys.Add(key.ToLowerInvariant());
			Field field = null;
      field = new Field(document, 
        fieldTable.AddFieldRow(key, fieldValue, document.RootDocumentRow, 
          fieldArchive, (int)fieldType, fieldPublish));

      return field;
    }
		#endregion

    #region Data Interface Implementation

		public IEnumerator GetEnumerator()
		{
      ZDDocument.FieldRow[] rows = GetRowsInOrder();
      for (int i = 0; i < rows.LongLength; i++)
      {
        yield return new Field(document, rows[i]);
      }
		}

	  IEnumerator<Field> IEnumerable<Field>.GetEnumerator()
	  {
      ZDDocument.FieldRow[] rows = GetRowsInOrder();
      for (int i = 0; i < rows.LongLength; i++)
      {
        yield return new Field(document, rows[i]);
      }
	  }

	  /// <summary>
	  /// The match ignores case and the loop does not stop, so with several matches the last one in
	  /// key order is returned.
	  /// </summary>
	  public Field GetField(string key)
    {
      Field field = null;
      ZDDocument.FieldRow[] rows = GetRowsInOrder();
      foreach (ZDDocument.FieldRow row in rows)
      {
        if (String.Compare(row.Key, key, true) == 0)
        {
          field = new Field(document, row);
        }
      }
      return field;
    }

    public Field GetField(int index)
    {
      Field field = null;
      ZDDocument.FieldRow[] rows = GetRowsInOrder();
      if (index < rows.Length)
      {
        field = new Field(document, rows[index]);
      }
      return field;
    }

		/// <summary>
		/// Removes only the first matching row in key order. Delete marks a committed row Deleted
		/// until AcceptChanges.
		/// </summary>
		public void RemoveFieldWithKey(string key)
		{
      ZDDocument.FieldRow[] rows = GetRowsInOrder();
      foreach (ZDDocument.FieldRow row in rows)
      {
        if (String.Compare(row.Key, key, true) == 0)
        {
          row.Delete();
          existFieldsKeys.Remove(key.ToLowerInvariant());
          return;
        }
      }
    }

    /// <summary>
    /// AcceptChanges after Clear means RejectChanges cannot bring the rows back.
    /// </summary>
    public void Clear()
    {
      fieldTable.Clear();
      fieldTable.AcceptChanges();
      existFieldsKeys.Clear();
    }

		public void RejectChanges()
		{
			fieldTable.RejectChanges();
		}
    #endregion
    
    #region private functions

    private void CollectExistFields()
    {
      for(int row_i = 0; row_i < fieldTable.Rows.Count; row_i++)
      {
        ZDDocument.FieldRow row = fieldTable[row_i];
        if (row.RowState != System.Data.DataRowState.Detached &&
          row.RowState != System.Data.DataRowState.Deleted)      // checking whether row is valid via those conditions
        {
          // Replace duplicate field if encountered, ignore the case
          if (existFieldsKeys.Contains(row.Key.ToLowerInvariant()))
          {
            string replace_key = row.Key;
            string replace_value = row.Value;
            bool replace_archive = row.Archive;
            bool replace_publish = row.Publish;
            DynamicsFieldType replace_type = (DynamicsFieldType)row.Type;
            RemoveFieldWithKey(row.Key);
            // Commits the delete so the old row leaves the table before its replacement is added.
            // This also commits every other pending change in the table. The replacement keeps the
            // values of the later duplicate.
            fieldTable.AcceptChanges();
            row_i--;
            existFieldsKeys.Add(replace_key.ToLowerInvariant());
            AddField(replace_key, replace_value, replace_archive, replace_type, replace_publish);
            // regardless of operation result store what we have to prevent field duplication
          }
          else
          {
            existFieldsKeys.Add(row.Key.ToLowerInvariant());
          }
        }
      }
    }

    /// <summary>
    /// DataTable.Select with no filter returns current rows only, so Deleted rows are left out.
    /// Results are sorted by key ascending.
    /// </summary>
    private ZDDocument.FieldRow[] GetRowsInOrder()
    {
      string order = $"{document.ZDDocument.Field.KeyColumn} ASC";
      ZDDocument.FieldRow[] rows = (ZDDocument.FieldRow[])document.ZDDocument.Field.Select(String.Empty, order);
      return rows;
    }
  
    #endregion
	}
}
