/*
 * Holds private checks that XsdElementValidator runs on one element declaration (a ConceptItem) or
 * on a name or namespace string. Each check returns a small integer code, and what 0 and 1 mean
 * differs from method to method as each summary states. The methods don't call one another. They
 * share the logger, the document field whose SchemaDocuments() list backs every DTS lookup, and
 * the SharedDAO lists of allowed item types and namespaces. Lookups build a ConceptItem probe with
 * one field set and rely on List.contains and indexOf, so their matches follow ConceptItem's
 * equality. Text fields such as GetPeriodType and GetDocumentation are read as type names and URIs
 * and split on ':' or '#'.
 */
using System;
using System.Runtime.CompilerServices;
using org.apache.log4j;
using java.lang;
using java.util;
using synobex.xbrl.validator.dao;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XsdElementValidator:java.lang.Object
	{
		/// <summary>Method check whether the item type of the element is one of the allowed item types.</summary>
		/// <param name="xsdElement">
		/// Object of ConceptItem.
		/// </param>
		/// <returns>
		/// return 0 -> if item type is as per specification, 2 -> if the referenced type only holds numeric parts and is no fraction, else return 1.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckItemType(ConceptItem xsdElement)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering chkItemType method, which takes XsdElement as parameter,of XsdELementValidator");
			// flag becomes 1 once itmTyp is found in the allowed list; itmTyp stays empty when no
			// branch below resolves a type.
			int flag = 0;
			string itmTyp = "";
			ConceptItem findElement = new ConceptItem();
			// An empty GetPeriodType, or one ending in "tuple", needs no item-type check and
			// passes at once with 0.
			if (java.lang.String.instancehelper_equals(xsdElement.GetPeriodType(), ""))
			{
				return 0;
			}
			
			if (java.lang.String.instancehelper_endsWith(xsdElement.GetPeriodType(), "tuple"))
			{
				return 0;
			}
			
			// endsWith is case-sensitive, so "hypercubeItem" and "dimensionItem" need their own
			// tests, because neither ends in lowercase "item". Any value ending in "part" is
			// handled the same way as an item.
			if (java.lang.String.instancehelper_endsWith(xsdElement.GetPeriodType(), "item") || java.lang.String.instancehelper_endsWith(xsdElement.GetPeriodType(), "hypercubeItem") || java.lang.String.instancehelper_endsWith(xsdElement.GetPeriodType(), "dimensionItem") || java.lang.String.instancehelper_endsWith(xsdElement.GetPeriodType(), "part"))
			{
				// With a prefix, e.g. "xbrli:monetaryItemType", only the text before the first
				// colon picks the path; for an xbrli prefix the local part "monetaryItemType"
				// becomes itmTyp.
				if (java.lang.String.instancehelper_contains(xsdElement.GetSubstitutionGroup(), (CharSequence) ":"))
				{
					string prefix = java.lang.String.instancehelper_substring(xsdElement.GetSubstitutionGroup(), 0, java.lang.String.instancehelper_indexOf(xsdElement.GetSubstitutionGroup(), ":"));
					if (java.lang.String.instancehelper_equals(prefix, "xbrli"))
					{
						itmTyp = java.lang.String.instancehelper_substring(xsdElement.GetSubstitutionGroup(), java.lang.String.instancehelper_indexOf(xsdElement.GetSubstitutionGroup(), ":") + 1);
					}
					else
					{
						//Find base type for the one whose type of Concept does not belong to XBRLI or XLINK.
						string typeRef = TypeResolver.CheckXsdTypeExistAndReturnRequiredNS(xsdElement.GetSubstitutionGroup(), document);
						// When the resolver finds the type, the text after its first colon is
						// kept; with no colon indexOf gives -1, so the whole returned string is
						// used.
						if (typeRef != null)
						{
							itmTyp = java.lang.String.instancehelper_substring(typeRef, java.lang.String.instancehelper_indexOf(typeRef, ":") + 1);
						}
						else
						{
							
							// Fallback when the resolver returns null: every complex type of every
							// schema document is scanned for one whose GetConcept equals the local
							// part of the substitution group. The first match ends the method with
							// 0 or 2, and no match leaves itmTyp empty.
							for (int i = 0; i < document.SchemaDocuments().size(); i++)
							{
								for (int j = 0; j < ((Document) document.SchemaDocuments().get(i)).ComplexTypes.size(); j++)
								{
									// contn starts at 1 and drops to 0 as soon as one member is
									// not "decimal", "float" or "double".
									int contn = 1;
									if (java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(xsdElement.GetSubstitutionGroup(), java.lang.String.instancehelper_indexOf(xsdElement.GetSubstitutionGroup(), ":") + 1, java.lang.String.instancehelper_length(xsdElement.GetSubstitutionGroup())), (System.Object) ((FactEntry) ((Document) document.SchemaDocuments().get(i)).ComplexTypes.get(j)).GetConcept()))
									{
										List tmpElements = ((FactEntry) ((Document) document.SchemaDocuments().get(i)).ComplexTypes.get(j)).GetItems();
										// Only a complex type with two or more members can yield
										// 2. E.g. members decimal and decimal, on an element whose
										// data type isn't "fractionItemType", return 2. A
										// single-member type, or one holding a "string" member,
										// falls through to 0.
										if (tmpElements.size() > 1)
										{
											for (int k = 0; k < tmpElements.size(); k++)
											{
												string ty = ((ConceptItem) tmpElements.get(k)).GetSubstitutionGroup();
												if ((!java.lang.String.instancehelper_equals(ty, "decimal")) && (!java.lang.String.instancehelper_equals(ty, "float")) && (!java.lang.String.instancehelper_equals(ty, "double")))
												{
													contn = 0;
													break;
												}
											}
											if (contn != 0)
											{
												// A null data type counts as not fractional, so it
												// also yields 2.
												if (xsdElement.GetDataType() == null || !java.lang.String.instancehelper_equals(xsdElement.GetDataType(), "fractionItemType"))
												{
													logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkItemType method, of XsdELementValidator,return 2");
													return 2;
												}
											}
										}
										
										logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting  chkItemType method, of XsdELementValidator,return 0");
										return 0;
									}
								}
							}
						}
					}
				}
				else
				{
					// Without a colon, the whole substitution group is taken unchanged as the item
					// type name.
					itmTyp = xsdElement.GetSubstitutionGroup();
				}
			}
			else
			{
				
				// The value ends in none of the item, part or tuple markers, so it is treated as
				// the name of another element. The text after its first colon, or the whole value
				// when there is none, is looked up in every schema document.
				findElement.SetName(java.lang.String.instancehelper_substring(xsdElement.GetPeriodType(), java.lang.String.instancehelper_indexOf(xsdElement.GetPeriodType(), ":") + 1));
				// The loop has no break, so when several documents contain the element, the last
				// one whose declaration ends in "item" sets itmTyp.
				for (int i = 0; i < document.SchemaDocuments().size(); i++)
				{
					if (((Document) document.SchemaDocuments().get(i)).Elements().contains(findElement))
					{
						ConceptItem element = ((ConceptItem) ((Document) document.SchemaDocuments().get(i)).Elements().get(((Document) document.SchemaDocuments().get(i)).Elements().indexOf(findElement)));
						// Only a referenced element whose own GetPeriodType ends in "item"
						// contributes. Its substitution group is resolved as above, but without
						// the complex-type fallback.
						if (java.lang.String.instancehelper_endsWith(element.GetPeriodType(), "item"))
						{
							if (java.lang.String.instancehelper_contains(element.GetSubstitutionGroup(), (CharSequence) ":"))
							{
								string prefix = java.lang.String.instancehelper_substring(element.GetSubstitutionGroup(), 0, java.lang.String.instancehelper_indexOf(element.GetSubstitutionGroup(), ":"));
								if (java.lang.String.instancehelper_equals(prefix, "xbrli"))
								{
									itmTyp = java.lang.String.instancehelper_substring(element.GetSubstitutionGroup(), java.lang.String.instancehelper_indexOf(element.GetSubstitutionGroup(), ":") + 1);
								}
								else
								{
									//Find base type for the one whose type of Concept does not belong to XBRLI or XLINK.
									string typeRef = TypeResolver.CheckXsdTypeExistAndReturnRequiredNS(element.GetSubstitutionGroup(), document);
									if (typeRef != null)
									{
										itmTyp = java.lang.String.instancehelper_substring(typeRef, java.lang.String.instancehelper_indexOf(typeRef, ":") + 1);
										
									}
								}
							}
							else
							{
								itmTyp = element.GetSubstitutionGroup();
							}
						}
					}
				}
			}
			
			// Every pass makes the same contains call on the whole list, so the loop acts as one
			// lookup. With an empty list the loop never runs, flag stays 0 and the method returns
			// 1.
			for (int i = 0; i < SharedDAO.getItemType().size(); i++)
			{
				if (SharedDAO.getItemType().contains(itmTyp))
				{
					flag = 1;
					break;
				}
			}
			
			if (flag == 0)
			{
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkItemType method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
				return 1;
			}
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkItemType method, which takes XsdElement as parameter,of XsdELementValidator,reutrn 0");
			return 0;
		}
		
		/// <summary>Method check whether Element byte length exceeds more than 200 bytes,as per FRD specification.</summary>
		/// <param name="strName">
		/// Element Name as String parameter.
		/// </param>
		/// <returns>
		/// return 0 -> if elemnt byte name with in 200 bytes,else return 1.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckByteLengthOfName(string strName)
		{

			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering chkByteLengthOfName method of XsdELementValidator.");

			try
			{
				// Length is measured in UTF-8 bytes, not characters. 200 ASCII characters give
				// exactly 200 bytes and pass, while 70 characters of three bytes each give 210 and
				// return 1.
				if (java.lang.String.instancehelper_getBytes(strName, "UTF-8").Length > 200)
				{
					logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting chkByteLengthOfName method of XsdELementValidator.");
					return 1;
				}
			}
			catch (System.Exception e)
			{
				// Any exception during encoding is only logged, so the name passes with 0.
				logger.log((org.apache.log4j.Priority) Level.ERROR, (System.Object) "Error in chkByteLengthOfName method of XsdELementValidator:", e);
			}
			
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting chkByteLengthOfName method of XsdELementValidator.");
			return 0;
		}
		
		/// <summary>Method validates whether EscapedItemType is followed and TextBlock label element is present.</summary>
		/// <param name="strElementName">Element Name as String parameter.</param>
		/// <param name="linkBaseRefs">List of linkbase references.</param>
		/// <returns>Return 0 if valid else return 1.</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckLabelForEscapedItemType(string strElementName, List linkBaseRefs)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering chkLabelforEscapedItemType method of XsdELementValidator.");

			try
			{
				// Walks every extended link of every linkbase reference and inspects only those
				// whose node name contains "labelLink"; the first failing label returns 1 at once.
				for (int i = 0; i < linkBaseRefs.size(); ++i)
				{
					for (int j = 0; j < ((ConceptDefinition) linkBaseRefs.get(i)).GetParents().size(); ++j)
					{
						if (java.lang.String.instancehelper_contains(((ExtendedLink) ((ConceptDefinition) linkBaseRefs.get(i)).GetParents().get(j)).getNodeName(), (CharSequence)("labelLink")))
						{
							List arrLocs = ((ExtendedLink) ((ConceptDefinition) linkBaseRefs.get(i)).GetParents().get(j)).getLocNames();
							List arrLabels = ((ExtendedLink) ((ConceptDefinition) linkBaseRefs.get(i)).GetParents().get(j)).getLabels();
							for (int a = 0; a < arrLocs.size(); ++a)
							{
								// A locator matches when the text after the first '#' of its
								// GetNamespaceUri equals the element name; without '#', indexOf
								// gives -1 and the whole value is compared.
								if (java.lang.String.instancehelper_equals(strElementName, (System.Object)java.lang.String.instancehelper_substring(((Locator)arrLocs.get(a)).GetNamespaceUri(), (java.lang.String.instancehelper_indexOf(((Locator)arrLocs.get(a)).GetNamespaceUri(), "#") + 1))))
								{
									string strlabel = ((Locator) arrLocs.get(a)).GetHref();
									 
									// Only these two exact spellings of the text-block marker at
									// the end of the href trigger the label check; other casings
									// pass.
									if (java.lang.String.instancehelper_endsWith(strlabel, "[Text Block]") || java.lang.String.instancehelper_endsWith(strlabel, "[text block]"))
									{
										for (int k = 0; k < arrLabels.size(); ++k)
										{
											// A label fails when the tail of its Id from
											// indexOf("label_") + 1 equals the href and its Value
											// is anything other than the standard label role
											// string. If "label_" is absent, the whole Id is
											// compared.
											if (java.lang.String.instancehelper_equals(strlabel, (System.Object) java.lang.String.instancehelper_substring(((ConceptRef) arrLabels.get(k)).Id(), (java.lang.String.instancehelper_indexOf(((ConceptRef) arrLabels.get(k)).Id(), "label_") + 1)))
												&& !java.lang.String.instancehelper_equals(((ConceptRef) arrLabels.get(k)).Value(), (System.Object) "http://www.xbrl.org/2003/role/label"))
											{
												logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting chkLabelforEscapedItemType method of XsdELementValidator.");
												return 1;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			catch (System.Exception e)
			{
				// Any exception, such as a list member of another type failing its cast, is logged
				// with its stack trace, and the element passes with 0.
				logger.log((org.apache.log4j.Priority) Level.ERROR, (System.Object) "Error in chkLabelforEscapedItemType method of XsdELementValidator:", e);
				java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.log((org.apache.log4j.Priority)Level.INFO, (object)"Exiting chkLabelforEscapedItemType method of XsdELementValidator.");
			return 0;
		}
		
		/// <summary>Method check whether the element form setting is given.</summary>
		/// <param name="xsdElement">
		/// Object of ConceptItem.
		/// </param>
		/// <returns>
		/// return 1-> if element form is set,else return 0.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckFrtaForm(ConceptItem xsdElement)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering if statement chkfrtaform method, which takes XsdElement as parameter,of XsdELementValidator");

			// Any non-empty GetReference value counts as set and yields 1, whatever its content.
			if (!java.lang.String.instancehelper_equals(xsdElement.GetReference(), (System.Object) ""))
			{
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkfrtaform method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
				
				return 1;
			}
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkfrtaform method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}
		
		/// <summary>Method check whether TargetNameSpace is contained in the list of known namespaces.</summary>
		/// <param name="strTargetns">
		/// strTargetns as String.
		/// </param>
		/// <returns>
		/// return 1 -> if TargetNameSpace is known or cannot be checked,else return 0.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int IsNamespaceKnown(string strTargetns)
		{
			try
			{
				// Drops the last path segment before matching: "a.b/c/d" becomes "a.b/c", and a
				// value ending in '/' loses only that slash. With no '/' at all, substring(0, -1)
				// throws and the outer catch returns 1, as it does for any other failure here.
				string temp = java.lang.String.instancehelper_substring(strTargetns, 0, java.lang.String.instancehelper_lastIndexOf(strTargetns, "/"));
				List nameSpaceList = SharedDAO.getNameSpaceList();
				for (int i = 0; i < nameSpaceList.size(); ++i)
				{
					try
					{
						// The test is containment, not equality: any listed namespace that
						// includes the trimmed text counts as known. A failure on one list entry
						// is ignored and the scan moves on.
						if (java.lang.String.instancehelper_contains((string)nameSpaceList.get(i), (CharSequence)temp))
						{
							return 1;
						}
					}
					catch (System.Exception)
					{
					}
				}

			}
			catch (System.Exception)
			{
				return 1;
			}
			// Reached only when no list entry contains the trimmed text, including when the list
			// is empty.
			return 0;
		}
		
		/// <summary>Method check whether the nillable setting of an item or tuple element is missing or false.</summary>
		/// <param name="xsdElement">
		/// Object of ConceptItem.
		/// </param>
		/// <returns>
		/// return 1 -> if nillable is missing or false,else return 0.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckNilable(ConceptItem xsdElement)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering if statement chkNilaable method, which takes XsdElement as parameter,of XsdELementValidator");
			try
			{
				ConceptItem findElement;
				// The six accepted spellings are compared ignoring case. Any other value is passed
				// to GetBaseSubstitutionGroup, and the returned element is tested instead.
				if (!java.lang.String.instancehelper_equalsIgnoreCase(xsdElement.GetPeriodType(), "xbrli:item") && !java.lang.String.instancehelper_equalsIgnoreCase(xsdElement.GetPeriodType(), "xbrli:tuple") && !java.lang.String.instancehelper_equalsIgnoreCase(xsdElement.GetPeriodType(), "item") && !java.lang.String.instancehelper_equalsIgnoreCase(xsdElement.GetPeriodType(), "tuple") && !java.lang.String.instancehelper_equalsIgnoreCase(xsdElement.GetPeriodType(), "xbrl:item") && !java.lang.String.instancehelper_equalsIgnoreCase(xsdElement.GetPeriodType(), "xbrl:tuple"))
				{
					findElement = GetBaseSubstitutionGroup(xsdElement.GetPeriodType());
				}
				else
				{
					findElement = xsdElement;
				}


				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkNilaable method, which takes XsdElement as parameter,of XsdELementValidator,return 1");

				// The second test runs only when the original value, or the returned element's
				// GetPeriodType, is one of the six spellings; otherwise the method returns 0.
				if (java.lang.String.instancehelper_equalsIgnoreCase(findElement.GetPeriodType(), "xbrli:item") || java.lang.String.instancehelper_equalsIgnoreCase(findElement.GetPeriodType(), "xbrli:tuple") || java.lang.String.instancehelper_equalsIgnoreCase(findElement.GetPeriodType(), "item") || java.lang.String.instancehelper_equalsIgnoreCase(findElement.GetPeriodType(), "tuple") || java.lang.String.instancehelper_equalsIgnoreCase(findElement.GetPeriodType(), "xbrl:item") || java.lang.String.instancehelper_equalsIgnoreCase(findElement.GetPeriodType(), "xbrl:tuple"))
				{
					// GetBalance is read from the original element, not from the returned one. An
					// empty value or exactly "false" (case-sensitive) yields 1, so "FALSE" or
					// "true" pass.
					if (java.lang.String.instancehelper_isEmpty(xsdElement.GetBalance()) || java.lang.String.instancehelper_equals(xsdElement.GetBalance(), (System.Object) "false"))
					{
						logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting  chkNilaable method,of XsdELementValidator,return 1");
						return 1;
					}
				}
			}
			catch (System.Exception e)
			{
				// If GetBaseSubstitutionGroup returns null, the GetPeriodType call above throws.
				// That and any other exception is logged and treated as a pass with 0.
				logger.log((org.apache.log4j.Priority) Level.ERROR, (System.Object) "Error in chkNilaable method of XsdELementValidator:", e);
				return 0;
			}

			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkNilaable method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}
		
		/// <summary>Method check whether Element is contained within the referenced schema of the DTS.</summary>
		/// <param name="xsdElement">
		/// Object of ConceptItem.
		/// </param>
		/// <returns>
		/// return 0 -> if element is found in the DTS schema,else return 1.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckOutOfDtsSchema(ConceptItem xsdElement)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering if statement chkOutOfDTSSchema method, which takes XsdElement as parameter,of XsdELementValidator");
			// GetDocumentation is read as a reference of the form location#id, and the position of
			// the first '#' picks the case.
			int index = java.lang.String.instancehelper_indexOf(xsdElement.GetDocumentation(), "#");
			// A leading '#', e.g. "#abc_Foo", has no schema location and passes with 0 without any
			// lookup.
			if (index == 0)
			{
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting chkOutOfDTSSchema method of XsdELementValidator,return 0.");

				return 0;
			}
			// With no '#' at all no id can be taken, so the element is reported with 1.
			if (index == - 1)
			{
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting chkOutOfDTSSchema method of XsdELementValidator,return 1.");
				return 1;
			}

			// For "dir/core.xsd#abc_Foo", schemaLoc is "dir/core.xsd" and the probe's code is
			// "abc_Foo".
			string schemaLoc = java.lang.String.instancehelper_substring(xsdElement.GetDocumentation(), 0, java.lang.String.instancehelper_indexOf(xsdElement.GetDocumentation(), "#"));
			ConceptItem findElement = new ConceptItem();
			findElement.SetCode(java.lang.String.instancehelper_substring(xsdElement.GetDocumentation(), java.lang.String.instancehelper_indexOf(xsdElement.GetDocumentation(), "#") + 1));
			List schRef = document.SchemaDocuments();

			for (int i = 0; i < schRef.size(); ++i)
			{
				// The first schema document whose Key() ends schemaLoc decides alone: it returns 0
				// if it holds the probe and 1 otherwise. Later documents with a matching key are
				// never consulted.
				if (java.lang.String.instancehelper_endsWith(schemaLoc, ((Document)schRef.get(i)).Key()))
				{
					if (((Document)schRef.get(i)).Elements().contains(findElement))
					{
						logger.log((org.apache.log4j.Priority)Level.INFO, (System.Object)"Exiting chkOutOfDTSSchema method of XsdELementValidator,return 0.");
						return 0;
					}
					logger.log((org.apache.log4j.Priority)Level.INFO, (System.Object)"Exiting chkOutOfDTSSchema method of XsdELementValidator,return 1.");
					return 1;
				}
			}
			// No document key matched the location, so the reference lies outside the loaded
			// schemas.
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkOutOfDTSSchema method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
			return 1;
		}
		
		/// <summary>Method check whether TypedDimensionURI contains a fragment identifier.</summary>
		/// <param name="xsdElement">
		/// Object of ConceptItem.
		/// </param>
		/// <returns>
		/// return 1 -> if the URI has no '#',else return 0.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckTypedDimensionUri(ConceptItem xsdElement)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering if statement chkTypedDimensionfURI method, which takes XsdElement as parameter,of XsdELementValidator");
			// Only the presence of '#' anywhere in GetDocumentation is tested; its position and
			// the text around it are not.
			if (!java.lang.String.instancehelper_contains(xsdElement.GetDocumentation(), (CharSequence) "#"))
			{
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkTypedDimensionfURI method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
				return 1;
			}
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkOutOfDTSSchema method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}
		
		/// <summary>Method check whether TypedDomainRefURI refers to a schema, an XML file or a fragment.</summary>
		/// <param name="xsdElement">
		/// Object of ConceptItem.
		/// </param>
		/// <returns>
		/// return 1 -> if the URI holds none of '.xsd', '.xml' and '#',else return 0.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckTypedDomainRefUri(ConceptItem xsdElement)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering if statement chkTypedDomainRefURI method, which takes XsdElement as parameter,of XsdELementValidator");
			// Any one of the three substrings anywhere in the value is enough to pass: "core.xsd"
			// and "x#y" give 0, while "core" gives 1. The test is case-sensitive, so ".XSD" alone
			// fails.
			if (!java.lang.String.instancehelper_contains(xsdElement.GetDocumentation(), (CharSequence) ".xsd") && !java.lang.String.instancehelper_contains(xsdElement.GetDocumentation(), (CharSequence) ".xml") && !java.lang.String.instancehelper_contains(xsdElement.GetDocumentation(), (CharSequence) "#"))
			{
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkTypedDomainRefURI method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
				return 1;
			}

			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkTypedDomainRefURI method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}
		
		/// <summary>Method check whether a typed domain reference points to a dimension item within the DTS.</summary>
		/// <param name="xsdElement">
		/// Object of ConceptItem.
		/// </param>
		/// <returns>
		/// return 1 -> if no dimension item is found for the reference,else return 0.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckTypedDomainRef(ConceptItem xsdElement)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering if statement chkTypedDomainRef method, which takes XsdElement as parameter,of XsdELementValidator");
			// A value containing "dimensionItem" passes at once with 0. Any other value is taken
			// as the name of an element that must itself be a dimension item.
			if (!java.lang.String.instancehelper_contains(xsdElement.GetPeriodType(), (CharSequence) "dimensionItem"))
			{
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkTypedDomainRef method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
				List shemRef = document.SchemaDocuments();
				// All colons become underscores to form the lookup name, e.g. "abc:Axis" becomes
				// "abc_Axis".
				string preResult = java.lang.String.instancehelper_replace(xsdElement.GetPeriodType(), (CharSequence) ":", (CharSequence) "_");
				ConceptItem fdElmt = new ConceptItem(preResult);
				for (int i = 0; i < shemRef.size(); i++)
				{
					List arrElms = ((Document) shemRef.get(i)).Elements();
					// A document passes only if it contains the probe and the found element's
					// GetPeriodType ends in "dimensionItem". The first such document returns 0,
					// and if none does, the method returns 1.
					if (arrElms.contains(fdElmt) && java.lang.String.instancehelper_endsWith(((ConceptItem) arrElms.get(arrElms.indexOf(fdElmt))).GetPeriodType(), "dimensionItem"))
					{
						logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting chkTypedDomainRef method of XsdELementValidator.");

						return 0;
					}
				}
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting chkTypedDomainRef method of XsdELementValidator.");
				return 1;

			}

			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkTypedDomainRef method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}

		/// <summary>Method check whether a dimension element is not declared abstract.</summary>
		/// <param name="xsdElement">
		/// Object of ConceptItem.
		/// </param>
		/// <returns>
		/// return 1 -> if a dimension element is not abstract,else return 0.
		/// </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckDimensionElementNotAbstract(ConceptItem xsdElement)
		{
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Entering if statement chkDimensionElementIsNotAbstract method, which takes XsdElement as parameter,of XsdELementValidator");
			// Both comparisons are exact and case-sensitive. Only the value "xbrldt:dimensionItem"
			// is checked, so another prefix or an unprefixed "dimensionItem" returns 0.
			// GetNamespaceUri must be exactly "true" for 0; any other value, including "True",
			// yields 1.
			if (java.lang.String.instancehelper_equals(xsdElement.GetPeriodType(), "xbrldt:dimensionItem")
				&& (!java.lang.String.instancehelper_equals(xsdElement.GetNamespaceUri(), "true")))
			{
				logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkDimensionElementIsNotAbstract method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
				return 1;
			}
			
			logger.log((org.apache.log4j.Priority) Level.INFO, (System.Object) "Exiting if statement chkDimensionElementIsNotAbstract method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}
	}
}
