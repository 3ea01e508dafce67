/*
 * Models one parsed XML element: its qualified name parts, value, text and content, label and type
 * reference, source line, schema location and base URI, plus references to a ContextAnalyzer, a
 * ConceptItem, a Saxon node, an XQuery item and a list of children. Callers build it and then fill
 * it through setters, reading values back through getters; the marked and nested flags are plain
 * booleans that callers set. hashCode folds in seven string fields, so changing any of them while
 * the element is a key in a Java hash set or map leaves it under its old hash.
 */
using System.Runtime.CompilerServices;

using IKVM.Attributes;

using java.util;

using javax.xml.xquery;

using net.sf.saxon.om;

namespace synobex.xbrl.validator.dao
{
	[SourceFile(null)]
	public class Element : java.lang.Object
	{
		/// <summary>
		/// Stored as a short: GetSequence widens it to int and SetSequence takes a short, so only
		/// values from -32768 to 32767 can be held.
		/// </summary>
		private short sequence;

		private string name;

		private string namespaceUri;

		private string localName;

		private string prefix;

		private string value;

		private string content;

		private string text;

		private string label;

		private string typeReference;

		private int line;

		private bool nested;

		private string schemaLocation;

		private string context;

		private string scope;

		private ContextAnalyzer dataType;

		private bool flagged;

		private ConceptItem document;

		private string baseUri;

		private NodeInfo node;

		private XQItem item;

		private List children;

		private bool marked;

		public virtual string GetName()
		{
			return name;
		}

		public virtual string GetLocalName()
		{
			return localName;
		}

		public virtual string GetText()
		{
			return text;
		}

		public virtual int GetLine()
		{
			return line;
		}

		/// <summary>
		/// Every name, text and content string starts as "", so their getters return empty strings
		/// rather than null; value, schemaLocation, baseUri, context and scope stay null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Element()
		{
			label = "";
			typeReference = "";
			schemaLocation = null;
			flagged = false;
			document = null;
			baseUri = null;
			node = null;
			item = null;
			children = new ArrayList();
			marked = false;
			name = "";
			namespaceUri = "";
			localName = "";
			prefix = "";
			content = "";
			text = "";
		}

		/// <summary>
		/// Only name, label and typeReference get values here; namespaceUri, localName, prefix,
		/// content, text and value stay null, so GetLocalName and GetText return null and toString
		/// prints "null" for them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Element(string elementName)
		{
			label = "";
			typeReference = "";
			schemaLocation = null;
			flagged = false;
			document = null;
			baseUri = null;
			node = null;
			item = null;
			children = new ArrayList();
			marked = false;
			name = elementName;
		}

		public virtual int GetSequence()
		{
			return sequence;
		}

		public virtual void SetSequence(short elementType)
		{
			sequence = elementType;
		}

		public virtual void SetName(string elementName)
		{
			name = elementName;
		}

		public virtual string GetNamespaceUri()
		{
			return namespaceUri;
		}

		public virtual void SetNamespaceUri(string namespaceUri)
		{
			this.namespaceUri = namespaceUri;
		}

		public virtual void SetLocalName(string localName)
		{
			this.localName = localName;
		}

		public virtual string GetPrefix()
		{
			return prefix;
		}

		public virtual void SetPrefix(string prefix)
		{
			this.prefix = prefix;
		}

		public virtual string GetValue()
		{
			return value;
		}

		public virtual void SetValue(string value)
		{
			this.value = value;
		}

		public virtual string GetContent()
		{
			return content;
		}

		public virtual void SetContent(string content)
		{
			this.content = content;
		}

		public virtual void SetText(string text)
		{
			this.text = text;
		}

		public virtual string GetLabel()
		{
			return label;
		}

		public virtual void SetLabel(string label)
		{
			this.label = label;
		}

		public virtual string GetTypeReference()
		{
			return typeReference;
		}

		public virtual void SetTypeReference(string typeReference)
		{
			this.typeReference = typeReference;
		}

		public virtual void SetLine(int line)
		{
			this.line = line;
		}

		public virtual bool IsNested()
		{
			return nested;
		}

		public virtual void SetNested(bool nested)
		{
			this.nested = nested;
		}

		public virtual string GetSchemaLocation()
		{
			return schemaLocation;
		}

		public virtual void SetSchemaLocation(string schemaLocation)
		{
			this.schemaLocation = schemaLocation;
		}

		public virtual void SetContext(string context)
		{
			this.context = context;
		}

		public virtual void SetScope(string scope)
		{
			this.scope = scope;
		}

		public virtual ContextAnalyzer GetDataType()
		{
			return dataType;
		}

		public virtual void SetDataType(ContextAnalyzer dataType)
		{
			this.dataType = dataType;
		}

		public virtual ConceptItem GetDocument()
		{
			return document;
		}

		public virtual void SetDocument(ConceptItem document)
		{
			this.document = document;
		}

		public virtual string GetBaseUri()
		{
			return baseUri;
		}

		public virtual void SetBaseUri(string baseUri)
		{
			this.baseUri = baseUri;
		}

		public virtual XQItem GetItem()
		{
			return item;
		}

		public virtual void SetItem(XQItem xqi)
		{
			item = xqi;
		}

		public virtual List GetChildren()
		{
			return children;
		}

		public virtual bool IsMarked()
		{
			return marked;
		}

		public virtual void SetMarked(bool marked)
		{
			this.marked = marked;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return new java.lang.StringBuilder().append("Element: ").append(this.GetName()).append(" - ").append(this.GetLocalName()).append(" - ").append(this.GetText()).append(" - ").append(this.GetLine()).toString();
		}

		/// <summary>
		/// Computes h = 31 * h + field hash, starting at 1, over localName, prefix, name, text,
		/// content, typeReference and label in that order; a null field counts as 0 and int
		/// overflow wraps. namespaceUri, value and line are left out, so elements that differ only
		/// in those hash alike.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			int num = 1;
			num = 31 * num + ((localName != null) ? java.lang.String.instancehelper_hashCode(localName) : 0);
			num = 31 * num + ((prefix != null) ? java.lang.String.instancehelper_hashCode(prefix) : 0);
			num = 31 * num + ((name != null) ? java.lang.String.instancehelper_hashCode(name) : 0);
			num = 31 * num + ((text != null) ? java.lang.String.instancehelper_hashCode(text) : 0);
			num = 31 * num + ((content != null) ? java.lang.String.instancehelper_hashCode(content) : 0);
			num = 31 * num + ((typeReference != null) ? java.lang.String.instancehelper_hashCode(typeReference) : 0);
			return 31 * num + ((label != null) ? java.lang.String.instancehelper_hashCode(label) : 0);
		}
	}
}
