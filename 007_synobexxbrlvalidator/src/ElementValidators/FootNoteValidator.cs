/*
 * Checks the footnote links of the current filing and records error codes against the filing's
 * name in the caller's error maps. Both public validators read the footnote links from the DAO's
 * query context, walk every locator (and in the XBRL check also every resource) and call the
 * private Check* helpers, each of which returns 1 for a failed rule and 0 otherwise. Each error
 * entry is a value and a line number joined by "!!". A validator built without a DAO cannot run
 * either public method, since both read localDao.
 */
using System;
using System.Collections.Generic;
using IKVM.Runtime;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using ikvm.@internal;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public class FootNoteValidator : global::java.lang.Object
	{
		// The static fields are set by the static constructor, which runs before this call.
		public static void Initialize()
		{
		}

		internal string ContextRef;
		internal string UnitRef;
		internal string LabelText;
		internal string RoleUri;
		internal string LinkRole;
		private static Logger logger;
		private LocalDao localDao;

		/// <summary>
		/// Creates the one logger shared by all instances.
		/// </summary>
		static FootNoteValidator()
		{
			logger = Logger.getLogger(ClassLiteral<FootNoteValidator>.Value);
		}

		public FootNoteValidator(LocalDao dao)
		{
			logger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteValidator.");
			this.localDao = dao;
			ContextRef = "";
			UnitRef = "";
			LabelText = "";
			this.RoleUri = "";
			this.LinkRole = "";
			logger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteValidator.");
		}

		/// <summary>
		/// Leaves localDao unset, so this instance cannot be used for the two validate methods.
		/// </summary>
		public FootNoteValidator()
		{
			logger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteValidator.");
			ContextRef = "";
			UnitRef = "";
			LabelText = "";
			this.RoleUri = "";
			this.LinkRole = "";
			logger.log(Level.INFO, "Entering Constructor, with no parameters, of FootNoteValidator.");
		}

		/// <summary>
		/// Returns 1 when the footnote's label is anything other than exactly "resource"
		/// (case-sensitive), else 0.
		/// </summary>
		private int CheckFootNoteType(FootNote footNote)
		{
			logger.log(Level.INFO, "Entering chkFootNoteType, with FootNote parameter, of FootNoteValidator.");
			if (!footNote.GetLabel().Equals("resource"))
			{
				logger.log(Level.INFO, "Exiting chkFootNoteType, with FootNote parameter, from if condition of FootNoteValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkFootNoteType, with FootNote parameter, of FootNoteValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 0 as soon as the footnote's role matches any key of langDetail, ignoring case,
		/// and 1 if none matches; an empty map therefore fails every footnote.
		/// </summary>
		private int CheckFootNoteLang(FootNote footNote, HashMap langDetail)
		{
			logger.log(Level.INFO, "Entering chkFootNoteLang, with FootNote and LangDetail parameters, of FootNoteValidator.");
			bool found = false;
			Iterator iterator = langDetail.keySet().iterator();
			while (iterator.hasNext())
			{
				string lang = (string)iterator.next();
				if (footNote.GetRole().Equals(lang, StringComparison.OrdinalIgnoreCase))
				{
					found = true;
					break;
				}
			}
			if (!found)
			{
				logger.log(Level.INFO, "Exiting chkFootNoteLang, with FootNote and LangDetail parameters, from if condition of FootNoteValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkFootNoteLang, with FootNote and LangDetail parameters, of FootNoteValidator.");
			return 0;
		}

		/// <summary>
		/// The count includes the arc itself, so a count above 1 means at least one other arc in
		/// the list has the same role and href (both compared case-sensitively). Every member of a
		/// duplicate group is reported: two identical arcs give two errors.
		/// </summary>
		private int CheckFootNoteArcDuplicate(List arcs, Arc2 arc)
		{
			logger.log(Level.INFO, "Entering chkFootNoteArcDuplicate, of FootNoteValidator.");
			int count = 0;
			for (int i = 0; i < arcs.size(); i++)
			{
				Arc2 other = (Arc2)arcs.get(i);
				if (other.GetRole().Equals(arc.GetRole()) && other.GetHref().Equals(arc.GetHref()))
				{
					count++;
				}
			}
			if (count > 1)
			{
				logger.log(Level.INFO, "Exiting chkFootNoteArcDuplicate, of FootNoteValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkFootNoteArcDuplicate, of FootNoteValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 unless the footnote's href equals the standard XBRL footnote role URI,
		/// ignoring case.
		/// </summary>
		private int CheckFootNoteRole(FootNote footNote)
		{
			logger.log(Level.INFO, "Entering chkFootNoteRole, with FootNote parameter, of FootNoteValidator.");
			if (!footNote.GetHref().Equals("http://www.xbrl.org/2003/role/footnote", StringComparison.OrdinalIgnoreCase))
			{
				logger.log(Level.INFO, "Exiting chkFootNoteRole, with FootNote parameter, from if condition of FootNoteValidator.");
				return 1;
			}
			logger.log(Level.INFO, "Exiting chkFootNoteRole, with FootNote parameter, of FootNoteValidator.");
			return 0;
		}

		/// <summary>
		/// hm1 receives the FRIS codes and hm2 the US-GAAP code. Both flags can be set at once, so
		/// one footnote may be reported in both maps.
		/// </summary>
		public virtual void ValidateFootNoteForCommonValidator(HashMap hm1, HashMap hm2)
		{
			logger.log(Level.INFO, "Entering validateFootNoteForCommonValidator, of FootNoteValidator.");
			QueryContext context = this.localDao.Context();
			List footNoteLinks = context.FootnoteLinks();
			TreeMap commonErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(context.Name()), hm1);
			TreeMap regulatorErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(context.Name()), hm2);
			for (int i = 0; i < footNoteLinks.size(); i++)
			{
				ArrayList locators = ((FootNoteLink)footNoteLinks.get(i)).GetLocators();
				for (int j = 0; j < locators.size(); j++)
				{
					FootNote footNote = (FootNote)locators.get(j);
					// On FRIS filings this repeats the label test of CheckFootNoteType, but
					// reports the footnote's language rather than its label.
					if (this.localDao.IsFris() && !footNote.GetLabel().Equals("resource"))
					{
						ErrorModel.AddErrorCode("fris_2.9.1b", commonErrors, java.lang.String.valueOf(footNote.GetLanguage()) + "!!" + footNote.GetLine());
					}
					if (this.CheckFootNoteRole(footNote) == 1)
					{
						if (this.localDao.IsFris())
						{
							ErrorModel.AddErrorCode("fris_2.9.2", commonErrors, java.lang.String.valueOf(footNote.GetLanguage()) + "!!" + footNote.GetLine());
						}
						if (this.localDao.IsUsGaap())
						{
							ErrorModel.AddErrorCode("60528", regulatorErrors, java.lang.String.valueOf(footNote.GetLanguage()) + "!!" + footNote.GetLine());
						}
					}
				}
			}
			logger.log(Level.INFO, "Exiting validateFootNoteForCommonValidator, of FootNoteValidator.");
		}

		/// <summary>
		/// Unlike the common validator, this tolerates a null link list, and any exception ends the
		/// remaining checks. Errors already added stay in the map, and the exit message is still
		/// logged.
		/// </summary>
		public virtual void ValidateFootNoteLinkXBRL(HashMap hm)
		{
			logger.log(Level.INFO, "Entering validateFootNoteLinkXBRL of FootNoteValidator.");
			List footNoteLinks = this.localDao.Context().FootnoteLinks();
			TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.localDao.Context().Name()), hm);
			try
			{
				if (footNoteLinks != null)
				{
					for (int i = 0; i < footNoteLinks.size(); i++)
					{
						FootNoteLink link = (FootNoteLink)footNoteLinks.get(i);
						ArrayList resources = link.GetResources();
						ArrayList locators = link.GetLocators();
						for (int j = 0; j < locators.size(); j++)
						{
							FootNote footNote = (FootNote)locators.get(j);
							if (this.CheckFootNoteType(footNote) == 1)
							{
								ErrorModel.AddErrorCode("xbrl_footnote_3", errors, java.lang.String.valueOf(footNote.GetLabel()) + "!!" + footNote.GetLine());
							}
							// The allowed languages are the keys of the shared language table,
							// which is fetched again for every footnote.
							if (this.CheckFootNoteLang(footNote, SharedDAO.getLangDetail()) == 1)
							{
								ErrorModel.AddErrorCode("xbrl_footnote_5", errors, java.lang.String.valueOf(footNote.GetLanguage()) + "!!" + footNote.GetLine());
							}
						}
						for (int j = 0; j < resources.size(); j++)
						{
							Arc2 arc = (Arc2)resources.get(j);
							// Only arcs whose type ends in "fact-footnote" need a resolved start
							// locator. The locator check below applies to every arc.
							if (arc.GetType().EndsWith("fact-footnote", StringComparison.Ordinal))
							{
								Locator start = arc.GetStart();
								if (start == null)
								{
									ErrorModel.AddErrorCode("XBRL_2.1_4.11.1.3a", errors, java.lang.String.valueOf(arc.GetRole()) + "!!" + arc.GetLine());
								}
							}
							if (arc.GetLocator() == null)
							{
								ErrorModel.AddErrorCode("XBRL_2.1_4.11.1.3b", errors, java.lang.String.valueOf(arc.GetHref()) + "!!" + arc.GetLine());
							}
							// Passes the full resource list, so the scan is quadratic in the
							// number of arcs per link.
							if (this.CheckFootNoteArcDuplicate(resources, arc) == 1)
							{
								ErrorModel.AddErrorCode("XBRL_2.1_4.11.1.3c", errors, java.lang.String.valueOf(arc.GetHref()) + "!!" + arc.GetLine());
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				logger.log(Level.ERROR, "Error in validateFootNoteLinkForXBRL of FootNoteValidator" + ex);
			}
			logger.log(Level.INFO, "Exiting validateFootNoteLinkForXBRL of FootNoteValidator.");
		}
	}
}
