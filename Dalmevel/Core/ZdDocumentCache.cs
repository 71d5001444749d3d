/*
 * Keeps a bounded set of open DocumentOriginal objects keyed by file path, and loads a document on
 * first read when the path names an existing file with a .zdd or .zdi extension. Each read or
 * write through the indexer moves the key to the end of lruList, so the list's first entry is the
 * key left untouched longest. When a write pushes the count past capacity, that first key is
 * evicted and its document disposed. Capacity is read once, in the constructor, from a
 * machine-wide registry value.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dalmevel.Utilities;
using Dalmevel.DataModel.Enums;

namespace Dalmevel.Core
{
    public class ZdDocumentCache : IDictionary<string, DocumentOriginal>
    {
        /// <summary>
        /// Owns the cached documents: removing an entry by key, Clear and eviction all dispose the
        /// document they drop.
        /// </summary>
        private Dictionary<string, DocumentOriginal> data;
        /// <summary>
        /// The same dictionary typed as ICollection, which reaches Dictionary's explicitly
        /// implemented Contains, CopyTo and Remove for key/value pairs.
        /// </summary>
        private ICollection<KeyValuePair<string, DocumentOriginal>> dataAsCollection;
        /// <summary>
        /// Keys in order of last use, oldest first; every add, remove and clear keeps it holding
        /// the same keys as data.
        /// </summary>
        private IndexedLinkedList<string> lruList = new IndexedLinkedList<string>();
        private int capacity;

        public ZdDocumentCache()
        {
            capacity = GetMemoryFactor();
            // Sized one above capacity because the indexer setter adds the new entry before
            // evicting, so Count briefly reaches capacity + 1.
            data = new Dictionary<string, DocumentOriginal>(capacity + 1);
            dataAsCollection = data;
        }
        /// <summary>
        /// A missing key or missing MemoryFactor value yields 10; a value that is not numeric makes
        /// Convert.ToInt32 throw.
        /// </summary>
        private int GetMemoryFactor()
        {
            string subkey = @"SOFTWARE\{0}\{1}";
            using (Microsoft.Win32.RegistryKey registryKey =
                Microsoft.Win32.Registry.LocalMachine.OpenSubKey(string.Format(subkey, "Pribevel", "Dalmevel PDF")))
            {
                if (registryKey != null)
                {
                    return Convert.ToInt32(registryKey.GetValue("MemoryFactor", "10"));
                }
                return 10;
            }
        }

        /// <summary>
        /// Goes through the indexer, so a duplicate key replaces the entry instead of throwing, and
        /// the call may evict another entry.
        /// </summary>
        public void Add(string key, DocumentOriginal value)
        {
            this[key] = value;
        }

        public bool ContainsKey(string key)
        {
            return data.ContainsKey(key);
        }

        public bool ContainsValue(DocumentOriginal value)
        {
            return data.ContainsValue(value);
        }

        public ICollection<string> Keys
        {
            get { return data.Keys; }
        }

        /// <summary>
        /// Disposes the document before dropping it; an unknown key is logged as a warning and
        /// returns false.
        /// </summary>
        public bool Remove(string key)
        {
            if (ContainsKey(key))
            {
                data[key].Dispose();
                data.Remove(key);
                lruList.Remove(key);
                return true;
            }
            Logger.Log(LogLevels.Warning, "Failed to remove {0} from the cache.", key);
            return false;
        }

        public bool TryGetValue(string key, out DocumentOriginal value)
        {
            return data.TryGetValue(key, out value);
        }

        public ICollection<DocumentOriginal> Values
        {
            get { return data.Values; }
        }

        public DocumentOriginal this[string key]
        {
            get
            {
                // A null or empty key returns null rather than throwing.
                if (key == null || key == string.Empty)
                {
                    return null;
                }
                if (!ContainsKey(key))
                {
                    // Lazy load: the Add may itself evict the least recently used entry.
                    if (System.IO.File.Exists(key) && IsADocumentFile(key))
                    {
                        Add(key, new DocumentOriginal(key));
                    }
                    else
                    {
                        return null;
                    }
                }
                DocumentOriginal doc = data[key];
                // An entry disposed elsewhere is reloaded from the same path and replaces the
                // stale object.
                if (doc.IsDisposed)
                {
                    doc = new DocumentOriginal(key);
                    data[key] = doc;
                }
                // Moving the key to the end marks it as the most recently used.
                lruList.Remove(key);
                lruList.Add(key);
                return doc;
            }
            set
            {
                data[key] = value;
                lruList.Remove(key);
                lruList.Add(key);

                // With capacity 10, adding an eleventh distinct key makes Count 11, so
                // lruList.First is disposed and removed, bringing Count back to 10. Replacing an
                // existing key leaves Count unchanged and evicts nothing.
                if (data.Count > capacity)
                {
                    Remove(lruList.First);
                }
            }
        }

        /// <summary>
        /// The comparison is ordinal and case-sensitive, so ".ZDD" does not match.
        /// </summary>
        private bool IsADocumentFile(string filename)
        {
            return System.IO.Path.GetExtension(filename) == string.Format(".{0}", "zdd") ||
                   System.IO.Path.GetExtension(filename) == string.Format(".{0}", "zdi");
        }

        public void Add(KeyValuePair<string, DocumentOriginal> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Disposes every cached document before emptying both the dictionary and the LRU list.
        /// </summary>
        public void Clear()
        {
            foreach (var item in data.Values)
            {
                item.Dispose();
            }
            data.Clear();
            lruList.Clear();
        }

        public bool Contains(KeyValuePair<string, DocumentOriginal> item)
        {
            return dataAsCollection.Contains(item);
        }

        public void CopyTo(KeyValuePair<string, DocumentOriginal>[] array, int arrayIndex)
        {
            dataAsCollection.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return data.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the entry only if both the key and the value match, and only then disposes the
        /// value.
        /// </summary>
        public bool Remove(KeyValuePair<string, DocumentOriginal> item)
        {
            bool removed = dataAsCollection.Remove(item);
            if (removed)
            {
                item.Value.Dispose();
                lruList.Remove(item.Key);
            }
            return removed;
        }

        /// <summary>
        /// Enumerates in dictionary order, not LRU order.
        /// </summary>
        public IEnumerator<KeyValuePair<string, DocumentOriginal>> GetEnumerator()
        {
            return dataAsCollection.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return data.GetEnumerator();
        }
    }
}
