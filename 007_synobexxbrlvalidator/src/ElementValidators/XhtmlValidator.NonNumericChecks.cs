/*
 * Runs one XQuery per inline XBRL rule over the document set bound to $cdocs and records each
 * offending element as an error. Each method logs entry, then builds its query from
 * GetImportDeclaration() plus rule-specific text and executes it on the static queryExpression.
 * Each returned node becomes a message of element name, an optional attribute value, the separator
 * !! and the line number, passed to ErrorModel.AddErrorCode with the rule code and the caller's
 * TreeMap. An XQException is logged and printed, not rethrown, so a failing query leaves its rule
 * silent and the caller carries on. All matching uses name() against literal prefixes such as ix:,
 * xbrli: and ixt:, so elements in those namespaces written with other prefixes are not found.
 */
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.datamodel;
using java.lang;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
    public partial class XhtmlValidator : Object
    {
        /// <summary>
        /// Reports each ix:nonFraction whose id is also carried by any other element in $cdocs,
        /// under IXBRL_9.1.2.7. Example: two ix:nonFraction elements with id="a" each count 2, so
        /// both are reported. An ix:nonFraction and a span sharing id="b" report only the
        /// ix:nonFraction, because only ix:nonFraction elements are iterated. The log lines name
        /// checkIXBRL_9_1_2_7 rather than the method, so search logs by the rule code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckNonFractionIdsUnique(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_9_1_2_7 method of XHTMLValidator.").toString());
            // Holds the attribute value shown in the message. It is declared outside the result
            // loop, so it is reassigned for a result only when a matching attribute is found.
            string stringBuilder = (string)null;
            try
            {
                // For each candidate, $tag_with_same_id rescans the whole of $cdocs, so cost grows
                // with the number of candidates times the document size. The element always
                // matches its own id, hence the test is count > 1. The = compares untyped
                // attribute values as exact strings.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $ix_fraction_id := $cdocs//*[name() = 'ix:nonFraction' and attribute::*[name()='id']] \n").append("for $i in $ix_fraction_id \n").append("let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n").append("return if(count($tag_with_same_id)>1)then($i)else()").toString());
                while (xqResultSequence.next())
                {
                    // The casts rely on the XQJ implementation returning SaxonXQItem items that
                    // wrap a NodeInfo. An item of another type throws a cast exception that the
                    // catch below does not handle.
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo1 = (NodeInfo)saxonXqItem.getSaxonItem();
                    // Walks the result element's axis 2 and keeps the value of the last item whose
                    // display name contains id. Contains is a substring test, so any name
                    // containing id, such as xml:id, also matches, and the later one in axis order
                    // wins.
                    AxisIterator axisIterator = nodeInfo1.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
                        if (nodeInfo2.getDisplayName().Contains("id"))
                            stringBuilder = nodeInfo2.getStringValue();
                    }
                    // The message is the element name, a label and the value, then !! and the
                    // source line number, the same layout used by every AddErrorCode call here. tm
                    // is only passed through; this file never reads it.
                    ErrorModel.AddErrorCode("IXBRL_9.1.2.7", tm, new StringBuilder().append(nodeInfo1.getDisplayName()).append("  id : ").append(stringBuilder).append("!!").append(nodeInfo1.getLineNumber()).toString());
                }
                // Must run after the loop, since every item is read from this open sequence.
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                // Only XQException is caught. The error is logged with its stack trace and
                // printed, nothing is rethrown, and any errors already added for this rule stay in
                // tm.
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_9_1_2_7 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            // The exit log runs both after normal completion and after a caught XQException.
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_9_1_2_7 method of XHTMLValidator.").toString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckFootnoteRefsLinked(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_9_1_2_8 method of XHTMLValidator.").toString());
            string stringBuilder = (string)null;
            try
            {
                // An element is accepted when each id of its footnoteRefs value, split on
                // whitespace, equals the footnoteID of at least one ix:footnote, because = in
                // XQuery is true if any pair matches. Elements of any name that carry
                // footnoteRefs are checked, not only ix elements.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n").append("let $footnoteRefs := $cdocs//*[attribute::*[name() = 'footnoteRefs']] \n").append("let $footnote := $cdocs//*[name() = 'ix:footnote'] \n").append("for $i in $footnoteRefs \n").append("return if(normalize-space($i/attribute::*[name()='footnoteRefs']) != '' and (every $r in tokenize(normalize-space($i/attribute::*[name()='footnoteRefs']), ' ') satisfies $r = $footnote/attribute::*[name()='footnoteID'])) \n").append("then() \n").append("else($i)").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo1 = (NodeInfo)saxonXqItem.getSaxonItem();
                    // The last attribute whose display name contains footnoteRefs supplies the
                    // raw, unnormalized value shown in the message.
                    AxisIterator axisIterator = nodeInfo1.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
                        if (nodeInfo2.getDisplayName().Contains("footnoteRefs"))
                            stringBuilder = nodeInfo2.getStringValue();
                    }
                    // The message shows the whole footnoteRefs string, not which token failed to
                    // match.
                    ErrorModel.AddErrorCode("IXBRL_9.1.2.8", tm, new StringBuilder().append(nodeInfo1.getDisplayName()).append("  footnoteRefs : ").append(stringBuilder).append("!!").append(nodeInfo1.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_9_1_2_8 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_9_1_2_8 method of XHTMLValidator.").toString());
        }

        /// <summary>
        /// Reports each ix:nonNumeric for which either validator:exactSearchFromList call, given a
        /// literal attribute name and the element's own attribute names, returns false, under
        /// IXBRL_10.1.1.1. The message carries only the element name and line, not which of the two
        /// tests failed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckNonNumericNameAndContextRef(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_10_1_1_1 method of XHTMLValidator.").toString());
            try
            {
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $numeric_tag := $cdocs//*[name()='ix:nonNumeric'] \n").append("let $error_ele := $numeric_tag[not(validator:exactSearchFromList('name',attribute::*/name())) or not(validator:exactSearchFromList('contextRef',attribute::*/name()))] \n").append("return $error_ele").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo = (NodeInfo)saxonXqItem.getSaxonItem();
                    // No attribute value is added here, since the failure concerns attribute
                    // presence rather than a value.
                    ErrorModel.AddErrorCode("IXBRL_10.1.1.1", tm, new StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_10_1_1_1 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_10_1_1_1 method of XHTMLValidator.").toString());
        }

        /// <summary>
        /// Reports each ix:nonNumeric that carries at least one attribute whose qualified name
        /// matches xbrli:, under IXBRL_10.1.1.2. The element is reported once however many such
        /// attributes it has.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckNonNumericNoXbrliAttributes(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_10_1_1_2 method of XHTMLValidator.").toString());
            try
            {
                // matches is an unanchored regular-expression test, so an attribute name
                // containing xbrli: anywhere, such as abcxbrli:x, also counts.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $numeric_tag := $cdocs//*[name()='ix:nonNumeric'] \n").append("let $error_tag := $numeric_tag[attribute::*[matches(name(),'xbrli:')]] \n").append("return $error_tag").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo = (NodeInfo)saxonXqItem.getSaxonItem();
                    ErrorModel.AddErrorCode("IXBRL_10.1.1.2", tm, new StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_10_1_1_2 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_10_1_1_2 method of XHTMLValidator.").toString());
        }

        /// <summary>
        /// Reports each ix:nonNumeric whose tupleRef value equals no tupleID of any ix:tuple in
        /// $cdocs, under IXBRL_10.1.2.1. Example: tupleRef="t1" with tuples carrying tupleID "t2"
        /// and "t3" is reported. With no ix:tuple elements at all, the right side is empty, = is
        /// false, and every ix:nonNumeric with a tupleRef is reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckTupleRefsResolved(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_10_1_2_1 method of XHTMLValidator.").toString());
            string stringBuilder = (string)null;
            try
            {
                // Values are compared as exact strings with no whitespace normalization, so
                // tupleRef=" t1" does not match tupleID="t1". Only ix:nonNumeric elements are
                // checked, not other elements that carry tupleRef.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $tuple := $cdocs//*[name() = 'ix:tuple'] \n").append("let $tupleRef :=$cdocs//*[name()='ix:nonNumeric' and attribute::*[name() = 'tupleRef']] \n").append("return $tupleRef[not(attribute::*[name()='tupleRef'] = $tuple/attribute::*[name()='tupleID'])]").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo1 = (NodeInfo)saxonXqItem.getSaxonItem();
                    AxisIterator axisIterator = nodeInfo1.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
                        // Contains("tupleRef") also picks up any other attribute whose name
                        // includes that text; the last one in axis order supplies the value.
                        if (nodeInfo2.getDisplayName().Contains("tupleRef"))
                            stringBuilder = nodeInfo2.getStringValue();
                    }
                    ErrorModel.AddErrorCode("IXBRL_10.1.2.1", tm, new StringBuilder().append(nodeInfo1.getDisplayName()).append("  tupleRef : ").append(stringBuilder).append("!!").append(nodeInfo1.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_10_1_2_1 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_10_1_2_1 method of XHTMLValidator.").toString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckContextRefsExist(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_10_1_2_2 method of XHTMLValidator.").toString());
            string stringBuilder = (string)null;
            try
            {
                // $context_list holds attribute nodes, not strings, and is built once before
                // filtering, so every candidate is tested against the same list. With no
                // xbrli:context elements the list is empty.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $context_list := $cdocs//*[name() = 'xbrli:context']/attribute::*[name()='id'] \n").append("let $numeric_tag := $cdocs//*[name()='ix:nonNumeric' and attribute::*[name() = 'contextRef']] \n").append("return $numeric_tag[not(validator:exactSearchFromList(attribute::*[name()='contextRef'],$context_list))]").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo1 = (NodeInfo)saxonXqItem.getSaxonItem();
                    AxisIterator axisIterator = nodeInfo1.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
                        // Any attribute whose display name contains contextRef feeds the message;
                        // the last one in axis order wins.
                        if (nodeInfo2.getDisplayName().Contains("contextRef"))
                            stringBuilder = nodeInfo2.getStringValue();
                    }
                    ErrorModel.AddErrorCode("IXBRL_10.1.2.2", tm, new StringBuilder().append(nodeInfo1.getDisplayName()).append("  contextRef : ").append(stringBuilder).append("!!").append(nodeInfo1.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_10_1_2_2 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_10_1_2_2 method of XHTMLValidator.").toString());
        }

        /// <summary>
        /// Reports each ix:nonNumeric with a format attribute whose value
        /// validator:exactSearchFromList does not find among the 24 listed names, under
        /// IXBRL_10.1.2.3. Elements without a format attribute are filtered out first by the same
        /// function applied to the element's attribute names, so only format attributes that are
        /// present are judged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckNumericFormatTypes(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_10_1_2_3 method of XHTMLValidator.").toString());
            string stringBuilder = (string)null;
            try
            {
                // To accept another format, add its exact text, ixt: prefix included, to
                // $format_type_list. The list exists only as this literal sequence inside the
                // query.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $format_type_list := ('ixt:datedoteu','ixt:datedotus','ixt:datelonguk','ixt:datelongus','ixt:dateshortuk','ixt:dateshortus','ixt:dateslasheu','ixt:dateslashus','ixt:datelongdaymonthuk','ixt:datelongmonthdayus','ixt:dateshortdaymonthuk','ixt:dateshortmonthdayus','ixt:dateslashdaymontheu','ixt:dateslashmonthdayus','ixt:datelongyearmonth','ixt:dateshortyearmonth','ixt:datelongmonthyear','ixt:dateshortmonthyear','ixt:numcomma','ixt:numcommadot','ixt:numdash','ixt:numdotcomma','ixt:numspacecomma','ixt:numspacedot') \n").append("let $numeric_tag := $cdocs//*[name()='ix:nonNumeric'] \n").append("let $tag_with_attr := $numeric_tag[validator:exactSearchFromList('format',attribute::*/name())] \n").append("return $tag_with_attr[not(validator:exactSearchFromList(attribute::*[name() = 'format'],$format_type_list))]").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo1 = (NodeInfo)saxonXqItem.getSaxonItem();
                    AxisIterator axisIterator = nodeInfo1.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
                        // Contains("format") matches any attribute name containing format; the
                        // last one in axis order goes into the message.
                        if (nodeInfo2.getDisplayName().Contains("format"))
                            stringBuilder = nodeInfo2.getStringValue();
                    }
                    ErrorModel.AddErrorCode("IXBRL_10.1.2.3", tm, new StringBuilder().append(nodeInfo1.getDisplayName()).append(" format :").append(stringBuilder).append("!!").append(nodeInfo1.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_10_1_2_3 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_10_1_2_3 method of XHTMLValidator.").toString());
        }

        /// <summary>
        /// Applies the same duplicate-id test as CheckNonFractionIdsUnique, but to ix:nonNumeric,
        /// under IXBRL_10.1.2.5. Example: an ix:nonNumeric with id="n1" and an ix:nonFraction with
        /// id="n1" make each check report its own element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckNumericIdsUnique(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_10_1_2_5 method of XHTMLValidator.").toString());
            string stringBuilder = (string)null;
            try
            {
                // Each candidate rescans every element in $cdocs for an equal id, counting itself,
                // so a unique id gives a count of 1 and is not reported.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $numeric_tag := $cdocs//*[name()='ix:nonNumeric'] \n").append("let $tag_with_attr := $numeric_tag[attribute::*[name()='id']] \n").append("for $i in $tag_with_attr \n").append("let $tag_with_same_id := $cdocs//*[attribute::*[name() = 'id'] = $i/attribute::*[name() = 'id']] \n").append("return if(count($tag_with_same_id)>1)then($i)else()").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo1 = (NodeInfo)saxonXqItem.getSaxonItem();
                    AxisIterator axisIterator = nodeInfo1.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
                        // Any attribute whose display name contains id matches; the last one in
                        // axis order supplies the value shown.
                        if (nodeInfo2.getDisplayName().Contains("id"))
                            stringBuilder = nodeInfo2.getStringValue();
                    }
                    ErrorModel.AddErrorCode("IXBRL_10.1.2.5", tm, new StringBuilder().append(nodeInfo1.getDisplayName()).append("  id : ").append(stringBuilder).append("!!").append(nodeInfo1.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_10_1_2_5 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_10_1_2_5 method of XHTMLValidator.").toString());
        }

        /// <summary>
        /// Runs the same query as CheckFootnoteRefsLinked, under IXBRL_10.1.2.6. An element of any
        /// name is reported when its footnoteRefs is blank after normalize-space, or contains a
        /// token with no matching footnoteID on an ix:footnote. The two methods hold separate
        /// copies of the query text, so changing one does not change the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckFootnoteRefsNotOrphaned(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_10_1_2_6 method of XHTMLValidator.").toString());
            string stringBuilder = (string)null;
            try
            {
                // Example: footnoteRefs="" or "  " fails the != '' test and is reported.
                // footnoteRefs="f1" with an ix:footnote whose footnoteID is "f1" takes the then()
                // branch and adds nothing.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $footnoteRefs := $cdocs//*[attribute::*[name() = 'footnoteRefs']] \n").append("let $footnote := $cdocs//*[name() = 'ix:footnote'] \n").append("for $i in $footnoteRefs \n").append("return if(normalize-space($i/attribute::*[name()='footnoteRefs']) != '' and (every $r in tokenize(normalize-space($i/attribute::*[name()='footnoteRefs']), ' ') satisfies $r = $footnote/attribute::*[name()='footnoteID'])) \n").append("then() \n").append("else($i)").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo1 = (NodeInfo)saxonXqItem.getSaxonItem();
                    AxisIterator axisIterator = nodeInfo1.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo nodeInfo2 = (NodeInfo)axisIterator.current();
                        // The raw footnoteRefs string from the last matching attribute name is
                        // what the message shows.
                        if (nodeInfo2.getDisplayName().Contains("footnoteRefs"))
                            stringBuilder = nodeInfo2.getStringValue();
                    }
                    ErrorModel.AddErrorCode("IXBRL_10.1.2.6", tm, new StringBuilder().append(nodeInfo1.getDisplayName()).append("  footnoteRefs : ").append(stringBuilder).append("!!").append(nodeInfo1.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_10_1_2_6 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_10_1_2_6 method of XHTMLValidator.").toString());
        }

        /// <summary>
        /// Reports each ix:references whose parent element is not named ix:header, under
        /// IXBRL_11.1.1.1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckReferencesOutsideHeader(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_11_1_1_1 method of XHTMLValidator.").toString());
            try
            {
                // parent::* selects only an element parent, so an ix:references that is the root
                // element has none and is not reported. The name test is literal, so a header
                // written with another prefix counts as a wrong parent.
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $references_tag := $cdocs//*[name()='ix:references'] \n").append("return $references_tag[parent::*[not(name()='ix:header')]]").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo = (NodeInfo)saxonXqItem.getSaxonItem();
                    ErrorModel.AddErrorCode("IXBRL_11.1.1.1", tm, new StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_11_1_1_1 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_11_1_1_1 method of XHTMLValidator.").toString());
        }

        /// <summary>
        /// Reports each ix:references carrying an attribute whose name matches xbrli:, under
        /// IXBRL_11.1.1.2. It uses the same unanchored matches test and once-per-element reporting
        /// as CheckNonNumericNoXbrliAttributes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckReferencesNoXbrliAttributes(TreeMap tm)
        {
            Logger l = XhtmlValidator.logger;
            l.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Entering checkIXBRL_11_1_1_2 method of XHTMLValidator.").toString());
            try
            {
                XQResultSequence xqResultSequence = XhtmlValidator.queryExpression.executeQuery(new StringBuilder().append(GetImportDeclaration()).append("declare variable $cdocs external; \n ").append("let $references_tag := $cdocs//*[name()='ix:references'] \n").append("let $error_tag := $references_tag[attribute::*[matches(name(),'xbrli:')]] \n").append("return $error_tag").toString());
                while (xqResultSequence.next())
                {
                    SaxonXQItem saxonXqItem = (SaxonXQItem)xqResultSequence.getItem();
                    NodeInfo nodeInfo = (NodeInfo)saxonXqItem.getSaxonItem();
                    // Only the element name and line go into the message, not the offending
                    // attribute names.
                    ErrorModel.AddErrorCode("IXBRL_11.1.1.2", tm, new StringBuilder().append(nodeInfo.getDisplayName()).append("!!").append(nodeInfo.getLineNumber()).toString());
                }
                xqResultSequence.close();
            }
            catch (XQException ex)
            {
                Logger logger = XhtmlValidator.logger;
                logger.log(
                    (Priority)Level.ERROR, 
                    (object)"Error in checkIXBRL_11_1_1_2 method of XHTMLValidator:", 
                    (Throwable)ex);
                ex.printStackTrace();
            }
            Logger lb = XhtmlValidator.logger;
            lb.log(
                (Priority)Level.INFO, 
                (object)new StringBuilder().append("Exiting checkIXBRL_11_1_1_2 method of XHTMLValidator.").toString());
        }
    }
}
