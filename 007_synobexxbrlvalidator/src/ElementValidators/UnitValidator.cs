/*
 * Validates the units of an XBRL instance and records findings in per-document error maps. An
 * instance built with a LocalDao reads the QueryContext through Context.Context() on each Validate
 * call. Each Validate method walks the context's units and runs private checks that return small
 * integer codes, where 0 means nothing was found. Nonzero codes become error codes, added through
 * ErrorModel.AddErrorCode to the TreeMap that ErrorModel.AddFile returns for the HTML-escaped
 * document name. Many messages take the form unit id, then "!!", then line. CheckIsoMeasure,
 * CheckMeasureType and AreUnitsEqual return their results to the caller instead of recording
 * errors.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using ikvm.@internal;
using java.io;
using java.lang;
using java.util;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using org.apache.commons.lang;
using org.apache.log4j;
using String = java.lang.String;
using StringBuilder = java.lang.StringBuilder;
namespace synobex.xbrl.validator.ElementValidators
{
	[SourceFile("UnitValidator.java")]
	public class UnitValidator : Object
	{
		// The static fields are set by the static constructor, which runs before this call.
		public static void RunStaticInit()
		{
		}

		/// <summary>
		/// Leaves Context unset, and every Validate method reads Context. An instance from this
		/// constructor therefore suits the public Check methods and AreUnitsEqual, which take
		/// everything they need as arguments.
		/// </summary>
		public UnitValidator()
		{
			Log.log((Priority) Level.INFO, (object) "Entering constructor method of UnitValidator");
			this.PendingMessage = "";
			this.CachedCode = "";
			this.ScratchText = "";
			this.BufferedNote = "";
			this.Remark = "";
			this.Description = "";
			Log.log((Priority) Level.INFO, (object) "Exiting constructor method of UnitValidator");
		}

		/// <summary>
		/// Returns 0 when the unit's measures form an accepted ISO-style measure and 1 otherwise.
		/// Each measure is compared by its local part, the text after the first colon, against
		/// SharedDAO's currency code list. Which rules apply depends on whether the unit has
		/// denominators.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int CheckIsoMeasure(Unit unit)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkMeasureISO,  of UnitValidator.");
			List numerators = unit.GetMeasure1();
			List denominators = unit.GetMeasure2();
			int index;
			// Divided unit: each numerator must be a listed currency, and every denominator must
			// be shares, bare or prefixed. The first numerator that fails either test returns 1,
			// and a unit that passes every test falls through to the final return.
			if (denominators != null && denominators.size() > 0)
			{
				index = 0;
				for (; index < numerators.size(); index++)
				{
					string measure = (string) numerators.@get(index);
					string code;
					if (measure.Contains(":"))
					{
						// Keeps only the text after the first colon, so iso4217:USD yields USD; a
						// measure with no colon is looked up whole.
						code = String.instancehelper_substring(measure, String.instancehelper_indexOf(measure, ":") + 1);
					}
					else
					{
						code = measure;
					}
					if (SharedDAO.getArrCurrencyCode().contains((object) code))
					{
						// Every denominator is checked, so a single non-shares denominator such as
						// iso4217:EUR ends the method with 1.
						for (int denominatorIndex = 0; denominatorIndex < denominators.size(); denominatorIndex++)
						{
							string denominator = (string) denominators.@get(denominatorIndex);
							if (!String.instancehelper_equals(denominator, (object) "shares") && !String.instancehelper_endsWith(denominator, ":shares"))
							{
								Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureISO,  of UnitValidator.");
								return 1;
							}
						}
					}
					else
					{
						Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureISO,  of UnitValidator.");
						return 1;
					}
				}
			}
			else
			{
				// Undivided unit: the first numerator that is pure, shares or a listed currency
				// returns 0. If none qualifies, including when there are no numerators, the method
				// returns 1.
				index = 0;
				for (; index < numerators.size(); index++)
				{
					string measure = (string) numerators.@get(index);
					// The endsWith tests accept any prefix, so both xbrli:pure and custom:pure
					// match, while a measure such as purely does not.
					if (String.instancehelper_equals(measure, (object) "pure") || String.instancehelper_endsWith(measure, ":pure") || String.instancehelper_equals(measure, (object) "shares") || String.instancehelper_endsWith(measure, ":shares"))
					{
						Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureISO,  of UnitValidator.");
						return 0;
					}
					string code;
					if (measure.Contains(":"))
					{
						code = String.instancehelper_substring(measure, String.instancehelper_indexOf(measure, ":") + 1);
					}
					else
					{
						code = measure;
					}
					if (SharedDAO.getArrCurrencyCode().contains((object) code))
					{
						Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureISO,  of UnitValidator.");
						return 0;
					}
				}
			}
			Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureISO,  of UnitValidator.");
			return 1;
		}

		/// <summary>
		/// Classifies a unit with at most one numerator and one denominator: 0 for plain shares
		/// with no denominator, 2 for an amount per share, 1 for anything else. A unit with more
		/// than one measure on either side returns 1 before any other test, without the exit log.
		/// For example, iso4217:USD over xbrli:shares gives 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual int CheckMeasureType(Unit unit, QueryContext queryContext)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkMeasureType,  of UnitValidator.");
			if (unit.GetMeasure1().size() > 1 || unit.GetMeasure2().size() > 1)
			{
				return 1;
			}
			// && binds tighter than ||, so a prefixed xbrli:shares numerator passes on its own. A
			// bare shares numerator also needs the default namespace to be the XBRL instance
			// namespace. A shares numerator that has a denominator falls through to the next test.
			if (unit.GetMeasure1().contains((object) "xbrli:shares") || unit.GetMeasure1().contains((object) "shares") && this.CheckDefaultNamespace(queryContext))
			{
				if (unit.GetMeasure2().isEmpty())
				{
					Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureType,  of UnitValidator.");
					return 0;
				}
			}
			// Here a bare shares denominator counts without any namespace check.
			if (unit.GetMeasure2().contains((object) "xbrli:shares") || unit.GetMeasure2().contains((object) "shares"))
			{
				if (!unit.GetMeasure1().isEmpty())
				{
					Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureType,  of UnitValidator.");
					return 2;
				}
			}
			Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureType,  of UnitValidator.");
			return 1;
		}

		/// <summary>
		/// Looks up each id in the context's units, and when several units share an id the last
		/// match wins. An id that matches nothing leaves a freshly constructed Unit in its place.
		/// Two units are equal when the numerator lists and the denominator lists each match in
		/// size and the first list contains every element of the second, so measure order does not
		/// matter.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool AreUnitsEqual(string unitId1, string unitId2, QueryContext queryContext)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkUnitSEqual,  of UnitValidator.");
			List units = queryContext.Units();
			Unit first = new Unit();
			Unit second = new Unit();
			for (int index = 0; index < units.size(); index++)
			{
				if (String.instancehelper_equals(((Unit) units.@get(index)).GetUnitId(), (object) unitId1))
				{
					first = (Unit) units.@get(index);
				}
				if (String.instancehelper_equals(((Unit) units.@get(index)).GetUnitId(), (object) unitId2))
				{
					second = (Unit) units.@get(index);
				}
			}
			if (first.GetMeasure1().size() == second.GetMeasure1().size() && first.GetMeasure1().containsAll((Collection) second.GetMeasure1()) && first.GetMeasure2().size() == second.GetMeasure2().size() && first.GetMeasure2().containsAll((Collection) second.GetMeasure2()))
			{
				Log.log((Priority) Level.INFO, (object) "Exiting chkUnitSEqual,  of UnitValidator.");
				return true;
			}
			Log.log((Priority) Level.INFO, (object) "Exiting chkUnitSEqual,  of UnitValidator.");
			return false;
		}

		/// <summary>
		/// Returns true only when the namespace attribute map has an xmlns key, the default
		/// declaration, mapped to the XBRL 2003 instance namespace. The loop breaks on that match;
		/// otherwise it returns false once the keys run out.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool CheckDefaultNamespace(QueryContext queryContext)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkDefaultNameSpace,  of UnitValidator.");
			Iterator prefixes = queryContext.NamespaceAttributes.keySet().iterator();
			while (true)
			{
				if (!prefixes.hasNext())
				{
					Log.log((Priority) Level.INFO, (object) "Exiting chkDefaultNameSpace,  of UnitValidator.");
					return false;
				}
				string prefix = (string) prefixes.next();
				string namespaceUri = (string) queryContext.NamespaceAttributes.@get((object) prefix);
				if (String.instancehelper_equals(prefix, (object) "xmlns") && String.instancehelper_equals(namespaceUri, (object) "http://www.xbrl.org/2003/instance"))
				{
					break;
				}
			}
			Log.log((Priority) Level.INFO, (object) "Exiting chkDefaultNameSpace,  of UnitValidator.");
			return true;
		}

		/// <summary>
		/// Counts the context's units whose measures equal this unit's, using the same
		/// size-and-containsAll rule as AreUnitsEqual. When the unit comes from the context's own
		/// list, as in ValidateUnitForCommonValidator, it matches itself, so a count above 1 means
		/// another unit has the same measures. Each flag decides on its own whether its error map
		/// receives a finding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckDuplicateUnits(Boolean checkFris, Boolean checkUsGaap, Unit unit, QueryContext queryContext, TreeMap frisErrors, TreeMap usGaapErrors)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkUnitSEqual method,which takes Unit and InstanceDocument as parameter, of UnitValidator");
			int equalCount = 0;
			ArrayList equalIds = new ArrayList();
			for (int index = 0; index < queryContext.Units().size(); index++)
			{
				if (unit.GetMeasure1().size() == ((Unit) queryContext.Units().@get(index)).GetMeasure1().size() && unit.GetMeasure1().containsAll((Collection) ((Unit) queryContext.Units().@get(index)).GetMeasure1()) && unit.GetMeasure2().size() == ((Unit) queryContext.Units().@get(index)).GetMeasure2().size() && unit.GetMeasure2().containsAll((Collection) ((Unit) queryContext.Units().@get(index)).GetMeasure2()))
				{
					equalCount++;
					((List) equalIds).add((object) ((Unit) queryContext.Units().@get(index)).GetUnitId());
				}
			}
			if (equalCount > 1)
			{
				if (checkFris.booleanValue())
				{
					// The message lists every matching id, such as [U1, U2], with nothing after
					// the separator. Because the caller runs this for every unit, two equal units
					// U1 and U2 each add a finding carrying that same list.
					ErrorModel.AddErrorCode("fris_2.7.1", frisErrors, new StringBuilder(" equal unit : ").append((object) equalIds).append('!').append('!').ToString());
				}
				if (checkUsGaap.booleanValue())
				{
					ErrorModel.AddErrorCode("60511", usGaapErrors, new StringBuilder(" equal unit : ").append((object) equalIds).append('!').append('!').ToString());
				}
				Log.log((Priority) Level.INFO, (object) "Exiting if statement chkUnitSEqual method,which takes Unit as parameter, of UnitValidator,return 1");
				return 1;
			}
			Log.log((Priority) Level.INFO, (object) "Exiting if statement chkUnitSEqual method,which takes Unit as parameter, of UnitValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Returns 1 for a unit with an empty divide value and no numerator or denominator
		/// measures, and 0 otherwise. This first test returns without the exit log.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckMeasure(Unit unit)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkMeasure method,which takes Unit as parameter, of UnitValidator");
			if (String.instancehelper_isEmpty(unit.GetDivide()) && unit.GetMeasure1().size() == 0 && unit.GetMeasure2().size() == 0)
			{
				return 1;
			}
			if (String.instancehelper_equals(unit.GetDivide(), (object) "") && unit.GetMeasure1().equals((object) ""))
			{
				Log.log((Priority) Level.INFO, (object) "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
				return 1;
			}
			if (unit.GetMeasure1().equals((object) "") && unit.GetMeasure2().equals((object) ""))
			{
				Log.log((Priority) Level.INFO, (object) "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
				return 1;
			}
			Log.log((Priority) Level.INFO, (object) "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Returns 1 for an empty id, 2 when more than one unit in the context carries the same id,
		/// and 0 otherwise. The unit's own entry is counted, so an id used by exactly two units
		/// gives a count of 2 and is reported for both units.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckId(Unit unit, QueryContext queryContext)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkID method,which takes Unit and InstanceDocument as parameters, of UnitValidator");
			int sameIdCount = 0;
			if (String.instancehelper_equals(unit.GetUnitId(), (object) ""))
			{
				Log.log((Priority) Level.INFO, (object) "Exiting if statement  chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 1");
				return 1;
			}
			for (int index = 0; index < queryContext.Units().size(); index++)
			{
				if (String.instancehelper_equals(unit.GetUnitId(), (object) ((Unit) queryContext.Units().@get(index)).GetUnitId()))
				{
					sameIdCount++;
				}
			}
			if (sameIdCount > 1)
			{
				Log.log((Priority) Level.INFO, (object) "Exiting if statement  chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 2");
				return 2;
			}
			Log.log((Priority) Level.INFO, (object) "Exiting if statement chkID method,which takes Unit and InstanceDocument as parameter, of UnitValidator,return 0");
			return 0;
		}

		/// <summary>
		/// Checks only units whose divide value is exactly xbrli:divide; any other value, including
		/// a different prefix, returns 0. The tests run in order. An empty numerator or denominator
		/// string gives 1, no numerator measures gives 2, and numerator and denominator lists equal
		/// element by element gives 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckDivide(Unit unit)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkDivide method,which takes Unit as parameter, of UnitValidator");
			if (String.instancehelper_equals(unit.GetDivide(), (object) "xbrli:divide"))
			{
				if (String.instancehelper_equals(unit.GetNumerator(), (object) "") || String.instancehelper_equals(unit.GetDenominator(), (object) ""))
				{
					Log.log((Priority) Level.INFO, (object) "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 1");
					return 1;
				}
				if (unit.GetMeasure1().isEmpty())
				{
					Log.log((Priority) Level.INFO, (object) "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 2");
					return 2;
				}
				// List equality is ordered, so numerator [a, b] over denominator [b, a] does not
				// return 3; CompareDenominatorNumerator reports that overlap instead.
				if (unit.GetMeasure1().equals((object) unit.GetMeasure2()))
				{
					Log.log((Priority) Level.INFO, (object) "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 3");
					return 3;
				}
			}
			Log.log((Priority) Level.INFO, (object) "Exiting if statement chkDivide method,which takes Unit as parameter, of UnitValidator,return 0");
			return 0;
		}

		/// <summary>
		/// A unit counts as used if its id equals the content of any element in Facts, or the
		/// content of any child of an element in Tuples. Returns 1 only when neither list has a
		/// match.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckUnusedUnit(Unit unit, QueryContext queryContext)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator");
			// Each fact's content is compared with the unit id as exact text.
			for (int index = 0; index < queryContext.Facts().size(); index++)
			{
				if (String.instancehelper_equals(unit.GetUnitId(), (object) ((Element) queryContext.Facts().@get(index)).GetContent()))
				{
					Log.log((Priority) Level.INFO, (object) "Exiting if statement chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator,return 0");
					return 0;
				}
			}
			// Only direct children of each tuple are searched; elements nested deeper inside a
			// child are not visited.
			for (int index = 0; index < queryContext.Tuples().size(); index++)
			{
				for (int childIndex = 0; childIndex < ((Element) queryContext.Tuples().@get(index)).GetChildren().size(); childIndex++)
				{
					if (String.instancehelper_equals(unit.GetUnitId(), (object) ((Element) ((Element) queryContext.Tuples().@get(index)).GetChildren().@get(childIndex)).GetContent()))
					{
						Log.log((Priority) Level.INFO, (object) "Exiting if statement chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator,return 0");
						return 0;
					}
				}
			}
			Log.log((Priority) Level.INFO, (object) "Exiting if statement chkUnUsedUnit method,which takes Unit as parameter, of UnitValidator,return 1");
			return 1;
		}

		/// <summary>
		/// Returns 1 when any denominator measure also appears among the numerator measures.
		/// Returns 0 when there are no denominators or no overlap. The match is exact text, so
		/// iso4217:USD over USD is not reported, while iso4217:USD over iso4217:USD is.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CompareDenominatorNumerator(Unit unit)
		{
			Log.log((Priority) Level.INFO, (object) "Entering compareDenominatorNumerator,  of UnitValidator.");
			List numerators = unit.GetMeasure1();
			List denominators = unit.GetMeasure2();
			if (denominators != null && denominators.size() > 0)
			{
				for (int index = 0; index < denominators.size(); index++)
				{
					string measure = (string) denominators.@get(index);
					if (numerators.contains((object) measure))
					{
						Log.log((Priority) Level.INFO, (object) "Exiting compareDenominatorNumerator,  of UnitValidator.");
						return 1;
					}
				}
			}
			Log.log((Priority) Level.INFO, (object) "Exiting compareDenominatorNumerator,  of UnitValidator.");
			return 0;
		}

		/// <summary>
		/// Returns 1 when any numerator or denominator measure has a local part longer than 200
		/// bytes in UTF-8, and 0 otherwise. Each side stops at its first overlong measure. For
		/// example, iso4217: followed by 201 ASCII letters is 201 bytes and is reported, while 100
		/// two-byte characters make exactly 200 bytes and pass.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private int CheckMeasureLength(Unit unit)
		{
			Log.log((Priority) Level.INFO, (object) "Entering chkMeasureLength,  of UnitValidator.");
			List numerators = unit.GetMeasure1();
			List denominators = unit.GetMeasure2();
			int numeratorTooLong = 0;
			int denominatorTooLong = 0;
			try
			{
				int index;
				if (numerators.isEmpty())
				{
					numeratorTooLong = 0;
				}
				else
				{
					index = 0;
					for (; index < numerators.size(); index++)
					{
						// split takes a regular expression and drops trailing empty strings. So
						// a:b yields b, a:b:c yields only b, and a measure ending in a colon such
						// as a: yields [a] and is measured by its prefix.
						string[] parts = String.instancehelper_split((string) numerators.@get(index), ":");
						byte[] bytes = String.instancehelper_getBytes(parts.Length > 1 ? parts[1] : parts[0], "UTF-8");
						if (bytes.Length > 200)
						{
							numeratorTooLong = 1;
							break;
						}
					}
				}
				if (denominators.isEmpty())
				{
					denominatorTooLong = 0;
				}
				else
				{
					index = 0;
					for (; index < denominators.size(); index++)
					{
						string[] parts = String.instancehelper_split((string) denominators.@get(index), ":");
						byte[] bytes = String.instancehelper_getBytes(parts.Length > 1 ? parts[1] : parts[0], "UTF-8");
						if (bytes.Length > 200)
						{
							denominatorTooLong = 1;
							break;
						}
					}
				}
				// Returns 0 only when both flags are clear; otherwise control drops to the final
				// return 1.
				if (numeratorTooLong == 0 && denominatorTooLong == 0)
				{
					Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureLength,  of UnitValidator.");
					return 0;
				}
			}
			catch (UnsupportedEncodingException ex)
			{
				// An encoding failure counts as a finding and returns 1, as if a measure were too
				// long.
				Log.log((Priority) Level.ERROR, (object) "Error in chkMeasureLength method of UnitValidator:", ex);
				return 1;
			}
			Log.log((Priority) Level.INFO, (object) "Exiting chkMeasureLength,  of UnitValidator.");
			return 1;
		}

		/// <summary>
		/// Creates the class logger before any instance or static method of the class runs.
		/// </summary>
		static UnitValidator()
		{
			Log = Logger.getLogger(ClassLiteral<UnitValidator>.Value);
		}

		/// <summary>
		/// Stores the LocalDao whose Context() supplies the QueryContext on every Validate call.
		/// ValidateUnitForCommonValidator also reads its IsFris and IsUsGaap flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UnitValidator(LocalDao dao)
		{
			Log.log((Priority) Level.INFO, (object) "Entering constructor method of UnitValidator");
			this.PendingMessage = "";
			this.CachedCode = "";
			this.ScratchText = "";
			this.BufferedNote = "";
			this.Remark = "";
			this.Description = "";
			this.Context = dao;
			Log.log((Priority) Level.INFO, (object) "Exiting constructor method of UnitValidator");
		}

		/// <summary>
		/// Runs only the duplicate-measure check. IsFris enables the fris finding and IsUsGaap
		/// enables the 60511 finding.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateUnitForCommonValidator(HashMap frisErrorFiles, HashMap usGaapErrorFiles)
		{
			Log.log((Priority) Level.INFO, (object) "Entering validateUnitForCommonValidator method of UnitValidator");
			try
			{
				QueryContext queryContext = this.Context.Context();
				List units = queryContext.Units();
				TreeMap frisErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), frisErrorFiles);
				TreeMap usGaapErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), usGaapErrorFiles);
				for (int index = 0; index < units.size(); index++)
				{
					// The flags are read again for each unit and boxed to match
					// CheckDuplicateUnits' parameters; its return value is not used.
					this.CheckDuplicateUnits(java.lang.Boolean.valueOf(this.Context.IsFris()), java.lang.Boolean.valueOf(this.Context.IsUsGaap()), (Unit) units.@get(index), queryContext, frisErrors, usGaapErrors);
				}
			}
			catch (System.Exception ex)
			{
				// Any exception stops the loop, and findings already added for earlier units
				// remain. The exception is logged and printed, not rethrown.
				Log.log((Priority) Level.ERROR, (object) "Error in validateUnitForCommonValidator method of UnitValidator:", ex);
				Throwable.instancehelper_printStackTrace(ex);
			}
			Log.log((Priority) Level.INFO, (object) "Exiting validateUnitForCommonValidator method of UnitValidator");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateUnit(HashMap errorFiles)
		{
			Log.log((Priority) Level.INFO, (object) "Entering validateUnit method of FRISValidator...");
			try
			{
				QueryContext queryContext = this.Context.Context();
				List units = queryContext.Units();
				TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(queryContext.Name()), errorFiles);
				for (int index = 0; index < units.size(); index++)
				{
					// Each unit that no fact and no tuple child refers to gets fris_2.7.2, with id
					// and line as the message.
					if (this.CheckUnusedUnit((Unit) units.@get(index), queryContext) == 1)
					{
						ErrorModel.AddErrorCode("fris_2.7.2", errors, new StringBuilder().append((object) ((Unit) units.@get(index)).GetUnitId()).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
					}
				}
			}
			catch (System.Exception ex)
			{
				Log.log((Priority) Level.ERROR, (object) "Error in validateUnit method of FRISValidator:", ex);
				Throwable.instancehelper_printStackTrace(ex);
			}
			Log.log((Priority) Level.INFO, (object) "Exiting validateUnit method of FRISValidator.");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateUnitForXbrl(HashMap errorFiles)
		{
			Log.log((Priority) Level.INFO, (object) "Entering validateUnitForXBRL of UnitValidator");
			// Units and the error map are fetched outside the try, so a failure here propagates to
			// the caller instead of being logged.
			List units = this.Context.Context().Units();
			TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.Context.Context().Name()), errorFiles);
			try
			{
				// The checks are independent. One unit can collect an id finding, a measure
				// finding, a divide finding and a denominator finding in the same pass, each with
				// id and line as the message.
				for (int index = 0; index < units.size(); index++)
				{
					// A result of 1 maps to xbrl_unit_0 for an empty id, and 2 maps to xbrl_unit_1
					// for an id shared with another unit.
					int result = this.CheckId((Unit) units.@get(index), this.Context.Context());
					if (result == 1)
					{
						ErrorModel.AddErrorCode("xbrl_unit_0", errors, new StringBuilder().append((object) ((Unit) units.@get(index)).GetUnitId()).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
					}
					else
					{
						if (result == 2)
						{
							ErrorModel.AddErrorCode("xbrl_unit_1", errors, new StringBuilder().append((object) ((Unit) units.@get(index)).GetUnitId()).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
						}
					}
					if (this.CheckMeasure((Unit) units.@get(index)) == 1)
					{
						ErrorModel.AddErrorCode("xbrl_unit_2", errors, new StringBuilder().append((object) ((Unit) units.@get(index)).GetUnitId()).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
					}
					// CheckDivide codes 1, 2 and 3 map to xbrl_unit_3, xbrl_unit_4 and
					// xbrl_unit_5; a result of 0 adds nothing.
					result = this.CheckDivide((Unit) units.@get(index));
					if (result == 1)
					{
						ErrorModel.AddErrorCode("xbrl_unit_3", errors, new StringBuilder().append((object) ((Unit) units.@get(index)).GetUnitId()).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
					}
					else
					{
						if (result == 2)
						{
							ErrorModel.AddErrorCode("xbrl_unit_4", errors, new StringBuilder().append((object) ((Unit) units.@get(index)).GetUnitId()).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
						}
						else
						{
							if (result == 3)
							{
								ErrorModel.AddErrorCode("xbrl_unit_5", errors, new StringBuilder().append((object) ((Unit) units.@get(index)).GetUnitId()).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
							}
						}
					}
					result = this.CompareDenominatorNumerator((Unit) units.@get(index));
					if (result == 1)
					{
						ErrorModel.AddErrorCode("xbrl_measure_denominator", errors, new StringBuilder().append((object) ((Unit) units.@get(index)).GetUnitId()).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
					}
				}
			}
			catch (System.Exception ex)
			{
				// The exception object is not passed to the log here, so only printStackTrace
				// records its details.
				Log.log((Priority) Level.ERROR, (object) "Error in validateUnitForXBRL of UnitValidator");
				Throwable.instancehelper_printStackTrace(ex);
			}
			Log.log((Priority) Level.INFO, (object) "Exiting validateUnitForXBRL of UnitValidator");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void ValidateUnitForUsGaap(HashMap errorFiles)
		{
			// There is no try block, so an exception from any check propagates to the caller, and
			// findings for earlier units stay in the map.
			Log.log((Priority) Level.INFO, (object) "Entering validateUnitForUSGAAP of UnitValidator");
			TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.Context.Context().Name()), errorFiles);
			List units = this.Context.Context().Units();
			List elements = this.Context.Context().Facts();
			for (int index = 0; index < units.size(); index++)
			{
				if (this.CheckMeasureLength((Unit) units.@get(index)) == 1)
				{
					// This message appends the Unit object itself rather than GetUnitId, so its
					// text is the Unit's string form.
					ErrorModel.AddErrorCode("60536", errors, new StringBuilder().append((object) units.@get(index)).append('!').append('!').append(((Unit) units.@get(index)).GetLine()).ToString());
				}
				// Selects currency-per-currency units, where the first numerator and the first
				// denominator both start with iso4217:, for example iso4217:USD over iso4217:EUR.
				// Only the first element of each list is inspected.
				if (((Unit) units.@get(index)).GetMeasure2().size() > 0 && (string) ((Unit) units.@get(index)).GetMeasure2().@get(0) != null && !String.instancehelper_equals((string) ((Unit) units.@get(index)).GetMeasure2().@get(0), (object) "") && String.instancehelper_startsWith((string) ((Unit) units.@get(index)).GetMeasure2().@get(0), "iso4217:") && ((Unit) units.@get(index)).GetMeasure1().size() > 0 && !String.instancehelper_equals((string) ((Unit) units.@get(index)).GetMeasure1().@get(0), (object) "") && String.instancehelper_startsWith((string) ((Unit) units.@get(index)).GetMeasure1().@get(0), "iso4217:"))
				{
					for (int elementIndex = 0; elementIndex < elements.size(); elementIndex++)
					{
						// Reports each fact whose content refers to this unit but whose schema
						// data type, compared ignoring case, is not xbrli:pureItemType. Each such
						// fact gets its own 60815 finding carrying its name, text and line.
						if (String.instancehelper_equals(((Element) elements.@get(elementIndex)).GetContent(), (object) ((Unit) units.@get(index)).GetUnitId()) && !String.instancehelper_equalsIgnoreCase(((Element) elements.@get(elementIndex)).GetDocument().GetDataType(), "xbrli:pureItemType"))
						{
							ErrorModel.AddErrorCode("60815", errors, new StringBuilder().append((object) "id = ").append(((Element) elements.@get(elementIndex)).GetName()).append((object) " Reportvalue = ").append(((Element) elements.@get(elementIndex)).GetText()).append('!').append('!').append(((Element) elements.@get(elementIndex)).GetLine()).ToString());
						}
					}
				}
			}
			Log.log((Priority) Level.INFO, (object) "Exiting validateUnitForUSGAAP of UnitValidator");
		}

		/// <summary>
		/// Both constructors set the six string fields to empty text.
		/// </summary>
		internal string PendingMessage;

		internal string CachedCode;

		internal string ScratchText;

		internal string BufferedNote;

		internal string Remark;

		internal string Description;

		/// <summary>
		/// Supplies the QueryContext and the IsFris and IsUsGaap flags; only the LocalDao
		/// constructor sets it.
		/// </summary>
		internal LocalDao Context;

		/// <summary>
		/// Class-wide log4j logger, assigned in the static constructor.
		/// </summary>
		private static Logger Log;
	}
}
