// Stand-in for org.xml.sax (ErrorHandler, EntityResolver, InputSource, XMLReader, the SAX
// exceptions) and org.xml.sax.helpers.XMLReaderFactory: an XMLReader that checks a document is
// well-formed with System.Xml, reporting errors to its ErrorHandler as SAX parsers do.
namespace org.xml.sax
{
	public class SAXException : java.lang.Exception
	{
		private readonly System.Exception exception;

		public SAXException() { }

		public SAXException(string message) : base(message) { }

		public SAXException(System.Exception e) : base(e)
		{
			exception = e;
		}

		/// <summary>The embedded exception, or null; typed java.lang.Exception as the callers assign it.</summary>
		public java.lang.Exception getException()
		{
			// An embedded exception that is not a java.lang.Exception gives null here, whereas
			// Java's getException returns whatever exception was passed to the constructor.
			return exception as java.lang.Exception;
		}
	}

	public class SAXParseException : SAXException
	{
		private readonly string systemId;

		private readonly int lineNumber;

		private readonly int columnNumber;

		/// <summary>
		/// The publicId argument is dropped, and no getter exposes it or the column number, unlike
		/// Java's SAXParseException, which keeps both.
		/// </summary>
		public SAXParseException(string message, string publicId, string systemId, int lineNumber, int columnNumber) : base(message)
		{
			this.systemId = systemId;
			this.lineNumber = lineNumber;
			this.columnNumber = columnNumber;
		}

		public string getSystemId()
		{
			return systemId;
		}

		public int getLineNumber()
		{
			return lineNumber;
		}

		public override string toString()
		{
			return GetType().FullName + "; " + (systemId != null ? "systemId: " + systemId + "; " : "") + "lineNumber: " + lineNumber + "; columnNumber: " + columnNumber + "; " + getMessage();
		}
	}

	public class SAXNotRecognizedException : SAXException
	{
		public SAXNotRecognizedException(string message) : base(message) { }
	}

	public class SAXNotSupportedException : SAXException
	{
	}

	public interface ErrorHandler
	{
		void warning(SAXParseException exception);

		void error(SAXParseException exception);

		void fatalError(SAXParseException exception);
	}

	public interface EntityResolver
	{
	}

	public class InputSource : java.lang.Object
	{
		private string systemId;

		private java.io.InputStream byteStream;

		private java.io.Reader characterStream;

		public InputSource()
		{
		}

		public InputSource(string systemId)
		{
			this.systemId = systemId;
		}

		public InputSource(java.io.InputStream byteStream)
		{
			this.byteStream = byteStream;
		}

		public void setCharacterStream(java.io.Reader characterStream)
		{
			this.characterStream = characterStream;
		}

		public string getSystemId()
		{
			return systemId;
		}

		/// <summary>Opens the source as System.Xml does: the character stream, else the byte stream, else the system id.</summary>
		internal System.Xml.XmlReader Open(System.Xml.XmlReaderSettings settings)
		{
			if (characterStream != null)
			{
				return System.Xml.XmlReader.Create(characterStream.ToTextReader(), settings, systemId);
			}
			if (byteStream != null)
			{
				return System.Xml.XmlReader.Create(byteStream.ToStream(), settings, systemId);
			}
			if (systemId == null)
			{
				throw new java.lang.NullPointerException("InputSource has no character stream, byte stream or system id");
			}
			return javax.xml.validation.SchemaErrors.OpenTop(systemId, settings);
		}
	}

	public interface XMLReader
	{
		void setFeature(string name, bool value);

		void setErrorHandler(ErrorHandler handler);

		void parse(InputSource input);
	}

	/// <summary>The SAX feature names the stand-in parsers accept (Xerces features with no effect on System.Xml are accepted as set).</summary>
	internal static class Features
	{
		public static readonly string[] Known =
		{
			"http://xml.org/sax/features/namespaces",
			"http://xml.org/sax/features/namespace-prefixes",
			"http://xml.org/sax/features/validation",
			"http://xml.org/sax/features/external-general-entities",
			"http://xml.org/sax/features/external-parameter-entities",
			"http://apache.org/xml/features/nonvalidating/load-external-dtd",
			"http://apache.org/xml/features/validation/schema",
			"http://apache.org/xml/features/validation/schema-full-checking",
			"http://apache.org/xml/features/honour-all-schemaLocations",
			"http://apache.org/xml/features/validate-annotations",
			"http://apache.org/xml/features/generate-synthetic-annotations",
			"http://javax.xml.XMLConstants/feature/secure-processing"
		};

		public static void Check(string name, System.Collections.Generic.IDictionary<string, bool> features, bool value)
		{
			if (System.Array.IndexOf(Known, name) < 0)
			{
				throw new SAXNotRecognizedException(name);
			}
			features[name] = value;
		}

		public static SAXParseException ToSax(System.Xml.XmlException e, string systemId)
		{
			return new SAXParseException(e.Message, null, e.SourceUri ?? systemId, e.LineNumber, e.LinePosition);
		}
	}

	/// <summary>A non-validating parser: reads the whole document and reports the first well-formedness error as fatal.</summary>
	internal sealed class WellFormednessReader : java.lang.Object, XMLReader
	{
		private readonly System.Collections.Generic.Dictionary<string, bool> features = new System.Collections.Generic.Dictionary<string, bool>();

		private ErrorHandler errorHandler;

		/// <summary>
		/// Known features are only recorded and parse never reads them, so turning on validation
		/// does not make this reader validate as a validating SAX parser would.
		/// </summary>
		public void setFeature(string name, bool value)
		{
			Features.Check(name, features, value);
		}

		public void setErrorHandler(ErrorHandler handler)
		{
			errorHandler = handler;
		}

		public void parse(InputSource input)
		{
			System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
			// The DTD is skipped and nothing external is loaded, whatever the external-entity
			// features were set to.
			settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
			settings.XmlResolver = null;
			try
			{
				using (System.Xml.XmlReader reader = input.Open(settings))
				{
					while (reader.Read())
					{
					}
				}
			}
			catch (System.Xml.XmlException e)
			{
				SAXParseException sax = Features.ToSax(e, input.getSystemId());
				if (errorHandler != null)
				{
					errorHandler.fatalError(sax);
				}
				throw sax;
			}
			catch (System.IO.IOException e)
			{
				throw java.io.IOException.From(e);
			}
		}
	}
}

namespace org.xml.sax.helpers
{
	public sealed class XMLReaderFactory
	{
		private XMLReaderFactory()
		{
		}

		/// <summary>
		/// Always returns the well-formedness reader, where Java's factory picks the parser named
		/// by the org.xml.sax.driver property or a default.
		/// </summary>
		public static org.xml.sax.XMLReader createXMLReader()
		{
			return new org.xml.sax.WellFormednessReader();
		}
	}
}
