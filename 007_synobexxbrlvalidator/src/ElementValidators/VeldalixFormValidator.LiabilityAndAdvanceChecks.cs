/*
 * Cross-checks facts in an XBRL instance by running XQuery expressions through the shared
 * this.expression and logging each mismatch or missing item to this.errorLog with
 * ErrorModel.AddErrorCode. Every query is prefixed with CreateModuleImport() and reads the
 * external $cdocs variable through validator:getInstaceElementTag. Seven checks match facts that
 * share a contextRef and return two items per failure, an expected item and then the reported
 * fact, which the C# loop pairs by position. The two presence checks return one item per missing
 * name instead. An XQException is only printed, so each method returns without throwing.
 */
using System;
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.datamodel;
using javax.xml.xquery;
using java.util;
using net.sf.saxon.om;
using net.sf.saxon.xqj;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class VeldalixFormValidator : java.lang.Object
	{
		/// <summary>
		/// Compares each CreditBalancesinACUAccount fact with the ACUDollarFunds fact in the same
		/// context and logs FormA_16 when they differ. The ACUDollarFunds value is reported as the
		/// expected value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateAcuDollarFunds()
		{
			// text and text2 carry the odd item's label and value across a loop pass until the
			// even item of the same pair arrives.
			string text = null;
			string text2 = null;
			// Counts result items so that parity gives each item's role: odd means partner fact,
			// even means the fact being reported.
			int num = 0;
			try
			{
				string text3 = null;
				// No ACUDollarFunds in the context means no output. The `=` is a general
				// comparison, so one equal partner is enough to pass. Example: credit 500 and ACU
				// 450 in context C1 return (ACU 450, credit 500), which logs expected 450 and
				// reported 500.
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $CreditBalancesinACUAccount := $ele[ends-with(name(),'CreditBalancesinACUAccount')] \nfor $i in $CreditBalancesinACUAccount \nlet $ACUDollarFunds := $ele[ends-with(name(),'ACUDollarFunds') and @contextRef = $i/@contextRef] \nreturn if(not(empty($ACUDollarFunds)) and not($i/xs:decimal(text()) = $ACUDollarFunds/xs:decimal(text()))) \nthen($ACUDollarFunds,$i)else()");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					num++;
					// The first item of a pair is the ACUDollarFunds partner, so its value and
					// label become the expected side of the message.
					if (num % 2 != 0)
					{
						text2 = nodeInfo.getStringValue();
						text = this.ResolveLabelText(nodeInfo.getDisplayName());
					}
					else
					{
						// Reads contextRef from the reported fact's attributes. The query matched
						// on $i/@contextRef, so the attribute is present and text3 never keeps a
						// value from an earlier pair.
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							string text4 = nodeInfo2.getDisplayName();
							if (text4.Contains("contextRef"))
							{
								text3 = nodeInfo2.getStringValue();
							}
						}
						string text5 = this.ResolveLabelText(nodeInfo.getDisplayName());
						string text6 = this.ResolveRoleName(nodeInfo.getDisplayName());
						// The message puts both labels and values first, then contextRef, the role
						// name from ResolveRoleName, and finally "!!" with the reported fact's
						// line number.
						ErrorModel.AddErrorCode("FormA_16", this.errorLog, new java.lang.StringBuilder(java.lang.String.valueOf(text))
							.append(" expected value : ").append(text2)
							.append(" , ").append(text5)
							.append(" reported value : ").append(nodeInfo.getStringValue())
							.append(" contextRef : ").append(text3)
							.append(" ExtendedLink : ").append(text6)
							.append("!!").append(nodeInfo.getLineNumber())
							.toString());
						// Clearing the partner data keeps one pair's expected side out of the next
						// pair's message.
						text = null;
						text2 = null;
					}
				}
				// Only reached when iteration finishes. If a query error occurs part way, the
				// errors already logged stay in errorLog.
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				// A dynamic error, such as text that cannot be cast to xs:decimal, ends this check
				// here with only a printed stack trace.
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Same pairing as ValidateAcuDollarFunds. Each OverseasBorrowings fact must equal the
		/// ExternalLiabilitiesFullySubjectToCRRPrescription fact in its context, and a mismatch
		/// logs FormA_17.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateOverseasBorrowings()
		{
			string text = null;
			string text2 = null;
			int num = 0;
			try
			{
				string text3 = null;
				// Example: OverseasBorrowings 1000 and the external liabilities fact 1200 in one
				// context return (1200 fact, 1000 fact), so 1200 is reported as expected. A
				// context without the external liabilities fact is skipped.
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $OverseasBorrowings := $ele[ends-with(name(),'OverseasBorrowings')] \nfor $i in $OverseasBorrowings \nlet $ExternalLiabilitiesFullySubjectToCRRPrescription := $ele[ends-with(name(),'ExternalLiabilitiesFullySubjectToCRRPrescription') and @contextRef = $i/@contextRef] \nreturn if(not(empty($ExternalLiabilitiesFullySubjectToCRRPrescription)) and not($i/xs:decimal(text()) = $ExternalLiabilitiesFullySubjectToCRRPrescription/xs:decimal(text()))) \nthen($ExternalLiabilitiesFullySubjectToCRRPrescription,$i)else()");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					num++;
					// The odd item is the ExternalLiabilitiesFullySubjectToCRRPrescription partner
					// and supplies the expected label and value.
					if (num % 2 != 0)
					{
						text2 = nodeInfo.getStringValue();
						text = this.ResolveLabelText(nodeInfo.getDisplayName());
					}
					else
					{
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							string text4 = nodeInfo2.getDisplayName();
							if (text4.Contains("contextRef"))
							{
								text3 = nodeInfo2.getStringValue();
							}
						}
						string text5 = this.ResolveLabelText(nodeInfo.getDisplayName());
						string text6 = this.ResolveRoleName(nodeInfo.getDisplayName());
						// Same message layout as FormA_16, with the OverseasBorrowings fact as the
						// reported side.
						ErrorModel.AddErrorCode("FormA_17", this.errorLog, new java.lang.StringBuilder(java.lang.String.valueOf(text))
							.append(" expected value : ").append(text2)
							.append(" , ").append(text5)
							.append(" reported value : ").append(nodeInfo.getStringValue())
							.append(" contextRef : ").append(text3)
							.append(" ExtendedLink : ").append(text6)
							.append("!!").append(nodeInfo.getLineNumber())
							.toString());
						text = null;
						text2 = null;
					}
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Recomputes NetLiabilitiesForSection42OfVELDALIXAct for each context and logs FormA_18
		/// when the reported value differs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateNetLiabilitiesSection42()
		{
			string text = null;
			string text2 = null;
			int num = 0;
			// Expected = LiabilitiesToOthersInIndia plus the banking surplus
			// (LiabilitiesToBankingSystemInIndia minus AssetsWithBankingSystemInIndia), counted
			// only when it is positive. Example: others 1000, banking liabilities 500, assets 300
			// gives 1200; with assets 600 it gives 1000. A missing banking fact makes the
			// difference empty, and the else branch is taken. A missing others fact makes the
			// total empty, so the fact is always reported.
			string arg = "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_NetLiabilitiesForSection42OfVELDALIXAct :=$ele[name()='in-veldalix-rep:NetLiabilitiesForSection42OfVELDALIXAct']  \nlet $in-veldalix-rep_LiabilitiesToBankingSystemInIndia :=$ele[name()='in-veldalix-rep:LiabilitiesToBankingSystemInIndia']  \nlet $in-veldalix-rep_AssetsWithBankingSystemInIndia :=$ele[name()='in-veldalix-rep:AssetsWithBankingSystemInIndia']  \nlet $in-veldalix-rep_LiabilitiesToOthersInIndia :=$ele[name()='in-veldalix-rep:LiabilitiesToOthersInIndia']  \nfor $i in $in-veldalix-rep_NetLiabilitiesForSection42OfVELDALIXAct \nlet $temp:= \nif(($in-veldalix-rep_LiabilitiesToBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())-$in-veldalix-rep_AssetsWithBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text()))>0) \nthen \n($in-veldalix-rep_LiabilitiesToOthersInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())+($in-veldalix-rep_LiabilitiesToBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())-xs:decimal($in-veldalix-rep_AssetsWithBankingSystemInIndia[@contextRef=$i/@contextRef]/text())))  \nelse($in-veldalix-rep_LiabilitiesToOthersInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())) \nreturn if(xs:decimal($i/text())=$temp) \nthen() \nelse(<r>{$temp}</r>,$i) ";
			try
			{
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + arg);
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					num++;
					// The odd item is the constructed <r> element, and its string value is the
					// computed total. It is an empty string when that total was empty.
					if (num % 2 != 0)
					{
						text2 = nodeInfo.getStringValue();
					}
					else
					{
						// The even item is the NetLiabilities fact itself, and its contextRef is
						// read for the message.
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							string name = nodeInfo2.getDisplayName();
							if (name.Contains("contextRef"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						string text4 = this.ResolveLabelText(nodeInfo.getDisplayName());
						string text5 = this.ResolveRoleName(nodeInfo.getDisplayName());
						// Unlike FormA_16/17, the label is taken from the reported fact. The
						// message lists contextRef, the reported value, the expected value and
						// then the role name.
						ErrorModel.AddErrorCode("FormA_18", this.errorLog, new java.lang.StringBuilder(java.lang.String.valueOf(text4))
							.append(" ContextRef : ").append(text)
							.append(" Reported Value : ").append(nodeInfo.getStringValue())
							.append(" Expected Value : ").append(text2)
							.append(" ExtendedLink : ").append(text5)
							.append("!!").append(nodeInfo.getLineNumber())
							.toString());
						// Resetting keeps one pair's values from reaching the next message.
						text = null;
						text2 = null;
					}
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Recomputes NetInterBankLiabilities for each context and logs FormA_19 on mismatch, using
		/// the same &lt;r&gt;/fact pairing as ValidateNetLiabilitiesSection42.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateNetInterBankLiabilities()
		{
			string text = null;
			string text2 = null;
			int num = 0;
			// Expected is banking liabilities minus banking assets when liabilities are larger,
			// and 0 otherwise. Example: 500 and 300 give 200; 300 and 500 give 0. If either fact
			// is missing, the `>` on an empty sequence is false, so a reported 0 passes.
			string arg = "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $in-veldalix-rep_NetInterBankLiabilities:=$ele[name()='in-veldalix-rep:NetInterBankLiabilities']  \nlet $in-veldalix-rep_LiabilitiesToBankingSystemInIndia :=$ele[name()='in-veldalix-rep:LiabilitiesToBankingSystemInIndia']  \nlet $in-veldalix-rep_AssetsWithBankingSystemInIndia :=$ele[name()='in-veldalix-rep:AssetsWithBankingSystemInIndia']  \nfor $i in $in-veldalix-rep_NetInterBankLiabilities \nlet $temp:=if($in-veldalix-rep_LiabilitiesToBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text()) >        $in-veldalix-rep_AssetsWithBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())) \nthen($in-veldalix-rep_LiabilitiesToBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text()) - $in-veldalix-rep_AssetsWithBankingSystemInIndia[@contextRef=$i/@contextRef]/xs:decimal(text())) \nelse(0) \n return if(xs:decimal($i/text())=$temp) \nthen() \nelse(<r>{$temp}</r>,$i) ";
			try
			{
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + arg);
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					num++;
					// The odd item is the <r> element that holds the computed net figure.
					if (num % 2 != 0)
					{
						text2 = nodeInfo.getStringValue();
					}
					else
					{
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							string name = nodeInfo2.getDisplayName();
							if (name.Contains("contextRef"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						string text4 = this.ResolveLabelText(nodeInfo.getDisplayName());
						string text5 = this.ResolveRoleName(nodeInfo.getDisplayName());
						// Same message layout as FormA_18.
						ErrorModel.AddErrorCode("FormA_19", this.errorLog, new java.lang.StringBuilder(java.lang.String.valueOf(text4))
							.append(" ContextRef : ").append(text)
							.append(" Reported Value : ").append(nodeInfo.getStringValue())
							.append(" Expected Value : ").append(text2)
							.append(" ExtendedLink : ").append(text5)
							.append("!!").append(nodeInfo.getLineNumber())
							.toString());
						text = null;
						text2 = null;
					}
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Logs FormGPB_1 once for each of five required fact names that has no element in the
		/// instance, or whose elements all lack a text node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckMissingForeignCurrencyFields()
		{
			try
			{
				// The names are matched with contains(). A filled
				// NetOpenExchangePositionDomesticCurrency element therefore also satisfies
				// NetOpenExchangePosition, and prefixed names match their bare form. Each name
				// that fails comes back as its own empty <temp> child.
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $temp := <temp><ForeignCurrencyBalances/> \n<NetOpenExchangePosition/> \n<NetOpenExchangePositionDomesticCurrency/> \n<AggregateGapLimitMaintained/> \n<ValueatRiskMaintained/> \n</temp> \nfor $i in $temp/* \nlet $temp_ele := $ele[contains(name(),$i/name())] \nreturn if($temp_ele)then( \nif($temp_ele[not(empty(text()))])then()else($i) \n)else($i)");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// The message is only the missing name, such as ValueatRiskMaintained. It has
					// no contextRef and no line number, because the item comes from the query's
					// constructed list and not from the instance.
					ErrorModel.AddErrorCode("FormGPB_1", this.errorLog, nodeInfo.getDisplayName());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Requires one ForeignCurrencyMaturityMismatch fact, prefixed or unprefixed, for each of
		/// seven maturity buckets, and logs FormGPB_1 for each bucket that has none.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CheckForeignCurrencyMaturityMismatch()
		{
			try
			{
				// A bucket counts as present when some fact's contextRef contains its name as a
				// substring. A context containing ExceedingSixMonths therefore also satisfies
				// SixMonths, and any contextRef containing "OneMonth" satisfies the first bucket.
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \n" + "let $ele := validator:getInstaceElementTag($cdocs) \n" + "let $temp := <temp><OneMonth/> \n" + "<TwoMonths/> \n" + "<ThreeMonths/> \n" + "<FourMonths/> \n" + "<FiveMonths/> \n" + "<SixMonths/> \n" + "<ExceedingSixMonths/> \n" + "</temp> \n" + "for $i in $temp/* \n" + "let $target_ele := $ele[(name() = 'in-veldalix-rep:ForeignCurrencyMaturityMismatch' or name() = 'ForeignCurrencyMaturityMismatch') and contains(@contextRef,$i/name())] \n" + "return if($target_ele) \n" + "then() \n" + "else($i) ");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// The bucket name is appended to a fixed sentence, and no line number follows.
					ErrorModel.AddErrorCode("FormGPB_1", this.errorLog, "ForeignCurrencyMaturityMismatch for the domain " + nodeInfo.getDisplayName());
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Checks PercentageOfCleanAdvances against UnsecuredAdvances and Advances in the same
		/// context and logs FormX_1 on mismatch. Each failure yields an &lt;r total=...&gt; element
		/// followed by the reported fact.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidatePercentageOfCleanAdvances()
		{
			int num = 0;
			// The expected value falls back to "0" until an <r> element supplies its total
			// attribute. It is reset after each pair.
			string text = "0";
			try
			{
				// The ratio is UnsecuredAdvances / Advances in the same context. It is not scaled
				// to a percentage. If Advances is missing, empty or zero, the expected value
				// becomes 0. Both sides are rounded before comparing, so 25 / 100 = 0.25 rounds to
				// 0 and matches a reported 0.3. The name test uses contains(), so longer names
				// that begin with in-veldalix-rep:Advances also match.
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $PercentageOfCleanAdvances := $ele[contains(name(),'in-veldalix-rep:PercentageOfCleanAdvances')] \nfor $i in $PercentageOfCleanAdvances \nlet $advances := $ele[contains(name(),'in-veldalix-rep:Advances') and @contextRef = $i/@contextRef] \nlet $unsecured_advances := $ele[contains(name(),'in-veldalix-rep:UnsecuredAdvances') and @contextRef = $i/@contextRef] \nlet $ans :=  if(not($advances) or empty($advances/text()) or $advances/xs:decimal(text()) = xs:decimal(0)) \nthen('0') \nelse($unsecured_advances/xs:decimal(text()) div $advances/xs:decimal(text())) \nreturn if(round($i/xs:decimal(text())) = round(xs:decimal($ans)))then()else(<r total='{xs:decimal($ans)}'/>,$i)");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string text2 = null;
					// num toggles 0/1 to mark the first or second item of a pair. When
					// UnsecuredAdvances is missing and Advances is non-zero, the division is
					// empty, so total is an empty string and the fact is always reported.
					if (num == 0)
					{
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							string name = nodeInfo2.getDisplayName();
							if (name.Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						num = 1;
					}
					else
					{
						AxisIterator axisIterator2 = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator2.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator2.current();
							string name2 = nodeInfo3.getDisplayName();
							if (name2.Contains("contextRef"))
							{
								text2 = nodeInfo3.getStringValue();
							}
						}
						num = 0;
						// Uses the element's display name directly rather than ResolveLabelText.
						// The message has no ExtendedLink part, unlike the FormA checks.
						ErrorModel.AddErrorCode("FormX_1", this.errorLog, new java.lang.StringBuilder(java.lang.String.valueOf(nodeInfo.getDisplayName()))
							.append(" ContextRef : ").append(text2)
							.append(" Reported Value : ").append(nodeInfo.getStringValue())
							.append(" Expected Value : ").append(text)
							.append("!!").append(nodeInfo.getLineNumber())
							.toString());
						text = "0";
					}
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Same pairing and rounding as ValidatePercentageOfCleanAdvances, for Advances divided by
		/// Deposits in the fact's context. A mismatch logs FormX_2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidatePercentageOfAdvancesToDeposits()
		{
			int num = 0;
			string text = "0";
			try
			{
				// Example: Advances 150 and Deposits 100 give 1.5, which rounds to 2, so a
				// reported 1.6 passes. A reported 1.4 rounds to 1 and is logged with expected 1.5.
				// A missing or zero Deposits makes the expected value 0, so any reported value
				// that rounds to 0 passes.
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $PercentageOfAdvancesToDeposits := $ele[contains(name(),'in-veldalix-rep:PercentageOfAdvancesToDeposits')] \nfor $i in $PercentageOfAdvancesToDeposits \nlet $advances := $ele[contains(name(),'in-veldalix-rep:Advances') and @contextRef = $i/@contextRef] \nlet $Deposits := $ele[contains(name(),'in-veldalix-rep:Deposits') and @contextRef = $i/@contextRef] \nlet $ans :=  if(not($Deposits) or empty($Deposits/text()) or $Deposits/xs:decimal(text()) = xs:decimal(0)) \nthen('0') \nelse($advances/xs:decimal(text()) div $Deposits/xs:decimal(text())) \nreturn if(round($i/xs:decimal(text())) = round(xs:decimal($ans)))then()else(<r total='{xs:decimal($ans)}'/>,$i)");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string text2 = null;
					// The first item of each pair is the <r> element, and its total attribute
					// becomes the expected value.
					if (num == 0)
					{
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							string name = nodeInfo2.getDisplayName();
							if (name.Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						num = 1;
					}
					else
					{
						AxisIterator axisIterator2 = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator2.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator2.current();
							string name2 = nodeInfo3.getDisplayName();
							if (name2.Contains("contextRef"))
							{
								text2 = nodeInfo3.getStringValue();
							}
						}
						num = 0;
						// Same message shape as FormX_1, under code FormX_2.
						ErrorModel.AddErrorCode("FormX_2", this.errorLog, new java.lang.StringBuilder(java.lang.String.valueOf(nodeInfo.getDisplayName()))
							.append(" ContextRef : ").append(text2)
							.append(" Reported Value : ").append(nodeInfo.getStringValue())
							.append(" Expected Value : ").append(text)
							.append("!!").append(nodeInfo.getLineNumber())
							.toString());
						text = "0";
					}
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}

		/// <summary>
		/// Checks that MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct equals
		/// three quarters of NetDemandTimeLiabilitiesAfterDeductionOfZeroReservePrescriptions in
		/// the same context, after rounding. A mismatch logs FormX_3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateMinimumAssetsAcquired()
		{
			int num = 0;
			string text = "0";
			try
			{
				// Example: net liabilities 1000 give 750, so a reported 750.4 passes and a
				// reported 749.4 (rounding to 749) is logged with expected 750. A context without
				// the liabilities fact makes $temp empty, so the fact is always reported with an
				// empty expected value.
				XQResultSequence xqresultSequence = this.expression.executeQuery(CreateModuleImport() + "declare variable $cdocs external; \nlet $ele := validator:getInstaceElementTag($cdocs) \nlet $context := $cdocs/(xbrli:xbrl | xbrl)/(xbrli:context | context) \nlet $MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct := $ele[contains(name(),'MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct')] \nfor $i in $MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct \nlet $temp := $ele[contains(name(),'NetDemandTimeLiabilitiesAfterDeductionOfZeroReservePrescriptions') and @contextRef = $i/@contextRef]/xs:decimal(text()) * xs:decimal(0.75) \nreturn if($i/round(xs:decimal(text())) = round($temp)) \nthen() \nelse(<r total='{$temp}'/>,$i)");
				while (xqresultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xqresultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					string text2 = null;
					// The first item is the <r> element carrying the computed 75% figure in its
					// total attribute.
					if (num == 0)
					{
						AxisIterator axisIterator = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator.moveNext())
						{
							NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
							string name = nodeInfo2.getDisplayName();
							if (name.Contains("total"))
							{
								text = nodeInfo2.getStringValue();
							}
						}
						num = 1;
					}
					else
					{
						AxisIterator axisIterator2 = nodeInfo.iterateAxis(Axis.ATTRIBUTE);
						while (axisIterator2.moveNext())
						{
							NodeInfo nodeInfo3 = (NodeInfo)axisIterator2.current();
							string name2 = nodeInfo3.getDisplayName();
							if (name2.Contains("contextRef"))
							{
								text2 = nodeInfo3.getStringValue();
							}
						}
						num = 0;
						// Reports the raw element name, contextRef, the reported value, the
						// computed figure and the line number, with no ExtendedLink part.
						ErrorModel.AddErrorCode("FormX_3", this.errorLog, new java.lang.StringBuilder(java.lang.String.valueOf(nodeInfo.getDisplayName()))
							.append(" ContextRef : ").append(text2)
							.append(" Reported Value : ").append(nodeInfo.getStringValue())
							.append(" Expected Value : ").append(text)
							.append("!!").append(nodeInfo.getLineNumber())
							.toString());
						// Resets the expected value to its "0" default before the next pair.
						text = "0";
					}
				}
				xqresultSequence.close();
			}
			catch (XQException ex)
			{
				ex.printStackTrace();
			}
		}
	}
}
