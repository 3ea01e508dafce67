/*
 * Runs XQuery checks over an XBRL instance through the shared `expression` and records each
 * failure in `errorLog` via ErrorModel.AddErrorCode, each check under its own FormA code. Every
 * query string is prefixed with CreateModuleImport() and reads the instance from the external
 * variable $cdocs, so that variable must be bound on `expression` before any of these methods
 * runs. Result nodes are usually facts: the C# loops read the contextRef attribute, look up a
 * label with ResolveLabelText and a role with ResolveRoleName, and append "!!" plus the node's
 * line number. Some queries return an expected value and its fact as a pair of items, and the loop
 * tells them apart by counting. An XQException is printed and ends that check (or, in the two list
 * runners, only that query).
 */
using synobex.xbrl.validator.datamodel;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using System.Runtime.CompilerServices;
using java.lang;
using javax.xml.xquery;
namespace synobex.xbrl.validator.ElementValidators
{
    public partial class VeldalixFormValidator : Object
    {
        /// <summary>
        /// Reports long-term government securities facts only when the instance has no short-term
        /// securities fact at all; a short-term fact valued zero still counts as present, because
        /// that test sits inside an XQuery comment `(: :)`. chkOutstanding and chkRevaluation each
        /// receive the whole sequence of long-term facts rather than one fact, so the query returns
        /// either every long-term fact or none. A fact is returned when chkOutstanding is true and
        /// chkRevaluation is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateGovtSecuritiesLongTerm()
        {
            try
            {
                XQResultSequence sequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_InvestmentsinGovernmentSecuritiesShortTerm := $ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesShortTerm'] \n" + "let $temp := if( not($in-veldalix-rep_InvestmentsinGovernmentSecuritiesShortTerm) (:or ($in-veldalix-rep_InvestmentsinGovernmentSecuritiesShortTerm[xs:decimal(text())=0]):)) \n" + "then( \n" + "if($ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesLongTerm']) \n" + "then( \n" + "let $in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm := $ele[name()='in-veldalix-rep:InvestmentsinGovernmentSecuritiesLongTerm'] \n" + "let $temp1 := if(validator:chkOutstanding($in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm,$context)) \n" + "then(if(validator:chkRevaluation($in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm,$context)) \n" + "then() \n" + "else($in-veldalix-rep_InvestmentsinGovernmentSecuritiesLongTerm) \n" + " )  \n" + "else()  \n" + "return $temp1 \n" + " ) \n" + "else()  \n" + " ) \n" + "else()  \n" + "return $temp ");
                while (sequence.next())
                {
                    // The item is unwrapped to a Saxon NodeInfo so its attributes, name and line
                    // number can be read.
                    var item = (SaxonXQItem) sequence.getItem();
                    var info = (NodeInfo) item.getSaxonItem();
                    // This is reset for each fact, so a fact without a contextRef attribute adds
                    // an empty contextRef to the message (C# concatenation treats null as empty).
                    var str = (string) null;
                    var iterator = info.iterateAxis(Axis.ATTRIBUTE);
                    while (iterator.moveNext())
                    {
                        var info2 = (NodeInfo) iterator.current();
                        // A substring test is used, so any attribute whose name contains
                        // "contextRef" matches, and if several match, the last one wins.
                        if (info2.getDisplayName().Contains("contextRef"))
                        {
                            str = info2.getStringValue();
                        }
                    }
                    var str2 = this.ResolveLabelText(info.getDisplayName());
                    var str3 = ResolveRoleName(info.getDisplayName());
                    // Message layout: label, contextRef, value and extended link, then "!!" and
                    // the fact's source line number.
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_3", this.errorLog, str2 + " ContextRef : " + str + " Value : " + info.getStringValue() + " ExtendedLink : " + str3 + "!!" + info.getLineNumber());
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
        }

        /// <summary>
        /// Executes each query string held in InvestmentQueries, in list order. Only the module
        /// import is prepended, so each stored query must declare everything else it uses,
        /// including $cdocs. A query's whole result is serialized into one string, and any
        /// non-empty result becomes a single FormA_7 entry with that text. The try sits inside the
        /// loop, so a query that fails is printed and the remaining ones still run.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunPendingQueries()
        {
            java.lang.System.@out.println("List Size : " + this.InvestmentQueries.size());
            for (var i = 0; i < this.InvestmentQueries.size(); i++)
            {
                try
                {
                    // The list's get returns an untyped object, so it is cast to string before
                    // being appended to the prolog.
                    var sequence = this.expression.executeQuery(CreateModuleImport() + (string) this.InvestmentQueries.get(i));
                    // A null properties argument means default serialization. An empty result
                    // sequence gives an empty string, which counts as a pass below.
                    var str = sequence.getSequenceAsString(null);
                    if ((str != null) && !str.Equals(""))
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_7", this.errorLog, str);
                    }
                    sequence.close();
                }
                catch (XQException exception)
                {
                    exception.printStackTrace();
                }
            }
        }

        /// <summary>
        /// Executes each query in EntryPresenceQueries and adds one FormA_8 entry for every node
        /// returned, with the node's errmsg attribute as the message. A failing query is printed
        /// and the loop moves on to the next one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RunErrorQueries()
        {
            java.lang.System.@out.println("List Size : " + this.EntryPresenceQueries.size());
            for (var i = 0; i < this.EntryPresenceQueries.size(); i++)
            {
                try
                {
                    // This is declared once per query, not once per node, so a returned node
                    // without an errmsg attribute repeats the previous node's message, or passes
                    // null for the first node.
                    var str = (string) null;
                    var sequence = this.expression.executeQuery(CreateModuleImport() + (string) this.EntryPresenceQueries.get(i));
                    while (sequence.next())
                    {
                        var item = (SaxonXQItem) sequence.getItem();
                        var info = (NodeInfo) item.getSaxonItem();
                        var iterator = info.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            var info2 = (NodeInfo) iterator.current();
                            if (info2.getDisplayName().Contains("errmsg"))
                            {
                                str = info2.getStringValue();
                            }
                        }
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_8", this.errorLog, str);
                    }
                    sequence.close();
                }
                catch (XQException exception)
                {
                    exception.printStackTrace();
                }
            }
        }

        /// <summary>
        /// Reports every OtherLiabilitiesOnWhichCRRIsRequired fact whose decimal value is not zero,
        /// under FormA_9, with 0 as the expected value. For example, "0.00" equals 0 and passes,
        /// while "12" is reported. Text that cannot be cast to xs:decimal raises a query error,
        /// which lands in the catch and ends this check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateOtherLiabilities()
        {
            try
            {
                // The final if/then/else returns $result unchanged, so the result is simply every
                // non-zero fact in document order.
                XQResultSequence sequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $ele1 :=$ele[name()='in-veldalix-rep:OtherLiabilitiesOnWhichCRRIsRequired'] \n" + "let $result := $ele1[not(xs:decimal(text()) = xs:decimal('0'))] \n" + "return if($result)then($result)else()");
                while (sequence.next())
                {
                    var item = (SaxonXQItem) sequence.getItem();
                    var info = (NodeInfo) item.getSaxonItem();
                    var str = (string) null;
                    var iterator = info.iterateAxis(Axis.ATTRIBUTE);
                    while (iterator.moveNext())
                    {
                        var info2 = (NodeInfo) iterator.current();
                        if (info2.getDisplayName().Contains("contextRef"))
                        {
                            str = info2.getStringValue();
                        }
                    }
                    var str2 = this.ResolveLabelText(info.getDisplayName());
                    var str3 = ResolveRoleName(info.getDisplayName());
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_9", this.errorLog, str2 + " contextRef : " + str + "  expected value : 0 , reported Value : " + info.getStringValue() + " ExtendedLink : " + str3 + "!!" + info.getLineNumber());
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
        }

        /// <summary>
        /// Reports each non-zero fact of the two listed elements for which chkRevaluation returns
        /// true; the for loop passes facts to it one at a time. Entries go under FormA_10 with 0 as
        /// the expected value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateNonResidentAccounts()
        {
            try
            {
                // This is declared outside the result loop, so a fact lacking contextRef shows the
                // previous fact's contextRef in its message.
                var str = (string) null;
                XQResultSequence sequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \n" + "let $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $ele1 :=$ele[name() = 'in-veldalix-rep:NonResidentExternalRupeeAccount' or name()='in-veldalix-rep:NonResidentOrdinaryDeposits']\t\n" + "let $result := $ele1[not(xs:decimal(text()) = xs:decimal('0'))] \n" + "for $i in $result \n" + "return if(validator:chkRevaluation($i,$context))then($i)else()");
                while (sequence.next())
                {
                    var item = (SaxonXQItem) sequence.getItem();
                    var info = (NodeInfo) item.getSaxonItem();
                    var iterator = info.iterateAxis(Axis.ATTRIBUTE);
                    while (iterator.moveNext())
                    {
                        var info2 = (NodeInfo) iterator.current();
                        if (info2.getDisplayName().Contains("contextRef"))
                        {
                            str = info2.getStringValue();
                        }
                    }
                    var str2 = this.ResolveLabelText(info.getDisplayName());
                    var str3 = ResolveRoleName(info.getDisplayName());
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_10", this.errorLog, str2 + " contextRef : " + str + "  expected value : 0 , reported Value : " + info.getStringValue() + " ExtendedLink : " + str3 + "!!" + info.getLineNumber());
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
        }

		/// <summary>
		/// Checks that each of the five element names listed inside &lt;temp&gt; occurs in the
		/// instance, and adds a FormA_11 entry for each one that does not. The returned nodes are
		/// built inside the query rather than taken from the instance, so the messages carry only
		/// label and extended link, with no contextRef, value or line number. The in-veldalix-rep
		/// prefix used in those literal elements must be bound by the prolog or by the static
		/// context of `expression`.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ReportMissingCrrElements()
		{
			try
			{
				string str;
				// Because of the java.lang import, StringBuilder here is the Java class, hence the
				// lowercase append and toString.
				var sequence = expression.executeQuery(new StringBuilder(CreateModuleImport())
					.append("declare variable $cdocs external; \n")
					.append("let $ele := validator:getInstaceElementTag($cdocs) \n")
					.append("let $temp := <temp><in-veldalix-rep:TotalCRRRequiredToBeMaintainedSection42/> \n")
					.append("<in-veldalix-rep:OtherLiabilitiesOnWhichCRRIsRequired/> \n")
					.append("<in-veldalix-rep:NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions/> \n")
					.append("<in-veldalix-rep:DepositsRequiredtobeMaintainedasperCurrentRateOfCRR/> \n")
					.append("<in-veldalix-rep:CashReserveRatio/> \n")
					.append("</temp> \n")
					.append("for $i in $temp/* \n").append("return if($ele[contains($i/name(),name())])then()else($i)")
					.toString());
				while (sequence.next())
				{
					SaxonXQItem current = (SaxonXQItem)sequence.getItem();
					NodeInfo info3 = (NodeInfo)current.getSaxonItem();
					str = this.ResolveLabelText(info3.getDisplayName());
					string extendedlink = ResolveRoleName(info3.getDisplayName());
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_11", this.errorLog, new StringBuilder(str).append(" ExtendedLink : ").append(extendedlink).toString());
				}
				sequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Reports CashReserveRatio and
		/// NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions facts whose value is
		/// not greater than zero, under FormA_12. For example, "0" and "-3" are reported and "4"
		/// passes. str2 lives outside the loop, so a fact with no contextRef shows the previous
		/// fact's value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidatePositiveReserveRatios()
		{
			try
			{
				string str;
				string extendedlink;
				var str2 = (string)null;
				XQResultSequence sequence = this.expression.executeQuery(new StringBuilder(CreateModuleImport())
					.append("declare variable $cdocs external; \n")
					.append("let $ele := validator:getInstaceElementTag($cdocs) \n")
					.append("let $ele1 :=$ele[name()='in-veldalix-rep:CashReserveRatio' or name()='in-veldalix-rep:NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions'] \n")
					.append("let $result := $ele1[not(xs:decimal(text()) > xs:decimal('0'))] \n")
					.append("return if($result)then($result)else()")
					.toString());
				while (sequence.next())
				{
					var item = (SaxonXQItem) sequence.getItem();
					var info = (NodeInfo) item.getSaxonItem();
					var iterator = info.iterateAxis(Axis.ATTRIBUTE);
					while (iterator.moveNext())
					{
						var info2 = (NodeInfo) iterator.current();
						if (info2.getDisplayName().Contains("contextRef"))
						{
							str2 = info2.getStringValue();
						}
					}
					str = this.ResolveLabelText(info.getDisplayName());
					extendedlink = ResolveRoleName(info.getDisplayName());
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_12", this.errorLog, str + " contextRef : " + str2 + " Value : " + info.getStringValue() + " ExtendedLink : " + extendedlink + "!!" + info.getLineNumber());
				}
				sequence.close();
			}
			catch (XQException exception)
			{
				exception.printStackTrace();
			}
		}

        /// <summary>
        /// For each DepositsRequiredtobeMaintainedasperCurrentRateOfCRR fact, the expected value is
        /// the NetDemandTimeLiabilities fact with the same contextRef multiplied by the
        /// CashReserveRatio value, which is not filtered by context. A fact passes only when it is
        /// above zero and both values round to the same integer. For example, with 1000 and a ratio
        /// of 4, the expected value is 4000: a reported 4000.3 passes and 4001 fails. If either
        /// operand is missing, the product is empty, the comparison is false and the fact is
        /// reported with an empty expected value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateDepositsAgainstReserveRatio()
        {
            var str = (string) null;
            try
            {
                var str3 = (string) null;
                var num = 0;
                // Each failure yields two items in order: an <r> element whose reportedValue
                // attribute holds the computed product, then the fact itself. The multiplication
                // needs at most one value on each side, otherwise the query raises an error.
                XQResultSequence sequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_DepositsRequiredtobeMaintainedasperCurrentRateOfCRR := $ele[name() = 'in-veldalix-rep:DepositsRequiredtobeMaintainedasperCurrentRateOfCRR'] \n" + "let $in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions:=$ele[name()='in-veldalix-rep:NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions']  \n" + "let $in-veldalix-rep_CashReserveRatio:=$ele[name()='in-veldalix-rep:CashReserveRatio']  \n" + "return if($in-veldalix-rep_DepositsRequiredtobeMaintainedasperCurrentRateOfCRR) \n" + "then( for $i in $in-veldalix-rep_DepositsRequiredtobeMaintainedasperCurrentRateOfCRR \n" + "let $temp := $in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions[@contextRef=$i/@contextRef]/xs:decimal(text()) * $in-veldalix-rep_CashReserveRatio/xs:decimal(text())" + "return " + "if(($i/xs:decimal(text()) > xs:decimal('0')) and ($i/round(xs:decimal(text())) = round(xs:decimal($temp))))" + "then( )" + "else(<r reportedValue='{$temp}'/>,$i)" + ") else()");
                while (sequence.next())
                {
                    var item = (SaxonXQItem) sequence.getItem();
                    var info = (NodeInfo) item.getSaxonItem();
                    // num counts every item, so odd positions (1st, 3rd, ...) are <r> elements and
                    // even positions are the facts they belong to.
                    num++;
                    if ((num % 2) != 0)
                    {
                        var iterator = info.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            var info2 = (NodeInfo) iterator.current();
                            if (info2.getDisplayName().Contains("reportedValue"))
                            {
                                // The computed product is kept here and printed later as the
                                // "expected value" of the fact that follows.
                                str = info2.getStringValue();
                            }
                        }
                        continue;
                    }
                    var iterator2 = info.iterateAxis(Axis.ATTRIBUTE);
                    while (iterator2.moveNext())
                    {
                        var info3 = (NodeInfo) iterator2.current();
                        if (info3.getDisplayName().Contains("contextRef"))
                        {
                            str3 = info3.getStringValue();
                        }
                    }
                    var str4 = this.ResolveLabelText(info.getDisplayName());
                    var str5 = ResolveRoleName(info.getDisplayName());
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_13", this.errorLog, str4 + " contextRef : " + str3 + " expected value : " + str + " reported value : " + info.getStringValue() + " ExtendedLink : " + str5 + "!!" + info.getLineNumber());
                    // This is cleared after each fact, so a stale expected value cannot carry over
                    // to the next pair.
                    str = null;
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
        }

        /// <summary>
        /// Does the same calculation and pairing as ValidateDepositsAgainstReserveRatio, but for
        /// TotalCRRRequiredToBeMaintainedSection42 facts, under FormA_14. For example, with a
        /// net-demand value of 250 and a ratio of 3, the expected value is 750: a reported 749.6
        /// rounds to 750 and passes, and 0 fails because the value must be above zero. str2 is not
        /// reset between facts.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateTotalCrrSection42()
        {
            var str = (string) null;
            var str2 = (string) null;
            var num = 0;
            try
            {
                XQResultSequence sequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $in-veldalix-rep_TotalCRRRequiredToBeMaintainedSection42 := $ele[name() = 'in-veldalix-rep:TotalCRRRequiredToBeMaintainedSection42'] \n" + "let $in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions:=$ele[name()='in-veldalix-rep:NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions']  \n" + "let $in-veldalix-rep_CashReserveRatio:=$ele[name()='in-veldalix-rep:CashReserveRatio']  \n" + "return if($in-veldalix-rep_TotalCRRRequiredToBeMaintainedSection42) \n" + "then( for $i in $in-veldalix-rep_TotalCRRRequiredToBeMaintainedSection42 \n" + "let $temp := $in-veldalix-rep_NetDemandTimeLiabilitiesafterdeductionOfZeroReservePrescriptions[@contextRef=$i/@contextRef]/xs:decimal(text()) * $in-veldalix-rep_CashReserveRatio/xs:decimal(text()) \n" + "return if(($i/xs:decimal(text()) > xs:decimal('0')) and ($i/round(xs:decimal(text())) = round(xs:decimal($temp))))" + "then( )" + "else(<r reportedValue='{$temp}'/>,$i)" + ") else()");
                while (sequence.next())
                {
                    var item = (SaxonXQItem) sequence.getItem();
                    var info = (NodeInfo) item.getSaxonItem();
                    num++;
                    // Odd-numbered items are the <r> elements carrying the computed value;
                    // even-numbered items are the facts that get reported.
                    if ((num % 2) != 0)
                    {
                        var iterator = info.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext())
                        {
                            var info2 = (NodeInfo) iterator.current();
                            if (info2.getDisplayName().Contains("reportedValue"))
                            {
                                str = info2.getStringValue();
                            }
                        }
                        continue;
                    }
                    var iterator2 = info.iterateAxis(Axis.ATTRIBUTE);
                    while (iterator2.moveNext())
                    {
                        var info3 = (NodeInfo) iterator2.current();
                        if (info3.getDisplayName().Contains("contextRef"))
                        {
                            str2 = info3.getStringValue();
                        }
                    }
                    var str3 = this.ResolveLabelText(info.getDisplayName());
                    var str4 = ResolveRoleName(info.getDisplayName());
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_14", this.errorLog, str3 + " contextRef : " + str2 + " expected value : " + str + " reported value : " + info.getStringValue() + " ExtendedLink : " + str4 + "!!" + info.getLineNumber());
                    str = null;
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
        }

        /// <summary>
        /// Matches elements by name suffix, so any prefix qualifies. For each
        /// CreditBalancesinACUAccount fact, it looks for
        /// ExternalLiabilitiesToOthersSubjectToDifferentialZeroCRR facts with the same contextRef.
        /// Nothing is reported when there is no such fact. When one exists with a different decimal
        /// value, the query returns that fact first and then the credit-balance fact, and the pair
        /// becomes one FormA_15 entry. Because the = comparison is true if any value matches,
        /// counting in twos keeps items aligned only when a single comparison fact shares the
        /// context.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ValidateCreditBalancesAcu()
        {
            var str = (string) null;
            var str2 = (string) null;
            var num = 0;
            try
            {
                var str3 = (string) null;
                XQResultSequence sequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $CreditBalancesinACUAccount := $ele[ends-with(name(),'CreditBalancesinACUAccount')] \n" + "for $i in $CreditBalancesinACUAccount \n" + "let $ExternalLiabilitiesToOthersSubjectToDifferentialZeroCRR := $ele[ends-with(name(),'ExternalLiabilitiesToOthersSubjectToDifferentialZeroCRR') and @contextRef = $i/@contextRef] \n" + "return if(not(empty($ExternalLiabilitiesToOthersSubjectToDifferentialZeroCRR)) and not($i/xs:decimal(text()) = $ExternalLiabilitiesToOthersSubjectToDifferentialZeroCRR/xs:decimal(text()))) \n" + "then($ExternalLiabilitiesToOthersSubjectToDifferentialZeroCRR,$i)else()");
                while (sequence.next())
                {
                    var item = (SaxonXQItem) sequence.getItem();
                    var info = (NodeInfo) item.getSaxonItem();
                    num++;
                    if ((num % 2) != 0)
                    {
                        // From the first item of a pair, the comparison fact's value and label are
                        // taken and printed as the expected side. For example, 450 here against a
                        // credit balance of 500 is reported.
                        str2 = info.getStringValue();
                        str = ResolveLabelText(info.getDisplayName());
                        continue;
                    }
                    var iterator = info.iterateAxis(Axis.ATTRIBUTE);
                    while (iterator.moveNext())
                    {
                        var info2 = (NodeInfo) iterator.current();
                        if (info2.getDisplayName().Contains("contextRef"))
                        {
                            str3 = info2.getStringValue();
                        }
                    }
                    // The second item is the credit-balance fact, and its label, value,
                    // contextRef, role and line number fill the reported side of the message.
                    var str4 = this.ResolveLabelText(info.getDisplayName());
                    var str5 = ResolveRoleName(info.getDisplayName());
                    var obj2 = str;
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("FormA_15", this.errorLog, obj2 + " expected value : " + str2 + " , " + str4 + " reported value : " + info.getStringValue() + " contextRef : " + str3 + " ExtendedLink : " + str5 + "!!" + info.getLineNumber());
                    // Both expected-side strings are cleared after each pair so the next pair
                    // starts empty.
                    str = null;
                    str2 = null;
                }
                sequence.close();
            }
            catch (XQException exception)
            {
                exception.printStackTrace();
            }
        }
    }
}
