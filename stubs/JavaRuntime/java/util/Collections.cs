// Stand-in for the java.util collection interfaces and classes 007 uses (Collection, List, Set,
// Iterator, ArrayList, Arrays.asList, HashSet), raw (object-typed) as IKVM
// exposes them, over System.Collections.Generic, with Java equality (equals/hashCode).
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public interface Iterator
	{
		bool hasNext();

		object next();
	}

	public interface Collection
	{
		int size();

		bool isEmpty();

		bool contains(object obj);

		bool add(object obj);

		bool remove(object obj);

		bool addAll(Collection c);

		bool containsAll(Collection c);

		void clear();

		Iterator iterator();

		object[] toArray();

		object[] toArray(object[] a);
	}

	public interface List : Collection
	{
		object get(int index);

		void add(int index, object element);

		object remove(int index);

		int indexOf(object obj);

		bool equals(object obj);
	}

	public interface Set : Collection
	{
	}

	/// <summary>Iterates over a snapshot of a collection.</summary>
	internal sealed class SnapshotIterator : Object, Iterator
	{
		private readonly object[] items;

		private int cursor;

		public SnapshotIterator(object[] items)
		{
			this.items = items;
		}

		public bool hasNext()
		{
			return cursor < items.Length;
		}

		public object next()
		{
			if (cursor >= items.Length)
			{
				throw new NoSuchElementException();
			}
			return items[cursor++];
		}
	}

	public class NoSuchElementException : RuntimeException
	{
		public NoSuchElementException() { }
	}

	/// <summary>Shared behaviour of Java collections: contains/containsAll/addAll/toString over iterator().</summary>
	public abstract class AbstractCollection : Object, Collection
	{
		public abstract int size();

		public abstract Iterator iterator();

		public abstract bool add(object obj);

		public abstract bool remove(object obj);

		public abstract void clear();

		public abstract object[] toArray();

		/// <summary>Java's toArray(T[]): fills the given array when it is large enough (null after the last element), else a new array of its element type.</summary>
		public virtual object[] toArray(object[] a)
		{
			object[] items = toArray();
			object[] result = a.Length >= items.Length ? a : (object[])System.Array.CreateInstance(a.GetType().GetElementType(), items.Length);
			System.Array.Copy(items, result, items.Length);
			if (result.Length > items.Length)
			{
				result[items.Length] = null;
			}
			return result;
		}

		public virtual bool isEmpty()
		{
			return size() == 0;
		}

		public virtual bool contains(object obj)
		{
			foreach (object item in toArray())
			{
				if (JavaText.JavaEquals(obj, item))
				{
					return true;
				}
			}
			return false;
		}

		public virtual bool addAll(Collection c)
		{
			bool changed = false;
			foreach (object item in c.toArray())
			{
				changed |= add(item);
			}
			return changed;
		}

		public virtual bool containsAll(Collection c)
		{
			foreach (object item in c.toArray())
			{
				if (!contains(item))
				{
					return false;
				}
			}
			return true;
		}

		public override string toString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder("[");
			object[] items = toArray();
			for (int i = 0; i < items.Length; i++)
			{
				if (i > 0)
				{
					sb.Append(", ");
				}
				sb.Append(ReferenceEquals(items[i], this) ? "(this Collection)" : JavaText.ToJava(items[i]));
			}
			return sb.Append(']').ToString();
		}
	}

	/// <summary>java.util.AbstractList over a System.Collections.Generic.List.</summary>
	public abstract class AbstractList : AbstractCollection, List
	{
		internal readonly List<object> items;

		internal AbstractList(List<object> items)
		{
			this.items = items;
		}

		private void CheckIndex(int index, int limit)
		{
			if (index < 0 || index >= limit)
			{
				throw new IndexOutOfBoundsException("Index: " + index + ", Size: " + items.Count);
			}
		}

		public virtual object get(int index)
		{
			CheckIndex(index, items.Count);
			return items[index];
		}

		public override int size()
		{
			return items.Count;
		}

		public override bool add(object obj)
		{
			items.Add(obj);
			return true;
		}

		public virtual void add(int index, object element)
		{
			CheckIndex(index, items.Count + 1);
			items.Insert(index, element);
		}

		public virtual object remove(int index)
		{
			CheckIndex(index, items.Count);
			object old = items[index];
			items.RemoveAt(index);
			return old;
		}

		public override bool remove(object obj)
		{
			int index = indexOf(obj);
			if (index < 0)
			{
				return false;
			}
			items.RemoveAt(index);
			return true;
		}

		public virtual int indexOf(object obj)
		{
			for (int i = 0; i < items.Count; i++)
			{
				if (JavaText.JavaEquals(obj, items[i]))
				{
					return i;
				}
			}
			return -1;
		}

		public override bool contains(object obj)
		{
			return indexOf(obj) >= 0;
		}

		public override bool addAll(Collection c)
		{
			object[] added = c.toArray();
			foreach (object item in added)
			{
				add(item);
			}
			return added.Length > 0;
		}

		public override void clear()
		{
			items.Clear();
		}

		public override Iterator iterator()
		{
			// Walks a copy made here, so changes to the list during iteration are not seen and
			// never throw ConcurrentModificationException, unlike the fail-fast iterator of
			// java.util.ArrayList.
			return new SnapshotIterator(items.ToArray());
		}

		public override object[] toArray()
		{
			return items.ToArray();
		}

		public override bool equals(object obj)
		{
			if (ReferenceEquals(obj, this))
			{
				return true;
			}
			List other = obj as List;
			if (other == null || other.size() != items.Count)
			{
				return false;
			}
			for (int i = 0; i < items.Count; i++)
			{
				if (!JavaText.JavaEquals(items[i], other.get(i)))
				{
					return false;
				}
			}
			return true;
		}

		public override int hashCode()
		{
			int hash = 1;
			foreach (object item in items)
			{
				hash = unchecked(31 * hash + JavaText.JavaHash(item));
			}
			return hash;
		}
	}

	[System.Serializable]
	public class ArrayList : AbstractList, System.Runtime.Serialization.ISerializable
	{
		public ArrayList() : base(new List<object>())
		{
		}

		public ArrayList(Collection c) : base(new List<object>(c.toArray()))
		{
		}

		protected ArrayList(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(new List<object>((object[])info.GetValue("elementData", typeof(object[]))))
		{
		}

		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			info.AddValue("elementData", items.ToArray(), typeof(object[]));
		}
	}

	public static class Arrays
	{
		/// <summary>A fixed-size list of the array's items: add and remove throw.</summary>
		public static List asList(params object[] array)
		{
			return new ArrayView(array);
		}

		private sealed class ArrayView : AbstractList
		{
			/// <summary>
			/// The items are copied, so later writes to the array do not reach the list, unlike
			/// Java's Arrays.asList, whose list is backed by the array.
			/// </summary>
			public ArrayView(object[] array) : base(new List<object>(array))
			{
			}

			public override bool add(object obj)
			{
				throw new UnsupportedOperationException();
			}

			public override void add(int index, object element)
			{
				throw new UnsupportedOperationException();
			}

			public override object remove(int index)
			{
				throw new UnsupportedOperationException();
			}

			public override bool remove(object obj)
			{
				throw new UnsupportedOperationException();
			}

			public override void clear()
			{
				// Throws even when the list is empty, whereas Java's Arrays.asList list throws on
				// clear only when it has items to remove.
				throw new UnsupportedOperationException();
			}
		}
	}

	/// <summary>java.util.HashSet: the keys of a <see cref="HashMap"/>, so it iterates in Java's order.</summary>
	[System.Serializable]
	public class HashSet : AbstractCollection, Set
	{
		private static readonly object PRESENT = new object();

		private readonly HashMap map;

		public HashSet()
		{
			map = new HashMap();
		}

		public override int size()
		{
			return map.size();
		}

		public override bool contains(object obj)
		{
			return map.containsKey(obj);
		}

		public override bool add(object obj)
		{
			return map.put(obj, PRESENT) == null;
		}

		public override bool remove(object obj)
		{
			return map.remove(obj) == PRESENT;
		}

		public override void clear()
		{
			map.clear();
		}

		public override Iterator iterator()
		{
			// The key set's iterator walks a snapshot, so adding or removing during iteration does
			// not throw ConcurrentModificationException as Java's HashSet iterator does.
			return map.keySet().iterator();
		}

		public override object[] toArray()
		{
			return map.keySet().toArray();
		}

		public override bool equals(object obj)
		{
			Set other = obj as Set;
			return other != null && other.size() == size() && containsAll(other);
		}

		public override int hashCode()
		{
			int hash = 0;
			foreach (object item in toArray())
			{
				hash = unchecked(hash + JavaText.JavaHash(item));
			}
			return hash;
		}
	}
}
