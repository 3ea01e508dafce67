/*
 * Reads Saxon XML nodes into model objects for this partial LinkBaseModel class. ReadReference
 * copies a reference element's attributes and its ref:-named children into a LinkElement.
 * ReadTaxonomyElement and ReadArc build an AnnotationDeclaration or ElementRefDeclaration from an
 * element's attributes, and FillProperties writes attributes from a caller-supplied iterator onto
 * an existing model. Every attribute reader normalises the name the same way: it drops the prefix,
 * lowercases it, resolves it with XbrlAttributeKind.valueOf, and switches on the small code that
 * GetElementKindMap's statically cached table holds for that kind. GetArcKindMap builds a similar
 * cached table for AspectKind.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.dao.Declarations;
using synobex.xbrl.validator.dao.LinkbaseParts;
using javax.xml.@namespace;
using net.sf.saxon.om;
using org.apache.log4j;
using System;
using QName = javax.xml.@namespace.QName;

namespace synobex.xbrl.validator.datamodel
{
	public partial class LinkBaseModel
	{
		/// <summary>
		/// Fills a LinkElement in two passes: first the element's own attributes, then its child
		/// elements. Between the passes it records the element's display name and source line. The
		/// setter names do not mirror the source names, so the mapping below must be kept exactly
		/// as written.
		/// </summary>
		private LinkElement ReadReference(NodeInfo node)
		{
			logger.log(Level.INFO, "Entering readReference method of LinkBaseModel");
			LinkElement reference = new LinkElement();
			// Axis 2 is Saxon's attribute axis, so this loop sees only the attributes of the
			// reference element itself.
			AxisIterator axisIterator = node.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				// This test uses Contains rather than Equals and runs first, so any attribute
				// whose name includes "type", such as xlink:type, goes to SetGroup. The other
				// branches compare the full display name, prefix included, so only the bare form
				// or the xlink:/xml: form shown is recognised.
				if (nodeInfo.getDisplayName().Contains("type"))
				{
					reference.SetGroup(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("id") || nodeInfo.getDisplayName().Equals("xlink:id"))
				{
					// An empty id is stored as the literal string "NULL", not as an empty string;
					// the lang branch below does the same.
					if (nodeInfo.getStringValue().Equals(""))
					{
						reference.SetSpan("NULL");
					}
					else
					{
						reference.SetSpan(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("label") || nodeInfo.getDisplayName().Equals("xlink:label"))
				{
					reference.SetOwner(nodeInfo.getStringValue());
				}
				else if (nodeInfo.getDisplayName().Equals("lang") || nodeInfo.getDisplayName().Equals("xml:lang"))
				{
					if (nodeInfo.getStringValue().Equals(""))
					{
						reference.SetMode("NULL");
					}
					else
					{
						reference.SetMode(nodeInfo.getStringValue());
					}
				}
				else if (nodeInfo.getDisplayName().Equals("role") || nodeInfo.getDisplayName().Equals("xlink:role"))
				{
					reference.SetFallback(nodeInfo.getStringValue());
				}
			}
			axisIterator.close();
			// Kind receives the prefixed display name of the element, for example
			// "link:reference", not just its local name.
			reference.SetKind(node.getDisplayName());
			reference.SetLine(node.getLineNumber());
			// Axis 3 is the child axis; each matching child's string value, its text content, is
			// copied into one field of the LinkElement.
			axisIterator = node.iterateAxis(3);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
				// Names are compared ignoring case but must carry the "ref:" prefix as written.
				// Each test is independent, so a repeated child overwrites the earlier value and
				// an unlisted child is skipped.
				if (nodeInfo2.getDisplayName().Equals("ref:Publisher", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetHref(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Name", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetRole(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Number", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetArcRole(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:IssueDate", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetLabel(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Chapter", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetLang(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Article", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetValue(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Note", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetType(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Section", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetShow(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Subsection", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetActuate(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Paragraph", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetFrom(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Subparagraph", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetTo(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Clause", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetOrder(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Subclause", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetPriority(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Appendix", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetName(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Page", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetPrefix(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Exhibit", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetNamespaceUri(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Footnote", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetSchema(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:Sentence", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetTarget(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:URI", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetId(nodeInfo2.getStringValue());
				}
				if (nodeInfo2.getDisplayName().Equals("ref:URIDate", StringComparison.OrdinalIgnoreCase))
				{
					reference.SetTitle(nodeInfo2.getStringValue());
				}
			}
			logger.log(Level.INFO, "Exiting readReference method of LinkBaseModel");
			return reference;
		}

		/// <summary>
		/// Builds an AnnotationDeclaration from an element. NamespaceUri receives the element's
		/// full display name, Identifier its lowercased local part, and Ordinal its line number.
		/// </summary>
		private BaseModel ReadTaxonomyElement(NodeInfo node, LocalDao dao, string location)
		{
			AnnotationDeclaration annotation = new AnnotationDeclaration();
			AxisIterator axisIterator = node.iterateAxis(2);
			annotation.NamespaceUri(node.getDisplayName());
			// IndexOf returns -1 when there is no colon, and adding 1 gives Substring(0), which
			// keeps the whole name. "xbrli:Item" becomes "item", and "Item" also becomes "item".
			string text = node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1);
			text = text.ToLower();
			annotation.Ordinal(node.getLineNumber());
			annotation.Identifier(text);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				string text2 = nodeInfo.getDisplayName();
				// The attribute name is normalised the same way: "xlink:Type" becomes "type", and
				// "Type" becomes "type".
				if (text2.Contains(":"))
				{
					text2 = text2.Substring(text2.IndexOf(':') + 1);
					text2 = text2.ToLower();
				}
				else
				{
					text2 = text2.ToLower();
				}
				// Tracing through the map: the kind Type gives 1 and goes to Prefix, Label gives 2
				// and goes to Id, and Test gives 9 and goes to AppInfo. A kind mapped to any other
				// code, or left at 0, is ignored.
				switch (GetElementKindMap()[XbrlAttributeKind.valueOf(text2).ordinal()])
				{
				case 1:
					annotation.Prefix(nodeInfo.getStringValue());
					break;
				case 2:
					annotation.Id(nodeInfo.getStringValue());
					break;
				case 9:
					annotation.AppInfo(nodeInfo.getStringValue());
					break;
				}
			}
			axisIterator.close();
			return annotation;
		}

		/// <summary>
		/// Builds, once, an array indexed by XbrlAttributeKind ordinal and caches it in the static
		/// elementKindMap. Each listed kind gets a code from 1 to 18 for the switches in this
		/// class. Kinds that are not listed keep the default 0, which no switch here handles.
		/// </summary>
		internal static int[] GetElementKindMap()
		{
			int[] obj = elementKindMap;
			if (obj != null)
			{
				return obj;
			}
			int[] array = new int[XbrlAttributeKind.values().Length];
			array[XbrlAttributeKind.Balance.ordinal()] = 5;
			array[XbrlAttributeKind.Boundary.ordinal()] = 12;
			array[XbrlAttributeKind.Date.ordinal()] = 10;
			array[XbrlAttributeKind.Dimension.ordinal()] = 14;
			array[XbrlAttributeKind.Id.ordinal()] = 4;
			array[XbrlAttributeKind.Label.ordinal()] = 2;
			array[XbrlAttributeKind.Location.ordinal()] = 15;
			array[XbrlAttributeKind.Minimum.ordinal()] = 18;
			array[XbrlAttributeKind.Pattern.ordinal()] = 17;
			array[XbrlAttributeKind.PeriodType.ordinal()] = 6;
			array[XbrlAttributeKind.Scheme.ordinal()] = 16;
			array[XbrlAttributeKind.Strict.ordinal()] = 7;
			array[XbrlAttributeKind.Test.ordinal()] = 9;
			array[XbrlAttributeKind.Time.ordinal()] = 11;
			array[XbrlAttributeKind.Title.ordinal()] = 3;
			array[XbrlAttributeKind.Type.ordinal()] = 1;
			array[XbrlAttributeKind.Value.ordinal()] = 8;
			array[XbrlAttributeKind.Variable.ordinal()] = 13;
			return elementKindMap = array;
		}

		/// <summary>
		/// Writes attributes from an iterator the caller supplies onto an existing model; it
		/// neither creates nor closes that iterator. Codes 1 and 2 cast the model to
		/// ElementValueSink, codes 5 to 8 to ComplexDeclaration, and code 9 to
		/// AttributeDeclaration. When such an attribute appears on a model of another type, the
		/// cast throws InvalidCastException.
		/// </summary>
		private void FillProperties(AxisIterator iterator, BaseModel model)
		{
			while (iterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)iterator.current();
				string text = nodeInfo.getDisplayName();
				if (text.Contains(":"))
				{
					text = text.Substring(text.IndexOf(':') + 1);
					text = text.ToLower();
				}
				else
				{
					text = text.ToLower();
				}
				// Tracing through the map: the kind Id gives 4 and goes to SchemaLocation, Title
				// gives 3 and goes to Text, Balance gives 5 and goes to LocalName, and PeriodType
				// gives 6 and goes to NamespaceUri3.
				switch (GetElementKindMap()[XbrlAttributeKind.valueOf(text).ordinal()])
				{
				case 4:
					model.SchemaLocation(nodeInfo.getStringValue());
					break;
				case 2:
					((ElementValueSink)model).Id(nodeInfo.getStringValue());
					break;
				case 3:
					model.Text(nodeInfo.getStringValue());
					break;
				case 1:
					((ElementValueSink)model).Prefix(nodeInfo.getStringValue());
					break;
				case 5:
					((ComplexDeclaration)model).LocalName(nodeInfo.getStringValue());
					break;
				case 6:
					((ComplexDeclaration)model).NamespaceUri3(nodeInfo.getStringValue());
					break;
				case 7:
					// Only "true", in any letter case, sets Mixed(true); every other value,
					// including "1" or an empty string, sets false.
					if (nodeInfo.getStringValue().Equals("true", StringComparison.OrdinalIgnoreCase))
					{
						((ComplexDeclaration)model).Mixed(true);
					}
					else
					{
						((ComplexDeclaration)model).Mixed(false);
					}
					break;
				case 8:
					if (nodeInfo.getStringValue().Contains("true"))
					{
						((ComplexDeclaration)model).ContentModel(nodeInfo.getStringValue());
					}
					else
					{
						((ComplexDeclaration)model).ContentModel(nodeInfo.getStringValue());
					}
					break;
				case 9:
					((AttributeDeclaration)model).Usage(nodeInfo.getStringValue());
					break;
				}
			}
		}

		/// <summary>
		/// Builds an ElementRefDeclaration, filling its NamespaceUri, Ordinal and Identifier from
		/// the element exactly as ReadTaxonomyElement does.
		/// </summary>
		private BaseModel ReadArc(NodeInfo node, LocalDao dao, string location)
		{
			ElementRefDeclaration elementRef = new ElementRefDeclaration();
			AxisIterator axisIterator = node.iterateAxis(2);
			elementRef.NamespaceUri(node.getDisplayName());
			string text = node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1);
			text = text.ToLower();
			elementRef.Ordinal(node.getLineNumber());
			elementRef.Identifier(text);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				string text2 = nodeInfo.getDisplayName();
				if (text2.Contains(":"))
				{
					text2 = text2.Substring(text2.IndexOf(':') + 1);
					text2 = text2.ToLower();
				}
				else
				{
					text2 = text2.ToLower();
				}
				// The kind Type (1) goes to Prefix and Label (2) to Id; Variable (13) fills
				// RefName and Dimension (14) fills ElementName.
				switch (GetElementKindMap()[XbrlAttributeKind.valueOf(text2).ordinal()])
				{
				case 1:
					elementRef.Prefix(nodeInfo.getStringValue());
					break;
				case 2:
					elementRef.Id(nodeInfo.getStringValue());
					break;
				case 13:
					// The one-argument javax.xml.namespace.QName constructor takes the whole
					// string as the local part. A value such as "p:x" therefore keeps its prefix
					// inside the local name and gets an empty namespace URI.
					elementRef.RefName(new QName(nodeInfo.getStringValue()));
					break;
				case 14:
					elementRef.ElementName(new QName(nodeInfo.getStringValue()));
					break;
				}
			}
			axisIterator.close();
			return elementRef;
		}

		/// <summary>
		/// Builds, once, an array indexed by AspectKind ordinal and caches it in the static
		/// arcKindMap. The listed kinds get codes from 1 to 10, and every other kind stays at 0.
		/// </summary>
		internal static int[] GetArcKindMap()
		{
			int[] obj = arcKindMap;
			if (obj != null)
			{
				return obj;
			}
			int[] array = new int[AspectKind.values().Length];
			array[AspectKind.AndFilter.ordinal()] = 7;
			array[AspectKind.ConceptBalance.ordinal()] = 3;
			array[AspectKind.ConceptCustomAttribute.ordinal()] = 4;
			array[AspectKind.ConceptDataType.ordinal()] = 5;
			array[AspectKind.ConceptName.ordinal()] = 1;
			array[AspectKind.ConceptPeriodType.ordinal()] = 2;
			array[AspectKind.ConceptSubstitutionGroup.ordinal()] = 6;
			array[AspectKind.GeneralMeasures.ordinal()] = 9;
			array[AspectKind.OrFilter.ordinal()] = 8;
			array[AspectKind.SingleMeasure.ordinal()] = 10;
			return arcKindMap = array;
		}
	}
}
