/*
 * Holds one element's attributes as a singly linked list of nodes and answers the SAX Attributes
 * queries against it: by zero-based index, by namespace URI plus local name, or by qualified (raw)
 * name. All mutators share the head, tail and length fields. addAttribute appends through tail,
 * insertAttributeAt splices a node after its predecessor, and removeAttributeAt unlinks a node and
 * repairs tail. Every index lookup walks from head, so its cost grows with the position. A lookup
 * that finds nothing returns null, or -1 for the getIndex methods.
 */
using System;
namespace sax.helpers
{
	[global::IKVM.Attributes.SourceFile(null)]
	[global::IKVM.Attributes.Implements(new string[]
	{
		"org.xml.sax.Attributes"
	})]
	public class AttributesImpl : global::java.lang.Object, global::org.xml.sax.Attributes
	{
		[global::IKVM.Attributes.SourceFile(null)]
		[global::IKVM.Attributes.InnerClass(null, global::IKVM.Attributes.Modifiers.Static)]
		public sealed class ListNode : global::java.lang.Object
		{
			/// <summary>
			/// The qualified name; it may be null when only a URI and local name were given.
			/// </summary>
			public string raw;
			public global::sax.helpers.AttributesImpl.ListNode next;
			public string uri;
			public string local;
			public string type;
			public string value;
			[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public ListNode(string uri, string local, string raw, string type, string value)
			{
				this.uri = uri;
				this.local = local;
				this.raw = raw;
				this.type = type;
				this.value = value;
			}
			/// <summary>
			/// Prints the qualified name, or the local name when no qualified name was stored.
			/// </summary>
			public override string toString()
			{
				return (raw == null) ? local : raw;
			}
		}
		// Counts the nodes reachable from head; addAttribute uses it, rather than head, to test
		// for an empty list, so every mutator must keep it in step.
		private int length = 0;
		// Both head and tail are null exactly when the list is empty.
		private global::sax.helpers.AttributesImpl.ListNode head = null;
		// The last node, kept so appending does not need a walk.
		private global::sax.helpers.AttributesImpl.ListNode tail = null;
		// Counts idx down once per node and returns the node at which it reaches -1, that is, the
		// zero-based index-th node. For index 2: node0 gives 1, node1 gives 0, node2 gives -1 and
		// is returned. A negative index starts below -1 and never reaches it, and an index past
		// the end runs out of nodes; both return null.
		private global::sax.helpers.AttributesImpl.ListNode getListNodeAt(int index)
		{
			global::sax.helpers.AttributesImpl.ListNode listNode = this.head;
			int idx = index;
			global::sax.helpers.AttributesImpl.ListNode result;
			while (listNode != null)
			{
				idx--;
				if (idx == -1)
				{
					result = listNode;
					return result;
				}
				listNode = listNode.next;
			}
			result = null;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual global::sax.helpers.AttributesImpl.ListNode getListNode(string uri, string localName)
		{
			// A null argument matches nothing. Nodes with a null uri or local name are skipped, so
			// attributes added by the three-argument addAttribute are never found here. The first
			// match in list order wins.
			if (uri != null && localName != null)
			{
				for (global::sax.helpers.AttributesImpl.ListNode listNode = this.head; listNode != null; listNode = listNode.next)
				{
					if (listNode.uri != null && listNode.local != null && java.lang.String.instancehelper_equals(listNode.uri, uri) && java.lang.String.instancehelper_equals(listNode.local, localName))
					{
						return listNode;
					}
				}
			}
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private global::sax.helpers.AttributesImpl.ListNode getListNode(string @raw)
		{
			// A null name matches nothing, and the first node with an equal qualified name wins.
			if (@raw != null)
			{
				for (global::sax.helpers.AttributesImpl.ListNode listNode = this.head; listNode != null; listNode = listNode.next)
				{
					if (listNode.@raw != null && java.lang.String.instancehelper_equals(listNode.@raw, @raw))
					{
						return listNode;
					}
				}
			}
			return null;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void addAttribute(string uri, string localName, string @raw, string type, string value)
		{
			global::sax.helpers.AttributesImpl.ListNode listNode = new global::sax.helpers.AttributesImpl.ListNode(uri, localName, @raw, type, value);
			// When the list is non-empty, tail is non-null because every mutator keeps it on the
			// last node.
			if (this.length == 0)
			{
				this.head = listNode;
			}
			else
			{
				this.tail.next = listNode;
			}
			this.tail = listNode;
			this.length++;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void insertAttributeAt(int i, string uri, string localName, string @raw, string type, string value)
		{
			// An index at or past the end appends. With length 3, i = 5 adds the node at index 3,
			// not index 5.
			if (this.length == 0 || i >= this.length)
			{
				this.addAttribute(uri, localName, @raw, type, value);
			}
			else
			{
				global::sax.helpers.AttributesImpl.ListNode listNode = new global::sax.helpers.AttributesImpl.ListNode(uri, localName, @raw, type, value);
				// Zero and negative indexes both insert at the front.
				if (i < 1)
				{
					listNode.next = this.head;
					this.head = listNode;
				}
				else
				{
					// Here 1 <= i < length, so the predecessor exists and already has a successor.
					// The new node therefore never becomes the last one, and tail needs no update.
					global::sax.helpers.AttributesImpl.ListNode listNodeAt = this.getListNodeAt(i - 1);
					listNode.next = listNodeAt.next;
					listNodeAt.next = listNode;
				}
				this.length++;
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getIndex(string @raw)
		{
			// Returns the zero-based position of the first node whose qualified name equals the
			// argument, or -1 if none does.
			global::sax.helpers.AttributesImpl.ListNode listNode = this.head;
			int num = 0;
			int result;
			while (listNode != null)
			{
				if (java.lang.String.instancehelper_equals(listNode.@raw, @raw))
				{
					result = num;
					return result;
				}
				num++;
				listNode = listNode.next;
			}
			result = -1;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void removeAttributeAt(int i)
		{
			if (this.length != 0)
			{
				// The list is non-empty here, so head is non-null.
				if (i == 0)
				{
					this.head = this.head.next;
					// Removing the only node leaves both head and tail null, keeping the
					// empty-list state consistent.
					if (this.head == null)
					{
						this.tail = null;
					}
					this.length--;
				}
				else
				{
					// Fetches the predecessor and the target in two separate walks. A negative or
					// too-large i gives a null target, so the list is left unchanged. For example,
					// i = -1 asks for nodes -2 and -1, and both are null.
					global::sax.helpers.AttributesImpl.ListNode listNodeAt = this.getListNodeAt(i - 1);
					global::sax.helpers.AttributesImpl.ListNode listNodeAt2 = this.getListNodeAt(i);
					if (listNodeAt2 != null)
					{
						listNodeAt.next = listNodeAt2.next;
						// When the last node is removed, tail moves back to the predecessor, so
						// later appends link onto the real end of the list.
						if (listNodeAt2 == this.tail)
						{
							this.tail = listNodeAt;
						}
						this.length--;
					}
				}
			}
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual int getIndex(string uri, string localName)
		{
			global::sax.helpers.AttributesImpl.ListNode listNode = this.head;
			int num = 0;
			int result;
			// Like getListNode, this loop skips nodes whose uri or local name is null.
			// Duplicates resolve to the lowest index.
			while (listNode != null)
			{
				if (listNode.uri != null && listNode.local != null && java.lang.String.instancehelper_equals(listNode.uri, uri) && java.lang.String.instancehelper_equals(listNode.local, localName))
				{
					result = num;
					return result;
				}
				num++;
				listNode = listNode.next;
			}
			result = -1;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AttributesImpl()
		{
		}
		// Kept by the mutators, so no walk is needed.
		public virtual int getLength()
		{
			return this.length;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getURI(int index)
		{
			// An out-of-range or negative index gives null rather than an exception; the same
			// holds for the other index getters below.
			global::sax.helpers.AttributesImpl.ListNode listNodeAt = this.getListNodeAt(index);
			string result;
			if (listNodeAt == null)
			{
				result = null;
				return result;
			}
			result = listNodeAt.uri;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getLocalName(int index)
		{
			global::sax.helpers.AttributesImpl.ListNode listNodeAt = this.getListNodeAt(index);
			string result;
			if (listNodeAt == null)
			{
				result = null;
				return result;
			}
			result = listNodeAt.local;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getQName(int index)
		{
			global::sax.helpers.AttributesImpl.ListNode listNodeAt = this.getListNodeAt(index);
			string result;
			if (listNodeAt == null)
			{
				result = null;
				return result;
			}
			result = listNodeAt.@raw;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getType(int index)
		{
			global::sax.helpers.AttributesImpl.ListNode listNodeAt = this.getListNodeAt(index);
			string result;
			if (listNodeAt == null)
			{
				result = null;
				return result;
			}
			result = listNodeAt.type;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getType(string uri, string localName)
		{
			// Returns null both when no node matches and when the attribute was stored without a
			// URI and local name.
			global::sax.helpers.AttributesImpl.ListNode listNode = this.getListNode(uri, localName);
			string result;
			if (listNode == null)
			{
				result = null;
				return result;
			}
			result = listNode.type;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getType(string @raw)
		{
			// Matches on the qualified name only; the first equal name wins.
			global::sax.helpers.AttributesImpl.ListNode listNode = this.getListNode(@raw);
			string result;
			if (listNode == null)
			{
				result = null;
				return result;
			}
			result = listNode.type;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getValue(int index)
		{
			global::sax.helpers.AttributesImpl.ListNode listNodeAt = this.getListNodeAt(index);
			string result;
			if (listNodeAt == null)
			{
				result = null;
				return result;
			}
			result = listNodeAt.value;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getValue(string uri, string localName)
		{
			// Follows the same rules as getType by URI and local name: first match, and nodes
			// lacking a URI or local name are skipped.
			global::sax.helpers.AttributesImpl.ListNode listNode = this.getListNode(uri, localName);
			string result;
			if (listNode == null)
			{
				result = null;
				return result;
			}
			result = listNode.value;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual string getValue(string @raw)
		{
			// Returns the value of the first node whose qualified name matches, or null.
			global::sax.helpers.AttributesImpl.ListNode listNode = this.getListNode(@raw);
			string result;
			if (listNode == null)
			{
				result = null;
				return result;
			}
			result = listNode.value;
			return result;
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void addAttribute(string @raw, string type, string value)
		{
			// Stores null for the URI and local name, so the attribute can later be reached only
			// by index or qualified name.
			this.addAttribute(null, null, @raw, type, value);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void insertAttributeAt(int i, string @raw, string type, string value)
		{
			// Same position rules as the six-argument overload, with the URI and local name left
			// null.
			this.insertAttributeAt(i, null, null, @raw, type, value);
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void removeAttribute(string @raw)
		{
			// A name that is not present makes getIndex return -1, and removeAttributeAt treats -1
			// as a no-op. Only the first matching attribute is removed.
			this.removeAttributeAt(this.getIndex(@raw));
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public virtual void removeAttribute(string uri, string localName)
		{
			// If nothing matches, or the stored node lacks a URI or local name, the index is -1
			// and nothing is removed.
			this.removeAttributeAt(this.getIndex(uri, localName));
		}
		[global::System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override string toString()
		{
			java.lang.StringBuffer stringBuffer = new java.lang.StringBuffer();
			stringBuffer.append('[');
			stringBuffer.append("len=");
			stringBuffer.append(this.length);
			stringBuffer.append(", {");
			for (global::sax.helpers.AttributesImpl.ListNode listNode = this.head; listNode != null; listNode = listNode.next)
			{
				stringBuffer.append(listNode.toString());
				// The separator goes only between entries, so there is no trailing comma.
				if (listNode.next != null)
				{
					stringBuffer.append(", ");
				}
			}
			stringBuffer.append("}]");
			return stringBuffer.toString();
		}
	}
}
