/*
 * Specializes the ProcessorInclude handler for stylesheet imports by overriding two hooks, one
 * returning the type code 3 and one returning the error key "ER_IMPORTING_ITSELF", and otherwise
 * keeping the inherited behavior. The rest of the class satisfies the org.w3c.dom Node, Element
 * and Document interfaces through explicit implementations, each of which throws
 * java.lang.AbstractMethodError instead of doing work. Code that reaches the object through those
 * interfaces therefore fails at once. A serialization constructor forwards to the base so
 * instances can be restored under the Serializable attribute.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using org.w3c.dom;

namespace org.apache.xalan.processor
{
	/// <summary>
	/// Sealed, so the two hook overrides below are final for every instance, and Serializable pairs
	/// with the protected constructor at the end of the class.
	/// </summary>
	[Modifiers(Modifiers.Super)]
	[Serializable]
	internal sealed class ProcessorImport : ProcessorInclude
	{
		/// <summary>
		/// Takes no arguments and adds no state, so all setup comes from the ProcessorInclude base
		/// constructor, which runs first.
		/// </summary>
		[LineNumberTable(28)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ProcessorImport()
		{
		}

		/// <summary>
		/// Returns the constant 3 on every call and reads no state. Because it overrides the base,
		/// any base-class logic that asks for the stylesheet type through this method gets 3 for
		/// imports.
		/// </summary>
		protected internal override int getStylesheetType()
		{
			return 3;
		}

		/// <summary>
		/// Returns a fixed message key rather than formatted text. The key names an import
		/// referring to itself, so any error raised through this hook reads as an import error, not
		/// an include error.
		/// </summary>
		protected internal override string getStylesheetInclErr()
		{
			return "ER_IMPORTING_ITSELF";
		}

		/// <summary>
		/// Each explicit Node member from here on throws AbstractMethodError carrying the method
		/// name and its Java type descriptor, so callers get an exception, never a default value.
		/// HideFromJava keeps these members out of the Java-side view of the class.
		/// </summary>
		[HideFromJava]
		object org.w3c.dom.Node.getUserData(string key)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getUserData(Ljava.lang.String;)Ljava.lang.Object;");
		}

		[HideFromJava]
		short org.w3c.dom.Node.compareDocumentPosition(org.w3c.dom.Node other)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.compareDocumentPosition(Lorg.w3c.dom.Node;)S");
		}

		[HideFromJava]
		string org.w3c.dom.Node.getBaseURI()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getBaseURI()Ljava.lang.String;");
		}

		[HideFromJava]
		string org.w3c.dom.Node.getTextContent()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getTextContent()Ljava.lang.String;");
		}

		[HideFromJava]
		void org.w3c.dom.Node.setTextContent(string textContent)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.setTextContent(Ljava.lang.String;)V");
		}

		/// <summary>
		/// Even identity and equality checks such as isSameNode and isEqualNode throw instead of
		/// returning false, so no caller can compare nodes of this type through these members.
		/// </summary>
		[HideFromJava]
		bool org.w3c.dom.Node.isSameNode(org.w3c.dom.Node other)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.isSameNode(Lorg.w3c.dom.Node;)Z");
		}

		[HideFromJava]
		string org.w3c.dom.Node.lookupPrefix(string namespaceURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.lookupPrefix(Ljava.lang.String;)Ljava.lang.String;");
		}

		[HideFromJava]
		bool org.w3c.dom.Node.isDefaultNamespace(string namespaceURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.isDefaultNamespace(Ljava.lang.String;)Z");
		}

		[HideFromJava]
		string org.w3c.dom.Node.lookupNamespaceURI(string prefix)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.lookupNamespaceURI(Ljava.lang.String;)Ljava.lang.String;");
		}

		[HideFromJava]
		bool org.w3c.dom.Node.isEqualNode(org.w3c.dom.Node other)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.isEqualNode(Lorg.w3c.dom.Node;)Z");
		}

		[HideFromJava]
		object org.w3c.dom.Node.getFeature(string feature, string version)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getFeature(Ljava.lang.String;Ljava.lang.String;)Ljava.lang.Object;");
		}

		/// <summary>
		/// setUserData throws before storing anything, so getUserData above never has stored data
		/// to return either.
		/// </summary>
		[HideFromJava]
		object org.w3c.dom.Node.setUserData(string key, object data, global::org.w3c.dom.UserDataHandler handler)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.setUserData(Ljava.lang.String;Ljava.lang.Object;Lorg.w3c.dom.UserDataHandler;)Ljava.lang.Object;");
		}

		/// <summary>
		/// The Element members follow the same pattern: schema type info and each ID-attribute
		/// marking method throw, so nothing is recorded on this object.
		/// </summary>
		[HideFromJava]
		global::org.w3c.dom.TypeInfo org.w3c.dom.Element.getSchemaTypeInfo()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getSchemaTypeInfo()Lorg.w3c.dom.TypeInfo;");
		}

		[HideFromJava]
		void org.w3c.dom.Element.setIdAttribute(string name, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.setIdAttribute(Ljava.lang.String;Z)V");
		}

		[HideFromJava]
		void org.w3c.dom.Element.setIdAttributeNS(string namespaceURI, string localName, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.setIdAttributeNS(Ljava.lang.String;Ljava.lang.String;Z)V");
		}

		[HideFromJava]
		void org.w3c.dom.Element.setIdAttributeNode(global::org.w3c.dom.Attr idAttr, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.setIdAttributeNode(Lorg.w3c.dom.Attr;Z)V");
		}

		/// <summary>
		/// The Document members, getters and setters alike, also throw. A setter such as
		/// setXmlVersion or setDocumentURI leaves no state changed because it throws before doing
		/// anything.
		/// </summary>
		[HideFromJava]
		string org.w3c.dom.Document.getInputEncoding()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getInputEncoding()Ljava.lang.String;");
		}

		[HideFromJava]
		string org.w3c.dom.Document.getXmlEncoding()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getXmlEncoding()Ljava.lang.String;");
		}

		[HideFromJava]
		bool org.w3c.dom.Document.getXmlStandalone()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getXmlStandalone()Z");
		}

		[HideFromJava]
		void org.w3c.dom.Document.setXmlStandalone(bool xmlStandalone)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.setXmlStandalone(Z)V");
		}

		[HideFromJava]
		string org.w3c.dom.Document.getXmlVersion()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getXmlVersion()Ljava.lang.String;");
		}

		[HideFromJava]
		void org.w3c.dom.Document.setXmlVersion(string xmlVersion)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.setXmlVersion(Ljava.lang.String;)V");
		}

		[HideFromJava]
		string org.w3c.dom.Document.getDocumentURI()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getDocumentURI()Ljava.lang.String;");
		}

		[HideFromJava]
		void org.w3c.dom.Document.setDocumentURI(string documentURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.setDocumentURI(Ljava.lang.String;)V");
		}

		[HideFromJava]
		global::org.w3c.dom.DOMConfiguration org.w3c.dom.Document.getDomConfig()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.getDomConfig()Lorg.w3c.dom.DOMConfiguration;");
		}

		[HideFromJava]
		void org.w3c.dom.Document.normalizeDocument()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.normalizeDocument()V");
		}

		/// <summary>
		/// renameNode throws before touching the node passed in, so that node is left unchanged.
		/// </summary>
		[HideFromJava]
		global::org.w3c.dom.Node org.w3c.dom.Document.renameNode(global::org.w3c.dom.Node node, string namespaceURI, string qualifiedName)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorImport.renameNode(Lorg.w3c.dom.Node;Ljava.lang.String;Ljava.lang.String;)Lorg.w3c.dom.Node;");
		}

		/// <summary>
		/// Passes the SerializationInfo and StreamingContext to the base unchanged, since this
		/// class declares no fields of its own to restore. It is protected, so outside code cannot
		/// call it directly.
		/// </summary>
		[HideFromJava]
		protected ProcessorImport(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
