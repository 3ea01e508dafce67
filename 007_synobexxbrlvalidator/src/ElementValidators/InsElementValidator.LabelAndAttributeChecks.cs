/*
 * Validation checks for an XBRL instance that compare facts, contexts, measures and attribute
 * names with linkbase, schema and context data taken from the shared dataAccess object. Results
 * come back as int codes, booleans, or error codes added to the caller's TreeMap. Element names
 * are converted between the "prefix:name" form and the "prefix_name" form, which matches the
 * fragment after '#' in locator and arc URIs. GetChildElements uses FilterProhibitedArcs to pick
 * and prune the arcs that start at one element, and CheckReportingElement to keep only targets
 * that appear among the instance elements. CheckEntityCentralIndexKey and CheckExplicitMember
 * return 0 on a match and 1 otherwise.
 */
using System;
using java.util;
using org.apache.log4j;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.dao;
namespace synobex.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : java.lang.Object
	{
		/// <summary>
		/// Returns 0 as soon as one context has the given id and its QName prefix equals
		/// entityIdentifier; otherwise it returns 1, including for an empty context list.
		/// </summary>
		private int CheckEntityCentralIndexKey(string entityIdentifier, string contextId, List contexts)
		{
			logger.log(Level.INFO, "Entering USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator");
			for (int i = 0; i < contexts.size(); i++)
			{
				if (contextId.Equals(((ContextAnalyzer)contexts.get(i)).GetId()) && entityIdentifier.Equals(((ContextAnalyzer)contexts.get(i)).GetContext().GetQName().GetPrefix()))
				{
					logger.log(Level.INFO, "Exiting USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator, return 0");
					return 0;
				}
			}
			logger.log(Level.INFO, "Exiting USGAAPchkEntityCentralIndexKey method which takes two String  & Context ArrayList as parameter,of InsElementValidator, return 1");
			return 1;
		}
		/// <summary>
		/// Returns true if any element in the list has the given name. A qualified name must match
		/// exactly; an unqualified name is compared with each element name's part after its first
		/// ':'.
		/// </summary>
		public virtual bool CheckReportingElement(string elementName, List elements)
		{
			logger.log(Level.INFO, "Entering checkReportingElement method which takes String as parameter,of InsElementValidator");
			// Every underscore becomes a colon, so "us-gaap_Assets" becomes "us-gaap:Assets" and
			// takes the exact-match branch. A name with several underscores gets several colons.
			elementName = elementName.Replace('_', ':');
			for (int i = 0; i < elements.size(); i++)
			{
				if (elementName.Contains(":"))
				{
					if (elementName.Equals(((Element)elements.get(i)).GetName()))
					{
						logger.log(Level.INFO, "Exiting checkReportingElement method which takes String as parameter,of InsElementValidator, return true");
						return true;
					}
				}
				else if (elementName.Equals(((Element)elements.get(i)).GetName().Substring(((Element)elements.get(i)).GetName().IndexOf(':') + 1)))
				{
					logger.log(Level.INFO, "Exiting checkReportingElement method which takes String as parameter,of InsElementValidator, return true");
					return true;
				}
			}
			logger.log(Level.INFO, "Exiting checkReportingElement method which takes String as parameter,of InsElementValidator,return false");
			return false;
		}
		/// <summary>
		/// Collects, into the caller's childElements list (which is also the return value), the
		/// targets of arcs that start at elementName. Each entry has the form
		/// "name~lang$roleUri#flag", where flag is 1 when the target's substitution group equals
		/// typeName and 0 otherwise.
		/// </summary>
		private ArrayList GetChildElements(string elementName, List extendedLinks, ArrayList childElements, List documents, string typeName, List elements)
		{
			logger.log(Level.INFO, "Entering getChildElement1 method which takes String,ExtendedLink & String ArrayList as parameter,of InsElementValidator");
			// Arc start fragments use the underscore form, so the name is converted before
			// FilterProhibitedArcs matches against them.
			string elementId = elementName.Replace(':', '_');
			ArrayList locators = new ArrayList();
			ArrayList arcs = new ArrayList();
			for (int i = 0; i < extendedLinks.size(); i++)
			{
				// Locators and arcs from all extended links are pooled, so an arc from one link
				// can resolve against a locator from another.
				locators.addAll(((ExtendedLink)extendedLinks.get(i)).getLocNames());
			}
			ArrayList allArcs = new ArrayList();
			for (int i = 0; i < extendedLinks.size(); i++)
			{
				allArcs.addAll(((ExtendedLink)extendedLinks.get(i)).GetArcDetails());
			}
			arcs.addAll(FilterProhibitedArcs(allArcs, elementId));
			if (!arcs.Equals("null") && arcs != null)
			{
				for (int i = 0; i < arcs.size(); i++)
				{
					ArrayList hrefs = new ArrayList();
					for (int j = 0; j < locators.size(); j++)
					{
						// Several locators can share an arc's href. Each matching locator
						// contributes its namespace URI fragment after '#' as a candidate child
						// name.
						if (((Locator)locators.get(j)).GetHref().Equals(((Arc2)arcs.get(i)).GetHref()))
						{
							hrefs.add(((Locator)locators.get(j)).GetNamespaceUri().Substring(((Locator)locators.get(j)).GetNamespaceUri().IndexOf('#') + 1));
						}
					}
					for (int j = 0; j < hrefs.size(); j++)
					{
						string text = (string)hrefs.get(j);
						if (!CheckReportingElement(text, elements))
						{
							continue;
						}
						ConceptItem item = new ConceptItem();
						item.SetCode(text);
						for (int k = 0; k < documents.size(); k++)
						{
							// Looks up the child in each document through contains and indexOf,
							// using a ConceptItem probe that carries only the code.
							List documentLocators = ((Document)documents.get(k)).Elements();
							if (documentLocators.contains(item))
							{
								string substitutionGroup = ((ConceptItem)documentLocators.get(documentLocators.indexOf(item))).GetSubstitutionGroup();
								// Substitution groups without an "xbrli:" or "num:" prefix are
								// first mapped by TypeResolver.CheckType before the comparison
								// with typeName, which ignores case.
								if (!substitutionGroup.StartsWith("xbrli:", StringComparison.Ordinal) && !substitutionGroup.StartsWith("num:", StringComparison.Ordinal))
								{
									substitutionGroup = TypeResolver.CheckType(((ConceptItem)documentLocators.get(documentLocators.indexOf(item))).GetSubstitutionGroup(), dataAccess);
								}
								if (string.Equals(typeName, substitutionGroup, StringComparison.OrdinalIgnoreCase))
								{
									if (!childElements.contains(text + "~" + ((Arc2)arcs.get(i)).GetLang()))
									{
										// Example: text "us-gaap_Cash", lang "en-US" and role R
										// give "us-gaap:Cash~en-US$R#1". The role always comes
										// from the first extended link, whichever link the arc
										// came from.
										string value = text.Replace('_', ':') + "~" + ((Arc2)arcs.get(i)).GetLang() + '$' + ((ExtendedLink)extendedLinks.get(0)).GetRoleUri() + '#' + '1';
										if (!childElements.contains(value))
										{
											// Checking the full value first keeps one entry per
											// name, language and flag, even when several documents
											// define the same concept.
											childElements.add(value);
										}
									}
								}
								else if (!childElements.contains(text + "~" + ((Arc2)arcs.get(i)).GetLang()))
								{
									string value2 = text.Replace('_', ':') + "~" + ((Arc2)arcs.get(i)).GetLang() + '$' + ((ExtendedLink)extendedLinks.get(0)).GetRoleUri() + '#' + '0';
									if (!childElements.contains(value2))
									{
										childElements.add(value2);
									}
								}
							}
						}
					}
					logger.log(Level.INFO, "Exiting getChildElement1 method which takes String,ExtendedLink & String ArrayList as parameter,of InsElementValidator,return String ArrayList");
				}
			}
			return childElements;
		}
		/// <summary>
		/// Handles only the first element named elementName and returns 1 when no such element
		/// exists. Any context with explicit members, in its attributes or its segment, that
		/// matches the element also returns 1.
		/// </summary>
		private int CheckElementPeriod(string elementName, List elements, TreeMap errors)
		{
			logger.log(Level.INFO, "Entering USGAAPchkElementPeriod method which takes InsElement arrayList & String as parameter,of InsElementValidator");
			List contexts = dataAccess.Context().Contexts();
			int num = 0;
			for (int i = 0; i < elements.size(); i++)
			{
				if (!elementName.Equals(((Element)elements.get(i)).GetName()))
				{
					continue;
				}
				for (int j = 0; j < contexts.size(); j++)
				{
					// A context is paired with the element when the context id equals the
					// element's local name.
					if (!((Element)elements.get(i)).GetLocalName().Equals(((ContextAnalyzer)contexts.get(j)).GetId()))
					{
						continue;
					}
					if (((ContextAnalyzer)contexts.get(j)).GetContext().GetAttributes().GetExplicitMembers().size() > 0 || ((ContextAnalyzer)contexts.get(j)).GetSegment().GetExplicitMembers().size() > 0)
					{
						logger.log(Level.INFO, "Exiting USGAAPchkElementPeriod method of InsElementValidator.");
						return 1;
					}
					// The match counts only when the context's period end date equals the
					// element's text. If no context matches this way, error 60520 is recorded
					// against dei:DocumentPeriodEndDate and 0 is still returned.
					if (((ContextAnalyzer)contexts.get(j)).GetContext().GetAttributes().GetExplicitMembers().size() == 0 && ((ContextAnalyzer)contexts.get(j)).GetSegment().GetExplicitMembers().size() == 0 && ((ContextAnalyzer)contexts.get(j)).GetPeriod().EndDate().Equals(((Element)elements.get(i)).GetText()))
					{
						num = 1;
					}
				}
				if (num == 0)
				{
					ErrorModel.AddErrorCode("60520", errors, "dei:DocumentPeriodEndDate");
				}
				logger.log(Level.INFO, "Exiting USGAAPchkElementPeriod method of InsElementValidator.");
				return 0;
			}
			logger.log(Level.INFO, "Exiting USGAAPchkElementPeriod method of InsElementValidator.");
			return 1;
		}
		/// <summary>
		/// Reports error 61003, keyed by "elementName!!line", when a label linked to the element is
		/// not in a language starting with "en-US" and has no en-US label with the same Value and
		/// Prefix. It always returns 0, and an empty name is skipped.
		/// </summary>
		private int CheckFactEnglishLabel(string elementName, TreeMap errors, int line)
		{
			logger.log(Level.INFO, "Entering chkUSGAAPfactEnglishLabel method of InsElementValidator.");
			if (!elementName.Equals(""))
			{
				// labels is declared outside the document and link loops, so label ids found in
				// earlier label links are still there when later links are checked.
				ArrayList labels = new ArrayList();
				Locator locator = new Locator();
				elementName = elementName.Replace(':', '_');
				List documents = dataAccess.LinkbaseDocuments();
				for (int i = 0; i < documents.size(); i++)
				{
					for (int j = 0; j < ((ConceptDefinition)documents.get(i)).GetParents().size(); j++)
					{
						if (!((ExtendedLink)((ConceptDefinition)documents.get(i)).GetParents().get(j)).GetElementName().Contains("labelLink"))
						{
							continue;
						}
						ArrayList locators = ((ExtendedLink)((ConceptDefinition)documents.get(i)).GetParents().get(j)).getLocNames();
						ArrayList resources = ((ExtendedLink)((ConceptDefinition)documents.get(i)).GetParents().get(j)).GetSnippetDetails();
						ArrayList arcs = ((ExtendedLink)((ConceptDefinition)documents.get(i)).GetParents().get(j)).GetArcDetails();
						locator.SetNamespaceUri(elementName);
						// indexOf relies on Locator equality with a probe whose namespace URI is
						// the underscored name; -1 skips this link.
						int index = locators.indexOf(locator);
						if (index == -1)
						{
							continue;
						}
						string text = ((Locator)locators.get(index)).GetHref();
						int matched = 0;
						for (; matched < arcs.size(); matched++)
						{
							// An arc is kept when its role string equals the locator's href, and
							// the arc's href is then treated as a label resource id.
							if (text.Equals(((Arc2)arcs.get(matched)).GetRole()))
							{
								labels.add(((Arc2)arcs.get(matched)).GetHref());
							}
						}
						matched = 0;
						for (int k = 0; k < resources.size(); k++)
						{
							int found = 0;
							// Only resources whose id is in labels are examined, and matched stops
							// the scan once labels.size() of them have been seen.
							if (matched >= labels.size() || !labels.contains(((ConceptRef)resources.get(k)).Id()))
							{
								continue;
							}
							matched++;
							if (((ConceptRef)resources.get(k)).Unit().StartsWith("en-US", StringComparison.Ordinal))
							{
								continue;
							}
							int counted = 0;
							// Example: labels {a, b}, where a has Unit "de" and b has Unit "en-US"
							// with a's Value and Prefix. Then b sets found and nothing is
							// reported; if b's Value differed, counted reaches 2 with found still
							// 0, and 61003 is added.
							for (int l = 0; l < resources.size(); l++)
							{
								if (!labels.contains(((ConceptRef)resources.get(l)).Id()))
								{
									continue;
								}
								counted++;
								if (((ConceptRef)resources.get(k)).Value().Equals(((ConceptRef)resources.get(l)).Value()) && ((ConceptRef)resources.get(k)).Prefix().Equals(((ConceptRef)resources.get(l)).Prefix()) && ((ConceptRef)resources.get(l)).Unit().StartsWith("en-US", StringComparison.Ordinal))
								{
									found = 1;
									break;
								}
								if (counted == labels.size() && found == 0)
								{
									ErrorModel.AddErrorCode("61003", errors, elementName + "!!" + line);
								}
							}
							// This second report covers the last examined label. Whether a
							// repeated key adds a second entry depends on ErrorModel.AddErrorCode.
							if (matched == labels.size() && found == 0)
							{
								ErrorModel.AddErrorCode("61003", errors, elementName + "!!" + line);
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPfactEnglishLabel method of InsElementValidator.");
			return 0;
		}
		/// <summary>
		/// Returns 0 when some label link has an arc from memberName to a resource whose Value is
		/// the standard label role and whose Unit is exactly "en-US". Otherwise it returns 1, as it
		/// also does for an empty name or any exception.
		/// </summary>
		private int CheckExplicitMember(string memberName, bool isQualified)
		{
			int num = isQualified ? 1 : 0;
			logger.log(Level.INFO, "Entering chkUSGAAPexplicitmember method of InsElementValidator.");
			if (!memberName.Equals(""))
			{
				if (num == 0)
				{
					// Unqualified names are converted to the underscore form used in locator URI
					// fragments; qualified ones are compared as given.
					memberName = memberName.Replace(':', '_');
				}
				try
				{
					List documents = dataAccess.LinkbaseDocuments();
					for (int i = 0; i < documents.size(); i++)
					{
						for (int j = 0; j < ((ConceptDefinition)documents.get(i)).GetParents().size(); j++)
						{
							if (((ExtendedLink)((ConceptDefinition)documents.get(i)).GetParents().get(j)).GetElementName().Contains("labelLink"))
							{
								ArrayList arcs = ((ExtendedLink)((ConceptDefinition)documents.get(i)).GetParents().get(j)).GetArcDetails();
								ArrayList resources = ((ExtendedLink)((ConceptDefinition)documents.get(i)).GetParents().get(j)).GetSnippetDetails();
								for (int k = 0; k < arcs.size(); k++)
								{
									if (((Arc2)arcs.get(k)).GetStart().GetNamespaceUri().Substring(((Arc2)arcs.get(k)).GetStart().GetNamespaceUri().IndexOf('#') + 1).Equals(memberName))
									{
										string text = ((Arc2)arcs.get(k)).GetHref();
										for (int l = 0; l < resources.size(); l++)
										{
											if (((ConceptRef)resources.get(l)).Id().Equals(text) && ((ConceptRef)resources.get(l)).Value().Equals("http://www.xbrl.org/2003/role/label") && ((ConceptRef)resources.get(l)).Unit().Equals("en-US"))
											{
												// This early return skips the exit log entry.
												return 0;
											}
										}
									}
								}
							}
						}
					}
				}
				catch (Exception)
				{
					return 1;
				}
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPexplicitmember method of InsElementValidator.");
			return 1;
		}
		/// <summary>
		/// Returns false if any character of any string is upper case, and true otherwise,
		/// including for an empty list.
		/// </summary>
		private bool CheckCaseValidity(List attributes)
		{
			logger.log(Level.INFO, "Entering checkCaseValidity method of InsElementValidator.");
			for (int i = 0; i < attributes.size(); i++)
			{
				string text = (string)attributes.get(i);
				char[] array;
				int num = (array = text.ToCharArray()).Length;
				for (int j = 0; j < num; j++)
				{
					char c = array[j];
					if (char.IsUpper(c))
					{
						logger.log(Level.INFO, "Exiting checkCaseValidity method of InsElementValidator.");
						return false;
					}
				}
			}
			logger.log(Level.INFO, "Exiting checkCaseValidity method of InsElementValidator.");
			return true;
		}
		/// <summary>
		/// True only when every measure has the form prefix:local, its prefix passes CheckPrefix
		/// and its local part is in SharedDAO's currency code list; "iso4217:USD" would split into
		/// "iso4217" and "USD". An empty list gives true. The loop does not stop at the first
		/// failure, so CheckPrefix runs for every qualified measure.
		/// </summary>
		private bool CheckCustomMeasureTag(List measures, QueryContext context)
		{
			logger.log(Level.INFO, "Entering chkCustomeMeasureTag method of InsElementValidator.");
			int num = 1;
			for (int i = 0; i < measures.size(); i++)
			{
				if (((string)measures.get(i)).Contains(":"))
				{
					if (!CheckPrefix(((string)measures.get(i)).Substring(0, ((string)measures.get(i)).IndexOf(':')), context))
					{
						num = 0;
					}
					if (!SharedDAO.getArrCurrencyCode().contains(((string)measures.get(i)).Substring(((string)measures.get(i)).IndexOf(':') + 1)))
					{
						num = 0;
					}
				}
				else
				{
					// A measure without a prefix fails the whole check.
					num = 0;
				}
			}
			logger.log(Level.INFO, "Exiting chkCustomeMeasureTag method of InsElementValidator.");
			return num != 0;
		}
		/// <summary>
		/// Keeps the arcs whose start URI fragment equals elementId, then removes prohibited arcs
		/// and the arcs they override.
		/// </summary>
		private List FilterProhibitedArcs(List arcs, string elementId)
		{
			logger.log(Level.INFO, "Entering chkProhibitedArc method of InsElementValidator.");
			ArrayList matchingArcs = new ArrayList();
			ArrayList removedArcs = new ArrayList();
			for (int i = 0; i < arcs.size(); i++)
			{
				string text = ((Arc2)arcs.get(i)).GetStart().GetNamespaceUri();
				string text2 = text.Substring(text.IndexOf('#') + 1);
				if (!text2.Contains("_"))
				{
					// When a fragment has no '_', elementId loses everything up to its first '_'.
					// This change stays in effect for the later arcs, so "us-gaap_Assets" becomes
					// "Assets"; an id without '_' is left as it is because IndexOf returns -1.
					elementId = elementId.Substring(elementId.IndexOf('_') + 1);
				}
				if (elementId.Equals(text2))
				{
					matchingArcs.add(arcs.get(i));
				}
			}
			// An arc titled "prohibited" (any case) removes itself. It also removes every matching
			// arc with the same end, type and language and a different title whose order is not
			// above its own. Order must parse as a decimal number, or parseDouble throws.
			for (int i = 0; i < matchingArcs.size(); i++)
			{
				if (!string.Equals(((Arc2)matchingArcs.get(i)).GetTitle(), "prohibited", StringComparison.OrdinalIgnoreCase))
				{
					continue;
				}
				for (int j = 0; j < matchingArcs.size(); j++)
				{
					if (((Arc2)matchingArcs.get(i)).GetEnd().Equals(((Arc2)matchingArcs.get(j)).GetEnd()) && ((Arc2)matchingArcs.get(i)).GetType().Equals(((Arc2)matchingArcs.get(j)).GetType()) && ((Arc2)matchingArcs.get(i)).GetLang().Equals(((Arc2)matchingArcs.get(j)).GetLang()) && !((Arc2)matchingArcs.get(i)).GetTitle().Equals(((Arc2)matchingArcs.get(j)).GetTitle()) && java.lang.Double.parseDouble(((Arc2)matchingArcs.get(i)).GetOrder()) >= java.lang.Double.parseDouble(((Arc2)matchingArcs.get(j)).GetOrder()))
					{
						removedArcs.add(matchingArcs.get(j));
					}
				}
				// The prohibiting arc has the same title as itself, so the inner loop never adds
				// it; it is added here instead.
				removedArcs.add(matchingArcs.get(i));
			}
			if (!removedArcs.isEmpty())
			{
				for (int i = 0; i < removedArcs.size(); i++)
				{
					if (matchingArcs.contains(removedArcs.get(i)))
					{
						// Each listed arc is removed once, by the first position indexOf finds,
						// and the contains check skips duplicates already removed.
						matchingArcs.remove(matchingArcs.indexOf(removedArcs.get(i)));
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkProhibitedArc method of InsElementValidator.");
			return matchingArcs;
		}
		/// <summary>
		/// Extracts attribute names from raw tag text and returns true only if all of them are in
		/// allowedAttributes; no tags means no names, which gives true.
		/// </summary>
		private bool CheckAttributeValidity(List tags, List allowedAttributes)
		{
			logger.log(Level.INFO, "Entering checkAttributsValidity method of InsElementValidator.");
			ArrayList attributeNames = new ArrayList();
			for (int i = 0; i < tags.size(); i++)
			{
				string text = (string)tags.get(i);
				while (text.Contains("="))
				{
					int num = text.IndexOf('=');
					string text2 = text.Substring(0, num);
					// The name is the last space-separated word before each '='. For example, unit
					// id="U1" xml:lang="en" yields "id" and then "xml:lang". Text before an '='
					// that has no space adds no name.
					if (text2.Contains(" "))
					{
						attributeNames.add(text2.Substring(text2.LastIndexOf(' ') + 1));
					}
					text = text.Substring(num + 1);
				}
			}
			if (!allowedAttributes.containsAll(attributeNames))
			{
				logger.log(Level.INFO, "Exiting checkAttributsValidity method of InsElementValidator.");
				return false;
			}
			logger.log(Level.INFO, "Exiting checkAttributsValidity method of InsElementValidator.");
			return true;
		}
	}
}
