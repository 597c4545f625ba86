using System;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
	/// <summary>
	/// A map that holds entries up to a total size (each entry has its own size) and, when a new
	/// entry takes it over that size, drops the least recently used entries first.
	/// </summary>
	/// <remarks>
	/// TryGetValue and AddOrSet mark an entry as used; TryGetWithoutTouching does not. Every entry
	/// that leaves the map (evicted, replaced, removed or cleared) is passed to Destroy. Not thread
	/// safe.
	/// </remarks>
	public class LRUMap<TKey, TValue>
	{
		/// <summary>
		/// An entry of the map.
		/// </summary>
		public class Element<V>
		{
			private readonly TKey _Key;
			private readonly V _Value;

			public Element(TKey key, V value)
			{
				_Key = key;
				_Value = value;
			}

			public TKey Key
			{
				get { return _Key; }
			}

			public V Value
			{
				get { return _Value; }
			}
		}

		/// <summary>
		/// An entry with the size it takes of the map's capacity.
		/// </summary>
		public class SizedElement<V> : Element<V>
		{
			private readonly long _Size;

			public SizedElement(TKey key, V value, long size)
				: base(key, value)
			{
				_Size = size;
			}

			public long Size
			{
				get { return _Size; }
			}
		}

		private readonly Dictionary<TKey, LinkedListNode<SizedElement<TValue>>> _Map;
		// Most recently used first.
		private readonly LinkedList<SizedElement<TValue>> _Order = new LinkedList<SizedElement<TValue>>();
		private long _Capacity;
		private long _Size;

		public LRUMap(long capacity)
			: this(capacity, EqualityComparer<TKey>.Default)
		{
		}

		public LRUMap(long capacity, IEqualityComparer<TKey> comparer)
		{
			_Capacity = capacity;
			_Map = new Dictionary<TKey, LinkedListNode<SizedElement<TValue>>>(comparer);
		}

		/// <summary>
		/// Called for every entry that leaves the map.
		/// </summary>
		protected virtual void Destroy(Element<TValue> element)
		{
		}

		/// <summary>
		/// Makes the entry stored for a key.
		/// </summary>
		protected virtual SizedElement<TValue> Create(TKey key, TValue value, long size)
		{
			return new SizedElement<TValue>(key, value, size);
		}

		/// <summary>
		/// The keys, in no particular order.
		/// </summary>
		public ICollection<TKey> Keys
		{
			get { return _Map.Keys; }
		}

		/// <summary>
		/// Sets the total size the entries may take and drops least recently used entries until
		/// they fit.
		/// </summary>
		public void SetCapacity(long capacity)
		{
			_Capacity = capacity;
			Trim();
		}

		public bool ContainsKey(TKey key)
		{
			return _Map.ContainsKey(key);
		}

		/// <summary>
		/// Stores the value as the most recently used entry, replacing an entry of the same key, then
		/// drops least recently used entries until the total size fits the capacity again (which
		/// may drop the new entry if it alone is larger than the capacity).
		/// </summary>
		public void AddOrSet(TKey key, TValue value, long size)
		{
			LinkedListNode<SizedElement<TValue>> node;
			if (_Map.TryGetValue(key, out node))
			{
				Unlink(node);
				if (!object.ReferenceEquals(node.Value.Value, value))
				{
					Destroy(node.Value);
				}
			}
			node = _Order.AddFirst(Create(key, value, size));
			_Map.Add(key, node);
			_Size += size;
			Trim();
		}

		/// <summary>
		/// Gets the value of a key and marks it as most recently used.
		/// </summary>
		public bool TryGetValue(TKey key, out TValue value)
		{
			LinkedListNode<SizedElement<TValue>> node;
			if (_Map.TryGetValue(key, out node))
			{
				_Order.Remove(node);
				_Order.AddFirst(node);
				value = node.Value.Value;
				return true;
			}
			value = default(TValue);
			return false;
		}

		/// <summary>
		/// Gets the value of a key without changing the order of use; value is left as it is when
		/// the key is absent.
		/// </summary>
		public bool TryGetWithoutTouching(TKey key, ref TValue value)
		{
			LinkedListNode<SizedElement<TValue>> node;
			if (_Map.TryGetValue(key, out node))
			{
				value = node.Value.Value;
				return true;
			}
			return false;
		}

		public bool Remove(TKey key)
		{
			LinkedListNode<SizedElement<TValue>> node;
			if (!_Map.TryGetValue(key, out node))
			{
				return false;
			}
			Unlink(node);
			Destroy(node.Value);
			return true;
		}

		public void Clear()
		{
			while (_Order.Last != null)
			{
				LinkedListNode<SizedElement<TValue>> node = _Order.Last;
				Unlink(node);
				Destroy(node.Value);
			}
		}

		private void Unlink(LinkedListNode<SizedElement<TValue>> node)
		{
			_Order.Remove(node);
			_Map.Remove(node.Value.Key);
			_Size -= node.Value.Size;
		}

		private void Trim()
		{
			while (_Size > _Capacity && _Order.Last != null)
			{
				LinkedListNode<SizedElement<TValue>> node = _Order.Last;
				Unlink(node);
				Destroy(node.Value);
			}
		}
	}
}
