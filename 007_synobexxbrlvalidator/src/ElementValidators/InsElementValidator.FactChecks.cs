/*
 * Checks the facts of an instance element tree against their concept definitions and records error
 * codes in the supplied TreeMap. ValidateFacts works one level at a time. Children with sequence 0
 * are checked as facts, then children with sequence 1 are descended into with the same error maps,
 * so errors from every level collect in one place. Each fact is checked against its concept, its
 * context and unit references, its decimals and its value format; numeric values go through
 * CheckReportValue, which parses them as BigDecimal for GetChildElement. The other helpers return
 * small integer or boolean codes for presentation lookup, hypercube members, CheckXsiNil text, ISO
 * 4217 namespace prefixes and date ordering.
 */
using System.Runtime.CompilerServices;
using synobex.xbrl.validator;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.process;
using java.lang;
using java.math;
using java.util;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : Object
	{
		/// <summary>
		/// The detail string of every error entry ends with the fact name, "!!" and the fact's
		/// line, so each code can be traced back to its source. extraErrors is only passed on to
		/// the recursive calls.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateFacts(Element parent, TreeMap errors, TreeMap extraErrors)
		{
			int defined = -1;
			ArrayList facts = new ArrayList();
			ArrayList allFacts = new ArrayList();
			// allFacts is gathered once over the whole subtree by FlattenFacts. The duplicate and
			// report value checks below therefore compare each fact against every fact beneath
			// parent, not just its siblings.
			FlattenFacts(parent, (List)allFacts);
			int i = 0;
			// Only direct children with sequence 0 are collected as facts here; sequence 1
			// children are handled by the recursion at the end, after all facts at this level.
			for (; i < parent.GetChildren().size(); i++)
			{
				if (((Element)parent.GetChildren().get(i)).GetSequence() == 0)
				{
					((List)facts).add((Element)parent.GetChildren().get(i));
				}
			}
			for (i = 0; i < ((List)facts).size(); i++)
			{
				Element fact = (Element)((List)facts).get(i);
				ConceptItem concept = fact.GetDocument();
				// defined is reset for each fact. It stays -1 when fact.GetDocument() returns null
				// and becomes 0 when a concept is found.
				defined = -1;
				// The concept getters feed differently named locals. kind comes from
				// GetPeriodType, typeName from GetSubstitutionGroup, abstractFlag from
				// GetNamespaceUri, contextKind from GetLabel and nillableFlag from GetBalance. All
				// of them stay null when there is no concept.
				string kind = concept != null ? concept.GetPeriodType() : null;
				string typeName = concept != null ? concept.GetSubstitutionGroup() : null;
				string abstractFlag = concept != null ? concept.GetNamespaceUri() : null;
				string contextKind = concept != null ? concept.GetLabel() : null;
				string nillableFlag = concept != null ? concept.GetBalance() : null;
				if (concept != null)
				{
					defined = 0;
				}
				// Type names prefixed with "xbrli:" or "num:" are kept as written. Any other name
				// is first checked as an enumerated type and then rewritten by
				// TypeResolver.CheckType, so every later comparison sees the resolved name.
				if (defined == 0 && !String.instancehelper_startsWith(typeName, "xbrli:") && !String.instancehelper_startsWith(typeName, "num:"))
				{
					// Only in iXBRL mode are the four enumerated item types checked, either bare
					// or with the "uk-types:" prefix. A CheckEnumeratedValue result of 1 records
					// ixbrl_fact_valueInvalid with the offending value in the detail.
					if (dataAccess.IsIxbrl() && (String.instancehelper_equals(typeName, "entityAccountsTypeItemType") || String.instancehelper_equals(typeName, "reportPeriodItemType") || String.instancehelper_equals(typeName, "entityFormItemType") || String.instancehelper_equals(typeName, "fixedItemType") || String.instancehelper_equals(typeName, "uk-types:entityAccountsTypeItemType") || String.instancehelper_equals(typeName, "uk-types:reportPeriodItemType") || String.instancehelper_equals(typeName, "uk-types:entityFormItemType") || String.instancehelper_equals(typeName, "uk-types:fixedItemType")) && CheckEnumeratedValue(fact.GetText(), typeName) == 1)
					{
						ErrorModel.AddErrorCode("ixbrl_fact_valueInvalid", errors, String.valueOf(fact.GetName()) + "Value : " + fact.GetText() + "!!" + fact.GetLine());
					}
					typeName = TypeResolver.CheckType(typeName, dataAccess);
				}
				// An undefined fact gets only xbrl_fact_notdefine. Every later check sits in the
				// else branch and is skipped for it.
				if (defined == -1)
				{
					ErrorModel.AddErrorCode("xbrl_fact_notdefine", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
				}
				else
				{
					if (String.instancehelper_equals(abstractFlag, "true"))
					{
						ErrorModel.AddErrorCode("xbrl_fact_abstract", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
					}
					// For items, CheckContextRef results 1 and 2 map to xbrl_fact_1 and
					// xbrl_fact_2. For tuples, both 0 and 2 map to xbrl_fact_3. A kind that is
					// neither item nor tuple reports nothing here.
					int result = CheckContextRef(fact, dataAccess.Context(), contextKind);
					if (String.instancehelper_equals(kind, "item") || String.instancehelper_equals(kind, "xbrli:item"))
					{
						if (result == 1)
						{
							ErrorModel.AddErrorCode("xbrl_fact_1", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
						}
						else if (result == 2)
						{
							ErrorModel.AddErrorCode("xbrl_fact_2", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
						}
					}
					else if (String.instancehelper_equals(kind, "tuple") || String.instancehelper_equals(kind, "xbrli:tuple"))
					{
						if (result == 2 || result == 0)
						{
							ErrorModel.AddErrorCode("xbrl_fact_3", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
						}
					}
					if (String.instancehelper_equals(typeName, "xbrli:monetaryItemType") || String.instancehelper_equals(typeName, "monetaryItemType"))
					{
						// A temporary Unit carrying the id from fact.GetContent() is used as a
						// search key. When the context holds an equal unit, the stored unit
						// replaces it so that its denominator can be read. A non-empty denominator
						// on a monetary fact's unit is reported as xbrl_invalidunit.
						Unit unit = new Unit();
						unit.SetUnitId(fact.GetContent());
						if (dataAccess.Context().Units().contains(unit))
						{
							unit = (Unit)dataAccess.Context().Units().get(dataAccess.Context().Units().indexOf(unit));
						}
						if (!String.instancehelper_equals(unit.GetDenominator(), "") && !String.instancehelper_equals(unit.GetDenominator(), null))
						{
							ErrorModel.AddErrorCode("xbrl_invalidunit", errors, String.valueOf(fact.GetName()) + " unitRef : " + unit.GetUnitId() + "!!" + fact.GetLine());
						}
					}
					if (String.instancehelper_equals(typeName, "xbrli:QNameItemType") && !CheckValuePrefix(fact, dataAccess.Context()))
					{
						ErrorModel.AddErrorCode("xbrl_QNamed_FactValue", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
					}
					// result is reused for the CheckUnitRef code. Its values only produce errors
					// inside the numeric item block that follows.
					result = CheckUnitRef(fact, dataAccess.Context());
					int decimalsResult = -1;
					// The numeric checks need three things: an item kind, a non-empty resolved
					// type name, and acceptance of that name by
					// XbrlValidator.ContainsNumericItemType.
					if ((String.instancehelper_equals(kind, "item") || String.instancehelper_equals(kind, "xbrli:item")) && typeName != null && !String.instancehelper_equals(typeName, "") && XbrlValidator.ContainsNumericItemType(typeName))
					{
						if (!fact.IsMarked() && fact.GetValue() != null)
						{
							ErrorModel.AddErrorCode("xbrl_2.1_4.6.3", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
						}
						if (result == 1)
						{
							ErrorModel.AddErrorCode("xbrl_fact_4", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
						}
						else if (result == 2)
						{
							ErrorModel.AddErrorCode("xbrl_fact_5", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
						}
						// The decimals codes split on whether fact.GetLabel() is "true".
						// Otherwise, codes 1 to 5 each map to their own error. When it is "true",
						// only codes 4 and 5 are reported, under the XsiNil error names.
						if (!String.instancehelper_equals(fact.GetLabel(), "true"))
						{
							decimalsResult = CheckDecimals(fact);
							if (decimalsResult == 1)
							{
								ErrorModel.AddErrorCode("xbrl_fact_6", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							}
							else if (decimalsResult == 2)
							{
								ErrorModel.AddErrorCode("xbrl_fact_7", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							}
							else if (decimalsResult == 3)
							{
								ErrorModel.AddErrorCode("xbrl_fact_10", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							}
							else if (decimalsResult == 4)
							{
								ErrorModel.AddErrorCode("xbrl_Pricision_Nil_3", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							}
							else if (decimalsResult == 5)
							{
								ErrorModel.AddErrorCode("xbrl_Pricision_Nil_2", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							}
						}
						else if (String.instancehelper_equals(fact.GetLabel(), "true"))
						{
							decimalsResult = CheckDecimals(fact);
							if (decimalsResult == 4)
							{
								ErrorModel.AddErrorCode("xbrl_Decimal_XsiNil", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							}
							else if (decimalsResult == 5)
							{
								ErrorModel.AddErrorCode("xbrl_Pricision_XsiNil", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							}
						}
					}
					// Blank text is an error only when neither the fact's label nor the concept's
					// nillableFlag is "true". The continue then skips the numeric, date and
					// boolean checks for this fact.
					if (!String.instancehelper_equals(fact.GetLabel(), "true") && !String.instancehelper_equals(nillableFlag, "true"))
					{
						if (fact.GetText() == null || String.instancehelper_equals(fact.GetText(), ""))
						{
							ErrorModel.AddErrorCode("xbrl_reportvalue_blank", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							continue;
						}
					}
					// The value is checked only when CheckDuplicateItem returns 0. Any Exception
					// becomes xbrl_reportvalue_format unless the label is "true". An example is
					// the NumberFormatException that BigDecimal raises inside CheckReportValue for
					// non-numeric text.
					if (XbrlValidator.ContainsNumericItemType(typeName))
					{
						try
						{
							if (CheckDuplicateItem(fact, dataAccess.Context(), allFacts) == 0)
							{
								CheckReportValue(fact, errors, null, dataAccess.SchemaDocuments(), typeName, allFacts);
							}
						}
						catch (Exception)
						{
							if (!String.instancehelper_equals(fact.GetLabel(), "true"))
							{
								ErrorModel.AddErrorCode("xbrl_reportvalue_format", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
							}
						}
					}
					// Java matches requires the whole text to fit the pattern: four digits, a
					// dash, two digits, a dash, two digits. Text with a trailing time or
					// single-digit fields is reported, and digit values are not range-checked.
					if (String.instancehelper_endsWith(typeName, ":dateItemType"))
					{
						if (!String.instancehelper_matches(fact.GetText(), "\\d{4}-\\d{2}-\\d{2}"))
						{
							ErrorModel.AddErrorCode("xbrl_reportvalue_date", errors, String.valueOf(fact.GetName()) + " value : " + fact.GetText() + "!!" + fact.GetLine());
						}
					}
					else if (String.instancehelper_endsWith(typeName, ":booleanItemType") && !String.instancehelper_equals(String.instancehelper_trim(fact.GetText()), "true") && !String.instancehelper_equals(String.instancehelper_trim(fact.GetText()), "false"))
					{
						// The text is trimmed before the comparison, so " true " passes while
						// "TRUE" or "1" is reported.
						ErrorModel.AddErrorCode("xbrl_reportvalue_boolean", errors, String.valueOf(fact.GetName()) + "!!" + fact.GetLine());
					}
				}
			}
			// Sequence 1 children are treated as containers and validated with the same maps.
			// Children with any other sequence value are neither checked as facts nor descended
			// into.
			for (i = 0; i < parent.GetChildren().size(); i++)
			{
				if (((Element)parent.GetChildren().get(i)).GetSequence() == 1)
				{
					ValidateFacts((Element)parent.GetChildren().get(i), errors, extraErrors);
				}
			}
		}

		/// <summary>
		/// Parses the element's text as a BigDecimal and hands it to GetChildElement along with the
		/// error map, the optional second map, the schema document list, the type name and the
		/// flattened fact list. A parse failure throws out of this method before GetChildElement
		/// runs; otherwise the result is always 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckReportValue(Element element, TreeMap treeMap, TreeMap treeMap2, List list, string text, List list2)
		{
			logger.log(Level.INFO, "Entering chkReportValue method which takes InsElement as parameter,of InsElementValidator");
			TreeMap treeMap3 = treeMap;
			TreeMap treeMap4 = treeMap2;
			string name = element.GetName();
			string localName = element.GetLocalName();
			GetChildElement(treeMap3, treeMap4, name, localName, new BigDecimal(String.instancehelper_toString(element.GetText())), element, list, text, list2);
			logger.log(Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator");
			return 0;
		}

		/// <summary>
		/// Collects the fragment parts of locator namespace URIs reached from "all" or "notAll"
		/// dimensional arcs in each of the definition's parent links. Any exception ends the scan
		/// and returns the members found so far, so an empty list can mean either no hypercubes or
		/// a failure.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List CollectHypercubeMembers(ConceptDefinition definition)
		{
			ArrayList members = new ArrayList();
			try
			{
				// targets is shared across all links and never cleared. Each link's locators are
				// therefore matched against targets from that link and from every earlier one.
				ArrayList targets = new ArrayList();
				ArrayList links = definition.GetParents();
				for (int i = 0; i < links.size(); i++)
				{
					ExtendedLink link = (ExtendedLink)links.get(i);
					ArrayList arcs = link.GetArcDetails();
					ArrayList locators = link.getLocNames();
					for (int j = 0; j < arcs.size(); j++)
					{
						if (String.instancehelper_equals(((Arc2)arcs.get(j)).GetType(), "http://xbrl.org/int/dim/arcrole/all") || String.instancehelper_equals(((Arc2)arcs.get(j)).GetType(), "http://xbrl.org/int/dim/arcrole/notAll"))
						{
							// Arcs whose GetTo() is "true" are skipped. For the remaining arcs,
							// GetLinkedTargets supplies the targets for the arc's role.
							if (!String.instancehelper_equals(((Arc2)arcs.get(j)).GetTo(), "true"))
							{
								string role = ((Arc2)arcs.get(j)).GetRole();
								targets.addAll(GetLinkedTargets(role, arcs));
							}
						}
					}
					// A single Locator is reused as a search key. Setting its href lets contains
					// and indexOf find the stored locator equal to it.
					Locator locator = new Locator();
					for (int k = 0; k < targets.size(); k++)
					{
						locator.SetHref((string)targets.get(k));
						if (locators.contains(locator))
						{
							// Only the text after the first "#" is kept. With no "#", indexOf
							// gives -1, so the substring starts at 0 and the whole URI is added.
							string uri = ((Locator)locators.get(locators.indexOf(locator))).GetNamespaceUri();
							((List)members).add((object)String.instancehelper_substring(uri, String.instancehelper_indexOf(uri, "#") + 1));
						}
					}
				}
			}
			catch (System.Exception ex) when (ikvm.runtime.Util.mapException(ex) is Exception)
			{
			}
			return members;
		}

		/// <summary>
		/// Returns 0 for an empty string, 2 for exactly "true", and 1 for any other text, such as
		/// "false" or "True".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckXsiNil(string text)
		{
			logger.log(Level.INFO, "Entering chkxsinil method,which takes InsElement as parameter, of InsElementValidator");
			if (!String.instancehelper_equals(text, ""))
			{
				if (!String.instancehelper_equals(text, "true"))
				{
					logger.log(Level.INFO, "Exiting chkxsinil method of InsElementValidator,returns 1");
					return 1;
				}
				return 2;
			}
			logger.log(Level.INFO, "Exiting chkxsinil method of InsElementValidator,returns 0");
			return 0;
		}

		/// <summary>
		/// Returns 1 when no concept is found, which includes any exception during the lookup.
		/// Otherwise it returns CheckPresentation's result for the found concept's code.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapPresentation(string text, Element element)
		{
			logger.log(Level.INFO, "Entering USGAAPchkElementinPresentation method of InsElementValidator.");
			dataAccess.Context();
			List candidates = dataAccess.SchemaDocuments();
			string link = null;
			ConceptItem conceptItem = new ConceptItem();
			int found = 0;
			int hasBaseUri = 0;
			try
			{
				// Colons become underscores, and the prefix is everything before the first
				// underscore. For example, "p:Cash" becomes "p_Cash", with prefix "p" and local
				// name "Cash". A name with neither ':' nor '_' makes substring throw; the catch
				// absorbs it and the result is 1.
				text = String.instancehelper_replace(text, ':', '_');
				string prefix = String.instancehelper_substring(text, 0, String.instancehelper_indexOf(text, "_"));
				HashMap index = dataAccess.Context().NamespaceAttributes;
				// A non-empty base URI on the element becomes the link directly. Otherwise, the
				// namespace map is searched for a value whose part after the first ':' equals the
				// prefix (value "xmlns:p" for prefix "p"), and that entry's key becomes the link.
				// If neither step finds one, link stays null.
				if (element != null && !String.instancehelper_isEmpty(element.GetBaseUri()))
				{
					link = element.GetBaseUri();
					hasBaseUri = 1;
				}
				if (hasBaseUri == 0)
				{
					Iterator iterator = index.keySet().iterator();
					while (iterator.hasNext())
					{
						string key = Object.instancehelper_toString(iterator.next());
						string value = (string)index.get(key);
						if (String.instancehelper_equals(prefix, String.instancehelper_substring(value, String.instancehelper_indexOf(value, ":") + 1)))
						{
							link = key;
							break;
						}
					}
				}
				// Only schema documents whose parent collection's links contain link are searched.
				// The local name is set on a reusable ConceptItem key, and the first document
				// holding an equal element supplies the stored concept whose code replaces text.
				for (int i = 0; i < candidates.size(); i++)
				{
					ElementCollection collection = ((Document)candidates.get(i)).Parent;
					if (!collection.GetLinks().contains(link))
					{
						continue;
					}
					conceptItem.SetName(String.instancehelper_substring(text, String.instancehelper_indexOf(text, "_") + 1));
					if (((Document)candidates.get(i)).Elements().contains(conceptItem))
					{
						conceptItem = (ConceptItem)((Document)candidates.get(i)).Elements().get(((Document)candidates.get(i)).Elements().indexOf(conceptItem));
						text = conceptItem.GetCode();
						found = 1;
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			if (found == 0)
			{
				logger.log(Level.INFO, "Exiting USGAAPchkElementinPresentation method of InsElementValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting USGAAPchkElementinPresentation method which takes InsElement as parameter,of InsElementValidator, return USGAAPchkPresentation() method value");
			return CheckPresentation(text);
		}

		/// <summary>
		/// Returns true when any namespace entry has a key whose part after the last '/' is
		/// "iso4217" and a value containing text. Contains is a substring test, so a fragment such
		/// as "iso" also matches, and the loop keeps scanning after a match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckPrefix(string text, QueryContext context)
		{
			logger.log(Level.INFO, "Entering chkPrefix method of InsElementValidator.");
			int found = 0;
			Iterator iterator = context.NamespaceAttributes.keySet().iterator();
			while (iterator.hasNext())
			{
				string key = (string)iterator.next();
				string value = (string)context.NamespaceAttributes.get(key);
				if (String.instancehelper_equals(String.instancehelper_substring(key, String.instancehelper_lastIndexOf(key, "/") + 1), "iso4217"))
				{
					if (value.Contains(text))
					{
						found = 1;
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkPrefix method of InsElementValidator.");
			return found != 0;
		}

		/// <summary>
		/// Compares two dash-separated year-month-day strings field by field. It returns 1 when
		/// text is later than text2 and 0 when the two are equal or text is earlier. Both dash
		/// positions come from text and are reused for text2, so the two strings must share one
		/// layout. Example: "12-3-9" against "12-3-8" gives dashIndex 2 and secondDash 4; year and
		/// month are equal and day 9 &gt; 8, so the result is 1. A NumberFormatException from any
		/// field also returns 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual int CheckDate(string text, string text2)
		{
			logger.log(Level.INFO, "Entering chkDate method of InsElementValidator.");
			int dashIndex = String.instancehelper_indexOf(text, "-");
			try
			{
				int year1 = Integer.parseInt(String.instancehelper_substring(text, 0, dashIndex));
				int year2 = Integer.parseInt(String.instancehelper_substring(text2, 0, dashIndex));
				int secondDash = String.instancehelper_indexOf(text, "-", dashIndex + 1);
				int month1 = Integer.parseInt(String.instancehelper_substring(text, dashIndex + 1, secondDash));
				int month2 = Integer.parseInt(String.instancehelper_substring(text2, dashIndex + 1, secondDash));
				int day1 = Integer.parseInt(String.instancehelper_substring(text, secondDash + 1, String.instancehelper_length(text)));
				int day2 = Integer.parseInt(String.instancehelper_substring(text2, secondDash + 1, String.instancehelper_length(text2)));
				if (year1 > year2)
				{
					logger.log(Level.INFO, "Exiting chkDate method of InsElementValidator.");
					return 1;
				}
				else if (year1 == year2 && month1 > month2)
				{
					logger.log(Level.INFO, "Exiting chkDate method of InsElementValidator.");
					return 1;
				}
				else if (year1 == year2 && month1 == month2 && day1 > day2)
				{
					logger.log(Level.INFO, "Exiting chkDate method of InsElementValidator.");
					return 1;
				}
				else
				{
					logger.log(Level.INFO, "Exiting chkDate method of InsElementValidator.");
				}
				return 0;
			}
			catch (NumberFormatException)
			{
				logger.log(Level.INFO, "Exiting chkDate method of InsElementValidator.");
				return 1;
			}
		}
	}
}
