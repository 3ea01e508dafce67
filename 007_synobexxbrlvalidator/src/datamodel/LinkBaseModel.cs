/*
 * Builds the in-memory link graph of a linkbase. LoadDocument registers the FRIS and USGAAP error
 * types and the file with ErrorModel, queues the path on the LocalDao, and passes an XQuery item
 * for the file to the LoadDocument overload that takes it. For one extended link,
 * ProcessExtendedLink first ties each locator to the arcs whose role or href name it, attaching
 * label and reference resources from the same link or from another stored .xml linkbase. It then
 * resolves each variable arc to the formula, assertion, variable, filter or locator it points at.
 * RegisterArcByName indexes arcs by their from value in per-kind maps on the link, and SetFlag
 * marks a definition registered when its key ends a known href or taxonomy arc role.
 */
using synobex.xbrl.validator.connection;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.dao.Options;
using synobex.xbrl.validator.dao.Modes;
using synobex.xbrl.validator.dao.Linkbase;
using synobex.xbrl.validator.dao.LinkbaseParts;
using synobex.xbrl.validator.dao.LinkbaseResources;
using java.lang;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.xqj;
using org.apache.commons.lang;
using org.apache.log4j;
using Level = org.apache.log4j.Level;
using StringBuilderR = global::java.lang.StringBuilder;
using ExtendedLink = synobex.xbrl.validator.dao.ExtendedLink;
using Locator = synobex.xbrl.validator.dao.Locator;
namespace synobex.xbrl.validator.datamodel
{
	public partial class LinkBaseModel : Object
	{
		/// <summary>
		/// Starts unloaded with no compiled query; parameterMap and baseUri keep their default null
		/// until assigned.
		/// </summary>
		public LinkBaseModel()
		{
			isLoaded = false;
			queryExpression = null;
		}

		private static Logger logger;

		private bool isLoaded;

		private SaxonXQExpression queryExpression;

		/// <summary>
		/// Map returned by ErrorModel for the FRIS error type on the latest LoadDocument call, then
		/// passed to ErrorModel.AddFile.
		/// </summary>
		private HashMap parameterMap;

		private string baseUri;

		/// <summary>
		/// text0 is the document path. Only the copy given to ErrorModel.AddFile is HTML-escaped;
		/// the raw path goes onto the DAO queue and into the XQuery item lookup. The result is
		/// whatever the overload returns for that item.
		/// </summary>
		public virtual ConceptDefinition LoadDocument(string text0, LocalDao text1, string text2)
		{
			logger.log(Level.INFO, "Entering loadDocument method of LinkBaseModel");
			// Must run before AddFile, because the map it returns is the second argument there.
			parameterMap = ErrorModel.AddErrorType("FRIS", text1.Errors());
			TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(text0), parameterMap);
			// The return value of this registration is not kept.
			ErrorModel.AddErrorType("USGAAP", text1.Errors());
			text1.Queue.add(text0);
			XQItem xQItem = XQueryFunctions.getXQItem(text0, treeMap);
			logger.log(Level.INFO, "Exiting loadDocument method of LinkBaseModel");
			return LoadDocument(xQItem, text0, text1, text2);
		}

		/// <summary>
		/// Cache for GetArcTypeOrdinals; null until its first call, then the same array.
		/// </summary>
		private static int[] ordinalMapOne;

		private static int[] enumMapCache;

		private static int[] bcOrdinalMap;

		private static int[] bOrdinalMap;

		private static int[] elementKindMap;

		private static int[] arcKindMap;

		private static int[] gOrdinalMap;

		private static int[] cOrdinalMap;

		private static int[] bOrdinalMap2;

		public static void InitializeStatics()
		{
		}

		/// <summary>
		/// Returns an array indexed by FilterMode ordinal: AspectModel holds 1, ImplicitFiltering
		/// holds 2 and every other constant holds 0. For example, if AspectModel has ordinal 0,
		/// then array[0] is 1. A NoSuchFieldError for either constant is swallowed, so that slot
		/// stays 0. The array is built once and then served from ordinalMapOne.
		/// </summary>
		internal static int[] GetArcTypeOrdinals()
		{
			int[] array = ordinalMapOne;
			if (array != null)
			{
				return array;
			}
			int[] array2 = new int[FilterMode.values().Length];
			try
			{
				array2[FilterMode.AspectModel.ordinal()] = 1;
			}
			catch (NoSuchFieldError)
			{
			}
			try
			{
				array2[FilterMode.ImplicitFiltering.ordinal()] = 2;
			}
			catch (NoSuchFieldError)
			{
			}
			return ordinalMapOne = array2;
		}

		/// <summary>
		/// Links one locator to the arcs of its extended link and, for concept-label and
		/// concept-reference arcs, copies the matching resources onto both the locator and the arc.
		/// text2 supplies the other loaded linkbase documents for cross-file lookups.
		/// </summary>
		private void ProcessLocatorHrefs(Locator text0, ExtendedLink text1, LocalDao text2)
		{
			// Single lookup key shared by every match. Its key is overwritten before each search
			// of the DAO's linkbase documents.
			ConceptDefinition text3 = new ConceptDefinition();
			ArrayList arrayList = text1.GetArcDetails();
			ArrayList arrayList2 = text1.getLocNames();
			for (int i = 0; i < arrayList.size(); i++)
			{
				Arc2 arc = (Arc2)arrayList.get(i);
				// An arc whose role equals this locator's href, ignoring case, starts at the
				// locator. One whose href equals it ends there. Because of the else-if, an arc
				// that matches both is treated only as starting here.
				if (String.instancehelper_equalsIgnoreCase(text0.GetHref(), arc.GetRole()))
				{
					text0.GetChildren().add(arc);
					arc.SetStart(text0);
					// Only reference and label arcs pull resources; arcs of any other type are
					// just linked.
					if (String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-reference") || String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-label"))
					{
						for (int j = 0; j < arrayList2.size(); j++)
						{
							Locator target = (Locator)arrayList2.get(j);
							if (!String.instancehelper_equalsIgnoreCase(arc.GetHref(), target.GetHref()))
							{
								continue;
							}
							// The key is the text after the last backslash, or else after the last
							// slash, up to the first '#'. For dir/abc_lab.xml#lbl1 it is
							// abc_lab.xml. The backslash is checked first.
							string uri = target.GetNamespaceUri();
							if (uri.Contains("\\"))
							{
								text3.SetKey(String.instancehelper_substring(uri, String.instancehelper_lastIndexOf(uri, "\\") + 1, String.instancehelper_indexOf(uri, "#")));
							}
							else if (uri.Contains("/"))
							{
								text3.SetKey(String.instancehelper_substring(uri, String.instancehelper_lastIndexOf(uri, "/") + 1, String.instancehelper_indexOf(uri, "#")));
							}
							else
							{
								text3.SetKey(String.instancehelper_substring(uri, 0, String.instancehelper_indexOf(uri, "#")));
							}
							// Only a key naming an .xml file triggers the search in other stored
							// documents.
							if (String.instancehelper_endsWith(text3.GetKey(), ".xml"))
							{
								try
								{
									// Finds the stored document by key, then the extended link
									// among its parents that equals this one. Any exception here
									// or in the matching below is swallowed, so the arc keeps only
									// what the same-link pass sets.
									ConceptDefinition text5 = (ConceptDefinition)text2.LinkbaseDocuments().get(text2.LinkbaseDocuments().indexOf(text3));
									ExtendedLink text6 = (ExtendedLink)text5.GetParents().get(text5.GetParents().indexOf(text1));
									if (String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-reference"))
									{
										for (int k = 0; k < text6.GetReferences().size(); k++)
										{
											LinkElement element = (LinkElement)text6.GetReferences().get(k);
											// A reference resource matches when the URI ends in
											// '#' plus its span. Every match is applied, so the
											// last one in the list wins.
											if (String.instancehelper_endsWith(uri, new StringBuilderR().append("#").append(element.GetSpan()).toString()))
											{
												text0.SetOwner(element);
												arc.SetElement(element);
											}
										}
									}
									else if (String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-label"))
									{
										for (int k = 0; k < text6.GetSnippetDetails().size(); k++)
										{
											ConceptRef label = (ConceptRef)text6.GetSnippetDetails().get(k);
											if (String.instancehelper_endsWith(uri, new StringBuilderR().append("#").append(label.SchemaLocation()).toString()))
											{
												// The label is keyed by its value, so a later label
												// with the same value replaces an earlier one in
												// both maps.
												text0.GetAttributes().put(label.Value(), label);
												arc.GetProperties().put(label.Value(), label);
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
					// This same-link pass runs after the cross-document one, so a local match
					// overrides the owner and element set above. The comparison is case-sensitive,
					// against the arc's href.
					if (String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-reference"))
					{
						for (int j = 0; j < text1.GetReferences().size(); j++)
						{
							LinkElement element = (LinkElement)text1.GetReferences().get(j);
							if (String.instancehelper_equals(element.GetOwner(), arc.GetHref()))
							{
								text0.SetOwner(element);
								arc.SetElement(element);
							}
						}
					}
					else if (String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-label"))
					{
						for (int j = 0; j < text1.GetSnippetDetails().size(); j++)
						{
							ConceptRef label = (ConceptRef)text1.GetSnippetDetails().get(j);
							// A label resource matches when its id equals the arc's href exactly.
							if (String.instancehelper_equals(label.Id(), arc.GetHref()))
							{
								text0.GetAttributes().put(label.Value(), label);
								arc.GetProperties().put(label.Value(), label);
							}
						}
					}
				}
				else if (String.instancehelper_equalsIgnoreCase(text0.GetHref(), arc.GetHref()))
				{
					// End side: the arc is recorded among the locator's links and this locator
					// becomes its end.
					text0.GetLinks().add(arc);
					arc.SetEnd(text0);
					if (String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-reference") || String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-label"))
					{
						// Unlike the start case, the URI comes from this locator itself, and no
						// same-link pass follows.
						string uri = text0.GetNamespaceUri();
						if (uri.Contains("\\"))
						{
							text3.SetKey(String.instancehelper_substring(uri, String.instancehelper_lastIndexOf(uri, "\\") + 1, String.instancehelper_indexOf(uri, "#")));
						}
						else if (uri.Contains("/"))
						{
							text3.SetKey(String.instancehelper_substring(uri, String.instancehelper_lastIndexOf(uri, "/") + 1, String.instancehelper_indexOf(uri, "#")));
						}
						else
						{
							text3.SetKey(String.instancehelper_substring(uri, 0, String.instancehelper_indexOf(uri, "#")));
						}
						if (String.instancehelper_endsWith(text3.GetKey(), ".xml"))
						{
							try
							{
								ConceptDefinition text5 = (ConceptDefinition)text2.LinkbaseDocuments().get(text2.LinkbaseDocuments().indexOf(text3));
								ExtendedLink text6 = (ExtendedLink)text5.GetParents().get(text5.GetParents().indexOf(text1));
								if (String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-reference"))
								{
									for (int k = 0; k < text6.GetReferences().size(); k++)
									{
										LinkElement element = (LinkElement)text6.GetReferences().get(k);
										if (String.instancehelper_endsWith(uri, new StringBuilderR().append("#").append(element.GetSpan()).toString()))
										{
											text0.SetOwner(element);
											arc.SetElement(element);
										}
									}
								}
								else if (String.instancehelper_equalsIgnoreCase(arc.GetType(), "http://www.xbrl.org/2003/arcrole/concept-label"))
								{
									for (int k = 0; k < text6.GetSnippetDetails().size(); k++)
									{
										ConceptRef label = (ConceptRef)text6.GetSnippetDetails().get(k);
										if (String.instancehelper_endsWith(uri, new StringBuilderR().append("#").append(label.SchemaLocation()).toString()))
										{
											text0.GetAttributes().put(label.Value(), label);
											arc.GetProperties().put(label.Value(), label);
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
			}
		}

		/// <summary>
		/// Dispatches on the arc type, compared case-sensitively. In each case the role is looked
		/// up in one resource group and stored with SetAttributes (SetStart for
		/// equality-definition), and the href in another group, stored with SetExtraAttributes.
		/// Each search keeps the first id match, ignoring case, and leaves the field untouched when
		/// nothing matches. Listed items are also cast to ConceptRef. Arcs of any other type are
		/// left unchanged.
		/// </summary>
		private void ResolveArcTargets(Arc2 text0, ExtendedLink text1)
		{
			string text2 = text0.GetType();
			int text3;
			if (String.instancehelper_equals(text2, "http://xbrl.org/arcrole/2008/variable-set"))
			{
				text3 = 0;
				while (text3 < text1.GetFormulas().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetRole(), ((ArcElement)text1.GetFormulas().get(text3)).Id()))
					{
						text0.SetAttributes((ConceptRef)text1.GetFormulas().get(text3));
						break;
					}
					text3++;
				}
				// Assertions are searched only when GetAttributes() is still null after the
				// formula search.
				if (text0.GetAttributes() == null)
				{
					text3 = 0;
					while (text3 < text1.GetAssertions().size())
					{
						if (String.instancehelper_equalsIgnoreCase(text0.GetRole(), ((EntityBase)text1.GetAssertions().get(text3)).Id()))
						{
							text0.SetAttributes((ConceptRef)text1.GetAssertions().get(text3));
							break;
						}
						text3++;
					}
				}
				text3 = 0;
				while (text3 < text1.GetVariables().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetHref(), ((LinkResource)text1.GetVariables().get(text3)).Id()))
					{
						text0.SetExtraAttributes((ConceptRef)text1.GetVariables().get(text3));
						break;
					}
					text3++;
				}
				return;
			}
			if (String.instancehelper_equals(text2, "http://xbrl.org/arcrole/2008/variable-filter"))
			{
				text3 = 0;
				while (text3 < text1.GetVariables().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetRole(), ((LinkResource)text1.GetVariables().get(text3)).Id()))
					{
						text0.SetAttributes((ConceptRef)text1.GetVariables().get(text3));
						break;
					}
					text3++;
				}
				text3 = 0;
				while (text3 < text1.GetFilters().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetHref(), ((ElementValueSink)(BaseModel)text1.GetFilters().get(text3)).Id()))
					{
						text0.SetExtraAttributes((ConceptRef)text1.GetFilters().get(text3));
						break;
					}
					text3++;
				}
				return;
			}
			// Here the from side is a locator rather than a resource: the first locator whose href
			// equals the role becomes the arc's start.
			if (String.instancehelper_equals(text2, "http://xbrl.org/arcrole/2008/equality-definition"))
			{
				text3 = 0;
				while (text3 < text1.getLocNames().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetRole(), ((Locator)text1.getLocNames().get(text3)).GetHref()))
					{
						text0.SetStart((Locator)text1.getLocNames().get(text3));
						break;
					}
					text3++;
				}
				text3 = 0;
				while (text3 < text1.GetVariables().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetHref(), ((LinkResource)text1.GetVariables().get(text3)).Id()))
					{
						text0.SetExtraAttributes((ConceptRef)text1.GetVariables().get(text3));
						break;
					}
					text3++;
				}
				return;
			}
			// Uses the same lookups as variable-filter: role among variables, href among filters.
			if (String.instancehelper_equals(text2, "http://xbrl.org/arcrole/2008/variable-set-filter"))
			{
				text3 = 0;
				while (text3 < text1.GetVariables().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetRole(), ((LinkResource)text1.GetVariables().get(text3)).Id()))
					{
						text0.SetAttributes((ConceptRef)text1.GetVariables().get(text3));
						break;
					}
					text3++;
				}
				text3 = 0;
				while (text3 < text1.GetFilters().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetHref(), ((ElementValueSink)(BaseModel)text1.GetFilters().get(text3)).Id()))
					{
						text0.SetExtraAttributes((ConceptRef)text1.GetFilters().get(text3));
						break;
					}
					text3++;
				}
				return;
			}
			// Uses the same lookups as variable-set, including the assertion fallback.
			if (String.instancehelper_equals(text2, "http://xbrl.org/arcrole/2008/variable-set-precondition"))
			{
				text3 = 0;
				while (text3 < text1.GetFormulas().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetRole(), ((ArcElement)text1.GetFormulas().get(text3)).Id()))
					{
						text0.SetAttributes((ConceptRef)text1.GetFormulas().get(text3));
						break;
					}
					text3++;
				}
				if (text0.GetAttributes() == null)
				{
					text3 = 0;
					while (text3 < text1.GetAssertions().size())
					{
						if (String.instancehelper_equalsIgnoreCase(text0.GetRole(), ((EntityBase)text1.GetAssertions().get(text3)).Id()))
						{
							text0.SetAttributes((ConceptRef)text1.GetAssertions().get(text3));
							break;
						}
						text3++;
					}
				}
				text3 = 0;
				while (text3 < text1.GetVariables().size())
				{
					if (String.instancehelper_equalsIgnoreCase(text0.GetHref(), ((LinkResource)text1.GetVariables().get(text3)).Id()))
					{
						text0.SetExtraAttributes((ConceptRef)text1.GetVariables().get(text3));
						break;
					}
					text3++;
				}
				return;
			}
			// Consistency arcs swap the groups: the role is searched among assertions and the href
			// among formulas.
			if (!String.instancehelper_equals(text2, "http://xbrl.org/arcrole/2008/consistency-assertion-formula"))
			{
				return;
			}
			text3 = 0;
			while (text3 < text1.GetAssertions().size())
			{
				if (String.instancehelper_equalsIgnoreCase(text0.GetRole(), ((EntityBase)text1.GetAssertions().get(text3)).Id()))
				{
					text0.SetAttributes((ConceptRef)text1.GetAssertions().get(text3));
					break;
				}
				text3++;
			}
			text3 = 0;
			while (text3 < text1.GetFormulas().size())
			{
				if (String.instancehelper_equalsIgnoreCase(text0.GetHref(), ((ArcElement)text1.GetFormulas().get(text3)).Id()))
				{
					text0.SetExtraAttributes((ConceptRef)text1.GetFormulas().get(text3));
					break;
				}
				text3++;
			}
		}

		/// <summary>
		/// Groups the arc under its from label in the map for its element name. Each list is created
		/// on the first arc with that key, and later arcs are appended in arrival order. The cast
		/// fails if the arc object is not of the type each map expects.
		/// </summary>
		private void RegisterArcByName(ExtendedLink text0, ArcDefinition text1)
		{
			if (String.instancehelper_equals(text1.GetName(), "variable:variableArc"))
			{
				if (text0.GetVariableArcsByFrom().containsKey(text1.GetFrom()))
				{
					ArrayList arrayList = (ArrayList)text0.GetVariableArcsByFrom().get(text1.GetFrom());
					arrayList.add((StrictOption)text1);
					text0.GetVariableArcsByFrom().put(text1.GetFrom(), arrayList);
				}
				else
				{
					ArrayList arrayList = new ArrayList();
					arrayList.add((StrictOption)text1);
					text0.GetVariableArcsByFrom().put(text1.GetFrom(), arrayList);
				}
			}
			else if (String.instancehelper_equals(text1.GetName(), "variable:variableFilterArc"))
			{
				if (text0.GetFilterArcsByFrom().containsKey(text1.GetFrom()))
				{
					ArrayList arrayList = (ArrayList)text0.GetFilterArcsByFrom().get(text1.GetFrom());
					arrayList.add((AssertionOption)text1);
					text0.GetFilterArcsByFrom().put(text1.GetFrom(), arrayList);
				}
				else
				{
					ArrayList arrayList = new ArrayList();
					arrayList.add((AssertionOption)text1);
					text0.GetFilterArcsByFrom().put(text1.GetFrom(), arrayList);
				}
			}
			else if (String.instancehelper_equals(text1.GetName(), "variable:variableSetFilterArc"))
			{
				if (text0.GetSetFilterArcsByFrom().containsKey(text1.GetFrom()))
				{
					ArrayList arrayList = (ArrayList)text0.GetSetFilterArcsByFrom().get(text1.GetFrom());
					arrayList.add((RadiusOption)text1);
					text0.GetSetFilterArcsByFrom().put(text1.GetFrom(), arrayList);
				}
				else
				{
					ArrayList arrayList = new ArrayList();
					arrayList.add((RadiusOption)text1);
					text0.GetSetFilterArcsByFrom().put(text1.GetFrom(), arrayList);
				}
			}
			// This check stands outside the chain above, but the names differ, so an arc still
			// lands in at most one map. Names are compared exactly, prefix included, so only the
			// gen: and generic: spellings reach the generic map.
			if (String.instancehelper_equals(text1.GetName(), "gen:arc") || String.instancehelper_equals(text1.GetName(), "generic:arc"))
			{
				if (text0.GetGenericArcsByFrom().containsKey(text1.GetFrom()))
				{
					ArrayList arrayList = (ArrayList)text0.GetGenericArcsByFrom().get(text1.GetFrom());
					arrayList.add((DefaultOption)text1);
					text0.GetGenericArcsByFrom().put(text1.GetFrom(), arrayList);
				}
				else
				{
					ArrayList arrayList = new ArrayList();
					arrayList.add((DefaultOption)text1);
					text0.GetGenericArcsByFrom().put(text1.GetFrom(), arrayList);
				}
			}
		}

		/// <summary>
		/// Runs two passes over one link in order. Every locator is first wired to its arcs, with
		/// label and reference resources attached. Then each variable arc has its ends resolved.
		/// The DAO is needed only by the locator pass, for its cross-document lookups.
		/// </summary>
		private void ProcessExtendedLink(ExtendedLink text0, LocalDao text1)
		{
			for (int i = 0; i < text0.getLocNames().size(); i++)
			{
				ProcessLocatorHrefs((Locator)text0.getLocNames().get(i), text0, text1);
			}
			for (int i = 0; i < text0.GetVariableArcs().size(); i++)
			{
				ResolveArcTargets((Arc2)text0.GetVariableArcs().get(i), text0);
			}
		}

		/// <summary>
		/// Sets the registered flag when the definition's key is a suffix of any shared href; for
		/// example, key abc_lab.xml matches taxonomy/abc_lab.xml. Otherwise it checks the arc roles
		/// of the shared taxonomy entries. Each search stops at its first hit.
		/// </summary>
		private void SetFlag(ConceptDefinition text0)
		{
			logger.log(Level.INFO, "Entering setFlag method of LinkBaseModel");
			for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
			{
				if (String.instancehelper_endsWith((string)SharedDAO.getHrefList().get(i), text0.GetKey()))
				{
					text0.SetRegistered(true);
					logger.log(Level.INFO, "Exiting setFlag method of LinkBaseModel");
					break;
				}
			}
			// The taxonomy search is skipped whenever the flag is already set, including when it
			// was set before this call.
			if (!text0.IsRegistered())
			{
				for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
				{
					if (String.instancehelper_endsWith(((ResourceRef)SharedDAO.getTaxonomiesDetail().get(i)).GetArcRole(), text0.GetKey()))
					{
						text0.SetRegistered(true);
						logger.log(Level.INFO, "Exiting setFlag method of LinkBaseModel");
						break;
					}
				}
			}
			logger.log(Level.INFO, "Exiting setFlag method of LinkBaseModel");
		}

	}
}
