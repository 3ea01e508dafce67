// Stand-in for Saxon's XQJ implementation (net.sf.saxon.xqj: SaxonXQDataSource, SaxonXQConnection,
// SaxonXQStaticContext, SaxonXQExpression, SaxonXQItem and the forward result sequence). Documents
// are parsed into the NodeInfo tree of net.sf.saxon.om; queries run through QueryRunner.
using System.Collections.Generic;
using javax.xml.xquery;
using net.sf.saxon.om;

namespace net.sf.saxon.xqj
{
	public class SaxonXQDataSource : java.lang.Object, XQDataSource
	{
		private readonly Configuration config = new Configuration();

		public XQConnection getConnection()
		{
			return new SaxonXQConnection(config);
		}

		public Configuration getConfiguration()
		{
			return config;
		}
	}

	public class SaxonXQStaticContext : java.lang.Object, XQStaticContext
	{
		internal readonly Dictionary<string, string> namespaces = new Dictionary<string, string>();

		internal string defaultElementNamespace = "";

		internal SaxonXQStaticContext()
		{
			namespaces["xml"] = "http://www.w3.org/XML/1998/namespace";
			namespaces["xs"] = "http://www.w3.org/2001/XMLSchema";
			namespaces["xsi"] = "http://www.w3.org/2001/XMLSchema-instance";
			namespaces["fn"] = "http://www.w3.org/2005/xpath-functions";
			namespaces["local"] = "http://www.w3.org/2005/xquery-local-functions";
			namespaces["saxon"] = "http://saxon.sf.net/";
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

		public string getDefaultElementTypeNamespace()
		{
			return defaultElementNamespace;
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

		private bool closed;

		internal SaxonXQConnection(Configuration config)
		{
			this.config = config;
		}

		private void CheckNotClosed()
		{
			if (closed)
			{
				throw new XQException("Connection has been closed");
			}
		}

		public XQExpression createExpression()
		{
			CheckNotClosed();
			return new SaxonXQExpression(this, new SaxonXQStaticContext(staticContext));
		}

		public XQStaticContext getStaticContext()
		{
			CheckNotClosed();
			return new SaxonXQStaticContext(staticContext);
		}

		public void setStaticContext(XQStaticContext properties)
		{
			CheckNotClosed();
			if (properties == null)
			{
				throw new XQException("Null argument");
			}
			staticContext = new SaxonXQStaticContext((SaxonXQStaticContext)properties);
		}

		/// <summary>Parses the whole reader as an XML document (whitespace kept) and returns its document node.</summary>
		public XQItem createItemFromDocument(java.io.Reader value, string baseURI, XQItemType type)
		{
			CheckNotClosed();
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

		public Configuration getConfiguration()
		{
			return config;
		}

		public void close()
		{
			closed = true;
		}

		public bool isClosed()
		{
			return closed;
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

		public bool isClosed()
		{
			return closed;
		}
	}

	public class SaxonXQExpression : java.lang.Object, XQExpression
	{
		private readonly SaxonXQConnection connection;

		private readonly SaxonXQStaticContext staticContext;

		private readonly Dictionary<javax.xml.@namespace.QName, Item> bindings = new Dictionary<javax.xml.@namespace.QName, Item>();

		private bool closed;

		internal SaxonXQExpression(SaxonXQConnection connection, SaxonXQStaticContext staticContext)
		{
			this.connection = connection;
			this.staticContext = staticContext;
		}

		private void CheckNotClosed()
		{
			if (closed || connection.isClosed())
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

		public XQResultSequence executeQuery(string query)
		{
			CheckNotClosed();
			if (query == null)
			{
				throw new XQException("Null query");
			}
			Item contextItem;
			bindings.TryGetValue(XQConstants.CONTEXT_ITEM, out contextItem);
			Dictionary<string, Item> variables = new Dictionary<string, Item>();
			foreach (KeyValuePair<javax.xml.@namespace.QName, Item> binding in bindings)
			{
				if (!binding.Key.equals(XQConstants.CONTEXT_ITEM))
				{
					variables[binding.Key.getLocalPart()] = binding.Value;
				}
			}
			return new SaxonXQForwardSequence(net.sf.saxon.query.QueryRunner.Run(query, staticContext, contextItem, variables));
		}

		public void close()
		{
			closed = true;
		}

		public bool isClosed()
		{
			return closed;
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

		public bool isClosed()
		{
			return closed;
		}
	}
}
