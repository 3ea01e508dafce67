/*
 * Checks one reported amount in an XBRL instance against the sum of its contributing child facts,
 * and also checks an element's decimals setting and unit reference. ValidateReportValue reads
 * encoded entries of the form "name~factor$text#flag". It scales and rounds each matching child
 * fact by its decimals setting and adds them up. It then compares the total with the reported
 * value, rounded the same way, and writes any mismatch to one or two error traces through
 * ErrorModel.AddErrorCode. CheckDecimals2 and CheckUnitRef return small integer codes instead of
 * writing errors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using synobex.xbrl.validator.datamodel;
using org.apache.log4j;
using java.util;
using java.io;
using synobex.xbrl.validator.dao;
using java.math;
using java.text;
using java.lang;
namespace synobex.xbrl.validator.ElementValidators
{
	public partial class InsElementValidator : global::java.lang.Object
	{
		/// <summary>
		/// Sums the child facts listed in reportValList that share the parent's context and unit,
		/// then compares the sum with reportedValue. On a mismatch it adds an "xbrl_reportvalue"
		/// entry to reportValerrorTrace. It may also add an "mca_reportvalue" entry to
		/// mcaerrortrace, depending on the suffix of the text after '$' in the first entry and on
		/// the statement-type facts found among the children. A duplicate child or a number parse
		/// failure changes the outcome.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ValidateReportValue(global::java.util.TreeMap reportValerrorTrace, global::java.util.TreeMap mcaerrortrace, string elId, string contextRef, global::java.math.BigDecimal reportedValue, global::java.util.ArrayList reportValList, synobex.xbrl.validator.dao.Element insElement1, global::java.util.List childElementsList)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator.");
			// One query context is shared by the context and unit comparisons for every child in
			// the loops below.
			global::synobex.xbrl.validator.dao.QueryContext currentInstance = dataAccess.Context();
			synobex.xbrl.validator.ElementValidators.UnitValidator unitValidator = new synobex.xbrl.validator.ElementValidators.UnitValidator();
			int returnVal = 0;
			// These stay null when the matching type fact is absent; they only choose which extra
			// MCA error, if any, is raised.
			string balanceSheetType = null, incomeStatementType = null, cashFlowStatementType = null;
			// The running total starts at 0 with scale 0; BigDecimal.add keeps the larger scale of
			// its operands, so the total ends with the finest scale used by any contribution.
			global::java.math.BigDecimal actualValue = new java.math.BigDecimal(0);
			// Set to 1 once any child actually contributes; without it a parent with no matching
			// children would always mismatch against the zero total.
			int flagFound = 0;
			synobex.xbrl.validator.ElementValidators.ContextValidator contextValidator = new synobex.xbrl.validator.ElementValidators.ContextValidator();
			// Up to 31 fraction digits with no grouping, so trailing zeros drop out of messages: a
			// value of 1234.50 prints as "1234.5".
			java.text.DecimalFormat numberFormatReportPeriod = new java.text.DecimalFormat("#.###############################");
			// A shallow copy of the child list; CheckDuplicateItem still receives the original
			// childElementsList.
			global::java.util.ArrayList childElementList = new global::java.util.ArrayList();
			global::java.util.ArrayList reportingVal = new global::java.util.ArrayList();
			((global::java.util.List)childElementList).addAll(childElementsList);
			// A probe whose name is reset for three lookups; contains and indexOf use Element's
			// equality, and only the first match's text is taken.
			synobex.xbrl.validator.dao.Element insElement = new synobex.xbrl.validator.dao.Element();
			insElement.SetName("in-ca:TypeOfBalanceSheet");
			if (((global::java.util.List)childElementList).contains(insElement))
			{
				// indexOf returns the index of the first matching element only
				balanceSheetType = ((synobex.xbrl.validator.dao.Element)((global::java.util.List)childElementList).get(((global::java.util.List)childElementList).indexOf(insElement))).GetText();
			}
			insElement.SetName("in-ca:TypeOfIncomeStatement");
			if (((global::java.util.List)childElementList).contains(insElement))
			{
				incomeStatementType = ((synobex.xbrl.validator.dao.Element)((global::java.util.List)childElementList).get(((global::java.util.List)childElementList).indexOf(insElement))).GetText();
			}
			insElement.SetName("in-ca:TypeOfCashFlowStatement");
			if (((global::java.util.List)childElementList).contains(insElement))
			{
				cashFlowStatementType = ((synobex.xbrl.validator.dao.Element)((global::java.util.List)childElementList).get(((global::java.util.List)childElementList).indexOf(insElement))).GetText();
			}
			try
			{
				// Each entry is laid out as name~factor$text#flag. For example, "A~-1$R#1" gives
				// name "A", factor -1, text "R" and flag "1".
				for (int k = 0; k < reportValList.size(); k++)
				{
					string reportingElem = ((string)reportValList.get(k)).Substring(0, ((string)reportValList.get(k)).IndexOf('~'));
					double mulFactor = global::java.lang.Double.parseDouble(((string)reportValList.get(k)).Substring(((string)reportValList.get(k)).IndexOf('~') + 1, ((string)reportValList.get(k)).IndexOf('$') - ((string)reportValList.get(k)).IndexOf('~') - 1));
					// iterate through the reporting elements
					for (int l = 0; l < childElementList.size(); l++)
					{
						string reportingList = ((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetName();
						// Matches either the full child name or the part after its colon, so an
						// entry "Total" matches child "x:Total" as well as "Total".
						if (reportingElem.Equals(reportingList) || reportingElem.Equals((((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetName()).Substring((((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetName()).IndexOf(':') + 1)))
						{
							// A child counts only when its context and unit equal the parent's
							// (through ContextsEqual on the GetLocalName values and AreUnitsEqual
							// on the GetContent values) and its text is not empty.
							if (contextValidator.ContextsEqual(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetLocalName(), insElement1.GetLocalName(), currentInstance) && unitValidator.AreUnitsEqual(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetContent(), insElement1.GetContent(), currentInstance) && !((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetText().Equals(""))
							{
								// A duplicated child stops the whole check; returnVal then blocks
								// the mismatch test at the end, so no report-value error is raised
								// for this parent.
								if (CheckDuplicateItem((synobex.xbrl.validator.dao.Element)childElementList.get(l), dataAccess.Context(), childElementsList) == 1)
								{
									returnVal = 1;
									break;
								}
								else if (((string)reportValList.get(k)).Substring(((string)reportValList.get(k)).IndexOf('#') + 1).Equals("1"))
								{
									// Only entries whose flag after '#' is exactly "1" contribute;
									// each child's text is multiplied by the entry's factor.
									reportingVal.add(global::java.lang.Double.valueOf(global::java.lang.Double.parseDouble(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetText()) * mulFactor));
									// The prefix holds the decimals setting; "INF" means the
									// product is added unrounded, while any other value must parse
									// as an integer or a NumberFormatException ends the check.
									if (!((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetPrefix().Equals("INF"))
									{
										if (!((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetPrefix().Equals("INF") && global::java.lang.Integer.parseInt(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetPrefix()) >= 0)
										{
											// Positive decimals round to that many places with
											// HALF_EVEN: text "1234.565", factor 1, decimals "2"
											// gives 1234.56, because the tie goes to the even
											// digit.
											java.math.BigDecimal beforeRoundVal = new java.math.BigDecimal(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetText()).multiply(global::java.math.BigDecimal.valueOf(mulFactor));
											java.math.BigDecimal roundVal = beforeRoundVal.setScale(global::java.lang.Integer.parseInt(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetPrefix()), global::java.math.RoundingMode.HALF_EVEN);
											roundVal = roundVal.add(actualValue);
											actualValue = roundVal;
										}
										else if (!((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetPrefix().Equals("INF") && global::java.lang.Integer.parseInt(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetPrefix()) < 0)
										{
											// Negative decimals round to the left of the point:
											// text "1250", factor 1, decimals "-2" gives 1.2E+3
											// (1200), as the tie again goes to the even digit.
											java.math.BigDecimal roundNegVal = new java.math.BigDecimal(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetText()).multiply(global::java.math.BigDecimal.valueOf(mulFactor));
											java.math.BigDecimal roundValueNeg = roundNegVal.setScale(global::java.lang.Integer.parseInt(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetPrefix()), global::java.math.RoundingMode.HALF_EVEN);
											roundValueNeg = roundValueNeg.add(actualValue);
											actualValue = roundValueNeg;
										}
									}
									else
									{
										java.math.BigDecimal beforeRoundValInf = new java.math.BigDecimal(((synobex.xbrl.validator.dao.Element)childElementList.get(l)).GetText()).multiply(global::java.math.BigDecimal.valueOf(mulFactor));
										java.math.BigDecimal roundValInf = beforeRoundValInf;
										roundValInf = roundValInf.add(actualValue);
										actualValue = roundValInf;
									}
									// Marks that at least one flagged child was summed, whether
									// rounded or not.
									flagFound = 1;
								}
							}
						}
					}
					// Propagates the duplicate break from the inner loop so no later entry is
					// processed.
					if (returnVal != 0)
					{
						break;
					}
				}
				global::java.util.ArrayList contributingElements = new global::java.util.ArrayList();
				// Keeps the unrounded amount so the error message can show what the instance
				// actually reported.
				double reportedValueTemp = reportedValue.doubleValue();
				// Rounds the parent with its own decimals, exactly like the children, so that both
				// sides of the comparison use the same precision rule.
				if (!insElement1.GetPrefix().Equals("INF") && global::java.lang.Integer.parseInt(insElement1.GetPrefix()) >= 0)
				{
					reportedValue = reportedValue.setScale(global::java.lang.Integer.parseInt(insElement1.GetPrefix()), global::java.math.RoundingMode.HALF_EVEN);
				}
				else if (!insElement1.GetPrefix().Equals("INF") && global::java.lang.Integer.parseInt(insElement1.GetPrefix()) < 0)
				{
					reportedValue = reportedValue.setScale(global::java.lang.Integer.parseInt(insElement1.GetPrefix()), global::java.math.RoundingMode.HALF_EVEN);
				}
				// compareTo ignores scale, so 1200 and 1.2E+3 count as equal. An error needs no
				// duplicate, a real difference, at least one contribution and a non-empty entry
				// list.
				if (returnVal == 0 && reportedValue.compareTo(actualValue) != 0 && flagFound != 0 && reportValList.size() > 0)
				{
					// BigDecimal.valueOf(double) goes through the double's string form, so the
					// message shows the reported value as a double would print it, not rounded.
					reportedValue = global::java.math.BigDecimal.valueOf(reportedValueTemp);
					for (int i = 0; i < reportValList.size(); i++)
					{
						// Lists every entry's name, including those that had no matching child or
						// whose flag was not "1".
						contributingElements.add(((string)reportValList.get(i)).Substring(0, ((string)reportValList.get(i)).IndexOf('~')));
					}
					logger.log(global::org.apache.log4j.Level.INFO, "Exiting validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator, report error");
					// The extendedLink part is the text between '$' and '#' of the first entry
					// only; the source line of the parent follows the "!!" marker.
					global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_reportvalue", reportValerrorTrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + " child element = " + contributingElements + " contextRef = " + contextRef + " extendedLink = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1, ((string)reportValList.get(0)).IndexOf('#') - ((string)reportValList.get(0)).IndexOf('$') - 1) + " actual value = " + numberFormatReportPeriod.format(actualValue) + " report value in instance = " + numberFormatReportPeriod.format(reportedValue) + "!!" + insElement1.GetLine());
					// Each branch below tests the whole text after '$' in the first entry for a
					// suffix. Only the first branch that holds adds a single MCA error, with the
					// same message but the untrimmed text after '$'.
					if (((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1).EndsWith("QuarterlyFormatClause41Main") || ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1).EndsWith("QuarterlyFormatClause41Alternative"))
					{
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("mca_reportvalue", mcaerrortrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + " child element = " + contributingElements + " contextRef = " + contextRef + " extendedLink = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1) + " actual value = " + numberFormatReportPeriod.format(actualValue) + " report value in instance = " + numberFormatReportPeriod.format(reportedValue) + "!!" + insElement1.GetLine());
					}
					else if (balanceSheetType != null && balanceSheetType.Equals("Total assets and liabilities [Horizontal Format]") && ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1).EndsWith("SourcesAndApplicationOfFunds"))
					{
						// Pairs a declared horizontal balance sheet type with a role suffix of
						// SourcesAndApplicationOfFunds. The later branches cross the other type
						// texts and suffixes in the same way.
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("mca_reportvalue", mcaerrortrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + " child element = " + contributingElements + " contextRef = " + contextRef + " extendedLink = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1) + " actual value = " + numberFormatReportPeriod.format(actualValue) + " report value in instance = " + numberFormatReportPeriod.format(reportedValue) + "!!" + insElement1.GetLine());
					}
					else if (incomeStatementType != null && incomeStatementType.Equals("Main") && ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1).EndsWith("IncomeStatementAlternative"))
					{
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("mca_reportvalue", mcaerrortrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + " child element = " + contributingElements + " contextRef = " + contextRef + " extendedLink = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1) + " actual value = " + numberFormatReportPeriod.format(actualValue) + " report value in instance = " + numberFormatReportPeriod.format(reportedValue) + "!!" + insElement1.GetLine());
					}
					else if (cashFlowStatementType != null && cashFlowStatementType.Equals("Direct Method") && ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1).EndsWith("StatementOfCashFlowsIndirectMethod"))
					{
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("mca_reportvalue", mcaerrortrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + " child element = " + contributingElements + " contextRef = " + contextRef + " extendedLink = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1) + " actual value = " + numberFormatReportPeriod.format(actualValue) + " report value in instance = " + numberFormatReportPeriod.format(reportedValue) + "!!" + insElement1.GetLine());
					}
					else if (balanceSheetType != null && balanceSheetType.Equals("Sources and Application of Funds [Vertical Format]") && ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1).EndsWith("TotalAssetsLiabilities"))
					{
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("mca_reportvalue", mcaerrortrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + " child element = " + contributingElements + " contextRef = " + contextRef + " extendedLink = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1) + " actual value = " + numberFormatReportPeriod.format(actualValue) + " report value in instance = " + numberFormatReportPeriod.format(reportedValue) + "!!" + insElement1.GetLine());
					}
					else if (incomeStatementType != null && incomeStatementType.Equals("Alternative") && ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1).EndsWith("IncomeStatementMain"))
					{
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("mca_reportvalue", mcaerrortrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + " child element = " + contributingElements + " contextRef = " + contextRef + " extendedLink = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1) + " actual value = " + numberFormatReportPeriod.format(actualValue) + " report value in instance = " + numberFormatReportPeriod.format(reportedValue) + "!!" + insElement1.GetLine());
					}
					else if (cashFlowStatementType != null && cashFlowStatementType.Equals("Indirect Method") && ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1).EndsWith("StatementOfCashFlowsDirectMethod"))
					{
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("mca_reportvalue", mcaerrortrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + " child element = " + contributingElements + " contextRef = " + contextRef + " extendedLink = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1) + " actual value = " + numberFormatReportPeriod.format(actualValue) + " report value in instance = " + numberFormatReportPeriod.format(reportedValue) + "!!" + insElement1.GetLine());
					}
				}
				else
				{
					// No mismatch, a duplicate, or nothing contributed: nothing is recorded.
					logger.log(global::org.apache.log4j.Level.INFO, "Exiting validateReportValue method which takes two String, double & String ArrayList as parameter of InsElementValidator.");
				}
			}
			catch (global::java.lang.NumberFormatException e)
			{
				// Thrown by parseDouble, parseInt or the BigDecimal string constructor when a
				// factor, a fact's text or a decimals value is not numeric. Any contributions
				// already added are discarded.
				logger.log(global::org.apache.log4j.Level.ERROR, "Error in chkReportValue method of InsElementValidator:", e);
				e.printStackTrace();
				if (reportValList.size() > 0)
				{
					logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator,return 1");
					// A shorter error without values, named after the text after '$' of the first
					// entry; it is skipped for an empty entry list.
					global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_reportvalue", reportValerrorTrace, "element id = " + elId.Replace(':', '_') + " element name = " + elId.Substring(elId.IndexOf(':') + 1) + "extendedLink role = " + ((string)reportValList.get(0)).Substring(((string)reportValList.get(0)).IndexOf('$') + 1) + " contextRef = " + contextRef);
				}
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkReportValue method which takes InsElement as parameter,of InsElementValidator,return 0");
			}
		}
		/// <summary>
		/// Classifies the element's decimals setting. It returns 0 when GetLabel is "true" (without
		/// the exit log), 1 when the prefix is empty or the value mentions "precision", 3 for a
		/// fractional decimals value such as "2.5", and 0 otherwise.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int CheckDecimals2(synobex.xbrl.validator.dao.Element insElement1)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkDecimals method,which takes InsElement as parameter, of InsElementValidator");
			if (insElement1.GetLabel().Equals("true"))
			{
				return 0;
			}
			// Checked before the decimal test, so an element whose value mentions both "precision"
			// and "decimal" yields 1, and an empty prefix yields 1 whatever the value holds.
			if (insElement1.GetPrefix().Equals("") || insElement1.GetValue().Contains("precision"))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 1");
				return 1;
			}
			else if (insElement1.GetValue().Contains("decimal") && !insElement1.GetPrefix().Equals("INF") && (insElement1.GetPrefix().IndexOf('.') != -1))
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 3");
				return 3;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 0");
			return 0;
		}
		/// <summary>
		/// Checks the element's unit reference against the instance's units. It returns 1 for an
		/// empty reference, 0 when some unit id equals it, and 2 otherwise, including for a null
		/// reference or an instance with no units.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int CheckUnitRef(synobex.xbrl.validator.dao.Element insElement, synobex.xbrl.validator.dao.QueryContext instanceDoc)
		{
			logger.log(global::org.apache.log4j.Level.INFO, "Entering chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");
			int flag = 0;
			// A null reference skips the empty check and then never matches in the loop, so it
			// ends as 2, not 1.
			if (insElement.GetContent() != null)
			{
				if (insElement.GetContent().Equals(""))
				{
					logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
					return 1;
				}
			}
			// Linear scan that stops at the first unit whose id equals the reference text.
			for (int i = 0; i < instanceDoc.Units().size(); i++)
			{
				if (insElement.GetContent() != null)
				{
					if (insElement.GetContent().Equals(((synobex.xbrl.validator.dao.Unit)instanceDoc.Units().get(i)).GetUnitId()))
					{
						flag = 1;
						break;
					}
				}
			}
			// Reached with flag 0 when no unit id matched the reference.
			if (flag == 0)
			{
				logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");
				return 2;
			}
			logger.log(global::org.apache.log4j.Level.INFO, "Exiting chkUnitRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");
			return 0;
		}
	}
}
