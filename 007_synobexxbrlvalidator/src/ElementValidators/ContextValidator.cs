/*
 * Runs the context checks over one loaded XBRL instance document and records each failure as an
 * error code in a per-file TreeMap created through ErrorModel. Four public entry points do this
 * work: common, dimension, XBRL and US-GAAP validation. Each entry point reads the QueryContext
 * from the stored localDao, walks its list of ContextAnalyzer objects and calls small private
 * checks. Those checks return 0 for a pass and 1 or 2 for different failures. The LocalDao
 * constructor must be used, since the entry points dereference localDao. Each entry point catches
 * and logs its own exceptions, so a failure stops only the rest of that call.
 */
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.lang;
using java.text;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

namespace synobex.xbrl.validator.ElementValidators
{
	/// <summary>
	/// Besides the static logger, the only state is the LocalDao given to the constructor. Every
	/// check reads the document again through it, so results follow whatever the DAO currently
	/// holds.
	/// </summary>
	public class ContextValidator : Object
	{
		// The static fields are set by the static constructor, which runs before this call.
		public static void Initialize()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContextValidator()
		{
		}

		/// <summary>
		/// Returns true when the two context ids are the same string, or when DuplicateContexts
		/// lists the pair in either order. Pair entries are joined with " $ ", the same separator
		/// that ReportEqualContexts splits on.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool ContextsEqual(string str1, string str2, QueryContext queryContext)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
			bool result;
			// For "c1" and "c2", the membership test looks for "c1 $ c2" and then "c2 $ c1". An
			// exact string match never consults the duplicate list.
			if (String.instancehelper_equals(str1, str2) || queryContext.DuplicateContexts().contains(new StringBuilder().append(str1).append(" $ ").append(str2).toString()) || queryContext.DuplicateContexts().contains(new StringBuilder().append(str2).append(" $ ").append(str1).toString()))
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkContextSEqual, of ContextValidator.");
				result = true;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkContextSEqual, of ContextValidator.");
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns 1 when the name of the underlying context is the empty string and 0 otherwise.
		/// ValidateContextForXbrl reports a 1 as xbrl_context_3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckEntity(ContextAnalyzer context)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkEntity, with Context parameter, of ContextValidator.");
			int result;
			if (String.instancehelper_equals(context.GetContext().GetName(), ""))
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkEntity, with Context parameter, from first if of ContextValidator.");
				result = 1;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkEntity, with Context parameter, of ContextValidator.");
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Returns 1 for an empty id, 2 when more than one context in the document carries this id,
		/// and 0 otherwise. ValidateContextForXbrl maps 1 to xbrl_context_1 and 2 to
		/// xbrl_context_2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckId(ContextAnalyzer context, QueryContext queryContext)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkId, with String parameter, of ContextValidator.");
			int num = 0;
			List list = queryContext.Contexts();
			int result;
			// An empty id returns 1 at once, so it is never counted for duplicates.
			if (String.instancehelper_equals(context.GetId(), ""))
			{
				result = 1;
			}
			else
			{
				int num2 = 0;
				// The count runs over all contexts, including the one being checked, so a unique
				// id gives a count of exactly 1.
				while (num2 < list.size())
				{
					bool flag = String.instancehelper_equals(context.GetId(), ((ContextAnalyzer)list.get(num2)).GetId());
					if (flag)
					{
						num++;
					}
					num2++;
				}
				// With ids [c1, c2, c1] and context c1, the loop counts 2, so the method returns
				// 2. For c2 the count is 1, so it returns 0.
				if (num > 1)
				{
					ContextValidator.logger.log(Level.INFO, "Exiting chkId, with String parameter, from first if condition of ContextValidator.");
					result = 2;
				}
				else
				{
					ContextValidator.logger.log(Level.INFO, "Exiting chkId, with String parameter, of ContextValidator.");
					result = 0;
				}
			}
			return result;
		}

		/// <summary>
		/// Counts every context in the document that IsUsgaapEqual reports as equal to this one and
		/// collects their ids. When more than one matches, it adds 60507 to the given error map and
		/// returns 1; otherwise it returns 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckEqualContexts(ContextAnalyzer context, QueryContext queryContext, TreeMap errors)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
			int num = 0;
			ArrayList arrayList = new ArrayList();
			List list = queryContext.Contexts();
			int num2 = 0;
			while (num2 < list.size())
			{
				// The list being scanned may include the context itself, so the threshold is more
				// than one match rather than at least one.
				bool flag = context.IsUsgaapEqual((ContextAnalyzer)list.get(num2));
				if (flag)
				{
					num++;
					((List)arrayList).add(((ContextAnalyzer)list.get(num2)).GetId());
				}
				num2++;
			}
			int result;
			if (num > 1)
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkContextSEqual, with Context and InstanceDocument parameters, from first if of ContextValidator.");
				// The message lists the ids of all matching contexts, for example " equal context
				// : [c1, c3]!!".
				ErrorModel.AddErrorCode("60507", errors, new StringBuilder().append(" equal context : ").append(arrayList).append("!!").toString());
				result = 1;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Searches a list of child elements for one whose local name equals the context id,
		/// ignoring case. It returns 0 when found and 1 when not found. CheckUnusedContext uses the
		/// same search for tuple children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int CheckTupleElement(ContextAnalyzer context, List l)
		{
			ContextValidator.logger.log(Level.INFO, "Entering gettupleElement,  of ContextValidator.");
			for (int i = 0; i < l.size(); i++)
			{
				// A child with sequence 1 is searched recursively; a match there ends the search,
				// otherwise later siblings are still examined.
				bool flag = ((Element)l.get(i)).GetSequence() == 1;
				if (flag)
				{
					if (this.CheckTupleElement(context, ((Element)l.get(i)).GetChildren()) == 0)
					{
						return 0;
					}
					continue;
				}
				// Children whose sequence is not 1 are compared directly. A match returns 0
				// without looking at later siblings.
				bool flag2 = String.instancehelper_equalsIgnoreCase(((Element)l.get(i)).GetLocalName(), context.GetId());
				if (flag2)
				{
					return 0;
				}
			}
			ContextValidator.logger.log(Level.INFO, "Exiting gettupleElement,  of ContextValidator.");
			// 1 is returned only after every child, and every nested search that was tried, failed
			// to match.
			return 1;
		}

		/// <summary>
		/// Groups the id pairs in DuplicateContexts into sets of equal contexts. It then reports
		/// each set once: fris_2.4.1 goes into commonErrors when IsFris holds, and 60507 goes into
		/// edgarErrors when IsUsGaap holds.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReportEqualContexts(QueryContext queryContext, TreeMap commonErrors, TreeMap edgarErrors)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkContextSEqual, with Context and InstanceDocument parameters, of ContextValidator.");
			ArrayList arrayList = new ArrayList();
			int num = 0;
			while (num < queryContext.DuplicateContexts().size())
			{
				string[] array = new string[2];
				int num2 = 0;
				int num3 = 0;
				// Each entry is split on "$" and each part is trimmed, so "c1 $ c2" gives array[0]
				// = "c1" and array[1] = "c2".
				StringTokenizer stringTokenizer = new StringTokenizer((string)queryContext.DuplicateContexts().get(num), "$");
				while (stringTokenizer.hasMoreElements())
				{
					array[num2] = String.instancehelper_trim(Object.instancehelper_toString(stringTokenizer.nextElement()));
					num2++;
				}
				// The first pair always starts a new group, because there is nothing yet to merge
				// into.
				bool flag = arrayList == null || arrayList.size() == 0;
				if (flag)
				{
					HashSet hashSet = new HashSet();
					hashSet.add(array[0]);
					hashSet.add(array[1]);
					arrayList.add(hashSet);
				}
				else
				{
					// A pair joins the first group holding either of its ids and stops there. For
					// the pairs (a,b), (b,c), (d,e), the groups are built as {a,b}, then {a,b,c},
					// then a new {d,e}.
					for (int i = 0; i < arrayList.size(); i++)
					{
						// A pair whose two ids are already in the same group adds nothing, but it
						// still counts as placed, so no new group is made.
						bool flag2 = ((Set)arrayList.get(i)).contains(array[0]) && ((Set)arrayList.get(i)).contains(array[1]);
						if (flag2)
						{
							num3 = 1;
							break;
						}
						bool flag3 = ((Set)arrayList.get(i)).contains(array[0]) && !((Set)arrayList.get(i)).contains(array[1]);
						if (flag3)
						{
							((Set)arrayList.get(i)).add(array[1]);
							num3 = 1;
							break;
						}
						bool flag4 = ((Set)arrayList.get(i)).contains(array[1]) && !((Set)arrayList.get(i)).contains(array[0]);
						if (flag4)
						{
							((Set)arrayList.get(i)).add(array[0]);
							num3 = 1;
							break;
						}
					}
					// num3 is reset for each pair. It stays 0 only when no existing group shares
					// an id with the pair, and then a new two-member group is added.
					bool flag5 = num3 == 0;
					if (flag5)
					{
						HashSet hashSet2 = new HashSet();
						hashSet2.add(array[0]);
						hashSet2.add(array[1]);
						arrayList.add(hashSet2);
					}
				}
				num++;
			}
			num = 0;
			// The report loop runs once per group, not once per pair, so the three pairs in the
			// example give two messages for each enabled profile.
			while (num < arrayList.size())
			{
				bool flag6 = this.localDao.IsFris();
				if (flag6)
				{
					ErrorModel.AddErrorCode("fris_2.4.1", commonErrors, new StringBuilder().append(" equal context : ").append(Object.instancehelper_toString((Set)arrayList.get(num))).append("!!").toString());
				}
				bool flag7 = this.localDao.IsUsGaap();
				if (flag7)
				{
					ErrorModel.AddErrorCode("60507", edgarErrors, new StringBuilder().append(" equal context : ").append(Object.instancehelper_toString((Set)arrayList.get(num))).append("!!").toString());
				}
				num++;
			}
		}

		/// <summary>
		/// Java String.matches requires the whole string to match. "2020-01-31" returns 0, while
		/// "2020-01-31T00:00:00" and "2020-1-31" return 2. Only the digit pattern is checked, not
		/// whether month or day values are in range.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckDateFormat(string date)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkDateFormat, of ContextValidator.");
			bool flag = String.instancehelper_matches(date, "\\d{4}-\\d{2}-\\d{2}");
			int result;
			if (flag)
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkDateFormat, of ContextValidator.");
				result = 0;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkDateFormat, of ContextValidator.");
				result = 2;
			}
			return result;
		}

		/// <summary>
		/// Compares two yyyy-MM-dd dates. It returns 0 when the first is on or before the second, 1
		/// when it is after, and 2 when either value fails CheckDateFormat.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int CheckStartEndDate(string str1, string str2)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkStartEndDate, with two String parameters, of ContextValidator.");
			int result = 0;
			SimpleDateFormat simpleDateFormat = new SimpleDateFormat("yyyy-MM-dd");
			try
			{
				// The format check runs before parsing, so values with a time part get 2 and never
				// reach SimpleDateFormat.
				bool flag = this.CheckDateFormat(str1) == 0 && this.CheckDateFormat(str2) == 0;
				if (flag)
				{
					Date date = simpleDateFormat.parse(str1);
					Date date2 = simpleDateFormat.parse(str2);
					// For "2020-12-31" and "2020-01-01" the difference is positive, so the method
					// returns 1. Equal dates give 0, which still returns 0.
					long time = date.getTime() - date2.getTime();
					bool flag2 = time <= 0L;
					if (flag2)
					{
						result = 0;
					}
					else
					{
						result = 1;
					}
				}
				else
				{
					result = 2;
				}
			}
			catch (ParseException ex)
			{
				// When parsing throws, result keeps its initial value of 0 and the method returns
				// as if the dates were in order.
				ContextValidator.logger.log(Level.ERROR, "Error in chkStartEndDate, with two String parameters, of ContextValidator.", ex);
			}
			ContextValidator.logger.log(Level.INFO, "Exiting chkStartEndDate, with two String parameters, of ContextValidator.");
			return result;
		}

		/// <summary>
		/// Collects the ids of contexts that relate to the given date in either of two ways: their
		/// start date equals it, or, for contexts without a start date, their end date equals it.
		/// The id list becomes part of the 60510 message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List GetContextIdsForStartDate(string date, List contexts)
		{
			ContextValidator.logger.log(Level.INFO, "Entering getContextIdforstartDate method of ContextValidator");
			ArrayList arrayList = new ArrayList();
			int num = 0;
			while (num < contexts.size())
			{
				// The first pass collects contexts whose start date equals the date exactly.
				bool flag = String.instancehelper_equals(date, ((ContextAnalyzer)contexts.get(num)).GetPeriod().StartDate());
				if (flag)
				{
					arrayList.add(((ContextAnalyzer)contexts.get(num)).GetId());
				}
				num++;
			}
			num = 0;
			while (num < contexts.size())
			{
				// The second pass adds contexts whose end date equals the date, but only when their start
				// date is null or empty. A context can therefore appear once from each pass.
				bool flag2 = String.instancehelper_equals(date, ((ContextAnalyzer)contexts.get(num)).GetPeriod().EndDate());
				if (flag2)
				{
					bool flag3 = ((ContextAnalyzer)contexts.get(num)).GetPeriod().StartDate() == null || String.instancehelper_equals(((ContextAnalyzer)contexts.get(num)).GetPeriod().StartDate(), "");
					if (flag3)
					{
						arrayList.add(((ContextAnalyzer)contexts.get(num)).GetId());
					}
				}
				num++;
			}
			ContextValidator.logger.log(Level.INFO, "Exiting getContextIdforstartDate method of ContextValidator");
			return arrayList;
		}

		/// <summary>
		/// Returns 1 when the local name of the context QName is null or empty, and 0 otherwise.
		/// ValidateContextForXbrl reports a 1 as xbrl_context_4.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckIdentifier(ContextAnalyzer context)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkIdentifier, with Context parameter, of ContextValidator.");
			bool flag = context.GetContext().GetQName().GetLocalName() == null || String.instancehelper_equals(context.GetContext().GetQName().GetLocalName(), "");
			int result;
			if (flag)
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkIdentifier, with Context parameter, from first if condition of ContextValidator.");
				result = 1;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkIdentifier, with Context parameter, of ContextValidator.");
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 when some fact or tuple child refers to this context id by local name, and 1
		/// when nothing does. ValidateContextForCommonValidator reports a 1 as 60508 or fris_2.4.2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUnusedContext(ContextAnalyzer context, QueryContext queryContext)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkUnUsedContext, with Context and InstanceDocument parameters, of ContextValidator.");
			// A context is used if any element in Facts has a local name equal to its id,
			// ignoring case. That is checked before the nested records.
			for (int i = 0; i < queryContext.Facts().size(); i++)
			{
				bool flag = String.instancehelper_equalsIgnoreCase(context.GetId(), ((Element)queryContext.Facts().get(i)).GetLocalName());
				if (flag)
				{
					return 0;
				}
			}
			// Tuples are searched one level into their children. A child with sequence 1 is handed
			// to CheckTupleElement, which searches its own children.
			for (int j = 0; j < queryContext.Tuples().size(); j++)
			{
				for (int k = 0; k < ((Element)queryContext.Tuples().get(j)).GetChildren().size(); k++)
				{
					// As in CheckTupleElement, a child with sequence 1 is searched recursively; only
					// a match there ends the search, otherwise later children and records are examined.
					bool flag2 = ((Element)((Element)queryContext.Tuples().get(j)).GetChildren().get(k)).GetSequence() == 1;
					if (flag2)
					{
						if (this.CheckTupleElement(context, ((Element)((Element)queryContext.Tuples().get(j)).GetChildren().get(k)).GetChildren()) == 0)
						{
							ContextValidator.logger.log(Level.INFO, "Exiting chkUnUsedContext, with Context and InstanceDocument parameters, of ContextValidator.");
							return 0;
						}
						continue;
					}
					bool flag3 = String.instancehelper_equalsIgnoreCase(((Element)((Element)queryContext.Tuples().get(j)).GetChildren().get(k)).GetLocalName(), context.GetId());
					if (flag3)
					{
						ContextValidator.logger.log(Level.INFO, "Exiting chkUnUsedContext, with Context and InstanceDocument parameters, of ContextValidator.");
						return 0;
					}
				}
			}
			ContextValidator.logger.log(Level.INFO, "Exiting chkUnUsedContext, with Context and InstanceDocument parameters, of ContextValidator.");
			// 1 is reached only when neither Facts nor any tuple child matched.
			return 1;
		}

		/// <summary>
		/// Returns the ids of contexts that have a start date and whose end date begins with the
		/// given date. The id list becomes part of the 60509 message.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private List GetContextIdsForEndDate(string date, List contexts)
		{
			ContextValidator.logger.log(Level.INFO, "Entering getContextIdforendDate method of ContextValidator");
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < contexts.size(); i++)
			{
				// startsWith lets an end date with a time suffix still match a bare date. Only contexts
				// with a non-empty start date are taken.
				bool flag = ((ContextAnalyzer)contexts.get(i)).GetPeriod().StartDate() != null && !String.instancehelper_equals(((ContextAnalyzer)contexts.get(i)).GetPeriod().StartDate(), "") && String.instancehelper_startsWith(((ContextAnalyzer)contexts.get(i)).GetPeriod().EndDate(), date);
				if (flag)
				{
					arrayList.add(((ContextAnalyzer)contexts.get(i)).GetId());
				}
			}
			ContextValidator.logger.log(Level.INFO, "Exiting getContextIdforendDate method of ContextValidator");
			return arrayList;
		}

		/// <summary>
		/// Classifies the period of a context. It returns 0 when the period is valid, 1 when the
		/// start date falls after the end date, and 2 when a value is missing or malformed.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckPeriodType(ContextAnalyzer context)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkPeriodType, with Context as parameter, of ContextValidator.");
			int result;
			if (String.instancehelper_equals(context.GetPeriod().StartDate(), ""))
			{
				// With both start date and end date empty the period has neither value and is reported as
				// malformed (2).
				bool flag = String.instancehelper_equals(context.GetPeriod().EndDate(), "");
				if (flag)
				{
					ContextValidator.logger.log(Level.INFO, "Exiting chkPeriodType, with Context as parameter,from first else condition of ContextValidator");
					result = 2;
				}
				else
				{
					ContextValidator.logger.log(Level.INFO, "Exiting chkPeriodType,  of ContextValidator");
					// With no start date, an end date of "forever", in any letter case, is
					// accepted as valid.
					if (String.instancehelper_equalsIgnoreCase(context.GetPeriod().EndDate(), "forever"))
					{
						result = 0;
					}
					else
					{
						ContextValidator.logger.log(Level.INFO, "Exiting chkPeriodType,of ContextValidator");
						// Any other end date without a start date is judged only by its format, so
						// "2020-06-30" gives 0 and "2020-06-30T00:00:00" gives 2.
						result = this.CheckDateFormat(context.GetPeriod().EndDate());
					}
				}
			}
			else
			{
				// start date is already known to be non-empty here, so only an empty end date reaches the else
				// branch and gives 2.
				bool flag2 = !String.instancehelper_equals(context.GetPeriod().StartDate(), "") && !String.instancehelper_equals(context.GetPeriod().EndDate(), "");
				if (flag2)
				{
					ContextValidator.logger.log(Level.INFO, "Exiting chkPeriodType, with Context as parameter, of ContextValidator,returns chkStartEndDate");
					// With both dates present, the result of CheckStartEndDate passes straight
					// through. For example, a start of "2020-07-01" and an end of "2020-06-30"
					// give 1.
					result = this.CheckStartEndDate(context.GetPeriod().StartDate(), context.GetPeriod().EndDate());
				}
				else
				{
					ContextValidator.logger.log(Level.INFO, "Exiting chkPeriodType, with Context as parameter,from third if condition of ContextValidator");
					result = 2;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns 1 when the given date appears among the collected end date values and 0
		/// otherwise. The list comparison uses string equality, so "2020-06-30" matches only that
		/// exact text.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapDurationStartDateEndDate(string date, List endDates)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkUSGAAPDurationStartDateEndDate,  of ContextValidator.");
			// The end date values passed in from ValidateContextForCommonValidator already have
			// any "T..." time part cut off. A bare start date can therefore match an end date that
			// carried a time.
			bool flag = endDates.contains(date);
			int result;
			if (flag)
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkUSGAAPDurationStartDateEndDate,  of ContextValidator.");
				result = 1;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkUSGAAPDurationStartDateEndDate,  of ContextValidator.");
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Returns 1 when a context names the same dimension more than once, and 0 otherwise.
		/// ValidateContextForDimension reports a 1 as dim_context_1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckRepeatedDimension(ContextAnalyzer context)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkRepeatedDimensionInInstanceError, with Context parameter, of ContextValidator.");
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			// BuildDimensions fills the three lists. The first and third lists are then merged and
			// checked together, while the second is checked on its own.
			context.BuildDimensions(context.GetSegment(), context.GetContext(), arrayList, arrayList2, arrayList3);
			arrayList.addAll(arrayList3);
			int result;
			if (arrayList.size() > 1)
			{
				// This is a pairwise comparison over the merged list. For [a, b, a], positions 0
				// and 2 are equal, so the method returns 1.
				for (int i = 0; i < arrayList.size() - 1; i++)
				{
					for (int j = i + 1; j < arrayList.size(); j++)
					{
						bool flag = String.instancehelper_equals((string)arrayList.get(i), arrayList.get(j));
						if (flag)
						{
							ContextValidator.logger.log(Level.INFO, "Exiting chkRepeatedDimensionInInstanceError, with Context parameter, from first if of ContextValidator.");
							result = 1;
							return result;
						}
					}
				}
			}
			else
			{
				// The second list is consulted only when the merged list has at most one entry. In
				// that case, any two or more entries in the second list count as a repeat.
				bool flag2 = arrayList2.size() > 1;
				if (flag2)
				{
					ContextValidator.logger.log(Level.INFO, "Exiting chkRepeatedDimensionInInstanceError, with Context parameter, from else if of ContextValidator.");
					result = 1;
					return result;
				}
			}
			ContextValidator.logger.log(Level.INFO, "Exiting chkRepeatedDimensionInInstanceError, with Context parameter, of ContextValidator.");
			result = 0;
			return result;
		}

		/// <summary>
		/// Returns 1 when the given date appears among the collected start date values and 0
		/// otherwise. ValidateContextForCommonValidator calls it for contexts with an empty start
		/// date, passing their end date.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUsGaapInstanceDate(string date, List startDates)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkUSGAAPInstanceDate,  of ContextValidator.");
			bool flag = startDates.contains(date);
			int result;
			if (flag)
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkUSGAAPInstanceDate,  of ContextValidator.");
				result = 1;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkUSGAAPInstanceDate,  of ContextValidator.");
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Returns 1 unless the local name of the context QName equals the fixed scheme string
		/// exactly. ValidateContextForUsGaap reports a 1 as 60501.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckEdgarIdentifierScheme(ContextAnalyzer context)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkEDGAARRuleIdentifierScheme,  of ContextValidator.");
			bool flag = !String.instancehelper_equals(context.GetContext().GetQName().GetLocalName(), "http://www.sec.gov/CIK");
			int result;
			if (flag)
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkEDGAARRuleIdentifierScheme,  of ContextValidator.");
				result = 1;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkEDGAARRuleIdentifierScheme,  of ContextValidator.");
				result = 0;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 when the trimmed QName prefix consists of exactly ten digits, and 1 otherwise.
		/// ValidateContextForUsGaap reports a 1 as 60502.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckEdgarIdentifierSchemeValue(ContextAnalyzer context)
		{
			ContextValidator.logger.log(Level.INFO, "Entering chkEDGAARRuleIdentifierSchemeValue,  of ContextValidator.");
			string identifier = String.instancehelper_trim(context.GetContext().GetQName().GetPrefix());
			// "0000123456" passes. "123456" fails, and so does " 0000123456 " with extra spaces
			// inside, because only the outer whitespace is trimmed.
			bool flag = String.instancehelper_matches(identifier, "[0-9]{10}") && String.instancehelper_length(identifier) == 10;
			int result;
			if (flag)
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkEDGAARRuleIdentifierSchemeValue,  of ContextValidator.");
				result = 0;
			}
			else
			{
				ContextValidator.logger.log(Level.INFO, "Exiting chkEDGAARRuleIdentifierSchemeValue,  of ContextValidator.");
				result = 1;
			}
			return result;
		}

		/// <summary>
		/// The logger is shared by all instances and is created once, when the class is first used.
		/// </summary>
		static ContextValidator()
		{
			ContextValidator.logger = Logger.getLogger(ClassLiteral<ContextValidator>.Value);
		}

		/// <summary>
		/// This is the constructor the entry points rely on. The parameterless constructor leaves
		/// localDao unassigned.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ContextValidator(LocalDao localDao)
		{
			ContextValidator.logger.log(Level.INFO, "Entering constructor method of ContextValidator");
			this.localDao = localDao;
			ContextValidator.logger.log(Level.INFO, "Exiting constructor method of ContextValidator");
		}

		/// <summary>
		/// Runs the checks shared by the FRIS and US-GAAP profiles. hm1 receives the FRIS-side
		/// codes and hm2 the 60xxx codes, with each map keyed by the HTML-escaped document name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateContextForCommonValidator(HashMap hm1, HashMap hm2)
		{
			ContextValidator.logger.log(Level.INFO, "Entering validateContextForCommonValidator method of ContextValidator");
			QueryContext queryContext = this.localDao.Context();
			List list = queryContext.Contexts();
			// ErrorModel.AddFile returns the error map for this file, and every code added below
			// goes into one of these two maps.
			TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), hm1);
			TreeMap treeMap2 = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), hm2);
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			string text = null;
			// Only the first dei:DocumentType element is used. If there is none, text stays null
			// and the form-type tests below throw, which ends the per-context loop.
			for (int i = 0; i < queryContext.Facts().size(); i++)
			{
				bool flag = String.instancehelper_equals(((Element)queryContext.Facts().get(i)).GetName(), "dei:DocumentType");
				if (flag)
				{
					text = ((Element)queryContext.Facts().get(i)).GetText();
					break;
				}
			}
			// The two lists are built from the same contexts, in step: only contexts with a
			// non-empty start date contribute, one entry to each.
			for (int i = 0; i < list.size(); i++)
			{
				bool flag2 = ((ContextAnalyzer)list.get(i)).GetPeriod().StartDate() != null && !String.instancehelper_equals(((ContextAnalyzer)list.get(i)).GetPeriod().StartDate(), "");
				if (flag2)
				{
					string endDate = ((ContextAnalyzer)list.get(i)).GetPeriod().EndDate();
					CharSequence charSequence = CharSequence.Cast("T");
					bool flag3 = String.instancehelper_contains(endDate, charSequence);
					if (flag3)
					{
						// An end date with a time part keeps only the text before "T", so
						// "yyyy-MM-ddThh:mm:ss" is stored as "yyyy-MM-dd" and can be matched
						// against bare dates.
						arrayList.add(String.instancehelper_substring(endDate, 0, String.instancehelper_indexOf(endDate, "T")));
					}
					else
					{
						arrayList.add(((ContextAnalyzer)list.get(i)).GetPeriod().EndDate());
					}
					arrayList2.add(((ContextAnalyzer)list.get(i)).GetPeriod().StartDate());
				}
			}
			try
			{
				// Grouped equal-context reporting runs once per document, before the per-context
				// loop, and only when at least one of the two profiles is enabled.
				bool flag4 = this.localDao.IsFris() || this.localDao.IsUsGaap();
				if (flag4)
				{
					this.ReportEqualContexts(queryContext, treeMap, treeMap2);
				}
				int num = 0;
				while (num < list.size())
				{
					bool flag5 = this.localDao.IsUsGaap();
					if (flag5)
					{
						// When IsUsGaap holds, 60507 can come both from the grouped report above
						// and from this per-context check.
						this.CheckEqualContexts((ContextAnalyzer)list.get(num), queryContext, treeMap2);
					}
					// The unused-context result goes to treeMap2 as 60508 and to treeMap as
					// fris_2.4.2, depending on which profiles are on. Each message is "id!!line".
					bool flag6 = this.CheckUnusedContext((ContextAnalyzer)list.get(num), queryContext) == 1;
					if (flag6)
					{
						bool flag7 = this.localDao.IsUsGaap();
						if (flag7)
						{
							// This message reads the context by index from
							// queryContext.Contexts(), the same source that list was taken from.
							ErrorModel.AddErrorCode("60508", treeMap2, new StringBuilder().append(((ContextAnalyzer)queryContext.Contexts().get(num)).GetId()).append("!!").append(((ContextAnalyzer)queryContext.Contexts().get(num)).GetLine()).toString());
						}
						bool flag8 = this.localDao.IsFris();
						if (flag8)
						{
							ErrorModel.AddErrorCode("fris_2.4.2", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetLine()).toString());
						}
					}
					// A null start date would make the first test true, and the lookup would then search
					// the list of end date values for null.
					string startDate = ((ContextAnalyzer)queryContext.Contexts().get(num)).GetPeriod().StartDate();
					// A non-empty start date that also appears among the collected end date values raises
					// 60509, but only for the form types listed below.
					bool flag9 = !String.instancehelper_equals(startDate, "") && this.CheckUsGaapDurationStartDateEndDate(startDate, arrayList) == 1 && this.localDao.IsUsGaap();
					if (flag9)
					{
						bool flag12 = String.instancehelper_equals(text, "20-F") || String.instancehelper_equals(text, "40-F") || String.instancehelper_equals(text, "10-Q") || String.instancehelper_equals(text, "10-K") || String.instancehelper_equals(text, "10") || String.instancehelper_equals(text, "N-CSR") || String.instancehelper_equals(text, "N-Q") || String.instancehelper_equals(text, "N-CSRS");
						if (flag12)
						{
							ErrorModel.AddErrorCode("60509", treeMap2, new StringBuilder().append(((ContextAnalyzer)queryContext.Contexts().get(num)).GetPeriod().StartDate()).append(" ").append(this.GetContextIdsForEndDate(((ContextAnalyzer)queryContext.Contexts().get(num)).GetPeriod().StartDate(), queryContext.Contexts())).append("!!").toString());
						}
					}
					// A context with an empty start date whose end date appears among the collected start date values
					// raises 60510, again only for the listed form types.
					bool flag14 = String.instancehelper_equals(((ContextAnalyzer)queryContext.Contexts().get(num)).GetPeriod().StartDate(), "") && this.CheckUsGaapInstanceDate(((ContextAnalyzer)queryContext.Contexts().get(num)).GetPeriod().EndDate(), arrayList2) == 1 && this.localDao.IsUsGaap();
					if (flag14)
					{
						bool flag17 = String.instancehelper_equals(text, "20-F") || String.instancehelper_equals(text, "40-F") || String.instancehelper_equals(text, "10-Q") || String.instancehelper_equals(text, "10-K") || String.instancehelper_equals(text, "10") || String.instancehelper_equals(text, "N-CSR") || String.instancehelper_equals(text, "N-Q") || String.instancehelper_equals(text, "N-CSRS");
						if (flag17)
						{
							ErrorModel.AddErrorCode("60510", treeMap2, new StringBuilder().append(((ContextAnalyzer)queryContext.Contexts().get(num)).GetPeriod().EndDate()).append(" ").append(this.GetContextIdsForStartDate(((ContextAnalyzer)queryContext.Contexts().get(num)).GetPeriod().EndDate(), queryContext.Contexts())).append("!!").toString());
						}
					}
					num++;
				}
			}
			catch (System.Exception ex)
			{
				ContextValidator.logger.log(Level.ERROR, "Error in validateContextForCommonValidator method of ContextValidator:", ex);
				Throwable.instancehelper_printStackTrace(ex);
			}
			ContextValidator.logger.log(Level.INFO, "Exiting validateContextForCommonValidator method of ContextValidator");
		}

		/// <summary>
		/// Runs only the repeated-dimension check, adding dim_context_1 with the context id for
		/// each context that fails it. An exception stops the remaining contexts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateContextForDimension(HashMap hm)
		{
			ContextValidator.logger.log(Level.INFO, "Entering validateContextForDimension method of ContextValidator");
			try
			{
				QueryContext queryContext = this.localDao.Context();
				List list = queryContext.Contexts();
				TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), hm);
				for (int i = 0; i < list.size(); i++)
				{
					// Each context is checked on its own, so the same dimension used in two
					// different contexts is not reported.
					bool flag = this.CheckRepeatedDimension((ContextAnalyzer)list.get(i)) == 1;
					if (flag)
					{
						ErrorModel.AddErrorCode("dim_context_1", treeMap, ((ContextAnalyzer)list.get(i)).GetId());
					}
				}
			}
			catch (System.Exception ex)
			{
				System.Exception ex2 = ex;
				ContextValidator.logger.log(Level.ERROR, "Error in validateContextForDimension method of ContextValidator:", ex2);
				Throwable.instancehelper_printStackTrace(ex2);
			}
			ContextValidator.logger.log(Level.INFO, "Exiting validateContextForDimension method of ContextValidator");
		}

		/// <summary>
		/// Runs the base XBRL checks. First come two document-wide flags from the QueryContext;
		/// then, for each context, id, entity, identifier and period checks follow. Each finding is
		/// reported as "id!!line".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateContextForXbrl(HashMap hm)
		{
			ContextValidator.logger.log(Level.INFO, "Entering validateContextForXBRL method of ContextValidator ...");
			List list = this.localDao.Context().Contexts();
			TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.localDao.Context().Name()), hm);
			try
			{
				// IsTrusted2 and IsCompiled2 each add a single code with no message, independent
				// of any context.
				bool flag = this.localDao.Context().IsTrusted2();
				if (flag)
				{
					ErrorModel.AddErrorCode("xbrl_segment", treeMap, null);
				}
				bool flag2 = this.localDao.Context().IsCompiled2();
				if (flag2)
				{
					ErrorModel.AddErrorCode("xbrl_scenario", treeMap, null);
				}
				int num = 0;
				while (num < list.size())
				{
					try
					{
						// Flags an id whose first character is a digit. The surrounding try
						// swallows any exception from taking the first character, so an empty id
						// skips this one check and the loop goes on.
						bool flag3 = String.instancehelper_matches(String.instancehelper_substring(((ContextAnalyzer)list.get(num)).GetId(), 0, 1), "\\d");
						if (flag3)
						{
							ErrorModel.AddErrorCode("xbrl_2.1_4.7.1", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetPeriod().Line()).toString());
						}
					}
					catch (System.Exception)
					{
					}
					// The first CheckId result is used only for the value 1, which means an empty
					// id.
					int num2 = this.CheckId((ContextAnalyzer)list.get(num), this.localDao.Context());
					bool flag4 = !((ContextAnalyzer)list.get(num)).GetPeriod().IsInstant();
					if (flag4)
					{
						ErrorModel.AddErrorCode("xbrl_2.1_4.7.2", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetPeriod().Line()).toString());
					}
					bool flag5 = num2 == 1;
					if (flag5)
					{
						ErrorModel.AddErrorCode("xbrl_context_1", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetLine()).toString());
					}
					// CheckId is called again here and is tested for 2, a duplicate id. The
					// instant check in between does not change num2.
					num2 = this.CheckId((ContextAnalyzer)list.get(num), this.localDao.Context());
					bool flag6 = num2 == 2;
					if (flag6)
					{
						ErrorModel.AddErrorCode("xbrl_context_2", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetLine()).toString());
					}
					// The entity and identifier checks are independent, so one context can receive
					// both xbrl_context_3 and xbrl_context_4.
					bool flag7 = this.CheckEntity((ContextAnalyzer)list.get(num)) == 1;
					if (flag7)
					{
						ErrorModel.AddErrorCode("xbrl_context_3", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetLine()).toString());
					}
					bool flag8 = this.CheckIdentifier((ContextAnalyzer)list.get(num)) == 1;
					if (flag8)
					{
						ErrorModel.AddErrorCode("xbrl_context_4", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetLine()).toString());
					}
					// CheckPeriodType returns 0 when the period is valid, 1 when start date is later than
					// end date, and 2 when a value is missing or malformed.
					num2 = this.CheckPeriodType((ContextAnalyzer)list.get(num));
					bool flag9 = num2 == 2;
					if (flag9)
					{
						ErrorModel.AddErrorCode("xbrl_context_5", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetLine()).toString());
					}
					bool flag10 = num2 == 1;
					if (flag10)
					{
						ErrorModel.AddErrorCode("xbrl_context_6", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(num)).GetId()).append("!!").append(((ContextAnalyzer)list.get(num)).GetLine()).toString());
					}
					num++;
				}
			}
			catch (System.Exception ex)
			{
				ContextValidator.logger.log(Level.ERROR, new StringBuilder().append("Error in validateContextForXBRL method of ContextValidator ...").append((object)ex).toString());
				Throwable.instancehelper_printStackTrace(ex);
			}
			ContextValidator.logger.log(Level.INFO, "Exiting validateContextForXBRL method of ContextValidator ...");
		}

		/// <summary>
		/// Runs the US-GAAP context checks into one error map. These cover date formats, identifier
		/// scheme and value, and whether all contexts share one identifier prefix. An exception
		/// stops the remaining checks and the final 60503 test.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateContextForUsGaap(HashMap hm)
		{
			ContextValidator.logger.log(Level.INFO, "Entering validateContextForUSGAAP method of ContextValidator");
			try
			{
				TreeMap treeMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.localDao.Context().Name()), hm);
				HashSet hashSet = new HashSet();
				List list = this.localDao.Context().Contexts();
				for (int i = 0; i < list.size(); i++)
				{
					// Empty values are skipped here. Only non-empty values that fail the format
					// get 60601, and both start date and end date can report for the same context.
					bool flag = !String.instancehelper_isEmpty(((ContextAnalyzer)list.get(i)).GetPeriod().StartDate()) && this.CheckDateFormat(((ContextAnalyzer)list.get(i)).GetPeriod().StartDate()) == 2;
					if (flag)
					{
						ErrorModel.AddErrorCode("60601", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(i)).GetId()).append("!!").append(((ContextAnalyzer)list.get(i)).GetLine()).toString());
					}
					bool flag2 = !String.instancehelper_isEmpty(((ContextAnalyzer)list.get(i)).GetPeriod().EndDate()) && this.CheckDateFormat(((ContextAnalyzer)list.get(i)).GetPeriod().EndDate()) == 2;
					if (flag2)
					{
						ErrorModel.AddErrorCode("60601", treeMap, new StringBuilder().append(((ContextAnalyzer)list.get(i)).GetId()).append("!!").append(((ContextAnalyzer)list.get(i)).GetLine()).toString());
					}
				}
				int num = 0;
				// This second pass reads the contexts again through localDao each time. It gathers
				// identifier prefixes and checks the scheme and value of every context.
				while (num < this.localDao.Context().Contexts().size())
				{
					// The set keeps distinct prefixes only. Two contexts with prefix "0000123456"
					// add one entry.
					hashSet.add(((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetContext().GetQName().GetPrefix());
					ArrayList arrayList = new ArrayList();
					ArrayList arrayList3 = new ArrayList();
					ArrayList arrayList4 = new ArrayList();
					((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).BuildDimensions(((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetSegment(), ((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetContext(), arrayList, arrayList3, arrayList4);
					arrayList.addAll(arrayList4);
					ArrayList arrayList5 = new ArrayList();
					for (int k = 0; k < ((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetSegment().GetExplicitMembers().size(); k++)
					{
						arrayList5.add(((DimensionKey)((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetSegment().GetExplicitMembers().get(k)).GetDimension());
					}
					List list2 = ((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetContext().GetAttributes().GetExplicitMembers();
					for (int l = 0; l < list2.size(); l++)
					{
						bool flag3 = list2.get(l) != null;
						if (flag3)
						{
							arrayList5.add(((DimensionKey)list2.get(l)).GetDimension());
						}
					}
					// The scheme and value checks are independent, so a context can receive both
					// 60501 and 60502.
					bool flag4 = this.CheckEdgarIdentifierScheme((ContextAnalyzer)this.localDao.Context().Contexts().get(num)) == 1;
					if (flag4)
					{
						ErrorModel.AddErrorCode("60501", treeMap, new StringBuilder().append(((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetId()).append("!!").append(((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetLine()).toString());
					}
					bool flag5 = this.CheckEdgarIdentifierSchemeValue((ContextAnalyzer)this.localDao.Context().Contexts().get(num)) == 1;
					if (flag5)
					{
						// The 60502 message shows the offending prefix after the id, for example
						// "c1 - 12345!!line".
						string text = new StringBuilder().append(((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetId()).append(" - ").append(((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetContext().GetQName().GetPrefix()).toString();
						ErrorModel.AddErrorCode("60502", treeMap, new StringBuilder().append(text).append("!!").append(((ContextAnalyzer)this.localDao.Context().Contexts().get(num)).GetLine()).toString());
					}
					num++;
				}
				// 60503 is added at most once per document. It fires when more than one distinct
				// prefix was seen, and the message lists the whole set.
				if (hashSet.size() > 1)
				{
					ErrorModel.AddErrorCode("60503", treeMap, new StringBuilder().append(hashSet).append("!!").toString());
				}
			}
			catch (System.Exception ex)
			{
				ContextValidator.logger.log(Level.ERROR, new StringBuilder().append("Error in validateContextForUSGAAP method of ContextValidator...").append((object)ex).toString());
				Throwable.instancehelper_printStackTrace(ex);
			}
			ContextValidator.logger.log(Level.INFO, "Exiting validateContextForUSGAAP method of ContextValidator");
		}

		/// <summary>
		/// Set by the static constructor. It is used for the entry and exit traces of every method
		/// and for logging caught exceptions.
		/// </summary>
		private static Logger logger;

		/// <summary>
		/// The source of the QueryContext and of the IsFris and IsUsGaap profile flags that decide
		/// which codes are added.
		/// </summary>
		private LocalDao localDao;
	}
}
