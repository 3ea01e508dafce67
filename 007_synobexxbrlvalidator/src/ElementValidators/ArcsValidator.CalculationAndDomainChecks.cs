/*
 * Checks arcs of XBRL extended links in several ways: calculation arc weights against the balances
 * of their two concepts, duplicate calculation relationships, repeated "all" arcroles, links
 * between dimensions and domains, dimension source item types, and cycles. Each method works on
 * arcs, locators and links that the caller has already parsed. It either returns an int code or
 * adds an error code to the caller's errors TreeMap through ErrorModel.AddErrorCode.
 * GetAllChildHypercube builds a tree of IdentifierSet nodes by following arcs from an element, and
 * CheckUsgaapCyclesAllowed searches that tree with FindElement, reading the shared cycleCount
 * field after each search. Most methods catch exceptions, log them and fall back to their default
 * result.
 */
using System;
using java.lang;
using java.util;

using org.apache.log4j;

using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator : java.lang.Object
	{
		/// <summary>
		/// Returns 3 when neither concept's type contains monetaryItemType and a weight is present,
		/// and 2 when the balance pair and the weight disagree. It returns 0 in every other case,
		/// including a null or empty balance on either end and any exception caught below. The
		/// weight is read from GetLang, the balances from GetUnit and the types from
		/// GetSubstitutionGroup.
		/// </summary>
		private int CheckCalculationArcweight(java.util.List arcs, Arc2 arc)
		{
			logger.log(Level.INFO, "Entering chkCalculationArcweight method of ArcsValidator.");
			new Document();
			arcDao.SchemaDocuments();
			string weight = arc.GetLang();
			arc.GetRole();
			arc.GetHref();
			try
			{
				string fromBalance = arc.GetStart().GetDocument().GetUnit();
				string toBalance = arc.GetEnd().GetDocument().GetUnit();
				// Both balances must be non-null and non-empty; otherwise the whole check is
				// skipped and 0 is returned.
				if ((fromBalance != null) && (toBalance != null) && !java.lang.String.instancehelper_equals(fromBalance, "") && !java.lang.String.instancehelper_equals(toBalance, ""))
				{
					string fromType = arc.GetStart().GetDocument().GetSubstitutionGroup();
					string toType = arc.GetEnd().GetDocument().GetSubstitutionGroup();
					// A type whose text lacks "xbrli" is resolved through TypeResolver.CheckType
					// before the monetary test. A null type throws at Contains, and the catch
					// turns that into a 0 result.
					if (!fromType.Contains("xbrli"))
					{
						fromType = TypeResolver.CheckType(fromType, arcDao);
					}
					if (!toType.Contains("xbrli"))
					{
						toType = TypeResolver.CheckType(toType, arcDao);
					}
					// The type test runs only when both resolved types lack monetaryItemType. A
					// null weight skips it and goes on to the balance comparison.
					if (!fromType.Contains("monetaryItemType") && !toType.Contains("monetaryItemType") && (weight != null))
					{
						logger.log(Level.INFO, "Exiting chkCalculationArcweight method of ArcsValidator.");
						return 3;
					}
					// Weights are compared as exact strings. Credit to credit rejects "0" or "-1",
					// so "-1" gives 2, while "1.0" or "-1.0" match no case and fall through to 0.
					if (java.lang.String.instancehelper_equals(fromBalance, "credit") && java.lang.String.instancehelper_equals(toBalance, "credit"))
					{
						if (java.lang.String.instancehelper_equals(weight, "0") || java.lang.String.instancehelper_equals(weight, "-1"))
						{
							logger.log(Level.INFO, "Exiting chkCalculationArcweight method of ArcsValidator.");
							return 2;
						}
					}
					else if (java.lang.String.instancehelper_equals(fromBalance, "debit") && java.lang.String.instancehelper_equals(toBalance, "credit"))
					{
						if (java.lang.String.instancehelper_equals(weight, "0") || java.lang.String.instancehelper_equals(weight, "1"))
						{
							logger.log(Level.INFO, "Exiting chkCalculationArcweight method of ArcsValidator.");
							return 2;
						}
					}
					else if (java.lang.String.instancehelper_equals(fromBalance, "credit") && java.lang.String.instancehelper_equals(toBalance, "debit"))
					{
						if (java.lang.String.instancehelper_equals(weight, "0") || java.lang.String.instancehelper_equals(weight, "1"))
						{
							logger.log(Level.INFO, "Exiting chkCalculationArcweight method of ArcsValidator.");
							return 2;
						}
					}
					else if (java.lang.String.instancehelper_equals(fromBalance, "debit") && java.lang.String.instancehelper_equals(toBalance, "debit"))
					{
						if (java.lang.String.instancehelper_equals(weight, "0") || java.lang.String.instancehelper_equals(weight, "-1"))
						{
							logger.log(Level.INFO, "Exiting chkCalculationArcweight method of ArcsValidator.");
							return 2;
						}
					}
					else
					{
						// Any balance pair other than the four exact lowercase debit/credit
						// combinations returns 2 whatever the weight. Because the comparison is
						// case-sensitive, "Credit" counts as such a pair.
						logger.log(Level.INFO, "Exiting chkCalculationArcweight method of ArcsValidator.");
						return 2;
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in chkCalculationArcweight method of ArcsValidator:", ex);
			}
			logger.log(Level.INFO, "Exiting chkCalculationArcweight method of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Compares every ordered pair of distinct arcs by their resolved from (GetRole) and to
		/// (GetHref) locators, ignoring case. Since both (i, j) and (j, i) are checked,
		/// AddErrorCode is called once per matching partner, each time with the line of arc i. With
		/// two identical arcs there are two calls, one for each arc.
		/// </summary>
		private void CheckDuplicateCalculationRelationship(java.util.List arcs, ExtendedLink link, TreeMap errors)
		{
			logger.log(Level.INFO, "Entering chkInconsistencyDuplicateCalculationRelationShip method of ArcsValidator.");
			try
			{
				for (int i = 0; i < arcs.size(); i++)
				{
					string from = GetRequiredLocator(link, ((Arc2)arcs.get(i)).GetRole());
					string to = GetRequiredLocator(link, ((Arc2)arcs.get(i)).GetHref());
					// An arc whose endpoints GetRequiredLocator cannot resolve is skipped as the
					// first of a pair. As the second of a pair it simply fails to match, because
					// Java's equalsIgnoreCase returns false for a null argument.
					if (from == null || to == null)
					{
						continue;
					}
					for (int j = 0; j < arcs.size(); j++)
					{
						if (i == j)
						{
							continue;
						}
						string otherFrom = GetRequiredLocator(link, ((Arc2)arcs.get(j)).GetRole());
						string otherTo = GetRequiredLocator(link, ((Arc2)arcs.get(j)).GetHref());
						if (java.lang.String.instancehelper_equalsIgnoreCase(from, otherFrom) && java.lang.String.instancehelper_equalsIgnoreCase(to, otherTo))
						{
							ErrorModel.AddErrorCode("inconsistency_500-0007", errors, "Extended Link  : " + link.GetRoleUri() + "  From:" + ((Arc2)arcs.get(i)).GetRole() + "  To:" + ((Arc2)arcs.get(i)).GetHref() + "!!" + ((Arc2)arcs.get(i)).GetLine());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in chkInconsistencyDuplicateCalculationRelationShip method of ArcsValidator:", ex);
				java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			logger.log(Level.INFO, "Exiting chkInconsistencyDuplicateCalculationRelationShip method of ArcsValidator.");
		}

		/// <summary>
		/// Turns elementName into an identifier and records it on node. It then finds the namespace
		/// URI of the locator equal to a probe carrying that identifier. For each arc that is not
		/// titled "prohibited" and whose start locator's URI ends with that parent URI, it resolves
		/// the end locator and recurses on it, adding each child node to node's items. The result
		/// list gathers the fragments of targets reached by arcs whose GetShow is "false".
		/// </summary>
		private IdentifierSet GetAllChildHypercube(java.util.List result, IdentifierSet node, java.util.List locators, java.util.List arcs, string elementName)
		{
			logger.log(Level.INFO, "Entering getAllChildHypercube method of ArcsValidator.");
			Locator locator = new Locator();
			Locator target = null;
			string parentUri = null;
			string identifier;
			// Colons become underscores, so "us-gaap:Assets" becomes "us-gaap_Assets", which must
			// match the namespace URI stored on a locator.
			if (elementName.Contains(":"))
			{
				identifier = elementName.Replace(":", "_");
			}
			else
			{
				identifier = elementName;
			}
			locator.SetNamespaceUri(identifier);
			node.SetIdentifier(identifier);
			if (locators.contains((object)locator))
			{
				parentUri = ((Locator)locators.get(locators.indexOf((object)locator))).GetNamespaceUri();
			}
			// When parentUri is still null, endsWith throws for each arc. A start or end locator
			// missing from the list also throws, through get(-1) or a null target. Each such
			// failure is caught and logged per arc, so that arc adds no child.
			for (int i = 0; i < arcs.size(); i++)
			{
				locator = ((Arc2)arcs.get(i)).GetStart();
				try
				{
					if (java.lang.String.instancehelper_endsWith(((Locator)locators.get(locators.indexOf((object)locator))).GetNamespaceUri(), parentUri) && !java.lang.String.instancehelper_equals(((Arc2)arcs.get(i)).GetTitle(), "prohibited"))
					{
						locator = ((Arc2)arcs.get(i)).GetEnd();
						if (locators.contains((object)locator))
						{
							target = (Locator)locators.get(locators.indexOf((object)locator));
							if (java.lang.String.instancehelper_equals(((Arc2)arcs.get(i)).GetShow(), "false"))
							{
								// Keeps the text after the last '#', so
								// "schema.xsd#us-gaap_Assets" gives "us-gaap_Assets". When there
								// is no '#', lastIndexOf returns -1 and the whole URI is kept.
								result.add((object)java.lang.String.instancehelper_substring(target.GetNamespaceUri(), java.lang.String.instancehelper_lastIndexOf(target.GetNamespaceUri(), "#") + 1));
							}
						}
						// A non-empty GetActuate narrows the recursion to the arcs gathered by
						// CollectArcsEndingWith; otherwise the arc list without the followed arc
						// is passed on, so each path follows every arc at most once.
						if (!java.lang.String.instancehelper_equals(((Arc2)arcs.get(i)).GetActuate(), ""))
						{
							java.util.List childArcs = CollectArcsEndingWith(((Arc2)arcs.get(i)).GetActuate(), locators, java.lang.String.instancehelper_substring(target.GetNamespaceUri(), java.lang.String.instancehelper_lastIndexOf(target.GetNamespaceUri(), "#") + 1));
							node.GetItems().add((object)GetAllChildHypercube(result, new IdentifierSet(), locators, childArcs, java.lang.String.instancehelper_substring(target.GetNamespaceUri(), java.lang.String.instancehelper_lastIndexOf(target.GetNamespaceUri(), "#") + 1)));
						}
						else
						{
							// The copy leaves the list this loop is iterating unchanged. remove(i)
							// drops the followed arc by index, not by equality.
							java.util.List remainingArcs = new ArrayList(arcs);
							remainingArcs.remove(i);
							node.GetItems().add((object)GetAllChildHypercube(result, new IdentifierSet(), locators, remainingArcs, java.lang.String.instancehelper_substring(target.GetNamespaceUri(), java.lang.String.instancehelper_lastIndexOf(target.GetNamespaceUri(), "#") + 1)));
							continue;
						}
					}
				}
				catch (System.Exception ex)
				{
					logger.log(Level.ERROR, "Error in getAllChildHypercube method of ArcsValidator:", ex);
				}
			}
			logger.log(Level.INFO, "Exiting getAllChildHypercube method of ArcsValidator.");
			return node;
		}

		/// <summary>
		/// Counts arcs whose GetType equals the dimensional "all" arcrole URI. At the second such
		/// arc it adds inconsistency_600-0010 once, with that arc's GetRole and line, and stops.
		/// Zero or one such arc adds nothing.
		/// </summary>
		private void CheckArcroleAttrValue(java.util.List arcs, TreeMap errors)
		{
			logger.log(Level.INFO, "Entering chkarcroleAttrValue method of ArcsValidator.");
			int allCount = 0;
			try
			{
				for (int i = 0; i < arcs.size(); i++)
				{
					if (java.lang.String.instancehelper_equals(((Arc2)arcs.get(i)).GetType(), "http://xbrl.org/int/dim/arcrole/all"))
					{
						allCount++;
						if (allCount > 1)
						{
							ErrorModel.AddErrorCode("inconsistency_600-0010", errors, "" + ((Arc2)arcs.get(i)).GetRole() + "!!" + ((Arc2)arcs.get(i)).GetLine());
							break;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in chkarcroleAttrValue method of ArcsValidator:", ex);
			}
			logger.log(Level.INFO, "Exiting chkarcroleAttrValue method of ArcsValidator.");
		}

		/// <summary>
		/// Collects the locators and arcs of every parent link in arcDao.Groups() that matches link
		/// by element name and role URI; several matches add their entries more than once. It then
		/// gathers the GetHref labels of locators whose namespace URI equals the given locator's.
		/// It returns 0 if any dimension-domain arc has its GetRole among those labels, and 1
		/// otherwise, including when there are no groups.
		/// </summary>
		private int CheckUsableForDimNDomain(Locator locator, ExtendedLink link)
		{
			logger.log(Level.INFO, "Entering chkUsableforDimNDomain method of ArcsValidator.");
			ArrayList locators = new ArrayList();
			ArrayList labels = new ArrayList();
			java.util.List groups = arcDao.Groups();
			ArrayList linkArcs = new ArrayList();
			for (int i = 0; i < groups.size(); i++)
			{
				for (int j = 0; j < ((ConceptDefinition)groups.get(i)).GetParents().size(); j++)
				{
					if (java.lang.String.instancehelper_equals(link.GetElementName(), ((ExtendedLink)((ConceptDefinition)groups.get(i)).GetParents().get(j)).GetElementName()) && java.lang.String.instancehelper_equals(link.GetRoleUri(), ((ExtendedLink)((ConceptDefinition)groups.get(i)).GetParents().get(j)).GetRoleUri()))
					{
						locators.addAll((java.util.Collection)((ExtendedLink)((ConceptDefinition)groups.get(i)).GetParents().get(j)).getLocNames());
						linkArcs.addAll((java.util.Collection)((ExtendedLink)((ConceptDefinition)groups.get(i)).GetParents().get(j)).GetArcDetails());
					}
				}
			}
			for (int i = 0; i < locators.size(); i++)
			{
				if (java.lang.String.instancehelper_equals(locator.GetNamespaceUri(), ((Locator)locators.get(i)).GetNamespaceUri()))
				{
					labels.add((object)((Locator)locators.get(i)).GetHref());
				}
			}
			for (int i = 0; i < linkArcs.size(); i++)
			{
				if (java.lang.String.instancehelper_equals(((Arc2)linkArcs.get(i)).GetType(), "http://xbrl.org/int/dim/arcrole/dimension-domain") && labels.contains((object)((Arc2)linkArcs.get(i)).GetRole()))
				{
					logger.log(Level.INFO, "Exiting chkUsableforDimNDomain method of ArcsValidator.");
					return 0;
				}
			}
			logger.log(Level.INFO, "Exiting chkUsableforDimNDomain method of ArcsValidator.");
			return 1;
		}

		/// <summary>
		/// Looks only at groups whose first parent's element name contains "definitionLink" and
		/// whose parents contain link. It assumes every group has at least one parent, since get(0)
		/// runs with no guard or catch. It returns 0 as soon as an arc's GetHref equals the label
		/// of the locator matching the given one, and 1 if no group yields such an arc.
		/// </summary>
		private int CheckDimensionDomainLink(Locator locator, ExtendedLink link, java.util.List groups)
		{
			for (int i = 0; i < groups.size(); i++)
			{
				ArrayList parents = ((ConceptDefinition)groups.get(i)).GetParents();
				string linkName = ((ExtendedLink)parents.get(0)).GetElementName();
				if (linkName.Contains("definitionLink") && parents.contains((object)link))
				{
					ExtendedLink definitionLink = (ExtendedLink)parents.get(parents.indexOf((object)link));
					ArrayList linkLocators = definitionLink.getLocNames();
					ArrayList linkArcs = definitionLink.GetArcDetails();
					if (linkLocators.contains((object)locator))
					{
						string label = ((Locator)linkLocators.get(linkLocators.indexOf((object)locator))).GetHref();
						for (int j = 0; j < linkArcs.size(); j++)
						{
							if (java.lang.String.instancehelper_equals(((Arc2)linkArcs.get(j)).GetHref(), label))
							{
								return 0;
							}
						}
					}
				}
			}
			return 1;
		}

		/// <summary>
		/// The group compared here is read from GetPeriodType. The method returns 1 at once when
		/// the item's documentation is non-empty, and also returns 1 for a null item or a missing
		/// match. It returns 0 when the group, or its base from one GetBaseSubstitutionGroup step,
		/// matches itemType.
		/// </summary>
		private int CheckDimensionSourceItemType(ConceptItem item, string prefix, string itemType)
		{
			logger.log(Level.INFO, "Entering chkDimensionSourceItemType, with three String parameters, of ArcsValidator.");
			XsdElementValidator.bvs();
			new XsdElementValidator(arcDao);
			int found = 0;
			if (item != null)
			{
				if (!java.lang.String.instancehelper_equals(item.GetDocumentation(), ""))
				{
					return 1;
				}
				string group = item.GetPeriodType();
				// A bare itemType or one with the "xbrldt:" prefix matches before any
				// prefix-specific test. For example, with itemType "dimensionItem",
				// "xbrldt:dimensionItem" matches here.
				if (java.lang.String.instancehelper_equals(group, "xbrldt:" + itemType) || java.lang.String.instancehelper_equals(group, itemType))
				{
					found = 1;
				}
				else if (!java.lang.String.instancehelper_equals(prefix, ""))
				{
					if (java.lang.String.instancehelper_equals(group, "" + prefix + ":" + itemType))
					{
						found = 1;
					}
					else if (!java.lang.String.instancehelper_equals(group, "xbrli:item") && !java.lang.String.instancehelper_equals(group, "xbrli:tuple") && !java.lang.String.instancehelper_equals(group, "xbrldt:dimensionItem") && !java.lang.String.instancehelper_equals(group, "xbrldt:hypercubeItem"))
					{
						group = GetBaseSubstitutionGroup(group).GetPeriodType();
						if (java.lang.String.instancehelper_equals(group, "" + prefix + ":" + itemType) || java.lang.String.instancehelper_equals(group, itemType))
						{
							found = 1;
						}
					}
				}
				else if (!java.lang.String.instancehelper_equals(group, "xbrli:item") && !java.lang.String.instancehelper_equals(group, "xbrli:tuple") && !java.lang.String.instancehelper_equals(group, "xbrldt:dimensionItem") && !java.lang.String.instancehelper_equals(group, "xbrldt:hypercubeItem"))
				{
					group = GetBaseSubstitutionGroup(group).GetPeriodType();
					if (java.lang.String.instancehelper_equals(group, "xbrldt:" + itemType) || java.lang.String.instancehelper_equals(group, itemType))
					{
						found = 1;
					}
				}
			}
			if (found == 0)
			{
				logger.log(Level.INFO, "Exiting chkDimensionSourceItemType, with three String parameters, from if condition of ArcsValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkDimensionSourceItemType, with three String parameters, of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when GetValue holds anything other than "", "NULL" or "none", and 0 otherwise.
		/// The comparison is case-sensitive, so "None" counts as a set value.
		/// </summary>
		private int CheckCycles(Arc2 arc)
		{
			logger.log(Level.INFO, "Entering chkCycles method of ArcsValidator.");
			if (!java.lang.String.instancehelper_equals(arc.GetValue(), "") && !java.lang.String.instancehelper_equals(arc.GetValue(), "NULL") && !java.lang.String.instancehelper_equals(arc.GetValue(), "none"))
			{
				logger.log(Level.INFO, "Exiting chkCycles method of ArcsValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkCycles method of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Resets the shared checkedCount and raises it to 1 only for arcs titled "optional" or ""
		/// (ignoring case). Children are gathered only for those arcs, so any other title returns
		/// 0. This method never takes checkedCount above 1, so a 1 result needs the field raised
		/// during GetChildElements.
		/// </summary>
		private int CheckUsgaapSummationItem(Arc2 arc, ExtendedLink link)
		{
			logger.log(Level.INFO, "Entering USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator");
			ArrayList visited = new ArrayList();
			checkedCount = 0;
			ArrayList children = new ArrayList();
			if (java.lang.String.instancehelper_equalsIgnoreCase(arc.GetTitle(), "optional") || java.lang.String.instancehelper_equalsIgnoreCase(arc.GetTitle(), ""))
			{
				checkedCount++;
				children = GetChildElements(arc.GetRole(), link, visited);
			}
			for (int i = 0; i < children.size(); i++)
			{
				if (java.lang.String.instancehelper_equals((string)children.get(i), arc.GetRole()) && checkedCount > 1)
				{
					logger.log(Level.INFO, "Exiting USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator,return 1");
					return 1;
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchksummationItem, with Arcs & ExtendedLink parameter, of ArcsValidator, return 0");
			return 0;
		}

		/// <summary>
		/// Builds the hypercube tree from the start element's code over the link's locators and
		/// arcs. Then, for each domain-member arc, it searches the tree for the arc's start and end
		/// codes. Any code found more than once adds error 61604 with that code and the link's role
		/// URI. An element that sits on several domain-member arcs is checked, and can be reported,
		/// once per arc end.
		/// </summary>
		private void CheckUsgaapCyclesAllowed(Arc2 arc, ExtendedLink link, TreeMap errors)
		{
			logger.log(Level.INFO, "Entering chkUSGAAPCyclesAllowed method of ArcsValidator.");
			ArrayList linkArcs = new ArrayList();
			ArrayList linkLocators = new ArrayList();
			new Locator();
			ArrayList result = new ArrayList();
			IdentifierSet hypercube = new IdentifierSet();
			Locator locator = arc.GetStart();
			linkLocators.addAll((java.util.Collection)link.getLocNames());
			linkArcs.addAll((java.util.Collection)link.GetArcDetails());
			GetAllChildHypercube(result, hypercube, linkLocators, linkArcs, locator.GetDocument().GetCode());
			// One IdentifierSet is reused as the search probe, and its identifier is overwritten
			// before each FindElement call.
			IdentifierSet element = new IdentifierSet();
			for (int i = 0; i < linkArcs.size(); i++)
			{
				if (java.lang.String.instancehelper_equals(((Arc2)linkArcs.get(i)).GetType(), "http://xbrl.org/int/dim/arcrole/domain-member"))
				{
					locator = ((Arc2)linkArcs.get(i)).GetStart();
					element.SetIdentifier(locator.GetDocument().GetCode());
					// cycleCount is zeroed before each FindElement call and read after it, so each
					// count covers a single element.
					cycleCount = 0;
					FindElement(element, hypercube.GetItems());
					if (cycleCount > 1)
					{
						ErrorModel.AddErrorCode("61604", errors, "" + locator.GetDocument().GetCode() + " extendedLink: " + link.GetRoleUri() + "!!");
					}
					locator = ((Arc2)linkArcs.get(i)).GetEnd();
					element.SetIdentifier(locator.GetDocument().GetCode());
					cycleCount = 0;
					FindElement(element, hypercube.GetItems());
					if (cycleCount > 1)
					{
						ErrorModel.AddErrorCode("61604", errors, "" + locator.GetDocument().GetCode() + " extendedLink: " + link.GetRoleUri() + "!!");
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPCyclesAllowed method of ArcsValidator.");
		}

		/// <summary>
		/// Tests the arc's end concept with CheckDimensionItemType2 against "xbrli"/"item" first. A
		/// 0 from that call is returned at once; otherwise the result of the
		/// "us-types"/"domainItemType" call is returned as it stands.
		/// </summary>
		private int CheckDimensionTarget(Arc2 arc, ConceptDefinition document)
		{
			logger.log(Level.INFO, "Entering chkDimensionTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			arc.GetEnd().GetDocument().GetCode();
			int result = CheckDimensionItemType2(arc.GetEnd().GetDocument(), "xbrli", "item");
			if (result == 0)
			{
				logger.log(Level.INFO, "Exiting chkDimensionTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
				return result;
			}
			result = CheckDimensionItemType2(arc.GetEnd().GetDocument(), "us-types", "domainItemType");
			logger.log(Level.INFO, "Exiting chkDimensionTarget, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
			return result;
		}
	}
}
