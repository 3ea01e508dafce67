// Stand-in for Saxon's XQJ implementation (net.sf.saxon.xqj: SaxonXQDataSource, SaxonXQConnection,
// SaxonXQStaticContext, SaxonXQExpression, SaxonXQItem and the forward result sequence). Documents
// are parsed into the NodeInfo tree of net.sf.saxon.om; queries run on the XQuery engine of stubs/XQuery.
using System.Collections.Generic;
using javax.xml.xquery;
using net.sf.saxon.om;

namespace net.sf.saxon.xqj
{
	public class SaxonXQDataSource : java.lang.Object
	{
		private readonly Configuration config = new Configuration();

		public XQConnection getConnection()
		{
			return new SaxonXQConnection(config);
		}

	}

	public class SaxonXQStaticContext : java.lang.Object, XQStaticContext
	{
		internal readonly Dictionary<string, string> namespaces = new Dictionary<string, string>();

		internal string defaultElementNamespace = "";

		/// <summary>Starts empty: the engine itself predeclares xml, xs, xsi, fn and local.</summary>
		internal SaxonXQStaticContext()
		{
		}

		internal SaxonXQStaticContext(SaxonXQStaticContext copy)
		{
			namespaces = new Dictionary<string, string>(copy.namespaces);
			defaultElementNamespace = copy.defaultElementNamespace;
		}

		public void declareNamespace(string prefix, string uri)
		{
			if (prefix == null || uri == null)
			{
				throw new XQException("Null argument");
			}
			if (uri.Length == 0)
			{
				namespaces.Remove(prefix);
			}
			else
			{
				namespaces[prefix] = uri;
			}
		}

		public void setDefaultElementTypeNamespace(string uri)
		{
			if (uri == null)
			{
				throw new XQException("Null argument");
			}
			defaultElementNamespace = uri;
		}
	}

	/// <summary>
	/// A connection holds a static context; as in Saxon, getStaticContext returns a copy, which
	/// takes effect for new expressions only once given back through setStaticContext.
	/// </summary>
	public class SaxonXQConnection : java.lang.Object, XQConnection
	{
		private readonly Configuration config;

		private SaxonXQStaticContext staticContext = new SaxonXQStaticContext();

		internal SaxonXQConnection(Configuration config)
		{
			this.config = config;
		}

		public XQExpression createExpression()
		{
			return new SaxonXQExpression(new SaxonXQStaticContext(staticContext));
		}

		public XQStaticContext getStaticContext()
		{
			return new SaxonXQStaticContext(staticContext);
		}

		public void setStaticContext(XQStaticContext properties)
		{
			if (properties == null)
			{
				throw new XQException("Null argument");
			}
			staticContext = new SaxonXQStaticContext((SaxonXQStaticContext)properties);
		}

		/// <summary>Parses the whole reader as an XML document (whitespace kept) and returns its document node.</summary>
		public XQItem createItemFromDocument(java.io.Reader value, string baseURI, XQItemType type)
		{
			if (value == null)
			{
				throw new XQException("Null argument");
			}
			try
			{
				string text = value.ToTextReader().ReadToEnd();
				return new SaxonXQItem(DocumentData.Parse(text, baseURI, config));
			}
			catch (System.Xml.XmlException e)
			{
				throw new XQException(e.Message, e);
			}
			catch (System.IO.IOException e)
			{
				throw new XQException(e.Message, e);
			}
		}
	}

	public class SaxonXQItem : java.lang.Object, XQItem
	{
		private readonly Item item;

		private bool closed;

		internal SaxonXQItem(Item item)
		{
			this.item = item;
		}

		public Item getSaxonItem()
		{
			return item;
		}

		public org.w3c.dom.Node getNode()
		{
			if (closed)
			{
				throw new XQException("Item has been closed");
			}
			NodeInfo node = item as NodeInfo;
			if (node == null)
			{
				throw new XQException("Item is not a node");
			}
			return net.sf.saxon.dom.NodeOverNodeInfo.wrap(node);
		}

		public void close()
		{
			closed = true;
		}
	}

	public class SaxonXQExpression : java.lang.Object, XQExpression
	{
		private readonly SaxonXQStaticContext staticContext;

		private readonly Dictionary<javax.xml.@namespace.QName, Item> bindings = new Dictionary<javax.xml.@namespace.QName, Item>();

		private bool closed;

		internal SaxonXQExpression(SaxonXQStaticContext staticContext)
		{
			this.staticContext = staticContext;
		}

		private void CheckNotClosed()
		{
			if (closed)
			{
				throw new XQException("Expression has been closed");
			}
		}

		public void bindItem(javax.xml.@namespace.QName varName, XQItem value)
		{
			CheckNotClosed();
			if (varName == null || value == null)
			{
				throw new XQException("Null argument");
			}
			bindings[varName] = ((SaxonXQItem)value).getSaxonItem();
		}

		/// <summary>
		/// Compiles the query with the static context (declared namespaces, "" for the default element
		/// namespace) on the XQuery engine of stubs/XQuery and runs it with the bound context item and
		/// external variables; the whole result is read before the sequence is returned.
		/// </summary>
		public XQResultSequence executeQuery(string query)
		{
			CheckNotClosed();
			if (query == null)
			{
				throw new XQException("Null query");
			}
			Dictionary<string, string> namespaces = new Dictionary<string, string>(staticContext.namespaces);
			if (staticContext.defaultElementNamespace.Length > 0)
			{
				namespaces[""] = staticContext.defaultElementNamespace;
			}
			System.Xml.XPath.XPathNavigator contextItem = null;
			Dictionary<string, object> variables = new Dictionary<string, object>();
			foreach (KeyValuePair<javax.xml.@namespace.QName, Item> binding in bindings)
			{
				NavigatorNode node = binding.Value as NavigatorNode;
				object value = node != null ? (object)node.nav.Clone() : ((net.sf.saxon.value.AtomicValue)binding.Value).Value();
				if (binding.Key.equals(XQConstants.CONTEXT_ITEM))
				{
					contextItem = node == null ? null : node.nav.Clone();
				}
				else
				{
					variables[binding.Key.getLocalPart()] = value;
				}
			}
			List<Item> items = new List<Item>();
			try
			{
				foreach (object result in XQueryLite.XQueryEngine.Compile(query, namespaces, null).Evaluate(contextItem, variables))
				{
					System.Xml.XPath.XPathNavigator nav = result as System.Xml.XPath.XPathNavigator;
					items.Add(nav != null ? (Item)NavigatorNode.Wrap(nav) : new net.sf.saxon.value.AtomicValue(result, XQueryLite.XQueryEngine.ItemToString(result)));
				}
			}
			catch (XQueryLite.XQueryException e)
			{
				throw new XQException(e.Message, e);
			}
			return new SaxonXQForwardSequence(items);
		}

		public void close()
		{
			closed = true;
		}
	}

	internal sealed class SaxonXQForwardSequence : java.lang.Object, XQResultSequence
	{
		private readonly List<Item> items;

		private int index = -1;

		private bool closed;

		public SaxonXQForwardSequence(List<Item> items)
		{
			this.items = items;
		}

		public bool next()
		{
			if (closed)
			{
				throw new XQException("Sequence has been closed");
			}
			if (index < items.Count)
			{
				index++;
			}
			return index < items.Count;
		}

		public XQItem getItem()
		{
			if (closed || index < 0 || index >= items.Count)
			{
				throw new XQException(closed ? "Sequence has been closed" : "The sequence is not positioned on an item");
			}
			return new SaxonXQItem(items[index]);
		}

		/// <summary>The remaining items, nodes serialized as XML, separated by single spaces.</summary>
		public string getSequenceAsString(java.util.Hashtable props)
		{
			if (closed)
			{
				throw new XQException("Sequence has been closed");
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			while (next())
			{
				if (sb.Length > 0)
				{
					sb.Append(' ');
				}
				NavigatorNode node = items[index] as NavigatorNode;
				sb.Append(node != null ? node.nav.OuterXml : items[index].getStringValue());
			}
			return sb.ToString();
		}

		public void close()
		{
			closed = true;
		}
	}
}
