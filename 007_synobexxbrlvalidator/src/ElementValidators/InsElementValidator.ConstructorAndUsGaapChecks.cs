/*
 * Builds an instance-document element validator and supplies its lookup helpers for footnote,
 * label, presentation and schema checks. The constructor sets every state field, builds three
 * error maps from the data-access object's error list, and fills four HTML lists from the static
 * arrays. The helpers read linkbase and schema documents through the stored LocalDao. They search
 * lists by building probe objects and calling indexOf or contains. Most checks return an int flag,
 * where 1 reports a finding and 0 reports none; the rest return lists, strings or concepts.
 */
namespace synobex.xbrl.validator.ElementValidators
{
	using System.Runtime.CompilerServices;
	using synobex.xbrl.validator.dao;
	using synobex.xbrl.validator.datamodel;
	using ikvm.@internal;
	using ikvm.lang;

	using java.lang;
	using java.util;
	using org.apache.log4j;

	using HashMap = java.util.HashMap;
	using List = java.util.@List;

	public partial class InsElementValidator : Object
	{
		// Prohibited tag values, filled by the constructor from ProhibitedTagValues.
		private java.util.ArrayList btn;

		/// <summary>
		/// Entries are literal tag strings, so both the open and the self-closing forms are listed.
		/// </summary>
		private static readonly string[] ProhibitedTagValues = new string[]
		{
			"<acronym>", "<applet>", "<area>", "<base>", "<basefont>", "<bdo>", "<button>", "<col>",
			"<colgroup>", "<del>", "<fieldset>", "<form>", "<frame>", "<frameset>", "<iframe>", "<input>",
			"<ins>", "<label>", "<legend>", "<map>", "<meta http-equiv='name' content='content'>", "<noframes>",
			"<noscript>", "<object>", "<option>", "<param>", "<q>", "<s>", "<script>", "<select>",
			"<span>", "<style>", "<tbody>", "<textarea>", "<tfoot>", "<thead>",
			"<acronym/>", "<applet/>", "<area/>", "<base/>", "<basefont/>", "<bdo/>", "<button/>", "<col/>",
			"<colgroup/>", "<del/>", "<fieldset/>", "<form/>", "<frame/>", "<frameset/>", "<iframe/>", "<input/>",
			"<ins/>", "<label/>", "<legend/>", "<map/>", "<meta http-equiv='name' content='content'/>", "<noframes/>",
			"<noscript/>", "<object/>", "<option/>", "<param/>", "<q/>", "<s/>", "<script/>", "<select/>",
			"<span/>", "<style/>", "<tbody/>", "<textarea/>", "<tfoot/>", "<thead/>"
		};

		/// <summary>
		/// Bare tag names without angle brackets, unlike the prohibited list, which holds full tag
		/// strings.
		/// </summary>
		private static readonly string[] AllowedTagValues = new string[]
		{
			"a", "address", "b", "big", "blockquote", "br", "caption", "center", "cite", "code",
			"dd", "dfn", "dir", "div", "dl", "dt", "em", "font", "h1", "h2", "h3", "h4", "h5", "h6",
			"hr", "i", "img", "kbd", "li", "listing", "menu", "ol", "p", "plaintext", "pre", "samp",
			"small", "strike", "strong", "sub", "sup", "table", "td", "th", "tr", "tt", "u", "ul",
			"var", "xmp"
		};

		/// <summary>
		/// Copied in order into AllowedAttributes, so "align", which is listed twice, appears twice
		/// there as well.
		/// </summary>
		private static readonly string[] AllowedAttributeValues = new string[]
		{
			"align", "alink", "alt", "bgcolor", "border", "cellpadding", "cellspacing", "class", "align",
			"clear", "color", "colspan", "compact", "content", "dir", "height", "href", "id", "lang",
			"link", "name", "noshade", "nowrap", "prompt", "rel", "rev", "rowspan", "size", "src",
			"start", "style", "text", "title", "type", "valign", "vlink", "width"
		};

		/// <summary>
		/// Entity names without '&amp;' and ';', in the same form GetHtmlCharacters returns.
		/// </summary>
		private static readonly string[] AllowedCharacterValues = new string[]
		{
			"fnof", "hellip", "ldots", "dagger", "Dagger", "permil", "Scaron", "lsaquo", "OElig", "bull",
			"trade", "scaron", "rsaquo", "oelig", "Yuml", "nbsp", "iexcl", "cent", "pound", "curren",
			"yen", "sect", "uml", "die", "copy", "ordf", "laquo", "reg", "macr", "deg", "plusmn",
			"sup2", "sup3", "acute", "micro", "middot", "cedil", "sup1", "ordm", "raquo", "frac14",
			"frac12", "half", "frac34", "iquest", "amp"
		};

		/// <summary>
		/// Every string field starts empty and every flag false, and the four lists are created
		/// empty before they are filled at the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InsElementValidator(LocalDao dao)
		{
			this.ContextRef = "";
			this.isInitialized = false;
			this.Issues = new ArrayList();
			this.HasErrors2 = false;
			this.HasErrors = false;
			this.isValidated = false;
			this.btn = new ArrayList();
			this.AllowedTags = new ArrayList();
			this.AllowedAttributes = new ArrayList();
			this.AllowedCharacters = new ArrayList();
			logger.log(Level.INFO, "Entering Constructor method of InsElementValidator");
			// The same dao is kept for later lookups, and its Errors() result is read three times
			// below, once for each error category.
			this.dataAccess = dao;
			this.ElementName = "";
			this.ElementId = "";
			this.ElementType = "";
			this.Precision = "";
			this.Decimals = "";
			// Each error category gets its own map built from the same lookup data.
			this.elementMap = ErrorModel.AddErrorType("BestPractice", dao.Errors());
			this.ContextMap = ErrorModel.AddErrorType("MCA", dao.Errors());
			this.labelMap = ErrorModel.AddErrorType("USGAAP", dao.Errors());
			logger.log(Level.INFO, "Exiting Constructor method of InsElementValidator");
			// The lists are filled only after the exit log line, so the constructor is not
			// complete until these calls return.
			AddEntries(this.btn, ProhibitedTagValues);
			AddEntries(this.AllowedTags, AllowedTagValues);
			AddEntries(this.AllowedAttributes, AllowedAttributeValues);
			AddEntries(this.AllowedCharacters, AllowedCharacterValues);
		}

		/// <summary>
		/// Appends the values in array order and keeps repeats, because no membership test is made
		/// before each add.
		/// </summary>
		private static void AddEntries(List target, string[] values)
		{
			foreach (string value in values)
			{
				target.add(value);
			}
		}

		/// <summary>
		/// Scans the text from left to right, cutting the consumed prefix off after each pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List GetHtmlCharacters(string text)
		{
			logger.log(Level.INFO, "Entering getHtmlCharacters method of InsElementValidator.");
			// Escaped ampersands are turned back into '&' first, so text written as "&amp;nbsp;"
			// is counted as the entity "nbsp".
			string remaining = text.Replace("&amp;", "&");
			ArrayList entities = new ArrayList();
			// Returns entity names without '&' and ';'. Numeric references such as "&#160;" are
			// skipped, so "a&nbsp;b&#160;c" yields only ["nbsp"]. A trailing '&' with no later ';'
			// ends the scan.
			while (remaining.Contains("&") && remaining.Contains(";"))
			{
				int ampersandIndex = remaining.IndexOf('&');
				// Ordinal comparison matches the exact characters "&#" with no culture-sensitive
				// rules; the char overloads around it are ordinal already.
				int numericEntityIndex = remaining.IndexOf("&#", global::System.StringComparison.Ordinal);
				int semicolonIndex = remaining.IndexOf(';');
				// The scan only treats the first '&' as numeric when "&#" begins at that same
				// position.
				if (ampersandIndex != numericEntityIndex)
				{
					// A ';' ahead of the '&' belongs to plain text, so the closing ';' is searched
					// for after the ampersand instead.
					if (ampersandIndex > semicolonIndex)
					{
						// For "x;&copy;", the '&' is at 2 and the first ';' is at 1, so the search
						// restarts at 3 and finds the ';' at 7.
						semicolonIndex = remaining.IndexOf(';', ampersandIndex + 1);
						if (semicolonIndex < 0)
						{
							// Leaving the loop keeps the entities gathered so far, and those are
							// returned.
							break;
						}
					}
					// The length is semicolon minus ampersand minus one. For "a&nbsp;b", the '&'
					// is at 1 and the ';' at 6, so four characters from index 2 give "nbsp".
					entities.add(remaining.Substring(ampersandIndex + 1, semicolonIndex - ampersandIndex - 1));
				}
				// Each pass drops everything up to and including the first ';' left in the text.
				remaining = remaining.Substring(remaining.IndexOf(';') + 1);
			}
			logger.log(Level.INFO, "Exiting getHtmlCharacters method of InsElementValidator.");
			return entities;
		}

		/// <summary>
		/// Returns 1 when some link holds an entry whose id after '#' equals factId and no footnote
		/// match was found. It returns 0 when no entry matches, or when, in a standard-role link, a
		/// resource whose role equals a matching entry's href has an href equal to a note's
		/// language. The found flag carries across links, so later links are still searched for a
		/// footnote after an earlier one set it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapFactIdInLocator(string factId, List footNoteLinks)
		{
			logger.log(Level.INFO, "Entering chkUSGAAPFactIdinLocator method of InsElementValidator.");
			int found = 0;
			for (int linkIndex = 0; linkIndex < footNoteLinks.size(); linkIndex++)
			{
				FootNoteLink link = (FootNoteLink)footNoteLinks.get(linkIndex);
				ArrayList arcs = link.GetArcs();
				ArrayList locators = link.GetLocators();
				ArrayList resources = link.GetResources();
				int arcIndex = 0;
				string locatorId;
				for (; arcIndex < arcs.size(); arcIndex++)
				{
					Locator locator = (Locator)arcs.get(arcIndex);
					// The id is the part after '#'. Without a '#', IndexOf gives -1, so the whole
					// URI is compared.
					locatorId = locator.GetNamespaceUri().Substring(locator.GetNamespaceUri().IndexOf('#') + 1);
					if (factId.Equals(locatorId))
					{
						found = 1;
						break;
					}
				}
				if (found != 0)
				{
					// The first pass stops at the first match, so this pass restarts at 0 and
					// visits every matching entry, along with its href.
					arcIndex = 0;
					for (; arcIndex < arcs.size(); arcIndex++)
					{
						Locator locator = (Locator)arcs.get(arcIndex);
						locatorId = locator.GetNamespaceUri().Substring(locator.GetNamespaceUri().IndexOf('#') + 1);
						string locatorHref = locator.GetHref();
						// Only links with the standard link role are searched for footnotes. Other
						// roles can still set the found flag above.
						if (factId.Equals(locatorId) && link.GetRole().Equals("http://www.xbrl.org/2003/role/link"))
						{
							for (int resourceIndex = 0; resourceIndex < resources.size(); resourceIndex++)
							{
								Arc2 arc = (Arc2)resources.get(resourceIndex);
								if (arc.GetRole().Equals(locatorHref))
								{
									for (int noteIndex = 0; noteIndex < locators.size(); noteIndex++)
									{
										FootNote note = (FootNote)locators.get(noteIndex);
										if (note.GetHref().Equals("http://www.xbrl.org/2003/role/footnote") && arc.GetHref().Equals(note.GetLanguage()))
										{
											logger.log(Level.INFO, "Exiting chkUSGAAPFactIdinLocator method of InsElementValidator.");
											return 0;
										}
										if (arc.GetHref().Equals(note.GetLanguage()))
										{
											logger.log(Level.INFO, "Exiting chkUSGAAPFactIdinLocator method of InsElementValidator.");
											return 0;
										}
									}
								}
							}
						}
					}
				}
			}
			// Reached only after every link has been scanned without an early footnote return.
			if (found != 0)
			{
				logger.log(Level.INFO, "Exiting chkUSGAAPFactIdinLocator method of InsElementValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPFactIdinLocator method of InsElementValidator.");
			return 0;
		}

		/// <summary>
		/// Collects the label resources tied to the fact across all label links in every linkbase
		/// document. It returns 1 only when CheckDuplicateLabel reports more than 1 for them. An
		/// empty name returns 0 without any lookup.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapFactLabel(string factName)
		{
			logger.log(Level.INFO, "Entering chkUSGAAPfactLabel method of InsElementValidator.");
			if (!factName.Equals(""))
			{
				ArrayList labels = new ArrayList();
				// Concept names are stored with '_' in place of the prefix colon, so
				// "us-gaap:Assets" is looked up as "us-gaap_Assets".
				factName = factName.Replace(':', '_');
				List documents = this.dataAccess.LinkbaseDocuments();
				Locator locatorKey = new Locator();
				for (int documentIndex = 0; documentIndex < documents.size(); documentIndex++)
				{
					ConceptDefinition definition = (ConceptDefinition)documents.get(documentIndex);
					for (int linkIndex = 0; linkIndex < definition.GetParents().size(); linkIndex++)
					{
						ExtendedLink link = (ExtendedLink)definition.GetParents().get(linkIndex);
						string linkName = link.GetElementName();
						// This is a substring test, so any element name containing "labelLink"
						// qualifies.
						if (linkName.Contains("labelLink"))
						{
							ArrayList locators = link.getLocNames();
							ArrayList resources = link.GetSnippetDetails();
							ArrayList arcs = link.GetArcDetails();
							// The single key object is reused; only its namespace URI is set
							// before each indexOf lookup.
							locatorKey.SetNamespaceUri(factName);
							// indexOf returns only the first locator equal to the probe, so one
							// href per link is followed.
							int locatorIndex = locators.indexOf(locatorKey);
							if (locatorIndex != -1)
							{
								string locatorHref = ((Locator)locators.get(locatorIndex)).GetHref();
								for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
								{
									// An arc whose role equals the locator's href has an href
									// naming the label resource id, and every resource with that
									// id is collected.
									if (locatorHref.Equals(((Arc2)arcs.get(arcIndex)).GetRole()))
									{
										string labelId = ((Arc2)arcs.get(arcIndex)).GetHref();
										for (int resourceIndex = 0; resourceIndex < resources.size(); resourceIndex++)
										{
											if (((ConceptRef)resources.get(resourceIndex)).Id().Equals(labelId))
											{
												labels.add((ConceptRef)resources.get(resourceIndex));
											}
										}
									}
								}
							}
						}
					}
				}
				// An empty label list skips CheckDuplicateLabel entirely.
				if (labels.size() > 0 && this.CheckDuplicateLabel(labels) > 1)
				{
					logger.log(Level.INFO, "Exiting chkUSGAAPfactLabel method of InsElementValidator.");
					return 1;
				}
				logger.log(Level.INFO, "Exiting chkUSGAAPfactLabel method of InsElementValidator.");
				return 0;
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPfactLabel method of InsElementValidator.");
			return 0;
		}

		/// <summary>
		/// Returns the member of the first explicit member of the first context that has the given
		/// id and at least one explicit member. It returns null otherwise. A matching id with no
		/// explicit members is passed over, and the search goes on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetDimension(string contextId, List contexts)
		{
			logger.log(Level.INFO, "Entering getDimension method of InsElementValidator.");
			for (int index = 0; index < contexts.size(); index++)
			{
				ContextAnalyzer context = (ContextAnalyzer)contexts.get(index);
				if (context.GetContext().GetAttributes().GetExplicitMembers().size() > 0 && context.GetId().Equals(contextId))
				{
					logger.log(Level.INFO, "Exiting getDimension method of InsElementValidator.");
					return ((DimensionKey)context.GetContext().GetAttributes().GetExplicitMembers().get(0)).GetMember();
				}
			}
			logger.log(Level.INFO, "Exiting getDimension method of InsElementValidator.");
			return null;
		}

		/// <summary>
		/// Gathers every link whose element name contains "presentationLink" from all linkbase
		/// documents, then checks each link on its own. It returns 1 as soon as one link has a
		/// repeated weight among the arcs pointing at the fact.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapPreferredLabel(string factName)
		{
			logger.log(Level.INFO, "Entering chkUSGAAPPreferredlabel method of InsElementValidator.");
			ArrayList presentationLinks = new ArrayList();
			// The same '_' form as the label check, compared at 328 against the text after '#' in
			// each locator URI.
			factName = factName.Replace(':', '_');
			List documents = this.dataAccess.LinkbaseDocuments();
			int index = 0;
			for (; index < documents.size(); index++)
			{
				ConceptDefinition definition = (ConceptDefinition)documents.get(index);
				for (int linkIndex = 0; linkIndex < definition.GetParents().size(); linkIndex++)
				{
					string linkName = ((ExtendedLink)definition.GetParents().get(linkIndex)).GetElementName();
					if (linkName.Contains("presentationLink"))
					{
						presentationLinks.add((ExtendedLink)definition.GetParents().get(linkIndex));
					}
				}
			}
			index = 0;
			for (; index < presentationLinks.size(); index++)
			{
				// These lists are rebuilt for every link, so weights are never compared across
				// links.
				ArrayList locatorHrefs = new ArrayList();
				ArrayList weights = new ArrayList();
				ArrayList locators = ((ExtendedLink)presentationLinks.get(index)).getLocNames();
				ArrayList arcs = ((ExtendedLink)presentationLinks.get(index)).GetArcDetails();
				ArrayList roles = new ArrayList();
				for (int locatorIndex = 0; locatorIndex < locators.size(); locatorIndex++)
				{
					string namespaceUri = ((Locator)locators.get(locatorIndex)).GetNamespaceUri();
					if (factName.Equals(namespaceUri.Substring(namespaceUri.IndexOf('#') + 1)))
					{
						locatorHrefs.add(((Locator)locators.get(locatorIndex)).GetHref());
					}
				}
				for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
				{
					Arc2 arc = (Arc2)arcs.get(arcIndex);
					// The arc's href, not its role, is matched, so only arcs that end at one of
					// the fact's locators are counted.
					if (locatorHrefs.contains(arc.GetHref()))
					{
						// Only the role of the first matching arc is recorded, so later arcs count
						// only when they share that role.
						if (roles.size() == 0)
						{
							roles.add(arc.GetRole());
							weights.add(arc.GetWeight());
						}
						else if (roles.contains(arc.GetRole()))
						{
							weights.add(arc.GetWeight());
						}
					}
				}
				// Each weight also matches itself, so count > 1 means a repeat. For weights "1",
				// "2", "1", the count for "1" is 2, and 1 is returned.
				for (int outer = 0; outer < weights.size(); outer++)
				{
					int count = 0;
					for (int inner = 0; inner < weights.size(); inner++)
					{
						// Weights are compared as strings, so "1" and "1.0" count as different.
						if (((string)weights.get(inner)).Equals(weights.get(outer)))
						{
							count++;
						}
					}
					if (count > 1)
					{
						logger.log(Level.INFO, "Exiting chkUSGAAPPreferredlabel method of InsElementValidator.");
						return 1;
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPPreferredlabel method of InsElementValidator.");
			return 0;
		}

		/// <summary>
		/// Takes one pass in list order. It adds the href of each arc whose role is the source, or
		/// whose role is a target already collected. For arcs A→B then B→C from A, the result is
		/// [B, C]. In the reverse order, B→C is seen before B is collected, giving only [B].
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List GetLinkedTargets(string source, List arcs)
		{
			ArrayList targets = new ArrayList();
			for (int index = 0; index < arcs.size(); index++)
			{
				Arc2 arc = (Arc2)arcs.get(index);
				// A target can be added more than once when several arcs reach it.
				if (source.Equals(arc.GetRole()))
				{
					targets.add(arc.GetHref());
				}
				else if (targets.contains(arc.GetRole()))
				{
					targets.add(arc.GetHref());
				}
			}
			return targets;
		}

		/// <summary>
		/// The first schema document holding the concept, under its '_' name and with a non-empty
		/// value, decides the result. Documents where the concept's value is empty are skipped.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckDeprecated(string elementName)
		{
			logger.log(Level.INFO, "Entering chkDepricated method of InsElementValidator.");
			List documents = this.dataAccess.SchemaDocuments();
			for (int index = 0; index < documents.size(); index++)
			{
				Document document = (Document)documents.get(index);
				List concepts = document.Elements();
				int conceptIndex = concepts.indexOf(new ConceptItem(elementName.Replace(':', '_')));
				if (conceptIndex != -1 && !((ConceptItem)concepts.get(conceptIndex)).GetValue().Equals(""))
				{
					// CheckDate returns 1 when this first date is later than the concept's value,
					// or when either date fails to parse. For example, "2020-01-31" against
					// "2019-12-31" gives 1.
					string schemaDate = ResourcesValidator.GetXsdDate(document.Key());
					string deprecatedDate = ((ConceptItem)concepts.get(conceptIndex)).GetValue();
					logger.log(Level.INFO, "Exiting chkDepricated method of InsElementValidator.");
					return this.CheckDate(schemaDate, deprecatedDate);
				}
			}
			logger.log(Level.INFO, "Exiting chkDepricated method of InsElementValidator.");
			return 0;
		}

		/// <summary>
		/// Returns the concept from the first document that contains an equal probe. Documents with
		/// empty element lists are skipped before the contains test.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private ConceptItem FindConcept(string name, List documents)
		{
			// The same string is set as both name and code, so whichever field the lookup compares
			// will match.
			ConceptItem key = new ConceptItem();
			key.SetName(name);
			key.SetCode(name);
			for (int index = 0; index < documents.size(); index++)
			{
				Document document = (Document)documents.get(index);
				if (document.Elements().size() > 0 && document.Elements().contains(key))
				{
					int conceptIndex = document.Elements().indexOf(key);
					return (ConceptItem)document.Elements().get(conceptIndex);
				}
			}
			// Null when no document holds the concept.
			return null;
		}

		/// <summary>
		/// Returns 1 for dates before 2008-04-06 and 0 otherwise. The input must be laid out as
		/// yyyy-mm-dd. For example, "2008-04-05" and "2007-12-31" give 1, while "2008-04-06" gives
		/// 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckElementDate(string date)
		{
			logger.log(Level.INFO, "Entering chkInsEleDate method of InsElementValidator.");
			// The year is read from characters 0 to 3 and the month from 5 to 6. The day runs from
			// 8 to the end of the string. Non-digit text makes parseInt throw
			// NumberFormatException, and a string that is too short makes Substring throw. Neither
			// exception is caught here.
			int year = Integer.parseInt(date.Substring(0, 4));
			int month = Integer.parseInt(date.Substring(5, 2));
			int day = Integer.parseInt(date.Substring(8));
			if (year <= 2008)
			{
				if (year == 2008)
				{
					if (month <= 4)
					{
						if (month == 4)
						{
							if (day < 6)
							{
								logger.log(Level.INFO, "Exiting chkInsEleDate method of InsElementValidator.");
								return 1;
							}
						}
						else
						{
							logger.log(Level.INFO, "Exiting chkInsEleDate method of InsElementValidator.");
							return 1;
						}
					}
				}
				else
				{
					logger.log(Level.INFO, "Exiting chkInsEleDate method of InsElementValidator.");
					return 1;
				}
			}
			logger.log(Level.INFO, "Exiting chkInsEleDate method of InsElementValidator.");
			return 0;
		}

		static InsElementValidator()
		{
			// One logger is shared by all instances.
			logger = Logger.getLogger(ClassLiteral<InsElementValidator>.Value);
		}
	}
}
