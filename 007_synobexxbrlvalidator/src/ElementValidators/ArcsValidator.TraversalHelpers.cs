/*
 * Helper routines for ArcsValidator that walk arcs, locators and schema elements. Arcs are linked
 * by matching one arc's href to another arc's role, and filtered by their type, which holds an
 * arcrole URI. Most checks return the int 1 for a finding and 0 otherwise. Schema lookups read
 * arcDao.SchemaDocuments(). FindElement adds to the cycleCount field and GetChildElements adds to
 * the checkedCount field. Nothing in this file resets either field, so both keep counting across
 * calls.
 */
using synobex.xbrl.validator.dao;
using java.lang;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class ArcsValidator : Object
	{
		/// <summary>
		/// Counts the arcs in the list whose role and href both equal those of the given arc. An
		/// arc that is itself in the list counts once. An empty list gives 0.
		/// </summary>
		private int HasDuplicateArc(Arc2 arc, ArrayList arrayList)
		{
			int result = 0;
			for (int i = 0; i < arrayList.size(); i++)
			{
				if (String.instancehelper_equals(arc.GetRole(), ((Arc2)arrayList.@get(i)).GetRole()))
				{
					if (String.instancehelper_equals(arc.GetHref(), ((Arc2)arrayList.@get(i)).GetHref()))
					{
						result++;
					}
				}
				// The result is decided only at the last index, after the whole list is counted.
				// For example, the arc plus one copy with the same role and href gives a count of
				// 2, so the method returns 1. The arc alone gives a count of 1, so it returns 0.
				if (result > 1 && i == arrayList.size() - 1)
				{
					return 1;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns 1 only when HasMatchingArc finds a notAll arc for this arc's role and no arc
		/// with the same href and type is confirmed by HasElementForAll. In every other case it
		/// returns 0.
		/// </summary>
		private int CheckUsGaapAxisInPositiveHC(Arc2 arc, List list, List list2)
		{
			logger.log(Level.INFO, "Entering chkUSGAAPAxisElementinPositiveHC method of ArcsValidator.");
			if (this.HasMatchingArc(arc.GetRole(), list, "http://xbrl.org/int/dim/arcrole/notAll"))
			{
				for (int i = 0; i < list.size(); i++)
				{
					// Together with the next test, this covers every arc that shares the href and
					// type, whatever its role. Both tests pass that arc's href, which equals
					// arc.GetHref(), to HasElementForAll.
					if (!String.instancehelper_equals(arc.GetRole(), ((Arc2)list.@get(i)).GetRole()) && String.instancehelper_equals(arc.GetHref(), ((Arc2)list.@get(i)).GetHref()) && String.instancehelper_equals(arc.GetType(), ((Arc2)list.@get(i)).GetType()))
					{
						if (this.HasElementForAll(((Arc2)list.@get(i)).GetHref(), "http://xbrl.org/int/dim/arcrole/all", list2))
						{
							logger.log(Level.INFO, "Exiting chkUSGAAPAxisElementinPositiveHC method of ArcsValidator.");
							return 0;
						}
					}
					if (String.instancehelper_equals(arc.GetRole(), ((Arc2)list.@get(i)).GetRole()) && String.instancehelper_equals(arc.GetHref(), ((Arc2)list.@get(i)).GetHref()) && String.instancehelper_equals(arc.GetType(), ((Arc2)list.@get(i)).GetType()))
					{
						if (this.HasElementForAll(((Arc2)list.@get(i)).GetHref(), "http://xbrl.org/int/dim/arcrole/all", list2))
						{
							logger.log(Level.INFO, "Exiting chkUSGAAPAxisElementinPositiveHC method of ArcsValidator.");
							return 0;
						}
					}
				}
				logger.log(Level.INFO, "Exiting chkUSGAAPAxisElementinPositiveHC method of ArcsValidator.");
				// No "all" hypercube reaches this href through a non-prohibited
				// hypercube-dimension arc, so the notAll use is reported.
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPAxisElementinPositiveHC method of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Follows arcs whose role equals the current href, starting from this arc. It reports a
		/// cycle when a domain-member arc leads back to a role already on the path. Once the flag
		/// is true it stays true through the recursion.
		/// </summary>
		private bool IsDirectedCycle(Arc2 arc, List list, List list2, bool flag)
		{
			// Both ends of the starting arc are seeded, so a domain-member arc that leads back to
			// the starting role or href counts as a cycle.
			HashSet visited = new HashSet();
			visited.add(arc.GetRole());
			visited.add(arc.GetHref());
			return this.IsDirectedCycle(visited, arc, list, list2, flag);
		}

		private bool IsDirectedCycle(HashSet visited, Arc2 arc, List list, List list2, bool flag)
		{
			int result = flag ? 1 : 0;
			logger.log(Level.INFO, "Entering isDirectedCycle method of ArcsValidator.");
			if (result != 0)
			{
				logger.log(Level.INFO, "Exiting isDirectedCycle method of ArcsValidator.");
				return result != 0;
			}
			for (int i = 0; i < list.size(); i++)
			{
				if (String.instancehelper_equals(arc.GetHref(), ((Arc2)list.@get(i)).GetRole()))
				{
					// A repeated href counts as a cycle only on a domain-member arc. A repeated
					// href of any other type fails visited.add below and is skipped.
					if (visited.contains(((Arc2)list.@get(i)).GetHref()) && String.instancehelper_equals(((Arc2)list.@get(i)).GetType(), "http://xbrl.org/int/dim/arcrole/domain-member"))
					{
						result = 1;
					}
					else if (visited.add(((Arc2)list.@get(i)).GetHref()))
					{
						// Only the first child with an unvisited href is followed. Its result is
						// returned directly, so later arcs at this level are not examined.
						logger.log(Level.INFO, "Exiting isDirectedCycle method of ArcsValidator.");
						// Each href on the path is visited once, so the recursion ends when the
						// chain runs out or closes.
						return this.IsDirectedCycle(visited, (Arc2)list.@get(i), list, list2, result != 0);
					}
				}
			}
			logger.log(Level.INFO, "Exiting isDirectedCycle method of ArcsValidator.");
			return result != 0;
		}

		/// <summary>
		/// Finds the locator whose href equals text, using list equality against a probe that has
		/// only its href set. It returns the part of that locator's namespace URI after the first
		/// '#', or null if no locator matches.
		/// </summary>
		private string GetRequiredLocator(ExtendedLink extendedLink, string text)
		{
			logger.log(Level.INFO, "Entering getRequiredLocator method of ArcsValidator.");
			ArrayList arrayList = extendedLink.getLocNames();
			Locator locator = new Locator();
			locator.SetHref(text);
			string text2 = null;
			if (arrayList.contains(locator))
			{
				text2 = ((Locator)arrayList.@get(arrayList.indexOf(locator))).GetNamespaceUri();
			}
			logger.log(Level.INFO, "Exiting getRequiredLocator method of ArcsValidator.");
			if (text2 == null)
			{
				return null;
			}
			// For "a.xsd#Elem" this gives "Elem". With no '#', indexOf gives -1, so the whole
			// string is returned.
			return String.instancehelper_substring(text2, String.instancehelper_indexOf(text2, "#") + 1);
		}

		/// <summary>
		/// Recursively walks the nested IdentifierSet items depth first. It adds one to cycleCount
		/// for each node at any depth whose identifier equals the target's.
		/// </summary>
		private void FindElement(IdentifierSet identifierSet, HashSet hashSet)
		{
			logger.log(Level.INFO, "Entering findelement method of ArcsValidator.");
			Iterator iterator = hashSet.iterator();
			while (iterator.hasNext())
			{
				IdentifierSet identifierSet2 = (IdentifierSet)iterator.next();
				if (String.instancehelper_equals(identifierSet.GetIdentifier(), identifierSet2.GetIdentifier()))
				{
					cycleCount++;
				}
				this.FindElement(identifierSet, identifierSet2.GetItems());
			}
			logger.log(Level.INFO, "Exiting findelement method of ArcsValidator.");
		}

		/// <summary>
		/// Builds one LinkGroup per presentation-link role URI. Each group is labelled with the
		/// role URI and holds the arcs of every presentation link in the same linkbase document
		/// that has that role.
		/// </summary>
		private List GetPresentationLinks(LocalDao localDao)
		{
			ArrayList arrayList = new ArrayList();
			string text = null;
			for (int i = 0; i < localDao.LinkbaseDocuments().size(); i++)
			{
				for (int j = 0; j < ((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().size(); j++)
				{
					if (String.instancehelper_contains(((ExtendedLink)((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().@get(j)).GetElementName(), "presentationLink"))
					{
						LinkGroup linkGroup = new LinkGroup();
						linkGroup.SetLabel(((ExtendedLink)((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().@get(j)).GetRoleUri());
						// The probe has only its label set, so a role already grouped, by
						// LinkGroup equality, is not gathered again.
						if (!arrayList.contains(linkGroup))
						{
							ArrayList arrayList2 = new ArrayList();
							// Scans every parent of the same document again, so several
							// presentationLink elements with one role URI are merged into one item
							// list.
							for (int k = 0; k < ((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().size(); k++)
							{
								if (String.instancehelper_contains(((ExtendedLink)((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().@get(k)).GetElementName(), "presentationLink"))
								{
									if (String.instancehelper_equals(((ExtendedLink)((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().@get(k)).GetRoleUri(), ((ExtendedLink)((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().@get(j)).GetRoleUri()))
									{
										arrayList2.addAll((Collection)((ExtendedLink)((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().@get(k)).GetArcDetails());
										text = ((ExtendedLink)((ConceptDefinition)localDao.LinkbaseDocuments().@get(i)).GetParents().@get(k)).GetRoleUri();
									}
								}
							}
							linkGroup.SetLabel(text);
							linkGroup.SetItems(arrayList2);
							arrayList.add(linkGroup);
						}
					}
				}
			}
			return arrayList;
		}

		/// <summary>
		/// Resolves a prefixed name such as "ext:Foo" to the local name "Foo". It looks that name
		/// up in the schema documents and follows the value returned by GetPeriodType from element
		/// to element until it reaches a base value.
		/// </summary>
		private ConceptItem GetBaseSubstitutionGroup(string text)
		{
			logger.log(Level.INFO, "Entering getBaseSubstitutiongroup method of ArcsValidator.");
			string[] parts = String.instancehelper_split(text, ":");
			ConceptItem conceptItem = new ConceptItem();
			try
			{
				// With no ':' in the text, parts[1] throws. The error is logged, the name stays
				// unset, and the search still runs.
				conceptItem.SetName(parts[1]);
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in getBaseSubstitutiongroup method of ArcsValidator:", ex);
			}
			List list = arcDao.SchemaDocuments();
			try
			{
				for (int i = 0; i < list.size(); i++)
				{
					if (((Document)list.@get(i)).Elements().contains(conceptItem))
					{
						ConceptItem conceptItem2 = (ConceptItem)((Document)list.@get(i)).Elements().@get(((Document)list.@get(i)).Elements().indexOf(conceptItem));
						// These base prefixes and names end the chain. For example, "ext:Foo"
						// leads to Foo with "ext:Bar", then to Bar with "xbrli:item", so Bar is
						// returned.
						if (String.instancehelper_startsWith(conceptItem2.GetPeriodType(), "xl:") || String.instancehelper_contains(conceptItem2.GetPeriodType(), "xbrli:tuple") || String.instancehelper_contains(conceptItem2.GetPeriodType(), "xbrli:item") || String.instancehelper_contains(conceptItem2.GetPeriodType(), "xbrldt:hypercubeItem") || String.instancehelper_contains(conceptItem2.GetPeriodType(), "xbrldt:dimensionItem") || String.instancehelper_contains(conceptItem2.GetPeriodType(), "link:part"))
						{
							logger.log(Level.INFO, "Exiting getBaseSubstitutiongroup method of ArcsValidator.");
							return conceptItem2;
						}
						if (!String.instancehelper_isEmpty(conceptItem2.GetPeriodType()))
						{
							// A null result from the recursion does not end the search; later
							// schema documents are still scanned.
							ConceptItem baseItem = this.GetBaseSubstitutionGroup(conceptItem2.GetPeriodType());
							if (baseItem != null)
							{
								return baseItem;
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				logger.log(Level.ERROR, "Error in getBaseSubstitutiongroup method of ArcsValidator:", ex);
			}
			logger.log(Level.INFO, "Exiting getBaseSubstitutiongroup method of ArcsValidator.");
			return null;
		}

		/// <summary>
		/// Gathers the locators and arcs of all of the concept definition's extended links. It
		/// returns 1 when the dimension named by text has more than one dimension-default arc, or
		/// has a single default while the arc's href resolves through locators to more than one
		/// namespace URI.
		/// </summary>
		private int CheckTooManyDefaultMembers(string text, Arc2 arc, ConceptDefinition conceptDefinition)
		{
			logger.log(Level.INFO, "Entering chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			int num = 0;
			HashSet hashSet = new HashSet();
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			HashSet hashSet3 = new HashSet();
			for (int i = 0; i < conceptDefinition.GetParents().size(); i++)
			{
				arrayList.addAll((Collection)((ExtendedLink)conceptDefinition.GetParents().@get(i)).getLocNames());
				arrayList2.addAll((Collection)((ExtendedLink)conceptDefinition.GetParents().@get(i)).GetArcDetails());
			}
			for (int i = 0; i < arrayList.size(); i++)
			{
				if (String.instancehelper_equals(((Locator)arrayList.@get(i)).GetHref(), arc.GetHref()))
				{
					// Collects each distinct namespace URI among the locators that point at the
					// same href as the given arc.
					hashSet3.add(((Locator)arrayList.@get(i)).GetNamespaceUri());
				}
			}
			for (int i = 0; i < arrayList2.size(); i++)
			{
				if (String.instancehelper_equals(((Arc2)arrayList2.@get(i)).GetType(), "http://xbrl.org/int/dim/arcrole/dimension-default"))
				{
					if (String.instancehelper_equalsIgnoreCase(text, ((Arc2)arrayList2.@get(i)).GetStart().GetNamespaceUri()))
					{
						if (!hashSet.contains(((Arc2)arrayList2.@get(i)).GetHref()))
						{
							// The set is checked with the arc's href but filled with the end
							// locator's namespace URI. num counts each default arc that passes
							// that check.
							hashSet.add(((Arc2)arrayList2.@get(i)).GetEnd().GetNamespaceUri());
							num++;
						}
					}
					// For example, two default arcs from the dimension to members X and Y give num
					// 2 and a set size of 2, so the method returns 1 as soon as the second arc is
					// seen.
					if (num > 1 && hashSet.size() > 1)
					{
						logger.log(Level.INFO, "Exiting chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, from if condition of ArcsValidator.");
						return 1;
					}
				}
			}
			// A single default arc is still reported when the given arc's href maps to more than
			// one namespace URI.
			if (num == 1 && hashSet3.size() > 1)
			{
				logger.log(Level.INFO, "Exiting chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, from if condition of ArcsValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkTooManyDefaultMembers, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Collects, depth first, the hrefs of arcs under the given role whose title is "optional"
		/// or empty, and counts each one in checkedCount. The list is returned filled in, and each
		/// href is descended at most once.
		/// </summary>
		private ArrayList GetChildElements(string text, ExtendedLink extendedLink, ArrayList arrayList)
		{
			return this.GetChildElements(text, extendedLink, arrayList, new HashSet());
		}

		private ArrayList GetChildElements(string text, ExtendedLink extendedLink, ArrayList arrayList, HashSet visited)
		{
			logger.log(Level.INFO, "Entering getChildElement1 method of ArcsValidator.");
			ArrayList arrayList2 = extendedLink.GetArcDetails();
			for (int i = 0; i < arrayList2.size(); i++)
			{
				// The visited set is shared across the recursion, so an href already descended, or
				// already collected, is not entered again. This stops the walk on cyclic arcs.
				if (String.instancehelper_equals(text, ((Arc2)arrayList2.@get(i)).GetRole()) && !arrayList.contains(((Arc2)arrayList2.@get(i)).GetHref()) && visited.add(((Arc2)arrayList2.@get(i)).GetHref()))
				{
					if (String.instancehelper_equalsIgnoreCase(((Arc2)arrayList2.@get(i)).GetTitle(), "optional") || String.instancehelper_equalsIgnoreCase(((Arc2)arrayList2.@get(i)).GetTitle(), ""))
					{
						checkedCount++;
						arrayList.add(((Arc2)arrayList2.@get(i)).GetHref());
					}
					// The walk descends whatever the title, so an arc with another title is passed
					// through without being collected.
					this.GetChildElements(((Arc2)arrayList2.@get(i)).GetHref(), extendedLink, arrayList, visited);
				}
			}
			logger.log(Level.INFO, "Exiting getChildElement1 method of ArcsValidator.");
			return arrayList;
		}

		/// <summary>
		/// Returns 0 when the element named by str1 has a value (from GetPeriodType) of
		/// "xbrldt:"+str3, str3 or str2+":"+str3. It also returns 0 when that value names a second
		/// element in the same schema whose own value matches. Otherwise, or when the document or
		/// element is not found, it returns 1.
		/// </summary>
		public virtual int CheckDimensionItemType(string str1, string str2, string str3)
		{
			logger.log(Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");
			// str1 must contain '#', because the substring call needs it. The directory part is
			// then stripped, so "dir/a.xsd#x" gives the document name "a.xsd".
			string text4 = String.instancehelper_substring(str1, 0, String.instancehelper_indexOf(str1, "#"));
			if (String.instancehelper_contains(text4, "/"))
			{
				text4 = String.instancehelper_substring(text4, String.instancehelper_lastIndexOf(text4, 47) + 1);
			}
			else if (String.instancehelper_contains(text4, "\\"))
			{
				text4 = String.instancehelper_substring(text4, String.instancehelper_lastIndexOf(text4, 92) + 1);
			}
			string text5 = String.instancehelper_substring(str1, String.instancehelper_indexOf(str1, "#") + 1);
			int result = 0;
			int num = arcDao.SchemaDocuments().indexOf(new Document(text4));
			if (num != -1)
			{
				if (((Document)arcDao.SchemaDocuments().@get(num)).Elements().size() > 0)
				{
					List list = ((Document)arcDao.SchemaDocuments().@get(num)).Elements();
					// The fragment is XML-unescaped before it is matched against element names.
					num = list.indexOf(new ConceptItem(StringEscapeUtils.unescapeXml(text5)));
					if (num != -1)
					{
						ConceptItem conceptItem = (ConceptItem)list.@get(num);
						if (conceptItem != null)
						{
							string text6 = conceptItem.GetPeriodType();
							if (String.instancehelper_equals(text6, "xbrldt:" + str3) || String.instancehelper_equals(text6, str3))
							{
								result = 1;
							}
							else if (!String.instancehelper_equals(str2, ""))
							{
								if (String.instancehelper_equals(text6, str2 + ":" + str3))
								{
									result = 1;
								}
								else if (!String.instancehelper_equals(text6, "xbrli:item") && !String.instancehelper_equals(text6, "xbrli:tuple") && !String.instancehelper_equals(text6, "xbrldt:dimensionItem") && !String.instancehelper_equals(text6, "xbrldt:hypercubeItem"))
								{
									// A value that is not one of the four base types is followed
									// one step. For example, "ext:Grp" is looked up as the element
									// "ext_Grp", and that element's value is compared instead.
									int groupIndex = list.indexOf(new ConceptItem(String.instancehelper_replace(text6, ":", "_")));
									if (groupIndex != -1)
									{
										text6 = ((ConceptItem)list.@get(groupIndex)).GetPeriodType();
									}
									if (String.instancehelper_equals(text6, str2 + ":" + str3) || String.instancehelper_equals(text6, str3))
									{
										result = 1;
									}
								}
							}
							else if (!String.instancehelper_equals(text6, "xbrli:item") && !String.instancehelper_equals(text6, "xbrli:tuple") && !String.instancehelper_equals(text6, "xbrldt:dimensionItem") && !String.instancehelper_equals(text6, "xbrldt:hypercubeItem"))
							{
								// With str2 empty, the same one-step lookup is used, but the
								// comparison is against "xbrldt:"+str3 or str3.
								int groupIndex = list.indexOf(new ConceptItem(String.instancehelper_replace(text6, ":", "_")));
								if (groupIndex != -1)
								{
									text6 = ((ConceptItem)list.@get(groupIndex)).GetPeriodType();
								}
								if (String.instancehelper_equals(text6, "xbrldt:" + str3) || String.instancehelper_equals(text6, str3))
								{
									result = 1;
								}
							}
						}
					}
				}
			}
			// The sense is inverted here: a match returns 0 and no match returns 1.
			if (result == 0)
			{
				logger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");
			return 0;
		}

		/// <summary>
		/// Flattens every arc of every extended link in the list. It then looks for an arc of type
		/// text2 whose target role has a hypercube-dimension arc pointing at text.
		/// </summary>
		private bool HasElementForAll(string text, string text2, List list)
		{
			logger.log(Level.INFO, "Entering chkelementforAll method of ArcsValidator.");
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < list.size(); i++)
			{
				for (int j = 0; j < ((ConceptDefinition)list.@get(i)).GetParents().size(); j++)
				{
					arrayList.addAll((Collection)((ExtendedLink)((ConceptDefinition)list.@get(i)).GetParents().@get(j)).GetArcDetails());
				}
			}
			for (int i = 0; i < arrayList.size(); i++)
			{
				if (String.instancehelper_equals(((Arc2)arrayList.@get(i)).GetType(), text2))
				{
					string text3 = ((Arc2)arrayList.@get(i)).GetHref();
					for (int j = 0; j < arrayList.size(); j++)
					{
						if (String.instancehelper_equals(text3, ((Arc2)arrayList.@get(j)).GetRole()) && String.instancehelper_equals(text, ((Arc2)arrayList.@get(j)).GetHref()) && String.instancehelper_equals(((Arc2)arrayList.@get(j)).GetType(), "http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
						{
							// The first matching hypercube-dimension arc decides the result: true
							// unless its title is "prohibited" (case-insensitive). No match gives
							// false.
							if (!String.instancehelper_equalsIgnoreCase(((Arc2)arrayList.@get(j)).GetTitle(), "prohibited"))
							{
								logger.log(Level.INFO, "Exiting chkelementforAll method of ArcsValidator.");
								return true;
							}
							if (String.instancehelper_equalsIgnoreCase(((Arc2)arrayList.@get(j)).GetTitle(), "prohibited"))
							{
								logger.log(Level.INFO, "Exiting chkelementforAll method of ArcsValidator.");
								return false;
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkelementforAll method of ArcsValidator.");
			return false;
		}
	}
}
