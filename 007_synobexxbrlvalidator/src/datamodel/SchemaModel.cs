/*
 * Builds a Document model of one XML Schema file. It binds the parsed file as the context item of
 * a single Saxon XQuery expression and runs a series of path queries against it. LoadDocument
 * drives the load: it creates the expression, then calls private readers that query that
 * expression and walk the matched nodes through Saxon's child, attribute and namespace axes,
 * copying attribute values and flags into model objects. Readers share state through the document
 * and the LocalDao, and ReadRoot fills data that later readers depend on, so the call order inside
 * LoadDocument matters. Failed queries are logged or printed, leaving partial or empty lists or
 * false flags instead of stopping the load.
 */
using synobex.xbrl.validator.connection;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.util;
using javax.xml.transform.stream;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.commons.lang;
using String = java.lang.String;

namespace synobex.xbrl.validator.datamodel
{
	/// <summary>
	/// Each load replaces the expression field, and every private reader runs its query against
	/// whatever that field holds, so one instance should load one document at a time.
	/// </summary>
	public class SchemaModel : java.lang.Object
	{
		private static org.apache.log4j.Logger logger;

		/// <summary>
		/// Error-type table returned by ErrorModel.AddErrorType for the "FRIS" type. Only the
		/// path-based LoadDocument sets it, and then passes it to ErrorModel.AddFile to get the
		/// per-file error map that XQueryFunctions.getXQItem receives.
		/// </summary>
		private java.util.HashMap errorTypes;

		/// <summary>
		/// Expression whose context item is the schema being loaded. It is null until the
		/// item-based LoadDocument creates it, so none of the readers below may run before that
		/// call.
		/// </summary>
		private SaxonXQExpression expression;

		static SchemaModel()
		{
			logger = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<SchemaModel>.Value);
		}

		public SchemaModel()
		{
			expression = null;
		}

		/// <summary>
		/// Registers the file with the error model, parses it into an XQItem, then delegates to the
		/// item-based overload. The path is HTML-escaped only for the error-file key; the unescaped
		/// path goes to the parser and onward.
		/// </summary>
		public virtual Document LoadDocument(string path, LocalDao localDao, string title)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering loadDocument method , of SchemaModel");
			this.errorTypes = ErrorModel.AddErrorType("FRIS", localDao.Errors());
			java.util.TreeMap errorFile = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(path), this.errorTypes);
			XQItem xqi = XQueryFunctions.getXQItem(path, errorFile);
			logger.log(org.apache.log4j.Level.INFO, "Exiting loadDocument method , of SchemaModel");
			return this.LoadDocument(xqi, path, localDao, title);
		}

		/// <summary>
		/// Fills a new Document from an already parsed item. The item is bound as the context of a
		/// fresh expression, and then the readers run in a fixed order. Any exception stops the
		/// remaining readers, closes the item and returns the partly filled document instead of
		/// propagating.
		/// </summary>
		public virtual Document LoadDocument(XQItem xqi, string path, LocalDao localDao, string title)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering loadDocument method,which takes document as parameter, of SchemaModel");
			// The file is queued in Pending2 with the path exactly as passed in, before separators
			// are normalised, and it stays queued even if the load later fails.
			localDao.Pending2.add(new StreamSource(new java.io.File(path)));
			Document document = new Document();
			try
			{
				// Sets the XML Schema namespace as the default element namespace on the shared
				// connection's static context, before the expression is created from that
				// connection.
				XQueryConnection.getConnection().getStaticContext().setDefaultElementTypeNamespace("http://www.w3.org/2001/XMLSchema");
				// Backslashes become forward slashes, so FileStructure.GetFileName and the Index2
				// key see one separator style; for example a\b\c.xsd becomes a/b/c.xsd.
				path = path.Replace('\\', '/');
				this.expression = (SaxonXQExpression)XQueryConnection.getConnection().createExpression();
				// Binding the item as the context item is what lets the readers' absolute paths,
				// such as /xsd:schema, start from this document.
				this.expression.bindItem(XQConstants.CONTEXT_ITEM, xqi);
				document.Key(FileStructure.GetFileName(path));
				document.Title = title;
				// IsRoot runs first so that document.IsSchemaRoot is cleared when the root element
				// is not a schema element, before any reader looks at the content.
				document.IsMixed = this.IsRoot(document);
				// ReadRoot must run before CheckImportFlag and before the role and arcrole
				// readers. It writes the namespace~fileName key into Index2 that CheckImportFlag
				// looks up, and it fills document.Parent, whose root attribute names those readers
				// compare namespace prefixes against.
				document.Parent = this.ReadRoot(path, localDao, document);
				// The same normalised file name is used here and in the Index2 key written by
				// ReadRoot, so the two can match.
				document.IsImported(this.CheckImportFlag(FileStructure.GetFileName(path), localDao));
				document.HasXmlBase(this.CheckBaseAttribute());
				document.ComplexTypes = this.ReadComplexTypeData();
				document.Refs(this.ReadSimpleElementTypeData());
				document.Namespaces = this.ReadNameSpaceData();
				// ReadLinkBaseRef calls GetBase itself, so the labels of linkbase references
				// include any base found on the schema's annotation.
				document.Links = this.ReadLinkBaseRef();
				document.RoleTypes(this.ReadRoleTypeData(document));
				document.ArcroleTypes = this.ReadArcRoleTypeData(document);
				// ReadElementData reads document.ArcroleTypes and document.RoleTypes to set
				// HasOnlyRoleTypes, so it must run after the role type and arcrole type readers have
				// filled them.
				document.Elements(this.ReadElementData(document));
				document.Attributes = this.ReadAttributeData(document);
				document.EmbeddedLinks(this.GetEmbeddedLink());
				document.IsRedefine(this.IsRedefine());
				document.HasInvalidElement = this.IsInvalidElement();
				document.HasFormAttribute(this.CheckFormAttribute());
				document.HasNestedSchema(this.CheckSchemaElement());
				// ReadIncludeElement adds one Note per include element to document.Roles, and the
				// check below reads that list. IsDefault is therefore set once Roles holds at
				// least one entry, for instance after any include.
				this.ReadIncludeElement(localDao, document);
				if (document.Roles.size() > 0)
				{
					document.IsDefault(true);
				}
				this.expression.close();
			}
			catch (System.Exception exception)
			{
				// Any exception lands here, including cast failures inside the readers; the
				// document built so far is still returned.
				logger.log(org.apache.log4j.Level.ERROR, "Error in loadDocument method of SchemaModel:", exception);
				xqi.close();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting loadDocument method of SchemaModel");
			return document;
		}

		/// <summary>
		/// True when any element in the document carries an attribute named form in no namespace. A
		/// failed query prints its stack trace and yields false.
		/// </summary>
		private bool CheckFormAttribute()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering chkformAttribute method of SchemaModel");
			bool result = false;
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := //*/@form return $x");
				if (xqResultSequence.next())
				{
					result = true;
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting chkformAttribute method of SchemaModel");
			return result;
		}

		/// <summary>
		/// Returns true only when the document element's display name is exactly xsd:schema,
		/// xs:schema or schema. Any other root clears document.IsSchemaRoot.
		/// </summary>
		private bool IsRoot(Document document)
		{
			try
			{
				logger.log(org.apache.log4j.Level.INFO, "Entering isRoot method of SchemaModel");
				// Selects the document element whatever its name. A result that is not a node
				// leaves IsSchemaRoot untouched and returns false.
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /* return $x");
				if (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						// Matching is on the literal prefixed name, so a schema root written with
						// another prefix, such as x:schema, is treated as not a schema root.
						if (String.instancehelper_equals(nodeInfo.getDisplayName(), "xsd:schema") || String.instancehelper_equals(nodeInfo.getDisplayName(), "xs:schema") || String.instancehelper_equals(nodeInfo.getDisplayName(), "schema"))
						{
							logger.log(org.apache.log4j.Level.INFO, "Exiting isRoot method of SchemaModel");
							return true;
						}
						document.IsSchemaRoot = false;
					}
				}
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in isRoot method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting isRoot method of SchemaModel");
			return false;
		}

		/// <summary>
		/// Reads the complexType nested in a tuple element into child concepts and sets flags on
		/// the tuple concept itself. It walks element children whose name ends in complexType, then
		/// handles complexContent, a direct sequence, attribute declarations, and other wrappers
		/// one level down. Each qualifying member becomes a ConceptItem holding maxOccurs in Tag,
		/// minOccurs in Version, ref in Description and, in some branches, name. The returned list
		/// keeps document order.
		/// </summary>
		private java.util.List ReadSequence(ConceptItem concept, SaxonXQItem saxonXQItem)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readSequence method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
			// Axis 3 iterates child nodes; in this class axis 2 iterates attributes and axis 8
			// iterates namespace nodes.
			AxisIterator axisIterator = nodeInfo.iterateAxis((byte)3);
			ConceptItem child = null;
			// num becomes 1 once any attribute or anyAttribute declaration is seen at any level.
			// If none is seen, the tuple concept is marked as an extension at the end.
			int num = 0;
			while (axisIterator.moveNext())
			{
				NodeInfo complexType = (NodeInfo)axisIterator.current();
				// Only children whose display name ends in complexType are read; children with no
				// display name are skipped.
				if (complexType.getDisplayName() == null || !String.instancehelper_endsWith(complexType.getDisplayName(), "complexType"))
				{
					continue;
				}
				AxisIterator typeIterator = complexType.iterateAxis((byte)3);
				while (typeIterator.moveNext())
				{
					NodeInfo typeChild = (NodeInfo)typeIterator.current();
					if (typeChild.getDisplayName() == null)
					{
						continue;
					}
					if (String.instancehelper_endsWith(typeChild.getDisplayName(), "complexContent"))
					{
						AxisIterator contentIterator = typeChild.iterateAxis((byte)3);
						while (contentIterator.moveNext())
						{
							NodeInfo content = (NodeInfo)contentIterator.current();
							// restriction and extension are handled alike, except that extension
							// also sets the Abstract flag on the tuple concept.
							if (content.getDisplayName().Contains("restriction") || content.getDisplayName().Contains("extension"))
							{
								if (content.getDisplayName().Contains("extension"))
								{
									concept.SetAbstract(true);
								}
								// Only the first attribute whose name contains base is used,
								// because the loop stops there.
								AxisIterator baseIterator = content.iterateAxis((byte)2);
								while (baseIterator.moveNext())
								{
									NodeInfo attribute = (NodeInfo)baseIterator.current();
									if (attribute.getDisplayName().Contains("base"))
									{
										concept.SetSubstitutionGroup(attribute.getStringValue());
										break;
									}
								}
								AxisIterator particleIterator = content.iterateAxis((byte)3);
								while (particleIterator.moveNext())
								{
									NodeInfo particle = (NodeInfo)particleIterator.current();
									if (particle.getDisplayName().Contains("sequence"))
									{
										AxisIterator elementIterator = particle.iterateAxis((byte)3);
										while (elementIterator.moveNext())
										{
											NodeInfo element = (NodeInfo)elementIterator.current();
											if (!element.getDisplayName().Contains("element"))
											{
												continue;
											}
											AxisIterator attributeIterator = element.iterateAxis((byte)2);
											child = new ConceptItem();
											while (attributeIterator.moveNext())
											{
												NodeInfo attribute = (NodeInfo)attributeIterator.current();
												if (attribute.getDisplayName().Contains("maxOccurs"))
												{
													child.SetTag(attribute.getStringValue());
												}
												else if (attribute.getDisplayName().Contains("minOccurs"))
												{
													child.SetVersion(attribute.getStringValue());
												}
												else if (attribute.getDisplayName().Contains("ref"))
												{
													child.SetDescription(attribute.getStringValue());
												}
												else if (attribute.getDisplayName().Contains("name"))
												{
													child.SetName(attribute.getStringValue());
												}
											}
											// A member is kept when it has a non-empty ref or a
											// non-empty name; for example, <element name="a"/> is
											// kept even without a ref.
											if (child.GetDescription() != null && !String.instancehelper_equals(child.GetDescription(), "") || !String.instancehelper_isEmpty(child.GetName()))
											{
												arrayList.add(child);
											}
										}
										elementIterator.close();
									}
									else if (String.instancehelper_equalsIgnoreCase(particle.getLocalPart(), "all"))
									{
										concept.SetTuple(true);
										AxisIterator elementIterator = particle.iterateAxis((byte)3);
										while (elementIterator.moveNext())
										{
											NodeInfo element = (NodeInfo)elementIterator.current();
											if (!element.getDisplayName().Contains("element"))
											{
												continue;
											}
											AxisIterator attributeIterator = element.iterateAxis((byte)2);
											child = new ConceptItem();
											while (attributeIterator.moveNext())
											{
												NodeInfo attribute = (NodeInfo)attributeIterator.current();
												if (attribute.getDisplayName().Contains("maxOccurs"))
												{
													child.SetTag(attribute.getStringValue());
												}
												else if (attribute.getDisplayName().Contains("minOccurs"))
												{
													child.SetVersion(attribute.getStringValue());
												}
												else if (attribute.getDisplayName().Contains("ref"))
												{
													child.SetDescription(attribute.getStringValue());
												}
											}
											if (child.GetDescription() != null && !String.instancehelper_equals(child.GetDescription(), ""))
											{
												arrayList.add(child);
											}
										}
										elementIterator.close();
									}
									else if (particle.getDisplayName().Contains("attribute") || particle.getDisplayName().Contains("anyAttribute"))
									{
										num = 1;
										AxisIterator flagIterator = particle.iterateAxis((byte)2);
										while (flagIterator.moveNext())
										{
											NodeInfo attribute = (NodeInfo)flagIterator.current();
											// The xlink test runs first on every attribute, so a
											// namespace attribute whose value contains xlink sets
											// Fixed and is not stored as DefaultValue.
											if ((String.instancehelper_equals(attribute.getDisplayName(), "ref") && attribute.getStringValue().Contains("xbrli")) || attribute.getStringValue().Contains("xlink"))
											{
												concept.SetFixed(true);
												continue;
											}
											if (String.instancehelper_equals(attribute.getDisplayName(), "namespace"))
											{
												concept.SetDefaultValue(attribute.getStringValue());
												continue;
											}
											if (String.instancehelper_equals(attribute.getDisplayName(), "name") && String.instancehelper_equals(attribute.getStringValue(), "id"))
											{
												continue;
											}
											if (String.instancehelper_equals(attribute.getDisplayName(), "type") && (String.instancehelper_equals(attribute.getStringValue(), "ID") || String.instancehelper_equals(attribute.getStringValue(), "xsd:ID") || String.instancehelper_equals(attribute.getStringValue(), "xs:ID")))
											{
												concept.SetExtension(false);
												continue;
											}
											if (String.instancehelper_equals(attribute.getDisplayName(), "use"))
											{
												if (String.instancehelper_equals(attribute.getStringValue(), "prohibited"))
												{
													concept.SetNumeric(true);
													concept.SetExtension(true);
												}
											}
											else
											{
												concept.SetExtension(true);
												concept.SetRestricted(true);
											}
										}
									}
								}
								particleIterator.close();
								continue;
							}
							if (content.getDisplayName() != null && content.getDisplayName().Contains("sequence"))
							{
								AxisIterator elementIterator = content.iterateAxis((byte)3);
								while (elementIterator.moveNext())
								{
									child = new ConceptItem();
									NodeInfo element = (NodeInfo)elementIterator.current();
									AxisIterator attributeIterator = element.iterateAxis((byte)2);
									while (attributeIterator.moveNext())
									{
										if (element.getDisplayName().Contains("maxOccurs"))
										{
											child.SetTag(element.getStringValue());
										}
										else if (element.getDisplayName().Contains("minOccurs"))
										{
											child.SetVersion(element.getStringValue());
										}
										else if (element.getDisplayName().Contains("ref"))
										{
											child.SetDescription(element.getStringValue());
										}
									}
								}
								if (child.GetDescription() != null && !String.instancehelper_equals(child.GetDescription(), ""))
								{
									arrayList.add(child);
								}
								continue;
							}
							// Attribute declarations directly inside complexContent follow the
							// same flag rules, except that an ID type is skipped without clearing
							// Extension.
							if (!content.getDisplayName().Contains("attribute") && !content.getDisplayName().Contains("anyAttribute"))
							{
								continue;
							}
							num = 1;
							AxisIterator contentFlagIterator = content.iterateAxis((byte)2);
							while (contentFlagIterator.moveNext())
							{
								NodeInfo attribute = (NodeInfo)contentFlagIterator.current();
								if ((String.instancehelper_equals(attribute.getDisplayName(), "ref") && attribute.getStringValue().Contains("xbrli")) || attribute.getStringValue().Contains("xlink"))
								{
									concept.SetFixed(true);
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "namespace"))
								{
									concept.SetDefaultValue(attribute.getStringValue());
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "name") && String.instancehelper_equals(attribute.getStringValue(), "id"))
								{
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "type") && (String.instancehelper_equals(attribute.getStringValue(), "ID") || String.instancehelper_equals(attribute.getStringValue(), "xsd:ID") || String.instancehelper_equals(attribute.getStringValue(), "xs:ID")))
								{
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "use"))
								{
									if (String.instancehelper_equals(attribute.getStringValue(), "prohibited"))
									{
										concept.SetNumeric(true);
										concept.SetExtension(true);
									}
								}
								else
								{
									concept.SetExtension(true);
									concept.SetRestricted(true);
								}
							}
						}
					}
					else if (typeChild.getDisplayName().Contains("sequence"))
					{
						AxisIterator elementIterator = typeChild.iterateAxis((byte)3);
						while (elementIterator.moveNext())
						{
							child = new ConceptItem();
							NodeInfo element = (NodeInfo)elementIterator.current();
							AxisIterator attributeIterator = element.iterateAxis((byte)2);
							while (attributeIterator.moveNext())
							{
								NodeInfo attribute = (NodeInfo)attributeIterator.current();
								if (attribute.getDisplayName().Contains("maxOccurs"))
								{
									child.SetTag(attribute.getStringValue());
								}
								else if (attribute.getDisplayName().Contains("minOccurs"))
								{
									child.SetVersion(attribute.getStringValue());
								}
								else if (attribute.getDisplayName().Contains("ref"))
								{
									child.SetDescription(attribute.getStringValue());
								}
							}
							if (child.GetDescription() != null && !String.instancehelper_equals(child.GetDescription(), ""))
							{
								arrayList.add(child);
							}
						}
					}
					else if (typeChild.getDisplayName().Contains("attribute") || typeChild.getDisplayName().Contains("anyAttribute"))
					{
						num = 1;
						AxisIterator flagIterator = typeChild.iterateAxis((byte)2);
						while (flagIterator.moveNext())
						{
							NodeInfo attribute = (NodeInfo)flagIterator.current();
							if ((String.instancehelper_equals(attribute.getDisplayName(), "ref") && attribute.getStringValue().Contains("xbrli")) || attribute.getStringValue().Contains("xlink"))
							{
								concept.SetFixed(true);
								continue;
							}
							if (String.instancehelper_equals(attribute.getDisplayName(), "namespace"))
							{
								concept.SetDefaultValue(attribute.getStringValue());
								continue;
							}
							if (String.instancehelper_equals(attribute.getDisplayName(), "name") && String.instancehelper_equals(attribute.getStringValue(), "id"))
							{
								continue;
							}
							if (String.instancehelper_equals(attribute.getDisplayName(), "type") && (String.instancehelper_equals(attribute.getStringValue(), "ID") || String.instancehelper_equals(attribute.getStringValue(), "xsd:ID") || String.instancehelper_equals(attribute.getStringValue(), "xs:ID")))
							{
								concept.SetExtension(false);
								continue;
							}
							if (String.instancehelper_equals(attribute.getDisplayName(), "use"))
							{
								if (String.instancehelper_equals(attribute.getStringValue(), "prohibited"))
								{
									concept.SetNumeric(true);
									concept.SetExtension(true);
								}
							}
							else
							{
								concept.SetExtension(true);
								concept.SetRestricted(true);
							}
						}
					}
					else
					{
						AxisIterator nestedIterator = typeChild.iterateAxis((byte)3);
						while (nestedIterator.moveNext())
						{
							NodeInfo nested = (NodeInfo)nestedIterator.current();
							if (nested != null && nested.getDisplayName().Contains("sequence"))
							{
								AxisIterator elementIterator = nested.iterateAxis((byte)3);
								child = new ConceptItem();
								while (elementIterator.moveNext())
								{
									NodeInfo element = (NodeInfo)elementIterator.current();
									AxisIterator attributeIterator = element.iterateAxis((byte)2);
									while (attributeIterator.moveNext())
									{
										if (element.getDisplayName().Contains("maxOccurs"))
										{
											child.SetTag(element.getStringValue());
										}
										else if (element.getDisplayName().Contains("minOccurs"))
										{
											child.SetVersion(element.getStringValue());
										}
										else if (element.getDisplayName().Contains("ref"))
										{
											child.SetDescription(element.getStringValue());
										}
									}
								}
								if (child.GetDescription() != null && !String.instancehelper_equals(child.GetDescription(), ""))
								{
									arrayList.add(child);
								}
								continue;
							}
							if (!nested.getDisplayName().Contains("attribute") && !nested.getDisplayName().Contains("anyAttribute"))
							{
								continue;
							}
							// Attribute declarations found one level down use the same flag rules
							// as the particle-level ones.
							num = 1;
							AxisIterator flagIterator = nested.iterateAxis((byte)2);
							while (flagIterator.moveNext())
							{
								NodeInfo attribute = (NodeInfo)flagIterator.current();
								if ((String.instancehelper_equals(attribute.getDisplayName(), "ref") && attribute.getStringValue().Contains("xbrli")) || attribute.getStringValue().Contains("xlink"))
								{
									concept.SetFixed(true);
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "namespace"))
								{
									concept.SetDefaultValue(attribute.getStringValue());
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "name") && String.instancehelper_equals(attribute.getStringValue(), "id"))
								{
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "type") && (String.instancehelper_equals(attribute.getStringValue(), "ID") || String.instancehelper_equals(attribute.getStringValue(), "xsd:ID") || String.instancehelper_equals(attribute.getStringValue(), "xs:ID")))
								{
									concept.SetExtension(false);
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "use"))
								{
									if (String.instancehelper_equals(attribute.getStringValue(), "prohibited"))
									{
										concept.SetNumeric(true);
										concept.SetExtension(true);
									}
								}
								else
								{
									concept.SetExtension(true);
									concept.SetRestricted(true);
								}
							}
						}
					}
				}
			}
			// Example: a tuple type with only a sequence of two ref members yields two children
			// and sets Extension to true. Adding any attribute declaration sets num, which leaves
			// Extension to the attribute rules.
			if (num == 0)
			{
				concept.SetExtension(true);
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readSequence method of SchemaModel");
			return arrayList;
		}

		/// <summary>
		/// Reads the children of a complexType into a FactEntry. A restriction or extension under
		/// simpleContent or complexContent contributes enumerations, a base type in ContextRef and,
		/// for extension, the Visible flag. Sequence and all members become ConceptItems in
		/// GetItems, and attribute declarations set Locked, Label, Nested and Complete. The method
		/// closes the iterator it is given, so callers must not reuse it.
		/// </summary>
		private void ReadTypeReference(FactEntry entry, AxisIterator axisIterator)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readTypeReference method of SchemaModel");
			ConceptItem concept = null;
			// num is set only by attribute declarations that are direct children of the
			// complexType; any such declaration marks the entry Complete at the end.
			int num = 0;
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				if (nodeInfo.getDisplayName().Contains("simpleContent"))
				{
					AxisIterator contentIterator = nodeInfo.iterateAxis((byte)3);
					while (contentIterator.moveNext())
					{
						NodeInfo content = (NodeInfo)contentIterator.current();
						if (!content.getDisplayName().Contains("restriction") && !content.getDisplayName().Contains("extension"))
						{
							continue;
						}
						// Enumerations are collected before the base and the particles are read,
						// for restriction and extension alike.
						this.ReadEnumeratedValue(entry, content);
						if (content.getDisplayName().Contains("extension"))
						{
							entry.SetVisible(true);
						}
						AxisIterator baseIterator = content.iterateAxis((byte)2);
						while (baseIterator.moveNext())
						{
							NodeInfo attribute = (NodeInfo)baseIterator.current();
							// Every attribute whose name contains base overwrites ContextRef, so
							// the last one wins.
							if (attribute.getDisplayName().Contains("base"))
							{
								entry.SetContextRef(attribute.getStringValue());
							}
						}
						baseIterator.close();
						AxisIterator particleIterator = content.iterateAxis((byte)3);
						while (particleIterator.moveNext())
						{
							NodeInfo particle = (NodeInfo)particleIterator.current();
							if (particle.getDisplayName().Contains("sequence"))
							{
								AxisIterator elementIterator = particle.iterateAxis((byte)3);
								while (elementIterator.moveNext())
								{
									NodeInfo element = (NodeInfo)elementIterator.current();
									if (!element.getDisplayName().Contains("element"))
									{
										continue;
									}
									AxisIterator attributeIterator = element.iterateAxis((byte)2);
									concept = new ConceptItem();
									while (attributeIterator.moveNext())
									{
										NodeInfo attribute = (NodeInfo)attributeIterator.current();
										if (attribute.getDisplayName().Contains("maxOccurs"))
										{
											concept.SetTag(attribute.getStringValue());
										}
										else if (attribute.getDisplayName().Contains("minOccurs"))
										{
											concept.SetVersion(attribute.getStringValue());
										}
										else if (attribute.getDisplayName().Contains("ref"))
										{
											concept.SetDescription(attribute.getStringValue());
										}
									}
									// Unlike ReadSequence, members are added whether or not they
									// carry a ref.
									entry.GetItems().add(concept);
								}
								elementIterator.close();
								continue;
							}
							if (!particle.getDisplayName().Contains("attribute") && !particle.getDisplayName().Contains("anyAttribute"))
							{
								continue;
							}
							// Flag rules for entries: a ref containing xbrli, or any value
							// containing xlink, sets Locked; namespace goes to Label; name="id"
							// and an ID type are skipped; use="prohibited" sets Nested and
							// Complete, while other use values do nothing; any other attribute
							// sets Complete. Declarations nested here do not set num.
							AxisIterator flagIterator = particle.iterateAxis((byte)2);
							while (flagIterator.moveNext())
							{
								NodeInfo attribute = (NodeInfo)flagIterator.current();
								if ((String.instancehelper_equals(attribute.getDisplayName(), "ref") && attribute.getStringValue().Contains("xbrli")) || attribute.getStringValue().Contains("xlink"))
								{
									entry.SetLocked(true);
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "namespace"))
								{
									entry.SetLabel(attribute.getStringValue());
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "name") && String.instancehelper_equals(attribute.getStringValue(), "id"))
								{
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "type") && (String.instancehelper_equals(attribute.getStringValue(), "ID") || String.instancehelper_equals(attribute.getStringValue(), "xsd:ID") || String.instancehelper_equals(attribute.getStringValue(), "xs:ID")))
								{
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "use"))
								{
									if (String.instancehelper_equals(attribute.getStringValue(), "prohibited"))
									{
										entry.SetNested(true);
										entry.SetComplete(true);
									}
								}
								else
								{
									entry.SetComplete(true);
								}
							}
						}
					}
					contentIterator.close();
				}
				else if (nodeInfo.getDisplayName().Contains("complexContent"))
				{
					AxisIterator contentIterator = nodeInfo.iterateAxis((byte)3);
					while (contentIterator.moveNext())
					{
						NodeInfo content = (NodeInfo)contentIterator.current();
						if (!content.getDisplayName().Contains("restriction") && !content.getDisplayName().Contains("extension"))
						{
							continue;
						}
						this.ReadEnumeratedValue(entry, content);
						if (content.getDisplayName().Contains("extension"))
						{
							entry.SetVisible(true);
						}
						AxisIterator baseIterator = content.iterateAxis((byte)2);
						while (baseIterator.moveNext())
						{
							NodeInfo attribute = (NodeInfo)baseIterator.current();
							if (attribute.getDisplayName().Contains("base"))
							{
								entry.SetContextRef(attribute.getStringValue());
							}
						}
						baseIterator.close();
						AxisIterator particleIterator = content.iterateAxis((byte)3);
						while (particleIterator.moveNext())
						{
							NodeInfo particle = (NodeInfo)particleIterator.current();
							if (particle.getDisplayName().Contains("sequence"))
							{
								AxisIterator elementIterator = particle.iterateAxis((byte)3);
								while (elementIterator.moveNext())
								{
									NodeInfo element = (NodeInfo)elementIterator.current();
									if (!element.getDisplayName().Contains("element"))
									{
										continue;
									}
									AxisIterator attributeIterator = element.iterateAxis((byte)2);
									concept = new ConceptItem();
									while (attributeIterator.moveNext())
									{
										NodeInfo attribute = (NodeInfo)attributeIterator.current();
										if (attribute.getDisplayName().Contains("maxOccurs"))
										{
											concept.SetTag(attribute.getStringValue());
										}
										else if (attribute.getDisplayName().Contains("minOccurs"))
										{
											concept.SetVersion(attribute.getStringValue());
										}
										else if (attribute.getDisplayName().Contains("ref"))
										{
											concept.SetDescription(attribute.getStringValue());
										}
									}
									entry.GetItems().add(concept);
								}
								elementIterator.close();
								continue;
							}
							if (!particle.getDisplayName().Contains("attribute") && !particle.getDisplayName().Contains("anyAttribute"))
							{
								continue;
							}
							AxisIterator flagIterator = particle.iterateAxis((byte)2);
							while (flagIterator.moveNext())
							{
								NodeInfo attribute = (NodeInfo)flagIterator.current();
								if ((String.instancehelper_equals(attribute.getDisplayName(), "ref") && attribute.getStringValue().Contains("xbrli")) || attribute.getStringValue().Contains("xlink"))
								{
									entry.SetLocked(true);
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "namespace"))
								{
									entry.SetLabel(attribute.getStringValue());
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "name") && String.instancehelper_equals(attribute.getStringValue(), "id"))
								{
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "type") && (String.instancehelper_equals(attribute.getStringValue(), "ID") || String.instancehelper_equals(attribute.getStringValue(), "xsd:ID") || String.instancehelper_equals(attribute.getStringValue(), "xs:ID")))
								{
									continue;
								}
								if (String.instancehelper_equals(attribute.getDisplayName(), "use"))
								{
									if (String.instancehelper_equals(attribute.getStringValue(), "prohibited"))
									{
										entry.SetNested(true);
										entry.SetComplete(true);
									}
								}
								else
								{
									entry.SetComplete(true);
								}
							}
						}
					}
					contentIterator.close();
				}
				else if (nodeInfo.getDisplayName().Contains("sequence"))
				{
					AxisIterator elementIterator = nodeInfo.iterateAxis((byte)3);
					while (elementIterator.moveNext())
					{
						NodeInfo element = (NodeInfo)elementIterator.current();
						if (!element.getDisplayName().Contains("element"))
						{
							continue;
						}
						AxisIterator attributeIterator = element.iterateAxis((byte)2);
						concept = new ConceptItem();
						while (attributeIterator.moveNext())
						{
							NodeInfo attribute = (NodeInfo)attributeIterator.current();
							if (attribute.getDisplayName().Contains("maxOccurs"))
							{
								concept.SetTag(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("minOccurs"))
							{
								concept.SetVersion(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("ref"))
							{
								concept.SetDescription(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("name"))
							{
								concept.SetName(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("type"))
							{
								concept.SetSubstitutionGroup(attribute.getStringValue());
							}
						}
						entry.GetItems().add(concept);
					}
					elementIterator.close();
				}
				else if (String.instancehelper_equalsIgnoreCase(nodeInfo.getLocalPart(), "all"))
				{
					if (concept != null)
					{
						concept.SetTuple(true);
					}
					// Members of a direct all group record only maxOccurs, minOccurs and ref.
					AxisIterator elementIterator = nodeInfo.iterateAxis((byte)3);
					while (elementIterator.moveNext())
					{
						NodeInfo element = (NodeInfo)elementIterator.current();
						if (!element.getDisplayName().Contains("element"))
						{
							continue;
						}
						AxisIterator attributeIterator = element.iterateAxis((byte)2);
						concept = new ConceptItem();
						while (attributeIterator.moveNext())
						{
							NodeInfo attribute = (NodeInfo)attributeIterator.current();
							if (attribute.getDisplayName().Contains("maxOccurs"))
							{
								concept.SetTag(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("minOccurs"))
							{
								concept.SetVersion(attribute.getStringValue());
							}
							else if (attribute.getDisplayName().Contains("ref"))
							{
								concept.SetDescription(attribute.getStringValue());
							}
						}
						entry.GetItems().add(concept);
					}
					elementIterator.close();
				}
				else
				{
					// Only attribute and anyAttribute declarations remain to be read; other
					// children are skipped.
					if (!nodeInfo.getDisplayName().Contains("attribute") && !nodeInfo.getDisplayName().Contains("anyAttribute"))
					{
						continue;
					}
					num = 1;
					AxisIterator flagIterator = nodeInfo.iterateAxis((byte)2);
					while (flagIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)flagIterator.current();
						if ((String.instancehelper_equals(attribute.getDisplayName(), "ref") && attribute.getStringValue().Contains("xbrli")) || attribute.getStringValue().Contains("xlink"))
						{
							entry.SetLocked(true);
							continue;
						}
						if (String.instancehelper_equals(attribute.getDisplayName(), "namespace"))
						{
							entry.SetLabel(attribute.getStringValue());
							continue;
						}
						if (String.instancehelper_equals(attribute.getDisplayName(), "name") && String.instancehelper_equals(attribute.getStringValue(), "id"))
						{
							continue;
						}
						if (String.instancehelper_equals(attribute.getDisplayName(), "type") && (String.instancehelper_equals(attribute.getStringValue(), "ID") || String.instancehelper_equals(attribute.getStringValue(), "xsd:ID") || String.instancehelper_equals(attribute.getStringValue(), "xs:ID")))
						{
							continue;
						}
						if (String.instancehelper_equals(attribute.getDisplayName(), "use"))
						{
							if (String.instancehelper_equals(attribute.getStringValue(), "prohibited"))
							{
								entry.SetNested(true);
								entry.SetComplete(true);
							}
						}
						else
						{
							entry.SetComplete(true);
						}
					}
				}
			}
			if (num != 0)
			{
				entry.SetComplete(true);
			}
			// Closed here on behalf of the caller, which passes in a fresh child iterator.
			axisIterator.close();
			logger.log(org.apache.log4j.Level.INFO, "Exiting readTypeReference method of SchemaModel");
		}

		/// <summary>
		/// Adds the string value of each enumeration child to entry.GetKeys, in document order with
		/// duplicates kept. The display name must equal enumeration exactly, so a prefixed child
		/// such as xs:enumeration is not collected.
		/// </summary>
		private void ReadEnumeratedValue(FactEntry entry, NodeInfo node)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readEnumaratedValue method of SchemaModel");
			AxisIterator axisIterator = node.iterateAxis((byte)3);
			while (axisIterator.moveNext())
			{
				NodeInfo nodeInfo = (NodeInfo)axisIterator.current();
				if (String.instancehelper_equals(nodeInfo.getDisplayName(), "enumeration"))
				{
					entry.GetKeys().add(nodeInfo.getStringValue());
				}
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readEnumaratedValue method of SchemaModel");
		}

		/// <summary>
		/// Adds one Note per include element found at any depth to document.Roles, carrying its
		/// schemaLocation as the Note's text. An include without schemaLocation still adds a Note,
		/// with no text set. LoadDocument relies on a non-empty Roles to set IsDefault.
		/// </summary>
		private void ReadIncludeElement(LocalDao localDao, Document document)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readIncludeElement method of SchemaModel");
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := //include | //xs:include | //xsd:include return $x");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						Note note = new Note();
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("schemaLocation"))
							{
								note.SetText(nodeInfo2.getStringValue());
							}
						}
						document.Roles.add(note);
					}
				}
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in readIncludeElement method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readIncludeElement method of SchemaModel");
		}

		/// <summary>
		/// Returns true when the namespace equals, as a whole string, an entry of the list from
		/// SharedDAO.getNameSpaceList or the href of any taxonomy in SharedDAO.getTaxonomiesDetail.
		/// The hrefs are appended to the list returned by getNameSpaceList before the lookup.
		/// </summary>
		private bool CheckTargetNamespace(string toCheck)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering checkTargetNamespace method of SchemaModel");
			java.util.List arrayList = SharedDAO.getNameSpaceList();
			for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
			{
				arrayList.add(((ResourceRef)SharedDAO.getTaxonomiesDetail().get(i)).GetHref());
			}
			if (arrayList.contains(toCheck))
			{
				logger.log(org.apache.log4j.Level.INFO, "Exiting checkTargetNamespace method of SchemaModel");
				return true;
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting checkTargetNamespace method of SchemaModel");
			return false;
		}

		/// <summary>
		/// Decides whether a file counts as imported. If any shared href ends with the file name,
		/// it returns true at once. Otherwise it scans the Index2 keys written by ReadRoot, shaped
		/// namespace~fileName, and returns the Boolean of the last key whose file part equals the
		/// name; with no match the result is false.
		/// </summary>
		private bool CheckImportFlag(string fileName, LocalDao localDao)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering checkImportFlag method of SchemaModel");
			java.util.Iterator iterator = localDao.Index2().keySet().iterator();
			int num = 0;
			for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
			{
				// endsWith is a plain suffix test: for fileName a.xsd, both dir/a.xsd and
				// dir/ba.xsd match.
				if (String.instancehelper_endsWith((string)SharedDAO.getHrefList().get(i), fileName))
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting checkImportFlag method of SchemaModel");
					return true;
				}
			}
			while (iterator.hasNext())
			{
				string text = (string)iterator.next();
				// The file part is the text after the first tilde, so key ns~a.xsd gives a.xsd. A
				// key with no tilde gives indexOf -1, and the whole key is compared.
				if (String.instancehelper_equals(String.instancehelper_substring(text, String.instancehelper_indexOf(text, "~") + 1), fileName))
				{
					num = ((java.lang.Boolean)localDao.Index2().get(text)).booleanValue() ? 1 : 0;
				}
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting checkImportFlag method of SchemaModel");
			return num != 0;
		}

		/// <summary>
		/// Copies every attribute of the schema root into document.Parent as two parallel lists:
		/// names go to GetNodes and values to GetLinks, at the same index. It also derives
		/// document.Prefix from attributes that share a value, and records in Index2 whether the
		/// targetNamespace is already known to SharedDAO. A root that is missing or does not match
		/// leaves both lists empty.
		/// </summary>
		private ElementCollection ReadRoot(string path, LocalDao localDao, Document document)
		{
			ElementCollection elementCollection = new ElementCollection();
			try
			{
				logger.log(org.apache.log4j.Level.INFO, "Entering readRoot method of SchemaModel");
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema | /xs:schema | /schema return $x");
				// Maps each attribute value to the first attribute name that carried it.
				java.util.HashMap hashMap = new java.util.HashMap();
				if (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					org.w3c.dom.NamedNodeMap attributes = saxonXQItem.getNode().getAttributes();
					for (int i = 0; i < attributes.getLength(); i++)
					{
						string nodeName = attributes.item(i).getNodeName();
						string nodeValue = attributes.item(i).getNodeValue();
						elementCollection.GetNodes().add(nodeName);
						elementCollection.GetLinks().add(nodeValue);
						// When a value repeats, Prefix gets the current name if the earlier holder
						// was targetNamespace, and the earlier name otherwise. For example,
						// targetNamespace="n" followed by an attribute named xmlns:t with value n
						// gives xmlns:t. Two unrelated attributes with equal values also set
						// Prefix, to the earlier name, and a later repeat overwrites it.
						if (hashMap.containsKey(nodeValue))
						{
							if (String.instancehelper_equals((string)hashMap.get(nodeValue), "targetNamespace"))
							{
								document.Prefix(nodeName);
							}
							else
							{
								document.Prefix((string)hashMap.get(nodeValue));
							}
						}
						else
						{
							hashMap.put(nodeValue, nodeName);
						}
						if (String.instancehelper_equals(attributes.item(i).getNodeName(), "targetNamespace"))
						{
							// The key has the form namespace~fileName, which CheckImportFlag
							// splits on the first tilde. The stored value says whether
							// CheckTargetNamespace knows the namespace.
							localDao.Index2().put(nodeValue + "~" + FileStructure.GetFileName(path), java.lang.Boolean.valueOf(this.CheckTargetNamespace(attributes.item(i).getNodeValue())));
						}
					}
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in readRoot method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readRoot method of SchemaModel");
			return elementCollection;
		}

		/// <summary>
		/// Returns true at the first result; a failed query is logged and gives false.
		/// </summary>
		private bool CheckSchemaElement()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering chkSchemaElement method of SchemaModel");
			try
			{
				// Yields a result only when a schema element has a parent element, so a schema
				// nested inside another element sets HasNestedSchema.
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $sch := //*[name() = 'schema' or name() = 'xs:schema'  or name() = 'xsd:schema'] return if($sch/parent::*/name())then('error')else()");
				if (xqResultSequence.next())
				{
					return true;
				}
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in chkSchemaElement method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting chkSchemaElement method of SchemaModel");
			return false;
		}

		/// <summary>
		/// Collects each roleType under the root's annotation/appinfo into a Context: id goes to
		/// Identifier, roleURI to Scheme, definition text to Period, and each usedOn text to
		/// Segments. For each usedOn, namespaces whose prefix is not found inside any root
		/// attribute name are added to GetEntries. An item that is not a node still adds an empty
		/// Context.
		/// </summary>
		private java.util.ArrayList ReadRoleTypeData(Document document)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readRoleTypeData method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x :=/xsd:schema/xsd:annotation/xsd:appinfo/link:roleType | /schema/annotation/appinfo/roleType | /xs:schema/xs:annotation/xs:appinfo/link:roleType | /schema/annotation/appinfo/link:roleType return $x");
				while (xqResultSequence.next())
				{
					Context context = new Context();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							// id is matched by substring and checked before roleURI. SetLine runs
							// inside this loop, so a roleType with no attributes keeps the
							// Context's default line.
							if (nodeInfo2.getDisplayName().Contains("id"))
							{
								context.SetIdentifier(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("roleURI"))
							{
								context.SetScheme(nodeInfo2.getStringValue());
							}
							context.SetLine(nodeInfo.getLineNumber());
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis((byte)3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
							if (String.instancehelper_equals(nodeInfo3.getDisplayName(), "definition") || String.instancehelper_equals(nodeInfo3.getDisplayName(), "link:definition"))
							{
								context.SetPeriod(nodeInfo3.getStringValue());
							}
							if (!nodeInfo3.getDisplayName().Contains("usedOn") && !nodeInfo3.getDisplayName().Contains("link:usedOn"))
							{
								continue;
							}
							context.GetSegments().add(nodeInfo3.getStringValue());
							// The namespace axis yields every namespace in scope on the usedOn
							// element, inherited ones and the xml prefix included.
							AxisIterator namespaceIterator = nodeInfo3.iterateAxis((byte)8);
							while (namespaceIterator.moveNext())
							{
								bool found = false;
								NodeInfo nodeInfo4 = (NodeInfo)namespaceIterator.current();
								if (nodeInfo4.getDisplayName() != null && nodeInfo4.getDisplayName() != "")
								{
									string displayName = nodeInfo4.getDisplayName();
									string stringValue = nodeInfo4.getStringValue();
									try
									{
										for (int i = 0; i < document.Parent.GetNodes().size(); i++)
										{
											string text = (string)document.Parent.GetNodes().get(i);
											// The test is a substring match against root attribute
											// names, so a prefix counts as found if it appears
											// anywhere in one; for example, prefix get is found
											// because targetNamespace contains it. Found prefixes
											// are not recorded. The others add their namespace URI
											// once per usedOn, so duplicates across usedOn
											// elements are kept.
											if (text.Contains(displayName))
											{
												found = true;
											}
										}
										if (!found)
										{
											context.GetEntries().add(stringValue);
										}
									}
									catch (System.Exception)
									{
									}
								}
							}
						}
						axisIterator.close();
					}
					arrayList.add(context);
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in readRoleTypeData method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			// Any roleType at all sets HasRoleTypes.
			if (arrayList.size() > 0)
			{
				document.HasRoleTypes(true);
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readRoleTypeData method of SchemaModel");
			return arrayList;
		}

		/// <summary>
		/// True when the document contains an element declaration at any depth, top-level or local;
		/// a failed query gives false.
		/// </summary>
		private bool IsInvalidElement()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering isInvalidElement method of SchemaModel");
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := //element | //xs:element | //xsd:element return $x");
				if (xqResultSequence.next())
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting isInvalidElement method of SchemaModel");
					return true;
				}
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in isInvalidElement method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting isInvalidElement method of SchemaModel");
			return false;
		}

		/// <summary>
		/// Collects arcroleType definitions the same way as role types, with cyclesAllowed kept in
		/// Title and definitions in Arcs. Any match sets HasArcroleTypes.
		/// </summary>
		private java.util.ArrayList ReadArcRoleTypeData(Document document)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readArcRoleTypeData method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema/xsd:annotation/xsd:appinfo/link:arcroleType | /xs:schema/xs:annotation/xs:appinfo/xs:arcroleType | /schema/annotation/appinfo/arcroleType | /schema/annotation/appinfo/link:arcroleType return $x");
				while (xqResultSequence.next())
				{
					LinkGroup2 linkGroup = new LinkGroup2();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							// id, roleURI and cyclesAllowed are matched by substring, in that
							// order.
							if (nodeInfo2.getDisplayName().Contains("id"))
							{
								linkGroup.Id(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("roleURI"))
							{
								linkGroup.Name(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("cyclesAllowed"))
							{
								linkGroup.Title = nodeInfo2.getStringValue();
							}
						}
						axisIterator.close();
						axisIterator = nodeInfo.iterateAxis((byte)3);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
							if (String.instancehelper_equals(nodeInfo3.getDisplayName(), "definition") || String.instancehelper_equals(nodeInfo3.getDisplayName(), "link:definition"))
							{
								linkGroup.Arcs.add(nodeInfo3.getStringValue());
							}
							// usedOn texts go to Locators, and unmatched namespace URIs go to
							// Items, using the same prefix test as ReadRoleTypeData.
							if (nodeInfo3.getDisplayName().Contains("usedOn") || nodeInfo3.getDisplayName().Contains("link:usedOn"))
							{
								linkGroup.Locators.add(nodeInfo3.getStringValue());
								AxisIterator namespaceIterator = nodeInfo3.iterateAxis((byte)8);
								while (namespaceIterator.moveNext())
								{
									bool found = false;
									NodeInfo nodeInfo4 = (NodeInfo)namespaceIterator.current();
									if (nodeInfo4.getDisplayName() != null && nodeInfo4.getDisplayName() != "")
									{
										string displayName = nodeInfo4.getDisplayName();
										string stringValue = nodeInfo4.getStringValue();
										try
										{
											for (int i = 0; i < document.Parent.GetNodes().size(); i++)
											{
												string text = (string)document.Parent.GetNodes().get(i);
												if (text.Contains(displayName))
												{
													found = true;
												}
											}
											if (!found)
											{
												linkGroup.Items.add(stringValue);
											}
										}
										catch (System.Exception)
										{
										}
									}
								}
							}
							// Order is the arcroleType's line number, set once per child node, so
							// an arcroleType with no child nodes keeps the default order.
							linkGroup.Order = nodeInfo.getLineNumber();
						}
						axisIterator.close();
					}
					arrayList.add(linkGroup);
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in readArcRoleTypeData method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readArcRoleTypeData method of SchemaModel");
			if (arrayList.size() > 0)
			{
				document.HasArcroleTypes(true);
			}
			return arrayList;
		}

		/// <summary>
		/// True when a redefine element appears anywhere in the document; a failed query gives
		/// false.
		/// </summary>
		private bool IsRedefine()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering isRedefine method of SchemaModel");
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := //redefine | //xs:redefine | //xsd:redefine return $x");
				if (xqResultSequence.next())
				{
					logger.log(org.apache.log4j.Level.INFO, "Exiting isRedefine method of SchemaModel");
					return true;
				}
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in isRedefine method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting isRedefine method of SchemaModel");
			return false;
		}

		/// <summary>
		/// Turns each top-level element declaration into a ConceptItem holding its node, its line
		/// number in Order, and its attribute values mapped to setters by name. A substitution
		/// group ending in :tuple also reads nested child concepts through ReadSequence. A
		/// restriction base inside a nested simpleType replaces the stored type. The document flags
		/// HasItemsOrTuples, IsValid2 and HasOnlyRoleTypes are set from what is found.
		/// </summary>
		private java.util.ArrayList ReadElementData(Document document)
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readElementData method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			try
			{
				// Only direct children of the root are matched; nested declarations are reached
				// only through ReadSequence, for tuple elements.
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema/xsd:element | /xsd:schema/xs:element | /schema/element | /xs:schema/xs:element return $x");
				while (xqResultSequence.next())
				{
					ConceptItem concept = new ConceptItem();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						concept.SetNode(nodeInfo);
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							// Names are tested in this order with substring matches, and the first
							// match decides: id, name, a name ending in type, substitutionGroup,
							// abstract, nillable, periodType, balance, form, typedDomainRef,
							// us-gaap-att:deprecatedDate. Attributes that match none go to
							// GetSettings, which keeps only the last such name and value.
							if (nodeInfo2.getDisplayName().Contains("id"))
							{
								concept.SetCode(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("name"))
							{
								concept.SetName(nodeInfo2.getStringValue());
							}
							else if (String.instancehelper_endsWith(nodeInfo2.getDisplayName(), "type"))
							{
								// A type value with a leading or trailing space sets Required and
								// is stored trimmed; for example, " xbrli:stringItemType" stores
								// xbrli:stringItemType with Required set.
								if (String.instancehelper_startsWith(nodeInfo2.getStringValue(), " ") || String.instancehelper_endsWith(nodeInfo2.getStringValue(), " "))
								{
									concept.SetRequired(true);
								}
								concept.SetSubstitutionGroup(String.instancehelper_trim(nodeInfo2.getStringValue()));
							}
							else if (nodeInfo2.getDisplayName().Contains("substitutionGroup"))
							{
								concept.SetPeriodType(nodeInfo2.getStringValue());
								// A substitution group ending in ":tuple" makes the element's
								// nested complexType be read into child concepts. Any group ending
								// in ":tuple" or ":item" marks the document through HasItemsOrTuples.
								if (String.instancehelper_endsWith(nodeInfo2.getStringValue(), ":tuple"))
								{
									document.HasItemsOrTuples = true;
									// ReadSequence receives the element's own item and scans its
									// element children for a complexType.
									concept.SetChildren(this.ReadSequence(concept, saxonXQItem));
								}
								else if (String.instancehelper_endsWith(nodeInfo2.getStringValue(), ":item"))
								{
									document.HasItemsOrTuples = true;
								}
								else if (String.instancehelper_endsWith(nodeInfo2.getStringValue(), ":part"))
								{
									document.IsValid2 = true;
								}
							}
							else if (nodeInfo2.getDisplayName().Contains("abstract"))
							{
								concept.SetNamespaceUri(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("nillable"))
							{
								concept.SetBalance(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("periodType"))
							{
								concept.SetLabel(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("balance"))
							{
								concept.SetUnit(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("form"))
							{
								concept.SetReference(nodeInfo2.getStringValue());
							}
							else if (String.instancehelper_endsWith(nodeInfo2.getDisplayName(), "typedDomainRef"))
							{
								if (String.instancehelper_equals(nodeInfo2.getStringValue(), ""))
								{
									concept.SetDocumentation("NULL");
								}
								concept.SetDocumentation(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("us-gaap-att:deprecatedDate"))
							{
								concept.SetValue(nodeInfo2.getStringValue());
							}
							else
							{
								concept.GetSettings().SetName(nodeInfo2.getDisplayName());
								concept.GetSettings().SetValue(nodeInfo2.getStringValue());
							}
							// Order is the element's line number, set once per attribute, so an
							// element with no attributes keeps the default.
							concept.SetOrder(nodeInfo.getLineNumber());
						}
						axisIterator.close();
						// Only a restriction base inside a direct simpleType child is read.
						// Because attributes are processed first, this base overwrites the value
						// taken from the type attribute.
						if (nodeInfo.hasChildNodes())
						{
							axisIterator = nodeInfo.iterateAxis((byte)3);
							while (axisIterator.moveNext())
							{
								NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
								if (!nodeInfo3.getDisplayName().Contains("simpleType"))
								{
									continue;
								}
								AxisIterator typeIterator = nodeInfo3.iterateAxis((byte)3);
								while (typeIterator.moveNext())
								{
									NodeInfo nodeInfo4 = (NodeInfo)typeIterator.current();
									if (nodeInfo4.getDisplayName().Contains("restriction"))
									{
										AxisIterator baseIterator = nodeInfo4.iterateAxis((byte)2);
										while (baseIterator.moveNext())
										{
											NodeInfo nodeInfo5 = (NodeInfo)baseIterator.current();
											if (String.instancehelper_equals(nodeInfo5.getDisplayName(), "base"))
											{
												concept.SetSubstitutionGroup(nodeInfo5.getStringValue());
											}
										}
									}
								}
								typeIterator.close();
							}
							axisIterator.close();
						}
					}
					// An empty stored period type, such as one from substitutionGroup="", sets
					// IsValid2. This check runs for every matched item, even one that is not a
					// node.
					if (String.instancehelper_equals(concept.GetPeriodType(), ""))
					{
						document.IsValid2 = true;
					}
					arrayList.add(concept);
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in readElementData method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readElementData method of SchemaModel");
			// HasOnlyRoleTypes marks a schema that declares role or arcrole types but no top-level
			// elements.
			if (document.ArcroleTypes.size() > 0 || document.RoleTypes().size() > 0)
			{
				if (arrayList.size() == 0)
				{
					document.HasOnlyRoleTypes = true;
				}
			}
			return arrayList;
		}

		/// <summary>
		/// Builds one LinkArc per linkbaseRef under the root's annotation/appinfo, with attribute
		/// values mapped by name and the element's line number in Line. Label joins the prefix from
		/// GetBase with the element's own base value, or falls back to the prefix alone when the
		/// element has none.
		/// </summary>
		private java.util.ArrayList ReadLinkBaseRef()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readLinkBaseRef method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			string baseUri = this.GetBase();
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema/xsd:annotation/xsd:appinfo/link:linkbaseRef | /xsd:schema/annotation/appinfo/linkbaseRef | /schema/annotation/appinfo/linkbaseRef  | /xs:schema/xs:annotation/xs:appinfo/link:linkbaseRef  return $x");
				while (xqResultSequence.next())
				{
					LinkArc linkArc = new LinkArc();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							// Tests run in this order with substring matches: type, href, exact
							// role or xlink:role, arcRole, base. The first match wins, so
							// xlink:type lands in ArcRole and xlink:href in Href.
							if (nodeInfo2.getDisplayName().Contains("type"))
							{
								linkArc.ArcRole(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("href"))
							{
								linkArc.Href(nodeInfo2.getStringValue());
							}
							else if (String.instancehelper_equals(nodeInfo2.getDisplayName(), "role") || String.instancehelper_equals(nodeInfo2.getDisplayName(), "xlink:role"))
							{
								linkArc.Role(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("arcRole"))
							{
								linkArc.Type(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("base"))
							{
								// Example: with GetBase returning dir/ and xml:base="lb/" on the
								// element, Label becomes dir/lb/; with GetBase empty, it is lb/.
								if (!String.instancehelper_equals(baseUri, ""))
								{
									linkArc.Label = baseUri + nodeInfo2.getStringValue();
								}
								else
								{
									linkArc.Label = nodeInfo2.getStringValue();
								}
							}
							linkArc.Line(nodeInfo.getLineNumber());
						}
						axisIterator.close();
					}
					// An element without its own base still gets the schema-level prefix, so Label
					// stays empty only when both are empty.
					if (linkArc.Label == null || String.instancehelper_equals(linkArc.Label, ""))
					{
						if (!String.instancehelper_equals(baseUri, ""))
						{
							linkArc.Label = baseUri;
						}
					}
					arrayList.add(linkArc);
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in ExitingreadLinkBaseRef method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "ExitingreadLinkBaseRef method of SchemaModel");
			return arrayList;
		}

		/// <summary>
		/// Records each top-level attribute declaration as a SourceLocator: line number, the
		/// element's display name in Path, name in FileName and type in Label. Only exact
		/// unprefixed name and type attributes are read. A failed query is printed and returns the
		/// entries gathered so far.
		/// </summary>
		private java.util.List ReadAttributeData(Document document)
		{
			java.util.ArrayList arrayList = new java.util.ArrayList();
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema/xsd:attribute | /xsd:schema/xs:attribute | /schema/attribute | /xs:schema/xs:attribute return $x");
				while (xqResultSequence.next())
				{
					SourceLocator sourceLocator = new SourceLocator();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						sourceLocator.SetLineNumber(nodeInfo.getLineNumber());
						sourceLocator.SetPath(nodeInfo.getDisplayName());
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (String.instancehelper_equals(nodeInfo2.getDisplayName(), "name"))
							{
								sourceLocator.SetFileName(nodeInfo2.getStringValue());
							}
							else if (String.instancehelper_equals(nodeInfo2.getDisplayName(), "type"))
							{
								sourceLocator.SetLabel(nodeInfo2.getStringValue());
							}
						}
					}
					arrayList.add(sourceLocator);
				}
			}
			catch (XQException exception)
			{
				exception.printStackTrace();
			}
			return arrayList;
		}

		/// <summary>
		/// Derives a directory-style base from base attributes on the schema's annotation and on
		/// its appinfo children. Each value is cut after its last slash, and a result shorter than
		/// two characters becomes empty. An annotation's own base replaces what has been built so
		/// far, while each appinfo base is appended to it.
		/// </summary>
		private string GetBase()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering getBase method of SchemaModel");
			string text2 = "";
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema/xsd:annotation | /xsd:schema/annotation | /schema/annotation | /xs:schema/xs:annotation  return $x");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (!(saxonXQItem.getSaxonItem() is NodeInfo))
					{
						continue;
					}
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
					while (axisIterator.moveNext())
					{
						NodeInfo attribute = (NodeInfo)axisIterator.current();
						if (attribute.getDisplayName().Contains("base"))
						{
							string stringValue = attribute.getStringValue();
							try
							{
								// Examples: a/b/c.xsd gives a/b/; /c.xsd gives /, which is too
								// short and becomes empty; c.xsd has no slash, so LastIndexOf is
								// -1 and the result is empty.
								text2 = stringValue.Substring(0, stringValue.LastIndexOf("/") + 1);
								if (text2.Length < 2)
								{
									text2 = "";
								}
							}
							catch (System.Exception)
							{
							}
						}
					}
					axisIterator = nodeInfo.iterateAxis((byte)3);
					while (axisIterator.moveNext())
					{
						NodeInfo child = (NodeInfo)axisIterator.current();
						if (!child.getDisplayName().Contains("appinfo"))
						{
							continue;
						}
						AxisIterator attributeIterator = child.iterateAxis((byte)2);
						while (attributeIterator.moveNext())
						{
							NodeInfo attribute = (NodeInfo)attributeIterator.current();
							if (!attribute.getDisplayName().Contains("base"))
							{
								continue;
							}
							string text = attribute.getStringValue();
							try
							{
								text = text.Substring(0, text.LastIndexOf("/") + 1);
								if (text.Length < 2)
								{
									text = "";
								}
							}
							catch (System.Exception)
							{
							}
							// Example: an annotation base of a/x followed by an appinfo base of
							// b/y gives a/ and then a/b/.
							text2 = text2 + text;
						}
					}
				}
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in getBase method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting getBase method of SchemaModel");
			return text2;
		}

		/// <summary>
		/// Lists each top-level import as a LinkReference2, with schemaLocation in Value, namespace
		/// in Name and the import's line number in Depth. schemaLocation is tested first, and an
		/// item that is not a node still adds an empty entry.
		/// </summary>
		private java.util.ArrayList ReadNameSpaceData()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readNameSpaceData method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema/xsd:import | /xs:schema/xs:import | /schema/import | /schema/xs:import | /xsd:schema/import return $x");
				while (xqResultSequence.next())
				{
					LinkReference2 linkReference = new LinkReference2();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("schemaLocation"))
							{
								linkReference.SetValue(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("namespace"))
							{
								linkReference.SetName(nodeInfo2.getStringValue());
							}
						}
						axisIterator.close();
						linkReference.SetDepth(nodeInfo.getLineNumber());
					}
					arrayList.add(linkReference);
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in readNameSpaceData method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readNameSpaceData method of SchemaModel");
			return arrayList;
		}

		/// <summary>
		/// Collects complexType declarations at the top level, and those directly inside top-level
		/// elements, as FactEntry objects. Each gets its name in Concept, Empty when mixed is true,
		/// its line number in Position, and its parent in Node, which is the schema root or the
		/// enclosing element. ReadTypeReference then reads the content model from a fresh child
		/// iterator.
		/// </summary>
		private java.util.ArrayList ReadComplexTypeData()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readComplexTypeData method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema/xsd:complexType |/xsd:schema/xsd:element/xsd:complexType  | /schema/element/complexType  | /xsd:schema/complexType  | /schema/complexType  | /xs:schema/xs:complexType  return $x");
				while (xqResultSequence.next())
				{
					FactEntry factEntry = new FactEntry();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							// Any attribute whose name contains name fills Concept; mixed is
							// checked only when name did not match.
							if (nodeInfo2.getDisplayName().Contains("name"))
							{
								factEntry.SetConcept(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("mixed") && String.instancehelper_equals(nodeInfo2.getStringValue(), "true"))
							{
								factEntry.SetEmpty(true);
							}
						}
						axisIterator.close();
						this.ReadTypeReference(factEntry, nodeInfo.iterateAxis((byte)3));
						factEntry.SetPosition(nodeInfo.getLineNumber());
						factEntry.SetNode(nodeInfo.getParent());
					}
					arrayList.add(factEntry);
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in readComplexTypeData method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readComplexTypeData method of SchemaModel");
			return arrayList;
		}

		/// <summary>
		/// Collects simpleType declarations at the top level, and those directly inside top-level
		/// elements, as ValidationMessage objects: name in Text, id in Code, Dismissed when mixed
		/// is true, and the line number in Level. A failed query is logged without a stack trace
		/// and returns what was read so far.
		/// </summary>
		private java.util.List ReadSimpleElementTypeData()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering readSimpleElementTypeData method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := /xsd:schema/xsd:simpleType |/xsd:schema/xsd:element/xsd:simpleType  | /schema/element/simpleType  | /xsd:schema/simpleType  | /schema/simpleType  | /xs:schema/xs:simpleType  return $x");
				while (xqResultSequence.next())
				{
					ValidationMessage validationMessage = new ValidationMessage();
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						AxisIterator axisIterator = nodeInfo.iterateAxis((byte)2);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("name"))
							{
								validationMessage.SetText(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("id"))
							{
								validationMessage.SetCode(nodeInfo2.getStringValue());
							}
							else if (nodeInfo2.getDisplayName().Contains("mixed") && String.instancehelper_equals(nodeInfo2.getStringValue(), "true"))
							{
								validationMessage.SetDismissed(true);
							}
						}
						axisIterator.close();
						validationMessage.SetLevel(nodeInfo.getLineNumber());
					}
					arrayList.add(validationMessage);
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in readSimpleElementTypeData method of SchemaModel:", exception);
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting readSimpleElementTypeData method of SchemaModel");
			return arrayList;
		}

		/// <summary>
		/// True when any element carries xml:base. The result feeds document.HasXmlBase.
		/// </summary>
		private bool CheckBaseAttribute()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering chkbaseAttribute method of SchemaModel");
			int num = 0;
			try
			{
				// The @xml:base step matches the attribute in the XML namespace, whatever prefix
				// the file itself uses for it.
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := //*/@xml:base return $x");
				if (xqResultSequence.next())
				{
					num = 1;
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in chkbaseAttribute method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting chkbaseAttribute method of SchemaModel");
			return num != 0;
		}

		/// <summary>
		/// Returns the display names of all elements whose xlink:type is resource, extended, arc or
		/// locator, in document order with repeats kept. An empty list means none were found or the
		/// query failed.
		/// </summary>
		private java.util.ArrayList GetEmbeddedLink()
		{
			logger.log(org.apache.log4j.Level.INFO, "Entering getEmbededLink method of SchemaModel");
			java.util.ArrayList arrayList = new java.util.ArrayList();
			try
			{
				XQResultSequence xqResultSequence = this.expression.executeQuery("let $x := //*[@xlink:type = 'resource' or @xlink:type = 'extended' or @xlink:type = 'arc' or @xlink:type = 'locator'] return $x");
				while (xqResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqResultSequence.getItem();
					if (saxonXQItem.getSaxonItem() is NodeInfo)
					{
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						arrayList.add(nodeInfo.getDisplayName());
					}
				}
				xqResultSequence.close();
			}
			catch (XQException exception)
			{
				logger.log(org.apache.log4j.Level.ERROR, "Error in getEmbededLink method of SchemaModel:", exception);
				exception.printStackTrace();
			}
			logger.log(org.apache.log4j.Level.INFO, "Exiting getEmbededLink method of SchemaModel");
			return arrayList;
		}
	}
}
