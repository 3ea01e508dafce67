/*
 * Reads linkbase XML nodes from a Saxon tree into the validator's model objects. ReadResource and
 * ReadLinkElement build a declaration from an element's name and line, then walk its attributes.
 * Each attribute name is stripped of its prefix and lowercased, turned into an enum constant, and
 * sent through an ordinal-to-case table to pick a setter. ReadRoleRefData queries the document for
 * roleRef elements and reads each referenced .xsd or .xml file into the dao's collections if
 * neither collection already holds it. ReadArcs picks an arc class from the element's local name
 * and fills it from its attributes. GetBcOrdinals and GetBOrdinals build their tables once and
 * cache them in static fields.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.dao.Modes;
using synobex.xbrl.validator.dao.Options;
using synobex.xbrl.validator.dao.Declarations;
using synobex.xbrl.validator.dao.LinkbaseParts;
using IKVM.Attributes;
using java.lang;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;

namespace synobex.xbrl.validator.datamodel
{
	public partial class LinkBaseModel
	{
		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		private BaseModel ReadResource(NodeInfo node, LocalDao dao, string location)
		{
			// The full display name, prefix included, goes into NamespaceUri, while Identifier
			// gets only the lowercased local part; for example "link:loc" gives "loc".
			SimpleDeclaration declaration = new SimpleDeclaration();
			// Axis 2 is Saxon's attribute axis, so the loop sees only this element's attributes.
			AxisIterator attributes = node.iterateAxis((byte)2);
			declaration.NamespaceUri(node.getDisplayName());
			string localName = node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1);
			localName = localName.ToLower();
			// Ordinal holds the element's source line number.
			declaration.Ordinal(node.getLineNumber());
			declaration.Identifier(localName);
			while (attributes.moveNext())
			{
				NodeInfo attribute = (NodeInfo)attributes.current();
				string name = attribute.getDisplayName();
				// Prefixed and unprefixed names both end up lowercased, so "xlink:Role" and "ROLE"
				// both become "role" before the lookup.
				if (name.Contains(":"))
				{
					name = name.Substring(name.IndexOf(':') + 1);
					name = name.ToLower();
				}
				else
				{
					name = name.ToLower();
				}
				// valueOf throws for an attribute name with no matching constant; as in
				// ReadLeafValues such names are skipped rather than failing the read.
				XbrlAttributeKind kind = null;
				try
				{
					kind = XbrlAttributeKind.valueOf(name);
				}
				catch (IllegalArgumentException)
				{
				}
				if (kind == null)
				{
					continue;
				}
				// The table turns the constant's ordinal into a case number; only cases 1, 2 and
				// 18 are used here, and an attribute mapped to any other number is read but
				// dropped.
				switch (GetElementKindMap()[kind.ordinal()])
				{
					case 1:
						declaration.Prefix(attribute.getStringValue());
						break;
					case 2:
						declaration.Id(attribute.getStringValue());
						break;
					case 18:
						declaration.NamespaceUri8(attribute.getStringValue());
						break;
				}
			}
			attributes.close();
			return declaration;
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		private void ReadLeafValues(NodeInfo node, object target)
		{
			AxisIterator attributes = node.iterateAxis((byte)2);
			while (attributes.moveNext())
			{
				NodeInfo attribute = (NodeInfo)attributes.current();
				ResourceAttribute kind = null;
				try
				{
					// Unlike ReadResource, the name is not lowercased, so valueOf must match the
					// local part exactly as written; for example "xlink:href" is looked up as
					// "href".
					kind = ResourceAttribute.valueOf(attribute.getDisplayName().Substring(attribute.getDisplayName().IndexOf(':') + 1));
				}
				catch (IllegalArgumentException)
				{
				}
				if (kind == null)
				{
					continue;
				}
				// For any matched attribute, target must be an ElementValueSink; otherwise the
				// cast throws InvalidCastException.
				switch (BuildEnumMap()[kind.ordinal()])
				{
					case 1:
						((ElementValueSink)target).Prefix(attribute.getStringValue());
						break;
					case 2:
						((ElementValueSink)target).Id(attribute.getStringValue());
						break;
					case 3:
						((ElementValueSink)target).Text(attribute.getStringValue());
						break;
					case 4:
						((ElementValueSink)target).Value(attribute.getStringValue());
						break;
					case 5:
						((ElementValueSink)target).SchemaLocation(attribute.getStringValue());
						break;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static int[] GetBcOrdinals()
		{
			// The table is built on the first call and reused after that.
			int[] map = bcOrdinalMap;
			if (map != null)
			{
				return map;
			}
			// The array has one slot per AssertionKind constant, and each slot starts at 0, which
			// matches no case label in a switch.
			map = new int[AssertionKind.values().Length];
			try
			{
				// Each entry is set in its own try, so a NoSuchFieldError for one constant leaves
				// only that slot at 0.
				map[AssertionKind.ConsistencyAssertion.ordinal()] = 3;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				map[AssertionKind.ExistenceAssertion.ordinal()] = 2;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				map[AssertionKind.ValueAssertion.ordinal()] = 1;
			}
			catch (NoSuchFieldError)
			{
			}
			return bcOrdinalMap = map;
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		private ArrayList ReadRoleRefData(LocalDao dao, ConceptDefinition definition)
		{
			logger.log(Level.INFO, "Entering readRoleRefData method,which takes NodeList as parameter, of LinkBaseModel");
			// One Document is reused for every href. Only its Key changes, and it serves as the
			// probe for the schema-collection check.
			Document document = new Document();
			ConceptDefinition pendingDefinition = new ConceptDefinition();
			ArrayList roleRefs = new ArrayList();
			try
			{
				// The union takes roleRef children of the root under all four prefixed and
				// unprefixed combinations of linkbase and roleRef.
				XQResultSequence results = queryExpression.executeQuery("let $x := /link:linkbase/link:roleRef | /linkbase/link:roleRef | /link:linkbase/roleRef | /linkbase/roleRef   return $x");
				while (results.next())
				{
					// A RoleReference is added to the result for every item. If an item is not a
					// node, its RoleReference stays unfilled.
					RoleReference roleRef = new RoleReference();
					SaxonXQItem item = (SaxonXQItem)results.getItem();
					if (item.getSaxonItem() is NodeInfo)
					{
						NodeInfo node = (NodeInfo)item.getSaxonItem();
						AxisIterator attributes = node.iterateAxis((byte)2);
						while (attributes.moveNext())
						{
							NodeInfo attribute = (NodeInfo)attributes.current();
							// Matching uses Contains, so any name holding "type", such as
							// "xlink:type", is taken here first, before the later branches are
							// tried.
							if (attribute.getDisplayName().Contains("type"))
							{
								roleRef.SetType(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("href"))
							{
								// An empty href is stored as the literal text "NULL", not as an
								// empty string.
								if (attribute.getStringValue().Equals(""))
								{
									roleRef.SetHref("NULL");
								}
								else
								{
									roleRef.SetHref(attribute.getStringValue());
								}
								// The part before '#' is the path; an href without '#', including
								// the "NULL" stored for an empty one, is taken whole.
								int hashIndex = roleRef.GetHref().IndexOf('#');
								string path = hashIndex < 0 ? roleRef.GetHref() : roleRef.GetHref().Substring(0, hashIndex);
								string fileName;
								// For example, "../core/abc.xsd#item" gives path "../core/abc.xsd"
								// and fileName "abc.xsd"; the full path, not the bare file name,
								// is passed to the reader.
								if (path.Contains("/"))
								{
									fileName = path.Substring(path.LastIndexOf('/') + 1);
								}
								else
								{
									fileName = path;
								}
								document.Key(fileName);
								// The file is read only when neither dao collection already holds
								// it.
								if (!dao.SchemaDocuments().contains(document) && !dao.LinkbaseDocuments().contains(pendingDefinition))
								{
									try
									{
										// The extension picks the reader; a file ending in neither
										// .xsd nor .xml is not read.
										if (fileName.EndsWith(".xsd"))
										{
											// For a frozen definition, the reader gets the title
											// joined with the source; otherwise it gets the title
											// alone.
											if (definition.IsFrozen())
											{
												dao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(path, string.Concat(definition.GetTitle(), definition.GetSource()), dao));
											}
											else
											{
												dao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(path, definition.GetTitle(), dao));
											}
										}
										else if (fileName.EndsWith(".xml"))
										{
											if (definition.IsFrozen())
											{
												dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(path, string.Concat(definition.GetTitle(), definition.GetSource()), dao));
											}
											else
											{
												dao.LinkbaseDocuments().add(DiscoverFiles.ReadLinkbaseFile(path, definition.GetTitle(), dao));
											}
										}
									}
									catch (XQException ex)
									{
										// A failed file read is printed, and the attribute loop
										// goes on with the next attribute.
										ex.printStackTrace();
									}
								}
							}
							else if (attribute.getDisplayName().Equals("role") || attribute.getDisplayName().Equals("xlink:role"))
							{
								if (attribute.getStringValue().Equals(""))
								{
									roleRef.SetRole("NULL");
								}
								else
								{
									roleRef.SetRole(attribute.getStringValue());
								}
							}
							else if (attribute.getDisplayName().Contains("roleURI"))
							{
								// The roleURI value is stored through SetArcRole, with an empty
								// value stored as "NULL".
								if (attribute.getStringValue().Equals(""))
								{
									roleRef.SetArcRole("NULL");
								}
								else
								{
									roleRef.SetArcRole(attribute.getStringValue());
								}
							}
							// The line is set inside the attribute loop, so a roleRef with no
							// attributes never gets a line.
							roleRef.SetLine(node.getLineNumber());
						}
						attributes.close();
					}
					roleRefs.add(roleRef);
				}
				results.close();
			}
			catch (XQException ex)
			{
				// A query failure ends the loop, and the RoleReferences collected so far are still
				// returned.
				logger.log(Level.ERROR, "Error in readRoleRefData method of LinkBaseModel:", ex);
				ex.printStackTrace();
			}
			logger.log(Level.INFO, "Exiting from readRoleRefData method of LinkBaseModel ");
			return roleRefs;
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		private void FillElementValues(AxisIterator attributes, BaseModel target)
		{
			while (attributes.moveNext())
			{
				NodeInfo attribute = (NodeInfo)attributes.current();
				string name = attribute.getDisplayName();
				if (name.Contains(":"))
				{
					name = name.Substring(name.IndexOf(':') + 1);
					name = name.ToLower();
				}
				else
				{
					name = name.ToLower();
				}
				// valueOf is called here without a try, so an unmatched name ends the loop with an
				// IllegalArgumentException thrown to the caller.
				XbrlAttributeKind kind = XbrlAttributeKind.valueOf(name);
				switch (GetElementKindMap()[kind.ordinal()])
				{
					case 1:
						((ElementValueSink)target).Prefix(attribute.getStringValue());
						break;
					case 2:
						((ElementValueSink)target).Id(attribute.getStringValue());
						break;
					// Case 9 needs target to be a ChoiceDeclaration, not just an ElementValueSink.
					case 9:
						((ChoiceDeclaration)target).NamespaceUri6(attribute.getStringValue());
						break;
				}
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		private Arc2 ReadArcs(NodeInfo node)
		{
			logger.log(Level.INFO, "Entering readArcs method of LinkBaseModel");
			Arc2 arc = null;
			ArcKind kind = null;
			try
			{
				// The element's local part, case kept, picks the arc class through
				// BuildCOrdinalMap, with cases 1 to 4 creating the four option types.
				kind = ArcKind.valueOf(node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1));
			}
			catch (IllegalArgumentException)
			{
			}
			if (kind != null)
			{
				switch (BuildCOrdinalMap()[kind.ordinal()])
				{
					case 1:
						arc = new DefaultOption();
						break;
					case 2:
						arc = new StrictOption();
						break;
					case 3:
						arc = new AssertionOption();
						break;
					case 4:
						arc = new RadiusOption();
						break;
				}
			}
			AxisIterator attributes = node.iterateAxis((byte)2);
			while (attributes.moveNext())
			{
				NodeInfo attribute = (NodeInfo)attributes.current();
				ArcAttribute attributeKind = null;
				try
				{
					// As in ReadLeafValues, only the local part is looked up, with case kept.
					attributeKind = ArcAttribute.valueOf(attribute.getDisplayName().Substring(attribute.getDisplayName().IndexOf(':') + 1));
				}
				catch (IllegalArgumentException)
				{
				}
				if (attributeKind == null)
				{
					continue;
				}
				switch (BuildBOrdinalMap()[attributeKind.ordinal()])
				{
					case 1:
						arc.SetLabel(attribute.getStringValue());
						break;
					case 2:
						arc.SetRole(attribute.getStringValue());
						break;
					case 3:
						arc.SetHref(attribute.getStringValue());
						break;
					case 4:
						arc.SetType(attribute.getStringValue());
						break;
					case 5:
						arc.SetTitle(attribute.getStringValue());
						break;
					case 6:
						arc.SetPrefix(attribute.getStringValue());
						break;
					case 7:
						arc.SetActuate(attribute.getStringValue());
						break;
					case 8:
						arc.SetText(attribute.getStringValue());
						break;
					case 9:
						arc.SetNameValue(attribute.getStringValue());
						break;
					case 10:
						// Only the exact strings "true" and "false" change the resolved flag; any
						// other value leaves it as it was.
						if (attribute.getStringValue().Equals("true"))
						{
							arc.SetResolved(true);
						}
						else if (attribute.getStringValue().Equals("false"))
						{
							arc.SetResolved(false);
						}
						break;
					case 11:
						// This case casts the arc to AssertionOption, so it needs the arc built
						// from case 3.
						if (attribute.getStringValue().Equals("true"))
						{
							((AssertionOption)arc).SetExistenceRequired(true);
						}
						else if (attribute.getStringValue().Equals("false"))
						{
							((AssertionOption)arc).SetExistenceRequired(false);
						}
						break;
					case 12:
						arc.SetFragment(attribute.getStringValue());
						// For a value such as "ns:Total", the prefix "ns" is compared with the
						// name of each in-scope namespace node (axis 8), and a match passes that
						// namespace's URI to SetNote.
						AxisIterator namespaces = node.iterateAxis((byte)8);
						while (namespaces.moveNext())
						{
							NodeInfo namespaceNode = (NodeInfo)namespaces.current();
							// Any exception raised while comparing or casting is swallowed, and
							// the loop goes on to the next namespace node.
							try
							{
								if (attribute.getStringValue().Contains(":") && namespaceNode.getDisplayName().Equals(attribute.getStringValue().Substring(0, attribute.getStringValue().IndexOf(':'))))
								{
									((StrictOption)arc).SetNote(namespaceNode.getStringValue());
								}
							}
							catch (System.Exception)
							{
							}
						}
						namespaces.close();
						break;
					case 13:
						arc.SetOrder(attribute.getStringValue());
						break;
				}
			}
			attributes.close();
			// Once all attributes are read, the arc gets the element's line, its full display name
			// and the system id of its document.
			arc.SetLine(node.getLineNumber());
			arc.SetLocalName(node.getDisplayName());
			arc.SetName(node.getSystemId());
			logger.log(Level.INFO, "Exiting readArcs method of LinkBaseModel");
			return arc;
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		private BaseModel ReadLinkElement(NodeInfo node, LocalDao dao, string location)
		{
			// This follows ReadResource but builds a GroupDeclaration and also takes annotation,
			// local name and documentation attributes.
			GroupDeclaration declaration = new GroupDeclaration();
			AxisIterator attributes = node.iterateAxis((byte)2);
			declaration.NamespaceUri(node.getDisplayName());
			string localName = node.getDisplayName().Substring(node.getDisplayName().IndexOf(':') + 1);
			localName = localName.ToLower();
			declaration.Ordinal(node.getLineNumber());
			declaration.Identifier(localName);
			while (attributes.moveNext())
			{
				NodeInfo attribute = (NodeInfo)attributes.current();
				string name = attribute.getDisplayName();
				if (name.Contains(":"))
				{
					name = name.Substring(name.IndexOf(':') + 1);
					name = name.ToLower();
				}
				else
				{
					name = name.ToLower();
				}
				XbrlAttributeKind kind = null;
				try
				{
					kind = XbrlAttributeKind.valueOf(name);
				}
				catch (IllegalArgumentException)
				{
				}
				if (kind == null)
				{
					continue;
				}
				// Case 9 goes to NamespaceUri7 here, while in FillElementValues it goes to
				// NamespaceUri6 on a ChoiceDeclaration.
				switch (GetElementKindMap()[kind.ordinal()])
				{
					case 1:
						declaration.Prefix(attribute.getStringValue());
						break;
					case 2:
						declaration.Id(attribute.getStringValue());
						break;
					case 8:
						declaration.Annotation(attribute.getStringValue());
						break;
					case 9:
						declaration.NamespaceUri7(attribute.getStringValue());
						break;
					case 16:
						declaration.LocalName(attribute.getStringValue());
						break;
					case 17:
						declaration.Documentation(attribute.getStringValue());
						break;
				}
			}
			return declaration;
		}

		[System.Runtime.CompilerServices.MethodImpl(
			System.Runtime.CompilerServices.MethodImplOptions.NoInlining
		)]
		[Modifiers(Modifiers.Static | Modifiers.Synthetic)]
		internal static int[] GetBOrdinals()
		{
			// This uses the same build-once pattern as GetBcOrdinals, over ToleranceMode: Test
			// maps to 1, Strict to 2, AbsoluteRadius to 3 and ProportionalRadius to 4.
			int[] map = bOrdinalMap;
			if (map != null)
			{
				return map;
			}
			map = new int[ToleranceMode.values().Length];
			try
			{
				map[ToleranceMode.AbsoluteRadius.ordinal()] = 3;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				map[ToleranceMode.ProportionalRadius.ordinal()] = 4;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				map[ToleranceMode.Strict.ordinal()] = 2;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				map[ToleranceMode.Test.ordinal()] = 1;
			}
			catch (NoSuchFieldError)
			{
			}
			return bOrdinalMap = map;
		}
	}
}
