/*
 * Wraps one row of the document's file table and exposes its columns as properties. Nothing is
 * copied, so each getter reads the row and the path and applied setters write straight into it.
 */
using Dalmevel.MetaSupport;

namespace Dalmevel.Core {	
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AccessoryFile {
		private Document document;
		private ZDDocument.FileRow fileRow;

		public AccessoryFile( Document _document, ZDDocument.FileRow _fileRow ) {			
			document = _document;
			fileRow = _fileRow;
		}

		public string FilePath {
			get { return fileRow.File; }
			set { fileRow.File = value; }
		}

		public string FileName {
			get { return System.IO.Path.GetFileName( FilePath ); }
		}

		public string FileNameWithoutExtension {
			get { return System.IO.Path.GetFileNameWithoutExtension( FilePath ); }
		}

		public bool Applied {
            get { return fileRow.Applied; }
			set { fileRow.Applied = value; }
        }

		public DocumentType Type {
            // The stored type text is parsed ignoring case; text that names no DocumentType member
            // makes Enum.Parse throw.
            get { return ( DocumentType ) System.Enum.Parse( typeof( DocumentType ), fileRow.Type, true ); }
		}

		public int Offset {
            get { return fileRow.Offset; }
		}

		public long FileId {
			get { return fileRow.FileId; }
		}

		public long SectionId {
			get { return fileRow.SectionId; }
		}

		public string Stationery {
			get { return fileRow.Stationery; }
		}

		public RenderOrderEnum StationeryRenderOrder {
			// This is a plain cast of the stored number, so a value outside the enum's members
			// passes through unchecked.
			get { return (RenderOrderEnum) fileRow.StationeryRenderOrder; }
		}
	}
}
