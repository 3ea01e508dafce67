/*
 * Handles a stylesheet element by reading its attributes into a WhitespaceInfoPaths holder. It
 * then turns each XPath pattern the holder collected into a WhiteSpaceInfo and registers it with
 * the stylesheet being built, through setStripSpaces. The handler supplies both that stylesheet
 * and a unique id for each entry, so results depend on the handler's current state. Beyond
 * startElement, the class has a no-op constructor, explicit DOM interface members that all throw
 * AbstractMethodError, and a serialization constructor.
 */
using System;
using System.Reflection;

namespace org.apache.xalan.processor
{
	/// <summary>
	/// Internal and sealed, so it can only be created inside this assembly and no subclass can
	/// replace its startElement. Everything else it needs comes from ProcessorPreserveSpace.
	/// </summary>
	[global::IKVM.Attributes.Modifiers(global::IKVM.Attributes.Modifiers.Super)]
	[global::System.Serializable]
	internal sealed class ProcessorStripSpace : org.apache.xalan.processor.ProcessorPreserveSpace
	{
		/// <summary>
		/// Sets no state of its own. startElement takes everything it works on from the handler
		/// argument at call time.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.LineNumberTable(36)]
		internal ProcessorStripSpace()
		{
		}

		/// <summary>
		/// Flow: fetch the stylesheet, fill a fresh holder from the attributes, register one
		/// WhiteSpaceInfo per collected pattern, then clear the holder. The declared
		/// org.xml.sax.SAXException can come out of attribute processing or registration and leaves
		/// the loop part-way, with earlier entries already registered.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[global::IKVM.Attributes.Throws(new string[] { "org.xml.sax.SAXException" })]
		[global::IKVM.Attributes.LineNumberTable(new byte[] { 9, 103, 103, 140, 135, 135, 117, 141, 232, 59, 237, 71, 134 })]
		public override void startElement(org.apache.xalan.processor.StylesheetHandler handler, string uri, string localName, string rawName, org.xml.sax.Attributes attributes)
		{
			// The stylesheet is fetched first because both the holder and every WhiteSpaceInfo
			// below are built against this same instance.
			org.apache.xalan.templates.Stylesheet stylesheet = handler.getStylesheet();
			// A new holder on each call keeps patterns from one element apart from those of any
			// other element.
			org.apache.xalan.processor.@WhitespaceInfoPaths whitespaceInfoPaths = new org.apache.xalan.processor.@WhitespaceInfoPaths(stylesheet);
			// The holder is cast to ElemTemplateElement so the generic attribute setter can fill
			// it. getElements on the next line reads what this call stored, so this step must come
			// first.
			setPropertiesFromAttributes(handler, rawName, attributes, (org.apache.xalan.templates.ElemTemplateElement)(object)whitespaceInfoPaths);
			// Each entry of this Vector is cast to XPath inside the loop, so an entry of any other
			// type makes the cast fail at that index.
			global::java.util.Vector whiteSpaceInfoList = whitespaceInfoPaths.getElements();
			{
				// With an empty list the loop does nothing, nothing is registered, and the holder
				// is still cleared. With two patterns, two WhiteSpaceInfo objects are built, take
				// two successive uids and are registered in list order.
				for (int i = 0; i < whiteSpaceInfoList.size(); i++)
				{
					// Every pattern gets the constant true as its second argument, together with
					// the same stylesheet fetched above.
					org.apache.xalan.templates.@WhiteSpaceInfo wsi = new org.apache.xalan.templates.@WhiteSpaceInfo((org.apache.xpath.XPath)whiteSpaceInfoList.elementAt(i), true, stylesheet);
					// The uid is drawn from the handler before registration, so each entry carries
					// its own value from the handler's sequence at the moment it is added.
					wsi.setUid(handler.nextUid());
					// Registration happens once per pattern, in the order the patterns appear in
					// the list.
					stylesheet.setStripSpaces(wsi);
				}
			}
			// The holder is cleared only after every pattern has been read and registered.
			whitespaceInfoPaths.clearElements();
		}

		#region Stubs

		/// <summary>
		/// The members in this region explicitly implement DOM Node, Element and Document methods.
		/// Each one throws java.lang.AbstractMethodError naming the class, the method and its
		/// descriptor, so any call through those interfaces fails at once. HideFromJava keeps them
		/// out of the Java-facing view of the class.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		object global::org.w3c.dom.Node.getUserData(string key)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getUserData(Ljava.lang.String;)Ljava.lang.Object;");
		}

		[global::IKVM.Attributes.HideFromJava]
		short global::org.w3c.dom.Node.compareDocumentPosition(global::org.w3c.dom.Node other)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.compareDocumentPosition(Lorg.w3c.dom.Node;)S");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Node.getBaseURI()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getBaseURI()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Node.getTextContent()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getTextContent()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Node.setTextContent(string textContent)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.setTextContent(Ljava.lang.String;)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		bool global::org.w3c.dom.Node.isSameNode(global::org.w3c.dom.Node other)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.isSameNode(Lorg.w3c.dom.Node;)Z");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Node.lookupPrefix(string namespaceURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.lookupPrefix(Ljava.lang.String;)Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		bool global::org.w3c.dom.Node.isDefaultNamespace(string namespaceURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.isDefaultNamespace(Ljava.lang.String;)Z");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Node.lookupNamespaceURI(string prefix)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.lookupNamespaceURI(Ljava.lang.String;)Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		bool global::org.w3c.dom.Node.isEqualNode(global::org.w3c.dom.Node arg)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.isEqualNode(Lorg.w3c.dom.Node;)Z");
		}

		[global::IKVM.Attributes.HideFromJava]
		object global::org.w3c.dom.Node.getFeature(string feature, string version)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getFeature(Ljava.lang.String;Ljava.lang.String;)Ljava.lang.Object;");
		}

		[global::IKVM.Attributes.HideFromJava]
		object global::org.w3c.dom.Node.setUserData(string key, object data, global::org.w3c.dom.UserDataHandler handler)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.setUserData(Ljava.lang.String;Ljava.lang.Object;Lorg.w3c.dom.UserDataHandler;)Ljava.lang.Object;");
		}

		/// <summary>
		/// Element members follow the same pattern: calling any of them through org.w3c.dom.Element
		/// throws instead of acting on an element.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		global::org.w3c.dom.TypeInfo global::org.w3c.dom.Element.getSchemaTypeInfo()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getSchemaTypeInfo()Lorg.w3c.dom.TypeInfo;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Element.setIdAttribute(string name, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.setIdAttribute(Ljava.lang.String;Z)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Element.setIdAttributeNS(string namespaceURI, string localName, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.setIdAttributeNS(Ljava.lang.String;Ljava.lang.String;Z)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Element.setIdAttributeNode(global::org.w3c.dom.Attr idAttr, bool isId)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.setIdAttributeNode(Lorg.w3c.dom.Attr;Z)V");
		}

		/// <summary>
		/// Document members likewise throw on every call, including setters such as
		/// setXmlStandalone and setDocumentURI, so no document property can be read or changed
		/// through this class.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Document.getInputEncoding()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getInputEncoding()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Document.getXmlEncoding()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getXmlEncoding()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		bool global::org.w3c.dom.Document.getXmlStandalone()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getXmlStandalone()Z");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Document.setXmlStandalone(bool xmlStandalone)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.setXmlStandalone(Z)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Document.getXmlVersion()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getXmlVersion()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Document.setXmlVersion(string xmlVersion)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.setXmlVersion(Ljava.lang.String;)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		string global::org.w3c.dom.Document.getDocumentURI()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getDocumentURI()Ljava.lang.String;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Document.setDocumentURI(string documentURI)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.setDocumentURI(Ljava.lang.String;)V");
		}

		[global::IKVM.Attributes.HideFromJava]
		global::org.w3c.dom.DOMConfiguration global::org.w3c.dom.Document.getDomConfig()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.getDomConfig()Lorg.w3c.dom.DOMConfiguration;");
		}

		[global::IKVM.Attributes.HideFromJava]
		void global::org.w3c.dom.Document.normalizeDocument()
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.normalizeDocument()V");
		}

		[global::IKVM.Attributes.HideFromJava]
		global::org.w3c.dom.Node global::org.w3c.dom.Document.renameNode(global::org.w3c.dom.Node n, string namespaceURI, string qualifiedName)
		{
			throw new global::java.lang.AbstractMethodError("org.apache.xalan.processor.ProcessorStripSpace.renameNode(Lorg.w3c.dom.Node;Ljava.lang.String;Ljava.lang.String;)Lorg.w3c.dom.Node;");
		}

		#endregion

		/// <summary>
		/// Deserialization constructor. It hands the serialization data straight to
		/// ProcessorPreserveSpace, since this class adds no fields of its own to restore.
		/// </summary>
		[global::IKVM.Attributes.HideFromJava]
		protected ProcessorStripSpace(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
