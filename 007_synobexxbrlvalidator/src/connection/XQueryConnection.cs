using javax.xml.xquery;
using net.sf.saxon.xqj;

namespace synobex.xbrl.validator.connection
{
	/// <summary>
	/// The one XQuery connection that every loader and validator shares. The XBRL prefixes that
	/// the queries use without declaring them (xbrli, link, xlink, xsi, xsd, ix, ixt, xbrldi,
	/// xbrldt) are declared on it once.
	/// </summary>
	public class XQueryConnection : java.lang.Object
	{
		private static XQConnection connection;

		public static XQConnection getConnection()
		{
			lock (typeof(XQueryConnection))
			{
				if (connection == null)
				{
					XQConnection created = new SaxonXQDataSource().getConnection();
					XQStaticContext context = created.getStaticContext();
					context.declareNamespace("xbrli", "http://www.xbrl.org/2003/instance");
					context.declareNamespace("link", "http://www.xbrl.org/2003/linkbase");
					context.declareNamespace("xlink", "http://www.w3.org/1999/xlink");
					context.declareNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
					context.declareNamespace("xsd", "http://www.w3.org/2001/XMLSchema");
					context.declareNamespace("ix", "http://www.xbrl.org/2008/inlineXBRL");
					context.declareNamespace("ixt", "http://www.xbrl.org/2008/inlineXBRL/transformation");
					context.declareNamespace("xbrldi", "http://xbrl.org/2006/xbrldi");
					context.declareNamespace("xbrldt", "http://xbrl.org/2005/xbrldt");
					created.setStaticContext(context);
					connection = created;
				}
				return connection;
			}
		}
	}
}
