using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Dalmevel.Core
{
	/// <summary>
	/// Represents an case-sensitive collection of key/value pairs that are organized based on the hash code of the key.
	/// </summary>
	[ComVisible(false)]
	public class DocumentCollection : ICollection
	{
		/// <summary>
		/// Event that is included through object referencing when a speific document has has been updated.
		/// </summary>
		private EventHandler documentDataUpdated;

		/// <summary>
		/// Event that is included through object referencing when a speific document has been synchronized.
		/// </summary>
		private EventHandler documentSynchronized;

		/// <summary>
		/// Object hash system used for linking the metadata of the document to its associate filename.
		/// </summary>
		private Dictionary<string, DocumentInfo> storage = new Dictionary<string, DocumentInfo> ();

		/// <summary>
		/// Constructor that needs documentDateUpdated and documentSynchronized information to form and handle documents.
		/// </summary>
		/// <param name="documentDataUpdated">Parameter that takes in the event hanlder for after a document has been updated.</param>
		/// <param name="documentSynchronized">Parameter that takes in the event handler for after the document has been synchronized.</param>
		public DocumentCollection (EventHandler documentDataUpdated, EventHandler documentSynchronized)
		{
			this.documentDataUpdated = documentDataUpdated;
			this.documentSynchronized = documentSynchronized;
			this.storage.Clear ();
		}

		/// <summary>
		/// Clears out the hash table containing the names of the documents with document IDs of its associated metadata.
		/// </summary>
		public void Clear ()
		{
			this.storage.Clear ();
		}

		/// <summary>
		/// Adds a new document to the class collection.
		/// </summary>
		/// <param name="document">Parameter that takes in the document to be added to the collection.</param>
		public void Add (Document document)
		{
			DocumentInfo info = new DocumentInfo (document);
			this.Add (info);
		}

		/// <summary>
		/// Adds a new document's info document (it's system metadata) to the class collection.
		/// </summary>
		/// <param name="info">Parameter that takes in the info document of the document.</param>
		public void Add (DocumentInfo info)
		{
			// The handlers are attached before the key is stored. A duplicate or null file name
			// makes the Add below throw.
			info.DocumentSynchronized += this.documentSynchronized;
			info.DocumentDataUpdated += this.documentDataUpdated;
			this.storage.Add (info.FileName, info);
		}

		/// <summary>
		/// Removes a document from the class collection.
		/// </summary>
		/// <param name="document">Parameter that takes in the document to be removed from the collection.</param>
		public void Remove (Document document)
		{
			this.Remove (document.FileName);
		}

		/// <summary>
		/// Removes a document info document from the class collection.
		/// </summary>
		/// <param name="info">Parameter that takes in the info document of the document to be removed from the collection.</param>
		public void Remove (DocumentInfo info)
		{
			this.Remove (info.FileName);
		}

		/// <summary>
		/// Removes a document from the class collection by file name.
		/// </summary>
		/// <param name="fileName">Parameter that takes in the string file name of the document to be removed from the collection.</param>
		public void Remove (string fileName)
		{
			// once we've removed it, the document isn't going to get updated so it could be
			// just weird some process still could have a reference to the object too so this is to
			// confirm it is removed both at remote control and at change process
			if (this.storage.ContainsKey (fileName))
			{
				// Unhooking comes first, so this collection's handlers are already detached when
				// the entry is cut from the batch and saved.
				this.storage [fileName].DocumentDataUpdated -= this.documentDataUpdated;
				this.storage [fileName].DocumentSynchronized -= this.documentSynchronized;
				this.storage [fileName].BatchId = System.Guid.Empty;
				// This save runs while the entry is still stored, so it is reached through its
				// key. The key is dropped only after it.
				this.storage [fileName].UpdateDocument ();
				this.storage.Remove (fileName);
			}
		}

		/// <summary>
		/// Indexer method that searches for a document using the given file name.
		/// </summary>
		/// <param name="fileName">Parameter that takes in the file name of the document to be searched for.</param>
		/// <returns>Document info object for the specific document matching the file name.</returns>
		public DocumentInfo this [string fileName]
		{
			get
			{
				// A missing name gives null rather than an exception, so callers must check the
				// result.
				if (this.storage.ContainsKey (fileName))
				{
					return this.storage [fileName];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Takes the old name of a item in the hash table and renames it using the data from the new name.
		/// </summary>
		/// <param name="oldName">Parameter that takes in the old name of the document/item in the class collection.</param>
		/// <param name="newName">Parameter that takes in the new name of the document/item in the class collection.</param>
		public void RenameItem (string oldName, string newName)
		{
			// A name that is not stored throws KeyNotFoundException here, before anything changes.
			DocumentInfo item = this.storage [oldName];
			// Adding before removing keeps the entry if the new name is taken: Add throws
			// ArgumentException and the old key stays. Renaming to the same name throws for the
			// same reason.
			this.storage.Add (newName, item);
			this.storage.Remove (oldName);
		}

		/// <summary>
		/// Converts the values from the collection into an array.
		/// </summary>
		/// <returns>An array of object items from the class collection storage variable.</returns>
		public DocumentInfo [] ToArray ()
		{
			// Never returns null; an empty collection gives a zero-length array. The array is a
			// copy, so later adds and removes do not change it.
			if ((this.storage != null) && (this.storage.Count > 0))
			{
				List<DocumentInfo> list = new List<DocumentInfo> (this.storage.Values);

				return list.ToArray ();
			}
			else
			{
				return new DocumentInfo [0];
			}
		}

		/// <summary>
		/// Searches the collection for a key using a string file name.
		/// </summary>
		/// <param name="fileName">Parameter that takes in the string file name of the document to be searched for.</param>
		/// <returns>Boolean answer determining whether the specified key is in the collection or not.</returns>
		public bool Contains (string fileName)
		{
			return this.storage.ContainsKey (fileName);
		}

		/// <summary>
		/// Gets an enumerator object that iterates through a string and document info collection.
		/// </summary>
		/// <returns>IEnumerator iterator that contains an associative key (file name) and dyanmic document info object (system metadata).</returns>
		public IEnumerator GetEnumerator ()
		{
			KeyValuePair<string, DocumentInfo> item;
			// Only the values are yielded, not the pairs. Adding or removing during enumeration
			// makes the next step throw InvalidOperationException.
			foreach (KeyValuePair<string, DocumentInfo> entry in this.storage)
			{
				item = entry;

				yield return item.Value;
			}
		}

		#region ICollection Members

		/// <summary>
		/// Copies the items from the generic collection into an initialized empty array of object type.
		/// </summary>
		/// <param name="array">Empty array object that has been initialized to the ICollection type.</param>
		/// <param name="index">Zero-based index in the array at which copying begins.</param>
		public void CopyTo (Array array, int index)
		{
			// The target must be a DocumentInfo array; any other array type throws
			// InvalidCastException.
			this.storage.Values.CopyTo ((DocumentInfo [])array, index);
		}

		/// <summary>
		/// Gets the number of documents in the collection.
		/// </summary>
		public int Count
		{
			get { return this.storage.Count; }
		}

		/// <summary>
		/// Gets a value indicating whether a collection is synchronized or not.
		/// </summary>
		public bool IsSynchronized
		{
			// Dictionary reports false here, so callers that share the collection across threads
			// must lock SyncRoot themselves.
			get { return ((ICollection)this.storage).IsSynchronized; }
		}

		/// <summary>
		/// Overall context for a collection as a ICollection object value.
		/// </summary>
		public object SyncRoot
		{
			get { return ((ICollection)this.storage).SyncRoot; }
		}

		#endregion ICollection Members

		/// <summary>
		/// A list collection of string type document (file) names from the class collection storage.
		/// </summary>
		public List<string> Keys
		{
			// A copy of the names, so the list stays unchanged when the collection changes.
			get { return new List<string> (this.storage.Keys); }
		}

		/// <summary>
		/// Gets the document file names sorted in descending order using the date file name sorter.
		/// </summary>
		public List<string> SortedKeys
		{
			get
			{
				List<string> keys = new List<string> (this.storage.Keys);
				// The newest names come first, and each call builds and sorts a new list.
				keys.Sort (new GenericDescendDateFileNameSorter (true));
				return keys;
			}
		}
	}
}
