// Stand-in for the XQJ API (javax.xml.xquery: XQConnection, XQStaticContext,
// XQExpression, XQResultSequence, XQItem, XQItemType, XQConstants, XQException) and for
// javax.xml.namespace.QName, which binds external variables.
namespace javax.xml.xquery
{
	public class XQException : java.lang.Exception
	{
		public XQException(string message) : base(message)
		{
		}

		internal XQException(string message, System.Exception cause) : base(message, cause)
		{
		}
	}

	public interface XQItemType
	{
	}

	public interface XQItem
	{
		org.w3c.dom.Node getNode();

		void close();
	}

	public interface XQResultSequence
	{
		bool next();

		XQItem getItem();

		string getSequenceAsString(java.util.Hashtable props);

		void close();
	}

	public interface XQStaticContext
	{
		void declareNamespace(string prefix, string uri);

		void setDefaultElementTypeNamespace(string uri);
	}

	public interface XQExpression
	{
		void bindItem(javax.xml.@namespace.QName varName, XQItem value);

		XQResultSequence executeQuery(string query);
	}

	public interface XQConnection
	{
		XQExpression createExpression();

		XQStaticContext getStaticContext();

		void setStaticContext(XQStaticContext properties);
	}

	public sealed class XQConstants
	{
		/// <summary>The name under which bindItem binds the initial context item.</summary>
		public static readonly javax.xml.@namespace.QName CONTEXT_ITEM = new javax.xml.@namespace.QName("http://jcp.org/xqj/contextitem", "context-item", "xqj");

		private XQConstants()
		{
		}
	}
}

namespace javax.xml.@namespace
{
	public class QName : java.lang.Object
	{
		private readonly string namespaceURI;

		private readonly string localPart;

		public QName(string localPart) : this("", localPart, "")
		{
		}

		public QName(string namespaceURI, string localPart, string prefix)
		{
			if (localPart == null || prefix == null)
			{
				throw new java.lang.IllegalArgumentException("local part and prefix cannot be null");
			}
			// The prefix is only checked for null and then dropped. Java's QName keeps it for
			// getPrefix, though there too equality ignores it.
			this.namespaceURI = namespaceURI ?? "";
			this.localPart = localPart;
		}

		public string getLocalPart()
		{
			return localPart;
		}

		public override bool equals(object obj)
		{
			QName other = obj as QName;
			return other != null && other.namespaceURI == namespaceURI && other.localPart == localPart;
		}

		public override int hashCode()
		{
			return java.lang.String.instancehelper_hashCode(namespaceURI) ^ java.lang.String.instancehelper_hashCode(localPart);
		}

		public override string toString()
		{
			return namespaceURI.Length == 0 ? localPart : "{" + namespaceURI + "}" + localPart;
		}
	}
}
