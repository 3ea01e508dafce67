/*
 * Loads an XBRL instance into a Saxon XQuery expression, registers the file with the error model,
 * and then runs one fixed sequence of checks chosen by how the file name starts. RunFormValidation
 * fills the shared connection and expression fields and binds the document as the external
 * variable $cdocs, leaving them in place for the checks that follow. It also replaces errorLog, so
 * every later report for this file lands in the same entry. AddBankingRules only appends query
 * text to the shared queries list. Each of its queries returns nothing for a fact that agrees with
 * its components, and otherwise returns an r element carrying the computed total followed by the
 * fact. ResolveLabelText turns a concept name into a label resource key by walking the label links
 * held in LinkbaseDocuments.
 */
namespace synobex.xbrl.validator.ElementValidators
{
    using System;

    using synobex.xbrl.validator.datamodel;
    using synobex.xbrl.validator.dao;
    using synobex.xbrl.validator.connection;
    using synobex.xbrl.validator.util;

    using java.util;
    using javax.xml.xquery;
    using net.sf.saxon.xqj;

    public partial class VeldalixFormValidator : global::java.lang.Object
    {
        /// <summary>
        /// Prepares the query state first and only then picks the checks. The connection and
        /// expression fields are overwritten on every call. Any Java-mapped exception during setup
        /// ends the call before errorLog is replaced, so nothing is recorded for the file in that
        /// case.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RunFormValidation(string filePath, global::java.util.HashMap fileMap)
        {
            global::javax.xml.xquery.XQItem documentItem;
            try
            {
                connection = (global::net.sf.saxon.xqj.SaxonXQConnection)global::synobex.xbrl.validator.connection.XQueryConnection.getConnection();
                // The queries match each concept both as 'in-veldalix-rep:Name' and as the bare 'Name',
                // so facts are found whether or not the instance uses this prefix.
                // getStaticContext() hands out a copy (XQJ): the prefixes take effect once it is set back.
                global::javax.xml.xquery.XQStaticContext staticContext = connection.getStaticContext();
                // The xbrldi prefix is what the dimensional query in AddBankingRules relies on
                // when it reads xbrldi:explicitMember from context segments.
                staticContext.declareNamespace("in-veldalix-rep", "http://www.xbrl.in/veldalix/Formx/2010-03-26");
                staticContext.declareNamespace("xbrldi", "http://xbrl.org/2006/xbrldi");
                connection.setStaticContext(staticContext);
                // The document is loaded and the expression created only after the static context
                // has been set back on the connection. Queries compiled through that expression
                // therefore see both declared prefixes.
                documentItem = LoadXQueryItem(filePath);
                expression = (global::net.sf.saxon.xqj.SaxonXQExpression)connection.createExpression();
                global::net.sf.saxon.xqj.SaxonXQExpression boundExpression = expression;
                // Binding the item under the name cdocs is what satisfies 'declare variable $cdocs
                // external' at the head of each queued query. Evaluating such a query with the
                // variable unbound raises an error instead of reading a document.
                boundExpression.bindItem(new global::javax.xml.@namespace.QName("cdocs"), documentItem);
            }
            catch (global::System.Exception ex)
            {
                // Only .NET exceptions that map to a Java exception are printed and swallowed.
                // Anything else, such as a mapped java.lang.Error, is rethrown. After a swallowed
                // failure, the method returns and no check runs for this file.
                global::java.lang.Throwable mapped = global::ikvm.runtime.Util.mapException(ex);
                // mapException gives the Java view of the .NET exception. A bare throw rethrows
                // the original .NET exception with its stack intact, not the mapped one.
                if (!(mapped is global::java.lang.Exception))
                {
                    throw;
                }
                mapped.printStackTrace();
                return;
            }
            // Takes the text after the last backslash. With no backslash, lastIndexOf returns -1,
            // so nameStart is 0 and the whole path is kept. For example, "C:\in\Form8_q1.xml"
            // gives "Form8_q1.xml". Forward slashes are not treated as separators here.
            int nameStart = global::java.lang.String.instancehelper_lastIndexOf(filePath, "\\") + 1;
            int nameEnd = global::java.lang.String.instancehelper_length(filePath);
            string shortName = global::java.lang.String.instancehelper_substring(filePath, nameStart, nameEnd);
            // errorLog has to be assigned before the branch below, because the fall-through case
            // writes its Invalid_ReportName entry into it as well.
            errorLog = global::synobex.xbrl.validator.datamodel.ErrorModel.AddFile(shortName, fileMap);
            // Prefixes are compared case-sensitively and in this order. "Form IX" contains a
            // space, so a name such as "FormIX_q1.xml" matches no branch and ends in the error
            // case.
            if (global::java.lang.String.instancehelper_startsWith(global::synobex.xbrl.validator.util.FileStructure.GetFileName(filePath), "FormA"))
            {
                this.ValidateGovtSecuritiesLongTerm();
                this.RunPendingQueries();
                this.RunErrorQueries();
                this.ValidateOtherLiabilities();
                this.ValidateNonResidentAccounts();
                this.ReportMissingCrrElements();
                this.ValidatePositiveReserveRatios();
                this.ValidateDepositsAgainstReserveRatio();
                this.ValidateTotalCrrSection42();
                this.ValidateCreditBalancesAcu();
                this.ValidateAcuDollarFunds();
                this.ValidateOverseasBorrowings();
                this.ValidateNetLiabilitiesSection42();
                this.ValidateNetInterBankLiabilities();
            }
            else if (global::java.lang.String.instancehelper_startsWith(global::synobex.xbrl.validator.util.FileStructure.GetFileName(filePath), "FormGPB"))
            {
                this.CheckMissingForeignCurrencyFields();
                this.CheckForeignCurrencyMaturityMismatch();
            }
            else if (global::java.lang.String.instancehelper_startsWith(global::synobex.xbrl.validator.util.FileStructure.GetFileName(filePath), "FormX"))
            {
                this.ValidatePercentageOfCleanAdvances();
                this.ValidatePercentageOfAdvancesToDeposits();
                this.ValidateMinimumAssetsAcquired();
                this.ReportMissingMandatoryFields();
                this.ValidateDemandAndTimeLiabilities();
            }
            else if (global::java.lang.String.instancehelper_startsWith(global::synobex.xbrl.validator.util.FileStructure.GetFileName(filePath), "Form8"))
            {
                // AddBankingRules runs just before RunFormQueries, so its eight queries are
                // already on the shared queries list when that call is made.
                this.AddBankingRules();
                this.RunFormQueries();
                this.CheckNetLiabilitiesSection24();
                this.CheckCashReservePercentage();
                this.CheckNetLiabilitiesReportingDays();
                this.CheckMinimumAssetsReportingDays();
                this.CheckExcessBalanceReportingDays();
            }
            else if (global::java.lang.String.instancehelper_startsWith(global::synobex.xbrl.validator.util.FileStructure.GetFileName(filePath), "Form IX"))
            {
                this.RegisterDepositRules();
                this.RunRuleSetOneQueries();
                this.RunRuleSetTwoQueries();
            }
            else
            {
                // Only the error entry is recorded here; no check runs for a file whose name
                // matches none of the prefixes.
                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("Invalid_ReportName", errorLog, "File name starting with FormA,FormGPB,FormX,Form8 and Form IX only Allowed");
            }
        }

        /// <summary>
        /// Appends eight consistency queries to queries without evaluating them. For each target
        /// fact with text, a query gathers the component facts that share its contextRef and
        /// computes a sum or a difference. It then compares that with the fact as xs:decimal
        /// values. A sum over absent components is 0, so a target of 0 with no components passes.
        /// Any fact whose text is not a valid decimal makes the cast raise a dynamic error.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AddBankingRules()
        {
            // contains(name(), ...) matches any element whose name includes this text, whatever
            // its prefix. For example, components 200, 100 and 150 give a total of 450. A reported
            // 500 yields <r total='450'/> followed by the fact, while a reported 450 yields
            // nothing.
            queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $LiabilitiesToBankingSystemInIndiaForSLRPurpose := $ele[contains(name(),'LiabilitiesToBankingSystemInIndiaForSLRPurpose')] return if($LiabilitiesToBankingSystemInIndiaForSLRPurpose) then(for $i in $LiabilitiesToBankingSystemInIndiaForSLRPurpose return if(not(empty($i/text()))) then( let $DemandLiabilitiesWithStateBankOfIndiaSubsidiariesBanksInCurrentAccount := $ele[contains(name(),'DemandLiabilitiesWithStateBankOfIndiaSubsidiariesBanksInCurrentAccount') and @contextRef = $i/@contextRef] let $OtherDemandLiabilitiesFromBanks := $ele[contains(name(),'OtherDemandLiabilitiesFromBanks') and @contextRef = $i/@contextRef] let $TimeLiabilitiesFromBanks := $ele[contains(name(),'TimeLiabilitiesFromBanks') and @contextRef = $i/@contextRef] let $total := sum(($DemandLiabilitiesWithStateBankOfIndiaSubsidiariesBanksInCurrentAccount/xs:decimal(text()),$OtherDemandLiabilitiesFromBanks/xs:decimal(text()),$TimeLiabilitiesFromBanks/xs:decimal(text()))) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else()) else()");
            // Same shape with two components. Because values are compared as decimals, a text of
            // "450.00" counts as equal to a total of 450.
            queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $LiabilitiesToOthersInIndia := $ele[contains(name(),'LiabilitiesToOthersInIndia')] return if($LiabilitiesToOthersInIndia) then(for $i in $LiabilitiesToOthersInIndia return if(not(empty($i/text()))) then( let $DemandLiabilitiesOtherThanFromBanks := $ele[contains(name(),'DemandLiabilitiesOtherThanFromBanks') and @contextRef = $i/@contextRef] let $TimeLiabilitiesOtherThanFromBanks := $ele[contains(name(),'TimeLiabilitiesOtherThanFromBanks') and @contextRef = $i/@contextRef] let $total := sum(($DemandLiabilitiesOtherThanFromBanks/xs:decimal(text()),$TimeLiabilitiesOtherThanFromBanks/xs:decimal(text()))) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else() ) else() ");
            // From here on, names are matched exactly, with or without the in-veldalix-rep prefix,
            // rather than by substring. The assets total must equal the sum of its five
            // components.
            queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $AssetsWithBankingSystemInIndia := $ele[(name()='in-veldalix-rep:AssetsWithBankingSystemInIndia') or (name() = 'AssetsWithBankingSystemInIndia')] return if($AssetsWithBankingSystemInIndia) then(for $i in $AssetsWithBankingSystemInIndia return if(not(empty($i/text()))) then( let $BalancesWithBanksInCurrentAccountsInIndia := $ele[((name()='in-veldalix-rep:BalancesWithBanksInCurrentAccountsInIndia') or (name() = 'BalancesWithBanksInCurrentAccountsInIndia')) and @contextRef = $i/@contextRef] let $BalancesWithBanksNotifiedFinancialInstitutionsInOtherAccounts := $ele[((name()='in-veldalix-rep:BalancesWithBanksNotifiedFinancialInstitutionsInOtherAccounts') or (name() = 'BalancesWithBanksNotifiedFinancialInstitutionsInOtherAccounts')) and @contextRef = $i/@contextRef] let $MoneyAtCallShortNoticeInIndiaWithBanks := $ele[((name()='in-veldalix-rep:MoneyAtCallShortNoticeInIndiaWithBanks') or (name() = 'MoneyAtCallShortNoticeInIndiaWithBanks')) and @contextRef = $i/@contextRef] let $AdvancesToBanksInIndia := $ele[((name()='in-veldalix-rep:AdvancesToBanksInIndia') or (name() = 'AdvancesToBanksInIndia')) and @contextRef = $i/@contextRef] let $OtherAssetsWithBankingSystemInIndia := $ele[((name()='in-veldalix-rep:OtherAssetsWithBankingSystemInIndia') or (name() = 'OtherAssetsWithBankingSystemInIndia')) and @contextRef = $i/@contextRef] let $total := sum(($BalancesWithBanksInCurrentAccountsInIndia/xs:decimal(text()), $BalancesWithBanksNotifiedFinancialInstitutionsInOtherAccounts/xs:decimal(text()), $MoneyAtCallShortNoticeInIndiaWithBanks/xs:decimal(text()), $AdvancesToBanksInIndia/xs:decimal(text()), $OtherAssetsWithBankingSystemInIndia/xs:decimal(text()) )) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else() ) else() ");
            // Nine components are summed here. The newlines and the tab inside the string only lay
            // out the XQuery text and do not change its result.
            queries.add("declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $SLRActuallyMaintained := $ele[(name()='in-veldalix-rep:SLRActuallyMaintained') or (name() = 'SLRActuallyMaintained')] \nreturn if($SLRActuallyMaintained) \nthen(for $i in $SLRActuallyMaintained \nreturn if(not(empty($i/text()))) \nthen( \nlet $ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia := $ele[((name()='in-veldalix-rep:ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia') or (name() = 'ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia')) and @contextRef = $i/@contextRef] \nlet $GoldValuedAtPriceNotExceedingCurrentMarketPrice := $ele[((name()='in-veldalix-rep:GoldValuedAtPriceNotExceedingCurrentMarketPrice') or (name() = 'GoldValuedAtPriceNotExceedingCurrentMarketPrice')) and @contextRef = $i/@contextRef] \nlet $CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks := $ele[((name()='in-veldalix-rep:CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks') or (name() = 'CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks')) and @contextRef = $i/@contextRef] \nlet $CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia := $ele[((name()='in-veldalix-rep:CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia') or (name() = 'CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia')) and @contextRef = $i/@contextRef] \nlet $NetBalancesInCurrentAccount := $ele[((name()='in-veldalix-rep:NetBalancesInCurrentAccount') or (name() = 'NetBalancesInCurrentAccount')) and @contextRef = $i/@contextRef] \nlet $ExcessBalanceWithReserveBankOfIndia := $ele[((name()='in-veldalix-rep:ExcessBalanceWithReserveBankOfIndia') or (name() = 'ExcessBalanceWithReserveBankOfIndia')) and @contextRef = $i/@contextRef] \nlet $CashHand := $ele[((name()='in-veldalix-rep:CashHand') or (name() = 'CashHand')) and @contextRef = $i/@contextRef] \nlet $InvestmentUnencumberedOtherApprovedSecuritiesInIndia := $ele[((name()='in-veldalix-rep:InvestmentUnencumberedOtherApprovedSecuritiesInIndia') or (name() = 'InvestmentUnencumberedOtherApprovedSecuritiesInIndia')) and @contextRef = $i/@contextRef] \nlet $InvestmentUnencumberedGovernmentSecuritiesInIndia := $ele[((name()='in-veldalix-rep:InvestmentUnencumberedGovernmentSecuritiesInIndia') or (name() = 'InvestmentUnencumberedGovernmentSecuritiesInIndia')) and @contextRef = $i/@contextRef] \nlet $total := sum(($ApprovedSecuritiesDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia/xs:decimal(text()), \n$GoldValuedAtPriceNotExceedingCurrentMarketPrice/xs:decimal(text()), \n$CallOrFixedDepositsMaintainedByRegionalRuralBanksWithSponsorBanks/xs:decimal(text()), \n$CashDepositedWithReserveBankByBankingCompanyIncorporatedOutsideIndia/xs:decimal(text()), \n$NetBalancesInCurrentAccount/xs:decimal(text()), \n$ExcessBalanceWithReserveBankOfIndia/xs:decimal(text()), \n$CashHand/xs:decimal(text()), \n$InvestmentUnencumberedOtherApprovedSecuritiesInIndia/xs:decimal(text()), \n$InvestmentUnencumberedGovernmentSecuritiesInIndia/xs:decimal(text()) \n)) \nreturn if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) \n\t) \nelse() \n) \nelse()");
            // The approved-securities total must equal government plus other approved securities
            // in the same context, for example 300 + 120 = 420.
            queries.add("declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) let $InvestmentsApprovedSecurities := $ele[(name()='in-veldalix-rep:InvestmentsApprovedSecurities') or (name() = 'InvestmentsApprovedSecurities')] return if($InvestmentsApprovedSecurities) then(for $i in $InvestmentsApprovedSecurities return if(not(empty($i/text()))) then( let $InvestmentGovernmentSecuritiesInIndia := $ele[((name()='in-veldalix-rep:InvestmentGovernmentSecuritiesInIndia') or (name() = 'InvestmentGovernmentSecuritiesInIndia')) and @contextRef = $i/@contextRef] let $InvestmentsInOtherApprovedSecurities := $ele[((name()='in-veldalix-rep:InvestmentsInOtherApprovedSecurities') or (name() = 'InvestmentsInOtherApprovedSecurities')) and @contextRef = $i/@contextRef] let $total := sum(($InvestmentGovernmentSecuritiesInIndia/xs:decimal(text()), $InvestmentsInOtherApprovedSecurities/xs:decimal(text()) )) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) ) else() ) else() ");
            // Uses a difference, not a sum. If either operand is missing, the subtraction yields
            // an empty sequence, the comparison is false, and the fact is reported with an empty
            // total attribute. For example, an actual 1200 minus a minimum 1000 requires the fact
            // to be 200.
            queries.add("declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $AverageExcessDepositsMadeOverMinimumDepositsRequired := $ele[(name()='in-veldalix-rep:AverageExcessDepositsMadeOverMinimumDepositsRequired') or (name() = 'AverageExcessDepositsMadeOverMinimumDepositsRequired')] \nreturn if($AverageExcessDepositsMadeOverMinimumDepositsRequired) \nthen(for $i in $AverageExcessDepositsMadeOverMinimumDepositsRequired \nreturn if(not(empty($i/text()))) \nthen( \nlet $AverageDepositsActuallyMaintainedWithVELDALIX := $ele[((name()='in-veldalix-rep:AverageDepositsActuallyMaintainedWithVELDALIX') or (name() = 'AverageDepositsActuallyMaintainedWithVELDALIX')) and @contextRef = $i/@contextRef] \nlet $AverageMinimumDepositRequiredToBeKeptWithVELDALIX := $ele[((name()='in-veldalix-rep:AverageMinimumDepositRequiredToBeKeptWithVELDALIX') or (name() = 'AverageMinimumDepositRequiredToBeKeptWithVELDALIX')) and @contextRef = $i/@contextRef] \nlet $total := $AverageDepositsActuallyMaintainedWithVELDALIX/xs:decimal(text()) - \n$AverageMinimumDepositRequiredToBeKeptWithVELDALIX/xs:decimal(text()) \nreturn if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i) \n) \nelse() \n) \nelse()");
            // Same rule as the average query above, applied to the non-average deposit figures. A
            // shortfall comes out negative, so 900 minus 1000 requires -100.
            queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $ExcessShortFallDepositsMadeOverMinimumDepositsRequired := $ele[(name()='in-veldalix-rep:ExcessShortFallDepositsMadeOverMinimumDepositsRequired') or (name() = 'ExcessShortFallDepositsMadeOverMinimumDepositsRequired')] return if($ExcessShortFallDepositsMadeOverMinimumDepositsRequired) then(for $i in $ExcessShortFallDepositsMadeOverMinimumDepositsRequired return if(not(empty($i/text()))) then( let $DepositsActuallyMaintainedWithVELDALIX := $ele[((name()='in-veldalix-rep:DepositsActuallyMaintainedWithVELDALIX') or (name() = 'DepositsActuallyMaintainedWithVELDALIX')) and @contextRef = $i/@contextRef] let $MinimumDepositRequiredToBeKeptWithVELDALIX := $ele[((name()='in-veldalix-rep:MinimumDepositRequiredToBeKeptWithVELDALIX') or (name() = 'MinimumDepositRequiredToBeKeptWithVELDALIX')) and @contextRef = $i/@contextRef] let $total := $DepositsActuallyMaintainedWithVELDALIX/xs:decimal(text()) - $MinimumDepositRequiredToBeKeptWithVELDALIX/xs:decimal(text()) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i)  ) else() ) else() ");
            // Takes each fact in a context whose explicit member text contains 'NetValue'.
            // validator:getContext picks the matching BookValue and DepreciationHeld contexts from
            // the dimensional ones, and the facts with the same name in those contexts are
            // compared. Only when both are found must net equal book minus depreciation: 1000 and
            // 250 require 750. If either is missing, nothing is reported for that fact.
            queries.add("declare variable $cdocs external; let $ele := validator:getInstaceElementTag($cdocs) let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) let $dimentional_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember] let $netvalue_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember/contains(text(),'NetValue')] let $bookvalue_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember/contains(text(),'BookValue')] let $DepreciationHeld_context := $context[(xbrli:entity|entity)/(xbrli:segment|segment)/xbrldi:explicitMember/contains(text(),'DepreciationHeld')] let $temp_ele := $ele[@contextRef = $netvalue_context/@id] for $i in $temp_ele let $ele_context := $context[@id = $i/@contextRef] let $book_value_context := validator:getContext($ele_context,$dimentional_context,'BookValue') let $DepreciationHeld_context := validator:getContext($ele_context,$dimentional_context,'DepreciationHeld') let $book_value_ele := $ele[name() = $i/name() and @contextRef = $book_value_context/@id] let $depreciation_ele := $ele[name() = $i/name() and @contextRef = $DepreciationHeld_context/@id] return if($book_value_ele and $depreciation_ele) then(   let $total := $book_value_ele/xs:decimal(text()) - $depreciation_ele/xs:decimal(text()) return if($i/xs:decimal(text()) = $total)then()else(<r total='{$total}'/>,$i)) else() ");
        }

        /// <summary>
        /// Searches every link whose role ends with "labelLink", across all entries of
        /// LinkbaseDocuments, for a locator whose fragment matches the name. It then follows the
        /// arc whose role equals that locator's GetHref value to the resource whose Id equals the
        /// arc's GetHref, and returns that resource's Key. If nothing matches, the caller gets back
        /// the underscored name, not the original colon form.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string ResolveLabelText(string elementName)
        {
            // Locator fragments use an underscore where the QName has a colon, so
            // 'in-veldalix-rep:CashHand' is looked up as 'in-veldalix-rep_CashHand'.
            if (elementName.Contains(":"))
            {
                elementName = elementName.Replace(":", "_");
            }
            // A match leaves only the innermost resource loop. The outer loops keep scanning, now
            // comparing fragments against the key just found, so a later locator whose fragment
            // equals that key would replace it again.
            for (int docIndex = 0; docIndex < LinkbaseDocuments.size(); docIndex++)
            {
                global::java.util.ArrayList links = ((global::synobex.xbrl.validator.dao.ConceptDefinition)LinkbaseDocuments.get(docIndex)).GetParents();
                for (int linkIndex = 0; linkIndex < links.size(); linkIndex++)
                {
                    global::synobex.xbrl.validator.dao.ExtendedLink link = (global::synobex.xbrl.validator.dao.ExtendedLink)links.get(linkIndex);
                    if (global::java.lang.String.instancehelper_endsWith(link.GetLinkRole(), "labelLink"))
                    {
                        global::java.util.ArrayList locators = link.GetLocators();
                        for (int locatorIndex = 0; locatorIndex < locators.size(); locatorIndex++)
                        {
                            global::synobex.xbrl.validator.dao.Locator locator = (global::synobex.xbrl.validator.dao.Locator)locators.get(locatorIndex);
                            string locatorTarget = locator.GetNamespaceUri();
                            // Keeps the text after the first '#'. For example,
                            // "schema.xsd#in-veldalix-rep_CashHand" gives
                            // "in-veldalix-rep_CashHand". With no '#', indexOf returns -1, so the
                            // whole string is compared.
                            string fragment = global::java.lang.String.instancehelper_substring(locatorTarget, global::java.lang.String.instancehelper_indexOf(locatorTarget, "#") + 1, global::java.lang.String.instancehelper_length(locatorTarget));
                            if (global::java.lang.String.instancehelper_equals(fragment, elementName))
                            {
                                string locatorLabel = locator.GetHref();
                                global::java.util.ArrayList arcs = link.GetArcs();
                                for (int arcIndex = 0; arcIndex < arcs.size(); arcIndex++)
                                {
                                    global::synobex.xbrl.validator.dao.Arc2 arc = (global::synobex.xbrl.validator.dao.Arc2)arcs.get(arcIndex);
                                    // An arc is followed when its GetRole value equals the
                                    // locator's GetHref value. The arc's own GetHref then names
                                    // the resource Id to look for.
                                    if (global::java.lang.String.instancehelper_equals(arc.GetRole(), locatorLabel))
                                    {
                                        string resourceLabel = arc.GetHref();
                                        global::java.util.ArrayList resources = link.GetResources();
                                        for (int resourceIndex = 0; resourceIndex < resources.size(); resourceIndex++)
                                        {
                                            global::synobex.xbrl.validator.dao.ConceptRef resource = (global::synobex.xbrl.validator.dao.ConceptRef)resources.get(resourceIndex);
                                            if (global::java.lang.String.instancehelper_equals(resource.Id(), resourceLabel))
                                            {
                                                // The returned value is the resource's Key. The
                                                // break that follows ends only the resource loop,
                                                // not the search over arcs, locators, links and
                                                // documents.
                                                elementName = resource.Key();
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Returns the last key found, or the name with ':' replaced by '_' when no locator,
            // arc and resource chain matched.
            return elementName;
        }
    }
}
