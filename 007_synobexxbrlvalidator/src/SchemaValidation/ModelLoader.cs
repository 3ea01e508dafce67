/*
 * Validates XML instance documents against W3C XML Schema through the JAXP validation API and
 * records each reported problem as XML in an Error.xml report. Each static entry point builds a
 * ModelLoader around a LocalDao. That one instance opens the report and serves as error handler,
 * and in ValidateSchemaSet as resource resolver, for the schema factory, the validator and the SAX
 * reader. ValidateSchemaFromPath checks one path against the inline XBRL schema. ValidateSchemaSet
 * checks every path in dao.Queue against the dao's pending schemas, or against each document's own
 * schema hints. The handlers append filename entries to the shared dao.Writer and raise dao.Depth,
 * which the static methods later write as ErrorCount when they close the root elements.
 */
using System;
#pragma warning disable 109

namespace synobex.xbrl.validator.SchemaValidation
{
	/// <summary>
	/// One instance does three jobs: it reports errors, redirects schema references to local files,
	/// and owns the report file it opens. Each static method builds a fresh instance, so each of
	/// their calls starts a new Error.xml.
	/// </summary>
	public class ModelLoader : global::java.lang.Object, global::org.w3c.dom.ls.LSResourceResolver, global::org.xml.sax.EntityResolver, global::org.xml.sax.ErrorHandler
	{
		/// <summary>
		/// Shared by all instances and set once in the static constructor.
		/// </summary>
		private static global::org.apache.log4j.Logger logger;
		/// <summary>
		/// Shared state with the static methods: the handlers write through its Writer and count
		/// into its Depth, and the resolvers read InputDirectory and SchemaDocuments from it. It
		/// stays null with the parameterless constructor, which the handlers and resolvers
		/// dereference.
		/// </summary>
		private global::synobex.xbrl.validator.dao.LocalDao localDao;
		/// <summary>
		/// The FileWriter beneath dao.Writer; the static methods flush it right after flushing the
		/// BufferedWriter so the text is handed on to the file.
		/// </summary>
		private global::java.io.FileWriter file;

		static ModelLoader()
		{
			logger = global::org.apache.log4j.Logger.getLogger(global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.SchemaValidation.ModelLoader>.Value);
		}

		/// <summary>
		/// Opens nothing and leaves localDao and file null.
		/// </summary>
		public ModelLoader()
		{
		}

		/// <summary>
		/// Replaces whatever writer the dao held with a buffered writer on the new report, so every
		/// later write by the handlers and static methods lands in this file.
		/// </summary>
		public ModelLoader(global::synobex.xbrl.validator.dao.LocalDao dao)
		{
			localDao = dao;
			// The report is created as Error.xml inside the InputDirectory directory, replacing any
			// existing file, and opened with the ErrorDetail root and a Schema element. Those two
			// elements are closed only by the ValidateSchema methods.
			file = new global::java.io.FileWriter(new global::java.lang.StringBuilder().append(dao.InputDirectory()).append("/Error.xml").toString());
			// Buffered, so text reaches Error.xml only when dao.Writer is flushed.
			localDao.Writer = new global::java.io.BufferedWriter(file);
			localDao.Writer.write("<?xml version=\'1.0\' encoding=\'utf-8\'?><ErrorDetail><Schema>");
		}

		/// <summary>
		/// Runs validate on the same source repetition times; both callers pass 1. Problems found
		/// during validation go to the registered handler methods rather than to this method. An
		/// exception that escapes is caught here, so the caller goes on with its next document.
		/// </summary>
		public virtual void ValidateSource(global::javax.xml.validation.Validator validator, global::javax.xml.transform.Source source, string path, int repetition, bool memoryUsage)
		{
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Entering validate method, of SourceValidator").toString());
			try
			{
				for (int i = 0; i < repetition; i++)
				{
					validator.validate(source);
				}
			}
			catch (global::org.xml.sax.SAXParseException ex)
			{
				// A SAXParseException is only logged; its entry in the report comes from the
				// handler methods, not from here.
				logger.log(global::org.apache.log4j.Level.ERROR, new global::java.lang.StringBuilder().append("Error in validate method of SourceValidator:").toString(), ex);
			}
			catch (global::java.lang.Exception ex2)
			{
				logger.log(global::org.apache.log4j.Level.ERROR, new global::java.lang.StringBuilder().append("Error in validate method of SourceValidator:").toString(), ex2);
				// Any other failure is logged and its message printed to standard error.
				global::java.lang.System.err.println(new global::java.lang.StringBuilder().append("error: Parse error occurred - ").append(global::java.lang.Throwable.instancehelper_getMessage(ex2)).toString());
				global::java.lang.Exception e2 = ex2;
				// For a SAXException wrapping another exception, the wrapped one's stack trace is
				// printed; with nothing wrapped, the caught exception's own trace is printed.
				if (ex2 is global::org.xml.sax.SAXException)
				{
					e2 = ((global::org.xml.sax.SAXException)ex2).getException();
				}
				if (e2 != null)
				{
					global::java.lang.Throwable.instancehelper_printStackTrace(e2, global::java.lang.System.err);
				}
				else
				{
					global::java.lang.Throwable.instancehelper_printStackTrace(ex2, global::java.lang.System.err);
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Exiting validate method, of SourceValidator").toString());
		}

		/// <summary>
		/// Reports namespace map keys that contain a space. All offending keys share one
		/// filename/Error entry, each listed as an ElementName, and each counts once toward Depth.
		/// </summary>
		private static void ReportNamespacesWithSpaces(global::synobex.xbrl.validator.dao.LocalDao dao)
		{
			// The keys are iterated, and each key's mapped value decides whether it is exempt.
			global::java.util.Iterator iterator = dao.Context().NamespaceAttributes.keySet().iterator();
			int num = 0;
			while (iterator.hasNext())
			{
				string text = (string)iterator.next();
				if (text.Contains(" ") && !global::java.lang.String.instancehelper_equalsIgnoreCase((string)dao.Context().NamespaceAttributes.get(text), "xsi:schemaLocation") && !global::java.lang.String.instancehelper_equalsIgnoreCase((string)dao.Context().NamespaceAttributes.get(text), "schemaLocation"))
				{
					// num counts offending keys. The first one opens the entry, and the later ones
					// only add ElementName lines under it.
					num++;
					try
					{
						// Depth rises per key, not per entry. Three such keys give one Error
						// element but add 3 to ErrorCount.
						dao.Depth = dao.Depth + 1;
						dao.IsComplete(true);
						if (num == 1)
						{
							// The file name is shown with %20 turned back into spaces and then
							// XML-escaped for the attribute.
							dao.Writer.write(new global::java.lang.StringBuilder().append("<filename name = '").append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(dao.Context().FileName.Replace("%20", " "))).append("'>").toString());
							dao.Writer.write("<Error code = 'cvc-complex-type.2.4.a_1' Type = 'error'><ErrorDescription><Description>Namespace should not contain space</Description>");
						}
						// No line number is known here, so the attribute is written empty. The key
						// is escaped with escapeHtml rather than escapeXml.
						dao.Writer.write(new global::java.lang.StringBuilder().append("<ElementName linenumber = ''>").append(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(text)).append("</ElementName>").toString());
					}
					catch (global::java.io.IOException ex)
					{
						ex.printStackTrace();
					}
				}
			}
			// The closing tags are written only when num shows the opening tags were written, so
			// the report's elements stay balanced; with no offending key nothing at all is
			// written.
			if (num > 0)
			{
				try
				{
					dao.Writer.write("</ErrorDescription></Error>");
					dao.Writer.write("</filename>");
				}
				catch (global::java.io.IOException ex2)
				{
					ex2.printStackTrace();
				}
			}
		}

		/// <summary>
		/// Writes one complete filename element per recoverable error and adds 1 to Depth. Since it
		/// returns without throwing, validation continues and later errors are reported too.
		/// </summary>
		public virtual void error(global::org.xml.sax.SAXParseException saxpe)
		{
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Entering error method, of SourceValidator").toString());
			// Errors whose system id ends with one of these five schema file names are dropped
			// without writing or counting, so only problems outside those files reach the report.
			if (!global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xbrl-instance-2003-12-31.xsd") && !global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xbrl-linkbase-2003-12-31.xsd") && !global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xbrldi-2006.xsd") && !global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xl-2003-12-31.xsd") && !global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xlink-2003-12-31.xsd"))
			{
				string str;
				string text = saxpe.getSystemId();
				// The file name is the text after the last '/', else after the last '\', else the
				// whole id. For example, "file:/C:/in/my%20report.xsd" gives "my%20report.xsd",
				// which is written as "my report.xsd".
				if (text.Contains("/"))
				{
					str = global::java.lang.String.instancehelper_substring(saxpe.getSystemId(), global::java.lang.String.instancehelper_lastIndexOf(saxpe.getSystemId(), "/") + 1);
				}
				else
				{
					string text2 = saxpe.getSystemId();
					if (text2.Contains("\\"))
					{
						str = global::java.lang.String.instancehelper_substring(saxpe.getSystemId(), global::java.lang.String.instancehelper_lastIndexOf(saxpe.getSystemId(), "\\") + 1);
					}
					else
					{
						str = saxpe.getSystemId();
					}
				}
				try
				{
					localDao.Depth = localDao.Depth + 1;
					localDao.IsComplete(true);
					localDao.Writer.write(new global::java.lang.StringBuilder().append("<filename name = '").append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(str.Replace("%20", " "))).append("'>").toString());
					// The message is split at its first ':'. For "cvc-type.3.1.3: The value 'x' is
					// not valid.", the code and the Description are both "cvc-type.3.1.3", and the
					// ElementName text is " The value 'x' is not valid." escaped, with the line
					// number in the attribute.
					localDao.Writer.write(new global::java.lang.StringBuilder().append("<Error code = '").append(global::java.lang.String.instancehelper_substring(saxpe.getMessage(), 0, global::java.lang.String.instancehelper_indexOf(saxpe.getMessage(), ":"))).append("' Type = 'error'><ErrorDescription><Description>").append(global::java.lang.String.instancehelper_substring(saxpe.getMessage(), 0, global::java.lang.String.instancehelper_indexOf(saxpe.getMessage(), ":"))).append("</Description><ElementName linenumber = '").append(saxpe.getLineNumber()).append("'>").append(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(global::java.lang.String.instancehelper_substring(saxpe.getMessage(), global::java.lang.String.instancehelper_indexOf(saxpe.getMessage(), ":") + 1))).append("</ElementName></ErrorDescription></Error>").toString());
					localDao.Writer.write("</filename>");
				}
				catch (global::java.io.IOException ex)
				{
					ex.printStackTrace();
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Exiting error method, of SourceValidator").toString());
		}

		/// <summary>
		/// Writes one filename entry for a fatal error and adds 1 to Depth. The parser's own
		/// handling of the exception decides what follows; in ValidateSchemaFromPath a
		/// SAXParseException reaching the outer catch closes the report.
		/// </summary>
		public virtual void fatalError(global::org.xml.sax.SAXParseException saxpe)
		{
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Entering fatalError method, of SourceValidator").toString());
			// The same five schema file names are filtered out as in error, and the file name is
			// derived in the same way.
			if (!global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xbrl-instance-2003-12-31.xsd") && !global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xbrl-linkbase-2003-12-31.xsd") && !global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xbrldi-2006.xsd") && !global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xl-2003-12-31.xsd") && !global::java.lang.String.instancehelper_endsWith(saxpe.getSystemId(), "xlink-2003-12-31.xsd"))
			{
				string str;
				string text = saxpe.getSystemId();
				if (text.Contains("/"))
				{
					str = global::java.lang.String.instancehelper_substring(saxpe.getSystemId(), global::java.lang.String.instancehelper_lastIndexOf(saxpe.getSystemId(), "/") + 1);
				}
				else
				{
					string text2 = saxpe.getSystemId();
					if (text2.Contains("\\"))
					{
						str = global::java.lang.String.instancehelper_substring(saxpe.getSystemId(), global::java.lang.String.instancehelper_lastIndexOf(saxpe.getSystemId(), "\\") + 1);
					}
					else
					{
						str = saxpe.getSystemId();
					}
				}
				try
				{
					localDao.Depth = localDao.Depth + 1;
					localDao.Writer.write(new global::java.lang.StringBuilder().append("<filename name = '").append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(str.Replace("%20", " "))).append("'>").toString());
					// Here the whole message is used as both the description and the element text,
					// while the code is the text before the first ':', or all of it. Unlike error, this
					// does not set IsComplete.
					localDao.Writer.write(new global::java.lang.StringBuilder().append("<Error code = '").append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(saxpe.getMessage().Split(':')[0])).append("' Type = 'error'><ErrorDescription><Description>").append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(saxpe.getMessage())).append("</Description><ElementName linenumber = '").append(saxpe.getLineNumber()).append("'>").append(global::org.apache.commons.lang.StringEscapeUtils.escapeXml(saxpe.getMessage())).append("</ElementName></ErrorDescription></Error>").toString());
					localDao.Writer.write("</filename>");
				}
				catch (global::java.io.IOException ex)
				{
					ex.printStackTrace();
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Exiting fatalError method, of SourceValidator").toString());
		}

		/// <summary>
		/// Warnings are ignored, and the closing text always writes WarningCount as 0.
		/// </summary>
		public virtual void warning(global::org.xml.sax.SAXParseException saxpe)
		{
		}

		/// <summary>
		/// Validates the document named by str against the inline XBRL schema. The report is closed
		/// with ErrorCount when Depth is nonzero, and only flushed when it is zero.
		/// </summary>
		public static void ValidateSchemaFromPath(global::synobex.xbrl.validator.dao.LocalDao dao, string str)
		{
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Entering ValidateSchema method, of SourceValidator").toString());
			// Fixed settings: one validation pass, full schema checking on, honouring every
			// schemaLocation off, and annotation validation and synthetic annotations on.
			string schemaLanguage = "http://www.w3.org/2001/XMLSchema";
			int repetition = 1;
			bool schemaFullChecking = true;
			bool honourAllSchemaLocations = false;
			bool validateAnnotations = true;
			bool generateSyntheticAnnotations = true;
			bool memoryUsage = false;
			global::synobex.xbrl.validator.SchemaValidation.ModelLoader sourceValidator = null;
			try
			{
				sourceValidator = new global::synobex.xbrl.validator.SchemaValidation.ModelLoader(dao);
				// Only the error handler is registered on this factory, so schema loading problems
				// reach error and fatalError.
				global::javax.xml.validation.SchemaFactory schemaFactory = global::javax.xml.validation.SchemaFactory.newInstance(schemaLanguage);
				schemaFactory.setErrorHandler(sourceValidator);
				try
				{
					// Each feature is optional: a factory that rejects it prints a warning to
					// standard error, and setup continues with the factory's default.
					schemaFactory.setFeature("http://apache.org/xml/features/validation/schema-full-checking", schemaFullChecking);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not recognize feature (http://apache.org/xml/features/validation/schema-full-checking)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not support feature (http://apache.org/xml/features/validation/schema-full-checking)");
				}
				try
				{
					schemaFactory.setFeature("http://apache.org/xml/features/honour-all-schemaLocations", honourAllSchemaLocations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not recognize feature (http://apache.org/xml/features/honour-all-schemaLocations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not support feature (http://apache.org/xml/features/honour-all-schemaLocations)");
				}
				try
				{
					schemaFactory.setFeature("http://apache.org/xml/features/validate-annotations", validateAnnotations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not recognize feature (http://apache.org/xml/features/validate-annotations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not support feature (http://apache.org/xml/features/validate-annotations)");
				}
				try
				{
					schemaFactory.setFeature("http://apache.org/xml/features/generate-synthetic-annotations", generateSyntheticAnnotations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not recognize feature (http://apache.org/xml/features/generate-synthetic-annotations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not support feature (http://apache.org/xml/features/generate-synthetic-annotations)");
				}
				// No resource resolver is registered in this method, so this schema and everything
				// it imports are loaded from the locations they name; a local copy found by file name
				// (as resolveResource finds http names) is used first.
				string inlineSchema = global::synobex.xbrl.validator.util.FileStructure.GetFilePath("xhtml-inlinexbrl-1_0.xsd", dao.InputDirectory());
				// When GetFilePath yields the string "NULL", the published schema URL is used
				// instead. Because the factory has an error handler, errors while loading this
				// schema are written to the report as well.
				global::javax.xml.validation.Schema schema = schemaFactory.newSchema(new global::javax.xml.transform.stream.StreamSource(inlineSchema != "NULL" ? inlineSchema : "http://www.xbrl.org/2008/inlineXBRL/xhtml-inlinexbrl-1_0.xsd"));
				global::javax.xml.validation.Validator validator = schema.newValidator();
				// The same instance handles the validator's errors, so schema and instance
				// problems share one report and one Depth count.
				validator.setErrorHandler(sourceValidator);
				// The same four features are tried on the validator, again with a warning and no
				// failure when one is rejected.
				try
				{
					validator.setFeature("http://apache.org/xml/features/validation/schema-full-checking", schemaFullChecking);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: Validator does not recognize feature (http://apache.org/xml/features/validation/schema-full-checking)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: Validator does not support feature (http://apache.org/xml/features/validation/schema-full-checking)");
				}
				try
				{
					validator.setFeature("http://apache.org/xml/features/honour-all-schemaLocations", honourAllSchemaLocations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: Validator does not recognize feature (http://apache.org/xml/features/honour-all-schemaLocations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: Validator does not support feature (http://apache.org/xml/features/honour-all-schemaLocations)");
				}
				try
				{
					validator.setFeature("http://apache.org/xml/features/validate-annotations", validateAnnotations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: Validator does not recognize feature (http://apache.org/xml/features/validate-annotations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: Validator does not support feature (http://apache.org/xml/features/validate-annotations)");
				}
				try
				{
					validator.setFeature("http://apache.org/xml/features/generate-synthetic-annotations", generateSyntheticAnnotations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: Validator does not recognize feature (http://apache.org/xml/features/generate-synthetic-annotations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: Validator does not support feature (http://apache.org/xml/features/generate-synthetic-annotations)");
				}
				// The reader gets the same error handler, so errors the parser itself raises are
				// reported too.
				global::org.xml.sax.XMLReader xmlreader = global::org.xml.sax.helpers.XMLReaderFactory.createXMLReader();
				xmlreader.setErrorHandler(sourceValidator);
				// External general and parameter entities are switched off, so the reader does not
				// fetch external entity content declared in the document's DTD.
				xmlreader.setFeature("http://xml.org/sax/features/external-general-entities", false);
				xmlreader.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
				string text2 = str;
				// The validator parses str through this configured reader instead of its own.
				global::javax.xml.transform.sax.SAXSource source = new global::javax.xml.transform.sax.SAXSource(xmlreader, new global::org.xml.sax.InputSource(text2));
				sourceValidator.ValidateSource(validator, source, text2, repetition, memoryUsage);
				// Depth counts every entry written by the handlers. For two errors the closing
				// text is
				// "</Schema><ErrorCount>2</ErrorCount><WarningCount>0</WarningCount></ErrorDetail>".
				if (dao.Depth == 0)
				{
					dao.Writer.flush();
					sourceValidator.file.flush();
				}
				else
				{
					dao.Writer.write(new global::java.lang.StringBuilder().append("</Schema><ErrorCount>").append(dao.Depth).append("</ErrorCount><WarningCount>0</WarningCount></ErrorDetail>").toString());
				}
			}
			catch (global::org.xml.sax.SAXParseException)
			{
				// A schema that cannot be parsed ends the check: the entry fatalError wrote is closed.
				dao.Writer.write(new global::java.lang.StringBuilder().append("</Schema><ErrorCount>").append(dao.Depth).append("</ErrorCount><WarningCount>0</WarningCount></ErrorDetail>").toString());
				dao.Writer.flush();
			}
			catch (global::java.lang.Exception ex)
			{
				// For other failures, what was written so far is flushed and no closing tags are
				// added here.
				global::java.lang.Exception ex6 = ex;
				global::java.lang.System.err.println(new global::java.lang.StringBuilder().append("error: Parse error occurred - ").append(global::java.lang.Throwable.instancehelper_getMessage(ex6)).toString());
				// sourceValidator is null only when the constructor threw, for instance when
				// Error.xml could not be opened. In that case dao.Writer is not this report's
				// writer, so nothing is flushed.
				if (sourceValidator != null)
				{
					try
					{
						dao.Writer.flush();
						sourceValidator.file.flush();
					}
					catch (global::java.io.IOException)
					{
					}
				}
				// As in ValidateSource, the wrapped cause of a SAXException is the one whose stack
				// trace is printed.
				if (ex6 is global::org.xml.sax.SAXException)
				{
					global::java.lang.Exception ex7 = ((global::org.xml.sax.SAXException)ex6).getException();
					if (ex7 != null)
					{
						ex6 = ex7;
					}
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(ex6, global::java.lang.System.err);
			}
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Exiting ValidateSchema method, of SourceValidator").toString());
		}

		/// <summary>
		/// Validates every path in dao.Queue with one validator. Its schema comes from
		/// dao.Pending2, or from each document's own hints, and every schema reference is
		/// redirected through resolveResource.
		/// </summary>
		public static void ValidateSchemaSet(global::synobex.xbrl.validator.dao.LocalDao dao)
		{
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Entering ValidateSchema method, of SourceValidator").toString());
			string schemaLanguage = "http://www.w3.org/2001/XMLSchema";
			int repetition = 1;
			bool schemaFullChecking = true;
			bool honourAllSchemaLocations = false;
			bool validateAnnotations = true;
			bool generateSyntheticAnnotations = true;
			bool memoryUsage = false;
			global::synobex.xbrl.validator.SchemaValidation.ModelLoader sourceValidator = null;
			try
			{
				sourceValidator = new global::synobex.xbrl.validator.SchemaValidation.ModelLoader(dao);
				global::javax.xml.validation.SchemaFactory schemaFactory = global::javax.xml.validation.SchemaFactory.newInstance(schemaLanguage);
				schemaFactory.setErrorHandler(sourceValidator);
				// Unlike ValidateSchemaFromPath, the factory also resolves imports and includes
				// through resolveResource, so they are read from local files.
				schemaFactory.setResourceResolver(sourceValidator);
				try
				{
					schemaFactory.setFeature("http://apache.org/xml/features/validation/schema-full-checking", schemaFullChecking);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not recognize feature (http://apache.org/xml/features/validation/schema-full-checking)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not support feature (http://apache.org/xml/features/validation/schema-full-checking)");
				}
				try
				{
					schemaFactory.setFeature("http://apache.org/xml/features/honour-all-schemaLocations", honourAllSchemaLocations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not recognize feature (http://apache.org/xml/features/honour-all-schemaLocations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not support feature (http://apache.org/xml/features/honour-all-schemaLocations)");
				}
				try
				{
					schemaFactory.setFeature("http://apache.org/xml/features/validate-annotations", validateAnnotations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not recognize feature (http://apache.org/xml/features/validate-annotations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not support feature (http://apache.org/xml/features/validate-annotations)");
				}
				try
				{
					schemaFactory.setFeature("http://apache.org/xml/features/generate-synthetic-annotations", generateSyntheticAnnotations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not recognize feature (http://apache.org/xml/features/generate-synthetic-annotations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: SchemaFactory does not support feature (http://apache.org/xml/features/generate-synthetic-annotations)");
				}
				global::javax.xml.validation.Schema schema;
				// SchemaDocuments decides whether explicit schema sources are used, and the sources
				// themselves come from Pending2. With no candidates, newSchema() with no sources
				// yields a schema that takes its components from the schemaLocation hints in each
				// validated document.
				if (dao.SchemaDocuments() != null && dao.SchemaDocuments().size() > 0)
				{
					// Drops a null entry before building the array passed to newSchema.
					dao.Pending2.remove(null);
					// The array is typed StreamSource, so every remaining entry of Pending2 must
					// be a StreamSource for toArray to fill it.
					global::javax.xml.transform.stream.StreamSource[] array = new global::javax.xml.transform.stream.StreamSource[dao.Pending2.size()];
					schema = schemaFactory.newSchema((global::javax.xml.transform.Source[])dao.Pending2.toArray(array));
				}
				else
				{
					schema = schemaFactory.newSchema();
				}
				global::javax.xml.validation.Validator validator = schema.newValidator();
				validator.setErrorHandler(sourceValidator);
				// Schema references met while validating instances also go through
				// resolveResource.
				validator.setResourceResolver(sourceValidator);
				try
				{
					validator.setFeature("http://apache.org/xml/features/validation/schema-full-checking", schemaFullChecking);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: Validator does not recognize feature (http://apache.org/xml/features/validation/schema-full-checking)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: Validator does not support feature (http://apache.org/xml/features/validation/schema-full-checking)");
				}
				try
				{
					validator.setFeature("http://apache.org/xml/features/honour-all-schemaLocations", honourAllSchemaLocations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: Validator does not recognize feature (http://apache.org/xml/features/honour-all-schemaLocations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: Validator does not support feature (http://apache.org/xml/features/honour-all-schemaLocations)");
				}
				try
				{
					validator.setFeature("http://apache.org/xml/features/validate-annotations", validateAnnotations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: Validator does not recognize feature (http://apache.org/xml/features/validate-annotations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: Validator does not support feature (http://apache.org/xml/features/validate-annotations)");
				}
				try
				{
					validator.setFeature("http://apache.org/xml/features/generate-synthetic-annotations", generateSyntheticAnnotations);
				}
				catch (global::org.xml.sax.SAXNotRecognizedException)
				{
					global::java.lang.System.err.println("warning: Validator does not recognize feature (http://apache.org/xml/features/generate-synthetic-annotations)");
				}
				catch (global::org.xml.sax.SAXNotSupportedException)
				{
					global::java.lang.System.err.println("warning: Validator does not support feature (http://apache.org/xml/features/generate-synthetic-annotations)");
				}
				// With an empty queue nothing is validated, and the method only flushes or closes
				// the report according to Depth.
				if (dao.Queue.size() > 0)
				{
					int size = dao.Queue.size();
					// One reader is built and reused for each queued path in turn.
					global::org.xml.sax.XMLReader xmlreader = global::org.xml.sax.helpers.XMLReaderFactory.createXMLReader();
					xmlreader.setErrorHandler(sourceValidator);
					xmlreader.setFeature("http://xml.org/sax/features/external-general-entities", false);
					xmlreader.setFeature("http://xml.org/sax/features/external-parameter-entities", false);
					for (int i = 0; i < size; i++)
					{
						// Queue entries are paths or URIs held as strings, each wrapped as an
						// InputSource system id.
						string text2 = (string)dao.Queue.get(i);
						global::javax.xml.transform.sax.SAXSource source = new global::javax.xml.transform.sax.SAXSource(xmlreader, new global::org.xml.sax.InputSource(text2));
						sourceValidator.ValidateSource(validator, source, text2, repetition, memoryUsage);
					}
					// The namespace check runs once, after all documents have been validated and
					// only for inline XBRL input, and reads whatever dao.Context() holds at that
					// point.
					if (dao.IsIxbrl())
					{
						ReportNamespacesWithSpaces(dao);
					}
				}
				// Same closing rule as in ValidateSchemaFromPath: with Depth 0 the buffered text
				// is only flushed.
				if (dao.Depth == 0)
				{
					dao.Writer.flush();
					sourceValidator.file.flush();
				}
				else
				{
					dao.Writer.write(new global::java.lang.StringBuilder().append("</Schema><ErrorCount>").append(dao.Depth).append("</ErrorCount><WarningCount>0</WarningCount></ErrorDetail>").toString());
				}
			}
			catch (global::org.xml.sax.SAXParseException ex)
			{
				// Here a parse failure that escapes is only printed, and no closing tags are
				// written.
				ex.printStackTrace();
			}
			catch (global::java.lang.Exception ex36)
			{
				global::java.lang.Exception ex37 = ex36;
				// For other failures the report is closed with the count reached so far and
				// flushed, provided the constructor succeeded.
				if (sourceValidator != null)
				{
					try
					{
						dao.Writer.write(new global::java.lang.StringBuilder().append("</Schema><ErrorCount>").append(dao.Depth).append("</ErrorCount><WarningCount>0</WarningCount></ErrorDetail>").toString());
						dao.Writer.flush();
						sourceValidator.file.flush();
					}
					catch (global::java.io.IOException ex38)
					{
						ex38.printStackTrace();
					}
				}
				global::java.lang.System.err.println(new global::java.lang.StringBuilder().append("error: Parse error occurred - ").append(global::java.lang.Throwable.instancehelper_getMessage(ex37)).toString());
				if (ex37 is global::org.xml.sax.SAXException)
				{
					global::java.lang.Exception ex39 = ((global::org.xml.sax.SAXException)ex37).getException();
					if (ex39 != null)
					{
						ex37 = ex39;
					}
				}
				global::java.lang.Throwable.instancehelper_printStackTrace(ex37, global::java.lang.System.err);
			}
			logger.log(global::org.apache.log4j.Level.INFO, new global::java.lang.StringBuilder().append("Exiting ValidateSchema method, of SourceValidator").toString());
		}

		/// <summary>
		/// Opens a local file for each schema reference. The branch is chosen by the form of
		/// systemId, and the file is found through InputDirectory or a matching entry in
		/// SchemaDocuments. A new input is always returned; when the file is not found it carries
		/// no byte stream.
		/// </summary>
		public virtual global::org.w3c.dom.ls.LSInput resolveResource(string type, string namespaceUri, string publicId, string systemId, string baseUri)
		{
			global::org.apache.xerces.dom.DOMInputImpl input = new global::org.apache.xerces.dom.DOMInputImpl();
			global::synobex.xbrl.validator.dao.Document lookup = new global::synobex.xbrl.validator.dao.Document();
			if (global::java.lang.String.instancehelper_startsWith(systemId, "http://"))
			{
				// For an absolute URL only the last path segment is kept and looked up under
				// InputDirectory, so a URL ending in "/core.xsd" resolves to the local copy of
				// "core.xsd".
				try
				{
					input.setByteStream(new global::java.io.FileInputStream(global::synobex.xbrl.validator.util.FileStructure.GetFilePath(global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "/") + 1), localDao.InputDirectory())));
				}
				catch (global::java.io.FileNotFoundException)
				{
				}
			}
			else if (global::java.lang.String.instancehelper_startsWith(systemId, "http:\\"))
			{
				// A backslash-style URL such as "http:\\host\\dir\\core.xsd" keeps only "core.xsd"
				// and looks it up under InputDirectory.
				try
				{
					input.setByteStream(new global::java.io.FileInputStream(global::synobex.xbrl.validator.util.FileStructure.GetFilePath(global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "\\") + 1), localDao.InputDirectory())));
				}
				catch (global::java.io.FileNotFoundException ex)
				{
					ex.printStackTrace();
				}
			}
			else if (systemId.Contains("/"))
			{
				// For a relative reference the file name is looked up in SchemaDocuments through a
				// Document carrying it as Key, and every referenced name is expected to be listed
				// there. A Title not starting with "http" is a directory prefix joined directly to
				// the name, as in "C:/tax/" + "core.xsd", so it must end with a separator. A Title
				// starting with "http" means the local copy under InputDirectory is used.
				try
				{
					// A reference such as "../base/types.xsd" gives the key "types.xsd".
					// List.indexOf finds an entry only when Document.equals treats it as equal to
					// this key-only lookup.
					lookup.Key(global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "/") + 1));
					global::synobex.xbrl.validator.dao.Document document = (global::synobex.xbrl.validator.dao.Document)localDao.SchemaDocuments().get(localDao.SchemaDocuments().indexOf(lookup));
					if (!global::java.lang.String.instancehelper_startsWith(document.Title, "http"))
					{
						input.setByteStream(new global::java.io.FileInputStream(new global::java.lang.StringBuilder().append(document.Title).append(lookup.Key()).toString()));
					}
					else
					{
						input.setByteStream(new global::java.io.FileInputStream(global::synobex.xbrl.validator.util.FileStructure.GetFilePath(global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "/") + 1), localDao.InputDirectory())));
					}
				}
				catch (global::java.io.FileNotFoundException ex2)
				{
					ex2.printStackTrace();
				}
			}
			else if (systemId.Contains("\\"))
			{
				try
				{
					// The same lookup as the '/' branch, with the name taken after the last '\',
					// so "..\base\types.xsd" gives "types.xsd".
					lookup.Key(global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "\\") + 1));
					global::synobex.xbrl.validator.dao.Document document = (global::synobex.xbrl.validator.dao.Document)localDao.SchemaDocuments().get(localDao.SchemaDocuments().indexOf(lookup));
					if (!global::java.lang.String.instancehelper_startsWith(document.Title, "http"))
					{
						input.setByteStream(new global::java.io.FileInputStream(new global::java.lang.StringBuilder().append(document.Title).append(lookup.Key()).toString()));
					}
					else
					{
						input.setByteStream(new global::java.io.FileInputStream(global::synobex.xbrl.validator.util.FileStructure.GetFilePath(global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "\\") + 1), localDao.InputDirectory())));
					}
				}
				catch (global::java.io.FileNotFoundException ex3)
				{
					ex3.printStackTrace();
				}
			}
			else
			{
				try
				{
					// With no separator in systemId, lastIndexOf returns -1 and substring(0) keeps
					// the whole id. So "types.xsd" is both the key and the file name.
					lookup.Key(global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "\\") + 1));
					if (global::java.lang.String.instancehelper_startsWith(((global::synobex.xbrl.validator.dao.Document)localDao.SchemaDocuments().get(localDao.SchemaDocuments().indexOf(lookup))).Title, "http"))
					{
						input.setByteStream(new global::java.io.FileInputStream(global::synobex.xbrl.validator.util.FileStructure.GetFilePath(global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "\\") + 1), localDao.InputDirectory())));
					}
					else
					{
						// Here the Title is passed to GetFilePath as the directory argument
						// together with the file name, instead of being joined directly to the
						// name as in the branches above.
						input.setByteStream(new global::java.io.FileInputStream(global::synobex.xbrl.validator.util.FileStructure.GetFilePath(systemId, ((global::synobex.xbrl.validator.dao.Document)localDao.SchemaDocuments().get(localDao.SchemaDocuments().indexOf(new global::synobex.xbrl.validator.dao.Document(systemId)))).Title)));
					}
				}
				catch (global::java.io.FileNotFoundException ex4)
				{
					ex4.printStackTrace();
				}
			}
			// A file that was not found is only reported by a stack trace, or silently in the
			// first branch; the returned input then has no byte stream.
			return input;
		}

		public virtual global::org.xml.sax.InputSource resolveEntity(string publicId, string systemId)
		{
			if (global::java.lang.String.instancehelper_startsWith(systemId, "http://"))
			{
				return new global::org.xml.sax.InputSource(getClass().getResourceAsStream(global::synobex.xbrl.validator.util.FileStructure.GetFilePath(localDao.InputDirectory(), global::java.lang.String.instancehelper_substring(systemId, global::java.lang.String.instancehelper_lastIndexOf(systemId, "/") + 1))));
			}
			return new global::org.xml.sax.InputSource(getClass().getResourceAsStream(global::synobex.xbrl.validator.util.FileStructure.GetFilePath(localDao.InputDirectory(), systemId)));
		}
	}
}
