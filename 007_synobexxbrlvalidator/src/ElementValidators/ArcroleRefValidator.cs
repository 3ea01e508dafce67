/*
 * Checks the arcroleRef entries of an XBRL instance and its linkbase documents, and records each
 * failure as an error code in the per-file TreeMap that ErrorModel.AddFile returns from the
 * caller's errorFiles map. Each error detail joins the URI or href and the source line with "!!".
 * There are three public entry points: one finds repeated arcrole URIs in the instance context,
 * one checks linkbase references against the schema documents' arcroleType declarations, and one
 * checks hrefs against the shared taxonomy and href lists. The private checks return 1 for a
 * failure and 0 for a pass.
 */
using System;

using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

using ikvm.@internal;
using ikvm.runtime;

using java.io;
using java.net;
using java.util;

using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public class ArcroleRefValidator : java.lang.Object
	{
		// The static fields are set by the static constructor, which runs before this call.
		public static void InitializeStatics()
		{
		}

		/// <summary>
		/// Shared by all instances and assigned in the static constructor.
		/// </summary>
		private static Logger logger;

		/// <summary>
		/// Supplies the context, schema and linkbase documents, and stays null after the
		/// parameterless constructor. Every Validate method dereferences it, so those methods need
		/// the LocalDao constructor.
		/// </summary>
		private LocalDao localDao;

		/// <summary>
		/// Passes when the href's schema location, with the fragment dropped and the value trimmed,
		/// equals GetArcRole of any SharedDAO taxonomy entry. For example, "a.xsd#x" is compared as
		/// "a.xsd".
		/// </summary>
		private int CheckUsGaapArcrole(ArcroleRef arcroleRef)
		{
			logger.log(Level.INFO, "Entering chkUSGAAPArcrole method of ArcroleRefValidator");
			int hashIndex = arcroleRef.Href().IndexOf('#');
			string schemaLocation = (hashIndex < 0) ? arcroleRef.Href() : arcroleRef.Href().Substring(0, hashIndex);
			for (int i = 0; i < SharedDAO.getTaxonomiesDetail().size(); i++)
			{
				if (((ResourceRef)SharedDAO.getTaxonomiesDetail().get(i)).GetArcRole().Equals(schemaLocation.Trim()))
				{
					logger.log(Level.INFO, "Exiting chkUSGAAPArcrole method of ArcroleRefValidator");
					return 0;
				}
			}
			logger.log(Level.INFO, "Exiting chkUSGAAPArcrole method of ArcroleRefValidator");
			return 1;
		}

		/// <summary>
		/// Works in two passes. The first finds the schema link whose Href equals key, ignoring
		/// case, and takes a linkbase name from its role. The second finds the arcroleType whose
		/// Name equals the ref's URI and passes if one of its locators contains that name. An
		/// arcroleType with no locators never passes.
		/// </summary>
		private int CheckXbrlArcrole(ArcroleRef arcroleRef, string key)
		{
			logger.log(Level.INFO, "Entering chkXBRLArcrole method of ArcroleRefValidator");
			string linkbaseName = null;
			int i = 0;
			List links;
			int j;
			for (; i < localDao.SchemaDocuments().size(); i++)
			{
				links = ((Document)localDao.SchemaDocuments().get(i)).Links;
				j = 0;
				for (; j < links.size(); j++)
				{
					if (string.Equals(key, ((LinkArc)links.get(j)).Href(), StringComparison.OrdinalIgnoreCase))
					{
						string role = ((LinkArc)links.get(j)).Role();
						int start = role.LastIndexOf('/') + 1;
						int end = role.LastIndexOf("LinkbaseRef", StringComparison.Ordinal);
						// For example, a role ending "/calculationLinkbaseRef" gives
						// "calculation". With no "LinkbaseRef" after the last slash, end is below
						// start (in "x/y", start is 2 and end is -1), so the name becomes null and
						// any locator passes.
						linkbaseName = (end < start) ? null : role.Substring(start, end - start);
						// This break leaves only the inner loop, so a matching link in a later
						// schema document overwrites the name.
						break;
					}
				}
			}
			i = 0;
			for (; i < localDao.SchemaDocuments().size(); i++)
			{
				List groups = ((Document)localDao.SchemaDocuments().get(i)).ArcroleTypes;
				j = 0;
				for (; j < groups.size(); j++)
				{
					if (arcroleRef.ArcRoleUri().Equals(((LinkGroup2)groups.get(j)).Name()))
					{
						for (int k = 0; k < ((LinkGroup2)groups.get(j)).Locators.size(); k++)
						{
							string text = (string)((LinkGroup2)groups.get(j)).Locators.get(k);
							if (linkbaseName == null || text.Contains(linkbaseName))
							{
								logger.log(Level.INFO, "Exiting chkXBRLArcrole method of ArcroleRefValidator");
								return 0;
							}
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting chkXBRLArcrole method of ArcroleRefValidator");
			return 1;
		}

		/// <summary>
		/// Only hrefs naming .xsd or .xml get the full check. A bad fragment fails them. An http:
		/// URL is probed over the network. A path with '/' is matched by file name, a path with '\'
		/// is matched exactly, and anything else passes.
		/// </summary>
		private int CheckHref(string href)
		{
			HashMap checkedHrefs = new HashMap();
			if (href.Contains(".xsd") || href.Contains(".xml"))
			{
				if (href.Contains("#"))
				{
					string fragment = href.Substring(href.LastIndexOf('#') + 1);
					// The fragment is read from the last '#', but the href is cut at the first
					// '#'.
					href = href.Substring(0, href.IndexOf('#'));
					if (fragment.Contains("(") || fragment.Contains("\\") || fragment.Contains("/"))
					{
						checkedHrefs.put(href, java.lang.Integer.valueOf(1));
						return 1;
					}
				}
				if (checkedHrefs.containsKey(href))
				{
					return 0;
				}
				if (href.Contains("http:"))
				{
					href = href.Substring(href.LastIndexOf("http:", StringComparison.Ordinal));
					// This is a static setting, so it applies to every HttpURLConnection in the
					// process. A redirect is then seen as its own 3xx code, which passes.
					HttpURLConnection.setFollowRedirects(false);
					try
					{
						URL url = new URL(href);
						HttpURLConnection httpURLConnection = url.openConnection() as HttpURLConnection;
						if (httpURLConnection != null)
						{
							httpURLConnection.connect();
							int responseCode = httpURLConnection.getResponseCode();
							httpURLConnection.disconnect();
							// Only these status codes fail. Unreachable hosts (IOException) pass,
							// and so do connections that are not HTTP (the cast yields null, which
							// reaches the final return).
							if (responseCode == 400 || responseCode == 401 || responseCode == 403 || responseCode == 404 || responseCode == 410 || responseCode == 500 || responseCode == 501)
							{
								checkedHrefs.put(href, java.lang.Integer.valueOf(1));
								return 1;
							}
							checkedHrefs.put(href, java.lang.Integer.valueOf(0));
							return 0;
						}
					}
					catch (IOException)
					{
						checkedHrefs.put(href, java.lang.Integer.valueOf(0));
						return 0;
					}
					checkedHrefs.put(href, java.lang.Integer.valueOf(0));
					return 0;
				}
				if (href.Contains("/"))
				{
					// Keeps only the file name, so "../base/a.xsd" becomes "a.xsd". It passes if
					// any known href contains that name as a substring.
					href = href.Substring(href.LastIndexOf('/') + 1);
					for (int j = 0; j < SharedDAO.getHrefList().size(); j++)
					{
						string knownHref = (string)SharedDAO.getHrefList().get(j);
						if (knownHref.Contains(href))
						{
							checkedHrefs.put(href, java.lang.Integer.valueOf(0));
							return 0;
						}
					}
					checkedHrefs.put(href, java.lang.Integer.valueOf(1));
					return 1;
				}
				if (href.Contains("\\"))
				{
					for (int k = 0; k < SharedDAO.getHrefList().size(); k++)
					{
						// A backslash path has to equal a known href in full.
						if (href.Equals(SharedDAO.getHrefList().get(k)))
						{
							checkedHrefs.put(href, java.lang.Integer.valueOf(0));
							return 0;
						}
					}
					checkedHrefs.put(href, java.lang.Integer.valueOf(1));
					return 1;
				}
				checkedHrefs.put(href, java.lang.Integer.valueOf(0));
				return 0;
			}
			// Without .xsd or .xml, the href fails only if it has '#' together with '(', '\' or
			// '/' anywhere.
			if (href.Contains("#"))
			{
				if (href.Contains("(") || href.Contains("\\") || href.Contains("/"))
				{
					checkedHrefs.put(href, java.lang.Integer.valueOf(1));
					return 1;
				}
			}
			checkedHrefs.put(href, java.lang.Integer.valueOf(0));
			return 0;
		}

		/// <summary>
		/// The count includes the entry being checked, so a result above 1 means some other entry
		/// shares the URI. When this runs for every entry, each member of a duplicate group is
		/// reported.
		/// </summary>
		private int CheckDuplicateRoleUri(string roleUri, List arcroleRefs)
		{
			logger.log(Level.INFO, "Entering chkDuplicateRoleURI method of ArcroleRefValidator");
			int num = 0;
			for (int i = 0; i < arcroleRefs.size(); i++)
			{
				if (roleUri.Equals(((ArcroleRef)arcroleRefs.get(i)).ArcRoleUri()))
				{
					num++;
				}
			}
			if (num > 1)
			{
				logger.log(Level.INFO, "Exiting chkDuplicateRoleURI method of ArcroleRefValidator");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkDuplicateRoleURI method of ArcroleRefValidator");
			return 0;
		}

		/// <summary>
		/// For each i, this scans every j, and j equal to i always matches, so a second match means
		/// a duplicate. The count is reset for each i at the end of the outer loop.
		/// </summary>
		private int CheckSimilarArcRoleRef(ArrayList arcroleRefs)
		{
			logger.log(Level.INFO, "Entering chkSimilarArcRoleRef method of ArcroleRefValidator");
			int num = 0;
			for (int i = 0; i < arcroleRefs.size(); i++)
			{
				for (int j = 0; j < arcroleRefs.size(); j++)
				{
					if (((ArcroleRef)arcroleRefs.get(i)).ArcRoleUri().Equals(((ArcroleRef)arcroleRefs.get(j)).ArcRoleUri()))
					{
						num++;
					}
					if (num > 1)
					{
						logger.log(Level.INFO, "Exiting chkSimilarArcRoleRef method of ArcroleRefValidator");
						return 1;
					}
				}
				num = 0;
			}
			logger.log(Level.INFO, "Exiting chkSimilarArcRoleRef method of ArcroleRefValidator");
			return 0;
		}

		public ArcroleRefValidator()
		{
			logger.log(Level.INFO, "Entering constructor method of ArcroleRefValidator");
			logger.log(Level.INFO, "Exiting constructor method of ArcroleRefValidator");
		}

		public ArcroleRefValidator(LocalDao localDao)
		{
			logger.log(Level.INFO, "Entering constructor method of ArcroleRefValidator");
			this.localDao = localDao;
			logger.log(Level.INFO, "Exiting constructor method of ArcroleRefValidator");
		}

		/// <summary>
		/// Reports under the instance file's escaped name. Two refs sharing a URI therefore give
		/// two "xbrl_duplicate_ArcRoleURI" errors.
		/// </summary>
		public virtual void ValidateInstanceArcRoleRefForXbrl(HashMap errorFiles)
		{
			logger.log(Level.INFO, "Entering validateInstanceArcRoleRefForXBRL method of ArcroleRefValidator");
			TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(localDao.Context().GetFileName()), errorFiles);
			List arcroleRefs = localDao.Context().ArcroleRefs();
			for (int i = 0; i < arcroleRefs.size(); i++)
			{
				if (CheckDuplicateRoleUri(((ArcroleRef)arcroleRefs.get(i)).ArcRoleUri(), arcroleRefs) == 1)
				{
					ErrorModel.AddErrorCode("xbrl_duplicate_ArcRoleURI", treeMap, "URI : " + ((ArcroleRef)arcroleRefs.get(i)).ArcRoleUri() + "!!" + ((ArcroleRef)arcroleRefs.get(i)).Line());
				}
			}
			logger.log(Level.INFO, "Exiting validateInstanceArcRoleRefForXBRL method of ArcroleRefValidator");
		}

		/// <summary>
		/// Applies the arcroleType check and the duplicate check to each linkbase's references,
		/// keyed by the linkbase's escaped key. A Java exception stops the remaining linkbases and
		/// is only logged.
		/// </summary>
		public virtual void ValidateArcRoleRefForXbrl(HashMap errorFiles)
		{
			logger.log(Level.INFO, "Entering validateArcRoleRefForXBRL method of ArcroleRefValidator");
			try
			{
				for (int i = 0; i < localDao.LinkbaseDocuments().size(); i++)
				{
					// Registered linkbases are skipped unless the DAO is an import.
					if (((ConceptDefinition)localDao.LinkbaseDocuments().get(i)).IsRegistered() && !localDao.IsImport())
					{
						continue;
					}
					TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptDefinition)localDao.LinkbaseDocuments().get(i)).GetKey()), errorFiles);
					ArrayList arcroleRefs = ((ConceptDefinition)localDao.LinkbaseDocuments().get(i)).GetReferences();
					for (int j = 0; j < arcroleRefs.size(); j++)
					{
						if (CheckXbrlArcrole((ArcroleRef)arcroleRefs.get(j), ((ConceptDefinition)localDao.LinkbaseDocuments().get(i)).GetKey()) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_arcroleref_1", treeMap, ((ArcroleRef)arcroleRefs.get(j)).ArcRoleUri() + "!!" + ((ArcroleRef)arcroleRefs.get(j)).Line());
						}
						if (CheckDuplicateRoleUri(((ArcroleRef)arcroleRefs.get(j)).ArcRoleUri(), arcroleRefs) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_arcroleref_2", treeMap, ((ArcroleRef)((ConceptDefinition)localDao.LinkbaseDocuments().get(i)).GetReferences().get(j)).ArcRoleUri() + "!!" + ((ArcroleRef)arcroleRefs.get(j)).Line());
						}
					}
				}
			}
			catch (Exception ex)
			{
				java.lang.Throwable throwable = Util.mapException(ex);
				// Only throwables that map to java.lang.Exception are swallowed. Any others are
				// rethrown.
				if (!(throwable is java.lang.Exception))
				{
					throw;
				}
				logger.log(Level.ERROR, "Error in validateArcRoleRefForXBRL method of ArcroleRefValidator" + throwable);
			}
			logger.log(Level.INFO, "Exiting validateArcRoleRefForXBRL method of ArcroleRefValidator");
		}

		/// <summary>
		/// Runs the href check and the taxonomy check on every reference, so one ref can get both
		/// codes. Unlike the XBRL variant, this method has no catch block, so exceptions reach the
		/// caller.
		/// </summary>
		public virtual void ValidateArcroleRefForUsGaap(HashMap errorFiles)
		{
			logger.log(Level.INFO, "Entering validateArcroleRefForUSGAAP method of ArcroleRefValidator");
			for (int i = 0; i < localDao.LinkbaseDocuments().size(); i++)
			{
				if (((ConceptDefinition)localDao.LinkbaseDocuments().get(i)).IsRegistered() && !localDao.IsImport())
				{
					continue;
				}
				TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptDefinition)localDao.LinkbaseDocuments().get(i)).GetKey()), errorFiles);
				ArrayList arcroleRefs = ((ConceptDefinition)localDao.LinkbaseDocuments().get(i)).GetReferences();
				for (int j = 0; j < arcroleRefs.size(); j++)
				{
					if (CheckHref(((ArcroleRef)arcroleRefs.get(j)).Href()) == 1)
					{
						ErrorModel.AddErrorCode("60306", treeMap, ((ArcroleRef)arcroleRefs.get(j)).Href() + "!!" + ((ArcroleRef)arcroleRefs.get(j)).Line());
					}
					if (CheckUsGaapArcrole((ArcroleRef)arcroleRefs.get(j)) == 1)
					{
						ErrorModel.AddErrorCode("60906", treeMap, ((ArcroleRef)arcroleRefs.get(j)).Href() + "!!" + ((ArcroleRef)arcroleRefs.get(j)).Line());
					}
				}
			}
			logger.log(Level.INFO, "Exiting validateArcroleRefForUSGAAP method of ArcroleRefValidator");
		}

		/// <summary>
		/// Runs before any instance or static member is used, so the logger is set before the first
		/// log call.
		/// </summary>
		static ArcroleRefValidator()
		{
			logger = Logger.getLogger(ClassLiteral<ArcroleRefValidator>.Value);
		}
	}
}
