/*
 * Checks that the unit a numeric fact points to fits the item type of that fact's concept, and
 * flattens nested fact elements into a list. CheckMeasure finds the concept by local name in the
 * schema documents and reads its substitution group. If that group has no "xbrli:" prefix, it is
 * resolved through TypeResolver. The method then branches on the type's suffix. Each branch scans
 * queryContext's units for the one whose id equals the element's content and writes error codes
 * into errorMap. warningMap is never written here.
 */
using System;
using synobex.xbrl.validator.ElementValidators;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.lang;
using java.util;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator
	{
		/// <summary>
		/// The monetary branch does not return, while the shares, per-share and pure/percent
		/// branches do. Each error message ends with "!!" and a line number.
		/// </summary>
		private void CheckMeasure(Element element, QueryContext queryContext, TreeMap errorMap, TreeMap warningMap)
		{
			InsElementValidator.logger.log(Level.INFO, "Entering chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");
			// Schema documents are searched in list order, and the first document that holds the
			// concept wins because of the break below.
			List list = this.dataAccess.SchemaDocuments();
			UnitValidator.RunStaticInit();
			UnitValidator unitValidator = new UnitValidator();
			// If no schema holds the concept, text stays empty and is still passed to
			// TypeResolver.
			string text = "";
			string text2 = element.GetName();
			ConceptItem conceptItem = new ConceptItem();
			string s;
			// Only the local part is used for lookup, for example "p:Cash" becomes "Cash".
			if (text2.Contains(":"))
			{
				s = text2.Substring(text2.IndexOf(':') + 1);
			}
			else
			{
				s = text2;
			}
			conceptItem.SetName(s);
			for (int i = 0; i < list.size(); i++)
			{
				// The probe ConceptItem carries only a name, so whether indexOf finds a match
				// depends on how ConceptItem defines equals.
				int num = ((Document)list.get(i)).Elements().indexOf(conceptItem);
				if (num != -1)
				{
					text = ((ConceptItem)((Document)list.get(i)).Elements().get(num)).GetSubstitutionGroup();
					break;
				}
			}
			// Substitution groups already in the xbrli namespace are used unchanged.
			if (!text.Contains("xbrli:"))
			{
				text = TypeResolver.ResolveType(text, this.dataAccess);
			}
			if (text.EndsWith(":monetaryItemType", StringComparison.Ordinal) && this.dataAccess.IsXbrl())
			{
				for (int i = 0; i < queryContext.Units().size(); i++)
				{
					Unit unit = (Unit)queryContext.Units().get(i);
					if (element.GetContent().Equals(unit.GetUnitId()))
					{
						// When the unit-level CheckMeasure returns 1, the fact gets xbrl_measure
						// and the currency tests below are skipped.
						int num2 = this.CheckMeasure(unit);
						if (num2 == 1)
						{
							InsElementValidator.logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
							ErrorModel.AddErrorCode("xbrl_measure", errorMap, "id = " + element.GetNamespaceUri() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
						}
						else
						{
							// num3 records a currency or custom-tag match in measure1, and num4
							// records the same for measure2.
							int num3 = 0;
							int num4 = 0;
							// With no divide, measure1 must hold the "iso4217:"-prefixed code.
							// With a divide, the bare code also counts on each side.
							if (unit.GetDivide().Equals(""))
							{
								for (int num5 = 0; num5 < SharedDAO.getArrCurrencyCode().size(); num5++)
								{
									if (unit.GetMeasure1().contains("iso4217:" + (string)SharedDAO.getArrCurrencyCode().get(num5)) || this.CheckCustomMeasureTag(unit.GetMeasure1(), queryContext))
									{
										num3 = 1;
										InsElementValidator.logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
									}
								}
							}
							else if (!unit.GetDivide().Equals(""))
							{
								for (int num5 = 0; num5 < SharedDAO.getArrCurrencyCode().size(); num5++)
								{
									if (unit.GetMeasure1().contains("iso4217:" + (string)SharedDAO.getArrCurrencyCode().get(num5)) || unit.GetMeasure1().contains((string)SharedDAO.getArrCurrencyCode().get(num5)) || this.CheckCustomMeasureTag(unit.GetMeasure1(), queryContext))
									{
										num3 = 1;
									}
									if (unit.GetMeasure2().contains("iso4217:" + (string)SharedDAO.getArrCurrencyCode().get(num5)) || unit.GetMeasure2().contains((string)SharedDAO.getArrCurrencyCode().get(num5)) || this.CheckCustomMeasureTag(unit.GetMeasure2(), queryContext))
									{
										num4 = 1;
									}
								}
							}
							if (num3 != 0 && num4 != 0)
							{
								InsElementValidator.logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
							}
							// A divided unit errors only when neither side matched. For example,
							// measure1 "iso4217:USD" over an unmatched measure2 raises no error.
							if (!unit.GetDivide().Equals("") && num3 == 0 && num4 == 0)
							{
								ErrorModel.AddErrorCode("xbrl_measure1", errorMap, "unit = " + unit.GetUnitId() + " fact = " + element.GetName() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
							}
							// An undivided unit errors whenever measure1 had no currency or
							// custom-tag match.
							if (unit.GetDivide().Equals("") && num3 == 0)
							{
								ErrorModel.AddErrorCode("xbrl_measure1", errorMap, "unit = " + unit.GetUnitId() + " fact = " + element.GetName() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
							}
						}
					}
				}
				InsElementValidator.logger.log(Level.INFO, "Exiting chkMeasure method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");
			}
			// For shares, a failed unit-level check gives xbrl_measure2. Otherwise a
			// CheckMeasureType result of 1 gives xbrl_measure3. The return ends the method.
			if (text.EndsWith(":sharesItemType", StringComparison.Ordinal) && this.dataAccess.IsXbrl())
			{
				for (int i = 0; i < queryContext.Units().size(); i++)
				{
					Unit unit = (Unit)queryContext.Units().get(i);
					if (element.GetContent().Equals(unit.GetUnitId()))
					{
						if (this.CheckMeasure(unit) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_measure2", errorMap, "id = " + element.GetNamespaceUri() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
						}
						else if (unitValidator.CheckMeasureType(unit, queryContext) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_measure3", errorMap, "id = " + element.GetNamespaceUri() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
						}
					}
				}
				return;
			}
			if (text.EndsWith(":perShareItemType", StringComparison.Ordinal))
			{
				for (int i = 0; i < queryContext.Units().size(); i++)
				{
					Unit unit = (Unit)queryContext.Units().get(i);
					if (element.GetContent().Equals(unit.GetUnitId()))
					{
						// Unlike the shares branch, the IsXbrl test is inside each condition,
						// so the ISO check below runs even when IsXbrl is false.
						if (this.CheckMeasure(unit) == 1 && this.dataAccess.IsXbrl())
						{
							ErrorModel.AddErrorCode("xbrl_measure2", errorMap, "id = " + element.GetNamespaceUri() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
						}
						else if (unitValidator.CheckMeasureType(unit, queryContext) == 1 && this.dataAccess.IsXbrl())
						{
							ErrorModel.AddErrorCode("xbrl_measure4", errorMap, "id = " + element.GetNamespaceUri() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
						}
						// This check stands outside the if/else-if chain, so one unit can add both
						// a measure error and xbrl_unit_iso. The message uses the unit's id and
						// line, not the fact's.
						if (unitValidator.CheckIsoMeasure(unit) == 1)
						{
							ErrorModel.AddErrorCode("xbrl_unit_iso", errorMap, java.lang.String.valueOf((object)unit.GetUnitId()) + "!!" + unit.GetLine());
						}
					}
				}
				return;
			}
			if (text.EndsWith(":percentItemType", StringComparison.Ordinal) || text.EndsWith(":pureItemType", StringComparison.Ordinal))
			{
				for (int i = 0; i < queryContext.Units().size(); i++)
				{
					Unit unit = (Unit)queryContext.Units().get(i);
					if (element.GetContent().Equals(unit.GetUnitId()))
					{
						// Only the first measure1 entry is read. It must be "xbrli:pure" or
						// "pure", and measure2 must be empty. So "pure" over "shares" is reported,
						// and so is "iso4217:EUR".
						if ((!((string)unit.GetMeasure1().get(0)).Equals("xbrli:pure") && !((string)unit.GetMeasure1().get(0)).Equals("pure")) || unit.GetMeasure2().size() != 0)
						{
							if (this.dataAccess.IsXbrl())
							{
								ErrorModel.AddErrorCode("xbrl_measure_pure", errorMap, "fact = " + element.GetName() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
							}
						}
					}
				}
				return;
			}
			// This is the last type tested, so no return is needed. Types matching no suffix fall
			// through with no check.
			if (text.EndsWith(":integerItemType", StringComparison.Ordinal))
			{
				for (int i = 0; i < queryContext.Units().size(); i++)
				{
					Unit unit = (Unit)queryContext.Units().get(i);
					if (element.GetContent().Equals(unit.GetUnitId()))
					{
						// The prefix is stripped before looking the code up in the shared currency
						// list, so "iso4217:EUR" is tested as "EUR".
						string text6 = (string)unit.GetMeasure1().get(0);
						string str;
						if (text6.Contains(":"))
						{
							str = ((string)unit.GetMeasure1().get(0)).Substring(((string)unit.GetMeasure1().get(0)).IndexOf(":", StringComparison.Ordinal) + 1);
						}
						else
						{
							str = (string)unit.GetMeasure1().get(0);
						}
						if (SharedDAO.getArrCurrencyCode().contains(str) && this.dataAccess.IsXbrl())
						{
							ErrorModel.AddErrorCode("xbrl_fact_8", errorMap, "fact = " + element.GetName() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
						}
						// measure2 is checked separately, so a unit with a currency on both sides
						// adds xbrl_fact_8 twice.
						if (unit.GetMeasure2().size() > 0)
						{
							string text7 = (string)unit.GetMeasure2().get(0);
							if (text7.Contains(":"))
							{
								str = ((string)unit.GetMeasure2().get(0)).Substring(((string)unit.GetMeasure2().get(0)).IndexOf(":", StringComparison.Ordinal) + 1);
							}
							else
							{
								str = (string)unit.GetMeasure2().get(0);
							}
							if (SharedDAO.getArrCurrencyCode().contains(str) && this.dataAccess.IsXbrl())
							{
								ErrorModel.AddErrorCode("xbrl_fact_8", errorMap, "fact = " + element.GetName() + " Reportvalue = " + element.GetText() + "!!" + element.GetLine());
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Walks the children depth-first. A child whose GetSequence() is 1 is not added itself;
		/// its own children are flattened in its place. Every other child is appended to facts,
		/// which is changed in place, in child order.
		/// </summary>
		private void FlattenFacts(Element element, List facts)
		{
			for (int i = 0; i < element.GetChildren().size(); i++)
			{
				if (((Element)element.GetChildren().get(i)).GetSequence() == 1)
				{
					this.FlattenFacts((Element)element.GetChildren().get(i), facts);
				}
				else
				{
					facts.add((Element)element.GetChildren().get(i));
				}
			}
		}
	}
}
