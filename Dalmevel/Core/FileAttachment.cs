/*
 * Wraps one attachment row so that reads and writes of Path go straight to that row, and any
 * change shows in the owning table at once.
 */
namespace Dalmevel.Core
{
	public class FileAttachment
	{
		private ZDDocument.FileAttachmentsRow m_FileAttachmentsRow;

    /// <summary>
    /// Class Constructor
    /// </summary>
    /// <param name="fileAttachmentsRow">The File Attachment's data</param>
		public FileAttachment(ZDDocument.FileAttachmentsRow fileAttachmentsRow)
		{
			m_FileAttachmentsRow = fileAttachmentsRow;
		}

		public  string Path
		{
			get {return m_FileAttachmentsRow.Path;}
			set {m_FileAttachmentsRow.Path = value;}
		}
	}
}
