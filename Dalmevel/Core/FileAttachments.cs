/*
 * Manages the attachment rows of a document. Each new row is tied to the root document row. Every
 * add or remove is followed by AcceptChanges, so the table holds no pending edits. Index lookups
 * and removals treat an out-of-range index as a no-op instead of throwing.
 */
namespace Dalmevel.Core
{
	public class FileAttachments
	{
    private Document m_Document;
    private ZDDocument.FileAttachmentsDataTable m_FileAttachmentsTable;

		public int Count
		{
			get { return m_FileAttachmentsTable.Rows.Count; }
		}

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="document">Document that contains the FileAttachment collection</param>
    /// <param name="fileAttachmentsTable">Table  that contains FileAttachment collection</param>
    public FileAttachments(DocumentOriginal document, ZDDocument.FileAttachmentsDataTable fileAttachmentsTable)
		{
      m_Document = new Document(document);
			m_FileAttachmentsTable = fileAttachmentsTable;
		}

		public FileAttachment AddFileAttachment(string path)
		{
			FileAttachment fileAttachment = new FileAttachment(m_FileAttachmentsTable.AddFileAttachmentsRow(m_Document.RootDocumentRow, path));
    	// Committing right away means a later RejectChanges on the table cannot undo this add.
    	m_FileAttachmentsTable.AcceptChanges();
			return fileAttachment;
		}

		public FileAttachment GetFileAttachment(int index)
		{
			// Both ends are guarded, so index 3 with Count 3, or index -1, returns null.
			if (index < 0 || index >= Count) {return null;}
			return new FileAttachment(m_FileAttachmentsTable[index]);
		}

		public void RemoveFileAttachment(int index)
		{
			if (index < 0 || index >= Count) {return;}
			m_FileAttachmentsTable.RemoveFileAttachmentsRow(m_FileAttachmentsTable[index]);
			m_FileAttachmentsTable.AcceptChanges();
		}

    public void RemoveFileAttachment(string path)
    {
      for (int fileAttachmentIndex = 0; fileAttachmentIndex < this.Count; fileAttachmentIndex++)
      {
        ZDDocument.FileAttachmentsRow row = this.m_FileAttachmentsTable[fileAttachmentIndex];
        // Paths match without regard to case, so "C:\A.PDF" removes a row stored as "c:\a.pdf".
        // Only the first match goes, and returning at once keeps the loop from indexing a table
        // that has just shrunk.
        if (row.Path.ToLower() == path.ToLower())
        {
          m_FileAttachmentsTable.RemoveFileAttachmentsRow(row);
          m_FileAttachmentsTable.AcceptChanges();
          return;
        }
      }
    }

		public void RemoveAllFileAttachments()
		{				
			m_FileAttachmentsTable.Clear();
			m_FileAttachmentsTable.AcceptChanges();
		}	
	}
}
