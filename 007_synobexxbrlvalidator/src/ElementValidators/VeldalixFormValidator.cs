/*
 * Checks numeric facts in an XBRL instance against one another by running XQuery text through a
 * shared Saxon expression and turning the returned nodes into error-log entries. Each check builds
 * a query and prefixes it with CreateModuleImport(). The query returns a marker element `<r
 * total='…'/>` carrying the expected value, followed by the offending fact or facts. The C# loop
 * reads the total from the marker and writes one error per fact into errorLog. The two rule-set
 * runners do the same for query bodies held in DepositAccountRules and BalanceRules, tagging
 * errors by each rule's list position.
 */
using java.lang;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using System.Runtime.CompilerServices;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class VeldalixFormValidator : Object
	{
		private SaxonXQConnection connection;

		/// <summary>
		/// Every check calls executeQuery on this, so it must be assigned before any check method
		/// runs; the constructor leaves it null.
		/// </summary>
		private SaxonXQExpression expression;

		/// <summary>
		/// Passed to every AddErrorCode call below, so all checks write into this one sorted map.
		/// </summary>
		private TreeMap errorLog;

		private List NetLiabilityQueries;

		private List InvestmentQueries;

		private List EntryPresenceQueries;

		private List queries;

		/// <summary>
		/// Each entry is a complete XQuery body (everything after the module import). Index i
		/// produces error code FormIX_RuleSet1_(i+1), so reordering entries renumbers their error
		/// codes.
		/// </summary>
		private List DepositAccountRules;

		/// <summary>
		/// Same contract as DepositAccountRules, but entries are run by RunRuleSetTwoQueries and
		/// reported as FormIX_RuleSet2_(i+1).
		/// </summary>
		private List BalanceRules;

		private List LinkbaseDocuments;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public VeldalixFormValidator()
		{
			// The query handles and error log start null, while every rule list starts empty, so a
			// rule-set runner with nothing added simply loops zero times.
			connection = null;
			expression = null;
			errorLog = null;
			NetLiabilityQueries = new ArrayList();
			InvestmentQueries = new ArrayList();
			EntryPresenceQueries = new ArrayList();
			queries = new ArrayList();
			DepositAccountRules = new ArrayList();
			BalanceRules = new ArrayList();
			LinkbaseDocuments = new ArrayList();
		}

		/// <summary>
		/// Recomputes net liabilities from three component facts in the same context and logs
		/// FormVIII_10 for each reported value that differs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckNetLiabilitiesSection24()
		{
			// Pair position: 0 means the next item is the marker, 1 means it is the fact that
			// failed. This only works because the query emits exactly (marker, fact) per mismatch.
			int num = 0;
			// Expected total taken from the most recent marker; "0" is what gets logged if no
			// total attribute was found.
			string text = "0";
			XQResultSequence xQResultSequence;
			SaxonXQItem saxonXQItem;
			NodeInfo nodeInfo;
			string text2 = null;
			AxisIterator axisIterator;
			NodeInfo nodeInfo2;
			try
			{
				// For each non-empty NetLiabilities fact with all three components present in its
				// context, expected = (L − A) + O when L − A > 0, else O. Example: L=500, A=200,
				// O=1000 gives 1300; a reported 1200 yields (<r total='1300'/>, fact). Facts
				// lacking any component are skipped silently.
				xQResultSequence = expression.executeQuery(new StringBuilder(String.valueOf(CreateModuleImport())).append("declare variable $cdocs external; \n").append("let $ele := validator:getInstaceElementTag($cdocs) \n").append("let $NetLiabilitiesForSection24OfBankingRegulationAct := $ele[(name()='in-veldalix-rep:NetLiabilitiesForSection24OfBankingRegulationAct') or (name() = 'NetLiabilitiesForSection24OfBankingRegulationAct')] \n").append("return if($NetLiabilitiesForSection24OfBankingRegulationAct) \n")
					.append("then(for $i in $NetLiabilitiesForSection24OfBankingRegulationAct \n")
					.append("return if(not(empty($i/text()))) \n")
					.append("then( \n")
					.append("let $LiabilitiesToBankingSystemInIndiaForSLRPurpose := $ele[((name()='in-veldalix-rep:LiabilitiesToBankingSystemInIndiaForSLRPurpose') or (name() = 'LiabilitiesToBankingSystemInIndiaForSLRPurpose')) and @contextRef = $i/@contextRef] \n")
					.append("let $AssetsWithBankingSystemInIndia := $ele[((name()='in-veldalix-rep:AssetsWithBankingSystemInIndia') or (name() = 'AssetsWithBankingSystemInIndia')) and @contextRef = $i/@contextRef] \n")
					.append("let $LiabilitiesToOthersInIndia := $ele[((name()='in-veldalix-rep:LiabilitiesToOthersInIndia') or (name() = 'LiabilitiesToOthersInIndia')) and @contextRef = $i/@contextRef] \n")
					.append("return if($LiabilitiesToBankingSystemInIndiaForSLRPurpose and $AssetsWithBankingSystemInIndia and $LiabilitiesToOthersInIndia) \n")
					.append("then( \n")
					.append("let $temp := if(($LiabilitiesToBankingSystemInIndiaForSLRPurpose/xs:decimal(text()) - $AssetsWithBankingSystemInIndia/xs:decimal(text())) > xs:decimal(0) ) \n")
					.append("then($LiabilitiesToBankingSystemInIndiaForSLRPurpose/xs:decimal(text()) - $AssetsWithBankingSystemInIndia/xs:decimal(text()) + $LiabilitiesToOthersInIndia/xs:decimal(text())) \n")
					.append("else($LiabilitiesToOthersInIndia/xs:decimal(text())) \n")
					.append("return if($i/xs:decimal(text()) = $temp)then()else(<r total='{$temp}'/>,$i) \n")
					.append(") \n")
					.append("else() \n")
					.append(") \n")
					.append("else() \n")
					.append(") \n")
					.append("else()")
					.ToString());
				while (xQResultSequence.next())
				{
					saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					text2 = null;
					// First item of a pair is the marker; any attribute whose name contains
					// "total" supplies the expected value.
					if (num == 0)
					{
						axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						num = 1;
						continue;
					}
					// Second item is the reported fact; its contextRef attribute is copied for the
					// message.
					axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
						if (nodeInfo3.getDisplayName().Contains("contextRef"))
						{
							text2 = nodeInfo3.getStringValue();
						}
					}
					num = 0;
					// Message layout is "<name> ContextRef : <ctx> Reported Value : <value>
					// Expected Value : <total>!!<line>", with the source line number placed after
					// "!!".
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormVIII_10", errorLog, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text2).append(" Reported Value : ")
						.append(nodeInfo.getStringValue())
						.append(" Expected Value : ")
						.append(text)
						.append("!!")
						.append(nodeInfo.getLineNumber())
						.ToString());
					// Cleared so the next pair cannot reuse this pair's expected value.
					text = "0";
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				// A query failure is only printed; the check ends and logs nothing further for
				// this rule.
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Recomputes the cash-reserve percentage as deposits maintained ÷ minimum required × 100
		/// and logs FormVIII_11 when the rounded figures differ.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckCashReservePercentage()
		{
			int num = 0;
			string text = "0";
			XQResultSequence xQResultSequence;
			SaxonXQItem saxonXQItem;
			NodeInfo nodeInfo;
			string text2 = null;
			AxisIterator axisIterator;
			NodeInfo nodeInfo2;
			try
			{
				// Both sides are rounded before comparing, and XQuery round() goes half toward
				// positive infinity. Example: D=1050, M=1000 gives 105; a reported 104.6 rounds to
				// 105 and passes, while 103 yields <r total='105'/>. A minimum of 0 makes the
				// expected value 0 instead of dividing by zero.
				xQResultSequence = expression.executeQuery(new StringBuilder(String.valueOf(CreateModuleImport())).append("declare variable $cdocs external; \n").append("let $ele := validator:getInstaceElementTag($cdocs) \n").append("let $PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained := $ele[(name()='in-veldalix-rep:PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained') or (name() = 'PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained')] \n").append("return if($PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained) \n")
					.append("then(for $i in $PercentageOfCashReserveActuallyMaintainedOverCashReserveRequiredToBeMaintained \n")
					.append("return if(not(empty($i/text()))) \n")
					.append("then( \n")
					.append("let $DepositsActuallyMaintainedWithVELDALIX := $ele[((name()='in-veldalix-rep:DepositsActuallyMaintainedWithVELDALIX') or (name() = 'DepositsActuallyMaintainedWithVELDALIX')) and @contextRef = $i/@contextRef] \n")
					.append("let $MinimumDepositRequiredToBeKeptWithVELDALIX := $ele[((name()='in-veldalix-rep:MinimumDepositRequiredToBeKeptWithVELDALIX') or (name() = 'MinimumDepositRequiredToBeKeptWithVELDALIX')) and @contextRef = $i/@contextRef] \n")
					.append("return if($DepositsActuallyMaintainedWithVELDALIX and $MinimumDepositRequiredToBeKeptWithVELDALIX) \n")
					.append("then( \n")
					.append("let $temp := if($MinimumDepositRequiredToBeKeptWithVELDALIX/xs:decimal(text()) = xs:decimal(0) ) \n")
					.append("then(xs:decimal(0)) \n")
					.append("else($DepositsActuallyMaintainedWithVELDALIX/xs:decimal(text()) div $MinimumDepositRequiredToBeKeptWithVELDALIX/xs:decimal(text()) * xs:decimal(100)) \n")
					.append("return if($i/round(xs:decimal(text())) = round($temp))then()else(<r total='{round($temp)}'/>,$i) \n")
					.append(") \n")
					.append("else() \n")
					.append(") \n")
					.append("else() \n")
					.append(") \n")
					.append("else()")
					.ToString());
				while (xQResultSequence.next())
				{
					saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					text2 = null;
					// Same alternating marker/fact reading as CheckNetLiabilitiesSection24.
					if (num == 0)
					{
						axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						num = 1;
						continue;
					}
					axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
						if (nodeInfo3.getDisplayName().Contains("contextRef"))
						{
							text2 = nodeInfo3.getStringValue();
						}
					}
					num = 0;
					// Logged under FormVIII_11; the message layout matches the other checks.
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormVIII_11", errorLog, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text2).append(" Reported Value : ")
						.append(nodeInfo.getStringValue())
						.append(" Expected Value : ")
						.append(text)
						.append("!!")
						.append(nodeInfo.getLineNumber())
						.ToString());
					text = "0";
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Requires NetLiabilities reported for each later reporting day to equal the
		/// ReportingDayOne value in the matching context, and logs FormVIII_12 per differing fact.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckNetLiabilitiesReportingDays()
		{
			string text = "0";
			XQResultSequence xQResultSequence;
			SaxonXQItem saxonXQItem;
			NodeInfo nodeInfo;
			string text2 = null;
			AxisIterator axisIterator;
			NodeInfo nodeInfo2;
			try
			{
				// For every fact whose contextRef contains 'ReportingDayOne', getPairedEle
				// receives the day names Two–Thirteen, that fact's context, all such facts and the
				// dimensional contexts. Any returned fact whose decimal differs from day one is
				// emitted after one marker. Example: day one 500, day three 480, day five 470
				// gives (<r total='500'/>, day-three fact, day-five fact).
				xQResultSequence = expression.executeQuery(new StringBuilder(String.valueOf(CreateModuleImport())).append("declare variable $cdocs external; \n").append("let $list := ( \n").append(" 'in-veldalix-rep:ReportingDayTwo', \n")
					.append(" 'in-veldalix-rep:ReportingDayThree', \n")
					.append(" 'in-veldalix-rep:ReportingDayFour', \n")
					.append(" 'in-veldalix-rep:ReportingDayFive', \n")
					.append(" 'in-veldalix-rep:ReportingDaySix', \n")
					.append(" 'in-veldalix-rep:ReportingDaySeven', \n")
					.append(" 'in-veldalix-rep:ReportingDayEight', \n")
					.append(" 'in-veldalix-rep:ReportingDayNine', \n")
					.append(" 'in-veldalix-rep:ReportingDayTen', \n")
					.append(" 'in-veldalix-rep:ReportingDayEleven', \n")
					.append(" 'in-veldalix-rep:ReportingDayTwelve', \n")
					.append(" 'in-veldalix-rep:ReportingDayThirteen') \n")
					.append("let $ele := validator:getInstaceElementTag($cdocs) \n")
					.append("let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n")
					.append("let $dimentional_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember] \n")
					.append("let $NetLiabilitiesForSection24OfBankingRegulationAct := $ele[name() = 'NetLiabilitiesForSection24OfBankingRegulationAct' or name() = 'in-veldalix-rep:NetLiabilitiesForSection24OfBankingRegulationAct'] \n")
					.append("let $ReportingDayOneEle := $NetLiabilitiesForSection24OfBankingRegulationAct[contains(@contextRef,'ReportingDayOne')] \n")
					.append("for $i in $ReportingDayOneEle \n")
					.append("let $Ele_context := $context[@id = $i/@contextRef] \n")
					.append("let $restElement := validator:getPairedEle($list,$Ele_context,$NetLiabilitiesForSection24OfBankingRegulationAct,$dimentional_context) \n")
					.append("return if($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))]) \n")
					.append("then(<r total='{$i/xs:decimal(text())}'/>,$restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))])else()")
					.ToString());
				while (xQResultSequence.next())
				{
					saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					text2 = null;
					// A single marker can be followed by several facts, so markers are recognised
					// by the element name "r" instead of by alternation.
					if (String.instancehelper_equals(nodeInfo.getDisplayName(), (object)"r"))
					{
						axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						continue;
					}
					axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
						if (nodeInfo3.getDisplayName().Contains("contextRef"))
						{
							text2 = nodeInfo3.getStringValue();
						}
					}
					// The three reporting-day checks all share error code FormVIII_12, so their
					// errors are distinguished only by the element name in the message.
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormVIII_12", errorLog, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text2).append(" Reported Value : ")
						.append(nodeInfo.getStringValue())
						.append(" Expected Value : ")
						.append(text)
						.append("!!")
						.append(nodeInfo.getLineNumber())
						.ToString());
					text = "0";
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Same reporting-day comparison as CheckNetLiabilitiesReportingDays, applied to
		/// MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckMinimumAssetsReportingDays()
		{
			string text = "0";
			XQResultSequence xQResultSequence;
			SaxonXQItem saxonXQItem;
			NodeInfo nodeInfo;
			string text2 = null;
			AxisIterator axisIterator;
			NodeInfo nodeInfo2;
			try
			{
				// Identical query shape to the NetLiabilities version; only the concept name
				// selected into the variable differs.
				xQResultSequence = expression.executeQuery(new StringBuilder(String.valueOf(CreateModuleImport())).append("declare variable $cdocs external; \n").append("let $list := ( \n").append(" 'in-veldalix-rep:ReportingDayTwo', \n")
					.append(" 'in-veldalix-rep:ReportingDayThree', \n")
					.append(" 'in-veldalix-rep:ReportingDayFour', \n")
					.append(" 'in-veldalix-rep:ReportingDayFive', \n")
					.append(" 'in-veldalix-rep:ReportingDaySix', \n")
					.append(" 'in-veldalix-rep:ReportingDaySeven', \n")
					.append(" 'in-veldalix-rep:ReportingDayEight', \n")
					.append(" 'in-veldalix-rep:ReportingDayNine', \n")
					.append(" 'in-veldalix-rep:ReportingDayTen', \n")
					.append(" 'in-veldalix-rep:ReportingDayEleven', \n")
					.append(" 'in-veldalix-rep:ReportingDayTwelve', \n")
					.append(" 'in-veldalix-rep:ReportingDayThirteen') \n")
					.append("let $ele := validator:getInstaceElementTag($cdocs) \n")
					.append("let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n")
					.append("let $dimentional_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember] \n")
					.append("let $MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR := $ele[name() = 'MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR' or name() = 'in-veldalix-rep:MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR'] \n")
					.append("let $ReportingDayOneEle := $MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR[contains(@contextRef,'ReportingDayOne')] \n")
					.append("for $i in $ReportingDayOneEle \n")
					.append("let $Ele_context := $context[@id = $i/@contextRef] \n")
					.append("let $restElement := validator:getPairedEle($list,$Ele_context,$MinimumAssetsRequiredToBeMaintainedAsPerCurrentRateOfSLR,$dimentional_context) \n")
					.append("return if($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))]) \n")
					.append("then(<r total='{$i/xs:decimal(text())}'/>,$restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))])else()")
					.ToString());
				while (xQResultSequence.next())
				{
					saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					text2 = null;
					if (String.instancehelper_equals(nodeInfo.getDisplayName(), (object)"r"))
					{
						axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						continue;
					}
					axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
						if (nodeInfo3.getDisplayName().Contains("contextRef"))
						{
							text2 = nodeInfo3.getStringValue();
						}
					}
					// Reported under the shared FormVIII_12 code.
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormVIII_12", errorLog, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text2).append(" Reported Value : ")
						.append(nodeInfo.getStringValue())
						.append(" Expected Value : ")
						.append(text)
						.append("!!")
						.append(nodeInfo.getLineNumber())
						.ToString());
					text = "0";
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Same reporting-day comparison, applied to ExcessBalanceWithReserveBankOfIndia.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckExcessBalanceReportingDays()
		{
			string text = "0";
			XQResultSequence xQResultSequence;
			SaxonXQItem saxonXQItem;
			NodeInfo nodeInfo;
			string text2 = null;
			AxisIterator axisIterator;
			NodeInfo nodeInfo2;
			try
			{
				// Identical query shape again, with ExcessBalanceWithReserveBankOfIndia as the
				// concept compared across days.
				xQResultSequence = expression.executeQuery(new StringBuilder(String.valueOf(CreateModuleImport())).append("declare variable $cdocs external; \n").append("let $list := ( \n").append(" 'in-veldalix-rep:ReportingDayTwo', \n")
					.append(" 'in-veldalix-rep:ReportingDayThree', \n")
					.append(" 'in-veldalix-rep:ReportingDayFour', \n")
					.append(" 'in-veldalix-rep:ReportingDayFive', \n")
					.append(" 'in-veldalix-rep:ReportingDaySix', \n")
					.append(" 'in-veldalix-rep:ReportingDaySeven', \n")
					.append(" 'in-veldalix-rep:ReportingDayEight', \n")
					.append(" 'in-veldalix-rep:ReportingDayNine', \n")
					.append(" 'in-veldalix-rep:ReportingDayTen', \n")
					.append(" 'in-veldalix-rep:ReportingDayEleven', \n")
					.append(" 'in-veldalix-rep:ReportingDayTwelve', \n")
					.append(" 'in-veldalix-rep:ReportingDayThirteen') \n")
					.append("let $ele := validator:getInstaceElementTag($cdocs) \n")
					.append("let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n")
					.append("let $dimentional_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember] \n")
					.append("let $ExcessBalanceWithReserveBankOfIndia := $ele[name() = 'ExcessBalanceWithReserveBankOfIndia' or name() = 'in-veldalix-rep:ExcessBalanceWithReserveBankOfIndia'] \n")
					.append("let $ReportingDayOneEle := $ExcessBalanceWithReserveBankOfIndia[contains(@contextRef,'ReportingDayOne')] \n")
					.append("for $i in $ReportingDayOneEle \n")
					.append("let $Ele_context := $context[@id = $i/@contextRef] \n")
					.append("let $restElement := validator:getPairedEle($list,$Ele_context,$ExcessBalanceWithReserveBankOfIndia,$dimentional_context) \n")
					.append("return if($restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))]) \n")
					.append("then(<r total='{$i/xs:decimal(text())}'/>,$restElement[not(xs:decimal(text()) = $i/xs:decimal(text()))])else() ")
					.ToString());
				while (xQResultSequence.next())
				{
					saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					text2 = null;
					if (String.instancehelper_equals(nodeInfo.getDisplayName(), (object)"r"))
					{
						axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							nodeInfo2 = (NodeInfo)axisIterator.current();
							if (nodeInfo2.getDisplayName().Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						continue;
					}
					axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
					while (axisIterator.moveNext())
					{
						NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
						if (nodeInfo3.getDisplayName().Contains("contextRef"))
						{
							text2 = nodeInfo3.getStringValue();
						}
					}
					// Reported under the shared FormVIII_12 code.
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormVIII_12", errorLog, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text2).append(" Reported Value : ")
						.append(nodeInfo.getStringValue())
						.append(" Expected Value : ")
						.append(text)
						.append("!!")
						.append(nodeInfo.getLineNumber())
						.ToString());
					text = "0";
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Runs each query body in DepositAccountRules in list order and logs every fact it
		/// returns. The rule must emit an "r" marker with a total attribute before the facts it
		/// applies to.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunRuleSetOneQueries()
		{
			// Default expected value is empty here, whereas the fixed checks use "0", so a fact
			// logged without a marker shows a blank expected value.
			string text = "";
			for (int num = 0; num < DepositAccountRules.size(); num++)
			{
				string text2;
				XQResultSequence xQResultSequence;
				SaxonXQItem saxonXQItem;
				NodeInfo nodeInfo;
				string text3 = null;
				AxisIterator axisIterator;
				try
				{
					// The rule text is appended directly after the module-import prefix, so each
					// stored rule must begin where that prefix ends.
					text2 = new StringBuilder(String.valueOf(CreateModuleImport())).append((string)DepositAccountRules.get(num)).ToString();
					xQResultSequence = expression.executeQuery(text2);
					while (xQResultSequence.next())
					{
						saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
						nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						text3 = null;
						if (String.instancehelper_equals(nodeInfo.getDisplayName(), (object)"r"))
						{
							axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
							while (axisIterator.moveNext())
							{
								NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
								if (nodeInfo2.getDisplayName().Contains("total"))
								{
									text = nodeInfo2.getStringValue();
								}
							}
							continue;
						}
						axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
							if (nodeInfo3.getDisplayName().Contains("contextRef"))
							{
								text3 = nodeInfo3.getStringValue();
							}
						}
						// Error code derives from the rule's position: index 0 becomes
						// "FormIX_RuleSet1_1", index 4 becomes "FormIX_RuleSet1_5".
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode(new StringBuilder("FormIX_RuleSet1_").append(num + 1).ToString(), errorLog, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text3).append(" Reported Value : ")
							.append(nodeInfo.getStringValue())
							.append(" Expected Value : ")
							.append(text)
							.append("!!")
							.append(nodeInfo.getLineNumber())
							.ToString());
						text = "";
					}
					xQResultSequence.close();
				}
				catch (Exception ex)
				{
					// The catch sits inside the loop, so a rule that fails is printed and the
					// remaining rules still run.
					ex.printStackTrace();
				}
			}
		}

		/// <summary>
		/// Same procedure as RunRuleSetOneQueries, applied to BalanceRules and reported under the
		/// FormIX_RuleSet2_ prefix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RunRuleSetTwoQueries()
		{
			string text = "";
			for (int i = 0; i < BalanceRules.size(); i++)
			{
				XQResultSequence xQResultSequence;
				SaxonXQItem saxonXQItem;
				NodeInfo nodeInfo;
				string text2 = null;
				AxisIterator axisIterator;
				try
				{
					// Each entry of BalanceRules is appended to the module-import prefix and run
					// as its own query.
					xQResultSequence = expression.executeQuery(new StringBuilder(String.valueOf(CreateModuleImport())).append((string)BalanceRules.get(i)).ToString());
					while (xQResultSequence.next())
					{
						saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
						nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
						text2 = null;
						if (String.instancehelper_equals(nodeInfo.getDisplayName(), (object)"r"))
						{
							axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
							while (axisIterator.moveNext())
							{
								NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
								if (nodeInfo2.getDisplayName().Contains("total"))
								{
									text = nodeInfo2.getStringValue();
								}
							}
							continue;
						}
						axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator.current();
							if (nodeInfo3.getDisplayName().Contains("contextRef"))
							{
								text2 = nodeInfo3.getStringValue();
							}
						}
						// Index i maps to "FormIX_RuleSet2_(i+1)", for example index 2 becomes
						// "FormIX_RuleSet2_3".
						synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode(new StringBuilder("FormIX_RuleSet2_").append(i + 1).ToString(), errorLog, new StringBuilder(String.valueOf(nodeInfo.getDisplayName())).append(" ContextRef : ").append(text2).append(" Reported Value : ")
							.append(nodeInfo.getStringValue())
							.append(" Expected Value : ")
							.append(text)
							.append("!!")
							.append(nodeInfo.getLineNumber())
							.ToString());
						text = "";
					}
					xQResultSequence.close();
				}
				catch (Exception ex)
				{
					// A failure in one balance rule is printed, and the loop continues with the
					// next rule.
					ex.printStackTrace();
				}
			}
		}
	}
}
