/*
 * Manages the files attached to a document, which are stored as rows of a file data table. Every
 * AddFile overload ends in the full one, which fills in defaults and commits the new row at once.
 * Lookups and removals run over the document's file table sorted by ascending offset, so an index
 * means a position in offset order, not insertion order. Removals mark rows deleted, and RemoveAll
 * also commits them.
 */
using Dalmevel.MetaSupport;

namespace Dalmevel.Core {
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AccessoryFiles {
		private Document document;
		private ZDDocument.FileDataTable fileTable;

		public Document ParentDocument {
			get { return document; }
		}

		public int Count {
			// Select with no filter returns only current rows, so rows marked deleted but not yet
			// committed are not counted.
			get { return fileTable.Select().Length; }
		}

		public AccessoryFiles( DocumentOriginal _document, ZDDocument.FileDataTable _fileTable ) {
			document = new Document( _document );
			fileTable = _fileTable;
		}

		/// <summary>
		/// The shorter overloads fill in the rest: no section, offset 0, empty stationery and
		/// RenderOrderEnum.Default. The stationery overload also sets applied to false.
		/// </summary>
		public AccessoryFile AddFile( string fileName, DocumentType docType, bool applied) {
			return AddFile( fileName, null, docType, 0, applied );
		}

		public AccessoryFile AddFile( string fileName, DocumentType docType, int offset, bool applied ) {
			return AddFile( fileName, null, docType, offset, applied );
		}

		public AccessoryFile AddFile( string fileName, Section section, DocumentType docType, int offset, bool applied ) {
			return AddFile( fileName, section, docType, offset, applied, "", RenderOrderEnum.Default );
		}

		public AccessoryFile AddFile( string fileName, DocumentType docType, string stationery, RenderOrderEnum stationeryRenderOrder ) {
			return AddFile( fileName, null, docType, 0, false, stationery, stationeryRenderOrder );
		}

		public AccessoryFile AddFile( string fileName, Section section, DocumentType docType, int offset, bool applied, string stationery, RenderOrderEnum stationeryRenderOrder ) {
			AccessoryFile file = null;
			
			// default to root-level section, in case one isn't provided
			if( section == null ) {
				// The section at index 0 is used only when the document has no root section set.
				if( document.RootSection == null ) {
					section = document.GetSection( 0 );
				} else {
					section = document.RootSection;
				}
			}

			// The type is stored as its enum name, which AccessoryFile.Type parses back.
			// AcceptChanges then commits the row so it starts in the unchanged state.
			file = new AccessoryFile( document, fileTable.AddFileRow( fileName, applied, docType.ToString(), document.RootDocumentRow, offset, section.SectionRow, stationery, (int) stationeryRenderOrder ) );
			fileTable.AcceptChanges();
			return file;
		}

		public AccessoryFile GetAccessoryFile( int index ) {
			AccessoryFile file = null;
			ZDDocument.FileRow[] rows = GetRowsInOrder();
			
			// An index at or past the row count gives null, while a negative index throws from the
			// array access.
			if( index < rows.Length ) {
				file = new AccessoryFile( document, rows[ index ] );
			}

			return file;
		}

		public void RemoveFile( AccessoryFile file ) {
			ZDDocument.FileRow[] rows = GetRowsInOrder();

			foreach( ZDDocument.FileRow r in rows ) {
				// Rows are matched by id, and only the first match in offset order is deleted.
				if( r.FileId == file.FileId ) {
					r.Delete();
					break;
				}
			}
		}

		public void RemoveFile( string fileName ) {
			ZDDocument.FileRow[] rows = GetRowsInOrder();

			foreach( ZDDocument.FileRow r in rows ) {
				// This is an exact, case-sensitive comparison against the stored path.
				if( r.File == fileName ) {
					r.Delete();
					break;
				}
			}
		}

		public void RemoveAll( DocumentType docType ) {
			ZDDocument.FileRow[] rows = GetRowsInOrder( docType );

			foreach( ZDDocument.FileRow r in rows ) {
				r.Delete();
			}

			fileTable.AcceptChanges();
		}

		private ZDDocument.FileRow[] GetRowsInOrder() {
			// The sort text is the column's text plus ASC, for example "Offset ASC" if that is the
			// column's name.
			string sortExpression = string.Format( "{0} ASC", document.ZDDocument.File.OffsetColumn.ToString() );

			ZDDocument.FileRow[]
				fileRows = (ZDDocument.FileRow[]) document.ZDDocument.File.Select( string.Empty, sortExpression );

			return fileRows;
		}

		private ZDDocument.FileRow[] GetRowsInOrder( DocumentType docType ) {
			// The filter keeps rows whose type text equals the enum name, matching how AddFile
			// stores it.
			string selectionFilter = string.Format( "{0} = '{1}'",
				document.ZDDocument.File.TypeColumn.ToString(), docType.ToString() ); 

			string sortExpression = string.Format( "{0} ASC", document.ZDDocument.File.OffsetColumn.ToString() );

			ZDDocument.FileRow[] fileRows;

			fileRows = ( ZDDocument.FileRow[] ) document.ZDDocument.File.Select( selectionFilter, sortExpression );

			return fileRows;
		}
	}
}
