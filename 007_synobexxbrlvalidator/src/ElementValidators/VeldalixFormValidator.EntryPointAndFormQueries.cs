/*
 * Runs XQuery checks over an XBRL instance and records each failure through ErrorModel into
 * this.errorLog. RunValidation is the static entry: it builds a validator, loads linkbase
 * documents from the DAO, prepares the queries and then hands the input to RunFormValidation. Each
 * query method here puts the CreateModuleImport text in front of its XQuery, runs it through
 * this.expression and walks the Saxon nodes it returns. The sum checks share one convention: a
 * query yields a marker element carrying the computed total, then the fact that disagrees with it,
 * and a parity flag plus a held total carry state from the first item to the second.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using ikvm.runtime;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.io;
using java.lang;
using java.util;
using java.util.regex;
using javax.xml.xpath;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.s9api;
using net.sf.saxon.xqj;
using net.sf.saxon.xqj.@override;
using org.xml.sax;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class VeldalixFormValidator : java.lang.Object
	{
		/// <summary>
		/// Filled on first use by GetCallerId and reused after that.
		/// </summary>
		private static CallerID callerId;

		/// <summary>
		/// Checks that each DemandAndTimeLiabilitiesInIndia fact equals the sum of the Deposits,
		/// Borrowings and OtherLiabilitiesIncludingProvisions facts that share its contextRef, and
		/// logs FormX_5 for each fact that does not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateDemandAndTimeLiabilities()
		{
			// num is the parity of the item stream: 0 means the next item is a total marker and 1
			// means it is the fact. text holds the last marker's total and goes back to "0" after
			// each report.
			int num = 0;
			string text = "0";
			try
			{
				// Within one context, sum() adds whichever components exist as decimals. With
				// Deposits 100, Borrowings 50 and OtherLiabilitiesIncludingProvisions 25 the sum
				// is 175, so a reported 170 yields <r total='175'/> followed by the fact, and a
				// reported 175 yields nothing. Casting two or more facts of one component in the
				// same context with xs:decimal raises an XQException.
				XQResultSequence xQResultSequence = this.expression.executeQuery(new StringBuilder(java.lang.String.valueOf(CreateModuleImport())).append("declare variable $cdocs external; \n").append("let $ele := validator:getInstaceElementTag($cdocs) \n").append("let $DemandAndTimeLiabilitiesInIndia := $ele[contains(name(),'DemandAndTimeLiabilitiesInIndia')] \n").append("for $i in $DemandAndTimeLiabilitiesInIndia \n").append("let $Deposits := $ele[ends-with(name(),':Deposits') and @contextRef = $i/@contextRef] \n").append("let $Borrowings := $ele[ends-with(name(),':Borrowings') and @contextRef = $i/@contextRef] \n").append("let $OtherLiabilitiesIncludingProvisions := $ele[ends-with(name(),':OtherLiabilitiesIncludingProvisions') and @contextRef = $i/@contextRef] \n").append("let $temp := sum((xs:decimal($Deposits),xs:decimal($Borrowings),xs:decimal($OtherLiabilitiesIncludingProvisions))) \n").append("return if(not(empty($Deposits or $Borrowings or $OtherLiabilitiesIncludingProvisions)) \n").append("and $temp != $i/xs:decimal(text())) \n").append("then(<r total='{$temp}'/>,$i) \n").append("else()").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string text2 = null;
					if (num == 0)
					{
						// The marker carries only the total attribute, and its string value
						// becomes the expected value in the message.
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						num = 1;
					}
					else
					{
						// The fact's contextRef is read only for the message, and text2 stays null
						// if the fact has none.
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
							if (nodeInfo3.getDisplayName().Contains("contextRef"))
							{
								text2 = nodeInfo3.getStringValue();
							}
						}
						num = 0;
						// The message ends with '!!' followed by the line number Saxon recorded
						// for the fact.
						ErrorModel.AddErrorCode("FormX_5", this.errorLog, new StringBuilder(java.lang.String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text2).append(" Reported Value : ").append(nodeInfo.getStringValue()).append(" Expected Value : ").append(text).append("!!").append(nodeInfo.getLineNumber()).toString());
						text = "0";
					}
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				// An XQException prints its trace and ends this check, and any errors logged
				// before it stay in the log.
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Logs FormX_Mandatory once for each list entry that has no usable fact in the instance.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReportMissingMandatoryFields()
		{
			try
			{
				// Entries are matched with name(), which compares lexical qualified names, so a
				// fact counts only when it is written with the in-veldalix-rep prefix. An entry is
				// returned, and so reported, when no element matches it or when none of the
				// matching elements has a text node.
				XQResultSequence xQResultSequence = this.expression.executeQuery(new StringBuilder(java.lang.String.valueOf(CreateModuleImport())).append("declare variable $cdocs external; \n").append("let $ele := validator:getInstaceElementTag($cdocs) \n").append("let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n").append("let $mandatory_list := <list> \n").append("<in-veldalix-rep:NetDemandTimeLiabilitiesAfterDeductionOfZeroReservePrescriptions/> \n").append("<in-veldalix-rep:PercentageOfCleanAdvances/> \n").append("<in-veldalix-rep:PercentageOfAdvancesToDeposits/> \n").append("<in-veldalix-rep:MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct/> \n").append("<in-veldalix-rep:Advances/> \n").append("<in-veldalix-rep:UnsecuredAdvances/> \n").append("<in-veldalix-rep:Deposits/> \n").append("<in-veldalix-rep:OtherForeignBillsPurchasedDiscountedPayableOutsideIndia/> \n").append("<in-veldalix-rep:OtherLiabilitiesIncludingProvisions/> \n").append("<in-veldalix-rep:SecuredAdvances/> \n").append("<in-veldalix-rep:AssetsInIndiaExcludingInterOfficeAdjustmentsAndCapitalisedExpenses/> \n").append("<in-veldalix-rep:SecuritiesApprovedUnderSection25OfBankingRegulationAct/> \n").append("<in-veldalix-rep:ForeignCurrencyLiabilitiesToBankingSystemInIndia/> \n").append("<in-veldalix-rep:ForeignCurrencyAssetsWithBankingSystemInIndia/> \n").append("<in-veldalix-rep:ForeignInvestmentsWithBankingSystemInIndia/> \n").append("<in-veldalix-rep:PaidupEquityShareCapital/> \n").append("<in-veldalix-rep:ReservesSurplus/> \n").append("<in-veldalix-rep:ReserveFund/> \n").append("<in-veldalix-rep:OtherReserves/> \n").append("<in-veldalix-rep:SecuritiesPremium/> \n").append("<in-veldalix-rep:Deposits/> \n").append("<in-veldalix-rep:CurrentDeposits/> \n").append("<in-veldalix-rep:CurrentDepositsFromBanks/> \n").append("<in-veldalix-rep:CurrentDepositsFromOthers/> \n").append("<in-veldalix-rep:SavingsBankDeposits/> \n").append("<in-veldalix-rep:TermDeposits/> \n").append("<in-veldalix-rep:TermDepositsFromBanks/> \n").append("<in-veldalix-rep:TermDepositsFromOthers/> \n").append("<in-veldalix-rep:Borrowings/> \n").append("<in-veldalix-rep:BorrowingsBanksInIndia/> \n").append("<in-veldalix-rep:BorrowingsReserveBankOfIndia/> \n").append("<in-veldalix-rep:BorrowingsStateBankOfIndia/> \n").append("<in-veldalix-rep:BorrowingsSubsidiariesStateBankOfIndia/> \n").append("<in-veldalix-rep:BorrowingsOtherCommercialBanks/> \n").append("<in-veldalix-rep:BorrowingsCooperativeBanks/> \n").append("<in-veldalix-rep:BorrowingsBanksOutsideIndia/> \n").append("<in-veldalix-rep:BorrowingsFinancialInstitutionsInIndia/> \n").append("<in-veldalix-rep:BorrowingsIndustrialDevelopmentBankOfIndia/> \n").append("<in-veldalix-rep:BorrowingsNationalBankForAgriculturalAndRuralDevelopment/> \n").append("<in-veldalix-rep:BorrowingsEximBankOfIndia/> \n").append("<in-veldalix-rep:BorrowingsOtherFinancialInstitutions/> \n").append("<in-veldalix-rep:BorrowingsFinancialInstitutionsOutsideIndia/> \n").append("<in-veldalix-rep:OtherLiabilitiesIncludingProvisions/> \n").append("<in-veldalix-rep:BillsPayableInIndia/> \n").append("<in-veldalix-rep:BillsPayableInIndiaDrawnIndianOffice/> \n").append("<in-veldalix-rep:BillsPayableInIndiaDrawnForeignOffice/> \n").append("<in-veldalix-rep:BillsPayableOutsideIndia/> \n").append("<in-veldalix-rep:CallReceivedInAdvance/> \n").append("<in-veldalix-rep:MiscellaneousLiabilities/> \n").append("<in-veldalix-rep:InterOfficeAdjustmentsLiabilities/> \n").append("<in-veldalix-rep:InterOfficeAdjustmentsLiabilitiesWithOfficesInIndia/> \n").append("<in-veldalix-rep:InterOfficeAdjustmentLiabilitiesWithOfficesOutsideIndia/> \n").append("<in-veldalix-rep:DemandAndTimeLiabilitiesInIndia/> \n").append("<in-veldalix-rep:ProfitLossAccount/> \n").append("<in-veldalix-rep:LiabilitiesInIndia/> \n").append("<in-veldalix-rep:CashHand/> \n").append("<in-veldalix-rep:BalancesWithReserveBankOfIndia/> \n").append("<in-veldalix-rep:BalancesWithOtherBanksInIndiaCurrentAccount/> \n").append("<in-veldalix-rep:BalancesWithStateBankOfIndiaCurrentAccount/> \n").append("<in-veldalix-rep:BalancesWithSubsidiariesStateBankOfIndiaCurrentAccount/> \n").append("<in-veldalix-rep:BalancesWithOtherCommercialBanksCurrentAccount/> \n").append("<in-veldalix-rep:BalancesWithCooperativeBanksCurrentAccount/> \n").append("<in-veldalix-rep:MoneyAtCallShortNoticeInIndia/> \n").append("<in-veldalix-rep:MoneyAtCallShortNoticeInIndiaWithCommercialBanks/> \n").append("<in-veldalix-rep:MoneyAtCallShortNoticeInIndiaWithCooperativeBanks/> \n").append("<in-veldalix-rep:MoneyAtCallShortNoticeInIndiaOtherInstitutions/> \n").append("<in-veldalix-rep:InvestmentsNet/> \n").append("<in-veldalix-rep:InvestmentsTreasuryBillsInIndia/> \n").append("<in-veldalix-rep:InvestmentsOtherCentralGovernmentSecuritiesInIndia/> \n").append("<in-veldalix-rep:InvestmentsStateGovernmentSecuritiesInIndia/> \n").append("<in-veldalix-rep:InvestmentOtherApprovedSecuritiesInIndia/> \n").append("<in-veldalix-rep:InvestmentSharesDebenturesInIndia/> \n").append("<in-veldalix-rep:InvestmentFixedDepositsWithBanksInIndia/> \n").append("<in-veldalix-rep:OtherInvestmentsInIndia/> \n").append("<in-veldalix-rep:InvestmentCollaterisedBorrowingandLendingObligations/> \n").append("<in-veldalix-rep:BillsPurchasedDiscounted/> \n").append("<in-veldalix-rep:InlandBillsPurchasedDiscounted/> \n").append("<in-veldalix-rep:ForeignBillsPurchasedDiscounted/> \n").append("<in-veldalix-rep:ExportBillsDrawnInIndia/> \n").append("<in-veldalix-rep:ImportBillsDrawnPayableInIndia/> \n").append("<in-veldalix-rep:OtherForeignBillsPurchasedDiscounted/> \n").append("<in-veldalix-rep:OtherForeignBillsPurchasedDiscountedPayableInIndia/> \n").append("<in-veldalix-rep:OtherForeignBillsPurchasedDiscountedPayableOutsideIndia/> \n").append("<in-veldalix-rep:LoansAdvances/> \n").append("<in-veldalix-rep:LoansAdvancesDueOthers/> \n").append("<in-veldalix-rep:LoansAdvancesDueBanks/> \n").append("<in-veldalix-rep:LoansAdvancesDueCooperativeBanksInIndia/> \n").append("<in-veldalix-rep:LoansAdvancesDueCommercialBanksInIndia/> \n").append("<in-veldalix-rep:LoansAdvancesDueBanksOutsideIndia/> \n").append("<in-veldalix-rep:FixedAssets/> \n").append("<in-veldalix-rep:InterOfficeAdjustmentsAssets/> \n").append("<in-veldalix-rep:InterOfficeAdjustmentsAssetsWithOfficesInIndia/> \n").append("<in-veldalix-rep:InterOfficeAdjustmentsAssetsWithOfficesOutsideIndia/> \n").append("<in-veldalix-rep:CapitalisedExpenses/> \n").append("<in-veldalix-rep:NonBankingAssetsAcquiredForClaims/> \n").append("<in-veldalix-rep:OtherTangibleAssets/> \n").append("<in-veldalix-rep:AssetsInIndia/> \n").append("</list> \n").append("for $i in $mandatory_list/* \n").append("let $temp_ele := $ele[name() = $i/name()] \n").append("return if($temp_ele)then( \n").append("if($temp_ele[not(empty(text()))])then()else($i) \n").append(")else($i)").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// The display name is that of the list entry, so it carries the in-veldalix-rep
					// prefix whatever prefix the instance uses.
					ErrorModel.AddErrorCode("FormX_Mandatory", this.errorLog, nodeInfo.getDisplayName());
				}
				// The result sequence is closed only after every item has been read, because the
				// loop reads items straight from it.
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				// A query failure prints its trace and logs nothing further for this check.
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Runs each query string in this.queries and logs its mismatches under FormVIII_ followed
		/// by the one-based position of the query, so the query at index 0 reports as FormVIII_1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunFormQueries()
		{
			// num and text are declared outside the query loop, so each query must return whole
			// marker and fact pairs for the next query's items to pair up correctly.
			string text = "0";
			int num = 0;
			java.lang.System.@out.println(new StringBuilder("List Size : ").append(this.NetLiabilityQueries.size()).toString());
			for (int i = 0; i < this.queries.size(); i++)
			{
				try
				{
					// Each stored query goes after the CreateModuleImport text, as the inline
					// queries in the other methods do.
					XQResultSequence xQResultSequence = this.expression.executeQuery(new StringBuilder(java.lang.String.valueOf(CreateModuleImport())).append((string)this.queries.get(i)).toString());
					while (xQResultSequence.next())
					{
						SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
						NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						string text2 = null;
						// This follows the same parity handling as
						// ValidateDemandAndTimeLiabilities: the marker supplies the total and the
						// next item is the fact to report.
						if (num == 0)
						{
							AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
							while (axisIterator.moveNext())
							{
								NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
								if (nodeInfo2.getDisplayName().Contains("total"))
								{
									text = nodeInfo2.getStringValue();
								}
							}
							num = 1;
						}
						else
						{
							AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
							while (axisIterator.moveNext())
							{
								NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
								if (nodeInfo3.getDisplayName().Contains("contextRef"))
								{
									text2 = nodeInfo3.getStringValue();
								}
							}
							num = 0;
							// The message uses the labels Value and Total of Childs, and it ends
							// with '!!' and the fact's line number.
							ErrorModel.AddErrorCode(new StringBuilder("FormVIII_").append(i + 1).toString(), this.errorLog, new StringBuilder(java.lang.String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text2).append(" Value : ").append(nodeInfo.getStringValue()).append(" Total of Childs : ").append(text).append("!!").append(nodeInfo.getLineNumber()).toString());
							text = "0";
						}
					}
					xQResultSequence.close();
				}
				catch (XQException ex)
				{
					// The catch sits inside the loop, so a failing query prints its trace and the
					// next query still runs.
					ex.printStackTrace();
				}
			}
		}

		/// <summary>
		/// Creates a new validator for each call, so nothing carries over between runs. Linkbase
		/// documents are set and InitializeQueries runs before RunFormValidation starts.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void RunValidation(string str, HashMap hm, LocalDao dao)
		{
			VeldalixFormValidator validator = new VeldalixFormValidator();
			validator.LinkbaseDocuments = dao.LinkbaseDocuments();
			validator.InitializeQueries();
			long num = java.lang.System.currentTimeMillis();
			validator.RunFormValidation(str, hm);
			long num2 = java.lang.System.currentTimeMillis();
			// Elapsed time is printed in whole seconds by integer division, so 2500 ms prints 2.
			java.lang.System.@out.println(new StringBuilder("Time Taken VELDALIX : ").append((num2 - num) / 1000L).toString());
			// Memory reporting and the garbage collection request happen after the timing, so they
			// are not part of the printed time.
			synobex.xbrl.validator.process.Validator.getMemory();
			java.lang.System.gc();
		}

		/// <summary>
		/// Returns the shared CallerID and creates a DefaultCallerId only when the static field is
		/// still null.
		/// </summary>
		private static CallerID GetCallerId()
		{
			if (VeldalixFormValidator.callerId == null)
			{
				VeldalixFormValidator.callerId = new DefaultCallerId();
			}
			return VeldalixFormValidator.callerId;
		}

		/// <summary>
		/// Adds no members to CallerID and only gives GetCallerId a concrete type to create.
		/// </summary>
		private sealed class DefaultCallerId : CallerID
		{
			internal DefaultCallerId()
			{
			}
		}
	}
}
