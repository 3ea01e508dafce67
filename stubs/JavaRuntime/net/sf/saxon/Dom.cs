// Stand-in for Saxon's DOM wrappers (net.sf.saxon.dom.NodeOverNodeInfo, ElementOverNodeInfo):
// read-only org.w3c.dom views of NodeInfo nodes, as XQItem.getNode() returns.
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
			// Only elements get a subclass here. Saxon also wraps documents, attributes, text,
			// comments and processing instructions in their own DOM classes, so here those nodes
			// offer only the plain Node methods.
			switch (node.getNodeKind())
			{
				case Type.ELEMENT:
					return new ElementOverNodeInfo(node);
				default:
					return new NodeOverNodeInfo(node);
			}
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

		public org.w3c.dom.Node getParentNode()
		{
			return node.getNodeKind() == Type.ATTRIBUTE ? null : wrap(node.getParent());
		}

		/// <summary>
		/// Builds a new snapshot list on each call, where a DOM NodeList is live.
		/// </summary>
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
			// Saxon's DOMAttributeMap lists the XML namespace (xmlns:xml) first on every element.
			attributes.Add(new NamespaceDeclaration("xml", "http://www.w3.org/XML/1998/namespace"));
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

		/// <summary>DOM level 3 equality: same name, value, attributes (in any order) and children.</summary>
		public bool isEqualNode(org.w3c.dom.Node other)
		{
			return EqualNodes(this, other);
		}

		internal static bool EqualNodes(org.w3c.dom.Node self, org.w3c.dom.Node other)
		{
			// Unlike the DOM level 3 rule, node type, namespace URI, local name and prefix are not
			// compared, so two nodes with the same qualified name but different namespaces can
			// count as equal.
			if (other == null || other.getNodeName() != self.getNodeName() || other.getNodeValue() != self.getNodeValue())
			{
				return false;
			}
			org.w3c.dom.NamedNodeMap a = self.getAttributes();
			org.w3c.dom.NamedNodeMap b = other.getAttributes();
			if ((a == null) != (b == null) || (a != null && a.getLength() != b.getLength()))
			{
				return false;
			}
			for (int i = 0; a != null && i < a.getLength(); i++)
			{
				bool found = false;
				for (int j = 0; j < b.getLength() && !found; j++)
				{
					found = b.item(j).getNodeName() == a.item(i).getNodeName() && b.item(j).getNodeValue() == a.item(i).getNodeValue();
				}
				if (!found)
				{
					return false;
				}
			}
			org.w3c.dom.NodeList x = self.getChildNodes();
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
			NodeOverNodeInfo other = obj as NodeOverNodeInfo;
			return other != null && ((NavigatorNode)node).isSameNodeInfo(other.node);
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
		}

		/// <summary>An xmlns or xmlns:p attribute as DOM presents namespace declarations.</summary>
		private sealed class NamespaceDeclaration : java.lang.Object, org.w3c.dom.Node
		{
			private readonly string name;

			private readonly string value;

			public NamespaceDeclaration(string prefix, string uri)
			{
				name = prefix.Length == 0 ? "xmlns" : "xmlns:" + prefix;
				value = uri;
			}

			public string getNodeName() { return name; }
			public string getNodeValue() { return value; }
			public org.w3c.dom.Node getParentNode() { return null; }
			public org.w3c.dom.NodeList getChildNodes() { return new DOMNodeList(new List<org.w3c.dom.Node>()); }
			public org.w3c.dom.NamedNodeMap getAttributes() { return null; }

			public bool isEqualNode(org.w3c.dom.Node other)
			{
				return EqualNodes(this, other);
			}
		}
	}

	public class ElementOverNodeInfo : NodeOverNodeInfo
	{
		internal ElementOverNodeInfo(NodeInfo node) : base(node)
		{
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
}
