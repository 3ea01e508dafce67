// Stand-in for Saxon's DOM wrappers (net.sf.saxon.dom.NodeOverNodeInfo, ElementOverNodeInfo,
// AttrOverNodeInfo): read-only org.w3c.dom views of NodeInfo nodes, as XQItem.getNode() returns.
using System.Collections.Generic;
using net.sf.saxon.om;
using net.sf.saxon.type;

namespace net.sf.saxon.dom
{
	public class NodeOverNodeInfo : java.lang.Object, org.w3c.dom.Node
	{
		protected NodeInfo node;

		internal NodeOverNodeInfo(NodeInfo node)
		{
			this.node = node;
		}

		public static NodeOverNodeInfo wrap(NodeInfo node)
		{
			if (node == null)
			{
				return null;
			}
			switch (node.getNodeKind())
			{
				case Type.ELEMENT:
					return new ElementOverNodeInfo(node);
				case Type.ATTRIBUTE:
					return new AttrOverNodeInfo(node);
				default:
					return new NodeOverNodeInfo(node);
			}
		}

		public NodeInfo getUnderlyingNodeInfo()
		{
			return node;
		}

		public string getNodeName()
		{
			switch (node.getNodeKind())
			{
				case Type.DOCUMENT: return "#document";
				case Type.TEXT: return "#text";
				case Type.COMMENT: return "#comment";
				default: return node.getDisplayName();
			}
		}

		public string getNodeValue()
		{
			switch (node.getNodeKind())
			{
				case Type.DOCUMENT:
				case Type.ELEMENT:
					return null;
				default:
					return node.getStringValue();
			}
		}

		public short getNodeType()
		{
			return node.getNodeKind() == Type.NAMESPACE ? Type.ATTRIBUTE : (short)node.getNodeKind();
		}

		public org.w3c.dom.Node getParentNode()
		{
			return node.getNodeKind() == Type.ATTRIBUTE ? null : wrap(node.getParent());
		}

		public org.w3c.dom.NodeList getChildNodes()
		{
			List<org.w3c.dom.Node> children = new List<org.w3c.dom.Node>();
			if (node.hasChildNodes())
			{
				AxisIterator iterator = node.iterateAxis(Axis.CHILD);
				while (iterator.moveNext())
				{
					children.Add(wrap((NodeInfo)iterator.current()));
				}
			}
			return new DOMNodeList(children);
		}

		/// <summary>The attributes of an element, namespace declarations included as DOM shows them.</summary>
		public org.w3c.dom.NamedNodeMap getAttributes()
		{
			if (node.getNodeKind() != Type.ELEMENT)
			{
				return null;
			}
			List<org.w3c.dom.Node> attributes = new List<org.w3c.dom.Node>();
			NavigatorNode element = (NavigatorNode)node;
			System.Xml.XPath.XPathNavigator nav = element.nav.Clone();
			if (nav.MoveToFirstNamespace(System.Xml.XPath.XPathNamespaceScope.Local))
			{
				List<org.w3c.dom.Node> declarations = new List<org.w3c.dom.Node>();
				do
				{
					declarations.Add(new NamespaceDeclaration(nav.LocalName, nav.Value));
				}
				while (nav.MoveToNextNamespace(System.Xml.XPath.XPathNamespaceScope.Local));
				declarations.Reverse();
				attributes.AddRange(declarations);
			}
			AxisIterator iterator = node.iterateAxis(Axis.ATTRIBUTE);
			while (iterator.moveNext())
			{
				attributes.Add(wrap((NodeInfo)iterator.current()));
			}
			return new DOMAttributeMap(attributes);
		}

		public bool hasChildNodes()
		{
			return node.hasChildNodes();
		}

		public string getTextContent()
		{
			return node.getNodeKind() == Type.DOCUMENT ? null : node.getStringValue();
		}

		public bool isSameNode(org.w3c.dom.Node other)
		{
			NodeOverNodeInfo o = other as NodeOverNodeInfo;
			return o != null && ((NavigatorNode)node).isSameNodeInfo(o.node);
		}

		/// <summary>DOM level 3 equality: same type, name, value, attributes and children.</summary>
		public bool isEqualNode(org.w3c.dom.Node other)
		{
			if (other == null || other.getNodeType() != getNodeType() || other.getNodeName() != getNodeName() || other.getNodeValue() != getNodeValue())
			{
				return false;
			}
			org.w3c.dom.NamedNodeMap a = getAttributes();
			org.w3c.dom.NamedNodeMap b = other.getAttributes();
			if ((a == null) != (b == null) || (a != null && a.getLength() != b.getLength()))
			{
				return false;
			}
			for (int i = 0; a != null && i < a.getLength(); i++)
			{
				org.w3c.dom.Node match = b.getNamedItem(a.item(i).getNodeName());
				if (match == null || !a.item(i).isEqualNode(match))
				{
					return false;
				}
			}
			org.w3c.dom.NodeList x = getChildNodes();
			org.w3c.dom.NodeList y = other.getChildNodes();
			if (x.getLength() != y.getLength())
			{
				return false;
			}
			for (int i = 0; i < x.getLength(); i++)
			{
				if (!x.item(i).isEqualNode(y.item(i)))
				{
					return false;
				}
			}
			return true;
		}

		public override bool equals(object obj)
		{
			return obj is org.w3c.dom.Node && isSameNode((org.w3c.dom.Node)obj);
		}

		public override int hashCode()
		{
			return node.GetHashCode();
		}

		private sealed class DOMNodeList : java.lang.Object, org.w3c.dom.NodeList
		{
			private readonly List<org.w3c.dom.Node> nodes;

			public DOMNodeList(List<org.w3c.dom.Node> nodes)
			{
				this.nodes = nodes;
			}

			public org.w3c.dom.Node item(int index)
			{
				return index >= 0 && index < nodes.Count ? nodes[index] : null;
			}

			public int getLength()
			{
				return nodes.Count;
			}
		}

		private sealed class DOMAttributeMap : java.lang.Object, org.w3c.dom.NamedNodeMap
		{
			private readonly List<org.w3c.dom.Node> nodes;

			public DOMAttributeMap(List<org.w3c.dom.Node> nodes)
			{
				this.nodes = nodes;
			}

			public org.w3c.dom.Node item(int index)
			{
				return index >= 0 && index < nodes.Count ? nodes[index] : null;
			}

			public int getLength()
			{
				return nodes.Count;
			}

			public org.w3c.dom.Node getNamedItem(string name)
			{
				return nodes.Find(n => n.getNodeName() == name);
			}
		}

		/// <summary>An xmlns or xmlns:p attribute as DOM presents namespace declarations.</summary>
		private sealed class NamespaceDeclaration : java.lang.Object, org.w3c.dom.Attr
		{
			private readonly string name;

			private readonly string value;

			public NamespaceDeclaration(string prefix, string uri)
			{
				name = prefix.Length == 0 ? "xmlns" : "xmlns:" + prefix;
				value = uri;
			}

			public string getName() { return name; }
			public string getValue() { return value; }
			public string getNodeName() { return name; }
			public string getNodeValue() { return value; }
			public short getNodeType() { return Type.ATTRIBUTE; }
			public org.w3c.dom.Node getParentNode() { return null; }
			public org.w3c.dom.NodeList getChildNodes() { return new DOMNodeList(new List<org.w3c.dom.Node>()); }
			public org.w3c.dom.NamedNodeMap getAttributes() { return null; }
			public bool hasChildNodes() { return false; }
			public string getTextContent() { return value; }
			public bool isSameNode(org.w3c.dom.Node other) { return ReferenceEquals(this, other); }

			public bool isEqualNode(org.w3c.dom.Node other)
			{
				return other != null && other.getNodeType() == Type.ATTRIBUTE && other.getNodeName() == name && other.getNodeValue() == value;
			}
		}
	}

	public class ElementOverNodeInfo : NodeOverNodeInfo, org.w3c.dom.Element
	{
		internal ElementOverNodeInfo(NodeInfo node) : base(node)
		{
		}

		public string getTagName()
		{
			return node.getDisplayName();
		}

		/// <summary>The value of the attribute with this lexical name, or "" when there is none.</summary>
		public string getAttribute(string name)
		{
			AxisIterator iterator = node.iterateAxis(Axis.ATTRIBUTE);
			while (iterator.moveNext())
			{
				NodeInfo attribute = (NodeInfo)iterator.current();
				if (attribute.getDisplayName() == name)
				{
					return attribute.getStringValue();
				}
			}
			return "";
		}
	}

	public class AttrOverNodeInfo : NodeOverNodeInfo, org.w3c.dom.Attr
	{
		internal AttrOverNodeInfo(NodeInfo node) : base(node)
		{
		}

		public string getName()
		{
			return node.getDisplayName();
		}

		public string getValue()
		{
			return node.getStringValue();
		}
	}
}
