/*
 * Builds top-level variable declarations during stylesheet construction, using the current element
 * held by the StylesheetHandler. appendAndPush pushes the new template element without attaching
 * it anywhere, so it stays current while its content is read. At the closing tag, endElement takes
 * that element as an ElemVariable, appends it to the stylesheet, registers it as a variable and
 * then calls the base end handling. The Node, Element and Document members declared here throw
 * java.lang.AbstractMethodError when called.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using IKVM.Attributes;
using org.apache.xalan.templates;
using org.w3c.dom;

#pragma warning disable 1591

namespace org.apache.xalan.processor
{
	/// <summary>
	/// Sealed and without its own fields; each call reads and changes only the handler it receives
	/// and the stylesheet the handler returns.
	/// </summary>
	[Modifiers(Modifiers.Super)]
	[Serializable]
	internal sealed class ProcessorGlobalVariableDecl : ProcessorTemplateElem, Node, Element, Document
	{
		/// <summary>
		/// Does no work, so an instance's behaviour comes from ProcessorTemplateElem plus the two
		/// overrides below.
		/// </summary>
		[LineNumberTable((ushort)29)]
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal ProcessorGlobalVariableDecl()
		{
		}

		/// <summary>
		/// Overrides the base append-and-push step for this element kind and may raise
		/// org.xml.sax.SAXException.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			159,
			191,
			103
		})]
		[Throws(new string[]
		{
			"org.xml.sax.SAXException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void appendAndPush(StylesheetHandler stylesheetHandler, ElemTemplateElement elemTemplateElement)
		{
			// The element is pushed but given no parent here; endElement attaches it to the
			// stylesheet once the element is complete.
			stylesheetHandler.pushElemTemplateElement(elemTemplateElement);
		}

		/// <summary>
		/// Called at the closing tag; completes the variable declaration by attaching it to the
		/// stylesheet and recording it there.
		/// </summary>
		[LineNumberTable(new byte[]
		{
			18,
			140,
			109,
			108,
			107
		})]
		[Throws(new string[]
		{
			"org.xml.sax.SAXException"
		})]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void endElement(StylesheetHandler stylesheetHandler, string text, string text2, string text3)
		{
			// Expects the handler's current element to be the ElemVariable pushed by
			// appendAndPush; any other current type makes the cast throw before the stylesheet is
			// changed.
			ElemVariable elemVariable = (ElemVariable)stylesheetHandler.getElemTemplateElement();
			// Attaching happens here rather than at push time, so the stylesheet gets the variable
			// only after its content has been handled.
			stylesheetHandler.getStylesheet().appendChild(elemVariable);
			// Registration follows the append, so the stylesheet already contains the variable as
			// a child when it is recorded as a variable.
			stylesheetHandler.getStylesheet().setVariable(elemVariable);
			// The base end handling is deferred until the variable has been fetched and stored, so
			// the steps above see the element that this declaration pushed.
			base.endElement(stylesheetHandler, text, text2, text3);
		}

		/// <summary>
		/// From here to the constructor, every explicit Node, Element and Document member throws
		/// java.lang.AbstractMethodError; none of them returns a value.
		/// </summary>
		[HideFromJava]
		object org.w3c.dom.Node.getUserData(string text)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getUserData(Ljava.lang.String;)Ljava.lang.Object;");
		}

		[HideFromJava]
		short org.w3c.dom.Node.compareDocumentPosition(Node node)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.compareDocumentPosition(Lorg.w3c.dom.Node;)S");
		}

		[HideFromJava]
		string org.w3c.dom.Node.getBaseURI()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getBaseURI()Ljava.lang.String;");
		}

		[HideFromJava]
		string org.w3c.dom.Node.getTextContent()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getTextContent()Ljava.lang.String;");
		}

		[HideFromJava]
		void org.w3c.dom.Node.setTextContent(string text)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.setTextContent(Ljava.lang.String;)V");
		}

		[HideFromJava]
		bool org.w3c.dom.Node.isSameNode(Node node)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.isSameNode(Lorg.w3c.dom.Node;)Z");
		}

		[HideFromJava]
		string org.w3c.dom.Node.lookupPrefix(string text)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.lookupPrefix(Ljava.lang.String;)Ljava.lang.String;");
		}

		[HideFromJava]
		bool org.w3c.dom.Node.isDefaultNamespace(string text)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.isDefaultNamespace(Ljava.lang.String;)Z");
		}

		[HideFromJava]
		string org.w3c.dom.Node.lookupNamespaceURI(string text)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.lookupNamespaceURI(Ljava.lang.String;)Ljava.lang.String;");
		}

		[HideFromJava]
		bool org.w3c.dom.Node.isEqualNode(Node node)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.isEqualNode(Lorg.w3c.dom.Node;)Z");
		}

		[HideFromJava]
		object org.w3c.dom.Node.getFeature(string text, string text2)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getFeature(Ljava.lang.String;Ljava.lang.String;)Ljava.lang.Object;");
		}

		[HideFromJava]
		object org.w3c.dom.Node.setUserData(string text, object obj, UserDataHandler userDataHandler)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.setUserData(Ljava.lang.String;Ljava.lang.Object;Lorg.w3c.dom.UserDataHandler;)Ljava.lang.Object;");
		}

		/// <summary>
		/// The Element members follow the same pattern as the Node members above and fail on every
		/// call.
		/// </summary>
		[HideFromJava]
		org.w3c.dom.TypeInfo org.w3c.dom.Element.getSchemaTypeInfo()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getSchemaTypeInfo()Lorg.w3c.dom.TypeInfo;");
		}

		[HideFromJava]
		void org.w3c.dom.Element.setIdAttribute(string text, bool flag)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.setIdAttribute(Ljava.lang.String;Z)V");
		}

		[HideFromJava]
		void org.w3c.dom.Element.setIdAttributeNS(string text, string text2, bool flag)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.setIdAttributeNS(Ljava.lang.String;Ljava.lang.String;Z)V");
		}

		[HideFromJava]
		void org.w3c.dom.Element.setIdAttributeNode(Attr attr, bool flag)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.setIdAttributeNode(Lorg.w3c.dom.Attr;Z)V");
		}

		/// <summary>
		/// The Document members are stubs in the same way; for example, getXmlVersion or renameNode
		/// throws instead of returning.
		/// </summary>
		[HideFromJava]
		string org.w3c.dom.Document.getInputEncoding()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getInputEncoding()Ljava.lang.String;");
		}

		[HideFromJava]
		string org.w3c.dom.Document.getXmlEncoding()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getXmlEncoding()Ljava.lang.String;");
		}

		[HideFromJava]
		bool org.w3c.dom.Document.getXmlStandalone()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getXmlStandalone()Z");
		}

		[HideFromJava]
		void org.w3c.dom.Document.setXmlStandalone(bool flag)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.setXmlStandalone(Z)V");
		}

		[HideFromJava]
		string org.w3c.dom.Document.getXmlVersion()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getXmlVersion()Ljava.lang.String;");
		}

		[HideFromJava]
		void org.w3c.dom.Document.setXmlVersion(string text)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.setXmlVersion(Ljava.lang.String;)V");
		}

		[HideFromJava]
		string org.w3c.dom.Document.getDocumentURI()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getDocumentURI()Ljava.lang.String;");
		}

		[HideFromJava]
		void org.w3c.dom.Document.setDocumentURI(string text)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.setDocumentURI(Ljava.lang.String;)V");
		}

		[HideFromJava]
		org.w3c.dom.DOMConfiguration org.w3c.dom.Document.getDomConfig()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.getDomConfig()Lorg.w3c.dom.DOMConfiguration;");
		}

		[HideFromJava]
		void org.w3c.dom.Document.normalizeDocument()
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.normalizeDocument()V");
		}

		[HideFromJava]
		Node org.w3c.dom.Document.renameNode(Node node, string text, string text2)
		{
			throw new java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorGlobalVariableDecl.renameNode(Lorg.w3c.dom.Node;Ljava.lang.String;Ljava.lang.String;)Lorg.w3c.dom.Node;");
		}

		/// <summary>
		/// Deserialization constructor; it hands everything to the base class because this class
		/// adds no state of its own.
		/// </summary>
		[HideFromJava]
		protected ProcessorGlobalVariableDecl(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
