/*
 * Turns parts of a linkbase, read as Saxon node trees, into the validator's data objects.
 * ReadVariable maps a variable element's attributes and children onto an ArcElement and hands each
 * formula:aspects child to ReadAspects. ReadAspects folds that child's entity identifier, period,
 * unit, concept, dimension and occurrence elements into one LinkbaseDocument. ReadLocator maps a
 * locator's xlink attributes onto a dao.Locator. When the locator has an href, ReadLocator loads
 * the referenced schema or linkbase into the LocalDao lists unless a file of that name is already
 * there, then attaches the matching concept. Attributes are walked with iterateAxis(2) and child
 * elements with iterateAxis(3), and every iterator is closed after its loop.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.dao.Linkbase;
using javax.xml.@namespace;
using javax.xml.xquery;
using net.sf.saxon.om;
using org.apache.log4j;
using System.Runtime.CompilerServices;
using QName = javax.xml.@namespace.QName;
using SchemaRef = synobex.xbrl.validator.dao.Linkbase.SchemaRef;
using ExtendedLink = synobex.xbrl.validator.dao.Linkbase.ExtendedLink;

namespace synobex.xbrl.validator.datamodel
{
	public partial class LinkBaseModel : java.lang.Object
	{
		/// <summary>
		/// Builds a LinkbaseDocument from a formula:aspects element: the source attribute becomes
		/// its root QName, then each recognised child fills a holder object that is attached to the
		/// result. Unrecognised children are ignored, and a setter is called only if its kind of
		/// child appears.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private LinkbaseDocument ReadAspects(NodeInfo node)
		{
			LinkbaseDocument assertion = new LinkbaseDocument();
			// These holders are created once per call, not once per child, so two children of the
			// same kind write into the same object and later attribute values overwrite earlier
			// ones; only unit measures, dimensions and occurrence child names accumulate.
			SchemaImport exis = new SchemaImport();
			dao.Linkbase.Locator vari = new dao.Linkbase.Locator();
			ListDescriptor genr = new ListDescriptor();
			AttributeInfo conc = new AttributeInfo();
			ExtendedLink occurrence = new ExtendedLink();
			AxisIterator axisIterator = node.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				if (nodeInfo.getDisplayName() == "source")
				{
					assertion.SetRoot(new QName(nodeInfo.getStringValue()));
				}
			}
			axisIterator.close();
			AxisIterator children = node.iterateAxis(3);
			while (children.moveNext())
			{
				NodeInfo child = (NodeInfo)children.current();
				string name = child.getDisplayName();
				if (name == "formula:entityIdentifier")
				{
					exis.Count(child.getLineNumber());
					AxisIterator attributes = child.iterateAxis(2);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName() == "scheme")
						{
							string scheme = attribute.getStringValue();
							// Every apostrophe is removed, not just surrounding quotes: 'abc'
							// becomes abc and a'b becomes ab.
							if (scheme.Contains("'"))
							{
								scheme = scheme.Replace("'", "");
							}
							exis.NamespaceUri(scheme);
						}
						else if (attribute.getDisplayName() == "value")
						{
							string value = attribute.getStringValue();
							if (value.Contains("'"))
							{
								value = value.Replace("'", "");
							}
							exis.Prefix(value);
						}
						else if (attribute.getDisplayName() == "source")
						{
							exis.QualifiedName(new QName(attribute.getStringValue()));
						}
					}
					assertion.SetResourceKey(exis);
					attributes.close();
				}
				else if (name == "formula:period")
				{
					AxisIterator periodChildren = child.iterateAxis(3);
					vari.SetOrder(child.getLineNumber());
					while (periodChildren.moveNext())
					{
						NodeInfo periodChild = (NodeInfo)periodChildren.current();
						AxisIterator periodAttributes = periodChild.iterateAxis(2);
						// Text nodes have an empty display name, so only named children set the
						// href; with several period children the last named one's name is what
						// remains.
						if (periodChild.getDisplayName().Length != 0)
						{
							vari.SetHref(periodChild.getDisplayName());
						}
						// The value, start and end attributes go to title, role and label; with
						// several period children the last occurrence of each attribute wins.
						while (periodAttributes.moveNext())
						{
							NodeInfo periodAttribute = (NodeInfo)periodAttributes.current();
							if (periodAttribute.getDisplayName() == "value")
							{
								vari.SetTitle(periodAttribute.getStringValue());
							}
							else if (periodAttribute.getDisplayName() == "start")
							{
								vari.SetRole(periodAttribute.getStringValue());
							}
							else if (periodAttribute.getDisplayName() == "end")
							{
								vari.SetLabel(periodAttribute.getStringValue());
							}
						}
						periodAttributes.close();
					}
					AxisIterator attributes = child.iterateAxis(2);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName() == "source")
						{
							vari.SetName(new QName(attribute.getStringValue()));
						}
					}
					attributes.close();
					assertion.SetLocator(vari);
				}
				else if (name == "formula:unit")
				{
					// The attribute iterator is opened here but consumed only after the children,
					// so measures are collected before augment and source are applied.
					AxisIterator attributes = child.iterateAxis(2);
					AxisIterator unitChildren = child.iterateAxis(3);
					genr.Size(child.getLineNumber());
					while (unitChildren.moveNext())
					{
						SchemaRef measure = new SchemaRef();
						NodeInfo unitChild = (NodeInfo)unitChildren.current();
						// Only multiplyBy and divideBy children become measures, each in its own
						// SchemaRef whose href records which of the two it was, so the list keeps
						// both kinds in document order.
						if (unitChild.getDisplayName() == "formula:multiplyBy" || unitChild.getDisplayName() == "formula:divideBy")
						{
							measure.SetHref(unitChild.getDisplayName());
							AxisIterator measureAttributes = unitChild.iterateAxis(2);
							while (measureAttributes.moveNext())
							{
								NodeInfo measureAttribute = (NodeInfo)measureAttributes.current();
								if (measureAttribute.getDisplayName() == "measure")
								{
									measure.SetRole(measureAttribute.getStringValue());
								}
								else if (measureAttribute.getDisplayName() == "source")
								{
									measure.SetName(new QName(measureAttribute.getStringValue()));
								}
							}
							measureAttributes.close();
							genr.Items().add(measure);
						}
					}
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName() == "augment")
						{
							// Exact, case-sensitive comparison: only the literal "false" disables;
							// any other value, including "False", leaves Enabled untouched.
							if (attribute.getStringValue() == "false")
							{
								genr.Enabled(false);
							}
						}
						else if (attribute.getDisplayName() == "source")
						{
							genr.ItemType(new QName(attribute.getStringValue()));
						}
					}
					attributes.close();
					assertion.SetLocatorResource(genr);
				}
				else if (name == "formula:concept")
				{
					conc.Ordinal(child.getLineNumber());
					conc.NamespaceUri(child.getDisplayName());
					AxisIterator conceptChildren = child.iterateAxis(3);
					while (conceptChildren.moveNext())
					{
						NodeInfo conceptChild = (NodeInfo)conceptChildren.current();
						// A qname child is stored as a QName, while a qnameExpression child keeps
						// its raw text as LocalName.
						if (conceptChild.getDisplayName() == "formula:qname")
						{
							conc.QualifiedName(new QName(conceptChild.getStringValue()));
						}
						else if (conceptChild.getDisplayName() == "formula:qnameExpression")
						{
							conc.LocalName(conceptChild.getStringValue());
						}
					}
					conceptChildren.close();
					AxisIterator attributes = child.iterateAxis(2);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName() == "source")
						{
							conc.TypeName(new QName(attribute.getStringValue()));
						}
					}
					attributes.close();
					assertion.SetArcKind(conc);
				}
				else if (name == "formula:explicitDimension" || name == "formula:typedDimension")
				{
					TypeDescriptor dim = new TypeDescriptor();
					// Each dimension gets a fresh AttributeInfo, so one dimension's member values
					// are not written into the object already given to an earlier dimension.
					// Because conc is the same variable the concept branch uses, a concept child
					// after a dimension fills this newer object.
					conc = new AttributeInfo();
					dim.Ordinal(child.getLineNumber());
					dim.NamespaceUri(child.getDisplayName());
					AxisIterator attributes = child.iterateAxis(2);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName() == "dimension")
						{
							dim.QualifiedName(new QName(attribute.getStringValue()));
						}
					}
					attributes.close();
					AxisIterator dimensionChildren = child.iterateAxis(3);
					while (dimensionChildren.moveNext())
					{
						NodeInfo dimensionChild = (NodeInfo)dimensionChildren.current();
						// An omit child sets Required to true; nothing in this method sets it to
						// false.
						if (dimensionChild.getDisplayName() == "formula:omit")
						{
							dim.Required(true);
						}
						if (dimensionChild.getDisplayName() == "formula:member")
						{
							AxisIterator memberChildren = dimensionChild.iterateAxis(3);
							while (memberChildren.moveNext())
							{
								NodeInfo memberChild = (NodeInfo)memberChildren.current();
								if (memberChild.getDisplayName() == "formula:qname")
								{
									conc.QualifiedName(new QName(memberChild.getStringValue()));
									dim.SchemaInfo(conc);
								}
								else if (memberChild.getDisplayName() == "formula:qnameExpression")
								{
									conc.LocalName(memberChild.getStringValue());
									dim.SchemaInfo(conc);
								}
							}
							memberChildren.close();
						}
						else if (dimensionChild.getDisplayName() == "formula:xpath")
						{
							dim.Prefix(dimensionChild.getStringValue());
						}
						else if (dimensionChild.getDisplayName() == "formula:value")
						{
							dim.LocalName(dimensionChild.getStringValue());
						}
					}
					dimensionChildren.close();
					// Dimensions, unlike the other aspects, are appended to a list, so each
					// dimension element produces its own entry.
					assertion.GetChildren().add(dim);
				}
				else if (name == "formula:occEmpty" || name == "formula:occFragments" || name == "formula:occXpath")
				{
					// occEmpty, occFragments and occXpath share one occurrence object: href
					// records which element it was, and order, label, title and name are
					// overwritten by the last such element.
					occurrence.SetOrder(child.getLineNumber());
					occurrence.SetHref(child.getDisplayName());
					AxisIterator attributes = child.iterateAxis(2);
					while (attributes.moveNext())
					{
						NodeInfo attribute = (NodeInfo)attributes.current();
						if (attribute.getDisplayName() == "occ")
						{
							occurrence.SetLabel(attribute.getStringValue());
						}
						else if (attribute.getDisplayName() == "select")
						{
							occurrence.SetTitle(attribute.getStringValue());
						}
						else if (attribute.getDisplayName() == "source")
						{
							occurrence.SetName(new QName(attribute.getStringValue()));
						}
					}
					attributes.close();
					AxisIterator occurrenceChildren = child.iterateAxis(3);
					while (occurrenceChildren.moveNext())
					{
						NodeInfo occurrenceChild = (NodeInfo)occurrenceChildren.current();
						// Both tests reject the same case, an empty display name, so text nodes
						// are skipped and only named children are added; these names accumulate
						// across all occurrence elements.
						if (occurrenceChild.getDisplayName() != "" || occurrenceChild.getDisplayName().Length != 0)
						{
							occurrence.GetChildren().add(occurrenceChild.getDisplayName());
						}
					}
					occurrenceChildren.close();
					assertion.SetExtendedLink(occurrence);
				}
			}
			return assertion;
		}

		/// <summary>
		/// Builds a dao.Locator from a locator element. When the element has an href, this ensures
		/// the referenced file is loaded into localDao and links the locator to the concept named
		/// by the href fragment. definition supplies the start of the load path, and basePath
		/// contributes its directory part.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private dao.Locator ReadLocator(NodeInfo node, LocalDao localDao, ConceptDefinition definition, string basePath)
		{
			logger.log(Level.INFO, "Entering readLocator method of LinkBaseModel");
			dao.Locator locator = new dao.Locator();
			bool hasHref = false;
			ConceptItem conceptItem = new ConceptItem();
			Document document = new Document();
			ConceptDefinition lookupDefinition = new ConceptDefinition();
			locator.SetLocalName(node.getDisplayName());
			AxisIterator axisIterator = node.iterateAxis(2);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				string displayName = nodeInfo.getDisplayName();
				// Checks run in order, so any attribute whose name contains "type", such as
				// xlink:type, lands in Title before the exact-name tests. The other values go to
				// differently named setters: title to Role, href to NamespaceUri, label to Href,
				// role to Value.
				if (displayName.Contains("type"))
				{
					locator.SetTitle(nodeInfo.getStringValue());
				}
				else if (displayName == "title" || displayName == "xlink:title")
				{
					locator.SetRole(nodeInfo.getStringValue());
				}
				else if (displayName == "href" || displayName == "xlink:href")
				{
					locator.SetNamespaceUri(nodeInfo.getStringValue());
					hasHref = true;
				}
				else if (displayName == "label" || displayName == "xlink:label")
				{
					// An empty label is stored as the string "NULL" rather than an empty string.
					if (nodeInfo.getStringValue() == "")
					{
						locator.SetHref("NULL");
					}
					else
					{
						locator.SetHref(nodeInfo.getStringValue());
					}
				}
				else if (displayName == "role" || displayName == "xlink:role")
				{
					locator.SetValue(nodeInfo.getStringValue());
				}
				else if (displayName.Contains("base"))
				{
					locator.SetContent(nodeInfo.getStringValue());
				}
			}
			axisIterator.close();
			if (hasHref)
			{
				string href;
				try
				{
					// Strips the fragment: "schema.xsd#item" gives "schema.xsd". With no '#',
					// IndexOf returns -1, Substring(0, -1) throws ArgumentOutOfRangeException, and
					// the catch keeps the whole href.
					href = locator.GetNamespaceUri().Substring(0, locator.GetNamespaceUri().IndexOf('#'));
				}
				catch (System.Exception)
				{
					href = locator.GetNamespaceUri();
				}
				try
				{
					// Keeps the directory part with its trailing slash: "dir/sub/file.xml" becomes
					// "dir/sub/". With no slash, LastIndexOf gives -1, so the length is 0 and the
					// result is empty; anything shorter than two characters, such as a lone "/",
					// is cleared.
					basePath = basePath.Substring(0, basePath.LastIndexOf('/') + 1);
					if (basePath.Length < 2)
					{
						basePath = "";
					}
					locator.SetContent(locator.GetContent().Substring(0, locator.GetContent().LastIndexOf('/') + 1));
					if (locator.GetContent().Length < 2)
					{
						locator.SetContent("");
					}
				}
				catch (System.Exception)
				{
					// The catch repeats only the Content trimming, so basePath keeps whatever
					// value it had when its own trimming failed.
					locator.SetContent(locator.GetContent().Substring(0, locator.GetContent().LastIndexOf('/') + 1));
					if (locator.GetContent().Length < 2)
					{
						locator.SetContent("");
					}
				}
				string fileName;
				// Only the last path segment is used as the key, so files with the same name in
				// different directories count as the same document.
				if (href.Contains("/"))
				{
					fileName = href.Substring(href.LastIndexOf('/') + 1);
				}
				else
				{
					fileName = href;
				}
				document.Key(fileName);
				lookupDefinition.SetKey(fileName);
				// Lookup objects that carry only the file name are checked against both loaded
				// lists, and the file is read only when it is in neither.
				if (!localDao.SchemaDocuments().contains(document) && !localDao.LinkbaseDocuments().contains(lookupDefinition))
				{
					try
					{
						if (fileName.EndsWith(".xsd", System.StringComparison.Ordinal))
						{
							// When the definition is frozen, its source goes between the title and
							// directory parts of the load path: title "T/", source "S/", basePath
							// "b/" and content "c/" give "T/S/b/c/".
							if (definition.IsFrozen())
							{
								localDao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(href, definition.GetTitle() + definition.GetSource() + basePath.Trim() + locator.GetContent().Trim(), localDao));
							}
							else
							{
								localDao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(href, definition.GetTitle() + basePath.Trim() + locator.GetContent().Trim(), localDao));
							}
							// The concept id is the text after '#', and Name and Code both get it;
							// with no '#', IndexOf + 1 is 0, so the whole href is used.
							conceptItem.SetName(locator.GetNamespaceUri().Substring(locator.GetNamespaceUri().IndexOf('#') + 1));
							conceptItem.SetCode(locator.GetNamespaceUri().Substring(locator.GetNamespaceUri().IndexOf('#') + 1));
							try
							{
								// Finds the just-loaded schema by file name; if indexOf misses,
								// the resulting failure is logged, and a schema lacking the
								// concept simply leaves Document unset.
								Document loaded = (Document)localDao.SchemaDocuments().get(localDao.SchemaDocuments().indexOf(document));
								if (loaded.Elements().contains(conceptItem))
								{
									locator.SetDocument((ConceptItem)loaded.Elements().get(loaded.Elements().indexOf(conceptItem)));
								}
							}
							catch (System.Exception ex)
							{
								logger.log(Level.ERROR, "Error in readLocator method of LinkBaseModel:", ex);
							}
						}
						else if (fileName.EndsWith(".xml", System.StringComparison.Ordinal))
						{
							if (definition.IsFrozen())
							{
								localDao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(href, definition.GetTitle() + definition.GetSource() + basePath.Trim() + locator.GetContent().Trim(), localDao));
							}
							else
							{
								localDao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(href, definition.GetTitle() + basePath.Trim() + locator.GetContent().Trim(), localDao));
							}
						}
					}
					catch (XQException ex)
					{
						logger.log(Level.ERROR, "Error in readLocator method of LinkBaseModel:", ex);
					}
				}
				else
				{
					// For an already-loaded file, the concept is looked up only in the schema
					// list; a name found only among linkbases gives index -1, and the failure is
					// logged with Document left unset.
					conceptItem.SetName(locator.GetNamespaceUri().Substring(locator.GetNamespaceUri().IndexOf('#') + 1));
					conceptItem.SetCode(locator.GetNamespaceUri().Substring(locator.GetNamespaceUri().IndexOf('#') + 1));
					try
					{
						Document loaded = (Document)localDao.SchemaDocuments().get(localDao.SchemaDocuments().indexOf(document));
						if (loaded.Elements().contains(conceptItem))
						{
							locator.SetDocument((ConceptItem)loaded.Elements().get(loaded.Elements().indexOf(conceptItem)));
						}
					}
					catch (System.Exception ex)
					{
						logger.log(Level.ERROR, "Error in readLocator method of LinkBaseModel:", ex);
					}
				}
			}
			// Line number and system id are recorded for every locator, with or without an href.
			locator.SetLine(node.getLineNumber());
			locator.SetKind(node.getSystemId());
			logger.log(Level.INFO, "Exiting readLocator method of LinkBaseModel");
			return locator;
		}

		/// <summary>
		/// Builds an ArcElement from a variable element: ReadLeafValues runs first, then the line
		/// and this.baseUri are set, the attributes are mapped, and child elements add aspects,
		/// precision and decimals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ArcElement ReadVariable(NodeInfo node, LocalDao localDao, string fileName)
		{
			ArcElement variable = new ArcElement();
			AxisIterator axisIterator = node.iterateAxis(2);
			AxisIterator axisIterator2 = node.iterateAxis(3);
			this.ReadLeafValues(node, variable);
			variable.Line(node.getLineNumber());
			variable.Href(this.baseUri);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				string displayName = nodeInfo.getDisplayName();
				if (displayName == "aspectModel")
				{
					variable.SetPriority(nodeInfo.getStringValue());
				}
				else if (displayName == "value")
				{
					variable.SetShow(nodeInfo.getStringValue());
				}
				else if (displayName == "implicitFiltering")
				{
					// Only the exact string "true" enables it; any other value sets Complement to
					// false, and with no such attribute Complement is left untouched.
					if (nodeInfo.getStringValue() == "true")
					{
						variable.SetComplement(true);
					}
					else
					{
						variable.SetComplement(false);
					}
				}
				else if (displayName == "source")
				{
					variable.SetTarget(new QName(nodeInfo.getStringValue()));
				}
			}
			axisIterator.close();
			while (axisIterator2.moveNext())
			{
				NodeInfo nodeInfo2 = (NodeInfo)axisIterator2.current();
				string displayName2 = nodeInfo2.getDisplayName();
				if (displayName2 == "formula:aspects")
				{
					// Each formula:aspects child becomes its own LinkbaseDocument whose Version
					// holds the child's line number, so several aspects blocks are kept in
					// document order.
					LinkbaseDocument aspects = this.ReadAspects(nodeInfo2);
					aspects.SetVersion(nodeInfo2.getLineNumber());
					variable.GetItems().add(aspects);
				}
				else if (displayName2.EndsWith("precision", System.StringComparison.Ordinal))
				{
					variable.SetName(nodeInfo2.getStringValue());
				}
				else if (displayName2.EndsWith("decimals", System.StringComparison.Ordinal))
				{
					variable.SetCover(nodeInfo2.getStringValue());
				}
			}
			axisIterator2.close();
			return variable;
		}
	}
}
