/*
 * Runs element-level checks over every schema document in the shared `document` field and records
 * each failure as an error code in per-file maps. Each public method walks
 * document.SchemaDocuments() and, for each file, gets a TreeMap from ErrorModel.AddFile using the
 * file's HTML-escaped Key() and a caller-supplied HashMap. It then passes each ConceptItem from
 * Elements() to Check* helpers, and their integer results pick which code, if any, is added. Flags
 * on `document` (IsImport, IsFrta, IsUsGaap, IsInconsistency) decide which imported schemas are
 * visited and which code families are emitted. Exceptions are caught and logged rather than
 * rethrown, so codes added before a failure remain in the maps.
 */
using System;

namespace synobex.xbrl.validator.ElementValidators
{
    public partial class XsdElementValidator : global::java.lang.Object
    {
        /// <summary>
        /// Each caller map gets its own per-file TreeMap: hm3 feeds treeMap (US GAAP codes), hm1
        /// feeds treeMap2 (FRTA codes and the standard-label check), and hm2 feeds treeMap3. The
        /// label check covers every schema document, including imported ones. The nillable, prefix
        /// and name/id checks cover only documents that pass the import filter.
        /// </summary>
        public virtual void ValidateElementForCommonValidator(global::java.util.HashMap hm1, global::java.util.HashMap hm2, global::java.util.HashMap hm3)
        {
            logger.log(global::org.apache.log4j.Level.INFO, "Entering validateElementForCommonValidator method of XsdELementValidator");
            try
            {
                global::java.util.List list = document.SchemaDocuments();
                for (int i = 0; i < list.size(); i++)
                {
                    global::synobex.xbrl.validator.dao.Document doc = (global::synobex.xbrl.validator.dao.Document)list.get(i);
                    // All three AddFile calls use the same escaped key and run before any check,
                    // so every visited file gets an entry in hm1, hm2 and hm3 even when no error
                    // is recorded for it.
                    global::java.util.TreeMap treeMap = global::synobex.xbrl.validator.datamodel.ErrorModel.AddFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(doc.Key()), hm3);
                    global::java.util.TreeMap treeMap2 = global::synobex.xbrl.validator.datamodel.ErrorModel.AddFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(doc.Key()), hm1);
                    global::java.util.TreeMap treeMap3 = global::synobex.xbrl.validator.datamodel.ErrorModel.AddFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(doc.Key()), hm2);
                    global::java.util.List locators = doc.Elements();
                    for (int j = 0; j < locators.size(); j++)
                    {
                        global::synobex.xbrl.validator.dao.ConceptItem concept = (global::synobex.xbrl.validator.dao.ConceptItem)locators.get(j);
                        // Here GetPeriodType is compared with substitution group names. Only
                        // concepts in one of these four groups get the standard-label check, and
                        // no concept in the file keyed xbrldt-2005.xsd is checked.
                        if ((global::java.lang.String.instancehelper_equals(concept.GetPeriodType(), "xbrli:item") || global::java.lang.String.instancehelper_equals(concept.GetPeriodType(), "xbrli:tuple") || global::java.lang.String.instancehelper_equals(concept.GetPeriodType(), "xbrldt:hypercubeItem") || global::java.lang.String.instancehelper_equals(concept.GetPeriodType(), "xbrldt:dimensionItem")) && !global::java.lang.String.instancehelper_equals(doc.Key(), "xbrldt-2005.xsd"))
                        {
                            this.CheckStandardLabel(concept, treeMap2, treeMap3);
                        }
                    }
                    // This filter sits after the label loop. Imported schemas therefore still get
                    // label checks, but skip the remaining checks unless document.IsImport() is
                    // true.
                    if (doc.IsImported() && !document.IsImport())
                    {
                        continue;
                    }
                    global::java.util.List arrayList = doc.Elements();
                    for (int k = 0; k < arrayList.size(); k++)
                    {
                        global::synobex.xbrl.validator.dao.ConceptItem item = (global::synobex.xbrl.validator.dao.ConceptItem)arrayList.get(k);
                        // A nillable result of 1 is reported under the FRTA code in treeMap2, the
                        // US GAAP code in treeMap, or both, depending on which flags are set. The
                        // detail string joins the element name and its order with "!!".
                        if (this.CheckNilable(item) == 1)
                        {
                            if (document.IsFrta())
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_xsd_element_2", treeMap2, "" + item.GetName() + "!!" + item.GetOrder());
                            }
                            if (document.IsUsGaap())
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60718", treeMap, "" + item.GetName() + "!!" + item.GetOrder());
                            }
                        }
                        // CheckPrefix result 1 adds only the FRTA code, with the bare name and no
                        // order. Result 2 adds both the FRTA and the US GAAP code with
                        // "name!!order". Any other value adds nothing.
                        int num = this.CheckPrefix(doc.Parent, item);
                        if (num == 1)
                        {
                            if (document.IsFrta())
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_xsd_element_4", treeMap2, item.GetName());
                            }
                        }
                        else if (num == 2)
                        {
                            if (document.IsFrta())
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_xsd_element_5", treeMap2, "" + item.GetName() + "!!" + item.GetOrder());
                            }
                            if (document.IsUsGaap())
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60717", treeMap, "" + item.GetName() + "!!" + item.GetOrder());
                            }
                        }
                        if (document.IsUsGaap() || document.IsInconsistency())
                        {
                            // CheckEleNameId gets treeMap3 (from hm2) and treeMap (from hm3) and
                            // records its own findings into them.
                            this.CheckEleNameId(item, treeMap3, treeMap);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere above ends the whole method, so later schema documents are
                // not checked. Codes already added stay in the maps.
                logger.log(global::org.apache.log4j.Level.ERROR, "Error in validateElementForCommonValidator method of XsdELementValidator:", ex);
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting validateElementForCommonValidator method of XsdELementValidator");
        }

        /// <summary>
        /// Runs dimension checks, all written to one map built from hm. The import filter here
        /// comes before AddFile, so a skipped imported schema gets no entry in hm.
        /// </summary>
        public virtual void ValidateXsdElement(global::java.util.HashMap hm)
        {
            logger.log(global::org.apache.log4j.Level.INFO, "Entering validateXsdElement method of DimensionValidator");
            try
            {
                global::java.util.List list = document.SchemaDocuments();
                for (int i = 0; i < list.size(); i++)
                {
                    global::synobex.xbrl.validator.dao.Document doc = (global::synobex.xbrl.validator.dao.Document)list.get(i);
                    if (doc.IsImported() && !document.IsImport())
                    {
                        continue;
                    }
                    global::java.util.TreeMap treeMap = global::synobex.xbrl.validator.datamodel.ErrorModel.AddFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(doc.Key()), hm);
                    global::java.util.List arrayList = doc.Elements();
                    for (int j = 0; j < arrayList.size(); j++)
                    {
                        global::synobex.xbrl.validator.dao.ConceptItem item = (global::synobex.xbrl.validator.dao.ConceptItem)arrayList.get(j);
                        // These two checks run for every element. Their detail uses GetCode()
                        // rather than GetName(), joined with the order by "!!".
                        if (this.CheckDimensionElementNotAbstract(item) == 1)
                        {
                            global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("dim_xsd_element_1", treeMap, "" + item.GetCode() + "!!" + item.GetOrder());
                        }
                        if (this.CheckHypercubeDimension(item) == 1)
                        {
                            global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("dim_xsd_element_2", treeMap, "" + item.GetCode() + "!!" + item.GetOrder());
                        }
                        // Checks 3 to 6 and 7 run only when GetDocumentation() is not the empty
                        // string. Code 3 reports the documentation text as its detail, while the
                        // others report the code.
                        if (!global::java.lang.String.instancehelper_equals(item.GetDocumentation(), ""))
                        {
                            if (this.CheckOutOfDtsSchema(item) == 1)
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("dim_xsd_element_3", treeMap, "" + item.GetDocumentation() + "!!" + item.GetOrder());
                            }
                            if (this.CheckTypedDimensionUri(item) == 1)
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("dim_xsd_element_4", treeMap, "" + item.GetCode() + "!!" + item.GetOrder());
                            }
                            if (this.CheckTypedDomainRef(item) == 1)
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("dim_xsd_element_5", treeMap, "" + item.GetCode() + "!!" + item.GetOrder());
                            }
                            if (this.CheckTypedDomainRefUri(item) == 1)
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("dim_xsd_element_6", treeMap, "" + item.GetCode() + "!!" + item.GetOrder());
                            }
                            // CheckTypedDimensionError has its own try. An exception from it only
                            // drops code 7 for this item and is printed without logging, and the
                            // loop goes on to the next element.
                            try
                            {
                                if (this.CheckTypedDimensionError(item, doc) == 1)
                                {
                                    global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("dim_xsd_element_7", treeMap, "" + item.GetCode() + "!!" + item.GetOrder());
                                }
                            }
                            catch (Exception ex)
                            {
                                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.log(global::org.apache.log4j.Level.ERROR, "Error in validateXsdElement method of DimenionValidator:", ex);
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting validateXsdElement method of DimenionValidator");
        }

        /// <summary>
        /// For each schema document that passes the import filter, this makes three passes into one
        /// map from hm. It finds duplicate element codes, runs per-element FRTA checks including
        /// tuple checks, and then runs two document-level checks on embedded links and linkbase
        /// attributes.
        /// </summary>
        public virtual void ValidateElementForFRTA(global::java.util.HashMap hm)
        {
            logger.log(global::org.apache.log4j.Level.INFO, "Entering validateElementForFRTA method of XsdElementValidator ...");
            try
            {
                global::java.util.List list = document.SchemaDocuments();
                for (int i = 0; i < list.size(); i++)
                {
                    global::synobex.xbrl.validator.dao.Document doc = (global::synobex.xbrl.validator.dao.Document)list.get(i);
                    if (doc.IsImported() && !document.IsImport())
                    {
                        continue;
                    }
                    global::java.util.TreeMap treeMap = global::synobex.xbrl.validator.datamodel.ErrorModel.AddFile(global::org.apache.commons.lang.StringEscapeUtils.escapeHtml(doc.Key()), hm);
                    global::java.util.List locators = doc.Elements();
                    // Each element is compared only with the elements after it, and one code is
                    // added whenever at least one later element shares its non-empty code. For
                    // codes A, A, A, the first A counts 2 and the second counts 1, so two codes
                    // are added. The last A has no later match and is not reported. The bound
                    // size()-1 only skips the last element, which has nothing after it.
                    for (int j = 0; j < locators.size() - 1; j++)
                    {
                        int count = 0;
                        global::synobex.xbrl.validator.dao.ConceptItem current = (global::synobex.xbrl.validator.dao.ConceptItem)locators.get(j);
                        if (!global::java.lang.String.instancehelper_equals(current.GetCode(), ""))
                        {
                            for (int k = j + 1; k < locators.size(); k++)
                            {
                                if (global::java.lang.String.instancehelper_equals(current.GetCode(), ((global::synobex.xbrl.validator.dao.ConceptItem)locators.get(k)).GetCode()))
                                {
                                    count++;
                                }
                            }
                            if (count > 0)
                            {
                                global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_xsd_element_1", treeMap, "" + current.GetCode() + "!!" + current.GetOrder());
                            }
                        }
                    }
                    // tupleItem and arrayList are created once per document and passed to every
                    // CheckTupleReference call below. Whatever those calls store in them therefore
                    // carries over from one element to the next within this document.
                    global::synobex.xbrl.validator.dao.ConceptItem tupleItem = new global::synobex.xbrl.validator.dao.ConceptItem();
                    // text is declared per document, not per element. If the base-group lookup
                    // below throws, the tuple test uses the value left from the previous element,
                    // or null for the first element.
                    string text = null;
                    global::java.util.ArrayList arrayList = new global::java.util.ArrayList();
                    for (int k = 0; k < locators.size(); k++)
                    {
                        global::java.util.ArrayList arrayList2 = new global::java.util.ArrayList();
                        global::synobex.xbrl.validator.dao.ConceptItem val = (global::synobex.xbrl.validator.dao.ConceptItem)locators.get(k);
                        // SetItemTypeReference fills a fresh list, which is appended to the
                        // element's children. Any exception from the append is ignored, and the
                        // remaining checks still run.
                        this.SetItemTypeReference(val, arrayList2);
                        try
                        {
                            val.GetChildren().addAll(arrayList2);
                        }
                        catch (Exception)
                        {
                        }
                        // Any element whose IsNumeric() returns true gets frta_2.1.8.
                        if (val.IsNumeric())
                        {
                            global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_2.1.8", treeMap, "" + val.GetName() + "!!" + val.GetOrder());
                        }
                        try
                        {
                            // For a concept outside the four base groups, GetBaseSubstitutionGroup
                            // is called with its group, and the result's GetPeriodType supplies
                            // the text tested below. Concepts already in a base group use their
                            // own value directly.
                            if (!global::java.lang.String.instancehelper_equals(val.GetPeriodType(), "xbrli:tuple") && !global::java.lang.String.instancehelper_equals(val.GetPeriodType(), "xbrli:item") && !global::java.lang.String.instancehelper_equals(val.GetPeriodType(), "xbrldt:hypercubeItem") && !global::java.lang.String.instancehelper_equals(val.GetPeriodType(), "xbrldt:dimensionItem"))
                            {
                                try
                                {
                                    text = this.GetBaseSubstitutionGroup(val.GetPeriodType()).GetPeriodType();
                                }
                                catch (Exception)
                                {
                                }
                            }
                            else
                            {
                                text = val.GetPeriodType();
                            }
                            // endsWith("tuple") matches "xbrli:tuple" and any resolved group
                            // ending in "tuple". The four tuple checks then run independently,
                            // each adding its own code. An exception in this block is swallowed
                            // and skips only the rest of the tuple checks for this element.
                            if (global::java.lang.String.instancehelper_endsWith(text, "tuple"))
                            {
                                if (this.CheckTuple(val) == 1)
                                {
                                    global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_3.2.6", treeMap, "" + val.GetName() + "!!" + val.GetOrder());
                                }
                                if (val.IsTuple())
                                {
                                    global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_2.3.7", treeMap, "" + val.GetName() + "!!" + val.GetOrder());
                                }
                                if (this.CheckTupleReference(val, locators, tupleItem, arrayList) == 1)
                                {
                                    global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_2.3.6", treeMap, "" + val.GetName() + "!!" + val.GetOrder());
                                }
                                if (val.IsExtension())
                                {
                                    global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_2.3.9", treeMap, "" + val.GetName() + "!!" + val.GetOrder());
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // This form check and the period-type checks sit outside the tuple try, so
                        // they run for every element.
                        if (this.CheckFrtaForm(val) == 1)
                        {
                            global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_xsd_element_3", treeMap, "" + val.GetCode() + "!!" + val.GetOrder());
                        }
                        // CheckPeriodType2 is called once for each result value: 1 adds
                        // frta_2.2.6a and 2 adds frta_2.2.6. If both calls return the same value,
                        // at most one of the two codes is added.
                        int result = this.CheckPeriodType2(val);
                        if (result == 1)
                        {
                            global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_2.2.6a", treeMap, "" + val.GetCode() + "!!" + val.GetOrder());
                        }
                        result = this.CheckPeriodType2(val);
                        if (result == 2)
                        {
                            global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_2.2.6", treeMap, "" + val.GetCode() + "!!" + val.GetOrder());
                        }
                    }
                    // This is a document-level check. If any embedded link is present, one code
                    // with an empty detail is added for the file.
                    if (doc.EmbeddedLinks().size() > 0)
                    {
                        global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_4.2.3", treeMap, "");
                    }
                    // ValidateLinkbases receives the document's role, arcrole, href, type and
                    // language collections. A result of 1 adds a single linkbase code for the file
                    // with an empty detail.
                    if (this.ValidateLinkbases(doc.Role2(), doc.Arcrole2(), doc.Href2(), doc.Type2(), doc.Language2()) == 1)
                    {
                        global::synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_linkbase_invalid", treeMap, "");
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure here ends the method, so the remaining schema documents are not
                // checked. Codes already added remain in hm's per-file maps.
                logger.log(global::org.apache.log4j.Level.ERROR, "Error in validateElementForFRTA method of XsdElementValidator:", ex);
                global::java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            logger.log(global::org.apache.log4j.Level.INFO, "Exiting validateElementForFRTA method of XsdElementValidator.");
        }
    }
}
