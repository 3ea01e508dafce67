/*
 * Checks the tuples of an instance document against a set of reporting rules, and checks the tuple
 * definitions in its schema documents against XBRL rules. For every problem found it records an
 * error code, through ErrorModel, in a per-file error map inside the HashMap the caller passes.
 * ValidateTuple walks the instance tuples and uses two helpers: a duplicate-tuple check and a nil
 * check. ValidateTupleForXbrl walks the schema elements and uses a child-resolution helper. Both
 * read the LocalDao held in Context.
 */
using System;
using java.util;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.dao;
using org.apache.log4j;
using org.apache.commons.lang;
using ikvm.extensions;

namespace synobex.xbrl.validator.ElementValidators
{
    public class TupleValidator
    {
        // The static fields are set by the static constructor, which runs before this call.
        public static void Initialize()
        {
        }

        internal string ElementName = "";
        internal ArrayList Items = new ArrayList();
        /// <summary>
        /// Both validate methods dereference this, so the instance must be built with the LocalDao
        /// constructor before either is called.
        /// </summary>
        internal LocalDao Context;
        private static Logger logger = Logger.getLogger(typeof(TupleValidator).FullName);
        
        public TupleValidator()
        {
        }
        public TupleValidator(LocalDao insDocObj)
        {
            Context = insDocObj;
        }
        /// <summary>
        /// Each rule below is tested on its own, so one tuple can collect several error codes. Each
        /// error detail is the element name and its line joined by "!!".
        /// </summary>
        public virtual void ValidateTuple(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateTuple method of FRISValidator...");
            // The QueryContext supplies both the tuple list and the file name used as the
            // error-map key.
            QueryContext instanceDoc = Context.Context();
            try
            {
                List tup = instanceDoc.Tuples();
                // The TreeMap returned for the HTML-escaped document name collects every error
                // code added during this pass.
                TreeMap fErrMap = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(instanceDoc.Name()), hm);
                for (int b = 0; b < tup.size(); b++)
                {
                    //check for invalid xsi:Nil on tuple
                    if (!(((Element)tup.get(b)).GetLabel().Equals("true")))
                    {
                        // A tuple whose label is anything other than "true" must have at least one
                        // child; an empty one gets fris_2.8.4.
                        if (((Element)tup.get(b)).GetChildren().size() == 0)
                        {
                            ErrorModel.AddErrorCode("fris_2.8.4", fErrMap, ((Element)tup.get(b)).GetName() + "!!" + ((Element)tup.get(b)).GetLine());
                        }
                    }
                    // Any tuple labelled "true" is reported as fris_2.8.5, whatever else it holds.
                    if (((Element)tup.get(b)).GetLabel().Equals("true"))
                    {
                        {
                            ErrorModel.AddErrorCode("fris_2.8.5", fErrMap, ((Element)tup.get(b)).GetName() + "!!" + ((Element)tup.get(b)).GetLine());
                        }
                    }//Insert context Error
                    // The three checks from here on flag a tuple that carries a non-empty local
                    // name, content or prefix; null and empty strings both pass.
                    if (((Element)tup.get(b)).GetLocalName() != null && !(((Element)tup.get(b)).GetLocalName().Length == 0))
                    {
                        ErrorModel.AddErrorCode("fris_tuple_context", fErrMap, ((Element)tup.get(b)).GetName() + "!!" + ((Element)tup.get(b)).GetLine());
                    }
                    //Insert Unit Error
                    if (((Element)tup.get(b)).GetContent() != null && !(((Element)tup.get(b)).GetContent().Length == 0))
                    {
                        ErrorModel.AddErrorCode("fris_tuple_unit", fErrMap, ((Element)tup.get(b)).GetName() + "!!" + ((Element)tup.get(b)).GetLine());
                    }
                    //Insert Decimal Error
                    if (((Element)tup.get(b)).GetPrefix() != null && !(((Element)tup.get(b)).GetPrefix().Length == 0))
                    {
                        ErrorModel.AddErrorCode("fris_tuple_decimal", fErrMap, ((Element)tup.get(b)).GetName() + "!!" + ((Element)tup.get(b)).GetLine());
                    }
                    //check for duplicate tuple
                    if (chkduplicate_tuple(((Element)tup.get(b)), instanceDoc) == 1)
                    {
                        // A duplicate is counted against every tuple in the document, so each copy
                        // of a duplicated tuple is reported, not just the second one.
                        ErrorModel.AddErrorCode("fris_tuple_1", fErrMap, ((Element)tup.get(b)).GetName() + "!!" + ((Element)tup.get(b)).GetLine());
                    }
                    // Only a return of 2 is an error here; the helper's return of 1, for a
                    // non-"true" label, is ignored.
                    if (chkxsinil(((Element)tup.get(b)), Context) == 2)
                    {
                        ErrorModel.AddErrorCode("fris_tuple_3", fErrMap, ((Element)tup.get(b)).GetName() + "!!" + ((Element)tup.get(b)).GetLine());
                    }
                    //Insert Invalid Attribute Error
                    for (int k = 0; k < ((Element)tup.get(b)).GetChildren().size(); k++)
                    {
                        // The error names the offending child and its line, not the tuple.
                        if (((Element)((Element)tup.get(b)).GetChildren().get(k)).IsNested() == true)
                        {
                            ErrorModel.AddErrorCode("fris_invalidAttr", fErrMap, ((Element)((Element)tup.get(b)).GetChildren().get(k)).GetName() + "!!" + ((Element)((Element)tup.get(b)).GetChildren().get(k)).GetLine());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the loop, so tuples after the failing one are not checked.
                // Errors already added stay in the map.
                logger.log(Level.ERROR, "Error in validateTuple method of FRISValidator:", e);
                e.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting validateTuple method of FRISValidator.");
        }

        //check for duplicate tuple 
        private int chkduplicate_tuple(Element tuple, QueryContext instanceDoc)
        {
            // Returns 1 when at least one other tuple in the document matches this one, and 0
            // otherwise. The comparison includes the tuple itself, so one match is always expected
            // when the tuple has children.
            logger.log(Level.INFO, "Entering chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator");
            int count = 0;
            // A tuple with an empty name is never reported as a duplicate.
            if (!tuple.GetName().Equals(""))
            {
                for (int i = 0; i < instanceDoc.Tuples().size(); i++)
                {
                    // Only candidates with the same name and the same number of children are
                    // compared child by child.
                    if ((tuple.GetName().Equals(((Element)instanceDoc.Tuples().get(i)).GetName()))
                            && (tuple.GetChildren().size() == ((Element)instanceDoc
                            .Tuples().get(i)).GetChildren().size()))
                    {
                        int p = 0;
                        // p counts the children of this tuple that have an equal child anywhere in
                        // the candidate. The break keeps one child from counting twice. Example:
                        // A(x,y) against A(y,x) gives p = 2, which equals the candidate's 2
                        // children, so it counts as a match.
                        for (int j = 0; j < tuple.GetChildren().size(); j++)
                        {
                            for (int l = 0; l < ((Element)instanceDoc.Tuples().get(i)).GetChildren().size(); l++)
                            {
                                if ((((Element)tuple.GetChildren().get(j))
                                        .Equals(((Element)instanceDoc.Tuples().get(i)).GetChildren().get(l))))
                                {
                                    p++;
                                    break;
                                }
                            }
                        }
                        // The p != 0 test keeps childless tuples from matching each other.
                        if ((p == ((Element)instanceDoc.Tuples().get(i)).GetChildren().size())
                                && (p != 0))
                        {
                            count = count + 1;
                        }
                    }
                    // The first match is the tuple itself, so a count of 2 means a real duplicate,
                    // and the method returns as soon as it is reached.
                    if (count > 1)
                    {
                        logger.log(Level.INFO, "Exiting chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator,return 1");
                        return 1;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting chkduplicate_tuple method,which takes Tuple and InstanceDocument as parameter, of TupleValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns 0 for an empty label and 1 for any other label except "true". For "true", it
        /// returns 2 when a child description from the element's document equals the name of any
        /// fact or tuple in the instance, and 0 otherwise.
        /// </summary>
        private int chkxsinil(Element insEle, LocalDao instanceDoc)
        {
            logger.log(Level.INFO, "Entering chkxsinil method,which takes InsElement as parameter, of InsElementValidator");
            if (!(insEle.GetLabel().Equals("")))
            {
                if (!(insEle.GetLabel().Equals("true")))
                {
                    logger.log(Level.INFO, "Exiting chkxsinil method of InsElementValidator,returns 1");
                    return 1;
                }
                else
                {
                    // Each entry of this list is cast to ConceptItem, and its description is the
                    // name searched for.
                    List list = insEle.GetDocument().GetChildren();
                    if (list != null && list.size() != 0)
                    {
                        for (int j = 0; j < list.size(); j++)
                        {
                            // The fact and tuple list is rebuilt for every entry of the document
                            // list; its contents do not depend on j.
                            ArrayList arlist = new ArrayList();
                            arlist.addAll(instanceDoc.Context().Facts());
                            arlist.addAll(instanceDoc.Context().Tuples());
                            for (int i = 0; i < arlist.size(); i++)
                            {
                                // The 2 is returned at once on the first name match, without the
                                // exit log line.
                                if(((Element)arlist.get(i)).GetName().Equals(((ConceptItem)list.get(j)).GetDescription()))
                                {
                                    return 2;
                                }
                            }
                        }
                    }
                }
            }
            logger.log(Level.INFO, "Exiting chkxsinil method of InsElementValidator,returns 0");
            return 0;
        }




        //Function to Validate Tuple for XBRL rules
        //ANCHOR:xbrl_TupleAnonymous
        public virtual void ValidateTupleForXbrl(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateTupleForXBRL method of TupleValidator");
            // Imported schema documents are skipped unless the LocalDao itself is marked as an
            // import.
            for (int i = 0; i < Context.SchemaDocuments().size(); i++)
            {
                if ((((Document)Context.SchemaDocuments().get(i)).IsImported())&&!(Context.IsImport()))
                {
                    continue;
                }
                TreeMap xbrlErrrorMsg = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document)Context.SchemaDocuments().get(i)).Key()), hm);
                for (int j = 0; j < ((Document)Context.SchemaDocuments().get(i)).Elements().size(); j++)
                {
                    // Only elements whose GetPeriodType value contains ":tuple" are treated as
                    // tuple definitions and checked.
                    String childElement=((ConceptItem)((Document)Context.SchemaDocuments().get(i)).Elements().get(j)).GetPeriodType();
                    if(childElement.Contains(":tuple"))
                    {
                            ConceptItem insEle = (ConceptItem)(((Document)Context.SchemaDocuments().get(i)).Elements().get(j));
                            String elementName = ((Document)Context.SchemaDocuments().get(i)).Key();
                            // The document's own key is passed, so the helper can tell whether a
                            // nested tuple it finds is defined in this same document.
                            int result = chkTupleEleSubGroup(insEle, Context, elementName);
                            if (result == 1)
                            {
                                //InsertFERR
                                ErrorModel.AddErrorCode("xbrl_TupleAnonymous", xbrlErrrorMsg, insEle.GetPrefix() + "!!" + insEle.GetOrder());
                            }
                    }
                }
            }
            logger.log(Level.INFO, "Exiting validateTupleForXBRL method of TupleValidator");
        }

        /// <summary>
        /// Returns 1 when the tuple definition has a child that cannot be resolved, or that
        /// resolves to an element that is neither item nor tuple, or to a tuple from another
        /// document. It returns 0 otherwise, including for a definition with no children and after
        /// any exception.
        /// </summary>
        private int chkTupleEleSubGroup(ConceptItem insEle, LocalDao instanceDoc, String elementName)
        {
            logger.log(Level.INFO, "Entering chkTupleEleSubGroup method of TupleValidator");
            List schemaList = insEle.GetChildren();
            int s = 0;
            List childList;
            try
            {
                // Documents are tried in order. The method returns 0 as soon as one document
                // resolves all children, and s is reset before the next document is tried.
                if (schemaList.size() > 0)
                {
                    for (int i = 0; i < instanceDoc.SchemaDocuments().size(); i++)
                    {
                        childList = ((Document)instanceDoc.SchemaDocuments().get(i)).Elements();
                        if (childList.size() != 0)
                        {
                            for (int k = 0; k < schemaList.size(); k++)
                            {
                                for (int j = 0; j < childList.size(); j++)
                                {
                                    ConceptItem schemaChild = (ConceptItem)schemaList.get(k);
                                    ConceptItem child = (ConceptItem)childList.get(j);
                                    // Only the text after the first ':' is compared. With no ':',
                                    // IndexOf gives -1, so the whole string is used. Example:
                                    // "p:amount" matches an element named "amount".
                                    if (schemaChild.GetDescription() != null
                                            && schemaChild.GetDescription().Substring(schemaChild.GetDescription().IndexOf(":") + 1).Equals(child.GetName()))
                                    {
                                        // A match stops the search for this child with s++ and
                                        // break, unless one of the two returns fires first.
                                        if (!(child.GetPeriodType().Contains(":item") || child.GetPeriodType().Contains(":tuple")))
                                        {
                                            return 1;
                                        }
                                        if (child.GetPeriodType().Contains(":tuple")
                                                && !((Document)instanceDoc.SchemaDocuments().get(i)).Key().Equals(elementName))
                                        {
                                            return 1;
                                        }
                                        s++;
                                        break;
                                    }
                                    // The child's name is tried the same way when its description
                                    // is null or did not match.
                                    if (schemaChild.GetName() != null
                                            && schemaChild.GetName().Substring(schemaChild.GetName().IndexOf(":") + 1).Equals(child.GetName()))
                                    {
                                        if (!(child.GetPeriodType().Contains(":item") || child.GetPeriodType().Contains(":tuple")))
                                        {
                                            return 1;
                                        }
                                        if (child.GetPeriodType().Contains(":tuple")
                                                && !((Document)instanceDoc.SchemaDocuments().get(i)).Key().Equals(elementName))
                                        {
                                            return 1;
                                        }
                                        s++;
                                        break;
                                    }
                                    // Reaching the last element of the last document without a
                                    // match means this child cannot be resolved anywhere, so the
                                    // result is 1.
                                    if (i == instanceDoc.SchemaDocuments().size() - 1 && j == childList.size() - 1)
                                    {
                                        return 1;
                                    }
                                }
                                // Example: with children a and b both found in the first document,
                                // s reaches 2 and the method returns 0 without looking at later
                                // documents.
                                if (s == schemaList.size())
                                {
                                    return 0;
                                }
                            }
                        }
                        else
                        {
                            // An empty last document also ends the search with 1, because no later
                            // document could resolve the children.
                            if (i == instanceDoc.SchemaDocuments().size() - 1)
                            {
                                return 1;
                            }
                        }
                        // Matches in one document do not carry over, so all children must be found
                        // in the same document for a 0 result here.
                        s = 0;
                    }
                }
            }
            catch (Exception)
            {
            }
            logger.log(Level.INFO, "Exiting chkTupleEleSubGroup method of TupleValidator");
            // This is also reached when the definition has no children or an exception was
            // swallowed above.
            return 0;
        }
    }
}
