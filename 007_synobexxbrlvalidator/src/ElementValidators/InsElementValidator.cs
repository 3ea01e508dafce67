/*
 * Runs separate checks on facts of an XBRL instance: nil facts, dimension and hypercube
 * membership, context periods, duplicate facts, unit measures, date-string concepts and decimals
 * or precision values. Each check takes the fact or unit plus whatever parts of the instance it
 * needs, such as the QueryContext, a concept definition or a list of elements, and returns an int
 * code. A result of 0 comes from the path where nothing is flagged, and each non-zero value marks
 * a different kind of finding. The checks do not call one another, and the only state they share
 * is the static logger.
 */
using System;
using java.util;
using synobex.xbrl.validator.dao;
using java.lang;
using org.apache.log4j;
using java.text;
using String = java.lang.String;
using Exception = System.Exception;

namespace synobex.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator
    {
        // The static fields are set by the static constructor, which runs before this call.
        public static void InitializeStatics()
        {
        }

        internal  string ElementName;
        internal  string ElementId;
        internal  string ElementType;
        internal  string Precision;
        internal  string Decimals;
        internal  string ContextRef;
        internal  ArrayList Issues;
        internal  bool HasErrors;
        public List InvalidElements;
        public List AllowedTags;
        public List AllowedAttributes;
        public List AllowedCharacters;
        private LocalDao dataAccess;
        private bool isInitialized;
        /// <summary>
        /// One logger shared by every instance; each check logs at INFO when it enters and at each
        /// exit, so a trace shows which return path was taken.
        /// </summary>
        private static Logger logger = Logger.getLogger("synobex.xbrl.validator.ElementValidators.InsElementValidator");
        private bool HasErrors2;
        private bool isValidated;
        private HashMap ContextMap;
        private HashMap labelMap;
        private HashMap elementMap;

        /// <summary>
        /// Returns 1 for a nil fact whose locator is not among the footnote arcs, or whose
        /// namespace URI is null or empty, and 0 for a fact that is not nil or whose locator is
        /// found.
        /// </summary>
        public virtual int CheckNilValue(Element ele, QueryContext insInstanceDoc)
        {
            logger.log(Level.INFO,"Entering chknilValue method of InsElementValidator.");
            List conList = insInstanceDoc.FootnoteLinks();
            ArrayList dimList=new ArrayList();
            Locator Cont= new Locator();
            // Gathers the arcs of every footnote link in the document into one list; with no
            // footnote links the list is empty, so any nil fact that has a namespace URI returns
            // 1.
            for (int i = 0; i < conList.size(); i++)
            {
                dimList.addAll(((FootNoteLink)conList.get(i)).GetArcs());

            }

            // A fact counts as nil when its text is "Nil" in any letter case or its label is
            // exactly "true".
            if (String.instancehelper_equalsIgnoreCase(ele.GetText(), "Nil") || ele.GetLabel().Equals("true"))
            {
                if (ele.GetNamespaceUri() != null && !ele.GetNamespaceUri().Equals(""))
                {
                    // The locator is built as "#" plus the namespace URI, so a URI of "f1" gives
                    // "#f1". ArrayList.contains matches it against the arcs through Locator's
                    // equals.
                    Cont.SetNamespaceUri("#" + ele.GetNamespaceUri());
                    logger.log(Level.INFO,"Exiting chknilValue method of InsElementValidator.");
                    if (dimList.contains(Cont))
                    {
                        return 0;
                    }
                    else
                        return 1;
                }
                else
                {
                    logger.log(Level.INFO,"Exiting chknilValue method of InsElementValidator.");
                    // A nil fact with no namespace URI cannot be matched to any arc, so it returns
                    // 1 without searching.
                    return 1;
                }
            }
            else
            {
                logger.log(Level.INFO,"Exiting chknilValue method of InsElementValidator.");
                return 0;
            }

        }


        /// <summary>
        /// Returns 1 when the fact has a dimension in the contexts but its name appears in none of
        /// the concept's parent extended links, and 0 otherwise, including when GetDimension gives
        /// null or anything throws.
        /// </summary>
        private int CheckItemDimensionHypercube(Element ele,QueryContext ins_doc, ConceptDefinition ln,List invalidElements)
        {
            logger.log(Level.INFO,"Entering chkItemDimencsionHypecube method of InsElementValidator.");
            ArrayList ar;
            string s=null;
            try
            {

                ar = ln.GetParents();
                // GetDimension is looked up by the fact's local name across all contexts of the
                // instance; a null result means no dimension, and the method then returns 0.
                s = GetDimension(ele.GetLocalName(), ins_doc.Contexts());
                if (s != null)
                {
                    Locator con = new Locator();
                    Locator con2 = new Locator();
                    con2.SetNamespaceUri(s.Replace(":", "_"));
                    // Locator names use underscores where the qualified name has colons, so
                    // "us-gaap:Revenue" is searched as "us-gaap_Revenue".
                    con.SetNamespaceUri(ele.GetName().Replace(":", "_"));
                    for (int i = 0; i < ar.size(); i++)
                    {
                        // Each parent is cast to ExtendedLink; a parent of another type throws,
                        // which the catch below turns into 0.
                        ExtendedLink hyper = (ExtendedLink)ar.get(i);
                        ArrayList arr = hyper.getLocNames();
                        if (arr.contains(con))
                        {
                            
                            logger.log(Level.INFO,"Exiting chkItemDimencsionHypecube method of InsElementValidator.");
                           
                            return 0;
                            
                        }

                    }
                  
                    logger.log(Level.INFO,"Exiting chkItemDimencsionHypecube method of InsElementValidator.");
                    // The fact has a dimension, but no parent link lists it, so the item is
                    // reported with 1.
                    return 1;
                }
                logger.log(Level.INFO,"Exiting chkItemDimencsionHypecube method of InsElementValidator.");
                return 0;
            }
            catch (Exception ee)
            {
                // The error is logged and the method falls through to return 0, so a failure here
                // never flags the fact.
                logger.error("Error in chkItemDimencsionHypecube method of InsElementValidator:", ee);
            }
            return 0;
        }

        /// <summary>
        /// Checks the fact's period against the period type x and returns 1 for an empty local
        /// name, 2 for a period that does not fit, and 0 otherwise. The checks run in order, and
        /// the first one that matches decides the result.
        /// </summary>
        private int CheckContextRef(Element ele, QueryContext ins_doc, string x)
        {
            logger.log(Level.INFO, "Entering chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator");

            // This test is outside the try, so it runs before any period data is read.
            if (ele.GetLocalName().Equals(""))
            {
                logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 1");
                return 1;
            }

            try
            {
                if (String.instancehelper_equalsIgnoreCase(x, "duration"))
                {
                    // For "duration", the check returns 2 when the start date is null or empty while
                    // the end date holds a value.
                    if ((ele.GetDataType().GetPeriod().StartDate() == null || String.instancehelper_equals(ele.GetDataType().GetPeriod().StartDate(), "")) && (ele.GetDataType().GetPeriod().EndDate() != null && !String.instancehelper_equals(ele.GetDataType().GetPeriod().EndDate(), "")))
                    {
                        logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");


                            return 2;


                    }
                }

                // && binds tighter than ||, so a null or empty end date returns 2 whatever the
                // period type is.
                if (String.instancehelper_equalsIgnoreCase(x, "instant") && ele.GetDataType().GetPeriod().StartDate() != null && !String.instancehelper_equals(ele.GetDataType().GetPeriod().StartDate(), "") || (ele.GetDataType().GetPeriod().EndDate() == null || String.instancehelper_equals(ele.GetDataType().GetPeriod().EndDate(), "")))
                {
                    logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");


                    return 2;


                }
                // An instant context is also rejected when the end date is "forever", in any letter
                // case.
                if (String.instancehelper_equalsIgnoreCase(x, "instant") && String.instancehelper_equalsIgnoreCase(ele.GetDataType().GetPeriod().EndDate(), "forever"))
                {
                    logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 2");


                    return 2;


                }

                // Reached only when none of the period rules matched. For example, x "instant"
                // with an empty start date and an end date of "2013-12-31" returns 0.
                logger.log(Level.INFO, "Exiting chkContextRef method,which takes InsElement and InstanceDocument as parameters, of InsElementValidator,return 0");

                return 0;


            }
            catch (Exception e)
            {
                logger.log(Level.ERROR, "Error in validateIXBRL method of InsElementValidator:", e);
            }
            // Any exception while reading the period is logged and treated as a mismatch, so the
            // method returns 2.
            return 2;
        }

        /// <summary>
        /// Counts the entries in ele that duplicate ele_a and returns 1 when more than one matches,
        /// otherwise 0. An entry must share ele_a's name, have a matching local name, the same
        /// content, compatible type references, an equal parent node and compatible labels.
        /// </summary>
        private int CheckDuplicateItem(Element ele_a,QueryContext ins_doc, List ele)
        {
            logger.log(Level.INFO,"Entering chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator");

            int count = 0;
            List insele = ele;
            for (int i = 0; i < insele.size(); i++)
            {
                // Names are compared exactly. Entries with another name are skipped without any
                // further work.
                if (String.instancehelper_equals(ele_a.GetName(),((Element)insele.get(i)).GetName()))
                {


                    // Two local names match when they are equal, or when DuplicateContexts() holds the pair as
                    // "a $ b" in either order.
                    if (String.instancehelper_equals(((Element)insele.get(i)).GetLocalName(), ele_a.GetLocalName()) || ins_doc.DuplicateContexts().contains(new StringBuilder().append(ele_a.GetLocalName()).append(" $ ").append(((Element)insele.get(i)).GetLocalName()).toString()) || ins_doc.DuplicateContexts().contains(new StringBuilder().append(((Element)insele.get(i)).GetLocalName()).append(" $ ").append(ele_a.GetLocalName()).toString()))
                    {
                        try
                        {
                            if (String.instancehelper_equals(ele_a.GetContent(), ((Element)insele.get(i)).GetContent()))
                            {
                                // Different type references still match only when one of them is
                                // empty and the other contains "en". Either order is accepted, and
                                // any other difference skips the entry.
                                if (!String.instancehelper_equals(ele_a.GetTypeReference(), ((Element)insele.get(i)).GetTypeReference()))
                                {
                                    if (String.instancehelper_equals(ele_a.GetTypeReference(), "") && !String.instancehelper_equals(((Element)insele.get(i)).GetTypeReference(), "") && ((Element)insele.get(i)).GetTypeReference().Contains("en"))
                                    {

                                    }
                                    else if (String.instancehelper_equals(((Element)insele.get(i)).GetTypeReference(), "") && ele_a.GetTypeReference().Contains("en"))
                                    {

                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                // isEqualNode compares the two parent DOM nodes by their structure
                                // and content, not by identity, so the facts only need equal
                                // parents, not the same parent node.
                                if (ele_a.GetItem().getNode().getParentNode().isEqualNode(((Element)insele.get(i)).GetItem().getNode().getParentNode()))
                                {
                                    // Labels match when they are equal. They also match when one
                                    // is "false" or empty and the other is "true" or empty, in
                                    // either order. For example, "false" against "true" counts,
                                    // while "false" against "1" does not.
                                    if (String.instancehelper_equals(ele_a.GetLabel(), ((Element)insele.get(i)).GetLabel()))
                                        count++;
                                    else
                                    {
                                      
                                            if (String.instancehelper_equals(ele_a.GetLabel(), "false") || String.instancehelper_equals(ele_a.GetLabel(), ""))
                                            {
                                                if (String.instancehelper_equals(((Element)insele.get(i)).GetLabel(), "true") || String.instancehelper_equals(((Element)insele.get(i)).GetLabel(), ""))
                                                {
                                                    count++;
                                                    continue;
                                                }
                                            }

                                            if (String.instancehelper_equals(ele_a.GetLabel(), "true") || String.instancehelper_equals(ele_a.GetLabel(), ""))
                                            {
                                                if (String.instancehelper_equals(((Element)insele.get(i)).GetLabel(), "false") || String.instancehelper_equals(((Element)insele.get(i)).GetLabel(), ""))
                                                {
                                                    count++;
                                                    continue;
                                                }
                                            }
                                      
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // Any exception while comparing one entry skips only that entry, so
                            // the count goes on with the rest of the list.
                            continue;
                        }
                    }
                }
            }
            // If ele_a is itself in ele, it matches itself and adds one, so a count above 1 needs
            // at least one other matching entry.
            if (count > 1)
            {
                logger.log(Level.INFO,"Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 1");

                return 1;
            }

            logger.log(Level.INFO,"Exiting chkduplicate_item method,which takes InsElement as parameter, of InsElementValidator,return 0");

            return 0;
        }

        
        /// <summary>
        /// Returns 1 for a unit that has no divide and no measures, and 0 otherwise.
        /// </summary>
        private int CheckMeasure(Unit un)
        {
            logger.log(Level.INFO,"Entering chkMeasure method,which takes Unit as parameter, of InsElementValidator");

            // The first test needs all three parts empty: the divide string and both measure
            // lists.
            if (String.instancehelper_isEmpty(un.GetDivide()) && un.GetMeasure1().size() == 0 && un.GetMeasure2().size() == 0)
            {
                return 1;
            }

            if (String.instancehelper_equals(un.GetDivide(), "") && un.GetMeasure1().equals(""))
            {

                logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of InsElementValidator,return 1");
                return 1;
            }
            else if (un.GetMeasure1().equals("") && un.GetMeasure2().equals(""))
            {

                logger.log(Level.INFO, "Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of InsElementValidator,return 1");
                return 1;
            }
           
            else
            {
              
                logger.log(Level.INFO,"Exiting if statement chkMeasure method,which takes Unit and InstanceDocument as parameter, of InsElementValidator,return 0");
                return 0;
            }
        }

       
        /// <summary>
        /// For concepts in one of the three date-like substitution groups, finds the fact named by
        /// the concept code and returns 1 if its text parses with none of the accepted date
        /// patterns. Returns 0 for other concepts, when no fact matches, or when the text parses.
        /// </summary>
        private int CheckUsgaapTypeDateString(ConceptItem un, List we)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPTypeDateString method of InsElementValidator.");


            if (String.instancehelper_equals(un.GetSubstitutionGroup(), "us-types:dateString") || String.instancehelper_equals(un.GetSubstitutionGroup(), "us-types:durationString") || String.instancehelper_equals(un.GetSubstitutionGroup(), "us-types:periodString"))
            {
                
                

                // The concept code uses underscores where fact names use colons, so "us-gaap_Foo"
                // is looked up as "us-gaap:Foo". Every underscore is replaced, not only the first.
                string _val = String.instancehelper_replace(un.GetCode(), '_', ':');

                for (int i = 0; i < we.size(); i++)
                {
                    // Only the first fact with this name is checked, because each branch below
                    // returns.
                    if (String.instancehelper_equals(((Element)we.get(i)).GetName(), _val))
                    {
                        string _dat = ((Element)we.get(i)).GetText();

                        // The text is lowercased, so a test such as "after" matches in any letter
                        // case.
                        _dat = String.instancehelper_toLowerCase(_dat);
                        try
                        {
                            // SimpleDateFormat.parse(String) reads from the start of the text and
                            // need not use all of it, so text such as "2013-01-30 extra" also
                            // returns 0.
                            SimpleDateFormat _Sdf = new SimpleDateFormat("yyyy-MM-dd");
                            //2013-01-30
                            _Sdf.parse(_dat);
                            logger.log(Level.INFO, "Exiting chkUSGAAPTypeDateString method of InsElementValidator.");

                            return 0;
                        }
                        catch (Exception ee)
                        {

                        }
                       
                        // Text containing "after" loses its first five characters, and the rest is
                        // then parsed with the year pattern alone. The result is 0 if that parse
                        // succeeds and 1 if it fails, and no other pattern is tried.
                        if (_dat.Contains("after"))
                        {
                            SimpleDateFormat _Sdf = new SimpleDateFormat("yyyy");

                            //2006after2009                            
                            _dat = String.instancehelper_substring(_dat, 5);
                            try
                            {
                                _Sdf.parse(_dat);
                                logger.log(Level.INFO, "Exiting chkUSGAAPTypeDateString method of InsElementValidator.");

                                return 0;
                            }
                            catch (Exception ee)
                            {

                            }

                            logger.log(Level.INFO, "Exiting chkUSGAAPTypeDateString method of InsElementValidator.");

                            return 1;
                        }
                        else
                        {
                            // Without "after", three more patterns are tried in order: year-month,
                            // year alone, then the leading-dash pattern. The first one that parses
                            // returns 0.
                            try
                            {


                                SimpleDateFormat _Sdf = new SimpleDateFormat("yyyy-MM");
                                //2013-01                   
                                _Sdf.parse(_dat);
                                logger.log(Level.INFO, "Exiting chkUSGAAPTypeDateString method of InsElementValidator.");

                                return 0;
                            }
                            catch (Exception ee)
                            {

                            }

                            try
                            {


                                SimpleDateFormat _Sdf = new SimpleDateFormat("yyyy");
                                //2013 
                                _Sdf.parse(_dat);
                                logger.log(Level.INFO, "Exiting chkUSGAAPTypeDateString method of InsElementValidator.");

                                return 0;
                            }
                            catch (Exception ee)
                            {

                            }

                            try
                            {


                                SimpleDateFormat _Sdf = new SimpleDateFormat("-yyyy-mm-dd");
                                _Sdf.parse(_dat);
                                logger.log(Level.INFO, "Exiting chkUSGAAPTypeDateString method of InsElementValidator.");

                                return 0;
                            }
                            catch (Exception ee)
                            {

                            }
                            logger.log(Level.INFO, "Exiting chkUSGAAPTypeDateString method of InsElementValidator.");
                            // None of the patterns parsed the text, so the fact is reported with
                            // 1.
                            return 1;

                        }

                    }
                }
            }

            logger.log(Level.INFO, "Exiting chkUSGAAPTypeDateString method of InsElementValidator.");
            // Also reached when the substitution group is not one of the three, or when no fact in
            // we has the derived name.
            return 0;


        }

       
        /// <summary>
        /// Checks the fact's decimals or precision value, held in GetPrefix, against the attribute
        /// kind named in GetValue. Returns 1 for an empty value, 2 or 3 for a value not allowed for
        /// precision or decimals, 4 or 5 for a value on a nil fact, and 0 otherwise. The first rule
        /// that matches decides the result.
        /// </summary>
        private int CheckDecimals(Element ele)
        {
            logger.log(Level.INFO,"Entering chkDecimals method,which takes InsElement as parameter, of InsElementValidator");

            // A present but empty value is caught first, before any of the kind-specific rules.
            if (ele.GetPrefix() != null && String.instancehelper_equals(ele.GetPrefix(), ""))
            {
                logger.log(Level.INFO,"Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 1");

                return 1;
            }
            if (ele.GetValue() != null)
            {
                string dataType = ele.GetValue();
                // For precision, any value other than "INF" that contains "-" or "." returns 2.
                // For example "-1" and "2.5" both return 2.
                if (dataType.Contains("precision") && !String.instancehelper_equals(ele.GetPrefix(), "INF"))
                {
                    if (ele.GetPrefix().Contains("-") || ele.GetPrefix().Contains("."))
                    {
                        logger.log(Level.INFO,"Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 2");

                        return 2;
                    }
                }
            }
            if (ele.GetValue() != null)
            {
                string dataType = ele.GetValue();
                // For decimals, only a "." is rejected, so "-2" passes this rule while "1.5"
                // returns 3. "INF" is exempt from both this rule and the precision rule.
                if (dataType.Contains("decimal") && !String.instancehelper_equals(ele.GetPrefix(), "INF"))
                {
                    if (ele.GetPrefix().Contains("."))
                    {
                        logger.log(Level.INFO,"Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 3");

                        return 3;
                    }
                }
            }

            if (ele.GetValue() != null)
            {
                string dataType = ele.GetValue();
                if (dataType.Contains("decimal"))
                {
                    // A decimals value on a nil fact, whose flag (the label) is "true" or "1",
                    // returns 4; a flag of "false" or "0" is not nil.
                    if ((!String.instancehelper_equals(ele.GetPrefix(), "") && ele.GetPrefix() != null) && (String.instancehelper_equals(ele.GetLabel(), "true") || String.instancehelper_equals(ele.GetLabel(), "1")))
                    {
                        logger.log(Level.INFO, "Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 4");

                        return 4;
                    }

                }
            }
            if (ele.GetValue() != null)
            {
                string dataType = ele.GetValue();
                // Same nil rule as for decimals, returning 5 for precision. Here "INF" is not
                // exempt, so "INF" on a nil fact also returns 5.
                if (dataType.Contains("precision"))
                {
                    if ((!String.instancehelper_equals(ele.GetPrefix(), "") && ele.GetPrefix() != null) && (String.instancehelper_equals(ele.GetLabel(), "true") || String.instancehelper_equals(ele.GetLabel(), "1")))
                    {
                        logger.log(Level.INFO,"Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 5");

                        return 5;
                    }

                }
            }
            // Reached when no rule matched. For example, a decimals value of "-2" on a fact whose
            // label is "false" ends here with 0.
            logger.log(Level.INFO,"Exiting chkDecimals method,which takes InsElement as parameter, of InsElementValidator,return 0");

            return 0;
        }
    }
}
