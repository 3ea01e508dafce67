/*
 * A public XSLTElementProcessor subclass that adds no behavior of its own. Its members are a no-op
 * constructor, explicit DOM Node, Element and Document members that all throw AbstractMethodError,
 * and a deserialization constructor. Because it overrides nothing from XSLTElementProcessor,
 * whatever it does while a stylesheet is processed is inherited unchanged.
 */
using System;
using System.Reflection;

namespace org.apache.xalan.processor
{
	/// <summary>
	/// Public and not sealed, so code outside this assembly may create or subclass it.
	/// Serializable, with the protected constructor at the end of the class used to rebuild
	/// instances.
	/// </summary>
	[global::System.Serializable]
	public class ProcessorStylesheetDoc : org.apache.xalan.processor.XSLTElementProcessor
	{
		/// <summary>
		/// Takes no arguments and sets nothing. An instance behaves exactly like a plain
		/// XSLTElementProcessor for every inherited member.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(26)]
		public ProcessorStylesheetDoc()
		{
		}

		#region Stubs

		/// <summary>
		/// These explicit Node implementations are reachable only through an org.w3c.dom.Node
		/// reference. Each throws java.lang.AbstractMethodError instead of returning a value, so
		/// callers get an exception rather than null or a default.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		object global::org.w3c.dom.Node.getUserData(string key)
		{
			// The message is the class-qualified method name followed by its JVM-style descriptor.
			// Here (Ljava.lang.String;)Ljava.lang.Object; means one String argument and an Object
			// result.
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getUserData(Ljava.lang.String;)Ljava.lang.Object;");
		}

		[global::IKVM.Attributes.HideFromJava]
		short global::org.w3c.dom.Node.compareDocumentPosition(global::org.w3c.dom.Node other)
		{
			// A trailing S in the descriptor marks the short return type of
			// compareDocumentPosition.
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.compareDocumentPosition(Lorg.w3c.dom.Node;)S");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Node.getBaseURI()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getBaseURI()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Node.getTextContent()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getTextContent()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Node.setTextContent(string textContent)
		{
			// A trailing V marks a void method, so even this setter, which returns nothing, fails
			// instead of silently ignoring the text.
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.setTextContent(Ljava.lang.String;)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		bool global::org.w3c.dom.Node.isSameNode(global::org.w3c.dom.Node other)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.isSameNode(Lorg.w3c.dom.Node;)Z");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Node.lookupPrefix(string namespaceURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.lookupPrefix(Ljava.lang.String;)Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		bool global::org.w3c.dom.Node.isDefaultNamespace(string namespaceURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.isDefaultNamespace(Ljava.lang.String;)Z");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Node.lookupNamespaceURI(string prefix)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.lookupNamespaceURI(Ljava.lang.String;)Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		bool global::org.w3c.dom.Node.isEqualNode(global::org.w3c.dom.Node arg)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.isEqualNode(Lorg.w3c.dom.Node;)Z");
		}

		[global::IKVM.Attributes.HideFromJava]
		object global::org.w3c.dom.Node.getFeature(string feature, string version)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getFeature(Ljava.lang.String;Ljava.lang.String;)Ljava.lang.Object;");
		}

		[global::IKVM.Attributes.HideFromJava]
		object global::org.w3c.dom.Node.setUserData(string key, object data, global::org.w3c.dom.UserDataHandler handler)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.setUserData(Ljava.lang.String;Ljava.lang.Object;Lorg.w3c.dom.UserDataHandler;)Ljava.lang.Object;");
		}

		/// <summary>
		/// The Element members below also throw on every call, including the three setIdAttribute
		/// variants, so no attribute can be marked as an ID through this class.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		global::org.w3c.dom.TypeInfo global::org.w3c.dom.Element.getSchemaTypeInfo()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getSchemaTypeInfo()Lorg.w3c.dom.TypeInfo;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Element.setIdAttribute(string name, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.setIdAttribute(Ljava.lang.String;Z)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Element.setIdAttributeNS(string namespaceURI, string localName, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.setIdAttributeNS(Ljava.lang.String;Ljava.lang.String;Z)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Element.setIdAttributeNode(global::org.w3c.dom.Attr idAttr, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.setIdAttributeNode(Lorg.w3c.dom.Attr;Z)V");
		}

		/// <summary>
		/// Every Document member below throws, getters and setters alike.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Document.getInputEncoding()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getInputEncoding()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Document.getXmlEncoding()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getXmlEncoding()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		bool global::org.w3c.dom.Document.getXmlStandalone()
		{
			// A trailing Z in the descriptor marks a boolean result.
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getXmlStandalone()Z");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Document.setXmlStandalone(bool xmlStandalone)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.setXmlStandalone(Z)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Document.getXmlVersion()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getXmlVersion()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Document.setXmlVersion(string xmlVersion)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.setXmlVersion(Ljava.lang.String;)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Document.getDocumentURI()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getDocumentURI()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Document.setDocumentURI(string documentURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.setDocumentURI(Ljava.lang.String;)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		global::org.w3c.dom.DOMConfiguration global::org.w3c.dom.Document.getDomConfig()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.getDomConfig()Lorg.w3c.dom.DOMConfiguration;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Document.normalizeDocument()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.normalizeDocument()V");
		}

		/// <summary>
		/// renameNode throws before looking at its arguments, so a null node or name produces the
		/// same AbstractMethodError as a valid one.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		global::org.w3c.dom.Node global::org.w3c.dom.Document.renameNode(global::org.w3c.dom.Node n, string namespaceURI, string qualifiedName)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStylesheetDoc.renameNode(Lorg.w3c.dom.Node;Ljava.lang.String;Ljava.lang.String;)Lorg.w3c.dom.Node;");
		}

		#endregion

		/// <summary>
		/// Deserialization constructor that passes the data directly to XSLTElementProcessor. This
		/// class declares no fields, so nothing else needs restoring.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected ProcessorStylesheetDoc(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
