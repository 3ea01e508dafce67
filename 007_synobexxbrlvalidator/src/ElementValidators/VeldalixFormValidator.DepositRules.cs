/*
 * Registers XQuery validation rules for unclaimed deposit account counts and balances, finds an
 * element's presentation role in linkbase data, and builds the module import that declares the
 * validator prefix. RegisterDepositRules appends query strings to two shared lists,
 * DepositAccountRules and BalanceRules. Each query reads the external $cdocs document and returns
 * an empty sequence when the check passes; for each failing fact it returns an r element with the
 * computed total, followed by that fact. Some queries compare one concept's value with values
 * computed from other concepts across matching contexts. The others sum a concept's facts in
 * contexts whose id extends a parent context id with an underscore, and compare that sum with the
 * parent. ResolveRoleName walks LinkbaseDocuments, and CreateModuleImport returns the import text,
 * or null on failure.
 */
#pragma warning disable 1591
		
namespace synobex.xbrl.validator.ElementValidators
{
	
	public partial class VeldalixFormValidator : global::java.lang.Object
	{
		
		/// <summary>
		/// Fills DepositAccountRules with rules on account counts and BalanceRules with rules on
		/// amounts, in the order shown. Every body declares $cdocs as external, so the caller must
		/// bind the instance document to that variable before evaluation. Every body also calls
		/// functions under the validator prefix, which none of them declares, so a query compiles
		/// only when a declaration of that prefix, such as the one CreateModuleImport builds, comes
		/// with it. Concepts are matched by the ending of the element name, so any namespace prefix
		/// on the element is accepted.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void  RegisterDepositRules()
		{
			// The gross account count must equal last period's outstanding count plus accounts not
			// reported in the previous period plus additions during this period. For example, 120
			// outstanding in the prior-year context, plus 5 not reported before, plus 15 added,
			// gives 140. The outstanding figure is read only from the context that
			// validator:getVELDALIXPreYearContext returns for the gross fact's context. The other two
			// figures are read from the same context or from one that validator:chkEndDate
			// accepts. A missing component adds nothing to the sum. An empty result means the
			// check passed. A failure returns an r element carrying the computed total, followed
			// by the offending fact, and the caller depends on that pair shape.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) let $GrossNumberOfUnclaimedDepositAccounts := $ele[ends-with(name(),\'GrossNumberOfUnclaimedDepositAccounts\')] \nfor $i in $GrossNumberOfUnclaimedDepositAccounts \nlet $preYearContext := validator:getVELDALIXPreYearContext($i/@contextRef,$context) \nlet $NumberOfUnclaimedDepositAccountsOutstanding := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsOutstanding\') and (@contextRef = $preYearContext/@id)] \nlet $NumberOfUnclaimedDepositAccountsNotReportedInPreviousPeriod := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsNotReportedInPreviousPeriod\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $AdditionsToNumberOfUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'AdditionsToNumberOfUnclaimedDepositAccountsDuringPeriod\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $total := sum((xs:decimal($NumberOfUnclaimedDepositAccountsOutstanding), \nxs:decimal($NumberOfUnclaimedDepositAccountsNotReportedInPreviousPeriod), \nxs:decimal($AdditionsToNumberOfUnclaimedDepositAccountsDuringPeriod))) \nreturn if($total = xs:decimal($i/text())) \nthen() \nelse(<r total=\'{$total}\'/>,$i)"));
			// The net account count must equal the gross count minus deductions. Both are taken
			// from the net fact's context or from one that validator:chkEndDate accepts; for
			// example, 140 gross minus 20 deducted gives 120. Unlike the sum in the rule above,
			// the subtraction works on the raw sequences. If either component is missing, the
			// difference is an empty sequence, the equality test is false, and the net fact is
			// returned with an empty total attribute. More than one matching fact for a component
			// raises a type error in the subtraction.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $NumberOfUnclaimedDepositAccountsNet := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsNet\')] \nfor $i in $NumberOfUnclaimedDepositAccountsNet \nlet $GrossNumberOfUnclaimedDepositAccounts := $ele[ends-with(name(),\'GrossNumberOfUnclaimedDepositAccounts\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $DeductionsInUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'DeductionsInUnclaimedDepositAccountsDuringPeriod\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $total := $GrossNumberOfUnclaimedDepositAccounts/xs:decimal(text()) - $DeductionsInUnclaimedDepositAccountsDuringPeriod/xs:decimal(text()) \nreturn if($total = xs:decimal($i/text())) \nthen() \nelse(<r total=\'{$total}\'/>,$i)"));
			// The outstanding account count must equal the net count found in the same context or
			// an accepted one. Nothing is reported when no net fact exists, so an outstanding fact
			// with no net fact passes. For example, a net count of 120 against an outstanding
			// count of 118 returns r with total 120, followed by the outstanding fact. If several
			// net facts match, $total is a sequence, and the general != is true when any one of
			// them differs from the outstanding value.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $NumberOfUnclaimedDepositAccountsOutstanding := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsOutstanding\')] \nfor $i in $NumberOfUnclaimedDepositAccountsOutstanding \nlet $NumberOfUnclaimedDepositAccountsNet := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsNet\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $total := $NumberOfUnclaimedDepositAccountsNet/xs:decimal(text()) \nreturn if(not(empty($NumberOfUnclaimedDepositAccountsNet)) and $total != xs:decimal($i/text())) \nthen(<r total=\'{$total}\'/>,$i) \nelse()"));
			// Breakdown check for outstanding account counts. The first pass keeps only the facts
			// whose context id validator:contains-any-of finds none of the four account-type
			// member names in; these act as parents. For each parent, every fact of the same
			// concept whose context id starts with the parent id plus "_" is summed and compared
			// with the parent. For example, a parent "C1" holding 100, with 60 in
			// "C1_CurrentAccountMember" and 40 in "C1_SavingsBankAccountMember", passes. A parent
			// with no such facts sums to 0, so any non-zero parent fails with total 0.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $NumberOfUnclaimedDepositAccountsOutstanding := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsOutstanding\')] \nlet $nodes := for $i in $NumberOfUnclaimedDepositAccountsOutstanding \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsOutstanding\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same parent-and-children sum check, applied to net account counts. Parents are the
			// net facts whose context id holds none of the four member names.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $NumberOfUnclaimedDepositAccountsNet := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsNet\')] \nlet $nodes := for $i in $NumberOfUnclaimedDepositAccountsNet \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsNet\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to counts of accounts credited with interest. A parent
			// with no "_"-extended child contexts passes only if its own value is 0.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $NumberOfUnclaimedDepositAccountsToWhichInterestWasCreditedDuringPeriod := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsToWhichInterestWasCreditedDuringPeriod\')] \nlet $nodes := for $i in $NumberOfUnclaimedDepositAccountsToWhichInterestWasCreditedDuringPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsToWhichInterestWasCreditedDuringPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to counts of accounts charged incidental fees. For
			// example, children of 3 and 4 under a parent of 8 return r with total 7, followed by
			// the parent fact.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $NumberOfUnclaimedDepositAccountsOnWhichIncidentalChargesWereLeviedDuringPeriod := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsOnWhichIncidentalChargesWereLeviedDuringPeriod\')] \nlet $nodes := for $i in $NumberOfUnclaimedDepositAccountsOnWhichIncidentalChargesWereLeviedDuringPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsOnWhichIncidentalChargesWereLeviedDuringPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to deduction counts. Because the test is a prefix
			// match, ids nested deeper, such as "C1_A_B", also count toward parent "C1".
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $DeductionsInUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'DeductionsInUnclaimedDepositAccountsDuringPeriod\')] \nlet $nodes := for $i in $DeductionsInUnclaimedDepositAccountsDuringPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'DeductionsInUnclaimedDepositAccountsDuringPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to gross account counts. The facts summed must use
			// this same concept; facts of other concepts in child contexts are ignored.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $GrossNumberOfUnclaimedDepositAccounts := $ele[ends-with(name(),\'GrossNumberOfUnclaimedDepositAccounts\')] \nlet $nodes := for $i in $GrossNumberOfUnclaimedDepositAccounts \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'GrossNumberOfUnclaimedDepositAccounts\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check over outstanding account counts. On failure, the total
			// attribute holds the children's sum, not the parent's value; the parent fact follows
			// it.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $NumberOfUnclaimedDepositAccountsOutstanding := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsOutstanding\')] \nlet $nodes := for $i in $NumberOfUnclaimedDepositAccountsOutstanding \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsOutstanding\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to counts of accounts not reported in the previous
			// period.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $NumberOfUnclaimedDepositAccountsNotReportedInPreviousPeriod := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsNotReportedInPreviousPeriod\')] \nlet $nodes := for $i in $NumberOfUnclaimedDepositAccountsNotReportedInPreviousPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'NumberOfUnclaimedDepositAccountsNotReportedInPreviousPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to counts of accounts added during the period.
			DepositAccountRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $AdditionsToNumberOfUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'AdditionsToNumberOfUnclaimedDepositAccountsDuringPeriod\')] \nlet $nodes := for $i in $AdditionsToNumberOfUnclaimedDepositAccountsDuringPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'AdditionsToNumberOfUnclaimedDepositAccountsDuringPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Balance-amount counterpart of the first account-count rule. The outstanding figure
			// is looked up in the prior-year context the same way, and the other two figures use
			// the same context matching. For example, 5000 outstanding in the prior-year context
			// plus 200 not reported before plus 800 added must equal a gross balance of 6000.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $GrossBalancesInUnclaimedDepositAccounts := $ele[ends-with(name(),\'GrossBalancesInUnclaimedDepositAccounts\')] \nfor $i in $GrossBalancesInUnclaimedDepositAccounts \nlet $preYearContext := validator:getVELDALIXPreYearContext($i/@contextRef,$context) \nlet $BalancesOutstandingInUnclaimedDepositAccounts := $ele[ends-with(name(),\'BalancesOutstandingInUnclaimedDepositAccounts\') and (@contextRef = $preYearContext/@id)] \nlet $BalancesInUnclaimedDepositAccountsNotReportedInPreviousPeriod := $ele[ends-with(name(),\'BalancesInUnclaimedDepositAccountsNotReportedInPreviousPeriod\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $AdditionsToBalancesInUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'AdditionsToBalancesInUnclaimedDepositAccountsDuringPeriod\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $total := sum((xs:decimal($BalancesOutstandingInUnclaimedDepositAccounts), \nxs:decimal($BalancesInUnclaimedDepositAccountsNotReportedInPreviousPeriod), \nxs:decimal($AdditionsToBalancesInUnclaimedDepositAccountsDuringPeriod))) \nreturn if($total = xs:decimal($i/text())) \nthen() \nelse(<r total=\'{$total}\'/>,$i)"));
			// The net balance must equal the gross balance minus balance deductions; for example,
			// 6000 minus 500 gives 5500. As with the net account count, a missing gross or
			// deduction fact makes the difference empty, so the net fact is reported with an empty
			// total.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $BalancesInUnclaimedDepositAccountsNet := $ele[ends-with(name(),\'BalancesInUnclaimedDepositAccountsNet\')] \nfor $i in $BalancesInUnclaimedDepositAccountsNet \nlet $GrossBalancesInUnclaimedDepositAccounts := $ele[ends-with(name(),\'GrossBalancesInUnclaimedDepositAccounts\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $DeductionsInBalancesInUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'DeductionsInBalancesInUnclaimedDepositAccountsDuringPeriod\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $total := $GrossBalancesInUnclaimedDepositAccounts/xs:decimal(text()) - $DeductionsInBalancesInUnclaimedDepositAccountsDuringPeriod/xs:decimal(text()) \nreturn if($total = xs:decimal($i/text())) \nthen() \nelse(<r total=\'{$total}\'/>,$i)"));
			// Outstanding balance equals net plus interest credited minus incidental charges
			// levied. For example, 1000 + 40 - 10 gives 1030; a missing component adds nothing.
			// As in rule 18, a mismatch is returned only from the then-branch, when at least one
			// component exists.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $BalancesOutstandingInUnclaimedDepositAccounts := $ele[ends-with(name(),\'BalancesOutstandingInUnclaimedDepositAccounts\')]\t\nfor $i in $BalancesOutstandingInUnclaimedDepositAccounts \nlet $BalancesInUnclaimedDepositAccountsNet := $ele[ends-with(name(),\'BalancesInUnclaimedDepositAccountsNet\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $AmountOfInterestCreditedToUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'AmountOfInterestCreditedToUnclaimedDepositAccountsDuringPeriod\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $AmountOfIncidentalChargesWereLeviedOnUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'AmountOfIncidentalChargesWereLeviedOnUnclaimedDepositAccountsDuringPeriod\') and (@contextRef = $i/@contextRef or validator:chkEndDate(@contextRef,$i/@contextRef,$cdocs))] \nlet $total := sum($BalancesInUnclaimedDepositAccountsNet/xs:decimal(text())) + sum($AmountOfInterestCreditedToUnclaimedDepositAccountsDuringPeriod/xs:decimal(text())) - sum($AmountOfIncidentalChargesWereLeviedOnUnclaimedDepositAccountsDuringPeriod/xs:decimal(text())) \nreturn if( not(empty(($BalancesInUnclaimedDepositAccountsNet, $AmountOfInterestCreditedToUnclaimedDepositAccountsDuringPeriod, $AmountOfIncidentalChargesWereLeviedOnUnclaimedDepositAccountsDuringPeriod))) \n\t\tand $total != xs:decimal($i/text())) \nthen(<r total=\'{$total}\'/>,$i) \nelse()"));
			// Breakdown check for outstanding balances. It uses the same parent filter on the four
			// member names and the same "_" prefix summing as the count rules.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $BalancesOutstandingInUnclaimedDepositAccounts := $ele[ends-with(name(),\'BalancesOutstandingInUnclaimedDepositAccounts\')] \nlet $nodes := for $i in $BalancesOutstandingInUnclaimedDepositAccounts \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'BalancesOutstandingInUnclaimedDepositAccounts\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to incidental-charge amounts. Decimal summing keeps
			// fractional amounts exact, for example 10.25 plus 4.75 equals a parent of 15.00.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $AmountOfIncidentalChargesWereLeviedOnUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'AmountOfIncidentalChargesWereLeviedOnUnclaimedDepositAccountsDuringPeriod\')] \nlet $nodes := for $i in $AmountOfIncidentalChargesWereLeviedOnUnclaimedDepositAccountsDuringPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'AmountOfIncidentalChargesWereLeviedOnUnclaimedDepositAccountsDuringPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to interest amounts credited during the period.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $AmountOfInterestCreditedToUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'AmountOfInterestCreditedToUnclaimedDepositAccountsDuringPeriod\')] \nlet $nodes := for $i in $AmountOfInterestCreditedToUnclaimedDepositAccountsDuringPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'AmountOfInterestCreditedToUnclaimedDepositAccountsDuringPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to net balances. A parent with no child facts passes
			// only when its own value is 0.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $BalancesInUnclaimedDepositAccountsNet := $ele[ends-with(name(),\'BalancesInUnclaimedDepositAccountsNet\')] \nlet $nodes := for $i in $BalancesInUnclaimedDepositAccountsNet \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'BalancesInUnclaimedDepositAccountsNet\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to balance deductions during the period.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $DeductionsInBalancesInUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'DeductionsInBalancesInUnclaimedDepositAccountsDuringPeriod\')] \nlet $nodes := for $i in $DeductionsInBalancesInUnclaimedDepositAccountsDuringPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'DeductionsInBalancesInUnclaimedDepositAccountsDuringPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to gross balances.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $GrossBalancesInUnclaimedDepositAccounts := $ele[ends-with(name(),\'GrossBalancesInUnclaimedDepositAccounts\')] \nlet $nodes := for $i in $GrossBalancesInUnclaimedDepositAccounts \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'GrossBalancesInUnclaimedDepositAccounts\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check over outstanding balances. The failure output carries the
			// children's sum in the total attribute, followed by the parent fact.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $BalancesOutstandingInUnclaimedDepositAccounts := $ele[ends-with(name(),\'BalancesOutstandingInUnclaimedDepositAccounts\')] \nlet $nodes := for $i in $BalancesOutstandingInUnclaimedDepositAccounts \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'BalancesOutstandingInUnclaimedDepositAccounts\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to balances not reported in the previous period.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $BalancesInUnclaimedDepositAccountsNotReportedInPreviousPeriod := $ele[ends-with(name(),\'BalancesInUnclaimedDepositAccountsNotReportedInPreviousPeriod\')] \nlet $nodes := for $i in $BalancesInUnclaimedDepositAccountsNotReportedInPreviousPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'BalancesInUnclaimedDepositAccountsNotReportedInPreviousPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
			// Same breakdown check, applied to balance additions during the period.
			BalanceRules.add(((object) "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $AdditionsToBalancesInUnclaimedDepositAccountsDuringPeriod := $ele[ends-with(name(),\'AdditionsToBalancesInUnclaimedDepositAccountsDuringPeriod\')] \nlet $nodes := for $i in $AdditionsToBalancesInUnclaimedDepositAccountsDuringPeriod \nreturn if(validator:contains-any-of($i/@contextRef, \n(\'CurrentAccountMember\', \n\'SavingsBankAccountMember\', \n\'FixedDepositAccountMember\', \n\'OtherDepositAccountMember\')))then()else($i) \nfor $j in $nodes \nlet $calc_nodes := $ele[ends-with(name(),\'AdditionsToBalancesInUnclaimedDepositAccountsDuringPeriod\') and starts-with(@contextRef,concat($j/@contextRef,\'_\')) ] \nreturn if(sum($calc_nodes/xs:decimal(text())) = $j/xs:decimal(text()))then() \nelse(<r total=\'{sum($calc_nodes/xs:decimal(text()))}\'/>,$j)"));
		}
		
		
		/// <summary>
		/// Finds the presentation role of an element by searching each extended link of every entry
		/// in LinkbaseDocuments for a locator that points at the element. Documents, links and
		/// locators are searched in list order and the first match wins, so an element that appears
		/// under several roles resolves to the role found first. The result is the text after the
		/// role URI's last "/", or an empty string when nothing matches. A null elementName throws
		/// at the Contains call.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string  ResolveRoleName(string elementName)
		{
			// Locator fragments use "_" where the element name has ":". For example, "in-veldalix:Foo"
			// must become "in-veldalix_Foo" before it can match at all.
			if (elementName.Contains(":"))
			{
				// Replace changes every ":", not only the first, so a name with two colons gets
				// two underscores.
				elementName = elementName.Replace(":", "_");
			}
			// If LinkbaseDocuments is empty, the loops never run and the method returns an empty
			// string.
			for (int documentIndex = 0; documentIndex < LinkbaseDocuments.size(); documentIndex++)
			{
				// GetParents supplies the links of one linkbase document. The entry itself is cast
				// to ConceptDefinition, and the cast throws if the entry is of another type.
				global::java.util.ArrayList links = ((global::synobex.xbrl.validator.dao.ConceptDefinition) LinkbaseDocuments.get(documentIndex)).GetParents();
				for (int linkIndex = 0; linkIndex < links.size(); linkIndex++)
				{
					// Each link is cast to ExtendedLink, so an element of another type in the list
					// throws here.
					global::synobex.xbrl.validator.dao.ExtendedLink link = (global::synobex.xbrl.validator.dao.ExtendedLink) links.get(linkIndex);
					// Only links whose element name ends with "presentationLink" are searched. Other links
					// are skipped even if they hold a matching locator.
					if (global::java.lang.String.instancehelper_endsWith(link.GetElementName(), "presentationLink"))
					{
						// getLocNames supplies the locators of this link; an empty list leaves the
						// link unmatched.
						global::java.util.ArrayList locators = link.getLocNames();
						for (int locatorIndex = 0; locatorIndex < locators.size(); locatorIndex++)
						{
							string reference = ((global::synobex.xbrl.validator.dao.Locator) locators.get(locatorIndex)).GetNamespaceUri();
							// Keeps only the part of the locator reference after "#" and compares
							// it with the element name. For example, "schema.xsd#in-veldalix_Foo"
							// becomes "in-veldalix_Foo". With no "#", indexOf returns -1, so the whole
							// reference is compared.
							if (global::java.lang.String.instancehelper_equals(global::java.lang.String.instancehelper_substring(reference, global::java.lang.String.instancehelper_indexOf(reference, "#") + 1, global::java.lang.String.instancehelper_length(reference)), (object) elementName))
							{
								// The role URI is read only after a locator matches, and the
								// search stops at that point.
								string role = link.GetRoleUri();
								// Returns only the last path segment of the role. For example,
								// ".../role/Section3" yields "Section3". With no "/", the whole
								// string is returned.
								return global::java.lang.String.instancehelper_substring(role, global::java.lang.String.instancehelper_lastIndexOf(role, "/") + 1, global::java.lang.String.instancehelper_length(role));
							}
						}
					}
				}
			}
			// Reached when no presentation locator matches. A caller cannot tell this result from
			// a match whose role URI ends with "/", which also yields an empty string.
			return "";
		}
		
		
		/// <summary>
		/// Builds an XQuery prolog declaration that imports the module at the resource URL of
		/// XQuery18.xquery under the validator prefix, with namespace URI "MyXQueryLib". XQuery
		/// requires an imported module's target namespace to equal that URI, so the module file
		/// must declare it. On any exception, the stack trace is printed and null is returned, so
		/// callers must check for null before using the text.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static string  CreateModuleImport()
		{
			// Stays null unless every step in the try block succeeds.
			string moduleImport = null;
			try
			{
				// The resource is looked up through the class loader of QueryResourceLoader, so
				// the path below is resolved from that loader's root, not from the class's
				// package.
				global::java.lang.ClassLoader loader = global::ikvm.@internal.ClassLiteral<global::synobex.xbrl.validator.connection.QueryResourceLoader>.Value.getClassLoader(GetCallerId());
				// getResource returns null when the file is absent. Calling toString on that null
				// then throws, and the catch below turns the throw into a null result.
				string resourceUrl = loader.getResource("com/brarozo/xbrl/validator/connection/XQuery18.xquery").toString();
				// The at location is the loader's URL string, placed between double quotes after
				// the namespace URI. The trailing semicolon ends the declaration, as the XQuery
				// prolog requires.
				moduleImport = new global::java.lang.StringBuilder("import module namespace validator = \"MyXQueryLib\" at \"").append(resourceUrl).append("\";").toString();
			}
			catch (global::System.Exception ex)
			{
				// Only the stack trace is printed and no exception escapes. moduleImport is still
				// null here, because its assignment is the last step of the try block.
				global::java.lang.Throwable.instancehelper_printStackTrace(ex);
			}
			// Returns either the full import declaration or null.
			return moduleImport;
		}
	}
}
#pragma warning restore 1591
