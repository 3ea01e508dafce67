// Stand-in for Saxon 9.1's node model (net.sf.saxon.om: Item, NodeInfo, SequenceIterator and its
// sub-interfaces, AxisIterator, Axis, EmptyIterator, Navigator) over System.Xml.XPath: every node
// is an XPathNavigator position in an XPathDocument read with line information, and an element's
// line number is the line on which its start tag ends, as Saxon reports it from the SAX locator.
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;

namespace net.sf.saxon.om
{
	/// <summary>
	/// Declares only getStringValue; Saxon's Item also has getStringValueCS and getTypedValue.
	/// </summary>
	public interface Item
	{
		string getStringValue();
	}

	/// <summary>
	/// Saxon's SequenceIterator also has position, getAnother and getProperties, and its next can
	/// throw XPathException; this stub declares only next, current and close.
	/// </summary>
	public interface SequenceIterator
	{
		Item next();

		Item current();

		void close();
	}

	public interface UnfailingIterator : SequenceIterator
	{
	}

	public interface AxisIterator : UnfailingIterator
	{
		bool moveNext();
	}

	public interface GroundedIterator : SequenceIterator
	{
	}

	public interface LookaheadIterator : SequenceIterator
	{
	}

	public interface GroundedValue
	{
	}

	public interface NodeInfo : Item
	{
		int getNodeKind();

		string getDisplayName();

		string getLocalPart();

		string getPrefix();

		NodeInfo getParent();

		AxisIterator iterateAxis(byte axisNumber);

		bool hasChildNodes();

		int getLineNumber();

		string getSystemId();

		Configuration getConfiguration();
	}

	/// <summary>The Saxon numbers of the axes 007 walks.</summary>
	public sealed class Axis
	{
		/// <summary>
		/// Saxon's Axis also numbers parent, ancestor, following, preceding, self and the other
		/// axes. These four keep Saxon's values, and no others are defined here.
		/// </summary>
		public const byte ATTRIBUTE = 2;
		public const byte CHILD = 3;
		public const byte DESCENDANT = 4;
		public const byte NAMESPACE = 8;

		private Axis()
		{
		}
	}

	/// <summary>An iterator over a list of items fixed when it is made.</summary>
	internal sealed class ListIterator : java.lang.Object, AxisIterator, LookaheadIterator
	{
		private readonly IList<Item> items;

		private int index = -1;

		public ListIterator(IList<Item> items)
		{
			this.items = items;
		}

		public bool moveNext()
		{
			return next() != null;
		}

		public Item next()
		{
			if (index < items.Count)
			{
				index++;
			}
			return current();
		}

		public Item current()
		{
			return index >= 0 && index < items.Count ? items[index] : null;
		}

		public void close()
		{
		}
	}

	public class EmptyIterator : java.lang.Object, AxisIterator, LookaheadIterator
	{
		private static readonly EmptyIterator instance = new EmptyIterator();

		protected EmptyIterator()
		{
		}

		public static EmptyIterator getInstance()
		{
			return instance;
		}

		public bool moveNext()
		{
			return false;
		}

		public Item next()
		{
			return null;
		}

		public Item current()
		{
			return null;
		}

		public void close()
		{
		}
	}

	/// <summary>
	/// Of Saxon's Navigator helpers, only getPath is given here.
	/// </summary>
	public sealed class Navigator
	{
		private Navigator()
		{
		}

		/// <summary>Saxon's path of a node: /a/b[2]/@c, /a/text()[1], /a/namespace::p (the root element has no index).</summary>
		public static string getPath(NodeInfo node)
		{
			NodeInfo parent = node.getParent();
			string pre;
			switch (node.getNodeKind())
			{
				case net.sf.saxon.type.Type.DOCUMENT:
					return "/";
				case net.sf.saxon.type.Type.ELEMENT:
					if (parent == null)
					{
						return node.getDisplayName();
					}
					pre = getPath(parent);
					if (pre == "/")
					{
						return "/" + node.getDisplayName();
					}
					return pre + "/" + node.getDisplayName() + "[" + getNumberSimple(node) + "]";
				case net.sf.saxon.type.Type.ATTRIBUTE:
					return getPath(parent) + "/@" + node.getDisplayName();
				case net.sf.saxon.type.Type.TEXT:
					pre = getPath(parent);
					return (pre == "/" ? "" : pre) + "/text()[" + getNumberSimple(node) + "]";
				case net.sf.saxon.type.Type.COMMENT:
					pre = getPath(parent);
					return (pre == "/" ? "" : pre) + "/comment()[" + getNumberSimple(node) + "]";
				case net.sf.saxon.type.Type.PROCESSING_INSTRUCTION:
					pre = getPath(parent);
					return (pre == "/" ? "" : pre) + "/processing-instruction()[" + getNumberSimple(node) + "]";
				case net.sf.saxon.type.Type.NAMESPACE:
					string test = node.getLocalPart();
					if (test.Length == 0)
					{
						test = "*[not(local-name()]";
					}
					return getPath(parent) + "/namespace::" + test;
				default:
					return "";
			}
		}

		/// <summary>1 + the number of preceding siblings of the same kind and name.</summary>
		private static int getNumberSimple(NodeInfo node)
		{
			// Because of this cast, getNumberSimple, and with it getPath, throws
			// InvalidCastException for any NodeInfo other than NavigatorNode. Saxon counts the
			// preceding siblings of any NodeInfo.
			NavigatorNode n = (NavigatorNode)node;
			XPathNavigator sibling = n.nav.Clone();
			int count = 1;
			int kind = node.getNodeKind();
			while (sibling.MoveToPrevious())
			{
				if (NavigatorNode.Kind(sibling.NodeType) == kind && sibling.LocalName == n.nav.LocalName && sibling.NamespaceURI == n.nav.NamespaceURI)
				{
					count++;
				}
			}
			return count;
		}
	}

	/// <summary>A parsed document: the tree, its source text (for start-tag end lines), its system id and configuration.</summary>
	internal sealed class DocumentData
	{
		private static readonly List<System.WeakReference> documents = new List<System.WeakReference>();

		public readonly XPathNavigator root;

		public readonly string systemId;

		public readonly Configuration configuration;

		private readonly string text;

		private readonly List<int> lineStarts = new List<int>();

		private readonly Dictionary<long, int> tagEndLines = new Dictionary<long, int>();

		private DocumentData(XPathNavigator root, string text, string systemId, Configuration configuration)
		{
			this.root = root;
			this.text = text;
			this.systemId = systemId;
			this.configuration = configuration;
			lineStarts.Add(0);
			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] == '\n' || (text[i] == '\r' && (i + 1 >= text.Length || text[i + 1] != '\n')))
				{
					lineStarts.Add(i + 1);
				}
			}
		}

		/// <summary>Parses the text as Saxon's XQJ createItemFromDocument does (whitespace kept, DTDs not fetched).</summary>
		public static NavigatorNode Parse(string text, string systemId, Configuration configuration)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.XmlResolver = null;
			XmlReader reader = XmlReader.Create(new System.IO.StringReader(text), settings, systemId);
			XPathDocument document = new XPathDocument(reader, XmlSpace.Preserve);
			DocumentData data = new DocumentData(document.CreateNavigator(), text, systemId, configuration);
			lock (documents)
			{
				documents.RemoveAll(w => !w.IsAlive);
				documents.Add(new System.WeakReference(data));
			}
			return new NavigatorNode(data.root.Clone(), data);
		}

		/// <summary>The document a navigator (for instance one returned by the XPath engine) belongs to.</summary>
		public static DocumentData Of(XPathNavigator nav)
		{
			XPathNavigator root = nav.Clone();
			root.MoveToRoot();
			lock (documents)
			{
				foreach (System.WeakReference w in documents)
				{
					DocumentData data = w.Target as DocumentData;
					if (data != null && data.root.IsSamePosition(root))
					{
						return data;
					}
				}
			}
			return new DocumentData(root, "", null, Configuration.Default);
		}

		/// <summary>The line of the '>' that ends the start tag whose name begins at (line, position).</summary>
		public int StartTagEndLine(int line, int position)
		{
			if (line <= 0 || line > lineStarts.Count)
			{
				return line;
			}
			long key = ((long)line << 32) | (uint)position;
			lock (tagEndLines)
			{
				int result;
				if (tagEndLines.TryGetValue(key, out result))
				{
					return result;
				}
				int offset = lineStarts[line - 1] + position - 1;
				char quote = '\0';
				int i = offset;
				for (; i < text.Length; i++)
				{
					char c = text[i];
					if (quote != '\0')
					{
						if (c == quote)
						{
							quote = '\0';
						}
					}
					else if (c == '"' || c == '\'')
					{
						quote = c;
					}
					else if (c == '>')
					{
						break;
					}
				}
				int index = lineStarts.BinarySearch(System.Math.Min(i, text.Length));
				result = index >= 0 ? index + 1 : ~index;
				tagEndLines[key] = result;
				return result;
			}
		}
	}

	/// <summary>A NodeInfo at one position of an XPathNavigator.</summary>
	internal sealed class NavigatorNode : java.lang.Object, NodeInfo
	{
		internal readonly XPathNavigator nav;

		internal readonly DocumentData document;

		internal NavigatorNode(XPathNavigator nav, DocumentData document)
		{
			this.nav = nav;
			this.document = document;
		}

		internal static NavigatorNode Wrap(XPathNavigator nav)
		{
			return new NavigatorNode(nav.Clone(), DocumentData.Of(nav));
		}

		internal static int Kind(XPathNodeType type)
		{
			switch (type)
			{
				case XPathNodeType.Root: return net.sf.saxon.type.Type.DOCUMENT;
				case XPathNodeType.Element: return net.sf.saxon.type.Type.ELEMENT;
				case XPathNodeType.Attribute: return net.sf.saxon.type.Type.ATTRIBUTE;
				case XPathNodeType.Namespace: return net.sf.saxon.type.Type.NAMESPACE;
				case XPathNodeType.Comment: return net.sf.saxon.type.Type.COMMENT;
				case XPathNodeType.ProcessingInstruction: return net.sf.saxon.type.Type.PROCESSING_INSTRUCTION;
				default: return net.sf.saxon.type.Type.TEXT;
			}
		}

		public int getNodeKind()
		{
			return Kind(nav.NodeType);
		}

		public string getDisplayName()
		{
			switch (nav.NodeType)
			{
				case XPathNodeType.Element:
				case XPathNodeType.Attribute:
					return nav.Name;
				case XPathNodeType.Namespace:
				case XPathNodeType.ProcessingInstruction:
					return nav.LocalName;
				default:
					return "";
			}
		}

		public string getLocalPart()
		{
			return nav.LocalName;
		}

		public string getPrefix()
		{
			return nav.NodeType == XPathNodeType.Namespace ? "" : nav.Prefix;
		}

		public string getStringValue()
		{
			return nav.Value;
		}

		public NodeInfo getParent()
		{
			XPathNavigator parent = nav.Clone();
			return parent.MoveToParent() ? new NavigatorNode(parent, document) : null;
		}

		public bool hasChildNodes()
		{
			return nav.HasChildren;
		}

		public int getLineNumber()
		{
			XPathNavigator element = nav.Clone();
			if (nav.NodeType == XPathNodeType.Attribute || nav.NodeType == XPathNodeType.Namespace)
			{
				element.MoveToParent();
			}
			IXmlLineInfo info = element as IXmlLineInfo;
			if (info == null || !info.HasLineInfo() || info.LineNumber == 0)
			{
				return -1;
			}
			if (element.NodeType == XPathNodeType.Element)
			{
				return document.StartTagEndLine(info.LineNumber, info.LinePosition);
			}
			return info.LineNumber;
		}

		public string getSystemId()
		{
			return document.systemId;
		}

		public Configuration getConfiguration()
		{
			return document.configuration;
		}

		internal bool isSameNodeInfo(NodeInfo other)
		{
			NavigatorNode n = other as NavigatorNode;
			return n != null && n.nav.IsSamePosition(nav);
		}

		/// <summary>
		/// Only the attribute, child, descendant and namespace axes are walked. Any other axis
		/// number throws UnsupportedOperationException, whereas Saxon's iterateAxis serves every
		/// axis it numbers.
		/// </summary>
		public AxisIterator iterateAxis(byte axisNumber)
		{
			List<Item> items = new List<Item>();
			XPathNavigator n = nav.Clone();
			switch (axisNumber)
			{
				case Axis.ATTRIBUTE:
					if (n.MoveToFirstAttribute())
					{
						do
						{
							items.Add(new NavigatorNode(n.Clone(), document));
						}
						while (n.MoveToNextAttribute());
					}
					break;
				case Axis.CHILD:
					if (n.MoveToFirstChild())
					{
						do
						{
							items.Add(new NavigatorNode(n.Clone(), document));
						}
						while (n.MoveToNext());
					}
					break;
				case Axis.DESCENDANT:
					XPathNodeIterator descendants = n.SelectDescendants(XPathNodeType.All, false);
					while (descendants.MoveNext())
					{
						items.Add(new NavigatorNode(descendants.Current.Clone(), document));
					}
					break;
				case Axis.NAMESPACE:
					if (n.NodeType == XPathNodeType.Element && n.MoveToFirstNamespace(XPathNamespaceScope.All))
					{
						do
						{
							items.Add(new NavigatorNode(n.Clone(), document));
						}
						while (n.MoveToNextNamespace(XPathNamespaceScope.All));
					}
					break;
				default:
					throw new java.lang.UnsupportedOperationException("Axis " + axisNumber + " is not supported");
			}
			return new ListIterator(items);
		}

		public override bool equals(object obj)
		{
			return obj is NodeInfo && isSameNodeInfo((NodeInfo)obj);
		}

		public override int hashCode()
		{
			IXmlLineInfo info = nav as IXmlLineInfo;
			int hash = info == null ? 0 : (info.LineNumber * 31 + info.LinePosition);
			return hash * 31 + (int)nav.NodeType * 17 + java.lang.String.instancehelper_hashCode(nav.LocalName);
		}

		public override string toString()
		{
			return Navigator.getPath(this);
		}
	}
}
