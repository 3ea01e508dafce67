/*
 * Checks the footnote links of one loaded XBRL document against several rule sets and records each
 * failure as a coded entry in error maps. Each public Validate method reads the document's
 * footnote links from the LocalDao Context, gets a per-file TreeMap from ErrorModel.AddFile keyed
 * by the HTML-escaped document name, and walks each link's arcs, locators and footnotes. For each
 * item it calls private Check helpers that return 0 for a pass and a nonzero code for each kind of
 * failure, then maps that code to a rule code. ValidateCommonFootNoteLinks also gates every code
 * on the Context's IsFris, IsUsGaap and IsXbrl flags. Java exceptions raised inside a pass's try
 * block are logged and end that pass rather than reaching the caller, and CheckHref keeps its
 * results in an instance cache across calls.
 */
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.process;
using java.io;
using java.lang;
using java.net;
using java.util;
using ikvm.@internal;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	/// <summary>
	/// The Check helpers follow one convention: 0 means the item passed, and 1 or 2 name distinct
	/// failures that the calling Validate method maps to different error codes. Each error detail
	/// string is built as "value!!line", so the value and the source line can be split apart later.
	/// </summary>
	public class FootNoteLinkValidator : Object
	{
		/// <summary>
		/// Creates the one logger shared by every instance before any instance or static member is
		/// used.
		/// </summary>
		static FootNoteLinkValidator()
		{
			FootNoteLinkValidator.logger = Logger.getLogger(ClassLiteral<FootNoteLinkValidator>.Value);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckLocatorLocalName(Locator locator)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkFootNoteLinkLocalNameLocator, with Locator parameter, of FootNoteLinkValidator.");
			if (String.instancehelper_equals(locator.GetTitle(), "resource"))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkFootNoteLinkLocalNameLocator, with Locator parameter, from if condition of FootNoteLinkValidator.");
				return 1;
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkFootNoteLinkLocalNameLocator, with Locator parameter, of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckLocatorTarget(Locator locator, List elements, string documentName)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			// When there is no '#', indexOf gives -1, so the substring starts at 0 and the whole
			// URI becomes the fragment.
			string fragment = String.instancehelper_substring(locator.GetNamespaceUri(), String.instancehelper_indexOf(locator.GetNamespaceUri(), "#") + 1);
			// With no '#' the document part is empty, so a bare fragment counts as pointing at the
			// current document.
			string document = String.instancehelper_indexOf(locator.GetNamespaceUri(), "#") < 0 ? "" : String.instancehelper_substring(locator.GetNamespaceUri(), 0, String.instancehelper_indexOf(locator.GetNamespaceUri(), "#"));
			// The document comparison ignores case, so "A.XML" and "a.xml" are treated as the same
			// document.
			if (!String.instancehelper_isEmpty(document) && !String.instancehelper_equalsIgnoreCase(document, documentName))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
				return 2;
			}
			// This is a linear scan over every fact and tuple child, repeated for each locator.
			for (int i = 0; i < elements.size(); i++)
			{
				if (String.instancehelper_equals(((Element)elements.@get(i)).GetNamespaceUri(), fragment))
				{
					FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, from else condition of FootNoteLinkValidator.");
					return 0;
				}
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 1;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckArcRole(Arc2 arc)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkFootNoteLinkArcRole, with Arcs parameter, of FootNoteLinkValidator.");
			if (String.instancehelper_equals(arc.GetType(), ""))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, from first if of FootNoteLinkValidator.");
				return 1;
			}
			if (!String.instancehelper_equals(arc.GetType(), "http://www.xbrl.org/2003/arcrole/fact-footnote") && !String.instancehelper_equals(arc.GetType(), "http://www.xbrl.org/2009/arcrole/fact-explanatoryFact"))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, from second if of FootNoteLinkValidator.");
				return 2;
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkFootNoteLinkArcRole, with Arcs parameter, of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckFootNoteHasFact(FootNote footNote, List arcs)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkEDGAARFootNoteLinkMustContainFact,  of FootNoteLinkValidator.");
			for (int i = 0; i < arcs.size(); i++)
			{
				if (String.instancehelper_equals(((Arc2)arcs.@get(i)).GetHref(), footNote.GetLanguage()))
				{
					FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkEDGAARFootNoteLinkMustContainFact,  of FootNoteLinkValidator.");
					return 0;
				}
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkEDGAARFootNoteLinkMustContainFact,  of FootNoteLinkValidator.");
			return 1;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckLinkType(FootNoteLink link)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkType, of FootNoteLinkValidator.");
			if (String.instancehelper_equalsIgnoreCase(link.GetLinkType(), "extended"))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkType, of FootNoteLinkValidator.");
				return 0;
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkType, of FootNoteLinkValidator.");
			return 1;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckDuplicateArcs(FootNoteLink link, TreeMap errors)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
			for (int i = 0; i < link.GetResources().size(); i++)
			{
				for (int j = i + 1; j < link.GetResources().size(); j++)
				{
					// Both fields must be equal for a pair to count. Arcs that share a role but
					// differ in prefix are not reported.
					if (String.instancehelper_equals(((Arc2)link.GetResources().@get(i)).GetRole(), ((Arc2)link.GetResources().@get(j)).GetRole()) && String.instancehelper_equals(((Arc2)link.GetResources().@get(i)).GetPrefix(), ((Arc2)link.GetResources().@get(j)).GetPrefix()))
					{
						FootNoteLinkValidator.logger.log(Level.INFO, "Exiting checkorder, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
						ErrorModel.AddErrorCode("fris_2.9.8", errors, new StringBuilder().append(((Arc2)link.GetResources().@get(i)).GetHref()).append("!!").append(((Arc2)link.GetResources().@get(i)).GetLine()).toString());
					}
				}
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckFootNoteLinkChild(string childName)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering USGAAPchkFootnoteLinkchild,  of FootNoteLinkValidator.");
			if (!String.instancehelper_equals(childName, "link:footnote") && !String.instancehelper_equals(childName, "link:footnoteArc") && !String.instancehelper_equals(childName, "link:loc"))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting USGAAPchkFootnoteLinkchild,  of FootNoteLinkValidator.");
				return 1;
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting USGAAPchkFootnoteLinkchild,  of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckLocatorHrefIsLocal(Locator locator)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkEDGAARFootNoteLinkHref,  of FootNoteLinkValidator.");
			if (String.instancehelper_indexOf(locator.GetNamespaceUri(), "#") != 0)
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkEDGAARFootNoteLinkHref,  of FootNoteLinkValidator.");
				return 1;
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkEDGAARFootNoteLinkHref,  of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckArcLocalName(Arc2 arc)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkFootNoteLinkLocalNameArcs, with Arcs parameter, of FootNoteLinkValidator.");
			if (String.instancehelper_equals(arc.GetLabel(), "resource"))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkFootNoteLinkLocalNameArcs, with Arcs parameter, of FootNoteLinkValidator.");
				return 1;
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkFootNoteLinkLocalNameArcs, with Arcs parameter, of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckArcRolesConsistent(FootNoteLink link)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkarcrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			for (int i = 1; i < link.GetResources().size(); i++)
			{
				if (!String.instancehelper_equals(((Arc2)link.GetResources().@get(0)).GetType(), ((Arc2)link.GetResources().@get(i)).GetType()))
				{
					FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkarcrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
					return 1;
				}
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkarcrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckArcOrder(FootNoteLink link, TreeMap errors)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
			int emptyOrders = 0;
			for (int i = 0; i < link.GetResources().size(); i++)
			{
				if (String.instancehelper_equals(((Arc2)link.GetResources().@get(i)).GetPrefix(), ""))
				{
					emptyOrders++;
				}
				// The count never falls back to 0, so this test fires on the same pass that first
				// increments it.
				if (emptyOrders > 0)
				{
					FootNoteLinkValidator.logger.log(Level.INFO, "Exiting checkorder, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
					ErrorModel.AddErrorCode("fris_2.9.7", errors, new StringBuilder().append("To = ").append(((Arc2)link.GetResources().@get(i)).GetHref()).append("!!").append(((Arc2)link.GetResources().@get(i)).GetLine()).toString());
					return 1;
				}
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting checkorder, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int IsEmptyValue(string value)
		{
			if (String.instancehelper_equals(value, "") || String.instancehelper_equals(value, "NULL"))
			{
				return 1;
			}
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckArcOrderPresent(Arc2 arc)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkEDGAARFootNoteLinkOrder,  of FootNoteLinkValidator.");
			if (String.instancehelper_equals(arc.GetPrefix(), ""))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkEDGAARFootNoteLinkOrder,  of FootNoteLinkValidator.");
				return 1;
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkEDGAARFootNoteLinkOrder,  of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckLinkRole(FootNoteLink link)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			if (String.instancehelper_equals(link.GetRole(), ""))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
				return 1;
			}
			if (!String.instancehelper_equals(link.GetRole(), "http://www.xbrl.org/2003/role/link"))
			{
				FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, from if condition of FootNoteLinkValidator.");
				return 2;
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting chkrole, with FootNoteLink parameter, of FootNoteLinkValidator.");
			return 0;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckHref(string href)
		{
			if (String.instancehelper_contains(href, ".xsd") || String.instancehelper_contains(href, ".xml"))
			{
				if (String.instancehelper_contains(href, "#"))
				{
					// The fragment is taken after the last '#', while the href is cut at the first
					// '#'. For "s.xsd#element(/1)" the fragment is "element(/1)", which contains
					// '(' and returns 1.
					string fragment = String.instancehelper_substring(href, String.instancehelper_lastIndexOf(href, "#") + 1);
					href = String.instancehelper_substring(href, 0, String.instancehelper_indexOf(href, "#"));
					if (String.instancehelper_contains(fragment, "(") || String.instancehelper_contains(fragment, "\\") || String.instancehelper_contains(fragment, "/"))
					{
						this.hrefCache.put(href, Integer.valueOf(1));
						return 1;
					}
				}
				// Any href already in the cache returns 0 here; the stored value is not read.
				if (this.hrefCache.containsKey(href))
				{
					return 0;
				}
				if (String.instancehelper_contains(href, "http:"))
				{
					href = String.instancehelper_substring(href, String.instancehelper_lastIndexOf(href, "http:"));
					// setFollowRedirects is a static setting, so it turns off redirects for every
					// HttpURLConnection in the process, not just this one. A 3xx response is
					// therefore read as is and passes.
					HttpURLConnection.setFollowRedirects(false);
					string address = href;
					try
					{
						URLConnection urlConnection = new URL(address).openConnection();
						if (urlConnection is HttpURLConnection)
						{
							HttpURLConnection httpURLConnection = (HttpURLConnection)urlConnection;
							// This makes a blocking network call for each uncached http href.
							urlConnection.connect();
							int responseCode = httpURLConnection.getResponseCode();
							httpURLConnection.disconnect();
							// Only these seven status codes count as unresolved. Any other code,
							// including other 4xx and 5xx values, is cached as 0.
							if (responseCode == 400 || responseCode == 401 || responseCode == 403 || responseCode == 404 || responseCode == 410 || responseCode == 500 || responseCode == 501)
							{
								this.hrefCache.put(href, Integer.valueOf(1));
								return 1;
							}
							this.hrefCache.put(href, Integer.valueOf(0));
							return 0;
						}
						else
						{
							this.hrefCache.put(href, Integer.valueOf(0));
							return 0;
						}
					}
					catch (IOException)
					{
					}
					// If connecting or reading the status throws an IOException, the href is
					// cached and returned as resolved.
					this.hrefCache.put(href, Integer.valueOf(0));
					return 0;
				}
				if (String.instancehelper_contains(href, "/"))
				{
					// Only the last path segment is kept. It passes if any entry in the shared
					// href list contains it as a substring, so "dir/a.xsd" becomes "a.xsd" and
					// matches an entry such as "c:\\x\\a.xsd".
					href = String.instancehelper_substring(href, String.instancehelper_lastIndexOf(href, "/") + 1);
					for (int i = 0; i < SharedDAO.getHrefList().size(); i++)
					{
						if (String.instancehelper_contains((string)SharedDAO.getHrefList().@get(i), href))
						{
							this.hrefCache.put(href, Integer.valueOf(0));
							return 0;
						}
					}
					this.hrefCache.put(href, Integer.valueOf(1));
					return 1;
				}
				// Backslash paths need an exact, case-sensitive match with a list entry, unlike
				// the substring match used for '/' paths.
				if (String.instancehelper_contains(href, "\\"))
				{
					for (int j = 0; j < SharedDAO.getHrefList().size(); j++)
					{
						if (String.instancehelper_equals(href, SharedDAO.getHrefList().@get(j)))
						{
							this.hrefCache.put(href, Integer.valueOf(0));
							return 0;
						}
					}
					this.hrefCache.put(href, Integer.valueOf(1));
					return 1;
				}
				this.hrefCache.put(href, Integer.valueOf(0));
				return 0;
			}
			else
			{
				// With no .xsd or .xml in the href, a '#' together with '(', '\' or '/' anywhere
				// in the href returns 1.
				if (String.instancehelper_contains(href, "#"))
				{
					if (String.instancehelper_contains(href, "(") || String.instancehelper_contains(href, "\\") || String.instancehelper_contains(href, "/"))
					{
						this.hrefCache.put(href, Integer.valueOf(1));
						return 1;
					}
				}
				this.hrefCache.put(href, Integer.valueOf(0));
				return 0;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public FootNoteLinkValidator()
		{
			// The lists and the cache are created before anything else, so every instance starts
			// with an empty hrefCache.
			this.PendingLocators = new ArrayList();
			this.PendingArcs = new ArrayList();
			this.PendingResources = new ArrayList();
			this.hrefCache = new HashMap();
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteLinkValidator.");
			this.LinkRoleText = "";
			this.ArcRoleText = "";
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteLinkValidator.");
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FootNoteLinkValidator(LocalDao context)
		{
			this.PendingLocators = new ArrayList();
			this.PendingArcs = new ArrayList();
			this.PendingResources = new ArrayList();
			this.hrefCache = new HashMap();
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteLinkValidator.");
			this.Context = context;
			this.LinkRoleText = "";
			this.ArcRoleText = "";
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteLinkValidator.");
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateCommonFootNoteLinks(HashMap frisErrors, HashMap usGaapErrors, HashMap xbrlErrors)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering validateFootNoteLinkForCommonValidator method of FootNoteLinkValidator");
			try
			{
				QueryContext query = this.Context.Context();
				List footNoteLinks = query.FootnoteLinks();
				// AddFile returns the per-file map that all later error codes for this document
				// are added to. The name is HTML-escaped before it is used as the key.
				TreeMap frisTarget = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(query.Name()), frisErrors);
				TreeMap usGaapTarget = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(query.Name()), usGaapErrors);
				TreeMap xbrlTarget = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(query.Name()), xbrlErrors);
				for (int i = 0; i < footNoteLinks.size(); i++)
				{
					// CheckLinkRole is called again in the else-if below. A role result of 1 can
					// give both a FRIS and a US GAAP error, while a result of 2 gives only the
					// FRIS error.
					if (this.CheckLinkRole((FootNoteLink)footNoteLinks.@get(i)) == 1)
					{
						if (this.Context.IsFris())
						{
							ErrorModel.AddErrorCode("fris_2.9.5", frisTarget, new StringBuilder().append(((FootNoteLink)footNoteLinks.@get(i)).GetRole()).append("!!").append(((FootNoteLink)footNoteLinks.@get(i)).GetLine()).toString());
						}
						if (this.Context.IsUsGaap())
						{
							ErrorModel.AddErrorCode("60526a", usGaapTarget, "");
						}
					}
					else if (this.CheckLinkRole((FootNoteLink)footNoteLinks.@get(i)) == 2 && this.Context.IsFris())
					{
						ErrorModel.AddErrorCode("fris_2.9.3b", frisTarget, "");
					}
					// A link whose arcs carry more than one type value is reported once, not once
					// per differing arc.
					if (this.CheckArcRolesConsistent((FootNoteLink)footNoteLinks.@get(i)) == 1)
					{
						if (this.Context.IsFris())
						{
							ErrorModel.AddErrorCode("fris_2.9.4", frisTarget, new StringBuilder().append(((FootNoteLink)footNoteLinks.@get(i)).GetRole()).append("!!").append(((FootNoteLink)footNoteLinks.@get(i)).GetLine()).toString());
						}
						if (this.Context.IsUsGaap())
						{
							ErrorModel.AddErrorCode("usgaap_footnote_8", usGaapTarget, "");
						}
					}
					List arcs = ((FootNoteLink)footNoteLinks.@get(i)).GetResources();
					for (int j = 0; j < arcs.size(); j++)
					{
						// Every arc whose label is not exactly "arc" is reported under FRIS.
						if (!String.instancehelper_equals(((Arc2)arcs.@get(j)).GetLabel(), "arc") && this.Context.IsFris())
						{
							ErrorModel.AddErrorCode("fris_2.9.1a", frisTarget, new StringBuilder().append(((Arc2)arcs.@get(j)).GetHref()).append("!!").append(((Arc2)arcs.@get(j)).GetLine()).toString());
						}
						// The result is stored so the 1 and 2 cases can map to different codes. An
						// empty type gives both an XBRL code and US GAAP 60530, while an unlisted
						// type gives only 60530.
						int arcRoleResult = this.CheckArcRole((Arc2)arcs.@get(j));
						if (arcRoleResult == 1)
						{
							if (this.Context.IsXbrl())
							{
								ErrorModel.AddErrorCode("xbrl_footnote_6", xbrlTarget, new StringBuilder().append(((Arc2)arcs.@get(j)).GetHref()).append("!!").append(((Arc2)arcs.@get(j)).GetLine()).toString());
							}
							if (this.Context.IsUsGaap())
							{
								ErrorModel.AddErrorCode("60530", usGaapTarget, new StringBuilder().append(((Arc2)arcs.@get(j)).GetType()).append("!!").append(((Arc2)arcs.@get(j)).GetLine()).toString());
							}
						}
						else if (arcRoleResult == 2 && this.Context.IsUsGaap())
						{
							ErrorModel.AddErrorCode("60530", usGaapTarget, new StringBuilder().append(((Arc2)arcs.@get(j)).GetType()).append("!!").append(((Arc2)arcs.@get(j)).GetLine()).toString());
						}
					}
					if (this.Context.IsFris())
					{
						// The items of GetArcs are read as locators here, and each one whose title
						// is not exactly "locator" is reported.
						List locators = ((FootNoteLink)footNoteLinks.@get(i)).GetArcs();
						int k = 0;
						while (k < locators.size())
						{
							if (!String.instancehelper_equals(((Locator)locators.@get(k)).GetTitle(), "locator"))
							{
								ErrorModel.AddErrorCode("fris_2.9.1c", frisTarget, new StringBuilder().append(((Locator)locators.@get(k)).GetHref()).append("!!").append(((Locator)locators.@get(k)).GetLine()).toString());
							}
							k++;
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// mapException turns the caught exception into its Java form. Anything that is not
				// a java.lang.Exception is rethrown, and Java exceptions are logged and stop the
				// loop over the remaining links.
				Exception error = ikvm.runtime.Util.mapException(ex) as Exception;
				if (error == null)
				{
					throw;
				}
				FootNoteLinkValidator.logger.log(Level.ERROR, "Error in validateFootNoteLinkForCommonValidator method of FootNoteLinkValidator:", error);
				Throwable.instancehelper_printStackTrace(error);
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting validateFootNoteLinkForCommonValidator method of FootNoteLinkValidator");
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateFootNoteLinks(HashMap errors)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering validateFootNoteLink method of FRISValidator...");
			try
			{
				QueryContext query = this.Context.Context();
				List footNoteLinks = query.FootnoteLinks();
				TreeMap target = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(query.Name()), errors);
				for (int i = 0; i < footNoteLinks.size(); i++)
				{
					// The child list is fetched again from query.FootnoteLinks() rather than from
					// the footNoteLinks list fetched above, and holds element names as strings.
					List children = ((FootNoteLink)query.FootnoteLinks().@get(i)).GetArcEntries();
					for (int j = 0; j < children.size(); j++)
					{
						// Text nodes ("#text") and empty names are skipped so whitespace between
						// elements is not reported as an unexpected child.
						if (!String.instancehelper_equals((string)children.@get(j), "#text") && !String.instancehelper_equals((string)children.@get(j), "") && this.CheckFootNoteLinkChild((string)children.@get(j)) == 1)
						{
							ErrorModel.AddErrorCode("fris_2.9.1", target, new StringBuilder().append((string)children.@get(j)).append("!!").append(((FootNoteLink)query.FootnoteLinks().@get(i)).GetLine()).toString());
						}
					}
					if (this.CheckLinkType((FootNoteLink)footNoteLinks.@get(i)) == 1)
					{
						ErrorModel.AddErrorCode("fris_footnoteLink_type", target, new StringBuilder().append(((FootNoteLink)footNoteLinks.@get(i)).GetRole()).append("!!").append(((FootNoteLink)footNoteLinks.@get(i)).GetLine()).toString());
					}
					// These two checks add their own error codes to target, so their return values
					// are not needed here.
					this.CheckArcOrder((FootNoteLink)footNoteLinks.@get(i), target);
					this.CheckDuplicateArcs((FootNoteLink)footNoteLinks.@get(i), target);
				}
			}
			catch (System.Exception ex)
			{
				Exception error = ikvm.runtime.Util.mapException(ex) as Exception;
				if (error == null)
				{
					throw;
				}
				FootNoteLinkValidator.logger.log(Level.ERROR, "Error in validateFootNoteLink method of FRISValidator:", error);
				Throwable.instancehelper_printStackTrace(error);
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting validateFootNoteLink method of FRISValidator.");
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateFootNoteLinksForXbrl(HashMap errors)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering validateFootNoteLinkForXBRL of FootNoteLinkValidator.");
			List footNoteLinks = this.Context.Context().FootnoteLinks();
			ArrayList elements = new ArrayList();
			// Only facts and one level of tuple children are gathered, so a locator whose fragment
			// names an element nested deeper gives xbrl_footnote_1.
			elements.addAll(this.Context.Context().Facts());
			for (int i = 0; i < this.Context.Context().Tuples().size(); i++)
			{
				elements.addAll(((Element)this.Context.Context().Tuples().@get(i)).GetChildren());
			}
			// The element list and the file entry are built before the try, so exceptions here
			// reach the caller instead of being logged.
			TreeMap target = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.Context.Context().Name()), errors);
			try
			{
				// A null link list is skipped, and the file entry created above stays in the map
				// with no codes.
				if (footNoteLinks != null)
				{
					for (int j = 0; j < footNoteLinks.size(); j++)
					{
						ArrayList locators = ((FootNoteLink)footNoteLinks.@get(j)).GetArcs();
						ArrayList arcs = ((FootNoteLink)footNoteLinks.@get(j)).GetResources();
						((FootNoteLink)footNoteLinks.@get(j)).GetLocators();
						for (int k = 0; k < locators.size(); k++)
						{
							// The document name passed here is compared without regard to case
							// against the part of the locator's URI before '#'.
							int targetResult = this.CheckLocatorTarget((Locator)locators.@get(k), elements, this.Context.Context().Name());
							if (targetResult == 1)
							{
								ErrorModel.AddErrorCode("xbrl_footnote_1", target, new StringBuilder().append(((Locator)locators.@get(k)).GetNamespaceUri()).append("!!").append(((Locator)locators.@get(k)).GetLine()).toString());
							}
							else if (targetResult == 2)
							{
								ErrorModel.AddErrorCode("xbrl_footnote_9", target, new StringBuilder().append(((Locator)locators.@get(k)).GetNamespaceUri()).append("!!").append(((Locator)locators.@get(k)).GetLine()).toString());
							}
							if (this.CheckLocatorLocalName((Locator)locators.@get(k)) == 1)
							{
								ErrorModel.AddErrorCode("xbrl_footnote_2", target, new StringBuilder().append(((Locator)locators.@get(k)).GetNamespaceUri()).append("!!").append(((Locator)locators.@get(k)).GetLine()).toString());
							}
							// Reports a locator whose href starts with a digit. The regex is
							// matched against only the first character.
							if (String.instancehelper_matches(String.instancehelper_substring(((Locator)locators.@get(k)).GetHref(), 0, 1), "\\d"))
							{
								ErrorModel.AddErrorCode("xbrl_2.1_4.11.1.1", target, new StringBuilder().append(((Locator)locators.@get(k)).GetNamespaceUri()).append("!!").append(((Locator)locators.@get(k)).GetLine()).toString());
							}
						}
						for (int k = 0; k < arcs.size(); k++)
						{
							// Each arc labelled exactly "resource" is reported as xbrl_footnote_8.
							if (this.CheckArcLocalName((Arc2)arcs.@get(k)) == 1)
							{
								ErrorModel.AddErrorCode("xbrl_footnote_8", target, new StringBuilder().append(((Arc2)arcs.@get(k)).GetHref()).append("!!").append(((Arc2)arcs.@get(k)).GetLine()).toString());
							}
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Exception error = ikvm.runtime.Util.mapException(ex) as Exception;
				if (error == null)
				{
					throw;
				}
				FootNoteLinkValidator.logger.log(Level.ERROR, new StringBuilder().append("Error in validateFootNoteLinkXBRL of FootNoteLinkValidator").append(error).toString());
				Throwable.instancehelper_printStackTrace(error);
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting validateFootNoteLinkXBRL of FootNoteLinkValidator.");
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateFootNoteForUsGaap(HashMap errors)
		{
			FootNoteLinkValidator.logger.log(Level.INFO, "Entering validateFootNoteForUSGAAP of FootNoteLinkValidator.");
			try
			{
				TreeMap target = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.Context.Context().Name()), errors);
				this.Context.Context().Facts();
				for (int i = 0; i < this.Context.Context().FootnoteLinks().size(); i++)
				{
					List children = ((FootNoteLink)this.Context.Context().FootnoteLinks().@get(i)).GetArcEntries();
					for (int j = 0; j < children.size(); j++)
					{
						if (!String.instancehelper_equals((string)children.@get(j), "#text") && !String.instancehelper_equals((string)children.@get(j), "") && this.CheckFootNoteLinkChild((string)children.@get(j)) == 1)
						{
							// Unlike the FRIS version, the detail is only the child name, with no
							// line number.
							ErrorModel.AddErrorCode("60527", target, (string)children.@get(j));
						}
					}
					List footNotes = ((FootNoteLink)this.Context.Context().FootnoteLinks().@get(i)).GetLocators();
					for (int j = 0; j < footNotes.size(); j++)
					{
						// Only footnotes labelled "resource" have their href checked for an empty
						// or "NULL" value.
						if (String.instancehelper_equals(((FootNote)footNotes.@get(j)).GetLabel(), "resource"))
						{
							string href = ((FootNote)footNotes.@get(j)).GetHref();
							if (this.IsEmptyValue(href) == 1)
							{
								ErrorModel.AddErrorCode("60904", target, new StringBuilder().append(((FootNote)footNotes.@get(j)).GetLanguage()).append("!!").append(((FootNote)footNotes.@get(j)).GetLine()).toString());
							}
						}
						// Each footnote, whatever its label, must be matched by some arc. The
						// match compares the arc's href with the footnote's GetLanguage value, as
						// CheckFootNoteHasFact does.
						if (this.CheckFootNoteHasFact((FootNote)footNotes.@get(j), (List)((FootNoteLink)this.Context.Context().FootnoteLinks().@get(i)).GetResources()) == 1)
						{
							ErrorModel.AddErrorCode("60533", target, new StringBuilder().append(((FootNote)footNotes.@get(j)).GetLanguage()).append("!!").append(((FootNote)footNotes.@get(j)).GetLine()).toString());
						}
						// Any non-ASCII character found in the footnote's value gives a single
						// 5020101 entry for that footnote.
						HashSet nonAsciiChars = CommonValidator.FindNonAsciiChars(((FootNote)footNotes.@get(j)).GetValue());
						if (nonAsciiChars.size() > 0)
						{
							ErrorModel.AddErrorCode("5020101", target, new StringBuilder().append(((FootNote)footNotes.@get(j)).GetLanguage()).append("!!").append(((FootNote)footNotes.@get(j)).GetLine()).toString());
						}
					}
					ArrayList locators = ((FootNoteLink)this.Context.Context().FootnoteLinks().@get(i)).GetArcs();
					for (int j = 0; j < locators.size(); j++)
					{
						// CheckHref may open an HTTP connection, and results are cached per
						// instance, so a repeated href costs one lookup for the lifetime of this
						// validator.
						if (this.CheckHref(((Locator)locators.@get(j)).GetNamespaceUri()) == 1)
						{
							ErrorModel.AddErrorCode("60306", target, new StringBuilder().append(((Locator)locators.@get(j)).GetNamespaceUri()).append("!!").append(((Locator)locators.@get(j)).GetLine()).toString());
						}
						// Independently of whether it resolves, the locator's namespace URI must
						// begin with '#', or 60532 is recorded.
						if (this.CheckLocatorHrefIsLocal((Locator)locators.@get(j)) == 1)
						{
							ErrorModel.AddErrorCode("60532", target, new StringBuilder().append(((Locator)locators.@get(j)).GetHref()).append("!!").append(((Locator)locators.@get(j)).GetLine()).toString());
						}
					}
					ArrayList arcs = ((FootNoteLink)this.Context.Context().FootnoteLinks().@get(i)).GetResources();
					for (int j = 0; j < arcs.size(); j++)
					{
						// Each arc with an empty prefix is reported. Unlike CheckArcOrder, this
						// loop reports every such arc, not only the first.
						if (this.CheckArcOrderPresent((Arc2)arcs.@get(j)) == 1)
						{
							ErrorModel.AddErrorCode("60531", target, new StringBuilder().append(((Arc2)arcs.@get(j)).GetHref()).append("!!").append(((Arc2)arcs.@get(j)).GetLine()).toString());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				Exception error = ikvm.runtime.Util.mapException(ex) as Exception;
				if (error == null)
				{
					throw;
				}
				FootNoteLinkValidator.logger.log(Level.ERROR, new StringBuilder().append("Error in validateFootNoteForUSGAAP of FootNoteLinkValidator...").append(error).toString());
				Throwable.instancehelper_printStackTrace(error);
			}
			FootNoteLinkValidator.logger.log(Level.INFO, "Exiting validateFootNoteForUSGAAP of FootNoteLinkValidator.");
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void InitializeStatics()
		{
		}
		
		/// <summary>
		/// Shared by every instance and assigned in the static constructor.
		/// </summary>
		private static Logger logger;
		
		/// <summary>
		/// Supplies the query context used by every Validate method: the document name, footnote
		/// links, facts and tuples, plus the IsFris, IsUsGaap and IsXbrl flags.
		/// </summary>
		internal LocalDao Context;
		
		/// <summary>
		/// Maps an href string to the Integer result CheckHref computed for it. It starts empty for
		/// each instance and is never cleared, so results last as long as the validator.
		/// </summary>
		private HashMap hrefCache;
		
		internal string LinkRoleText;
		
		internal string ArcRoleText;
		
		internal ArrayList PendingLocators;
		
		internal ArrayList PendingArcs;
		
		internal ArrayList PendingResources;
	}
}
