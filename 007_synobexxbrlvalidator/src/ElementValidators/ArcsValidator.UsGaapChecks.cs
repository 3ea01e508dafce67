/*
 * Holds per-arc and per-link checks over the taxonomy held by arcDao, for definition and
 * presentation links. Most checks return an int where 0 means the condition was not found and 1 or
 * 2 names the case found. The cycle and duplicate-relationship checks also record an error code in
 * the caller's TreeMap through ErrorModel.AddErrorCode. Several checks first pool arcs and
 * locators from every linkbase document whose extended links share a link element and name, so
 * relations split across files are judged together. ReportUsGaapCycleInconsistency and FindElement
 * share the cycleCount field, which must be reset before each search.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using ikvm.extensions;

namespace synobex.xbrl.validator.ElementValidators
{
	/// <remarks>
	/// Arcs validation class. The class performs following validations 1) From &amp; To
	/// Attribute Target Validation 2) Other Attribute Target validation 3) Order
	/// Attribute Validation
	/// </remarks>
	public partial class ArcsValidator : global::java.lang.Object
	{
		/// <summary>Collects the arcs and resources of all definition links with the given name</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private ExtendedLink GetExtendedLink(string elementName)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering getExtendedLink method of ArcsValidator."
				);
			global::java.util.Iterator iterLinkBase = arcDao.LinkbaseDocuments().iterator();
			// The result is a fresh link whose name is not set here. It only gathers the pooled
			// arc and resource lists, and comes back empty when no link matches.
			ExtendedLink extendedLink = new ExtendedLink();
			while (iterLinkBase.hasNext())
			{
				global::java.util.List extendedLinkList = ((ConceptDefinition)iterLinkBase.next()).GetParents
					();
				for (int i = 0; i < extendedLinkList.size(); i++)
				{
					// A link matches when its element name contains "definitionLink" and its name
					// equals elementName exactly, with case counted.
					if (((ExtendedLink)extendedLinkList.get(i)).getLink().Contains("definitionLink") && 
						((ExtendedLink)extendedLinkList.get(i)).getName().Equals(elementName))
					{
						extendedLink.getArcsList().addAll(((ExtendedLink)extendedLinkList.get(i)).getArcsList
							());
						extendedLink.getResourceList().addAll(((ExtendedLink)extendedLinkList.get(i)).getResourceList
							());
					}
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting getExtendedLink method of ArcsValidator."
				);
			return extendedLink;
		}

		/// <summary>Validation method to check ChkElementForNonExistence</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private bool HasMatchingArc(string from, global::java.util.List arcsList, string role)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkelementfornotAll method of ArcsValidator."
				);
			for (int i = 0; i < arcsList.size(); i++)
			{
				// The from parameter is compared with each arc's href and role with its type. The
				// first arc matching both returns true, and an empty list returns false.
				if (from.Equals(((Arc2)arcsList.get(i)).GetHref()) && ((Arc2)arcsList.get(i)).GetType
					().Equals(role))
				{
					logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkelementfornotAll method of ArcsValidator."
						);
					return true;
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkelementfornotAll method of ArcsValidator."
				);
			return false;
		}

		/// <summary>Validation method to check chkUSGAAPAllArcs</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int ValidateUsGaapAllArcs(global::java.util.List list)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkUSGAAPAllArcs method of ArcsValidator."
				);
			int cDimensionArcCount = 0;
			global::java.util.HashSet indEffectiveValueFlag = new global::java.util.HashSet();
			for (int i = 0; i < list.size(); i++)
			{
				// The title and type comparisons here are case-sensitive. Each non-prohibited
				// "all" arc adds its role to the set and one to the count.
				if (!((Arc2)list.get(i)).GetTitle().Equals("prohibited") && ((Arc2)list.get(i)).GetType
					().Equals("http://xbrl.org/int/dim/arcrole/all"))
				{
					indEffectiveValueFlag.add(((Arc2)list.get(i)).GetRole());
					++cDimensionArcCount;
				}
			}
			// The check fires only when several "all" arcs share one role. For example, two arcs
			// from role R give count 2 and set size 1, so 1 is returned. Arcs from R1 and R2 give
			// set size 2, so 0 is returned.
			if (cDimensionArcCount > 1 && indEffectiveValueFlag.size() == 1)
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPAllArcs method of ArcsValidator."
					);
				return 1;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPAllArcs method of ArcsValidator."
				);
			return 0;
		}

		/// <summary>Validation method to check chkInconsistencyCycleInDefibition</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private void ReportDefinitionCycleInconsistency(global::java.util.List arcsList, ExtendedLink
			 extLink, global::java.util.TreeMap inconsistencyMap)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkInconsistencyCycleInDefibition method of ArcsValidator."
				);
			try
			{
				for (int i = 0; i < arcsList.size(); i++)
				{
					// Both ends are reduced by GetRequiredLocator to the text after '#' in the
					// locator's namespace URI. An arc with either end unresolved is skipped as the
					// first member of a pair.
					string ifrom = GetRequiredLocator(extLink, ((Arc2)arcsList.get(i)).GetRole());
					string ito = GetRequiredLocator(extLink, ((Arc2)arcsList.get(i)).GetHref());
					if (ifrom == null || ito == null)
					{
						continue;
					}
					for (int j = 0; j < arcsList.size(); j++)
					{
						if (i != j)
						{
							string jfrom = GetRequiredLocator(extLink, ((Arc2)arcsList.get(j)).GetRole());
							string jto = GetRequiredLocator(extLink, ((Arc2)arcsList.get(j)).GetHref());
							// The comparison ignores case under the current culture. A matching
							// pair is reached as (i, j) and again as (j, i), so AddErrorCode is
							// called once for each arc of the pair.
							if (ifrom.Equals(jfrom, global::System.StringComparison.CurrentCultureIgnoreCase
								) && ito.Equals(jto, global::System.StringComparison.CurrentCultureIgnoreCase))
							{
								ErrorModel.AddErrorCode("inconsistency_600-0013", inconsistencyMap, "Extended Link  : "
									 + extLink.getName() + "  From:" + ((Arc2)arcsList.get(i)).GetRole() + "  To:" +
									 ((Arc2)arcsList.get(i)).GetHref() + "!!" + ((Arc2)arcsList.get(i)).GetLine());
							}
						}
					}
				}
			}
			catch (global::System.Exception ex)
			{
				// The first exception ends the whole scan. Pairs after it are not checked.
				logger.log(global::org.apache.log4j.Level.ERROR, "Error in chkInconsistencyCycleInDefibition method of ArcsValidator:"
					, ex);
				ex.printStackTrace();
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkInconsistencyCycleInDefibition method of ArcsValidator."
				);
		}

		/// <summary>Validation method to check ChkPrimaryItemTargetRole</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int CheckLocatorNotShared(Locator locator, ExtendedLink extLink, global::java.util.List
			 docsList)
		{
			for (int i = 0; i < docsList.size(); i++)
			{
				global::java.util.List extLinkList = ((ConceptDefinition)docsList.get(i)).GetParents
					();
				// Only documents whose first extended link is a definition link are searched.
				// get(0) expects each document to hold at least one extended link.
				if (((ExtendedLink)extLinkList.get(0)).getLink().Contains("definitionLink"))
				{
					if (extLinkList.contains(extLink))
					{
						ExtendedLink tempLink = (ExtendedLink)extLinkList.get(extLinkList.indexOf(extLink));
						global::java.util.List arcList = tempLink.getResourceList();
						global::java.util.List arcsList = tempLink.getArcsList();
						// The link and the locator are found through their equality methods. The
						// locator's href is then searched among the arcs of that same link, in
						// either direction.
						if (arcList.contains(locator))
						{
							string locatorhref = ((Locator)arcList.get(arcList.indexOf(locator))).GetHref();
							for (int j = 0; j < arcsList.size(); j++)
							{
								if (((Arc2)arcsList.get(j)).GetHref().Equals(locatorhref) || ((Arc2)arcsList.get
									(j)).GetRole().Equals(locatorhref))
								{
									return 0;
								}
							}
						}
					}
				}
			}
			// 1 means no arc in any matching definition link uses the locator's href as its role
			// or its href. A single such arc returns 0 at once.
			return 1;
		}

		/// <summary>Validation method to check chkDimensionItemTypeTarget</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int CheckDimensionItemType2(ConceptItem element, string prefix, string ElementName
			)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkDimensionItemTypeTarget, with three String parameters, of ArcsValidator."
				);
			int count = 0;
			if (element != null)
			{
				string itemtype = element.GetPeriodType();
				// The type is read from the period type field. A null element keeps count at 0 and
				// so returns 1.
				if (itemtype.Equals("xbrldt:" + ElementName) || itemtype.Equals(ElementName))
				{
					count = 1;
				}
				else
				{
					if (!prefix.Equals(string.Empty))
					{
						// With a non-empty prefix, a substitution group ending in
						// ":domainItemType" also passes, whatever the type field holds. With
						// CheckDimensionTargetUsGaap's arguments, the type
						// "us-types:domainItemType" gives count 1, which returns 0.
						if (itemtype.Equals(prefix + ":" + ElementName) || element.GetSubstitutionGroup().EndsWith
							(":domainItemType"))
						{
							count = 1;
						}
					}
				}
			}
			if (count == 0)
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkDimensionItemTypeTarget, with three String parameters, from if condition of ArcsValidator."
					);
				return 1;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkDimensionItemTypeTarget, with three String parameters, of ArcsValidator."
				);
			return 0;
		}

		/// <summary>Validation method to check chkCyclesAllowed</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int CheckCyclesAllowed(Arc2 arcs)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkCyclesAllowed method of ArcsValidator."
				);
			// Every value other than empty, "none", "any" or "undirected" returns 1. The
			// comparisons are case-sensitive, so "Any" returns 1.
			if (!arcs.GetValue().Equals(string.Empty) && !arcs.GetValue().Equals("none") && !arcs
				.GetValue().Equals("any") && !arcs.GetValue().Equals("undirected"))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkCyclesAllowed method of ArcsValidator."
					);
				return 1;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkCyclesAllowed method of ArcsValidator."
				);
			return 0;
		}

		/// <summary>Validation method to check chkUSGAAPOrder</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int CheckUsGaapOrder(Arc2 arcs, ExtendedLink extLink)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkUSGAAPOrder method of ArcsValidator."
				);
			global::java.util.ArrayList arcsList = new global::java.util.ArrayList();
			for (int i = 0; i < arcDao.LinkbaseDocuments().size(); i++)
			{
				global::java.util.List extLinkList = ((ConceptDefinition)arcDao.LinkbaseDocuments().get(i
					)).GetParents();
				for (int j = 0; j < extLinkList.size(); j++)
				{
					// Arcs are pooled only from presentation links with the same name in documents
					// where IsRegistered is false.
					if (((ExtendedLink)extLinkList.get(j)).getLink().Contains("presentationLink") && ((
						ExtendedLink)extLinkList.get(j)).getName().Equals(extLink.getName()) && !((ConceptDefinition
						)arcDao.LinkbaseDocuments().get(i)).IsRegistered())
					{
						arcsList.addAll(((ExtendedLink)extLinkList.get(j)).getArcsList());
					}
				}
			}
			int arccount = 0;
			for (int j = 0; j < arcsList.size(); j++)
			{
				// An arc is counted when its start element's document code and its prefix equal
				// this arc's and it is not prohibited. If the given arc is in the pool it counts
				// itself, so one more such arc gives count 2 and returns 1.
				if (arcs.GetStart().GetDocument().GetCode().Equals(((Arc2)arcsList.get(j)).GetStart
					().GetDocument().GetCode()) && !((Arc2)arcsList.get(j)).GetTitle().Equals("prohibited"
					) && ((Arc2)arcsList.get(j)).GetPrefix().Equals(arcs.GetPrefix()))
				{
					arccount++;
					if (arccount > 1)
					{
						logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPOrder method of ArcsValidator."
							);
						return 1;
					}
				}
			}
			if (arccount > 1)
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPOrder method of ArcsValidator."
					);
				return 1;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPOrder method of ArcsValidator."
				);
			return 0;
		}

		/// <summary>Validation method to check chkInconsistencyUSGAAPCyclesAllowed</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private void ReportUsGaapCycleInconsistency(Arc2 arcs, ExtendedLink extLink, global::java.util.TreeMap
			 inconsistencyMap)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkInconsistencyUSGAAPCyclesAllowed method of ArcsValidator."
				);
			global::java.util.ArrayList resultList = new global::java.util.ArrayList();
			global::java.util.ArrayList arcList = new global::java.util.ArrayList();
			Locator cycleverifylocator = new Locator();
			global::java.util.ArrayList effectiveValueOfATargetRole = new global::java.util.ArrayList
				();
			IdentifierSet hypercubeDimensionsFinder = new IdentifierSet();
			cycleverifylocator.SetHref(arcs.GetRole());
			arcList.addAll(extLink.getResourceList());
			resultList.addAll(extLink.getArcsList());
			// cycleverifylocator is an href-only probe. This lookup expects the role's locator to
			// be present and its namespace URI to contain '#'; otherwise indexOf gives -1 or
			// tdocName[1] is out of range, and the exception is not caught here.
			string[] tdocName = ((Locator)arcList.get(arcList.indexOf(cycleverifylocator))).GetNamespaceUri
				().Split('#');
			// The tree left in hypercubeDimensionsFinder is the one FindElement searches below.
			GetAllChildHypercube(effectiveValueOfATargetRole, hypercubeDimensionsFinder, arcList
				, resultList, tdocName[1]);
			IdentifierSet finding_items_indefinition_hypercube = new IdentifierSet();
			for (int i = 0; i < resultList.size(); i++)
			{
				if (((Arc2)resultList.get(i)).GetType().Equals("http://xbrl.org/int/dim/arcrole/domain-member"
					))
				{
					cycleverifylocator.SetHref(((Arc2)resultList.get(i)).GetRole());
					tdocName = ((Locator)arcList.get(arcList.indexOf(cycleverifylocator))).GetNamespaceUri
						().Split('#');
					finding_items_indefinition_hypercube.SetIdentifier(tdocName[1]);
					// FindElement only increments the shared field, so it is cleared before each
					// search. A count above 1 means the name occurs more than once anywhere in the
					// tree.
					cycleCount = 0;
					FindElement(finding_items_indefinition_hypercube, hypercubeDimensionsFinder.GetItems
						());
					if (cycleCount > 1)
					{
						ErrorModel.AddErrorCode("inconsistency_600-0013", inconsistencyMap, tdocName[1] + 
							" extendedLink: " + extLink.getName() + "!!");
					}
					// The same probe and identifier objects are reused for the arc's target end,
					// which is checked the same way as its source.
					cycleverifylocator.SetHref(((Arc2)resultList.get(i)).GetHref());
					tdocName = ((Locator)arcList.get(arcList.indexOf(cycleverifylocator))).GetNamespaceUri
						().Split('#');
					finding_items_indefinition_hypercube.SetIdentifier(tdocName[1]);
					cycleCount = 0;
					FindElement(finding_items_indefinition_hypercube, hypercubeDimensionsFinder.GetItems
						());
					if (cycleCount > 1)
					{
						ErrorModel.AddErrorCode("inconsistency_600-0013", inconsistencyMap, tdocName[1] + 
							" extendedLink: " + extLink.getName() + "!!");
					}
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkInconsistencyUSGAAPCyclesAllowed method of ArcsValidator."
				);
		}

		/// <summary>Validation method to check chkDimensionTargetUSGAAP</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int CheckDimensionTargetUsGaap(Arc2 arcs, ConceptDefinition lb)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkDimensionTargetUSGAAP, with arcs and LinkBaseDocument as parameters, of ArcsValidator."
				);
			// Only the arc's end element is checked. The result is 0 when it has the dimension
			// domain type and 1 otherwise.
			int isDimension = CheckDimensionItemType2(arcs.GetEnd().GetDocument(), "us-types", 
				"domainItemType");
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkDimensionTargetUSGAAP, with arcs and LinkBaseDocument as parameters, of ArcsValidator."
				);
			return isDimension;
		}

		/// <summary>Validation method to check whether an href can be resolved</summary>
		/// <param name="href"></param>
		/// <returns>1 if the href cannot be resolved, otherwise 0</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int ClassifyHref(string href)
		{
			if (href.Contains(".xsd") || href.Contains(".xml"))
			{
				if (href.Contains("#"))
				{
					// The fragment is taken after the last '#' and the path before the first one.
					// A fragment holding '(', '\' or '/' returns 1, so "a.xsd#element(/1)" is
					// rejected without any lookup.
					string target = href.Substring(href.LastIndexOf("#", global::System.StringComparison
						.Ordinal) + 1);
					href = href.Substring(0, href.IndexOf("#", global::System.StringComparison.Ordinal
						));
					if (target.Contains("(") || target.Contains("\\") || target.Contains("/"))
					{
						return 1;
					}
				}
				// An "https:" href does not contain "http:", so it skips this request and falls
				// through to the file-name match below.
				if (href.Contains("http:"))
				{
					href = href.Substring(href.LastIndexOf("http:", global::System.StringComparison
						.Ordinal));
					// setFollowRedirects is static and turns off redirects for every
					// HttpURLConnection in the process. A redirect status is not in the list
					// below, so it returns 0.
					global::java.net.HttpURLConnection.setFollowRedirects(false);
					global::java.net.URLConnection con;
					global::java.net.URL obj;
					try
					{
						obj = new global::java.net.URL(href);
						con = obj.openConnection();
						if (con is global::java.net.HttpURLConnection)
						{
							global::java.net.HttpURLConnection httpCon = (global::java.net.HttpURLConnection)con;
							httpCon.connect();
							int responseCode = httpCon.getResponseCode();
							httpCon.disconnect();
							// Only 400, 401, 403, 404, 410, 500 and 501 return 1. Any other
							// status, a non-HTTP connection or an IOException returns 0.
							if (responseCode == (int)global::System.Net.HttpStatusCode.BadRequest || responseCode
								 == (int)global::System.Net.HttpStatusCode.Unauthorized || responseCode == (int)global::System.Net.HttpStatusCode
								.Forbidden || responseCode == (int)global::System.Net.HttpStatusCode.NotFound || responseCode
								 == (int)global::System.Net.HttpStatusCode.Gone || responseCode == (int)global::System.Net.HttpStatusCode
								.InternalServerError || responseCode == (int)global::System.Net.HttpStatusCode.NotImplemented)
							{
								return 1;
							}
						}
					}
					catch (global::java.io.IOException)
					{
						return 0;
					}
					return 0;
				}
				if (href.Contains("/"))
				{
					// Only the file name after the last '/' is kept. Any known href containing it
					// as a substring returns 0, so "a.xsd" also matches an entry ending in
					// "data.xsd".
					href = href.Substring(href.LastIndexOf("/", global::System.StringComparison.Ordinal
						) + 1);
					for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
					{
						if (((string)SharedDAO.getHrefList().get(i)).Contains(href))
						{
							return 0;
						}
					}
					return 1;
				}
				else
				{
					// A path with '\' and no '/' needs an exact match with a known href. A bare
					// file name returns 0 without a lookup.
					if (href.Contains("\\"))
					{
						for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
						{
							if (href.Equals(SharedDAO.getHrefList().get(i)))
							{
								return 0;
							}
						}
						return 1;
					}
				}
				return 0;
			}
			else
			{
				if (href.Contains("#"))
				{
					// An href without ".xsd" or ".xml" returns 1 only when it has '#' together
					// with '(', '\' or '/' anywhere. For example, "doc.htm#a/b" returns 1.
					if (href.Contains("(") || href.Contains("\\") || href.Contains("/"))
					{
						return 1;
					}
				}
			}
			return 0;
		}

		/// <summary>Validation method to check chkContextElement</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int CheckContextElement(Arc2 arcs)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkContextElement, with arcs parameter, of ArcsValidator."
				);
			// The literal text "NULL" is treated like an empty value and returns 1. Any other from
			// value that, once trimmed, is not "segment" or "scenario" returns 2.
			if (arcs.GetFrom().Equals("NULL") || arcs.GetFrom().Equals(string.Empty))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkContextElement, with arcs parameter, from if condition of ArcsValidator."
					);
				return 1;
			}
			else
			{
				if (!arcs.GetFrom().Trim().Equals("segment") && !arcs.GetFrom().Trim().Equals("scenario"
					))
				{
					logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkContextElement, with arcs parameter, else if condition of ArcsValidator."
						);
					return 2;
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkContextElement, with arcs parameter, of ArcsValidator."
				);
			return 0;
		}

		/// <summary>Validation method to check chkUSGAAPDefinitionOrder</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int CheckUsGaapDefinitionOrder(Arc2 arcs, ExtendedLink extLink)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkUSGAAPDefinitionOrder method of ArcsValidator."
				);
			// A missing or empty prefix returns 1 before the link is searched.
			if (arcs.GetPrefix() == null || arcs.GetPrefix().Equals(string.Empty))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPDefinitionOrder method of ArcsValidator."
					);
				return 1;
			}
			global::java.util.ArrayList resultList = extLink.getArcsList();
			int count = 0;
			for (int i = 0; i < resultList.size(); i++)
			{
				// Prefix, type and start must all agree, with start compared by its own Equals.
				// The arc counts itself if it is in the list, so one further match gives count 2
				// and returns 2.
				if (arcs.GetPrefix().Equals(((Arc2)resultList.get(i)).GetPrefix()) && arcs.GetType
					().Equals(((Arc2)resultList.get(i)).GetType()) && arcs.GetStart().Equals(((Arc2)resultList
					.get(i)).GetStart()))
				{
					++count;
				}
				if (count > 1)
				{
					logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPDefinitionOrder method of ArcsValidator."
						);
					return 2;
				}
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUSGAAPDefinitionOrder method of ArcsValidator."
				);
			return 0;
		}

		/// <summary>Validation method to check chkXBRLCyclesAllowed</summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions
			.NoInlining)]
		private int CheckXbrlCyclesAllowed(Arc2 arcs, ExtendedLink extLink, global::java.util.TreeMap
			 inconsistencyMap)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkXBRLCyclesAllowed method of ArcsValidator."
				);
			global::java.util.ArrayList resultList = new global::java.util.ArrayList();
			global::java.util.ArrayList resList = new global::java.util.ArrayList();
			global::java.util.ArrayList arcList = new global::java.util.ArrayList();
			for (int i = 0; i < arcDao.LinkbaseDocuments().size(); i++)
			{
				global::java.util.List extLinkList = ((ConceptDefinition)arcDao.LinkbaseDocuments().get(i
					)).GetParents();
				for (int j = 0; j < extLinkList.size(); j++)
				{
					// Links are pooled when both the link element and the name equal those of
					// extLink, across all linkbase documents.
					if (((ExtendedLink)extLinkList.get(j)).getLink().Equals(extLink.getLink()) && ((ExtendedLink
						)extLinkList.get(j)).getName().Equals(extLink.getName()))
					{
						resultList.addAll(((ExtendedLink)extLinkList.get(j)).getArcsList());
						arcList.addAll(((ExtendedLink)extLinkList.get(j)).getResourceList());
					}
				}
			}
			Locator locatorClone = new Locator();
			locatorClone.SetHref(arcs.GetRole());
			// The href-only probe checks that the arc's role has a locator among the pooled
			// resources. Otherwise resList stays empty and the result is 0.
			if (arcList.contains(locatorClone))
			{
				CollectChildElements(arcs.GetRole(), resultList, resList);
			}
			// A cycle is reported when the role appears among the elements collected from itself.
			// The error code is recorded before 1 is returned, so callers get both the map entry
			// and the flag.
			if (resList.contains(arcs.GetRole()))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkXBRLCyclesAllowed method of ArcsValidator."
					);
				ErrorModel.AddErrorCode("xbrl_cyclefound", inconsistencyMap, arcs.GetRole() + " extendedLink: "
					 + extLink.getName() + "!!");
				return 1;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkXBRLCyclesAllowed method of ArcsValidator."
				);
			return 0;
		}
	}
}
