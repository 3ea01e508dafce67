// Stand-in for JAXP schema validation (javax.xml.validation SchemaFactory, Schema, Validator),
// the sources it reads (javax.xml.transform Source, stream.StreamSource, sax.SAXSource) and the
// JAXP exceptions 007 catches, over System.Xml.Schema. Errors go to the org.xml.sax.ErrorHandler
// with Xerces' "code: message" form; imports and includes go through the LSResourceResolver.
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

namespace javax.xml.parsers
{
	public class ParserConfigurationException : java.lang.Exception
	{
	}
}

namespace javax.xml.transform
{
	public interface Source
	{
		string getSystemId();
	}
}

namespace javax.xml.transform.stream
{
	public class StreamSource : java.lang.Object, javax.xml.transform.Source
	{
		private readonly string systemId;

		public StreamSource(string systemId)
		{
			this.systemId = systemId;
		}

		public StreamSource(java.io.File f)
		{
			systemId = new System.Uri(f.getAbsolutePath()).AbsoluteUri;
		}

		public string getSystemId()
		{
			return systemId;
		}
	}
}

namespace javax.xml.transform.sax
{
	public class SAXSource : java.lang.Object, javax.xml.transform.Source
	{
		private readonly org.xml.sax.InputSource inputSource;

		/// <summary>The reader's settings do not matter here: the validator parses the input itself.</summary>
		public SAXSource(org.xml.sax.XMLReader reader, org.xml.sax.InputSource inputSource)
		{
			this.inputSource = inputSource;
		}

		internal org.xml.sax.InputSource getInputSource()
		{
			return inputSource;
		}

		public string getSystemId()
		{
			return inputSource == null ? null : inputSource.getSystemId();
		}
	}
}

namespace javax.xml.validation
{
	/// <summary>Turns System.Xml schema errors into the SAXParseExceptions Xerces would report.</summary>
	internal static class SchemaErrors
	{
		private static readonly string[,] codes =
		{
			{ "has invalid child element", "cvc-complex-type.2.4.a" },
			{ "has incomplete content", "cvc-complex-type.2.4.b" },
			{ "cannot contain text", "cvc-complex-type.2.3" },
			{ "cannot contain child elements", "cvc-complex-type.2.1" },
			{ "element is not declared", "cvc-elt.1" },
			{ "attribute is not declared", "cvc-complex-type.3.2.2" },
			{ "The required attribute", "cvc-complex-type.4" },
			{ "The Enumeration constraint failed", "cvc-enumeration-valid" },
			{ "The Pattern constraint failed", "cvc-pattern-valid" },
			{ "length", "cvc-length-valid" },
			{ "attribute is invalid", "cvc-attribute.3" },
			{ "element is invalid", "cvc-type.3.1.3" },
			{ "duplicate key sequence", "cvc-identity-constraint.4.2.2" },
			{ "Reference to undeclared ID", "cvc-id.1" },
			{ "is already used as an ID", "cvc-id.2" },
			{ "abstract", "cvc-elt.2" },
			{ "nillable", "cvc-elt.3.1" },
			{ "undeclared substitution group", "src-resolve" },
			{ "Type '", "src-resolve" },
			{ "is not declared", "src-resolve" }
		};

		/// <summary>Opens a document named by a path or URL itself: as in JAXP, the resource resolver only serves imports, includes and schemaLocation hints.</summary>
		public static XmlReader OpenTop(string systemId, XmlReaderSettings settings)
		{
			System.Uri uri = new XmlUrlResolver().ResolveUri(null, systemId);
			System.IO.Stream stream = (System.IO.Stream)new XmlUrlResolver().GetEntity(uri, null, typeof(System.IO.Stream));
			XmlReaderSettings owning = settings.Clone();
			owning.CloseInput = true;
			return XmlReader.Create(stream, owning, uri.AbsoluteUri);
		}

		public static org.xml.sax.SAXParseException ToSax(XmlSchemaException e, string fallbackSystemId)
		{
			string code = "cvc-complex-type.2.4.a";
			bool found = false;
			for (int i = 0; i < codes.GetLength(0) && !found; i++)
			{
				if (e.Message.IndexOf(codes[i, 0], System.StringComparison.Ordinal) >= 0)
				{
					code = codes[i, 1];
					found = true;
				}
			}
			if (!found)
			{
				code = e is XmlSchemaValidationException ? "cvc-datatype-valid.1.2.1" : "s4s-elt-invalid";
			}
			// The text after the code is System.Xml's own message, not Xerces' wording, and a
			// validation error that matches no entry gets cvc-datatype-valid.1.2.1 whatever its
			// cause.
			return new org.xml.sax.SAXParseException(code + ": " + e.Message, null, e.SourceUri ?? fallbackSystemId, e.LineNumber, e.LinePosition);
		}

		public static void Report(org.xml.sax.ErrorHandler handler, ValidationEventArgs args, string systemId)
		{
			org.xml.sax.SAXParseException sax = ToSax(args.Exception, systemId);
			if (handler == null)
			{
				if (args.Severity == XmlSeverityType.Error)
				{
					throw sax;
				}
				return;
			}
			if (args.Severity == XmlSeverityType.Warning)
			{
				handler.warning(sax);
			}
			else
			{
				handler.error(sax);
			}
		}
	}

	/// <summary>Resolves schema imports and includes through an LSResourceResolver, falling back to the URL itself.</summary>
	internal sealed class ResourceResolver : XmlUrlResolver
	{
		private readonly org.w3c.dom.ls.LSResourceResolver resolver;

		private readonly Dictionary<System.Uri, KeyValuePair<string, string>> requested = new Dictionary<System.Uri, KeyValuePair<string, string>>();

		public ResourceResolver(org.w3c.dom.ls.LSResourceResolver resolver)
		{
			this.resolver = resolver;
		}

		public override System.Uri ResolveUri(System.Uri baseUri, string relativeUri)
		{
			System.Uri absolute = base.ResolveUri(baseUri, relativeUri);
			requested[absolute] = new KeyValuePair<string, string>(relativeUri, baseUri == null ? null : baseUri.ToString());
			return absolute;
		}

		public override object GetEntity(System.Uri absoluteUri, string role, System.Type ofObjectToReturn)
		{
			if (resolver != null)
			{
				KeyValuePair<string, string> request;
				if (!requested.TryGetValue(absoluteUri, out request))
				{
					request = new KeyValuePair<string, string>(absoluteUri.ToString(), null);
				}
				// The namespace and public id are always passed as null, whereas Xerces passes an
				// xs:import's namespace. Only the LSInput's byte stream is read, so an input that
				// gives just a character stream, string data or a system id falls through to plain
				// URL loading here.
				org.w3c.dom.ls.LSInput input = resolver.resolveResource("http://www.w3.org/2001/XMLSchema", null, null, request.Key, request.Value);
				if (input != null && input.getByteStream() != null)
				{
					return input.getByteStream().ToStream();
				}
			}
			return base.GetEntity(absoluteUri, role, ofObjectToReturn);
		}
	}

	public abstract class SchemaFactory : java.lang.Object
	{
		public static SchemaFactory newInstance(string schemaLanguage)
		{
			// A null language fails this test and throws IllegalArgumentException, where JAXP
			// throws NullPointerException.
			if (schemaLanguage != "http://www.w3.org/2001/XMLSchema")
			{
				throw new java.lang.IllegalArgumentException("No SchemaFactory that implements the schema language " + schemaLanguage + " could be loaded");
			}
			return new XmlSchemaFactory();
		}

		public abstract void setErrorHandler(org.xml.sax.ErrorHandler errorHandler);

		public abstract void setResourceResolver(org.w3c.dom.ls.LSResourceResolver resourceResolver);

		public abstract void setFeature(string name, bool value);

		public abstract Schema newSchema(javax.xml.transform.Source[] schemas);

		public Schema newSchema(javax.xml.transform.Source schema)
		{
			return newSchema(new javax.xml.transform.Source[] { schema });
		}

		public abstract Schema newSchema();
	}

	internal sealed class XmlSchemaFactory : SchemaFactory
	{
		private readonly Dictionary<string, bool> features = new Dictionary<string, bool>();

		private org.xml.sax.ErrorHandler errorHandler;

		private org.w3c.dom.ls.LSResourceResolver resourceResolver;

		public override void setErrorHandler(org.xml.sax.ErrorHandler errorHandler)
		{
			this.errorHandler = errorHandler;
		}

		public override void setResourceResolver(org.w3c.dom.ls.LSResourceResolver resourceResolver)
		{
			this.resourceResolver = resourceResolver;
		}

		public override void setFeature(string name, bool value)
		{
			org.xml.sax.Features.Check(name, features, value);
		}

		/// <summary>Compiles the schemas into one set; errors go to the error handler, as Xerces reports them.</summary>
		public override Schema newSchema(javax.xml.transform.Source[] schemas)
		{
			XmlSchemaSet set = new XmlSchemaSet();
			ResourceResolver xmlResolver = new ResourceResolver(resourceResolver);
			set.XmlResolver = xmlResolver;
			string current = null;
			// XmlSchemaSet re-reports the errors of schemas already added on every Add and on Compile;
			// Xerces reports each error once.
			HashSet<string> reported = new HashSet<string>();
			set.ValidationEventHandler += (sender, args) =>
			{
				if (reported.Add(args.Exception.SourceUri + "|" + args.Exception.LineNumber + "|" + args.Exception.LinePosition + "|" + args.Message))
				{
					SchemaErrors.Report(errorHandler, args, current);
				}
			};
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.DtdProcessing = DtdProcessing.Ignore;
			foreach (javax.xml.transform.Source source in schemas)
			{
				if (source == null)
				{
					continue;
				}
				current = source.getSystemId();
				try
				{
					javax.xml.transform.sax.SAXSource sax = source as javax.xml.transform.sax.SAXSource;
					using (XmlReader reader = sax != null ? sax.getInputSource().Open(settings) : SchemaErrors.OpenTop(current, settings))
					{
						// Like Xerces (honour-all-schemaLocations off), a namespace already loaded, e.g. through an import, is not loaded again.
						XmlSchema schema = XmlSchema.Read(reader, null);
						if (!set.Contains(schema.TargetNamespace ?? ""))
						{
							set.Add(schema);
						}
					}
				}
				catch (XmlSchemaException e)
				{
					Error(SchemaErrors.ToSax(e, current));
				}
				catch (XmlException e)
				{
					Fail(org.xml.sax.Features.ToSax(e, current));
				}
				catch (System.Exception e) when (e is System.IO.IOException || e is System.Net.WebException || e is System.UnauthorizedAccessException)
				{
					Error(new org.xml.sax.SAXParseException("schema_reference.4: Failed to read schema document '" + current + "', because 1) could not find the document; 2) the document could not be read; 3) the root element of the document is not <xsd:schema>.", null, current, -1, -1));
				}
			}
			try
			{
				set.Compile();
			}
			catch (XmlSchemaException e)
			{
				Error(SchemaErrors.ToSax(e, current));
			}
			return new Schema(set, resourceResolver);
		}

		/// <summary>An error Xerces reports and goes on after: to the handler, or thrown when there is none.</summary>
		private void Error(org.xml.sax.SAXParseException e)
		{
			if (errorHandler == null)
			{
				throw e;
			}
			errorHandler.error(e);
		}

		/// <summary>A fatal error (a schema document that is not well-formed): reported, then thrown.</summary>
		private void Fail(org.xml.sax.SAXParseException e)
		{
			if (errorHandler == null)
			{
				throw e;
			}
			errorHandler.fatalError(e);
			throw e;
		}

		public override Schema newSchema()
		{
			return new Schema(null, resourceResolver);
		}
	}

	/// <summary>A compiled schema set; without one, documents are validated against the schemas their xsi:schemaLocation hints name.</summary>
	public class Schema : java.lang.Object
	{
		internal readonly XmlSchemaSet set;

		private readonly org.w3c.dom.ls.LSResourceResolver resolver;

		internal Schema(XmlSchemaSet set, org.w3c.dom.ls.LSResourceResolver resolver)
		{
			this.set = set;
			this.resolver = resolver;
		}

		public Validator newValidator()
		{
			Validator validator = new Validator(this);
			// JAXP gives a new Validator no resource resolver until one is set. This stub copies
			// the factory's resolver into it, so loading through xsi:schemaLocation hints also
			// goes through that resolver.
			validator.setResourceResolver(resolver);
			return validator;
		}
	}

	public class Validator : java.lang.Object
	{
		private readonly Schema schema;

		private readonly Dictionary<string, bool> features = new Dictionary<string, bool>();

		private org.xml.sax.ErrorHandler errorHandler;

		private org.w3c.dom.ls.LSResourceResolver resourceResolver;

		internal Validator(Schema schema)
		{
			this.schema = schema;
		}

		public void setErrorHandler(org.xml.sax.ErrorHandler errorHandler)
		{
			this.errorHandler = errorHandler;
		}

		public void setResourceResolver(org.w3c.dom.ls.LSResourceResolver resourceResolver)
		{
			this.resourceResolver = resourceResolver;
		}

		public void setFeature(string name, bool value)
		{
			org.xml.sax.Features.Check(name, features, value);
		}

		/// <summary>Reads the whole source, reporting validity errors to the error handler; a well-formedness error is fatal and thrown.</summary>
		public void validate(javax.xml.transform.Source source)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ValidationType = ValidationType.Schema;
			settings.DtdProcessing = DtdProcessing.Ignore;
			settings.XmlResolver = new ResourceResolver(resourceResolver);
			settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings | XmlSchemaValidationFlags.ProcessIdentityConstraints;
			if (schema.set != null)
			{
				settings.Schemas = schema.set;
			}
			else
			{
				settings.ValidationFlags |= XmlSchemaValidationFlags.ProcessSchemaLocation | XmlSchemaValidationFlags.ProcessInlineSchema;
			}
			string systemId = source.getSystemId();
			settings.ValidationEventHandler += (sender, args) => SchemaErrors.Report(errorHandler, args, systemId);
			javax.xml.transform.sax.SAXSource sax = source as javax.xml.transform.sax.SAXSource;
			try
			{
				// A Source that is not a SAXSource is opened by its system id alone, whereas JAXP
				// throws IllegalArgumentException for a Source kind it does not support.
				using (XmlReader reader = sax != null ? sax.getInputSource().Open(settings) : SchemaErrors.OpenTop(systemId, settings))
				{
					while (reader.Read())
					{
					}
				}
			}
			catch (XmlException e)
			{
				org.xml.sax.SAXParseException fatal = org.xml.sax.Features.ToSax(e, systemId);
				if (errorHandler != null)
				{
					errorHandler.fatalError(fatal);
				}
				throw fatal;
			}
			catch (System.IO.IOException e)
			{
				throw java.io.IOException.From(e);
			}
		}
	}
}
