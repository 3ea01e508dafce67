using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.commons.lang;
using org.apache.log4j;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.util;

namespace synobex.xbrl.validator.connection
{
	/// <summary>
	/// Loads a file as a document item of the shared connection, and names its root element.
	/// </summary>
	public class XQueryFunctions : java.lang.Object
	{
		private static readonly Logger logger = Logger.getLogger(ikvm.@internal.ClassLiteral<XQueryFunctions>.Value);

		/// <summary>
		/// Parses the file (a byte-order mark is skipped). On failure the error is logged and null
		/// is returned.
		/// </summary>
		public static XQItem getXQItem(string fileName)
		{
			logger.log(Level.INFO, "Entering getXQItem method of XQueryFunctions.");
			XQItem result = null;
			try
			{
				java.io.InputStreamReader reader = FileReaderUtil.getReader(fileName);
				result = ((SaxonXQConnection)XQueryConnection.getConnection()).createItemFromDocument(reader, null, null);
				reader.close();
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in getXQItem method of XQueryFunctions:", ex);
			}
			logger.log(Level.INFO, "Exiting getXQItem method of XQueryFunctions.");
			return result;
		}

		/// <summary>
		/// As getXQItem(string); a file that cannot be read or parsed is also recorded as
		/// "invalid_file" in the given error table.
		/// </summary>
		public static XQItem getXQItem(string fileName, TreeMap errors)
		{
			XQItem result = getXQItem(fileName);
			if (result == null && errors != null)
			{
				ErrorModel.AddErrorCode("invalid_file", errors, StringEscapeUtils.escapeHtml(fileName));
			}
			return result;
		}

		/// <summary>
		/// The display name of the document's root element, for example "xbrli:xbrl" or
		/// "xsd:schema"; "" when there is none.
		/// </summary>
		public static string getRoot(XQItem item)
		{
			if (item == null)
			{
				return "";
			}
			NodeInfo document = (NodeInfo)((SaxonXQItem)item).getSaxonItem();
			AxisIterator children = document.iterateAxis(Axis.CHILD);
			while (children.moveNext())
			{
				NodeInfo child = (NodeInfo)children.current();
				if (child.getNodeKind() == net.sf.saxon.type.Type.ELEMENT)
				{
					children.close();
					return child.getDisplayName();
				}
			}
			children.close();
			return "";
		}
	}
}
