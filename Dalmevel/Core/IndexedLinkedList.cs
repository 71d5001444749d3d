using System;
using System.Collections.Generic;

namespace Dalmevel.Core
{
	/// <summary>
	/// Generic data structure combining a linked list with an index for O(1) lookups.
	/// </summary>
	/// <typeparam name="T">Type of values stored</typeparam>
	public class IndexedLinkedList<T>
	{
		/// <summary>
		/// The index maps each value to its node, so Remove finds a node without walking the list;
		/// values are expected to be unique.
		/// </summary>
		private LinkedList<T> data = new LinkedList<T>();
		private Dictionary<T, LinkedListNode<T>> index = new Dictionary<T, LinkedListNode<T>>();

		public void Add(T value)
		{
			// Adding a value already present replaces its index entry, but the older node stays in
			// the list and can no longer be found by Remove.
			index[value] = data.AddLast(value);
		}

		public void RemoveFirst()
		{
			// Throws on an empty list because First is null; the index entry goes first while the
			// first value can still be read.
			index.Remove(data.First.Value);
			data.RemoveFirst();
		}

		public void Remove(T value)
		{
			LinkedListNode<T> node;
			if (index.TryGetValue(value, out node))
			{
				data.Remove(node);
				index.Remove(value);
			}
		}

		public int Count
		{
			get { return data.Count; }
		}

		public void Clear()
		{
			data.Clear();
			index.Clear();
		}

		public T First
		{
			get { return data.First.Value; }
		}
	}
}
