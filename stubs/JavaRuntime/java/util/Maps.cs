// Stand-in for java.util.Map, Map.Entry, HashMap, Hashtable and TreeMap. HashMap and Hashtable
// keep Java's own bucket tables (same hashing, growth and chain order as the JDK), so keySet()
// iterates in the order a Java run would give; TreeMap sorts with Java's compareTo.
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public interface Map
	{
		object put(object key, object value);

		object get(object key);

		bool containsKey(object key);

		int size();

		Set keySet();

		public interface Entry
		{
			object getKey();

			object getValue();
		}
	}

	public abstract class AbstractMap : Object, Map
	{
		public abstract object put(object key, object value);

		public abstract object get(object key);

		public abstract bool containsKey(object key);

		public abstract object remove(object key);

		public abstract int size();

		public abstract void clear();

		/// <summary>The entries in iteration order.</summary>
		internal abstract List<KeyValuePair<object, object>> Entries();

		public virtual bool isEmpty()
		{
			return size() == 0;
		}

		/// <summary>
		/// Compares a null value like any other, Hashtable included, whereas Java's Hashtable
		/// throws NullPointerException for a null value.
		/// </summary>
		public virtual bool containsValue(object value)
		{
			foreach (KeyValuePair<object, object> entry in Entries())
			{
				if (JavaText.JavaEquals(value, entry.Value))
				{
					return true;
				}
			}
			return false;
		}

		public virtual Set keySet()
		{
			return new KeySetView(this);
		}

		public virtual Set entrySet()
		{
			return new EntrySetView(this);
		}

		public override bool equals(object obj)
		{
			Map other = obj as Map;
			if (other == null || other.size() != size())
			{
				return false;
			}
			foreach (KeyValuePair<object, object> entry in Entries())
			{
				if (!other.containsKey(entry.Key) || !JavaText.JavaEquals(entry.Value, other.get(entry.Key)))
				{
					return false;
				}
			}
			return true;
		}

		public override int hashCode()
		{
			int hash = 0;
			foreach (KeyValuePair<object, object> entry in Entries())
			{
				hash = unchecked(hash + (JavaText.JavaHash(entry.Key) ^ JavaText.JavaHash(entry.Value)));
			}
			return hash;
		}

		public override string toString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("{");
			bool first = true;
			foreach (KeyValuePair<object, object> entry in Entries())
			{
				if (!first)
				{
					sb.Append(", ");
				}
				first = false;
				sb.Append(JavaText.ToJava(entry.Key)).Append('=').Append(JavaText.ToJava(entry.Value));
			}
			return sb.Append('}').ToString();
		}

		private abstract class View : AbstractCollection, Set
		{
			protected readonly AbstractMap map;

			protected View(AbstractMap map)
			{
				this.map = map;
			}

			public override int size()
			{
				return map.size();
			}

			public override void clear()
			{
				map.clear();
			}

			public override bool add(object obj)
			{
				throw new UnsupportedOperationException();
			}

			public override Iterator iterator()
			{
				// Iterates a snapshot of the entries, so map changes made during iteration are not
				// seen and do not raise ConcurrentModificationException as iterators over Java's
				// live views do.
				return new SnapshotIterator(toArray());
			}
		}

		private sealed class KeySetView : View
		{
			public KeySetView(AbstractMap map) : base(map)
			{
			}

			public override bool contains(object obj)
			{
				return map.containsKey(obj);
			}

			public override bool remove(object obj)
			{
				if (!map.containsKey(obj))
				{
					return false;
				}
				map.remove(obj);
				return true;
			}

			public override object[] toArray()
			{
				return map.Entries().ConvertAll(e => e.Key).ToArray();
			}
		}

		private sealed class EntrySetView : View
		{
			public EntrySetView(AbstractMap map) : base(map)
			{
			}

			public override bool remove(object obj)
			{
				Map.Entry entry = obj as Map.Entry;
				if (entry == null || !contains(entry))
				{
					return false;
				}
				map.remove(entry.getKey());
				return true;
			}

			public override object[] toArray()
			{
				// Each call builds fresh, detached entries, whereas Java's HashMap entries stay
				// tied to the map and their setValue writes through.
				return map.Entries().ConvertAll(e => (object)new MapEntry(e.Key, e.Value)).ToArray();
			}
		}

		private sealed class MapEntry : Object, Map.Entry
		{
			private readonly object key;

			private readonly object value;

			public MapEntry(object key, object value)
			{
				this.key = key;
				this.value = value;
			}

			public object getKey()
			{
				return key;
			}

			public object getValue()
			{
				return value;
			}

			public override bool equals(object obj)
			{
				Map.Entry other = obj as Map.Entry;
				return other != null && JavaText.JavaEquals(key, other.getKey()) && JavaText.JavaEquals(value, other.getValue());
			}

			public override int hashCode()
			{
				return JavaText.JavaHash(key) ^ JavaText.JavaHash(value);
			}

			public override string toString()
			{
				return JavaText.ToJava(key) + "=" + JavaText.ToJava(value);
			}
		}
	}

	internal sealed class HashNode
	{
		public readonly int hash;

		public readonly object key;

		public object value;

		public HashNode next;

		public HashNode(int hash, object key, object value, HashNode next)
		{
			this.hash = hash;
			this.key = key;
			this.value = value;
			this.next = next;
		}
	}

	/// <summary>java.util.HashMap with the JDK 8 table: power-of-two buckets, spread hash, chains in insertion order, doubling at 0.75 load.</summary>
	[System.Serializable]
	public class HashMap : AbstractMap
	{
		private HashNode[] table;

		private int count;

		private int threshold;

		public HashMap() : this(16)
		{
		}

		public HashMap(int initialCapacity)
		{
			if (initialCapacity < 0)
			{
				throw new IllegalArgumentException("Illegal initial capacity: " + initialCapacity);
			}
			int capacity = 1;
			while (capacity < initialCapacity)
			{
				capacity <<= 1;
			}
			table = new HashNode[capacity];
			threshold = (int)(capacity * 0.75f);
		}

		private static int Hash(object key)
		{
			int h = JavaText.JavaHash(key);
			return h ^ (int)((uint)h >> 16);
		}

		private HashNode Find(object key)
		{
			int hash = Hash(key);
			for (HashNode node = table[hash & (table.Length - 1)]; node != null; node = node.next)
			{
				if (node.hash == hash && (ReferenceEquals(node.key, key) || JavaText.JavaEquals(key, node.key)))
				{
					return node;
				}
			}
			return null;
		}

		public override object get(object key)
		{
			HashNode node = Find(key);
			return node == null ? null : node.value;
		}

		public override bool containsKey(object key)
		{
			return Find(key) != null;
		}

		public override object put(object key, object value)
		{
			HashNode node = Find(key);
			if (node != null)
			{
				object old = node.value;
				node.value = value;
				return old;
			}
			int hash = Hash(key);
			int index = hash & (table.Length - 1);
			HashNode added = new HashNode(hash, key, value, null);
			if (table[index] == null)
			{
				table[index] = added;
			}
			else
			{
				HashNode tail = table[index];
				while (tail.next != null)
				{
					tail = tail.next;
				}
				tail.next = added;
			}
			if (++count > threshold)
			{
				Resize();
			}
			return null;
		}

		private void Resize()
		{
			HashNode[] old = table;
			HashNode[] grown = new HashNode[old.Length * 2];
			for (int j = 0; j < old.Length; j++)
			{
				HashNode loHead = null, loTail = null, hiHead = null, hiTail = null;
				for (HashNode node = old[j]; node != null;)
				{
					HashNode next = node.next;
					node.next = null;
					if ((node.hash & old.Length) == 0)
					{
						if (loTail == null) loHead = node; else loTail.next = node;
						loTail = node;
					}
					else
					{
						if (hiTail == null) hiHead = node; else hiTail.next = node;
						hiTail = node;
					}
					node = next;
				}
				grown[j] = loHead;
				grown[j + old.Length] = hiHead;
			}
			table = grown;
			threshold = (int)(grown.Length * 0.75f);
		}

		public override object remove(object key)
		{
			int hash = Hash(key);
			int index = hash & (table.Length - 1);
			HashNode previous = null;
			for (HashNode node = table[index]; node != null; previous = node, node = node.next)
			{
				if (node.hash == hash && (ReferenceEquals(node.key, key) || JavaText.JavaEquals(key, node.key)))
				{
					if (previous == null) table[index] = node.next; else previous.next = node.next;
					count--;
					return node.value;
				}
			}
			return null;
		}

		public override int size()
		{
			return count;
		}

		public override void clear()
		{
			System.Array.Clear(table, 0, table.Length);
			count = 0;
		}

		internal override List<KeyValuePair<object, object>> Entries()
		{
			List<KeyValuePair<object, object>> entries = new List<KeyValuePair<object, object>>(count);
			foreach (HashNode head in table)
			{
				for (HashNode node = head; node != null; node = node.next)
				{
					entries.Add(new KeyValuePair<object, object>(node.key, node.value));
				}
			}
			return entries;
		}
	}

	/// <summary>java.util.Hashtable with the JDK table: 11 buckets, index hash % length, new entries at the chain head, growth 2n+1, iteration from the last bucket down. Synchronized; no null keys or values.</summary>
	[System.Serializable]
	public class Hashtable : AbstractMap
	{
		private HashNode[] table = new HashNode[11];

		private int count;

		private int threshold = 8;

		private HashNode Find(object key)
		{
			if (key == null)
			{
				throw new NullPointerException();
			}
			int hash = JavaText.JavaHash(key);
			for (HashNode node = table[(hash & 0x7FFFFFFF) % table.Length]; node != null; node = node.next)
			{
				if (node.hash == hash && JavaText.JavaEquals(node.key, key))
				{
					return node;
				}
			}
			return null;
		}

		public override object get(object key)
		{
			lock (this)
			{
				HashNode node = Find(key);
				return node == null ? null : node.value;
			}
		}

		public override bool containsKey(object key)
		{
			lock (this)
			{
				return Find(key) != null;
			}
		}

		public override object put(object key, object value)
		{
			if (value == null)
			{
				throw new NullPointerException();
			}
			lock (this)
			{
				HashNode node = Find(key);
				if (node != null)
				{
					object old = node.value;
					node.value = value;
					return old;
				}
				if (count >= threshold)
				{
					Rehash();
				}
				int hash = JavaText.JavaHash(key);
				int index = (hash & 0x7FFFFFFF) % table.Length;
				table[index] = new HashNode(hash, key, value, table[index]);
				count++;
				return null;
			}
		}

		private void Rehash()
		{
			HashNode[] old = table;
			HashNode[] grown = new HashNode[(old.Length << 1) + 1];
			for (int i = old.Length - 1; i >= 0; i--)
			{
				for (HashNode node = old[i]; node != null;)
				{
					HashNode next = node.next;
					int index = (node.hash & 0x7FFFFFFF) % grown.Length;
					node.next = grown[index];
					grown[index] = node;
					node = next;
				}
			}
			table = grown;
			threshold = (int)(grown.Length * 0.75f);
		}

		public override object remove(object key)
		{
			lock (this)
			{
				int hash = JavaText.JavaHash(key);
				int index = (hash & 0x7FFFFFFF) % table.Length;
				HashNode previous = null;
				for (HashNode node = table[index]; node != null; previous = node, node = node.next)
				{
					if (node.hash == hash && JavaText.JavaEquals(node.key, key))
					{
						if (previous == null) table[index] = node.next; else previous.next = node.next;
						count--;
						return node.value;
					}
				}
				return null;
			}
		}

		public override int size()
		{
			return count;
		}

		public override void clear()
		{
			lock (this)
			{
				System.Array.Clear(table, 0, table.Length);
				count = 0;
			}
		}

		internal override List<KeyValuePair<object, object>> Entries()
		{
			lock (this)
			{
				List<KeyValuePair<object, object>> entries = new List<KeyValuePair<object, object>>(count);
				for (int i = table.Length - 1; i >= 0; i--)
				{
					for (HashNode node = table[i]; node != null; node = node.next)
					{
						entries.Add(new KeyValuePair<object, object>(node.key, node.value));
					}
				}
				return entries;
			}
		}
	}

	/// <summary>java.util.TreeMap ordered by the keys' natural Java order (String.compareTo is ordinal).</summary>
	[System.Serializable]
	public class TreeMap : AbstractMap
	{
		private readonly SortedDictionary<object, object> map = new SortedDictionary<object, object>(NaturalOrder.Instance);

		public override object put(object key, object value)
		{
			if (key == null)
			{
				throw new NullPointerException();
			}
			object old;
			map.TryGetValue(key, out old);
			map[key] = value;
			return old;
		}

		public override object get(object key)
		{
			if (key == null)
			{
				throw new NullPointerException();
			}
			object value;
			map.TryGetValue(key, out value);
			return value;
		}

		public override bool containsKey(object key)
		{
			if (key == null)
			{
				throw new NullPointerException();
			}
			return map.ContainsKey(key);
		}

		public override object remove(object key)
		{
			object old;
			// A null key gives null here, whereas Java's TreeMap with natural ordering throws
			// NullPointerException on remove(null).
			if (key != null && map.TryGetValue(key, out old))
			{
				map.Remove(key);
				return old;
			}
			return null;
		}

		public override int size()
		{
			return map.Count;
		}

		public override void clear()
		{
			map.Clear();
		}

		internal override List<KeyValuePair<object, object>> Entries()
		{
			return new List<KeyValuePair<object, object>>(map);
		}

		private sealed class NaturalOrder : IComparer<object>
		{
			public static readonly NaturalOrder Instance = new NaturalOrder();

			public int Compare(object a, object b)
			{
				if (a is string && b is string)
				{
					return string.CompareOrdinal((string)a, (string)b);
				}
				// Any two Numbers compare by their double values, so an Integer and a Long can be
				// keys of one map, whereas Java's natural ordering throws ClassCastException for
				// such mixed types.
				if (a is Number && b is Number)
				{
					return ((Number)a).doubleValue().CompareTo(((Number)b).doubleValue());
				}
				System.IComparable comparable = a as System.IComparable;
				if (comparable != null && a.GetType() == b.GetType())
				{
					return comparable.CompareTo(b);
				}
				throw new ClassCastException(a.GetType().FullName + " cannot be cast to java.lang.Comparable");
			}
		}
	}
}
