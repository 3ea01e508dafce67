/*
 * Checks that the unit referenced by an XBRL fact suits its concept's item type, returning 1 when
 * inconsistent and 0 otherwise. The element's name, with ':' turned into '_', is looked up in the
 * loaded documents to get the concept and its substitution group. The group selects a rule
 * (percent, per-share, or a list of UTR unit names) that is applied to the numerator and
 * denominator measures of the context unit whose id equals the element's content. ContainsUtrUnit
 * does the UTR name matching for the list-based types.
 */
using synobex.xbrl.validator.dao;
using java.util;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : java.lang.Object
	{
		private int CheckUnitRefConsistency(Element element, QueryContext context, List documents)
		{
			logger.info("Entering chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator.");
			// Only the code is set here, so this object acts as a search key for contains and
			// indexOf below.
			ConceptItem concept = new ConceptItem();
			string code = element.GetName();
			code = code.Replace(":", "_");
			concept.SetCode(code);
			int numeratorValid = 1;
			int denominatorValid = 1;
			try
			{
				// Takes the first document whose element list holds a match; if none does, the key
				// object itself is used further on.
				for (int i = 0; i < documents.size(); i++)
				{
					Document document = (Document)documents.get(i);
					if (document.Elements().contains(concept))
					{
						concept = (ConceptItem)document.Elements().get(document.Elements().indexOf(concept));
						break;
					}
				}

				string substitutionGroup = concept.GetSubstitutionGroup();
				// Groups are matched by substring, and the branch order decides which rule a group
				// containing several of these names gets.
				if (substitutionGroup.Contains("percentItemType"))
				{
					for (int i = 0; i < context.Units().size(); i++)
					{
						Unit unit = (Unit)context.Units().get(i);
						// Only the unit whose id equals the fact's content is checked; if no unit
						// matches, the loops end and the method returns 0.
						if (!unit.GetUnitId().Equals((object)element.GetContent()))
						{
							continue;
						}
						List numerators = unit.GetMeasure1();
						List denominators = unit.GetMeasure2();
						// An empty measure list keeps its flag at 1, so only a non-empty list can
						// fail here.
						if (!numerators.isEmpty())
						{
							numeratorValid = CheckUnits(numerators) ? 1 : 0;
						}
						if (!denominators.isEmpty())
						{
							denominatorValid = CheckUnits(denominators) ? 1 : 0;
						}
						logger.info("Exiting chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator.");
						// Fails (1) when CheckUnits rejects either the numerator or the
						// denominator list.
						return (numeratorValid == 0 || denominatorValid == 0) ? 1 : 0;
					}
				}
				else if (substitutionGroup.Contains("perShareItemType"))
				{
					// Both flags start failed and must be proven by a matching measure.
					numeratorValid = 0;
					denominatorValid = 0;
					for (int i = 0; i < context.Units().size(); i++)
					{
						Unit unit = (Unit)context.Units().get(i);
						if (!unit.GetUnitId().Equals((object)element.GetContent()))
						{
							continue;
						}
						List numerators = unit.GetMeasure1();
						List denominators = unit.GetMeasure2();
						// Per-share values need both a numerator and a denominator.
						if (numerators.isEmpty() || denominators.isEmpty())
						{
							logger.info("Exiting chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator.");
							return 1;
						}
						for (int k = 0; k < denominators.size(); k++)
						{
							string[] parts = ((string)denominators.get(k)).Split(':');
							if (parts[0].Equals("xbrli") && parts[1].Equals("shares"))
							{
								denominatorValid = 1;
								break;
							}
						}
						for (int k = 0; k < numerators.size(); k++)
						{
							string[] parts = ((string)numerators.get(k)).Split(':');
							// The numerator must be an iso4217 measure whose code appears in the
							// list from SharedDAO, e.g. "iso4217:USD" with "USD" present.
							if (parts[0].Equals("iso4217") && SharedDAO.getArrCurrencyCode().contains(parts[1]))
							{
								numeratorValid = 1;
								break;
							}
						}
						logger.info("Exiting chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator.");
						return (denominatorValid != 0 && numeratorValid != 0) ? 0 : 1;
					}
				}
				else
				{
					string[] allowedUnits = null;
					// Matching is case-insensitive unless a branch turns it off: area and volume
					// names must match exactly.
					bool ignoreCase = true;
					// This flag only controls one log line; an empty denominator counts as valid
					// either way.
					bool logOnEmptyDenominator = true;
					if (substitutionGroup.Contains("areaItemType"))
					{
						allowedUnits = new string[] { "sqft", "sqyd", "sqmi", "A", "sqm", "sqkm", "sqemi", "acre", "ha" };
						ignoreCase = false;
					}
					else if (substitutionGroup.Contains("volumeItemType"))
					{
						allowedUnits = new string[] { "l", "m3", "ft3", "gal", "cf", "Mcf", "MMcf", "bbl", "MBbls", "MMbbls", "MMBbls" };
						ignoreCase = false;
					}
					else if (substitutionGroup.Contains("massItemType"))
					{
						allowedUnits = new string[] { "g", "kg", "t", "oz", "lb" };
					}
					else if (substitutionGroup.Contains("energyItemType"))
					{
						allowedUnits = new string[] { "j", "kj", "mj", "MMBoe", "Boe", "kWh", "Mcfe", "ft_lb", "MBoe", "Btu" };
						logOnEmptyDenominator = false;
					}
					else if (substitutionGroup.Contains("powerItemType"))
					{
						allowedUnits = new string[] { "hp", "tw", "gw", "kw", "w", "MW" };
						logOnEmptyDenominator = false;
					}
					else if (substitutionGroup.Contains("lengthItemType"))
					{
						allowedUnits = new string[] { "mm", "cm", "m", "km", "in", "ft", "yd", "nmi", "mi" };
						logOnEmptyDenominator = false;
					}
					else if (substitutionGroup.Contains("memoryItemType"))
					{
						allowedUnits = new string[] { "b", "mb", "gb", "tb" };
					}

					// A group that matches none of the names above leaves this null and falls
					// through to return 0.
					if (allowedUnits != null)
					{
						numeratorValid = 0;
						denominatorValid = 0;
						for (int i = 0; i < context.Units().size(); i++)
						{
							Unit unit = (Unit)context.Units().get(i);
							if (!unit.GetUnitId().Equals((object)element.GetContent()))
							{
								continue;
							}
							List numerators = unit.GetMeasure1();
							List denominators = unit.GetMeasure2();
							// A unit with no numerator measures always fails.
							if (numerators.isEmpty())
							{
								logger.info("Exiting chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator.");
								return 1;
							}
							if (denominators.isEmpty())
							{
								if (logOnEmptyDenominator)
								{
									logger.info("Exiting chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator.");
								}
								denominatorValid = 1;
							}
							if (ContainsUtrUnit(numerators, allowedUnits, ignoreCase))
							{
								numeratorValid = 1;
							}
							if (ContainsUtrUnit(denominators, allowedUnits, ignoreCase))
							{
								denominatorValid = 1;
							}
							logger.info("Exiting chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator.");
							// Example: a mass fact with numerator "utr:KG" and no denominator
							// passes, since "KG" matches "kg" ignoring case; an area fact with
							// "utr:SQFT" fails, because "sqft" must match exactly.
							return (numeratorValid != 0 && denominatorValid != 0) ? 0 : 1;
						}
					}
				}
			}
			catch (System.Exception exception)
			{
				logger.error("Error in chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator:", exception);
				// Any exception during the checks is logged and reported as a failure.
				return 1;
			}
			logger.info("Exiting chkUnitRefToCheckConsistencyOfDataType method of InsElementValidator.");
			return 0;
		}

		/// <summary>
		/// Returns true when any measure has the prefix "utr" and its local name equals an allowed
		/// unit, compared case-insensitively if ignoreCase is set; measures with other prefixes are
		/// skipped.
		/// </summary>
		private static bool ContainsUtrUnit(List measures, string[] allowedUnits, bool ignoreCase)
		{
			for (int i = 0; i < measures.size(); i++)
			{
				string[] parts = ((string)measures.get(i)).Split(':');
				if (!parts[0].Equals("utr"))
				{
					continue;
				}
				foreach (string allowedUnit in allowedUnits)
				{
					bool matches = ignoreCase
						? parts[1].Equals(allowedUnit, System.StringComparison.OrdinalIgnoreCase)
						: parts[1].Equals(allowedUnit);
					if (matches)
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
