/*
 * Keeps loaded documents and batches keyed by file name. Batches go into a static Dictionary and
 * other documents into a static ZdDocumentCache, while each instance keeps its own AllFileNames
 * list in the order names were added. Both static collections are created lazily on first access,
 * each under its own lock, and are shared by every instance. Add, Remove and the indexer send a
 * name to one collection, chosen by the value's type or, for Remove, by the .zdb extension.
 */
using System.Collections.Generic;
using System.IO;
using Dalmevel.Controllers;

namespace Dalmevel.Core
{
    public class StorageOfItems
    {
        private const string ExtensionBatchFileWithDot = ".zdb";

        private static ZdDocumentCache documents;

        public static ZdDocumentCache Documents
        {
            get
            {
                // The lock covers only the null check and the creation, so concurrent first reads
                // still end up with a single cache; operations on the returned object run outside
                // it.
                lock (documentLock)
                {
                    return documents ?? (documents = new ZdDocumentCache());
                }
            }
        }

        private static Dictionary<string, BatchDocument> batches;

        public static Dictionary<string, BatchDocument> Batches
        {
            get
            {
                lock (batchLock)
                {
                    return batches ?? (batches = new Dictionary<string, BatchDocument>());
                }
            }
        }

        private List<string> AllFileNames;

        public StorageOfItems()
        {
            AllFileNames = new List<string>();
        }

        /// <summary>
        /// Scans batches linearly and returns the name of the first whose Id equals the document's
        /// BatchId, or an empty string when none matches.
        /// </summary>
        public string GetParentBatch(Document doc)
        {
            foreach (string filename in Batches.Keys)
            {
                if (Batches[filename].Id == doc.BatchId)
                {
                    return filename;
                }
            }

            return string.Empty;
        }

        public void Remove(string filename)
        {
            // ToLower lets ".ZDB" match as well; a name with any other extension, or none, is
            // treated as a document.
            if (Path.GetExtension(filename).ToLower() == ExtensionBatchFileWithDot)
            {
                Batches.Remove(filename);
            }
            else
            {
                Documents.Remove(filename);
            }

            // List.Remove drops only the first occurrence and does nothing when the name is
            // absent.
            AllFileNames.Remove(filename);
        }

        private string lastAdded = string.Empty;

        public void AddDocument(string filename, DocumentOriginal value)
        {
            lastAdded = filename;

            if (!Documents.ContainsKey(filename))
            {
                Documents.Add(filename, value);
            }

            if (!AllFileNames.Contains(filename))
            {
                AllFileNames.Add(filename);
            }
        }

        public void AddBatch(string filename, BatchDocument value)
        {
            lastAdded = filename;

            // The name is recorded in AllFileNames only when the batch key is new, whereas
            // AddDocument checks the list on its own.
            if (!Batches.ContainsKey(filename))
            {
                Batches.Add(filename, value);
                AllFileNames.Add(filename);
            }
        }

        public void Add(string filename, object value)
        {
            if (value is BatchDocument)
            {
                AddBatch(filename, value as BatchDocument);
            }
            else if (value is DocumentOriginal)
            {
                AddDocument(filename, value as DocumentOriginal);
            }
            else if (value is string)
            {
                lastAdded = filename;
                // This branch stores value rather than filename in AllFileNames, while lastAdded
                // gets filename; values of any other type are ignored.
                AllFileNames.Add(value as string);
            }
        }

        public void Clear()
        {
            Batches.Clear();
            Documents.Clear();
            AllFileNames.Clear();
            lastAdded = string.Empty;
        }

        public bool ContainsKey(string filename)
        {
            return Batches.ContainsKey(filename) || Documents.ContainsKey(filename);
        }

        public bool ContainsValue(object value)
        {
            return Batches.ContainsValue(value as BatchDocument) || Documents.ContainsValue(value as DocumentOriginal);
        }

        public object this[string key]
        {
            get
            {
                // Documents are checked first, so a name present in both collections returns the
                // document; a name in neither returns null.
                if (Documents.ContainsKey(key))
                {
                    return Documents[key];
                }

                return Batches.ContainsKey(key) ? Batches[key] : null;
            }

            set
            {
                // Only replaces an entry under an existing key; an unknown key or a value of
                // another type is silently ignored.
                if (ContainsKey(key))
                {
                    if (value is DocumentOriginal)
                    {
                        Documents[key] = value as DocumentOriginal;
                    }
                    else if (value is BatchDocument)
                    {
                        Batches[key] = value as BatchDocument;
                    }
                }
            }
        }

        public int Count => AllFileNames.Count;

        /// <summary>
        /// Returns the live list itself, so a caller's edits change Count and later lookups.
        /// </summary>
        public List<string> Keys => AllFileNames;

        public string LastNameAdded => lastAdded;

        /// <summary>
        /// A fresh copy of the batch names, so callers can iterate it while batches are added or
        /// removed.
        /// </summary>
        public List<string> BatchList => new List<string>(Batches.Keys);

        public int DocumentsCount => Documents.Count;

        private static object documentLock = new object();
        private static object batchLock = new object();

        public BatchDocumentStateType GetHoldState(string file)
        {
            DocumentInfo document = new DocumentInfo(file);
            return document.State;
        }
    }
}
