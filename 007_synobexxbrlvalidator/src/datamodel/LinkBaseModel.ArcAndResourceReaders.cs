/*
 * Turns XBRL linkbase XML, read through Saxon NodeInfo trees, into validator model objects: arcs,
 * label-style resources, arcroleRef declarations, dimension filter rules and link elements. Most
 * readers walk a node's attribute or child axis, match each display name with or without its
 * prefix, and pass the string value to a setter, often storing the text "NULL" in place of an
 * empty value. The enum-driven readers take the local name after the first colon, convert it with
 * valueOf, skip names it rejects, and route the result through an ordinal lookup array into a
 * switch. ReadLinkElement builds an entity and runs ReadLeafValues and then ReadArcFlags on that
 * same object. ReadArcRoleRefs also adds newly referenced schema and linkbase files to the dao's
 * document lists.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.dao.Modes;
using synobex.xbrl.validator.dao.Declarations;
using synobex.xbrl.validator.dao.LinkbaseParts;
using javax.xml.@namespace;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;
using QName = javax.xml.@namespace.QName;

namespace synobex.xbrl.validator.datamodel
{
	public partial class LinkBaseModel
	{
		/// <summary>
		/// Builds an Arc2 from one arc element's attributes; only the attributes are read, and the
		/// node's children are not visited.
		/// </summary>
		private Arc2 ReadArcs(NodeInfo node, LocalDao dao, global::System.String currentDir, ExtendedLink extendedLink)
		{
			logger.log(Level.INFO, "Entering readArcs method of LinkBaseModel");
			Arc2 arc = new Arc2();
			AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
			while (attributes.moveNext())
			{
				NodeInfo attribute = (NodeInfo)attributes.current();
				// The name comes from the enclosing extended link and is set on each attribute
				// pass, so an arc element with no attributes never gets a name.
				arc.SetName(extendedLink.GetElementName());
				// Contains matches any name holding "type", so "xlink:type" lands here; because
				// this test runs first, it takes priority over every later branch.
				if (attribute.getDisplayName().Contains("type"))
				{
					arc.SetLabel(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().Equals("from") || attribute.getDisplayName().Equals("xlink:from"))
				{
					// The from label is passed to SetRole and the to label to SetHref; later
					// readers rely on those setters, so the pairing must stay as it is.
					arc.SetRole(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().Equals("to") || attribute.getDisplayName().Equals("xlink:to"))
				{
					arc.SetHref(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().EndsWith(":closed") || attribute.getDisplayName().Equals("xbrldt:closed") || attribute.getDisplayName().Equals("closed") || attribute.getDisplayName().Equals("xlink:closed"))
				{
					// Empty values are stored as the literal "NULL" instead of an empty string;
					// priority and order below are copied as they are, empty or not.
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetTo("NULL");
					}
					else
					{
						arc.SetTo(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("arcrole") || attribute.getDisplayName().Equals("xlink:arcrole"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetType("NULL");
					}
					else
					{
						arc.SetType(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("use") || attribute.getDisplayName().Equals("xlink:use"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetTitle("NULL");
					}
					else
					{
						arc.SetTitle(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("priority") || attribute.getDisplayName().Equals("xlink:priority"))
				{
					arc.SetOrder(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().Equals("weight") || attribute.getDisplayName().Equals("xlink:weight"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetLang("NULL");
					}
					else
					{
						arc.SetLang(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("order") || attribute.getDisplayName().Equals("xlink:order"))
				{
					arc.SetPrefix(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().Equals("preferredLabel") || attribute.getDisplayName().Equals("xlink:preferredLabel"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetWeight("NULL");
					}
					else
					{
						arc.SetWeight(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("cycleAllowed") || attribute.getDisplayName().Equals("xlink:cycleAllowed"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetValue("NULL");
					}
					else
					{
						arc.SetValue(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("contextElement") || attribute.getDisplayName().Equals("xbrldt:contextElement") || attribute.getDisplayName().Contains("contextElement"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetFrom("NULL");
					}
					else
					{
						arc.SetFrom(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("usable") || attribute.getDisplayName().Equals("xbrldt:usable"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetShow("NULL");
					}
					else
					{
						arc.SetShow(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("targetRole") || attribute.getDisplayName().EndsWith(":targetRole"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						arc.SetActuate("NULL");
					}
					else
					{
						arc.SetActuate(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("xlink:show") || attribute.getDisplayName().EndsWith(":show"))
				{
					arc.SetText(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().Equals("xlink:actuate") || attribute.getDisplayName().EndsWith(":actuate"))
				{
					arc.SetNameValue(attribute.getStringValue());
				}
			}
			attributes.close();
			// Line number and element display name are set after the loop, so they hold whatever
			// attributes were present.
			arc.SetLine(node.getLineNumber());
			arc.SetLocalName(node.getDisplayName());
			logger.log(Level.INFO, "Exiting readArcs method of LinkBaseModel");
			return arc;
		}

		/// <summary>
		/// Applies filter-mode attributes to a target that must be castable to ArcOptionsTarget;
		/// attributes whose local name FilterMode.valueOf rejects are skipped silently.
		/// </summary>
		private void ReadArcFlags(NodeInfo resource, object referenceResource)
		{
			AxisIterator attributes = resource.iterateAxis(Axis.ATTRIBUTE);
			// The flag is declared outside the loop and never reset, so once an attribute with
			// value "true" is read, later case-2 attributes also pass true.
			int flag = 0;
			while (attributes.moveNext())
			{
				NodeInfo attribute = (NodeInfo)attributes.current();
				FilterMode mode = null;
				try
				{
					// When there is no colon, IndexOf returns -1 and the +1 makes the substring
					// start at 0, so "implicitFiltering" and "x:implicitFiltering" both resolve
					// the same way.
					mode = FilterMode.valueOf(attribute.getDisplayName().Substring(attribute.getDisplayName().IndexOf(":") + 1));
				}
				catch (java.lang.IllegalArgumentException)
				{
				}
				if (mode == null)
				{
					continue;
				}
				// The lookup array translates the enum ordinal into a case number; results other
				// than 1 and 2 leave the target unchanged.
				switch (GetArcTypeOrdinals()[mode.ordinal()])
				{
				case 1:
					((ArcOptionsTarget)referenceResource).AspectModel(attribute.getStringValue());
					break;
				case 2:
					if (attribute.getStringValue().Equals("true"))
					{
						flag = 1;
					}
					((ArcOptionsTarget)referenceResource).ImplicitFiltering(flag != 0);
					break;
				}
			}
		}

		/// <summary>
		/// Builds a ConceptRef from a resource element's attributes, its text content and the
		/// current directory.
		/// </summary>
		private ConceptRef ReadResources(NodeInfo node, global::System.String currentDir)
		{
			logger.log(Level.INFO, "Entering readResources method of LinkBaseModel");
			ConceptRef resource = new ConceptRef();
			AxisIterator attributes = node.iterateAxis(Axis.ATTRIBUTE);
			while (attributes.moveNext())
			{
				NodeInfo attribute = (NodeInfo)attributes.current();
				// As in ReadArcs, a name containing "type" is tested first and wins over the other
				// matches.
				if (attribute.getDisplayName().Contains("type"))
				{
					resource.Prefix(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().Equals("id") || attribute.getDisplayName().Equals("xlink:id"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						resource.SchemaLocation("NULL");
					}
					else
					{
						resource.SchemaLocation(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("label") || attribute.getDisplayName().Equals("xlink:label"))
				{
					resource.Id(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().Equals("lang") || attribute.getDisplayName().Equals("xml:lang"))
				{
					if (attribute.getStringValue().Equals(""))
					{
						resource.Unit("NULL");
					}
					else
					{
						resource.Unit(attribute.getStringValue());
					}
				}
				else if (attribute.getDisplayName().Equals("title") || attribute.getDisplayName().Equals("xlink:title"))
				{
					resource.Text(attribute.getStringValue());
				}
				else if (attribute.getDisplayName().Equals("role") || attribute.getDisplayName().Equals("xlink:role"))
				{
					resource.Value(attribute.getStringValue());
					// IsNil records that a role attribute was read; the check after the loop
					// clears it again if that role was empty.
					resource.IsNil = true;
				}
			}
			attributes.close();
			// An empty role, including an empty role attribute, is replaced by the XBRL standard
			// label role and IsNil is set back to false.
			if (resource.Value().Equals(""))
			{
				resource.Value("http://www.xbrl.org/2003/role/label");
				resource.IsNil = false;
			}
			resource.Href(currentDir);
			// The node's string value, its concatenated text content, is used as the key, and the
			// element's display name is used as the namespace value.
			resource.Key(node.getStringValue());
			resource.NamespaceUri(node.getDisplayName());
			resource.Line(node.getLineNumber());
			logger.log(Level.INFO, "Exiting readResources method of LinkBaseModel");
			return resource;
		}

		/// <summary>
		/// Lazily builds and caches a table from ResourceAttribute ordinals to small case numbers;
		/// later calls return the cached array held in enumMapCache.
		/// </summary>
		internal static int[] BuildEnumMap()
		{
			int[] map = enumMapCache;
			if (map != null)
			{
				return map;
			}
			// Sized to every ResourceAttribute value, so constants not listed below stay 0; for
			// example, Label's ordinal maps to 2 and any unlisted constant maps to 0.
			map = new int[ResourceAttribute.values().Length];
			map[ResourceAttribute.Id.ordinal()] = 5;
			map[ResourceAttribute.Label.ordinal()] = 2;
			map[ResourceAttribute.Role.ordinal()] = 4;
			map[ResourceAttribute.Title.ordinal()] = 3;
			map[ResourceAttribute.Type.ordinal()] = 1;
			return enumMapCache = map;
		}

		/// <summary>
		/// Collects arcroleRef declarations from the linkbase held in queryExpression and loads
		/// each referenced schema or linkbase file into the dao.
		/// </summary>
		private java.util.ArrayList ReadArcRoleRefs(LocalDao dao, ConceptDefinition file)
		{
			logger.log(Level.INFO, "Entering readArcRoleRef method of LinkBaseModel");
			Document document = new Document();
			ConceptDefinition definition = new ConceptDefinition();
			java.util.ArrayList LIST_OF_ARC_ROLE_REF = new java.util.ArrayList();
			try
			{
				// The union accepts arcroleRef with or without the link prefix, at both the
				// linkbase and the child level.
				XQResultSequence results = queryExpression.executeQuery("let $x := /link:linkbase/link:arcroleRef | /linkbase/link:arcroleRef | /link:linkbase/arcroleRef | /linkbase/arcroleRef   return $x");
				while (results.next())
				{
					ArcroleRef arcroleRef = new ArcroleRef();
					SaxonXQItem item = (SaxonXQItem)results.getItem();
					// Items that are not nodes still produce an empty ArcroleRef, which is added
					// to the list below.
					if (item.getSaxonItem() is NodeInfo)
					{
						NodeInfo ARC_ROLE_REF = (NodeInfo)item.getSaxonItem();
						AxisIterator CHILD_ARC_ROLE_REF_ELEMENTS = ARC_ROLE_REF.iterateAxis(Axis.ATTRIBUTE);
						while (CHILD_ARC_ROLE_REF_ELEMENTS.moveNext())
						{
							NodeInfo attribute = (NodeInfo)CHILD_ARC_ROLE_REF_ELEMENTS.current();
							if (attribute.getDisplayName().Contains("type"))
							{
								arcroleRef.Type(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("href"))
							{
								arcroleRef.Href(attribute.getStringValue());
								// The fragment after "#" is dropped and the last path segment
								// becomes the file name; for example, "../a/roles.xsd#r1" gives
								// the URL "../a/roles.xsd" and the name "roles.xsd".
								global::System.String TEMP_FILE_URL_STRING = arcroleRef.Href().Substring(0, arcroleRef.Href().IndexOf("#"));
								global::System.String FILE_NAME = (TEMP_FILE_URL_STRING.Contains("/") ? TEMP_FILE_URL_STRING.Substring(TEMP_FILE_URL_STRING.LastIndexOf("/") + 1) : TEMP_FILE_URL_STRING);
								// The reusable Document acts only as a lookup probe keyed by file
								// name for the contains check.
								document.Key(FILE_NAME);
								if (!dao.SchemaDocuments().contains(document) && !dao.LinkbaseDocuments().contains(definition))
								{
									try
									{
										// Only ".xsd" and ".xml" names are loaded; a frozen
										// definition adds GetSource() to the base path passed to
										// the reader.
										if (FILE_NAME.EndsWith(".xsd"))
										{
											if (file.IsFrozen())
											{
												dao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(TEMP_FILE_URL_STRING, file.GetTitle() + file.GetSource(), dao));
											}
											else
											{
												dao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(TEMP_FILE_URL_STRING, file.GetTitle(), dao));
											}
										}
										else if (FILE_NAME.EndsWith(".xml"))
										{
											if (file.IsFrozen())
											{
												dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(TEMP_FILE_URL_STRING, file.GetTitle() + file.GetSource(), dao));
											}
											else
											{
												dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(TEMP_FILE_URL_STRING, file.GetTitle(), dao));
											}
										}
									}
									catch (XQException ex)
									{
										ex.printStackTrace();
									}
								}
							}
							else if (attribute.getDisplayName().Equals("role") || attribute.getDisplayName().Equals("xlink:role"))
							{
								arcroleRef.Role(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("arcroleURI"))
							{
								arcroleRef.ArcRoleUri(attribute.getStringValue());
							}
							// This assignment runs on each attribute pass but always stores the
							// same line, that of the arcroleRef element.
							arcroleRef.Line(ARC_ROLE_REF.getLineNumber());
						}
						CHILD_ARC_ROLE_REF_ELEMENTS.close();
					}
					LIST_OF_ARC_ROLE_REF.add(arcroleRef);
				}
				results.close();
			}
			catch (XQException ex)
			{
				logger.log(Level.ERROR, "Error in readArcRoleRef method of LinkBaseModel:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting readArcRoleRef method of LinkBaseModel");
			return LIST_OF_ARC_ROLE_REF;
		}

		/// <summary>
		/// Reads dimension-filter child rules from the caller's iterator into REFERENCE, which must
		/// be castable to ChoiceDeclaration.
		/// </summary>
		private void ReadDimensionalElements(AxisIterator axisIterator, BaseModel REFERENCE)
		{
			// A single binding object is shared by every df:dimension element, so a later qname or
			// qnameExpression updates the binding bound earlier.
			QNameBinding QN_00 = new QNameBinding();
			while (axisIterator.moveNext())
			{
				NodeInfo RULE_NODE = (NodeInfo)axisIterator.current();
				if (RULE_NODE.getDisplayName().Equals("df:dimension"))
				{
					AxisIterator children = RULE_NODE.iterateAxis(Axis.CHILD);
					while (children.moveNext())
					{
						NodeInfo ARTIFACT_NODE = (NodeInfo)children.current();
						if (ARTIFACT_NODE.getDisplayName().Equals("df:qname"))
						{
							QN_00.QualifiedName(new QName(ARTIFACT_NODE.getStringValue()));
							((ChoiceDeclaration)REFERENCE).Binding(QN_00);
						}
						else if (ARTIFACT_NODE.getDisplayName().Equals("df:qnameExpression"))
						{
							QN_00.Value(ARTIFACT_NODE.getStringValue());
							((ChoiceDeclaration)REFERENCE).Binding(QN_00);
						}
					}
				}
				else if (RULE_NODE.getDisplayName().Equals("df:member"))
				{
					// Each df:member gets its own ModelGroupRef and binding; the member is added
					// to Choices only after all of its children are read.
					ModelGroupRef member = new ModelGroupRef();
					QNameBinding qn_ = new QNameBinding();
					AxisIterator children = RULE_NODE.iterateAxis(Axis.CHILD);
					while (children.moveNext())
					{
						NodeInfo ARTIFACT_NODE = (NodeInfo)children.current();
						global::System.String artifactLocalName = ARTIFACT_NODE.getDisplayName();
						if (artifactLocalName.Contains(":"))
						{
							// The prefix is dropped and the name is lowercased, so
							// "df:qnameExpression" becomes "qnameexpression" before the
							// DimensionalKind lookup.
							artifactLocalName = artifactLocalName.Substring(artifactLocalName.IndexOf(":") + 1);
							artifactLocalName = artifactLocalName.ToLower();
						}
						else
						{
							artifactLocalName = artifactLocalName.ToLower();
						}
						DimensionalKind kind = null;
						try
						{
							kind = DimensionalKind.valueOf(artifactLocalName);
						}
						catch (java.lang.IllegalArgumentException)
						{
						}
						if (kind != null)
						{
							switch (BuildGOrdinalMap()[kind.ordinal()])
							{
							case 6:
								member.TypeName(ARTIFACT_NODE.getStringValue());
								break;
							case 7:
								member.Documentation(ARTIFACT_NODE.getStringValue());
								break;
							case 2:
								qn_.QualifiedName(new QName(ARTIFACT_NODE.getStringValue()));
								member.Binding(qn_);
								break;
							// Expression-based bindings (case 3) and namespace values (case 8)
							// also set Nillable on the whole choice, and no case clears it again.
							case 3:
								qn_.Value(ARTIFACT_NODE.getStringValue());
								member.Binding(qn_);
								((ChoiceDeclaration)REFERENCE).Nillable = true;
								break;
							case 4:
								member.LocalName(ARTIFACT_NODE.getStringValue());
								break;
							case 8:
								member.NamespaceUri(ARTIFACT_NODE.getStringValue());
								((ChoiceDeclaration)REFERENCE).Nillable = true;
								break;
							}
						}
					}
					((ChoiceDeclaration)REFERENCE).Choices.add(member);
				}
			}
		}

		/// <summary>
		/// Builds a Plain, Value or Reference entity from a link element, choosing the type by the
		/// element's local name converted through AssertionKind.
		/// </summary>
		private EntityBase ReadLinkElement(NodeInfo table)
		{
			EntityBase entity = null;
			// Unlike the attribute lookups, this valueOf call is not guarded, so an element name
			// with no matching AssertionKind propagates IllegalArgumentException to the caller.
			AssertionKind TABLE_NODE = AssertionKind.valueOf(table.getDisplayName().Substring(table.getDisplayName().IndexOf(":") + 1));
			switch (GetBcOrdinals()[TABLE_NODE.ordinal()])
			{
			case 3:
				entity = new PlainEntity();
				break;
			case 2:
				entity = new ValueEntity();
				break;
			case 1:
				entity = new ReferenceEntity();
				break;
			}
			// Display name, line and the model's baseUri are set before the attribute readers run.
			entity.NamespaceUri(table.getDisplayName());
			entity.Line(table.getLineNumber());
			entity.Href(baseUri);
			AxisIterator axisIterator = table.iterateAxis(Axis.ATTRIBUTE);
			int required = 0;
			this.ReadLeafValues(table, (object)entity);
			if (!(entity is PlainEntity))
			{
				// Only non-plain entities are passed to ReadArcFlags, which casts them to
				// ArcOptionsTarget.
				this.ReadArcFlags(table, (object)entity);
			}
			while (axisIterator.moveNext())
			{
				NodeInfo burstingVariable = (NodeInfo)axisIterator.current();
				ToleranceMode LINK_BASE_VARIABLE = null;
				try
				{
					LINK_BASE_VARIABLE = ToleranceMode.valueOf(burstingVariable.getDisplayName().Substring(burstingVariable.getDisplayName().IndexOf(":") + 1));
				}
				catch (java.lang.IllegalArgumentException)
				{
				}
				if (LINK_BASE_VARIABLE == null)
				{
					continue;
				}
				switch (GetBOrdinals()[LINK_BASE_VARIABLE.ordinal()])
				{
				// Case 1 writes Key4 on a ValueEntity and otherwise casts to ReferenceEntity to
				// write Key5; cases 2 to 4 cast to PlainEntity.
				case 1:
					if (entity is ValueEntity)
					{
						((ValueEntity)entity).Key4 = burstingVariable.getStringValue();
					}
					else
					{
						((ReferenceEntity)entity).Key5 = burstingVariable.getStringValue();
					}
					break;
				case 2:
					// Once a "true" value has been seen, required stays 1, so later case-2
					// attributes also pass true.
					if (burstingVariable.getStringValue().Length != 0 && burstingVariable.getStringValue().Equals("true"))
					{
						required = 1;
					}
					((PlainEntity)entity).Required(required != 0);
					break;
				case 3:
					((PlainEntity)entity).Key3 = burstingVariable.getStringValue();
					break;
				case 4:
					((PlainEntity)entity).Note = burstingVariable.getStringValue();
					break;
				}
			}
			axisIterator.close();
			return entity;
		}
	}
}
