/*
 * Runs Inline XBRL checks on ix:fraction elements and their ix:numerator and ix:denominator parts,
 * plus one document-wide check of sign attributes, each as an XQuery over the documents bound to
 * the external variable $cdocs. Each method builds its query from GetImportDeclaration, a
 * declaration of $cdocs and rule-specific text, and runs it through the shared queryExpression.
 * Every node the query returns counts as one violation. For each violation,
 * ErrorModel.AddErrorCode receives the rule code, the caller's TreeMap and a detail string made of
 * the node's display name, any extra text, "!!" and the node's line number. The methods share only
 * queryExpression and logger, and none reads another's results.
 */
namespace synobex.xbrl.validator.ElementValidators
{
    public partial class XhtmlValidator : java.lang.Object
    {
        /// <summary>
        /// Reports each ix:fraction that lacks at least one of the attributes name, unitRef or
        /// contextRef.
        /// </summary>
        private void CheckFractionRequiredAttributes(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_1_1 method of XHTMLValidator.");
            try
            {
                // The predicate holds only when all three attributes exist, so a fraction missing
                // two of them is still returned once, not twice. Matching uses name(), the
                // prefixed lexical name, so only names written exactly as ix:fraction, name,
                // unitRef and contextRef are seen. Attribute values are not examined, so
                // unitRef="" counts as present.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $ix_fraction := $cdocs//*[name()='ix:fraction'] \n" + (string)"return $ix_fraction[not(attribute::*[name()='name'] and attribute::*[name()='unitRef'] and attribute::*[name()='contextRef'])] ")
                ;
                // Each item is one offending element, and an empty sequence reports nothing.
                while (xqresultsequence.next())
                {
                    // The casts require queryExpression to produce Saxon XQJ items and each item
                    // to be a node. The second always holds because the query returns only
                    // elements selected by a path.
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.1.1", treemap, global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                // The exception is logged, printed and not rethrown, so the caller cannot tell
                // that this rule stopped early, and the TreeMap may hold only the findings added
                // before the failure. Exceptions other than XQException, such as a failed cast,
                // are not caught here.
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_1_1 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_1_1 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports fractions that do not contain exactly one ix:numerator and exactly one
        /// ix:denominator, unless they are marked nil.
        /// </summary>
        private void CheckFractionNumeratorDenominator(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_1_2 method of XHTMLValidator.");
            try
            {
                // The counts use the descendant axis, so parts of a nested fraction also count
                // toward the outer one. For example, an outer fraction with its own numerator and
                // denominator plus an inner fraction with one of each counts 2 and 2 and is
                // returned, while the inner one counts 1 and 1 and passes. Only the literal
                // attribute xsi:nil with the text "true" exempts a fraction. A fraction with no
                // parts at all is returned unless it is nil.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $ix_fraction := $cdocs//*[name()='ix:fraction'] \n" + (string)"let $temp:= $ix_fraction[not(count(descendant::*[name()='ix:denominator'])=1 and count(descendant::*[name()='ix:numerator'])=1)] \n" + (string)"return $temp[not(attribute::*[name()='xsi:nil']='true')]")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // The detail carries only the name and line, not the counts that were found.
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.1.2", treemap, global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_1_2 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_1_2 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports every ix-prefixed element inside a fraction other than ix:numerator and
        /// ix:denominator.
        /// </summary>
        private void CheckFractionChildNames(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_1_3 method of XHTMLValidator.");
            try
            {
                // Elements whose name does not start with "ix:", such as XHTML markup, are never
                // reported. A nested ix:fraction is itself reported, because it is not on the
                // allowed list. A path step returns nodes without duplicates, so an element inside
                // two nested fractions is reported once.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $allowed_list := ('ix:numerator','ix:denominator') \n" + (string)"let $ix_fraction := $cdocs//*[name()='ix:fraction'] \n" + (string)"return $ix_fraction/descendant::*[starts-with(name(),'ix:') and not(validator:exactSearchFromList(name(),$allowed_list))]")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // The node reported is the offending descendant, not the fraction that
                    // contains it.
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.1.3", treemap, global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_1_3 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_1_3 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports fractions that carry any attribute whose name contains "xbrli:".
        /// </summary>
        private void CheckFractionContextPrefix(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_1_4 method of XHTMLValidator.");
            try
            {
                // contains() finds "xbrli:" anywhere in the attribute name, not only at its start,
                // and the attribute's value plays no part.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $ix_fraction := $cdocs//*[name()='ix:fraction'] \n" + (string)"let $temp:=$ix_fraction[attribute::*[contains(name(),'xbrli:')]] \n" + (string)"return $temp")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // This loop walks the nodes on Saxon axis 8 of the fraction and prints the
                    // prefix of each node whose display name contains "xbrli:" to standard output.
                    // It records nothing and does not affect whether the error below is added.
                    for (global::net.sf.saxon.om.AxisIterator axisiterator = nodeinfo.iterateAxis(8); axisiterator.moveNext(); )
                    {
                        global::net.sf.saxon.om.NodeInfo nodeinfo1 = (global::net.sf.saxon.om.NodeInfo)axisiterator.current();
                        if (!nodeinfo1.getDisplayName().Contains("xbrli:"))
                        {
                            continue;
                        }
                        string s = nodeinfo1.getPrefix();
                        global::java.lang.System.@out.println("Prefix :" + s);
                    }

                    // The error is added once per matched fraction, however many matching
                    // attributes the fraction carries.
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.1.4", treemap, global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_1_4 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_1_4 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports any element in the documents, not only fractions, whose sign attribute holds a
        /// value other than "-".
        /// </summary>
        private void CheckFractionSign(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_1_5 method of XHTMLValidator.");
            // s is declared outside both loops, so it keeps its last value from one result item to
            // the next.
            string s = null;
            try
            {
                // The general comparison is false on an element without a sign attribute, so only
                // elements that carry sign are tested. For example, sign="+" and sign="" are
                // returned, while sign="-" passes.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $temp := $cdocs//*[attribute::*[name()='sign'] != '-'] \n" + (string)"return $temp")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // This walks Saxon axis 2 of the element and keeps the string value of the
                    // last node whose display name contains "sign". Because Contains is a
                    // substring test, a node named "design" would also match, and if it came later
                    // its value would be the one reported.
                    for (global::net.sf.saxon.om.AxisIterator axisiterator = nodeinfo.iterateAxis(2); axisiterator.moveNext(); )
                    {
                        global::net.sf.saxon.om.NodeInfo nodeinfo1 = (global::net.sf.saxon.om.NodeInfo)axisiterator.current();
                        if (nodeinfo1.getDisplayName().Contains("sign"))
                        {
                            s = nodeinfo1.getStringValue();
                        }
                    }

                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.1.5", treemap, global::java.lang.String.valueOf((string)(global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "  Sign : ") + s) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_1_5 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_1_5 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports fractions whose tupleRef equals no tupleID on any ix:tuple in the documents.
        /// </summary>
        private void CheckTupleRefMatch(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_1 method of XHTMLValidator.");
            string s = null;
            try
            {
                // Tuples are gathered across all of $cdocs, so a tuple in another document of the
                // set can satisfy a reference. The = is a general comparison that is true if the
                // tupleRef equals any tupleID. So when there are no ix:tuple elements at all,
                // every fraction carrying tupleRef is returned. Values are compared as plain
                // strings, so "t1 " does not match "t1". Fractions without tupleRef are not
                // examined.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $tuple := $cdocs//*[name() = 'ix:tuple'] \n" + (string)"let $Fraction_ele := $cdocs//*[name()='ix:fraction'] \n" + (string)"let $tupleRef :=$Fraction_ele[attribute::*[name() = 'tupleRef']] \n" + (string)"return $tupleRef[not(attribute::*[name()='tupleRef'] = $tuple/attribute::*[name()='tupleID'])]")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // The value is extracted as in CheckFractionSign: the last node on axis 2
                    // whose name contains "tupleRef".
                    for (global::net.sf.saxon.om.AxisIterator axisiterator = nodeinfo.iterateAxis(2); axisiterator.moveNext(); )
                    {
                        global::net.sf.saxon.om.NodeInfo nodeinfo1 = (global::net.sf.saxon.om.NodeInfo)axisiterator.current();
                        if (nodeinfo1.getDisplayName().Contains("tupleRef"))
                        {
                            s = nodeinfo1.getStringValue();
                        }
                    }

                    // The detail has the form "ix:fraction  tupleRef : <value>!!<line>".
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.1", treemap, global::java.lang.String.valueOf((string)(global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "  tupleRef : ") + s) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_1 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_1 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports fractions whose contextRef names no id on an xbrli:context element.
        /// </summary>
        private void CheckContextRefMatch(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_2 method of XHTMLValidator.");
            string s = null;
            try
            {
                // The matching works as in CheckTupleRefMatch, and contexts count only when
                // written with the xbrli prefix. A fraction with no contextRef is not returned
                // here. That case is reported by CheckFractionRequiredAttributes.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $context := $cdocs//*[name() = 'xbrli:context'] \n" + (string)"let $Fraction_ele := $cdocs//*[name()='ix:fraction'] \n" + (string)"let $contextRef :=$Fraction_ele[attribute::*[name() = 'contextRef']] \n" + (string)"return $contextRef[not(attribute::*[name()='contextRef'] = $context/attribute::*[name()='id'])]")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // The value kept is the last node on axis 2 whose display name contains
                    // "contextRef".
                    for (global::net.sf.saxon.om.AxisIterator axisiterator = nodeinfo.iterateAxis(2); axisiterator.moveNext(); )
                    {
                        global::net.sf.saxon.om.NodeInfo nodeinfo1 = (global::net.sf.saxon.om.NodeInfo)axisiterator.current();
                        if (nodeinfo1.getDisplayName().Contains("contextRef"))
                        {
                            s = nodeinfo1.getStringValue();
                        }
                    }

                    // This detail uses "  ContextRef = " where the other checks use the "name :
                    // value" form.
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.2", treemap, global::java.lang.String.valueOf((string)(global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "  ContextRef = ") + s) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_2 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_2 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports fractions whose unitRef names no id on an xbrli:unit element.
        /// </summary>
        private void CheckUnitRefMatch(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_3 method of XHTMLValidator.");
            string s = null;
            try
            {
                // The matching works as in CheckContextRefMatch: a general comparison against the
                // ids of all units in $cdocs, and fractions without unitRef are skipped.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $unit := $cdocs//*[name() = 'xbrli:unit'] \n" + (string)"let $Fraction_ele := $cdocs//*[name()='ix:fraction'] \n" + (string)"let $unitRef :=$Fraction_ele[attribute::*[name() = 'unitRef']] \n" + (string)"return $unitRef[not(attribute::*[name()='unitRef'] = $unit/attribute::*[name()='id'])] ")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // The value kept is the last node on axis 2 whose display name contains
                    // "unitRef".
                    for (global::net.sf.saxon.om.AxisIterator axisiterator = nodeinfo.iterateAxis(2); axisiterator.moveNext(); )
                    {
                        global::net.sf.saxon.om.NodeInfo nodeinfo1 = (global::net.sf.saxon.om.NodeInfo)axisiterator.current();
                        if (nodeinfo1.getDisplayName().Contains("unitRef"))
                        {
                            s = nodeinfo1.getStringValue();
                        }
                    }

                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.3", treemap, global::java.lang.String.valueOf((string)(global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "  unitRef : ") + s) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_3 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_3 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:denominator elements whose format attribute value is not one of the 24
        /// transformation names in the list.
        /// </summary>
        private void CheckDenominatorFormat(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_4 method of XHTMLValidator.");
            string s = null;
            try
            {
                // The first filter keeps denominators for which validator:exactSearchFromList
                // accepts 'format' against their attribute names. The second keeps those for which
                // the same function rejects the format value against $format_type_list. The list
                // holds literal text with the ixt: prefix, so a format written with any other
                // prefix compares as different text. The same 24 names appear again as a separate
                // literal in CheckNumeratorFormat, and editing one list does not change the other.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $denominator := $cdocs//*[name()='ix:denominator'] \n" + (string)"let $format_type_list := ('ixt:datedoteu','ixt:datedotus','ixt:datelonguk','ixt:datelongus','ixt:dateshortuk','ixt:dateshortus','ixt:dateslasheu','ixt:dateslashus','ixt:datelongdaymonthuk','ixt:datelongmonthdayus','ixt:dateshortdaymonthuk','ixt:dateshortmonthdayus','ixt:dateslashdaymontheu','ixt:dateslashmonthdayus','ixt:datelongyearmonth','ixt:dateshortyearmonth','ixt:datelongmonthyear','ixt:dateshortmonthyear','ixt:numcomma','ixt:numcommadot','ixt:numdash','ixt:numdotcomma','ixt:numspacecomma','ixt:numspacedot') \n" + (string)"let $tag_with_attr := $denominator[validator:exactSearchFromList('format',attribute::*/name())] \n" + (string)"return $tag_with_attr[not(validator:exactSearchFromList(attribute::*[name() = 'format'],$format_type_list))] ")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // The reported value is the last node on axis 2 whose name contains "format".
                    for (global::net.sf.saxon.om.AxisIterator axisiterator = nodeinfo.iterateAxis(2); axisiterator.moveNext(); )
                    {
                        global::net.sf.saxon.om.NodeInfo nodeinfo1 = (global::net.sf.saxon.om.NodeInfo)axisiterator.current();
                        if (nodeinfo1.getDisplayName().Contains("format"))
                        {
                            s = nodeinfo1.getStringValue();
                        }
                    }

                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.4", treemap, global::java.lang.String.valueOf((string)(global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "  format : ") + s) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_4 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_4 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports denominators without a format attribute whose direct text starts with a minus
        /// sign.
        /// </summary>
        private void CheckDenominatorNegative(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_5 method of XHTMLValidator.");
            try
            {
                // Denominators that carry a format are left to CheckDenominatorFormat. text()
                // selects only direct text children, and starts-with is a plain string test. So
                // "-4" is reported, while " -4" with a leading space and "(4)" are not.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $denominator := $cdocs//*[name() = 'ix:denominator'] \n" + (string)"let $not_format:=$denominator[not(attribute::*[name() = 'format'])] \n" + (string)"return $not_format[starts-with(text(),'-')] ")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // getStringValue gives the element's full text content including descendants,
                    // for example "ix:denominator  value : -4!!30".
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.5", treemap, global::java.lang.String.valueOf((string)(global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "  value : ") + global::java.lang.String.valueOf(nodeinfo.getStringValue())) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_5 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_5 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:numerator elements whose format value is not one of the 24 listed
        /// transformation names.
        /// </summary>
        private void CheckNumeratorFormat(java.util.TreeMap treemap)
        {
            logger.log(org.apache.log4j.Level.INFO, "Entering checkIXBRL_6_1_2_7 method of XHTMLValidator.");
            try
            {
                // The first step already keeps only numerators with a format attribute, so the
                // validator:exactSearchFromList filter on attribute names applies only to those.
                // Numerators without a format are never returned.
                global::javax.xml.xquery.XQResultSequence xqresultsequence = queryExpression.executeQuery((string)(global::java.lang.String.valueOf(GetImportDeclaration()) + (string)"declare variable $cdocs external; \n") + (string)"let $numerator := $cdocs//*[name() = 'ix:numerator'][attribute::*[name() = 'format']] \n" + (string)"let $format_type_list := ('ixt:datedoteu','ixt:datedotus','ixt:datelonguk','ixt:datelongus','ixt:dateshortuk','ixt:dateshortus','ixt:dateslasheu','ixt:dateslashus','ixt:datelongdaymonthuk','ixt:datelongmonthdayus','ixt:dateshortdaymonthuk','ixt:dateshortmonthdayus','ixt:dateslashdaymontheu','ixt:dateslashmonthdayus','ixt:datelongyearmonth','ixt:dateshortyearmonth','ixt:datelongmonthyear','ixt:dateshortmonthyear','ixt:numcomma','ixt:numcommadot','ixt:numdash','ixt:numdotcomma','ixt:numspacecomma','ixt:numspacedot') \n" + (string)"let $tag_with_attr := $numerator[validator:exactSearchFromList('format',attribute::*/name())] \n" + (string)"return $tag_with_attr[not(validator:exactSearchFromList(attribute::*[name() = 'format'],$format_type_list))] ")
                ;
                while (xqresultsequence.next())
                {
                    global::net.sf.saxon.xqj.SaxonXQItem saxonxqitem = (global::net.sf.saxon.xqj.SaxonXQItem)xqresultsequence.getItem();
                    global::net.sf.saxon.om.NodeInfo nodeinfo = (global::net.sf.saxon.om.NodeInfo)saxonxqitem.getSaxonItem();
                    // Unlike the denominator check, this detail omits the format value and gives
                    // only the name and line.
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("IXBRL_6.1.2.7", treemap, global::java.lang.String.valueOf(nodeinfo.getDisplayName()) + "!!" + global::java.lang.String.valueOf(nodeinfo.getLineNumber()));
                }
                xqresultsequence.close();
            }
            catch (global::javax.xml.xquery.XQException ex)
            {
                logger.log(org.apache.log4j.Level.ERROR, "Error in checkIXBRL_6_1_2_7 method of XHTMLValidator:", ex);
                ex.printStackTrace();
            }
            logger.log(org.apache.log4j.Level.INFO, "Exiting checkIXBRL_6_1_2_7 method of XHTMLValidator.");
        }
    }

}
