/*
 * Represents one locator: local name, namespace URI, href, title, role, content, value and kind, a
 * source line, an attribute map, child and link lists, an owning LinkElement, a FootNote and a
 * ConceptItem. The one-argument constructor builds a probe whose namespaceUri and href hold the
 * same string, so a lookup through equals can match a stored locator by either field.
 * Serialization runs through IKVM's Java serialization helpers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using IKVM.Attributes;

using java.util;

namespace synobex.xbrl.validator.dao
{
	[Implements(new string[] { "java.io.Serializable" })]
	[Serializable]
	[SourceFile(null)]
	public class Locator : java.lang.Object, java.io.Serializable.__Interface, ISerializable
	{
		private string localName;

		private string namespaceUri;

		private string href;

		private string title;

		private string role;

		private string content;

		private int line;

		private string value;

		private ConceptItem document;

		private string kind;

		// Because these are field initializers, attributes, children and links are created in
		// every constructor, including the probe and deserialization constructors.
		private HashMap attributes = new HashMap();

		private List children = new ArrayList();

		private List links = new ArrayList();

		private LinkElement owner;

		private FootNote footNote;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			// Computes 31 * (31 + namespaceUri hash) + href hash, with a null field counting as 0;
			// with both fields "" the result is 961.
			int num = 1;
			num = 31 * num + ((namespaceUri != null) ? java.lang.String.instancehelper_hashCode(namespaceUri) : 0);
			return 31 * num + ((href != null) ? java.lang.String.instancehelper_hashCode(href) : 0);
		}

		/// <summary>
		/// The lookups probe with a locator carrying a concept id ("a_Item", "#a_Item") as
		/// namespaceUri and/or a label as href: equal when the concept after '#' or the label matches.
		/// </summary>
		public override bool equals(object obj)
		{
			Locator other = obj as Locator;
			// Example: "#a_Item" has '#' at index 0, so Substring(1) gives "a_Item", while
			// "a_Item" has no '#', so LastIndexOf returns -1 and Substring(0) keeps the whole
			// string, and the two match. An empty or null namespaceUri or href on this side turns
			// off that test, so two default-constructed locators are not equal.
			return other != null && ((!string.IsNullOrEmpty(namespaceUri) && other.namespaceUri != null && namespaceUri.Substring(namespaceUri.LastIndexOf('#') + 1) == other.namespaceUri.Substring(other.namespaceUri.LastIndexOf('#') + 1)) || (!string.IsNullOrEmpty(href) && href == other.href));
		}

		public virtual string GetLocalName()
		{
			return localName;
		}

		public virtual int GetLine()
		{
			return line;
		}

		public virtual HashMap GetAttributes()
		{
			return attributes;
		}

		public virtual List GetChildren()
		{
			return children;
		}

		public virtual List GetLinks()
		{
			return links;
		}

		public virtual void SetFootNote(FootNote notes)
		{
			footNote = notes;
		}

		public virtual void SetOwner(LinkElement xlink)
		{
			owner = xlink;
		}

		public virtual ConceptItem GetDocument()
		{
			return document;
		}

		public virtual void SetDocument(ConceptItem namespaceObj)
		{
			document = namespaceObj;
		}

		// Every string field except kind starts as ""; kind stays null until SetKind is called.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Locator()
		{
			this.content = "";
			localName = "";
			namespaceUri = "";
			href = "";
			title = "";
			value = "";
			role = "";
		}

		// The probe constructor puts lbl into both namespaceUri and href so that equals can match
		// on either. localName, title, role and value stay null, so toString prints "null" for the
		// local name.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Locator(string lbl)
		{
			this.content = "";
			namespaceUri = lbl;
			href = lbl;
		}

		public virtual string GetRole()
		{
			return role;
		}

		public virtual void SetRole(string role)
		{
			this.role = role;
		}

		public virtual void SetLocalName(string localName)
		{
			this.localName = localName;
		}

		public virtual string GetNamespaceUri()
		{
			return namespaceUri;
		}

		public virtual void SetNamespaceUri(string namespaceUri)
		{
			this.namespaceUri = namespaceUri;
		}

		public virtual string GetHref()
		{
			return href;
		}

		public virtual void SetHref(string href)
		{
			this.href = href;
		}

		public virtual string GetTitle()
		{
			return title;
		}

		public virtual void SetTitle(string title)
		{
			this.title = title;
		}

		public virtual void SetLine(int line)
		{
			this.line = line;
		}

		public virtual string GetValue()
		{
			return value;
		}

		public virtual void SetValue(string value)
		{
			this.value = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder().append("Locator - LocalName: ").append(this.GetLocalName()).append(" - Line: ").append(this.GetLine()).toString();
		}

		public virtual void SetContent(string content)
		{
			this.content = content;
		}

		public virtual string GetContent()
		{
			return content;
		}

		public virtual void SetKind(string kind)
		{
			this.kind = kind;
		}

		// Delegates to IKVM's writeObject; the explicit interface method below forwards here, so a
		// subclass override takes effect.
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected Locator(SerializationInfo info, StreamingContext context)
		{
			ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
