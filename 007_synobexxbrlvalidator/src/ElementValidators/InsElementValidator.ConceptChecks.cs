/*
 * Concept-level checks used while validating an instance: they look up presentation arcs, schema
 * concepts, contexts and dimension maps through the shared dataAccess field and SharedDAO, and log
 * entry and exit through the shared logger. The int results are not uniform: the lookups return 0
 * when a name is found and 1 when it is not, while other checks return 1 when the condition they
 * test holds. CheckUsGaapFilingElement hands matching filings to
 * CheckEntityCommonStockSharesOutstanding, and CheckGenericDimensionMember writes failures as
 * error 3315 into the caller's TreeMap.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.lang;
using java.util;
using org.apache.log4j;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : java.lang.Object
	{
		/// <summary>
		/// Returns 0 on the first non-prohibited arc in a presentation link whose start or end
		/// names the concept, and 1 when none does. Each endpoint's namespace URI is cut after its
		/// first '#', so "schema.xsd#us-gaap_Assets" is compared as "us-gaap_Assets"; a URI with no
		/// '#' gives IndexOf -1, so the whole string is compared.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckPresentation(string name)
		{
			logger.log(Level.INFO, "Entering USGAAPchkPresentation method which takes String  as parameter,of InsElementValidator");
			List documents = dataAccess.LinkbaseDocuments();
			for (int i = 0; i < documents.size(); i++)
			{
				ArrayList links = ((ConceptDefinition)documents.get(i)).GetParents();
				for (int k = 0; k < links.size(); k++)
				{
					ExtendedLink link = (ExtendedLink)links.get(k);
					// Contains is used, so any link type whose text includes presentationLink
					// qualifies.
					if (link.GetLinkType().Contains("presentationLink"))
					{
						ArrayList arcs = link.GetArcs();
						for (int m = 0; m < arcs.size(); m++)
						{
							Arc2 arc = (Arc2)arcs.get(m);
							// Only arcs titled exactly "prohibited" are skipped; they can never
							// produce a match.
							if (arc.GetTitle() != "prohibited")
							{
								string from = arc.GetStart().GetNamespaceUri();
								string to = arc.GetEnd().GetNamespaceUri();
								if (from.Substring(from.IndexOf('#') + 1) == name || to.Substring(to.IndexOf('#') + 1) == name)
								{
									return 0;
								}
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exitntering USGAAPchkPresentation method which takes String  as parameter,of InsElementValidator, return 1");
			return 1;
		}

		/// <summary>
		/// Checks a value against fixed allowed lists for a few UK enumerated types, accepting each
		/// type with or without the "uk-types:" prefix. Returns 0 when the value is accepted and 1
		/// when it is rejected; matching is exact and case-sensitive. A type not listed here falls
		/// through to the final return 0, so it passes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckEnumeratedValue(string value, string type)
		{
			logger.log(Level.INFO, "Entering checkEnumratedValue method of InsElementValidator.");
			if (type == "uk-types:entityAccountsTypeItemType" || type == "entityAccountsTypeItemType")
			{
				if (value == "Group consolidated accounts" || value == "Company accounts" || value == "Group consolidated and company accounts" || value == "Other accounts type")
				{
					logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
					return 0;
				}
				logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
				return 1;
			}
			if (type == "uk-types:reportPeriodItemType" || type == "reportPeriodItemType")
			{
				if (value == "FY" || value == "Q1" || value == "Q2" || value == "Q3" || value == "Q4" || value == "H1" || value == "H2" || value == "CY" || value == "Other")
				{
					logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
					return 0;
				}
				logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
				return 1;
			}
			if (type == "uk-types:entityFormItemType" || type == "entityFormItemType")
			{
				if (value == "Private Limited Company" || value == "Public Limited Company" || value == "Limited Liability Partnership" || value == "Other")
				{
					logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
					return 0;
				}
				logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
				return 1;
			}
			// For fixedItemType the rule runs the other way: only a null or empty value returns 0
			// and any text returns 1. An exception is logged and falls through to the final return
			// 0.
			if (type == "uk-types:fixedItemType" || type == "fixedItemType")
			{
				try
				{
					if (value == null || value == "")
					{
						logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
						return 0;
					}
					logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
					return 1;
				}
				catch (System.Exception e)
				{
					logger.log(Level.ERROR, "Error in checkEnumratedValue method of InsElementValidator:", e);
					Throwable.instancehelper_printStackTrace(e);
				}
			}
			logger.log(Level.INFO, "Exiting checkEnumratedValue method of InsElementValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 0 when a fact with this name uses a context that has no segment members, checked
		/// both on the context itself and on the analyzer's own segment; otherwise it returns 1.
		/// For each fact with a matching name, the contexts are scanned until the first one that
		/// qualifies.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapElement(string name, List elements)
		{
			logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
			List contexts = dataAccess.Context().Contexts();
			int found = 0;
			for (int i = 0; i < elements.size(); i++)
			{
				Element element = (Element)elements.get(i);
				if (name == element.GetName())
				{
					for (int k = 0; k < contexts.size(); k++)
					{
						ContextAnalyzer context = (ContextAnalyzer)contexts.get(k);
						// GetLocalName is compared with a context id, so here it carries the
						// fact's context reference.
						if (element.GetLocalName() == context.GetId() && context.GetContext().GetSegment().GetMembers().size() == 0 && context.GetSegment().GetMembers().size() == 0)
						{
							found = 1;
							break;
						}
					}
					// Once found is set it is never cleared, so the method returns right after the
					// first qualifying fact.
					if (found != 0)
					{
						logger.log(Level.INFO, "Exiting USGAAPchkElement method of InsElementValidator.");
						return 0;
					}
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
			return 1;
		}

		/// <summary>
		/// Returns 0 if any fact with this name exists and 1 otherwise. Each such fact whose text
		/// is exactly one of the listed form types runs the shares-outstanding check over all
		/// elements and contexts, which may add entries to errors. Several matching facts run that
		/// check several times, and "10-k" in lower case does not qualify.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapFilingElement(string name, List elements, TreeMap errors)
		{
			logger.log(Level.INFO, "Entering USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
			int found = 0;
			List contexts = dataAccess.Context().Contexts();
			for (int i = 0; i < elements.size(); i++)
			{
				Element element = (Element)elements.get(i);
				if (name == element.GetName())
				{
					found = 1;
					string documentType = element.GetText();
					if (documentType == "10-K" || documentType == "10-Q" || documentType == "20-F" || documentType == "10-KT" || documentType == "40-F" || documentType == "10-QT")
					{
						CheckEntityCommonStockSharesOutstanding(elements, contexts, errors);
					}
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
			if (found != 0)
			{
				return 0;
			}
			return 1;
		}

		/// <summary>
		/// Compares every label with every label, including itself, by Value and Unit. The
		/// self-match gives a count of 1, so the count reaches 2 only when another entry matches,
		/// and that 2 is returned at once. With no duplicate the result is 1, so callers must test
		/// for a result greater than 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckDuplicateLabel(List labels)
		{
			logger.log(Level.INFO, "Entering chkduplicateLabel method of InsElementValidator.");
			int count = 0;
			for (int i = 0; i < labels.size(); i++)
			{
				ConceptRef label = (ConceptRef)labels.get(i);
				for (int k = 0; k < labels.size(); k++)
				{
					ConceptRef other = (ConceptRef)labels.get(k);
					if (label.Value() == other.Value() && label.Unit() == other.Unit())
					{
						count++;
					}
					if (count > 1)
					{
						logger.log(Level.INFO, "Exiting chkduplicateLabel method of InsElementValidator.");
						return count;
					}
				}
				// The count is reset for each outer label, so matches found for one label do not
				// carry over to the next.
				count = 0;
			}
			logger.log(Level.INFO, "Exiting chkduplicateLabel method of InsElementValidator.");
			return 1;
		}

		/// <summary>
		/// Runs in two passes. The first builds memberContexts, which maps each dimension member
		/// text to the ids of the contexts that contain it. A context also matches itself, so each
		/// member maps to at least its own context. The second pass takes each context that has
		/// dimensions and walks finalMap, whose values are sets of dimension-to-allowed-members
		/// maps keyed by fact name. Where this context's member is allowed, it looks for a fact in
		/// a context that carries that member; if none exists it adds error 3315 naming the
		/// dimension, the fact and the member.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckGenericDimensionMember(List elements, List contexts, TreeMap errors)
		{
			logger.log(Level.INFO, "Entering chkGenericDimentionMember method of InsElementValidator.");
			HashMap finalMap = SharedDAO.getFinalMap();
			HashMap dimensionKeyMap = SharedDAO.getDimensionKeyMap();
			string dimension = null;
			int memberFound = 0;
			int dimensionFound = 0;
			HashMap memberContexts = new HashMap();
			for (int i = 0; i < contexts.size(); i++)
			{
				ContextAnalyzer context = (ContextAnalyzer)contexts.get(i);
				List members = context.GetDimensionTextContent(context.GetContext());
				if (members.size() != 0)
				{
					for (int k = 0; k < contexts.size(); k++)
					{
						ContextAnalyzer other = (ContextAnalyzer)contexts.get(k);
						List otherMembers = other.GetDimensionTextContent(other.GetContext());
						if (otherMembers.size() != 0)
						{
							for (int m = 0; m < members.size(); m++)
							{
								for (int n = 0; n < otherMembers.size(); n++)
								{
									if (((string)members.get(m)).Equals(otherMembers.get(n)))
									{
										string member = (string)members.get(m);
										if (memberContexts.containsKey(member))
										{
											((HashSet)memberContexts.get(member)).add(other.GetId());
										}
										else
										{
											HashSet contextIds = new HashSet();
											contextIds.add(other.GetId());
											memberContexts.put(member, contextIds);
										}
										// This break leaves only the innermost loop, so each
										// member is recorded at most once for each other context.
										break;
									}
								}
							}
						}
					}
				}
			}
			// memberIndex keeps its value from one iteration to the next and is reset to -1 only
			// when a dimension matches.
			int memberIndex = -1;
			for (int i = 0; i < contexts.size(); i++)
			{
				ContextAnalyzer context = (ContextAnalyzer)contexts.get(i);
				ArrayList dimensions = new ArrayList();
				ArrayList domainMembers = new ArrayList();
				ArrayList typedMembers = new ArrayList();
				context.CollectDimensions(context.GetContext(), dimensions, domainMembers, typedMembers);
				if (dimensions.size() > 0)
				{
					Iterator factNames = finalMap.keySet().iterator();
					while (factNames.hasNext())
					{
						string factName = (string)factNames.next();
						Iterator dimensionMaps = ((HashSet)finalMap.get(factName)).iterator();
						while (dimensionMaps.hasNext())
						{
							HashMap dimensionMap = (HashMap)dimensionMaps.next();
							Iterator dimensionNames = dimensionMap.keySet().iterator();
							while (dimensionNames.hasNext())
							{
								memberFound = 0;
								dimension = (string)dimensionNames.next();
								dimensionFound = 0;
								// dimensions and domainMembers are parallel lists filled by
								// CollectDimensions, so a dimension's member sits at the same
								// index. For example, with dimensions [A, B] and domainMembers
								// [a1, b1], dimension B checks whether this map allows b1 for B.
								if (dimensions.contains(dimension) && ((HashSet)dimensionMap.get(dimension)).contains(domainMembers.get(dimensions.indexOf(dimension))))
								{
									memberIndex = -1;
									// memberIndex is set only when the first pass saw this member
									// in some context.
									if (memberContexts.keySet().contains(domainMembers.get(dimensions.indexOf(dimension))))
									{
										memberIndex = dimensions.indexOf(dimension);
									}
									dimensionFound = 1;
									// If dimensionKeyMap lists the dimension, a fact with any name
									// in its set satisfies the check; otherwise only a fact named
									// factName does. Either way, the fact's context must be one
									// that carries the member.
									if (dimensionKeyMap.containsKey(dimension))
									{
										// This loop scans every key until one equals dimension,
										// which has the same effect as a direct lookup by that
										// key.
										Iterator keys = dimensionKeyMap.keySet().iterator();
										while (keys.hasNext())
										{
											string key = (string)keys.next();
											if (key == dimension)
											{
												for (int k = 0; k < elements.size(); k++)
												{
													Element element = (Element)elements.get(k);
													if (((HashSet)dimensionKeyMap.get(key)).contains(element.GetName()) && ((HashSet)memberContexts.get(domainMembers.get(memberIndex))).contains(element.GetLocalName()))
													{
														memberFound = 1;
														break;
													}
												}
											}
										}
									}
									else
									{
										for (int k = 0; k < elements.size(); k++)
										{
											Element element = (Element)elements.get(k);
											if (element.GetName() == factName && ((HashSet)memberContexts.get(domainMembers.get(memberIndex))).contains(element.GetLocalName()))
											{
												memberFound = 1;
												break;
											}
										}
									}
									// Reporting here also stops scanning the rest of this map's
									// dimensions after the first failure.
									if (dimensionFound != 0 && memberFound == 0)
									{
										ErrorModel.AddErrorCode("3315", errors, dimension + " fact: " + factName + " Domain Member: " + (string)domainMembers.get(memberIndex));
										break;
									}
								}
							}
						}
						// The two flags still hold the values from the last dimension examined. If
						// they show a failure, the same 3315 error is added again and the finalMap
						// scan for this context stops.
						if (dimensionFound != 0 && memberFound == 0)
						{
							ErrorModel.AddErrorCode("3315", errors, dimension + " fact: " + factName + " Domain Member: " + (string)domainMembers.get(memberIndex));
							break;
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkGenericDimentionMember method of InsElementValidator.");
		}

		/// <summary>
		/// Returns 1 when the element's schema concept is a domain member, and 0 when no matching
		/// concept qualifies. The lookup key is the name with ':' replaced by '_', so "us-gaap:X"
		/// becomes "us-gaap_X". A concept qualifies if its substitution group is one of the two
		/// domainItemType names, or resolves through TypeResolver to a type ending in
		/// ":domainItemType".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapElementType(Element element)
		{
			logger.log(Level.INFO, "Entering USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator");
			string code = element.GetName().Replace(':', '_');
			List documents = dataAccess.SchemaDocuments();
			for (int i = 0; i < documents.size(); i++)
			{
				List items = ((Document)documents.get(i)).Elements();
				for (int k = 0; k < items.size(); k++)
				{
					ConceptItem item = (ConceptItem)items.get(k);
					if (code == item.GetCode())
					{
						if (item.GetSubstitutionGroup() == "nonnum:domainItemType" || item.GetSubstitutionGroup() == "us-types:domainItemType")
						{
							logger.log(Level.INFO, "Exiting USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator, return 1");
							return 1;
						}
						string baseType = TypeResolver.ResolveBaseType(item.GetSubstitutionGroup(), dataAccess);
						if (baseType.EndsWith(":domainItemType", System.StringComparison.Ordinal))
						{
							logger.log(Level.INFO, "Exiting USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator, return 1");
							return 1;
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPinsElementType method which takes InsElement as parameter,of InsElementValidator, return 0");
			return 0;
		}

		/// <summary>
		/// Counts facts with the same name that share the element's context, or a context pair
		/// listed in DuplicateContexts, and that also have equal content, compatible languages and
		/// compatible nil flags. If the element is itself among the facts it matches itself once,
		/// which is why the threshold for returning 1 is a count above one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckDuplicateItem(Element element, QueryContext queryContext)
		{
			logger.log(Level.INFO, "Entering chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator");
			int count = 0;
			List items = queryContext.Facts();
			for (int i = 0; i < items.size(); i++)
			{
				Element other = (Element)items.get(i);
				if (element.GetName() == other.GetName())
				{
					// Two facts count as the same item if they share a context id, or if their
					// context pair is recorded in DuplicateContexts as "a $ b" in either order.
					if (other.GetLocalName() == element.GetLocalName() || queryContext.DuplicateContexts().contains(element.GetLocalName() + " $ " + other.GetLocalName()) || queryContext.DuplicateContexts().contains(other.GetLocalName() + " $ " + element.GetLocalName()))
					{
						try
						{
							if (element.GetContent() == other.GetContent())
							{
								string language = element.GetTypeReference();
								string otherLanguage = other.GetTypeReference();
								// The languages agree when they are equal, or when one is empty
								// and the other contains "en"; for example, "" and "en-GB" agree,
								// while "" and "fr" do not.
								bool sameLanguage = language == otherLanguage
									|| (language == "" && otherLanguage != "" && otherLanguage.Contains("en"))
									|| (otherLanguage == "" && language.Contains("en"));
								if (sameLanguage)
								{
									string nil = element.GetLabel();
									string otherNil = other.GetLabel();
									// Any equal pair counts, and so does any pairing of "true",
									// "false" and "", including "true" with "false". An unequal
									// pair outside those three values, such as "1" against "true",
									// does not count.
									if (nil == otherNil)
									{
										count++;
									}
									else if ((nil == "false" || nil == "") && (otherNil == "true" || otherNil == ""))
									{
										count++;
									}
									else if ((nil == "true" || nil == "") && (otherNil == "false" || otherNil == ""))
									{
										count++;
									}
								}
							}
						}
						catch (System.Exception)
						{
						}
					}
				}
			}
			if (count > 1)
			{
				logger.log(Level.INFO, "Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 1");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Returns 1 when the text contains "precision" anywhere, and 0 for null or for text
		/// without it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckPrecision(string value)
		{
			logger.log(Level.INFO, "Entering USGAAPChkPrecision method of InsElementValidator.");
			if (value != null && value.Contains("precision"))
			{
				logger.log(Level.INFO, "Exiting USGAAPChkPrecision method of InsElementValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting USGAAPChkPrecision method of InsElementValidator.");
			return 0;
		}

		/// <summary>
		/// Looks up a name ignoring case, returning 0 when any element matches and 1 otherwise;
		/// unlike the US GAAP lookups, contexts are not examined.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckIxbrlElement(string name, List elements)
		{
			logger.log(Level.INFO, "Entering iXBRLchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator");
			for (int i = 0; i < elements.size(); i++)
			{
				if (string.Equals(name, ((Element)elements.get(i)).GetName(), System.StringComparison.OrdinalIgnoreCase))
				{
					logger.log(Level.INFO, "Exiting iXBRLchkElement method of InsElementValidator.");
					return 0;
				}
			}
			logger.log(Level.INFO, "Exiting iXBRLchkElement method which takes InsElement arrayList & String as parameter,of InsElementValidator, return 1");
			return 1;
		}

		/// <summary>
		/// Returns true as soon as a measure's first two colon-separated parts are "xbrli" and
		/// "pure". For example, "xbrli:pure:x" also passes, while "pure" alone or "iso4217:USD"
		/// does not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckUnits(List measures)
		{
			logger.log(Level.INFO, "Entering chkUnits method of InsElementValidator.");
			for (int i = 0; i < measures.size(); i++)
			{
				string measure = (string)measures.get(i);
				string[] parts = measure.Split(':');
				if (parts.Length > 1 && parts[0] == "xbrli" && parts[1] == "pure")
				{
					logger.log(Level.INFO, "Exiting chkUnits method of InsElementValidator.");
					return true;
				}
			}
			logger.log(Level.INFO, "Exiting chkUnits method of InsElementValidator.");
			return false;
		}
	}
}
