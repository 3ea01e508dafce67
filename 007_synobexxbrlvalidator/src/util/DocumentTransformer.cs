using org.apache.log4j;

namespace synobex.xbrl.validator.util
{
	/// <summary>
	/// Turns an inline XBRL document into an XBRL instance with the stylesheet under
	/// APPPATH/processor, and writes it beside the input.
	/// </summary>
	public class DocumentTransformer : java.lang.Object
	{
		private static readonly Logger logger = Logger.getLogger(ikvm.@internal.ClassLiteral<DocumentTransformer>.Value);

		/// <summary>
		/// Applies the stylesheet to the document and returns the path of the instance written:
		/// the input path with the extension ".xml".
		/// </summary>
		public static string Transform(string documentPath, string stylesheetPath)
		{
			logger.log(Level.INFO, "Entering transform method of DocumentTransformer.");
			string output = System.IO.Path.ChangeExtension(documentPath, ".xml");
			System.Xml.Xsl.XslCompiledTransform transform = new System.Xml.Xsl.XslCompiledTransform();
			transform.Load(stylesheetPath, System.Xml.Xsl.XsltSettings.TrustedXslt, new System.Xml.XmlUrlResolver());
			transform.Transform(documentPath, output);
			logger.log(Level.INFO, "Exiting transform method of DocumentTransformer.");
			return output;
		}

		/// <summary>
		/// Reports a failed transformation on the error stream.
		/// </summary>
		public static void HandleException(System.Exception ex)
		{
			java.lang.System.err.println("Transformation failed: " + ex.Message);
		}
	}
}
