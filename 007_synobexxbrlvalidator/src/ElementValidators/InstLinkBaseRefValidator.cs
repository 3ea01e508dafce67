/*
 * Checks the linkbaseRef entries of the current XBRL instance and records error codes for the ones
 * that fail. A LocalDao supplies the instance context, which holds the LinkArc list and the file
 * name, plus the IsXbrl and IsFris flags. Three private checks each turn one LinkArc field into a
 * small code: 0 for pass, 1 or 2 for a failure kind. The two public methods loop over the arcs,
 * map those codes to error keys, and add them through ErrorModel into per-file TreeMaps. Both
 * public methods read localDao, so the validator must be built with the LocalDao constructor
 * before they are called.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.lang;
using java.util;
using org.apache.log4j;
using org.apache.commons.lang;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.dao;

namespace synobex.xbrl.validator.ElementValidators
{
	public class InstLinkBaseRefValidator : java.lang.Object
	{
		// The static fields are set by the static constructor, which runs before this call.
		public static void InitializeStatics()
		{
		}

		/// <summary>
		/// Shared by every instance; the static constructor sets it, so it is ready before any
		/// constructor or method logs.
		/// </summary>
		private static org.apache.log4j.Logger logger;
		/// <summary>
		/// Assigned only by the LocalDao constructor; the parameterless constructor leaves it
		/// unset.
		/// </summary>
		private LocalDao localDao;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstLinkBaseRefValidator()
		{
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Entering Constructor, with no parameters, of InstLinkBaseRefValidator.");
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting Constructor, with no parameters, of InstLinkBaseRefValidator.");
		}

		/// <summary>
		/// Tests the arc's ArcRole value, not its Type: "" gives 1, text without the substring
		/// "simple" gives 2, and anything containing "simple" gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckType(LinkArc arc)
		{
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Entering chkType, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			if (java.lang.String.instancehelper_equals(arc.ArcRole(), (object) ""))
			{
				logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkType, with InstLinkBase parameter, from first if condition of InstLinkBaseRefValidator.");
				return 1;
			}
			// This is a substring test, so any role containing "simple" anywhere passes.
			if (!java.lang.String.instancehelper_contains(arc.ArcRole(), CharSequence.Cast("simple")))
			{
				logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkType, with InstLinkBase parameter, from second if condition of InstLinkBaseRefValidator.");
				return 2;
			}
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkType, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			return 0;
		}

		/// <summary>
		/// Classifies Href by substring: "" gives 1, "schema.xsd" gives 2 because it lacks ".xml",
		/// and "lab.xml" gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckHref(LinkArc arc)
		{
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Entering chkHref, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			if (java.lang.String.instancehelper_equals(arc.Href(), (object) ""))
			{
				logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkHref, with InstLinkBase parameter, from first if of InstLinkBaseRefValidator.");
				return 1;
			}
			// Uses contains, not endsWith, so a name such as "a.xml.bak" still returns 0.
			if (!java.lang.String.instancehelper_contains(arc.Href(), CharSequence.Cast(".xml")))
			{
				logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkHref, with InstLinkBase parameter, from second if of InstLinkBaseRefValidator.");
				return 2;
			}
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkHref, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			return 0;
		}

		/// <summary>
		/// Tests the arc's Type value, not its ArcRole: it returns 1 only for the literal
		/// four-letter text "NULL" and 0 for every other string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckArcRole(LinkArc arc)
		{
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Entering chkArcRole, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			if (java.lang.String.instancehelper_equals(arc.Type(), (object) "NULL"))
			{
				logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkArcRole, with InstLinkBase parameter, from first if of InstLinkBaseRefValidator.");
				return 1;
			}
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkArcRole, with InstLinkBase parameter, of InstLinkBaseRefValidator.");
			return 0;
		}

		static InstLinkBaseRefValidator()
		{
			InstLinkBaseRefValidator.logger = Logger.getLogger(ClassLiteral<synobex.xbrl.validator.ElementValidators.InstLinkBaseRefValidator>.Value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstLinkBaseRefValidator(LocalDao dao)
		{
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Entering Constructor, with no parameters, of InstLinkBaseRefValidator.");
			this.localDao = dao;
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting Constructor, with no parameters, of InstLinkBaseRefValidator.");
		}

		/// <summary>
		/// Checks hrefs only. Empty-href errors go into the hm2 file map, and non-.xml href errors
		/// go into hm2, hm1 or both, depending on the DAO flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateLinkBaseForCommonValidator(HashMap hm1, HashMap hm2)
		{
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Entering validateLinkBaseForCommonValidator method of InstLinkBaseRefValidator");
			QueryContext context = this.localDao.Context();
			List list = context.LinkbaseRefs();
			new InstLinkBaseRefValidator();
			// Both maps are keyed by the same HTML-escaped context name, so each target map gets
			// one entry per instance file.
			TreeMap treeMap1 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(context.Name()), hm1);
			TreeMap treeMap2 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(context.Name()), hm2);
			// With a null list, nothing is checked and only the two file entries are added.
			if (list != null)
			{
				for (int index = 0; index < list.size(); ++index)
				{
					int num1 = this.CheckHref((LinkArc) list.get(index));
					if (num1 == 1 && this.localDao.IsXbrl())
					{
						// Code 1 means an empty href; it is reported only when the DAO says
						// IsXbrl, so the same empty href yields nothing otherwise.
						ErrorModel.AddErrorCode("xbrl_linkbaseref_1", treeMap2, new StringBuilder("linkbaseRef!!").append(((LinkArc) list.get(index)).Line()).toString());
					}
					else if (num1 == 2)
					{
						// Code 2 can raise two independent errors: one into treeMap2 when
						// IsXbrl, one into treeMap1 when IsFris. Both, either or neither
						// may fire.
						if (this.localDao.IsXbrl())
						{
							// The message is "linkbaseRef!!" followed by the arc's Line value, for
							// example "linkbaseRef!!12".
							ErrorModel.AddErrorCode("xbrl_linkbaseref_2", treeMap2, new StringBuilder("linkbaseRef!!").append(((LinkArc) list.get(index)).Line()).toString());
						}
						if (this.localDao.IsFris())
						{
							ErrorModel.AddErrorCode("fris_linkbase_1", treeMap1, new StringBuilder(java.lang.String.valueOf((object) ((LinkArc) list.get(index)).Href())).append("!!").append(((LinkArc) list.get(index)).Line()).toString());
						}
					}
				}
			}
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting validateLinkBaseForCommonValidator method of InstLinkBaseRefValidator");
		}

		/// <summary>
		/// Runs two independent checks per arc, so one arc can receive xbrl_linkbaseref_3 or _4 and
		/// also xbrl_linkbaseref_5.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateInstanceLinkbaseRefForXBRL(HashMap hm)
		{
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Entering validateInstanceLinkbaseRefForXBRL,of InstLinkBaseRefValidator.");
			List list = this.localDao.Context().LinkbaseRefs();
			TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.localDao.Context().Name()), hm);
			try
			{
				if (list != null)
				{
					for (int index = 0; index < list.size(); ++index)
					{
						// Code 1 (empty ArcRole) maps to xbrl_linkbaseref_3, and code 2 (no
						// "simple") maps to xbrl_linkbaseref_4.
						int num1 = this.CheckType((LinkArc) list.get(index));
						if (num1 == 1)
						{
							ErrorModel.AddErrorCode("xbrl_linkbaseref_3", treeMap, new StringBuilder("linkbaseRef!!").append(((LinkArc) list.get(index)).Line()).toString());
						}
						else if (num1 == 2)
						{
							ErrorModel.AddErrorCode("xbrl_linkbaseref_4", treeMap, new StringBuilder("linkbaseRef!!").append(((LinkArc) list.get(index)).Line()).toString());
						}
						// This runs whatever CheckType returned, so a Type of "NULL" is reported
						// even when the role check also failed.
						if (this.CheckArcRole((LinkArc) list.get(index)) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_linkbaseref_5", treeMap, new StringBuilder("linkbaseRef!!").append(((LinkArc) list.get(index)).Line()).toString());
						}
					}
				}
			}
			catch (System.Exception ex)
			{
				// The caught .NET exception is converted to its Java form. Java exceptions are
				// logged and the rest of the list is skipped, while any other throwable is
				// rethrown unchanged.
				java.lang.Exception exception = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
				if (exception != null)
				{
					logger.log((Priority) org.apache.log4j.Level.ERROR, (object) new StringBuilder().append("Error in validateInstanceLinkbaseRefForXBRL,of InstLinkBaseRefValidator...").append((object) exception).toString());
					Throwable.instancehelper_printStackTrace(exception);
				}
				else
					throw;
			}
			logger.log((Priority) org.apache.log4j.Level.INFO, (object) "Exiting validateInstanceLinkbaseRefForXBRL,of InstLinkBaseRefValidator.");
		}
	}
}
