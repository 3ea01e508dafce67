/*
 * Turns Saxon element nodes from an XBRL linkbase into declaration models, and lists linkbase
 * elements whose XLink type does not match their name. Each Read*Model method records the node's
 * display name, its lowercased local name and its line number. It then maps each attribute's
 * lowercased local name to an enum and switches on an integer code found at that enum's ordinal to
 * pick a setter. The Build*OrdinalMap methods build ordinal-to-code tables of this kind once and
 * cache them in static fields, so the case numbers in a switch only mean something together with
 * the table that feeds it. CheckItemNames runs one XQuery through the shared queryExpression and
 * collects a readable line for each element it returns.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.dao.Declarations;
using synobex.xbrl.validator.dao.LinkbaseParts;
using java.lang;
using java.util;
using javax.xml.@namespace;
using javax.xml.xquery;
using net.sf.saxon.dom;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;
using QName = javax.xml.@namespace.QName;

namespace synobex.xbrl.validator.datamodel
{
	public partial class LinkBaseModel : Object
	{
		/// <summary>
		/// Builds an ElementDeclaration. Axis 2 is the attribute axis. Attribute kinds whose code
		/// has no case below are skipped silently.
		/// </summary>
		private BaseModel ReadElementModel(NodeInfo node, LocalDao dao, string location)
		{
			ElementDeclaration model = new ElementDeclaration();
			AxisIterator axisIterator = node.iterateAxis(2);
			model.NamespaceUri(node.getDisplayName());
			// IndexOf returns -1 when there is no colon, so +1 keeps the whole name; "xs:element"
			// gives "element".
			string localName = node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1);
			localName = localName.ToLower();
			model.Ordinal(node.getLineNumber());
			model.Identifier(localName);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				string attributeName = nodeInfo.getDisplayName();
				// Both branches lowercase, so "xlink:Type", "Type" and "type" all reach the lookup
				// as "type".
				if (attributeName.Contains(":"))
				{
					attributeName = attributeName.Substring(attributeName.IndexOf(':') + 1);
					attributeName = attributeName.ToLower();
				}
				else
				{
					attributeName = attributeName.ToLower();
				}
				XbrlAttributeKind attributeKind = XbrlAttributeKind.valueOf(attributeName);
				switch (GetElementKindMap()[attributeKind.ordinal()])
				{
					case 1:
						model.Prefix(nodeInfo.getStringValue());
						break;
					case 2:
						model.Id(nodeInfo.getStringValue());
						break;
					case 11:
						model.TypeName(nodeInfo.getStringValue());
						break;
					case 10:
						model.LocalName(nodeInfo.getStringValue());
						break;
					case 12:
						model.DefaultValue(nodeInfo.getStringValue());
						break;
					case 13:
						// QName(string) takes the whole value as the local part, so a value like
						// "p:x" keeps its prefix inside the local part and gets no namespace URI.
						model.QualifiedName(new QName(nodeInfo.getStringValue()));
						break;
					case 9:
						model.NamespaceUri2(nodeInfo.getStringValue());
						break;
					case 4:
						model.SchemaLocation(nodeInfo.getStringValue());
						break;
				}
			}
			return model;
		}

		/// <summary>
		/// Lazily fills and caches in gOrdinalMap an array indexed by DimensionalKind ordinal that
		/// gives each constant a case code, e.g. Dimension 1, QName 2, Variable 8. Slots for
		/// constants not listed keep the array default 0. Each assignment has its own try, so a
		/// constant missing at run time (NoSuchFieldError) leaves only its own slot at 0 while the
		/// rest still get filled.
		/// </summary>
		internal static int[] BuildGOrdinalMap()
		{
			int[] map = gOrdinalMap;
			if (map != null)
			{
				return map;
			}
			int[] result = new int[DimensionalKind.values().Length];
			try
			{
				result[DimensionalKind.ArcRole.ordinal()] = 6;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[DimensionalKind.Axis.ordinal()] = 7;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[DimensionalKind.Dimension.ordinal()] = 1;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[DimensionalKind.LinkRole.ordinal()] = 4;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[DimensionalKind.Member.ordinal()] = 5;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[DimensionalKind.QName.ordinal()] = 2;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[DimensionalKind.QNameExpression.ordinal()] = 3;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[DimensionalKind.Variable.ordinal()] = 8;
			}
			catch (NoSuchFieldError)
			{
			}
			// Assigning and returning in one step stores the finished array, so later calls take
			// the early return above.
			return gOrdinalMap = result;
		}

		/// <summary>
		/// Builds a SequenceDeclaration. Its attributes are read as in ReadElementModel but with
		/// its own case codes, and its children are read afterwards.
		/// </summary>
		private BaseModel ReadTableFilterModel(NodeInfo node, LocalDao dao, string location)
		{
			SequenceDeclaration model = new SequenceDeclaration();
			AxisIterator axisIterator = node.iterateAxis(2);
			model.NamespaceUri(node.getDisplayName());
			string localName = node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1);
			localName = localName.ToLower();
			model.Ordinal(node.getLineNumber());
			model.Identifier(localName);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				string attributeName = nodeInfo.getDisplayName();
				if (attributeName.Contains(":"))
				{
					attributeName = attributeName.Substring(attributeName.IndexOf(':') + 1);
					attributeName = attributeName.ToLower();
				}
				else
				{
					attributeName = attributeName.ToLower();
				}
				XbrlAttributeKind attributeKind = XbrlAttributeKind.valueOf(attributeName);
				switch (GetElementKindMap()[attributeKind.ordinal()])
				{
					case 1:
						model.Prefix(nodeInfo.getStringValue());
						break;
					case 2:
						model.Id(nodeInfo.getStringValue());
						break;
					case 13:
						model.NamespaceUri5(nodeInfo.getStringValue());
						break;
					case 15:
						model.LocalName(nodeInfo.getStringValue());
						break;
				}
			}
			// The attribute iterator is closed before the child pass starts.
			axisIterator.close();
			// Axis 3 is the child axis. A tf:parent child sets the start binding and a tf:ancestor
			// child sets the end binding. Each takes the text of its first tf:qname child, and the
			// break ignores any later tf:qname siblings.
			AxisIterator childIterator = node.iterateAxis(3);
			QNameBinding binding = new QNameBinding();
			while (childIterator.moveNext())
			{
				NodeInfo child = (NodeInfo)childIterator.current();
				// Names are compared exactly, including the "tf" prefix, so the same namespace
				// bound to another prefix is not matched.
				if (child.getDisplayName() == "tf:parent")
				{
					AxisIterator grandchildIterator = child.iterateAxis(3);
					while (grandchildIterator.moveNext())
					{
						NodeInfo grandchild = (NodeInfo)grandchildIterator.current();
						if (grandchild.getDisplayName() == "tf:qname")
						{
							binding.QualifiedName(new QName(grandchild.getStringValue()));
							model.StartBinding(binding);
							break;
						}
					}
					grandchildIterator.close();
				}
				else if (child.getDisplayName() == "tf:ancestor")
				{
					AxisIterator grandchildIterator = child.iterateAxis(3);
					while (grandchildIterator.moveNext())
					{
						NodeInfo grandchild = (NodeInfo)grandchildIterator.current();
						if (grandchild.getDisplayName() == "tf:qname")
						{
							binding.QualifiedName(new QName(grandchild.getStringValue()));
							model.EndBinding(binding);
							break;
						}
					}
					grandchildIterator.close();
				}
			}
			childIterator.close();
			return model;
		}

		/// <summary>
		/// Same caching scheme for ArcKind into cOrdinalMap: Arc 1, VariableArc 2,
		/// VariableFilterArc 3, VariableSetFilterArc 4.
		/// </summary>
		internal static int[] BuildCOrdinalMap()
		{
			int[] map = cOrdinalMap;
			if (map != null)
			{
				return map;
			}
			int[] result = new int[ArcKind.values().Length];
			try
			{
				result[ArcKind.Arc.ordinal()] = 1;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcKind.VariableArc.ordinal()] = 2;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcKind.VariableFilterArc.ordinal()] = 3;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcKind.VariableSetFilterArc.ordinal()] = 4;
			}
			catch (NoSuchFieldError)
			{
			}
			return cOrdinalMap = result;
		}

		/// <summary>
		/// Builds an ExtensionDeclaration. It keeps only the prefix, the id and the code-9
		/// attribute (stored through NamespaceUri4), and any other recognised kind is dropped.
		/// </summary>
		private BaseModel ReadResourceModel(NodeInfo node, LocalDao dao, string location)
		{
			ExtensionDeclaration model = new ExtensionDeclaration();
			AxisIterator axisIterator = node.iterateAxis(2);
			model.NamespaceUri(node.getDisplayName());
			string localName = node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1);
			localName = localName.ToLower();
			model.Ordinal(node.getLineNumber());
			model.Identifier(localName);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				string attributeName = nodeInfo.getDisplayName();
				if (attributeName.Contains(":"))
				{
					attributeName = attributeName.Substring(attributeName.IndexOf(':') + 1);
					attributeName = attributeName.ToLower();
				}
				else
				{
					attributeName = attributeName.ToLower();
				}
				XbrlAttributeKind attributeKind = XbrlAttributeKind.valueOf(attributeName);
				switch (GetElementKindMap()[attributeKind.ordinal()])
				{
					case 1:
						model.Prefix(nodeInfo.getStringValue());
						break;
					case 2:
						model.Id(nodeInfo.getStringValue());
						break;
					case 9:
						model.NamespaceUri4(nodeInfo.getStringValue());
						break;
				}
			}
			return model;
		}

		/// <summary>
		/// Same scheme for ArcAttribute into bOrdinalMap2, with thirteen codes running from Type 1
		/// to Priority 13. Any other ArcAttribute constant keeps code 0.
		/// </summary>
		internal static int[] BuildBOrdinalMap()
		{
			int[] map = bOrdinalMap2;
			if (map != null)
			{
				return map;
			}
			int[] result = new int[ArcAttribute.values().Length];
			try
			{
				result[ArcAttribute.Actuate.ordinal()] = 9;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Arcrole.ordinal()] = 4;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Complement.ordinal()] = 10;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Cover.ordinal()] = 11;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.From.ordinal()] = 2;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Name.ordinal()] = 12;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Order.ordinal()] = 6;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Priority.ordinal()] = 13;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Show.ordinal()] = 8;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.TargetRole.ordinal()] = 7;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.To.ordinal()] = 3;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Type.ordinal()] = 1;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				result[ArcAttribute.Use.ordinal()] = 5;
			}
			catch (NoSuchFieldError)
			{
			}
			return bOrdinalMap2 = result;
		}

		/// <summary>
		/// Builds an AttributeDeclaration whose kind comes from the element's own lowercased local
		/// name through AspectKind, not from its attributes.
		/// </summary>
		private BaseModel ReadStructureModel(NodeInfo node, LocalDao dao, string location)
		{
			AttributeDeclaration model = new AttributeDeclaration();
			model.NamespaceUri(node.getDisplayName());
			string localName = node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1);
			localName = localName.ToLower();
			AspectKind aspectKind = AspectKind.valueOf(localName);
			model.Ordinal(node.getLineNumber());
			model.Identifier(localName);
			// Code 9 reads only the attributes through FillProperties. Code 10 also passes a
			// descendant-axis iterator (axis 4) to CollectQNames. Any other code returns the model
			// with just its name, identifier and line set.
			switch (GetArcKindMap()[aspectKind.ordinal()])
			{
				case 9:
				{
					AxisIterator axisIterator = node.iterateAxis(2);
					this.FillProperties(axisIterator, model);
					axisIterator.close();
					break;
				}
				case 10:
				{
					AxisIterator axisIterator2 = node.iterateAxis(2);
					AxisIterator axisIterator3 = node.iterateAxis(4);
					this.FillProperties(axisIterator2, model);
					this.CollectQNames(axisIterator3, model);
					axisIterator2.close();
					break;
				}
			}
			return model;
		}

		/// <summary>
		/// Returns a set of "name : ... type : ..." strings. Each one describes an element under a
		/// linkbase root, with or without the link prefix, that has an xlink:type or unprefixed
		/// type attribute of simple, resource, extended, locator or arc, but whose name is not one
		/// of the standard names for that type. Elements with no type attribute, or with any other
		/// type value, yield nothing. If an XQException occurs, it is logged and the set gathered
		/// so far, which may be empty, is returned instead of the exception being thrown.
		/// </summary>
		private HashSet CheckItemNames()
		{
			logger.log(Level.INFO, "Entering chkItemName method of LinkBaseModel");
			HashSet hashSet = new HashSet();
			try
			{
				// Example: an element named link:presentationArc with type 'arc' matches the
				// allowed list and is dropped, while one named my:customArc with xlink:type 'arc'
				// is returned.
				XQResultSequence xQResultSequence = this.queryExpression.executeQuery("let $x := /link:linkbase | /linkbase \nlet $linkbase_doc := $x//* \nfor $i in $linkbase_doc \nreturn if(not(empty($i/(@xlink:type | @type)))) \nthen( \nif($i/(@xlink:type | @type) = 'simple')then(if($i/name() = 'schemaRef' or $i/name()='link:linkbaseRef' or $i/name()='linkbaseRef' or $i/name()='link:roleRef' or $i/name()='roleRef' or $i/name()='link:arcroleRef' or $i/name()='arcroleRef')then()else($i)) \nelse if ($i/(@xlink:type | @type) = 'resource')then(if($i/name() = 'link:label' or $i/name() = 'label' or $i/name()='reference' or $i/name()='link:reference')then()else($i)) \nelse if ($i/(@xlink:type | @type) = 'extended')then(if($i/name()='presentationLink' or $i/name()='calculationLink' or $i/name()='definitionLink' or $i/name()='labelLink' or $i/name()='referenceLink' or $i/name()='link:presentationLink' or $i/name()='link:calculationLink' or $i/name()='link:definitionLink' or $i/name()='link:labelLink' or $i/name()='link:referenceLink')then()else($i)) \nelse if ($i/(@xlink:type | @type) = 'locator')then(if($i/name()='link:loc' or $i/name()='loc')then()else($i)) \nelse if ($i/(@xlink:type | @type)='arc')then(if($i/name()='presentationArc' or $i/name()='calculationArc' or $i/name()='definitionArc' or $i/name()='referenceArc' or $i/name()='labelArc' or $i/name()='link:presentationArc' or $i/name()='link:calculationArc' or $i/name()='link:definitionArc' or $i/name()='link:referenceArc' or $i/name()='link:labelArc')then()else($i)) \nelse() \n) \nelse() ");
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					ElementOverNodeInfo elementOverNodeInfo = (ElementOverNodeInfo)saxonXQItem.getNode();
					// The HashSet folds duplicates, so several offending elements with the same
					// name and type text appear only once.
					hashSet.add("name : " + elementOverNodeInfo.getNodeName() + " type : " + elementOverNodeInfo.getAttribute("xlink:type"));
				}
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in chkItemName method of LinkBaseModel:", ex);
			}
			logger.log(Level.INFO, "Exiting chkItemName method of LinkBaseModel");
			return hashSet;
		}
	}
}
