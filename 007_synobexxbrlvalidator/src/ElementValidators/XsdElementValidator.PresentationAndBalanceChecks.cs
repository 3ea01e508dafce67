/*
 * Looks up schema elements and runs presentation, label and balance checks for the element
 * validator. Element lookups search `this.document.SchemaDocuments()` in order and return the
 * first match, building a probe `ConceptItem` that is found through the list's `contains` and
 * `indexOf`. The integer checks return 0 when the condition holds and a non-zero code otherwise.
 * Only the label check writes to the shared `errors` map. Most methods catch exceptions, log them
 * and fall through to their not-found or non-zero result instead of throwing.
 */
namespace synobex.xbrl.validator.ElementValidators
{
	using System;
	using synobex.xbrl.validator.dao;
	using synobex.xbrl.validator.datamodel;

	public partial class XsdElementValidator : global::java.lang.Object
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ConceptItem GetBaseSubstitutionGroup(string substitutionGroup)
		{
			logger.info("Entering getBaseSubstitutiongroup method of XsdELementValidator.");
			string[] parts = global::java.lang.String.instancehelper_split(substitutionGroup, ":");
			ConceptItem key = new ConceptItem();
			// Without a ':' in the input, `parts[1]` throws. The error is logged and the probe
			// keeps no name, so the search below runs on an unnamed key.
			try
			{
				key.SetName(parts[1]);
			}
			catch (Exception e)
			{
				logger.error("Error in getBaseSubstitutiongroup method of XsdELementValidator:", e);
			}
			global::java.util.List documents = this.document.SchemaDocuments();
			try
			{
				for (int i = 0; i < documents.size(); i++)
				{
					Document doc = (Document)documents.get(i);
					if (!doc.Elements().contains(key))
					{
						continue;
					}
					ConceptItem item = (ConceptItem)doc.Elements().get(doc.Elements().indexOf(key));
					string group = item.GetPeriodType();
					if (group.StartsWith("xl:", StringComparison.Ordinal)
						|| group.Contains("xbrli:tuple")
						|| group.Contains("xbrli:item")
						|| group.Contains("xbrldt:hypercubeItem")
						|| group.Contains("xbrldt:dimensionItem")
						|| group.Contains("link:part")
						|| group.Contains("link:loc"))
					{
						logger.info("Exiting getBaseSubstitutiongroup method of XsdELementValidator.");
						return item;
					}
					if (group.Length != 0)
					{
						// A null result from the recursion does not end the search, so later
						// documents are still tried.
						ConceptItem baseItem = this.GetBaseSubstitutionGroup(group);
						if (baseItem != null)
						{
							return baseItem;
						}
					}
				}
			}
			catch (Exception e)
			{
				logger.error("Error in getBaseSubstitutiongroup method of XsdELementValidator:", e);
			}
			logger.info("Exiting getBaseSubstitutiongroup method of XsdELementValidator.");
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int CheckTypedDomainRefValue(string typedDomainRef, string schemaName, global::java.util.List documents)
		{
			logger.info("Entering checkTypeyDomainRefValue method of XsdELementValidator.");
			try
			{
				for (int i = 0; i < documents.size(); i++)
				{
					Document doc = (Document)documents.get(i);
					global::java.util.List items = doc.Elements();
					for (int j = 0; j < items.size(); j++)
					{
						string reference = ((ConceptItem)items.get(j)).GetDocumentation();
						// With no '#', `IndexOf` gives -1 and `Substring(0)` compares the whole
						// reference. Empty references are skipped.
						if (!reference.Equals("") && reference.Substring(reference.IndexOf('#') + 1).Equals(typedDomainRef))
						{
							if (doc.Key().Equals(schemaName))
							{
								logger.info("Exiting checkTypeyDomainRefValue method of XsdELementValidator.");
								return 0;
							}
							// The schema name is the text between the last '/' and the '#'. For
							// "a/b/x.xsd#T", start is 4 and end is 9, giving "x.xsd". If '#' comes
							// before the last '/', or is missing, no schema name is taken and the
							// search goes on.
							int start = reference.LastIndexOf('/') + 1;
							int end = reference.IndexOf('#');
							if (end >= start && reference.Substring(start, end - start).Equals(schemaName))
							{
								logger.info("Exiting checkTypeyDomainRefValue method of XsdELementValidator.");
								return 0;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				logger.error("Error in checkTypeyDomainRefValue method of XsdELementValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.info("Exiting checkTypeyDomainRefValue method of XsdELementValidator.");
			return 1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int CheckUsGaapExtendedElementInPresentation(string elementName, global::java.util.List locators)
		{
			logger.info("Entering chkUSGAAPExtendedElementinPresentation method of XsdELementValidator.");
			Locator locator = new Locator();
			locator.SetNamespaceUri(elementName);
			locator.SetHref(elementName);
			if (locators.contains(locator))
			{
				logger.info("Exiting chkUSGAAPExtendedElementinPresentation method of XsdELementValidator.");
				return 0;
			}

			logger.info("Exiting chkUSGAAPExtendedElementinPresentation method of XsdELementValidator.");
			return 1;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int CheckBalance(ConceptItem element)
		{
			logger.info("Entering chkBalance method, which takes XsdElement as parameter,of XsdELementValidator");
			string itemType;
			if (element.GetSubstitutionGroup().Contains(":"))
			{
				string prefix = element.GetSubstitutionGroup().Substring(0, element.GetSubstitutionGroup().IndexOf(':'));
				if (prefix.Equals("xbrli"))
				{
					itemType = element.GetSubstitutionGroup().Substring(element.GetSubstitutionGroup().IndexOf(':') + 1);
				}
				else
				{
					itemType = TypeResolver.ResolveType(element.GetSubstitutionGroup(), this.document);
				}
			}
			else
			{
				itemType = element.GetSubstitutionGroup();
			}
			if (!element.GetUnit().Equals(""))
			{
				string balance;
				if (element.GetUnit().Contains(":"))
				{
					balance = element.GetUnit().Substring(element.GetUnit().IndexOf(':') + 1);
				}
				else
				{
					balance = element.GetUnit();
				}
				if (itemType.Equals("monetaryItemType"))
				{
					if (!balance.Equals("credit") && !balance.Equals("debit"))
					{
						logger.info("Exiting if statement chkBalance method, which takes XsdElement as parameter,of XsdELementValidator,return 2");
						return 2;
					}
				}
				else
				{
					logger.info("Exiting if statement chkBalance method, which takes XsdElement as parameter,of XsdELementValidator,return 1");
					return 1;
				}
			}
			logger.info("Exiting if statement chkBalance method, which takes XsdElement as parameter,of XsdELementValidator,return 0");
			return 0;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CheckStdLabelOfDimensionItem(ConceptItem element, global::java.util.List definitions, global::java.util.TreeMap errors)
		{
			logger.info("Entering chkStdLabelOfDimensionItem method of XsdELementValidator.");
			bool locatorFound = false;
			bool labelFound = false;
			try
			{
				for (int i = 0; i < definitions.size(); i++)
				{
					ConceptDefinition definition = (ConceptDefinition)definitions.get(i);
					for (int j = 0; j < definition.GetParents().size(); j++)
					{
						ExtendedLink link = (ExtendedLink)definition.GetParents().get(j);
						global::java.util.List locators = link.GetLocators();
						link.GetArcs();
						global::java.util.List labels = link.GetResources();
						for (int k = 0; k < locators.size(); k++)
						{
							// Both flags are reset on each pass, so the break tests below only
							// reflect the locator and label just examined.
							locatorFound = false;
							Locator locator = (Locator)locators.get(k);
							string locatorUri = locator.GetNamespaceUri();
							if (element.GetCode().Equals(locatorUri.Substring(locatorUri.IndexOf('#') + 1)))
							{
								string href = locator.GetHref();
								locatorFound = true;
								for (int m = 0; m < labels.size(); m++)
								{
									labelFound = false;
									ConceptRef label = (ConceptRef)labels.get(m);
									if (label.Value().Equals("http://www.xbrl.org/2003/role/label") && href.Equals(label.Id().Substring(label.Id().IndexOf('_') + 1)))
									{
										labelFound = true;
										if (!label.Key().EndsWith("[Axis]", StringComparison.Ordinal) && !label.Key().EndsWith("[axis]", StringComparison.Ordinal))
										{
											// At most one error is added per call, because the
											// matching label ends every loop.
											ErrorModel.AddErrorCode("inconsistency_200-0012", errors, element.GetCode() + "!!" + element.GetOrder());
										}
										break;
									}
								}
								if (locatorFound && labelFound)
								{
									break;
								}
							}
						}
						if (locatorFound && labelFound)
						{
							break;
						}
					}
				}
			}
			catch (Exception e)
			{
				logger.error("Error in chkStdLabelOfDimensionItem method of XsdELementValidator:", e);
			}
			logger.info("Exiting chkStdLabelOfDimensionItem method of XsdELementValidator.");
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private ConceptItem GetXsdElementForRef(string reference)
		{
			logger.info("Entering getXsdElemetForRespectiveRef method of XsdELementValidator.");
			ConceptItem key = new ConceptItem();
			if (reference.Contains(":"))
			{
				key.SetName(reference.Substring(reference.IndexOf(':') + 1));
			}
			else if (reference.Contains("_"))
			{
				key.SetName(reference.Substring(reference.IndexOf('_') + 1));
			}
			for (int i = 0; i < this.document.SchemaDocuments().size(); i++)
			{
				Document doc = (Document)this.document.SchemaDocuments().get(i);
				if (doc.Elements().contains(key))
				{
					logger.info("Exiting getXsdElemetForRespectiveRef method of XsdELementValidator.");
					return (ConceptItem)doc.Elements().get(doc.Elements().indexOf(key));
				}
			}
			logger.info("Exiting getXsdElemetForRespectiveRef method of XsdELementValidator.");
			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int CheckElementPresenceInPresentation(string elementName, global::java.util.List definitions)
		{
			logger.info("Entering chkelement_PresenceIn_presentation method of XsdELementValidator.");
			try
			{
				for (int i = 0; i < definitions.size(); i++)
				{
					ConceptDefinition definition = (ConceptDefinition)definitions.get(i);
					for (int j = 0; j < definition.GetParents().size(); j++)
					{
						ExtendedLink link = (ExtendedLink)definition.GetParents().get(j);
						// Only extended links whose element name contains "presentationLink" are
						// searched. An element counts as present if it is either end of an arc.
						if (!link.GetLinkType().Contains("presentationLink"))
						{
							continue;
						}
						global::java.util.List arcs = link.GetArcs();
						for (int k = 0; k < arcs.size(); k++)
						{
							Arc2 arc = (Arc2)arcs.get(k);
							// A null start or end is skipped instead of dereferenced. The fragment
							// is taken after '#', or the whole URI if there is no '#'.
							if (arc.GetStart() != null && arc.GetStart().GetNamespaceUri().Substring(arc.GetStart().GetNamespaceUri().IndexOf('#') + 1).Equals(elementName))
							{
								logger.info("Exiting chkelement_PresenceIn_presentation method of XsdELementValidator.");
								return 0;
							}
							if (arc.GetEnd() != null && arc.GetEnd().GetNamespaceUri().Substring(arc.GetEnd().GetNamespaceUri().IndexOf('#') + 1).Equals(elementName))
							{
								logger.info("Exiting chkelement_PresenceIn_presentation method of XsdELementValidator.");
								return 0;
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				logger.error("Error in chkelement_PresenceIn_presentation method of XsdELementValidator:", e);
				global::java.lang.Throwable.instancehelper_printStackTrace(e);
			}
			logger.info("Exiting chkelement_PresenceIn_presentation method of XsdELementValidator.");
			return 1;
		}
	}
}
