/*
 * Checks the references and resources section of an Inline XBRL document, compares report items
 * for conflicting duplicates, and reports undeclared context prefixes. Each reference check runs
 * one XQuery over the external $cdocs variable through the shared queryExpression. It then turns
 * each returned node into an ErrorModel entry of the form name, "!!", line number, in the TreeMap
 * the caller passes in. The checks do not depend on each other, and each one closes its result
 * sequence when it finishes. CheckDuplicateItem and ValidateValueWithPattern use ContainsLetters
 * and ValidateDatePattern to decide whether values are numeric and well formed.
 */
namespace synobex.xbrl.validator.ElementValidators {
    using System.Runtime.CompilerServices;
    using synobex.xbrl.validator.dao;
    using synobex.xbrl.validator.datamodel;
    using java.util;
    using java.util.regex;
    using javax.xml.xquery;
    using net.sf.saxon.om;
    using net.sf.saxon.xqj;
    using org.apache.commons.lang;
    using org.apache.log4j;
    
    
    public partial class XhtmlValidator : java.lang.Object {
        
        /// <summary>
        /// Reports every schemaRef element, prefixed with link: or not, when the document holds
        /// more than one. With two such elements, both are reported; with one or none, nothing is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckMultipleSchemaRefs(TreeMap hshLineNoWithMessage) {
            logger.log(Level.INFO, "Entering checkIXBRL_11_1_2_1 method of XHTMLValidator.");
            try {
                // The query returns the whole $ref sequence only when its count exceeds 1, so a
                // single schemaRef produces an empty result.
                XQResultSequence ixbrl_queryResult1 = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n " 
                                + "let $ref := $cdocs//*[name() = \'link:schemaRef\' or name()=\'schemaRef\'] \n" 
                                + "return if(count($ref)>1)then($ref)else()");
                while (ixbrl_queryResult1.next()) {
                    SaxonXQItem item = ((SaxonXQItem)(ixbrl_queryResult1.getItem()));
                    NodeInfo ixbrl_node = ((NodeInfo)(item.getSaxonItem()));
                    ErrorModel.AddErrorCode("IXBRL_11.1.2.1", hshLineNoWithMessage, ixbrl_node.getDisplayName() + "!!" 
                       + ixbrl_node.getLineNumber());
                }
                ixbrl_queryResult1.close();
            }
            catch (XQException e) {
                // A query failure is logged and printed, but no error code is added, so the check
                // behaves as if it passed.
                logger.log(Level.ERROR, "Error in checkIXBRL_11_1_2_1 method of XHTMLValidator:", e);
                e.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting checkIXBRL_11_1_2_1 method of XHTMLValidator.");
        }
        
        /// <summary>
        /// Flags each ix:references element whose id value is shared by any element in the
        /// document, whatever its name. The ix:references element itself counts once, so count &gt;
        /// 1 means some other element holds the same id.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckDuplicateIdOnReferences(TreeMap hshLineNoWithMessage) {
            logger.log(Level.INFO, "Entering checkIXBRL_11_1_2_2 method of XHTMLValidator.");
            // This is declared outside the result loop, so its value carries over from one
            // reported node to the next.
            string attribVal1 = null;
            try {
                XQResultSequence ixbrl_queryResult2 = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n " 
                                + "let $references_tag := $cdocs//*[name()=\'ix:references\'] \n" 
                                + "let $tag_with_attr := $references_tag[attribute::*[name()=\'id\']] \n" 
                                + "for $i in $tag_with_attr \n" 
                                + "let $tag_with_same_id := $cdocs//*[attribute::*[name() = \'id\'] = $i/attribute::*[name() = \'id\']] \n" 
                                + "return if(count($tag_with_same_id)>1)then($i)else()");
                while (ixbrl_queryResult2.next()) {
                    SaxonXQItem item1 = ((SaxonXQItem)(ixbrl_queryResult2.getItem()));
                    NodeInfo ixbrl_node1 = ((NodeInfo)(item1.getSaxonItem()));
                    // Every attribute whose display name contains the substring "id" is checked,
                    // and the last one found supplies the value shown in the message.
                    AxisIterator ai = ixbrl_node1.iterateAxis(Axis.ATTRIBUTE);
                    while (ai.moveNext()) {
                        NodeInfo nodeInfo = ((NodeInfo)(ai.current()));
                        if (nodeInfo.getDisplayName().Contains("id")) {
                            attribVal1 = nodeInfo.getStringValue();
                        }
                    }
                    ErrorModel.AddErrorCode("IXBRL_11.1.2.2", hshLineNoWithMessage, ixbrl_node1.getDisplayName() + "  id : " + attribVal1 
                       + "!!" + ixbrl_node1.getLineNumber());
                }
                ixbrl_queryResult2.close();
            }
            catch (XQException e) {
                logger.log(Level.ERROR, "Error in checkIXBRL_11_1_2_2 method of XHTMLValidator:", e);
                e.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting checkIXBRL_11_1_2_2 method of XHTMLValidator.");
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckMissingReferences(TreeMap hshLineNoWithMessage) {
            logger.log(Level.INFO, "Entering checkIXBRL_11_1_2_3 method of XHTMLValidator.");
            try {
                XQResultSequence ixbrl_queryResult3 = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n " 
                                + "let $references_tag := $cdocs//*[name()=\'ix:references\'] \n" 
                                + "return if($references_tag)then()else(\'error\')");
                // The query yields the literal string 'error' only on absence; an empty sequence
                // means at least one ix:references exists.
                if ("error".Equals(ixbrl_queryResult3.getSequenceAsString(null))) {
                    ErrorModel.AddErrorCode("IXBRL_11.1.2.3", hshLineNoWithMessage, null);
                }
                ixbrl_queryResult3.close();
            }
            catch (XQException e) {
                logger.log(Level.ERROR, "Error in checkIXBRL_11_1_2_3 method of XHTMLValidator:", e);
                e.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting checkIXBRL_11_1_2_3 method of XHTMLValidator.");
        }
        
        /// <summary>
        /// Unlike CheckDuplicateIdOnReferences, this compares ids only among ix:references
        /// elements. A references element with an id is reported unless exactly one ix:references
        /// carries that id, which is itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckNonUniqueReferences(TreeMap hshLineNoWithMessage) {
            logger.log(Level.INFO, "Entering checkIXBRL_11_1_2_4 method of XHTMLValidator.");
            try {
                XQResultSequence ixbrl_queryResult4 = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n " 
                                + "let $ix_references := $cdocs//*[name()=\'ix:references\'][attribute::*[name()=\'id\']] \n" 
                                + "let $restreferences := $cdocs//*[name()=\'ix:references\'] \n" 
                                + "for $i in $ix_references \n" 
                                + "let $same_tag:=$restreferences[attribute::*[name()=\'id\'] = $i/attribute::*[name()=\'id\']] \n" 
                                + "return if(count($same_tag)=1) \n" 
                                + "then() \n" 
                                + "else($i)");
                while (ixbrl_queryResult4.next()) {
                    SaxonXQItem item = ((SaxonXQItem)(ixbrl_queryResult4.getItem()));
                    NodeInfo ixbrl_node = ((NodeInfo)(item.getSaxonItem()));
                    ErrorModel.AddErrorCode("IXBRL_11.1.2.4", hshLineNoWithMessage, ixbrl_node.getDisplayName() + "!!" 
                       + ixbrl_node.getLineNumber());
                }
                ixbrl_queryResult4.close();
            }
            catch (XQException e) {
                logger.log(Level.ERROR, "Error in checkIXBRL_11_1_2_4 method of XHTMLValidator:", e);
                e.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting checkIXBRL_11_1_2_4 method of XHTMLValidator.");
        }
        
        /// <summary>
        /// Reports ix:resources elements whose parent element is not ix:header.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckResourcesOutsideHeader(TreeMap hshLineNoWithMessage) {
            logger.log(Level.INFO, "Entering checkIXBRL_12_1_1_1 method of XHTMLValidator.");
            try {
                // parent::* selects only an element parent, so an ix:resources whose parent is the
                // document node is not returned.
                XQResultSequence ixbrl_queryResult5 = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n " 
                                + "let $references_tag := $cdocs//*[name()=\'ix:resources\'] \n" 
                                + "return $references_tag[parent::*[not(name()=\'ix:header\')]]");
                while (ixbrl_queryResult5.next()) {
                    SaxonXQItem item = ((SaxonXQItem)(ixbrl_queryResult5.getItem()));
                    NodeInfo ixbrl_node = ((NodeInfo)(item.getSaxonItem()));
                    ErrorModel.AddErrorCode("IXBRL_12.1.1.1", hshLineNoWithMessage, ixbrl_node.getDisplayName() + "!!" 
                       + ixbrl_node.getLineNumber());
                }
                ixbrl_queryResult5.close();
            }
            catch (XQException e) {
                logger.log(Level.ERROR, "Error in checkIXBRL_12_1_1_1 method of XHTMLValidator:", e);
                e.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting checkIXBRL_12_1_1_1 method of XHTMLValidator.");
        }
        
        /// <summary>
        /// Writes heap usage to standard output as whole megabytes. Used memory is total allocated
        /// minus free. For example, 300 MiB allocated with 100 MiB free prints "200 of &lt;max&gt;
        /// MB used".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void PrintMemoryUsage() {
            logger.log(Level.INFO, "Entering getMemory method of XHTMLValidator.");
            long freeMem = java.lang.Runtime.getRuntime().freeMemory();
            long allocatedMem = java.lang.Runtime.getRuntime().totalMemory();
            long maxMem = java.lang.Runtime.getRuntime().maxMemory();
            long usedMem = (allocatedMem - freeMem);
            // Dividing by 1048576 (1024 * 1024) with long division truncates, so 1.9 MiB prints as
            // 1.
            java.lang.System.@out.println((usedMem / 1048576L) + " of " 
                        + (maxMem / 1048576L) 
                        + " MB used");
            logger.log(Level.INFO, "Exiting getMemory method of XHTMLValidator.");
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckDuplicateItem(ReportInfo itemdao, TreeMap hshMsgWithLineNumber) {
            logger.log(Level.INFO, "Entering chkduplicate_item_IXBRL method of XHTMLValidator.");
            // An item with every compared field equal to itemdao fails the inner test and is
            // skipped. That includes itemdao itself, if the list holds it.
            List lstItems = this.Repository.Items();
            try {
                for (int i = 0; i < lstItems.size(); i = (i + 1)) {
                    ReportInfo otherItem = ((ReportInfo)(lstItems.@get(i)));
                    // Items count as duplicates only when both language values are non-empty, so
                    // an item with an empty language is never compared further.
                    if (itemdao.GetTitle() == otherItem.GetTitle() 
                                && itemdao.GetAuthor() == otherItem.GetAuthor() 
                                && itemdao.GetCopyright() == otherItem.GetCopyright() 
                                && itemdao.GetLanguage() != "" 
                                && otherItem.GetLanguage() != "") {
                        // Items whose language, publisher and source all match are consistent
                        // duplicates and are not reported.
                        if (!(itemdao.GetLanguage() == otherItem.GetLanguage() 
                                    && itemdao.GetPublisher() == otherItem.GetPublisher() 
                                    && itemdao.GetSource() == otherItem.GetSource())) {
                            // Language values containing any ASCII letter skip the numeric
                            // comparison and are reported directly. "1e5" takes this path because
                            // of the 'e'.
                            if (!(this.ContainsLetters(itemdao.GetLanguage()) 
                                        || this.ContainsLetters(otherItem.GetLanguage()))) {
                                string itemeValue = itemdao.GetLanguage();
                                // Commas are stripped before parsing, so "1,234.5" becomes 1234.5.
                                // A value such as "1.2.3" throws NumberFormatException, which ends
                                // the whole loop through the catch below.
                                double value1 = java.lang.Double.parseDouble(itemeValue.Replace(",", ""));
                                string otherValue = otherItem.GetLanguage();
                                double value2 = java.lang.Double.parseDouble(otherValue.Replace(",", ""));
                                // An empty revision means no scaling. Otherwise the value is
                                // multiplied by 10 to that power, so "12.5" with revision "2"
                                // becomes 1250.
                                int decimalsValue1 = ((itemdao.GetRevision() == "") 
                                            ? 0 
                                            : java.lang.Integer.parseInt(itemdao.GetRevision()));
                                int decimalsValue2 = ((otherItem.GetRevision() == "") 
                                            ? 0 
                                            : java.lang.Integer.parseInt(otherItem.GetRevision()));
                                double power1 = (java.lang.Math.pow(10, decimalsValue1) 
                                            * value1);
                                double power2 = (java.lang.Math.pow(10, decimalsValue2) 
                                            * value2);
                                value1 = power1;
                                value2 = power2;
                                // Empty precision counts as 0. An "INF" side takes the other
                                // side's precision when choosing the common precision.
                                int neg_decPrecision1 = ((itemdao.GetPublisher() == "INF" 
                                                || itemdao.GetPublisher() == "") 
                                                ? 0 
                                                : java.lang.Integer.parseInt(itemdao.GetPublisher()));
                                // Empty or "INF" precision parses as 0 here, and "INF" is handled
                                // again when the common precision is chosen below.
                                int neg_decPrecision2 = ((otherItem.GetPublisher() == "INF" 
                                                || otherItem.GetPublisher() == "") 
                                                ? 0 
                                                : java.lang.Integer.parseInt(otherItem.GetPublisher()));
                                // The common precision is the smaller of the two unless one side
                                // is "INF". For example, precisions "2" and "1" give 1, while
                                // "INF" and "-1" give -1. When both sides are "INF", this is 0.
                                int ans_decimal_precision = ((itemdao.GetPublisher() == "INF") 
                                            ? neg_decPrecision2 
                                            : ((otherItem.GetPublisher() == "INF") 
                                                ? neg_decPrecision1 
                                                : java.lang.Math.min(neg_decPrecision1, neg_decPrecision2)));
                                // A non-negative own precision rounds power1 half-even through
                                // BigDecimal at the common scale. A negative common scale also
                                // works here: precisions 2 and -1 give setScale(-1), so 1234.567
                                // becomes 1230.
                                if (((itemdao.GetPublisher() != "INF" || otherItem.GetPublisher() != "INF") 
                                            && (neg_decPrecision1 >= 0))) {
                                    value1 = java.lang.Double.parseDouble(new java.math.BigDecimal(java.lang.Double.toString(power1))
                                                .setScale(ans_decimal_precision, java.math.RoundingMode.HALF_EVEN)
                                                .toPlainString());
                                }
                                else {
                                    // Negative precision rounds to a power of ten. For example,
                                    // 12345 with common precision -2 gives pow_val1 = 100 and
                                    // value1 = 12300. When both precisions are "INF", rounding is
                                    // skipped and value1 keeps power1.
                                    if ((itemdao.GetPublisher() != "INF" 
                                                && (neg_decPrecision1 < 0))) {
                                        // Math.round rounds halves upward, unlike the HALF_EVEN
                                        // branch above, so 12350 with common precision -2 becomes
                                        // 12400.
                                        int pow_val1 = ((int)(java.lang.Math.pow(10, java.lang.Math.abs(ans_decimal_precision))));
                                        value1 = (java.lang.Math.round((power1 / pow_val1)) * pow_val1);
                                    }
                                }
                                // Mirrors the rounding of value1 for the other item, using
                                // neg_decPrecision2 and the same common precision.
                                if (((otherItem.GetPublisher() != "INF" || itemdao.GetPublisher() != "INF") 
                                            && (neg_decPrecision2 >= 0))) {
                                    value2 = java.lang.Double.parseDouble(new java.math.BigDecimal(java.lang.Double.toString(power2))
                                                .setScale(ans_decimal_precision, java.math.RoundingMode.HALF_EVEN)
                                                .toPlainString());
                                }
                                else {
                                    if ((otherItem.GetPublisher() != "INF" 
                                                && (neg_decPrecision2 < 0))) {
                                        int pow_val2 = ((int)(java.lang.Math.pow(10, java.lang.Math.abs(ans_decimal_precision))));
                                        value2 = (java.lang.Math.round((power2 / pow_val2)) * pow_val2);
                                    }
                                }
                                // Values that differ after rounding are a conflict. For example,
                                // "1,234.567" at precision 2 and "1234.5" at precision 1 round at
                                // precision 1 to 1234.6 and 1234.5, which gives code 3314.
                                if ((value1 != value2)) {
                                    int lineno = itemdao.GetCount();
                                    otherItem.GetCount();
                                    ErrorModel.AddErrorCode("3314", hshMsgWithLineNumber, otherItem.GetTitle() + "!!" 
                                           + lineno);
                                    break;
                                }
                                // Equal rounded values with the same source are accepted, and the
                                // scan moves to the next item. A differing source is still
                                // reported.
                                if (itemdao.GetSource() == otherItem.GetSource()) {
                                    continue;
                                }
                                int lineno2 = itemdao.GetCount();
                                otherItem.GetCount();
                                ErrorModel.AddErrorCode("3314", hshMsgWithLineNumber, otherItem.GetTitle() + "!!" 
                                       + lineno2);
                                break;
                            }
                            // Reached only when a language value contains letters, so non-numeric
                            // duplicates that differ in language, publisher or source are always
                            // reported.
                            int lineno3 = itemdao.GetCount();
                            otherItem.GetCount();
                            ErrorModel.AddErrorCode("3314", hshMsgWithLineNumber, otherItem.GetTitle() + "!!" 
                                       + lineno3);
                            break;
                        }
                    }
                }
            }
            catch (java.lang.NumberFormatException e) {
                // A parse failure on language, revision or publisher is only logged, and items
                // after the failing one are not checked.
                logger.log(Level.ERROR, "Error in chkduplicate_item_IXBRL method of XHTMLValidator:", e);
            }
            logger.log(Level.INFO, "Exiting chkduplicate_item_IXBRL method of XHTMLValidator.");
        }
        
        /// <summary>
        /// Unlike the other checks, this builds its own message map: the "IXBRL" error type from
        /// xdao.Errors(), then a file entry keyed by the HTML-escaped file name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckUndefinedPrefixes(LocalDao xdao) {
            HashMap ValidateId = ErrorModel.AddErrorType("IXBRL", xdao.Errors());
            TreeMap hshLineNoWithMessage = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(xdao.Context().GetFileName()), ValidateId);
            List localN = xdao.Context().Contexts();
            for (int p = 0; (p < localN.size()); p++) {
                ArrayList hshAttributeLocalName = new ArrayList();
                ArrayList prefix = new ArrayList();
                ArrayList hshAttributeValue = new ArrayList();
                ((ContextAnalyzer)(localN.@get(p))).BuildDimensions(((ContextAnalyzer)(localN.@get(p))).GetSegment(), ((ContextAnalyzer)(localN.@get(p))).GetContext(), hshAttributeLocalName, prefix, hshAttributeValue);
                // BuildDimensions fills hshAttributeLocalName for each context from its segment,
                // and each entry is checked for a declared prefix.
                for (int k = 0; (k 
                            < hshAttributeLocalName.size()); k++) {
                    // The prefix is the text before the first colon, or the whole name if it has
                    // none. It counts as declared only if "xmlns:" plus that prefix appears among
                    // the values of NamespaceAttributes.
                    if (!xdao.Context().NamespaceAttributes.containsValue(("xmlns:" + ((string)(hshAttributeLocalName.@get(k))).Split(':')[0]))) {
                        ErrorModel.AddErrorCode("Undefined_Prefix", hshLineNoWithMessage, ((ContextAnalyzer)(localN.@get(p))).GetId() + " - " 
                                        + ((string)(hshAttributeLocalName.@get(k))).Split(':')[0] 
                                        + "!!" 
                                        + ((ContextAnalyzer)(localN.@get(p))).GetLine());
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns true when the text contains at least one ASCII letter, a to z in either case.
        /// Accented and other non-ASCII letters do not count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ContainsLetters(string TagReportValue) {
            logger.log(Level.INFO, "Entering check_ixbrl_tag_reportvalue method of XHTMLValidator.");
            string num_RegEx = "[a-zA-Z]";
            Pattern r = Pattern.compile(num_RegEx);
            Matcher m = r.matcher(TagReportValue);
            int ret_val = (m.find() ? 1 : 0);
            logger.log(Level.INFO, "Exiting check_ixbrl_tag_reportvalue method of XHTMLValidator.");
            return (ret_val != 0);
        }
        
        /// <summary>
        /// Returns true when Value fails its format and false when it passes. For formats other
        /// than ixt:num*, the result is the opposite of ValidateDatePattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ValidateValueWithPattern(string dataformat, string pattern, string Value) {
            logger.log(Level.INFO, "Entering validateValueWithPattern method of XHTMLValidator.");
            string temp = pattern;
            string checkval_dataformat = dataformat;
            if (!checkval_dataformat.Contains("ixt:num")) {
                Pattern pattern_local = Pattern.compile(temp);
                if (ValidateDatePattern(Value, dataformat, pattern_local)) {
                    logger.log(Level.INFO, "Exiting validateValueWithPattern method of XHTMLValidator.");
                    return false;
                }
                logger.log(Level.INFO, "Exiting validateValueWithPattern method of XHTMLValidator.");
                return true;
            }
            // Pattern.matches needs the whole Value to match, not just a part of it. A value that
            // does not match falls through to return true.
            if (Pattern.matches(temp, Value)) {
                if (dataformat.Contains("ixt:numcommadot")) {
                    string[] split_val = Pattern.compile(",").split(Value);
                    // The group before the first comma may be any length, but each later group
                    // needs at least two characters. For example, "1,5,000" splits into "1", "5",
                    // "000" and fails on "5", while "12,345" passes.
                    for (int i1 = split_val.Length; (i1 > 0); i1 = (i1 + -1)) {
                        if ((((i1 - 1) 
                                        != 0) 
                                        && (split_val[(i1 - 1)].Length < 2))) {
                            logger.log(Level.INFO, "Exiting validateValueWithPattern method of XHTMLValidator.");
                            return true;
                        }
                    }
                }
                // The same group rule applies with the dot as the separator, so "1.234,5" splits
                // into "1" and "234,5" and passes.
                if (dataformat.Contains("ixt:numdotcomma")) {
                    string[] split_val = Pattern.compile("\\.").split(Value);
                    for (int i1 = split_val.Length; (i1 > 0); i1 = (i1 + -1)) {
                        if ((((i1 - 1) 
                                        != 0) 
                                        && (split_val[(i1 - 1)].Length < 2))) {
                            logger.log(Level.INFO, "Exiting validateValueWithPattern method of XHTMLValidator.");
                            return true;
                        }
                    }
                }
                // Both space-separated formats split on a single space and apply the same
                // two-character minimum after the first group.
                if ((dataformat.Contains("ixt:numspacecomma") 
                            || dataformat.Contains("ixt:numspacedot"))) {
                    string[] split_val5 = Pattern.compile(" ").split(Value);
                    for (int i1 = split_val5.Length; (i1 > 0); i1 = (i1 + -1)) {
                        if ((((i1 - 1) 
                                        != 0) 
                                        && (split_val5[(i1 - 1)].Length < 2))) {
                            logger.log(Level.INFO, "Exiting validateValueWithPattern method of XHTMLValidator.");
                            return true;
                        }
                    }
                }
                // The value matched and every group passed its length rule, so it is reported as
                // valid.
                logger.log(Level.INFO, "Exiting validateValueWithPattern method of XHTMLValidator.");
                return false;
            }
            // The value did not match the pattern, so it is reported as invalid.
            logger.log(Level.INFO, "Exiting validateValueWithPattern method of XHTMLValidator.");
            return true;
        }
    }
}
