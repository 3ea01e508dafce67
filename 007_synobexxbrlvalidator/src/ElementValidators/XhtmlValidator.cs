/*
 * Runs Inline XBRL checks as XQuery expressions over the external variable $cdocs and collects
 * every offending node as a coded error in the caller's TreeMap. Each check builds its query from
 * GetImportDeclaration() plus its own text and runs it on the static queryExpression. It then
 * walks the result sequence and passes the code and a "name!!line" detail string to
 * ErrorModel.AddErrorCode. An XQException is logged and swallowed, so one failed check does not
 * stop the others, and errors added before the failure stay in the map. queryExpression must be
 * assigned, and $cdocs bound on it, before any check runs.
 */
using synobex.xbrl.validator.dao;
using java.lang;
using java.util;
using org.apache.log4j;
using synobex.xbrl.validator.datamodel;
using net.sf.saxon.xqj;
using net.sf.saxon.om;
using javax.xml.xquery;

namespace synobex.xbrl.validator.ElementValidators
{
    public partial class XhtmlValidator : java.lang.Object
    {
        internal ItemList PrimaryDao;

        internal ItemList Repository;

        internal QueryContext ReportDao;

        /// <summary>
        /// Static, so every instance writes to the same class-wide logger.
        /// </summary>
        private static Logger logger = Logger.getLogger(typeof(XhtmlValidator));

        private HashMap ResultMap;

        private List PendingItems;

        private HashSet SeenItems;

        private SaxonXQConnection Connection;

        /// <summary>
        /// Static and shared by all instances; every check method dereferences it, so it must be
        /// set before the first check is called.
        /// </summary>
        private static SaxonXQExpression queryExpression;

        private HashMap ValueMap;

        private static Map SharedMap;

        /// <summary>
        /// Gives each instance its own empty collections; the static queryExpression and SharedMap
        /// are not touched here.
        /// </summary>
        public XhtmlValidator()
        {
            this.PrimaryDao = new ItemList();
            this.Repository = new ItemList();
            this.ReportDao = new QueryContext();
            this.ResultMap = new HashMap();
            this.PendingItems = new ArrayList();
            this.SeenItems = new HashSet();
            this.Connection = null;
            this.ValueMap = new HashMap();
        }

        /// <summary>
        /// Reports elements that directly contain an ix:hidden element but are not themselves
        /// ix:header, under code IXBRL_8.1.1.
        /// </summary>
        private void CheckHiddenFacts(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_8_1_1 method of XHTMLValidator.");
            try
            {
                // The query returns the parent elements, not the ix:hidden nodes, so the detail
                // carries the parent's name; the if/else yields the same sequence or an empty one.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $temp := $cdocs//*[name()='ix:hidden']/parent::*[not(name() = 'ix:header')] \n" + "return if($temp)then($temp)else()");
                while (xQResultSequence.next())
                {
                    // Saxon's XQJ items wrap a Saxon item; for these path queries it is a node, so
                    // the cast to NodeInfo gives access to its name and line number.
                    var xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    ErrorModel.AddErrorCode("IXBRL_8.1.1", errors, node.getDisplayName() + "!!" + node.getLineNumber());
                }

                // Closing releases the sequence; an XQException thrown earlier skips this step.
                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                // The exception is logged and printed but not rethrown, so the caller cannot tell
                // a failed query from a check that found nothing.
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_8_1_1 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_8_1_1 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:nonFraction elements that lack name, contextRef or unitRef, under
        /// IXBRL_9.1.1.1.
        /// </summary>
        private void CheckNonFractionAttributes(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_1_1 method of XHTMLValidator.");
            try
            {
                // An element is returned if any one of the three attributes is missing; one with
                // name and contextRef but no unitRef is reported.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $nonFraction :=$cdocs//*[name() = 'ix:nonFraction'] \n" + "return $nonFraction[not(attribute::*[name()='name'] and attribute::*[name()='contextRef'] and attribute::*[name()='unitRef'])] ");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    ErrorModel.AddErrorCode("IXBRL_9.1.1.1", errors, node.getDisplayName() + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_1_1 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_1_1 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:nonFraction elements that have no xsi:nil attribute and have neither decimals
        /// nor precision, under IXBRL_9.1.1.2.
        /// </summary>
        private void CheckNonFractionNilOrDecimals(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_1_2 method of XHTMLValidator.");
            try
            {
                // The first filter drops nil-marked facts; then an element with either decimals or
                // precision passes, so only elements with neither are reported.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n" + "let $without_xsi_nil := $nonFraction[not(attribute::*[name()='xsi:nil'])] \n" + "return $without_xsi_nil[not(attribute::*[name()= 'decimals'] or attribute::*[name() = 'precision'])]");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    ErrorModel.AddErrorCode("IXBRL_9.1.1.2", errors, node.getDisplayName() + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_1_2 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_1_2 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports attributes on ix:nonFraction elements whose qualified name contains "xbrli:",
        /// under IXBRL_9.1.1.3.
        /// </summary>
        private void CheckXbrliAttributes(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_1_3 method of XHTMLValidator.");
            try
            {
                // Attribute nodes are returned, not elements, so each detail string carries the
                // attribute's name rather than the element's.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n" + "return $nonFraction/attribute::*[contains(name(),'xbrli:')]");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    ErrorModel.AddErrorCode("IXBRL_9.1.1.3", errors, node.getDisplayName() + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_1_3 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_1_3 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:nonFraction elements whose sign attribute has a value other than "-", under
        /// IXBRL_9.1.1.4.
        /// </summary>
        private void CheckNonFractionSign(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_1_4 method of XHTMLValidator.");
            string text = null;
            try
            {
                // The general comparison is false when sign is absent, so an element without sign
                // is not returned; sign="+" or sign="" is.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n" + "return $nonFraction[attribute::*[name()='sign'] != '-'] ");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    // The loop keeps the string value of the last attribute whose display name
                    // contains "sign"; every returned element has one, so text is set before the
                    // report.
                    net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)axisIterator.current();
                        if (attribute.getDisplayName().Contains("sign"))
                        {
                            text = attribute.getStringValue();
                        }
                    }

                    ErrorModel.AddErrorCode("IXBRL_9.1.1.4", errors, node.getDisplayName() + "  sign : " + text + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_1_4 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_1_4 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:nonFraction elements whose tupleRef matches no tupleID on any ix:tuple in
        /// $cdocs, under IXBRL_9.1.2.1.
        /// </summary>
        private void CheckTupleRefs(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_2_1 method of XHTMLValidator.");
            string text = null;
            try
            {
                // The = comparison succeeds if the value equals any tupleID, so with tuples "t1"
                // and "t2" a tupleRef of "t3" is reported and "t1" is not; with no ix:tuple, every
                // nonFraction that has a tupleRef is reported.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $tuple := $cdocs//*[name() = 'ix:tuple'] \n" + "let $nonFraction_ele := $cdocs//*[name()='ix:nonFraction'] \n" + "let $tupleRef := $nonFraction_ele[attribute::*[name() = 'tupleRef']] \n" + "return $tupleRef[not(attribute::*[name()='tupleRef'] = $tuple/attribute::*[name()='tupleID'])]");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)axisIterator.current();
                        // Matching uses Contains, so any attribute name containing "tupleRef" sets
                        // text, and the last match wins.
                        if (attribute.getDisplayName().Contains("tupleRef"))
                        {
                            text = attribute.getStringValue();
                        }
                    }

                    // The unmatched reference value goes into the detail so it can be located, for
                    // example "ix:nonFraction  tupleRef : t3!!88".
                    ErrorModel.AddErrorCode("IXBRL_9.1.2.1", errors, node.getDisplayName() + "  tupleRef : " + text + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_2_1 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_2_1 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:nonFraction elements whose contextRef matches the id of no xbrli:context
        /// element, under IXBRL_9.1.2.2.
        /// </summary>
        private void CheckContextRefs(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_2_2 method of XHTMLValidator.");
            string text = null;
            try
            {
                // Only elements that carry contextRef are compared, so a missing contextRef is not
                // reported here; if the documents hold no xbrli:context, every contextRef fails.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $context := $cdocs//*[name() = 'xbrli:context'] \n" + "let $nonFraction_ele := $cdocs//*[name()='ix:nonFraction'] \n" + "let $contextRef :=$nonFraction_ele[attribute::*[name() = 'contextRef']] \n" + "return $contextRef[not(attribute::*[name()='contextRef'] = $context/attribute::*[name()='id'])]");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)axisIterator.current();
                        if (attribute.getDisplayName().Contains("contextRef"))
                        {
                            text = attribute.getStringValue();
                        }
                    }

                    ErrorModel.AddErrorCode("IXBRL_9.1.2.2", errors, node.getDisplayName() + "  Context Ref : " + text + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_2_2 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_2_2 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:nonFraction elements whose unitRef matches the id of no xbrli:unit element,
        /// under IXBRL_9.1.2.3.
        /// </summary>
        private void CheckUnitRefs(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_2_3 method of XHTMLValidator.");
            string text = null;
            try
            {
                // As in the contextRef check, comparison is against the whole set of unit ids, and
                // elements without unitRef are left out.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $unit := $cdocs//*[name() = 'xbrli:unit'] \n" + "let $nonFraction_ele := $cdocs//*[name()='ix:nonFraction'] \n" + "let $unitRef :=$nonFraction_ele[attribute::*[name() = 'unitRef']] \n" + "return $unitRef[not(attribute::*[name()='unitRef'] = $unit/attribute::*[name()='id'])]");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)axisIterator.current();
                        if (attribute.getDisplayName().Contains("unitRef"))
                        {
                            text = attribute.getStringValue();
                        }
                    }

                    ErrorModel.AddErrorCode("IXBRL_9.1.2.3", errors, node.getDisplayName() + "  unitRef : " + text + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_2_3 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_2_3 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:nonFraction elements whose format attribute value is not in the query's fixed
        /// list of ixt: date and number formats, under IXBRL_9.1.2.4.
        /// </summary>
        private void CheckDateFormats(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_2_4 method of XHTMLValidator.");
            string text = null;
            try
            {
                // Both filters call validator:exactSearchFromList. The first keeps elements for
                // which it is true given 'format' and the element's attribute names; the second
                // reports those for which it is false given the format value and
                // $format_type_list.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n" + "let $format_type_list := ('ixt:datedoteu','ixt:datedotus','ixt:datelonguk','ixt:datelongus','ixt:dateshortuk','ixt:dateshortus','ixt:dateslasheu','ixt:dateslashus','ixt:datelongdaymonthuk','ixt:datelongmonthdayus','ixt:dateshortdaymonthuk','ixt:dateshortmonthdayus','ixt:dateslashdaymontheu','ixt:dateslashmonthdayus','ixt:datelongyearmonth','ixt:dateshortyearmonth','ixt:datelongmonthyear','ixt:dateshortmonthyear','ixt:numcomma','ixt:numcommadot','ixt:numdash','ixt:numdotcomma','ixt:numspacecomma','ixt:numspacedot') \n" + "let $tag_with_attr := $nonFraction[validator:exactSearchFromList('format',attribute::*/name())] \n" + "return $tag_with_attr[not(validator:exactSearchFromList(attribute::*[name() = 'format'],$format_type_list))]");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    net.sf.saxon.om.AxisIterator axisIterator = node.iterateAxis((byte)2);
                    while (axisIterator.moveNext())
                    {
                        NodeInfo attribute = (NodeInfo)axisIterator.current();
                        // Any attribute whose display name contains "format" sets text, and the
                        // last such attribute wins.
                        if (attribute.getDisplayName().Contains("format"))
                        {
                            text = attribute.getStringValue();
                        }
                    }

                    ErrorModel.AddErrorCode("IXBRL_9.1.2.4", errors, node.getDisplayName() + "  format : " + text + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_2_4 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_2_4 method of XHTMLValidator.");
        }

        /// <summary>
        /// Reports ix:nonFraction elements that have no format attribute and whose text starts with
        /// "-", under IXBRL_9.1.2.5.
        /// </summary>
        private void CheckNegativeValuesWithoutFormat(java.util.TreeMap errors)
        {
            logger.log((Priority)Level.INFO, (object)"Entering checkIXBRL_9_1_2_5 method of XHTMLValidator.");
            try
            {
                // starts-with is applied to the element's text() child, so a leading minus inside
                // a nested child element is not seen here.
                XQResultSequence xQResultSequence = queryExpression.executeQuery(GetImportDeclaration() + "declare variable $cdocs external; \n" + "let $nonFraction := $cdocs//*[name() = 'ix:nonFraction'] \n" + "let $not_format:=$nonFraction[not(attribute::*[name() = 'format'])] \n" + "return $not_format[starts-with(text(),'-')]");
                while (xQResultSequence.next())
                {
                    SaxonXQItem xQItem = (SaxonXQItem)xQResultSequence.getItem();
                    NodeInfo node = (NodeInfo)xQItem.getSaxonItem();
                    ErrorModel.AddErrorCode("IXBRL_9.1.2.5", errors, node.getDisplayName() + "  value : " + node.getStringValue() + "!!" + node.getLineNumber());
                }

                xQResultSequence.close();
            }
            catch (XQException ex)
            {
                logger.log((Priority)Level.ERROR, (object)"Error in checkIXBRL_9_1_2_5 method of XHTMLValidator:", (System.Exception)ex);
                ex.printStackTrace();
            }

            logger.log((Priority)Level.INFO, (object)"Exiting checkIXBRL_9_1_2_5 method of XHTMLValidator.");
        }
    }
}
