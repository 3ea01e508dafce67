/*
 * Holds the static setup and several Inline XBRL structure checks for the partial XhtmlValidator
 * class, plus the two static entry points that run a validation pass. The static constructor fills
 * SharedMap with regular expressions keyed by ixt transform names. Each Check method runs one
 * XQuery through the shared static queryExpression against the external $cdocs variable and
 * records a rule code in the given TreeMap through ErrorModel.AddErrorCode. The entry points
 * create a validator, time the run, print the elapsed seconds and memory use, and request garbage
 * collection.
 */
using System;
using System.Runtime.CompilerServices;

using ikvm.@internal;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;

namespace synobex.xbrl.validator.ElementValidators
{
	public partial class XhtmlValidator : java.lang.Object
	{
		/// <summary>
		/// Each SharedMap value is a regular expression for the text an ixt transform accepts;
		/// years take two digits with an optional 19 or 20 prefix and days and months allow a
		/// leading zero, so "5/3/21" and "05/03/2021" both fit ixt:dateslasheu.
		/// </summary>
		static XhtmlValidator()
		{
			logger = org.apache.log4j.Logger.getLogger(ClassLiteral<XhtmlValidator>.Value);
			// Starts out null; every Check method calls executeQuery on it with no null guard, so
			// it must be assigned before any check runs.
			queryExpression = null;
			SharedMap = new HashMap();
			SharedMap.put("ixt:datedoteu", "(0?[1-9]|[12][0-9]|3[01]).(0?[1-9]|1[012]).((19|20)?\\d\\d)");
			SharedMap.put("ixt:datedotus", "(0?[1-9]|1[012]).(0?[1-9]|[12][0-9]|3[01]).((19|20)?\\d\\d)");
			SharedMap.put("ixt:datelonguk", "(0?[1-9]|[12][0-9]|3[01]) (January|February|March|April|May|June|July|August|September|October|November|December) ((19|20)?\\d\\d)");
			// The long and short US forms take the comma before the year with or without a space:
			// "January 5,2020" and "January 5, 2020" both fit.
			SharedMap.put("ixt:datelongus", "(January|February|March|April|May|June|July|August|September|October|November|December) (0?[1-9]|[12][0-9]|3[01]), ?((19|20)?\\d\\d)");
			SharedMap.put("ixt:dateshortuk", "(0?[1-9]|[12][0-9]|3[01]) (Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec) ((19|20)?\\d\\d)");
			SharedMap.put("ixt:dateshortus", "(Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec) (0?[1-9]|[12][0-9]|3[01]), ?((19|20)?\\d\\d)");
			SharedMap.put("ixt:dateslasheu", "(0?[1-9]|[12][0-9]|3[01])/(0?[1-9]|1[012])/((19|20)?\\d\\d)");
			SharedMap.put("ixt:dateslashus", "(0?[1-9]|1[012])/(0?[1-9]|[12][0-9]|3[01])/((19|20)?\\d\\d)");
			SharedMap.put("ixt:datelongdaymonthuk", "(0?[1-9]|[12][0-9]|3[01]) (January|February|March|April|May|June|July|August|September|October|November|December)");
			SharedMap.put("ixt:datelongmonthdayus", "(January|February|March|April|May|June|July|August|September|October|November|December) ([12][0-9]|3[01]|0?[1-9])");
			SharedMap.put("ixt:dateshortdaymonthuk", "(0?[1-9]|[12][0-9]|3[01]) (Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec)");
			SharedMap.put("ixt:dateshortmonthdayus", "(Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec) ([12][0-9]|3[01]|0?[1-9])");
			SharedMap.put("ixt:dateslashdaymontheu", "(0?[1-9]|[12][0-9]|3[01])/(0?[1-9]|1[012])");
			SharedMap.put("ixt:dateslashmonthdayus", "(0?[1-9]|1[012])/([12][0-9]|3[01]|0?[1-9])");
			SharedMap.put("ixt:datelongyearmonth", "((19|20)?\\d\\d) (January|February|March|April|May|June|July|August|September|October|November|December)");
			SharedMap.put("ixt:dateshortyearmonth", "((19|20)?\\d\\d) (Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec)");
			SharedMap.put("ixt:datelongmonthyear", "(January|February|March|April|May|June|July|August|September|October|November|December) ((19|20)?\\d\\d)");
			SharedMap.put("ixt:dateshortmonthyear", "(Jan|Feb|Mar|Apr|May|Jun|Jul|Aug|Sep|Oct|Nov|Dec) ((19|20)?\\d\\d)");
			SharedMap.put("ixt:numcomma", "\\d{0,9}(\\,\\d{2}){0,1}");
			// Thousands groups separated by commas with an optional one- or two-digit decimal
			// part: "1,234.56" matches as "1," then "234" then ".56".
			SharedMap.put("ixt:numcommadot", "(\\d{0,3}\\,)*\\d{1,3}(\\.\\d{1,2}){0,1}");
			SharedMap.put("ixt:numdash", "\\-");
			// Same shape as numcommadot with the separators swapped, but the decimal part must
			// have exactly two digits: "1.234,56" fits, "1.234,5" does not.
			SharedMap.put("ixt:numdotcomma", "(\\d{0,3}\\.)*\\d{1,3}(\\,\\d{2}){0,1}");
			SharedMap.put("ixt:numspacecomma", "(\\d{0,3} )*\\d{1,3}(\\,\\d{2}){0,1}");
			SharedMap.put("ixt:numspacedot", "(\\d{0,3} )*\\d{1,3}(\\.\\d{2}){0,1}");
		}

		/// <summary>
		/// Reports each ix:numerator that has no format attribute and whose text starts with a
		/// minus sign; "&lt;ix:numerator&gt;-5&lt;/ix:numerator&gt;" is reported, while the same
		/// element with a format attribute is not.
		/// </summary>
		private void CheckNegativeNumeratorWithoutFormat(TreeMap at)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_8 method of XHTMLValidator.");
			try
			{
				// The query text starts with GetImportDeclaration() and declares $cdocs as
				// external, so the value for $cdocs must already be bound on queryExpression.
				XQResultSequence xQResultSequence = XhtmlValidator.queryExpression.executeQuery(new java.lang.StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $numerator := $cdocs//*[name() = 'ix:numerator'] \n").append("let $not_format:= $numerator[not(attribute::*[name() = 'format'])] \n").append("return $not_format[(starts-with(text(),'-'))]").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					// The detail string joins the node's display name and its source line with
					// "!!", for example "ix:numerator!!42", so one error is recorded per matching
					// node.
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.8", at, new java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				// The XQException is logged and swallowed, so the method returns normally and this
				// check simply adds no error codes.
				XhtmlValidator.logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_8 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_8 method of XHTMLValidator.");
		}

		/// <summary>
		/// For each ix:fraction carrying an id, counts every element in $cdocs with the same id
		/// value; the fraction itself counts once, so a total above one means another element
		/// shares it.
		/// </summary>
		private void CheckDuplicateFractionIds(TreeMap at)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_10 method of XHTMLValidator.");
			try
			{
				// With a fraction id="f1" and a span id="f1", the count is 2 and only the fraction
				// is reported; the span gets no error code from this query.
				XQResultSequence xQResultSequence = XhtmlValidator.queryExpression.executeQuery(new java.lang.StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $ix_fraction_id := $cdocs//*[name() = 'ix:fraction' and attribute::*[name()='id']] \n").append("let $rest_of_the_id := $ix_fraction_id[attribute::*[name()='id']] \n").append("for $i in $ix_fraction_id \n").append("let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n").append("return if(count($tag_with_same_id)>1)then($i)else()").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.10", at, new java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				XhtmlValidator.logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_10 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_10 method of XHTMLValidator.");
		}

		/// <summary>
		/// Reports elements whose footnoteRefs attribute is blank after whitespace normalization,
		/// or lists an id with no matching ix:footnote; footnoteRefs="fn1 fn2" with only a footnote
		/// whose footnoteID is fn1 is reported.
		/// </summary>
		private void CheckOrphanFootnoteRefs(TreeMap at)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_11 method of XHTMLValidator.");
			try
			{
				// The attribute value is split on whitespace, and each id must equal some
				// footnoteID.
				XQResultSequence xQResultSequence = XhtmlValidator.queryExpression.executeQuery(new java.lang.StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $footnoteRefs := $cdocs//*[attribute::*[name() = 'footnoteRefs']] \n").append("let $footnote := $cdocs//*[name() = 'ix:footnote'] \n").append("return $footnoteRefs[normalize-space(attribute::*[name()='footnoteRefs']) = '' or not(every $r in tokenize(normalize-space(attribute::*[name()='footnoteRefs']), ' ') satisfies $r = $footnote/attribute::*[name()='footnoteID'])] ").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.11", at, new java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				XhtmlValidator.logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_11 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_11 method of XHTMLValidator.");
		}

		/// <summary>
		/// Returns the head ancestors of ix:header elements, so the reported node is the head
		/// element, not the header; because the XQuery path step removes duplicate nodes, two
		/// headers inside one head give one report.
		/// </summary>
		private void CheckHeaderInHead(TreeMap at)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_7_1_1_1 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = XhtmlValidator.queryExpression.executeQuery(new java.lang.StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $ix_header := $cdocs//*[name()='ix:header'] \n").append("return $ix_header/ancestor::*[name() = 'head']").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_7.1.1.1", at, new java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				XhtmlValidator.logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_7_1_1_1 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_7_1_1_1 method of XHTMLValidator.");
		}

		/// <summary>
		/// Reports each ix:header whose number of ix:hidden children is anything but exactly one,
		/// so both zero and two hidden sections are flagged.
		/// </summary>
		private void CheckHeaderHasHidden(TreeMap at)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_7_1_1_2 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = XhtmlValidator.queryExpression.executeQuery(new java.lang.StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $ix_header := $cdocs//*[name() = 'ix:header'] \n").append("return $ix_header[not(count(child::*[name()='ix:hidden'])=1)]").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_7.1.1.2", at, new java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				XhtmlValidator.logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_7_1_1_2 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_7_1_1_2 method of XHTMLValidator.");
		}

		/// <summary>
		/// Applies the same exactly-one rule to ix:resources children of each ix:header.
		/// </summary>
		private void CheckHeaderHasResources(TreeMap at)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_7_1_1_3 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = XhtmlValidator.queryExpression.executeQuery(new java.lang.StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $ix_header := $cdocs//*[name() = 'ix:header'] \n").append("return $ix_header[not(count(child::*[name()='ix:resources'])=1)] ").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_7.1.1.3", at, new java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				XhtmlValidator.logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_7_1_1_3 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_7_1_1_3 method of XHTMLValidator.");
		}

		/// <summary>
		/// If any ix:header has a parent other than a div, only those non-div parents are reported
		/// and div parents are not looked at in that case.
		/// </summary>
		private void CheckHeaderContainer(TreeMap at)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_7_1_2 method of XHTMLValidator.");
			try
			{
				// Otherwise the div parents' style, lower-cased and whitespace-normalized, is
				// compared with "display:none" and "display: none"; the general comparison holds
				// if any div matches, and then nothing is reported. A div with no style, or with
				// any other style text, is reported.
				XQResultSequence xQResultSequence = XhtmlValidator.queryExpression.executeQuery(new java.lang.StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $ix_header := $cdocs//*[name()='ix:header'] \n").append("return if($ix_header/parent::*[not(name()='div')]) \n").append("then($ix_header/parent::*[not(name()='div')]) \n").append("else( \n").append(" if($ix_header/parent::*[name()='div']/normalize-space(lower-case(data(@style)))='display:none' or $ix_header/parent::*[name()='div']/normalize-space(lower-case(data(@style)))='display: none') \n").append("then() \n").append("else($ix_header/parent::*[name()='div']) \n").append(" ) \n").toString());
				while (xQResultSequence.next())
				{
					SaxonXQItem saxonXQItem = (SaxonXQItem)xQResultSequence.getItem();
					NodeInfo nodeInfo = (NodeInfo)saxonXQItem.getSaxonItem();
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_7.1.2", at, new java.lang.StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				XhtmlValidator.logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_7_1_2 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_7_1_2 method of XHTMLValidator.");
		}

		/// <summary>
		/// Checks that at least one ix:header exists anywhere in $cdocs; the query yields either an
		/// empty sequence or the single string "error".
		/// </summary>
		private void CheckHeaderPresent(TreeMap at)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_7_1_3 method of XHTMLValidator.");
			try
			{
				XQResultSequence xQResultSequence = XhtmlValidator.queryExpression.executeQuery(new java.lang.StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $ix_header := $cdocs//*[name() = 'ix:header'] \n").append("return if(count($ix_header)>=1) \n").append("then() \n").append("else('error') ").toString());
				// An empty result gives an empty string from getSequenceAsString, so only the
				// "error" case records IXBRL_7.1.3, once per call and with a null detail because
				// no node exists to name.
				if (xQResultSequence.getSequenceAsString(null).Equals("error"))
				{
					synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_7.1.3", at, null);
				}
				xQResultSequence.close();
			}
			catch (XQException ex)
			{
				XhtmlValidator.logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_7_1_3 method of XHTMLValidator:", ex);
				ex.printStackTrace();
			}
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_7_1_3 method of XHTMLValidator.");
		}

		/// <summary>
		/// Runs the XHTML pass on a new validator instance and prints the elapsed time in whole
		/// seconds; integer division truncates, so 2500 ms prints as 2.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void StartXhtmlValidation(string str, synobex.xbrl.validator.dao.LocalDao at, TreeMap tm)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering startXHTMLValidation,  of XHTMLValidator.");
			XhtmlValidator validator = new XhtmlValidator();
			long num = java.lang.System.currentTimeMillis();
			validator.ValidateXhtml(str, tm);
			long num2 = java.lang.System.currentTimeMillis();
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Time Taken iXBRL : ").append((num2 - num) / 1000L).toString());
			XhtmlValidator.PrintMemoryUsage();
			java.lang.System.gc();
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting startXHTMLValidation,  of XHTMLValidator.");
		}

		/// <summary>
		/// Runs the Inline XBRL pass with the schema document list taken from the LocalDao, then
		/// prints timing and memory use like the XHTML entry point.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void StartIxbrlValidation(string str, synobex.xbrl.validator.dao.LocalDao at, TreeMap tm1, TreeMap tm2)
		{
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Entering startIXBRLValidation,  of XHTMLValidator.");
			java.util.List list = at.SchemaDocuments();
			XhtmlValidator validator = new XhtmlValidator();
			long num = java.lang.System.currentTimeMillis();
			// IsFris chooses the tuple-aware path, which also receives tm2; otherwise tm2 is
			// not used.
			if (at.IsFris())
			{
				validator.ValidateIxbrlWithTuples(str, tm1, tm2, list, at);
			}
			else
			{
				validator.ValidateIxbrl(str, tm1, list, at);
			}
			// Clears the shared static query expression after either path finishes, so each later
			// run starts with it null and must set it again before the checks can query.
			queryExpression = null;
			long num2 = java.lang.System.currentTimeMillis();
			java.lang.System.@out.println(new java.lang.StringBuilder().append("Time Taken iXBRL : ").append((num2 - num) / 1000L).toString());
			XhtmlValidator.PrintMemoryUsage();
			java.lang.System.gc();
			XhtmlValidator.logger.log(org.apache.log4j.Level.INFO, "Exiting startIXBRLValidation,  of XHTMLValidator.");
		}
	}
}
