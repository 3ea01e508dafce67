/*
 * Checks each fact in the current instance context against the concepts in the loaded schema
 * documents, and records XBRL error codes in per-file error maps. It first walks the context's
 * tuples, flattening them into a combined fact list and flagging tuples that carry a schema
 * location. Then, for each top-level fact, it finds the concept with the same local name and reads
 * its properties. It runs context, unit, decimals, blank-value, numeric, date and boolean checks,
 * using helper checks that return small integer result codes. Most error messages are built as the
 * fact name, "!!" and the line number.
 */
using System;
using System.Text;
using ikvm.extensions;

namespace synobex.xbrl.validator.ElementValidators
{
    public partial class InsElementValidator : java.lang.Object
    {
        /// <summary>
        /// Fact and tuple errors go into hm under the current file name, and context errors go into
        /// ContextMap; labelMap only gets the file added. Nothing is returned, so all output goes
        /// through these maps and the logger.
        /// </summary>
        public virtual void ValidateInsElementXbrl(java.util.HashMap hm)
        {
            logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, "Entering validateInsElementXBRL of InsElementValidator");
            // The facts list holds only the context's own facts and drives the main loop. The
            // allFacts list starts as a copy, is also passed to FlattenFacts, and is handed to
            // CheckReportValue.
            java.util.ArrayList facts = new java.util.ArrayList();
            ((java.util.List)facts).addAll((java.util.Collection)dataAccess.Context().GetFacts());
            java.util.ArrayList allFacts = new java.util.ArrayList();
            ((java.util.List)allFacts).addAll((java.util.Collection)facts);
            for (int i = 0; i < dataAccess.Context().Tuples().size(); i++)
            {
                var tuple = (synobex.xbrl.validator.dao.Element)dataAccess.Context().Tuples().get(i);
                // FlattenFacts runs before the schema location test, so every tuple is passed to
                // it, whether or not that tuple is reported.
                FlattenFacts(tuple, (java.util.List)allFacts);
                // tupleCopy gets only a name and a schema location, and it is used only for the
                // null test below.
                var tupleCopy = new synobex.xbrl.validator.dao.Element();
                tupleCopy.SetName(tuple.GetName());
                tupleCopy.SetSchemaLocation(tuple.GetSchemaLocation());
                var map = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(dataAccess.Context().GetFileName()), hm);
                if (tupleCopy.GetSchemaLocation() != null)
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_tuple_invalidPeriodType", map, new StringBuilder(tuple.GetName().Substring(tuple.GetName().IndexOf(':') + 1)).Append("!!").Append(tuple.GetLine()).ToString());
                }
            }
            // These are declared outside the fact loop and are set only when a concept matches.
            // They are read only in the branch where conceptIndex is not -1.
            string periodType = null;
            string abstractValue = null;
            var nillableValue = "";
            var conceptIndex = -1;
            var concept = new synobex.xbrl.validator.dao.ConceptItem();
            // All three maps are keyed by the same HTML-escaped file name; the map returned for
            // labelMap is not kept.
            var errorMap = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(dataAccess.Context().GetFileName()), hm);
            var contextErrorMap = synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(dataAccess.Context().GetFileName()), ContextMap);
            synobex.xbrl.validator.datamodel.ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(dataAccess.Context().GetFileName()), labelMap);
            try
            {
                for (int factIndex = 0; factIndex < facts.size(); factIndex++)
                {
                    var fact = (synobex.xbrl.validator.dao.Element)((java.util.List)facts).get(factIndex);
                    var qualifiedName = fact.GetName();
                    // "uk-gaap:Turnover" becomes "Turnover", and the lookup below works on that
                    // local name.
                    var localName = qualifiedName.Substring(qualifiedName.IndexOf(':') + 1);
                    var substitutionGroup = "";
                    var itemType = "";
                    // The same concept object serves as the search key for every fact, with only
                    // its name set. List.contains and indexOf find the entry through the elements'
                    // equals.
                    concept.SetName(localName);
                    for (int documentIndex = 0; documentIndex < dataAccess.SchemaDocuments().size(); documentIndex++)
                    {
                        var document = (synobex.xbrl.validator.dao.Document)dataAccess.SchemaDocuments().get(documentIndex);
                        if (document.Elements().size() > 0)
                        {
                            // conceptIndex is reset for each non-empty document. A match breaks
                            // out of the loop, so afterwards conceptIndex holds the match's
                            // position, or -1 when the last non-empty document checked did not
                            // contain the name.
                            conceptIndex = -1;
                            if (document.Elements().contains(concept))
                            {
                                conceptIndex = document.Elements().indexOf(concept);
                                var found = (synobex.xbrl.validator.dao.ConceptItem)document.Elements().get(conceptIndex);
                                // If this exact name comparison fails after an equals-based hit,
                                // the search goes on to the next document.
                                if (localName.Equals(found.GetName()))
                                {
                                    // The locals are filled from getters with other names:
                                    // substitutionGroup from GetPeriodType, itemType from
                                    // GetSubstitutionGroup, periodType from GetLabel,
                                    // abstractValue from GetNamespaceUri and nillableValue from
                                    // GetBalance. Every later check reads these values through the
                                    // local names.
                                    substitutionGroup = found.GetPeriodType();
                                    itemType = found.GetSubstitutionGroup();
                                    periodType = found.GetLabel();
                                    abstractValue = found.GetNamespaceUri();
                                    nillableValue = found.GetBalance();
                                    // A type with the "xbrli:" or "num:" prefix ends the search at
                                    // once and skips the enumeration check and TypeResolver. Later
                                    // comparisons then see the raw form, such as
                                    // "xbrli:monetaryItemType".
                                    if (itemType.StartsWith("xbrli:") || itemType.StartsWith("num:"))
                                    {
                                        break;
                                    }
                                    // Enumerated values are checked only when IsIxbrl is true and
                                    // the type is one of the eight listed names, with or without
                                    // the "uk-types:" prefix. A result of 1 from
                                    // CheckEnumeratedValue is reported as an invalid value; the
                                    // type name is compared before TypeResolver rewrites it.
                                    if (dataAccess.IsIxbrl() && (itemType == "entityAccountsTypeItemType" || itemType == "reportPeriodItemType" || itemType == "entityFormItemType" || itemType == "fixedItemType" || itemType == "uk-types:entityAccountsTypeItemType" || itemType == "uk-types:reportPeriodItemType" || itemType == "uk-types:entityFormItemType" || itemType == "uk-types:fixedItemType") && CheckEnumeratedValue(fact.GetText(), itemType) == 1)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("ixbrl_fact_valueInvalid", errorMap, new StringBuilder(fact.GetName()).Append("Value : ").Append(fact.GetText()).Append("!!").Append(fact.GetLine()).ToString());
                                    }
                                    itemType = TypeResolver.CheckType(itemType, dataAccess);
                                    break;
                                }
                            }
                        }
                    }
                    // A fact whose local name is not found gets xbrl_fact_notdefine, and none of
                    // the other checks run for it.
                    if (conceptIndex == -1)
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_notdefine", errorMap, new StringBuilder(fact.GetName()).Append("!!").Append(fact.GetLine()).ToString());
                    }
                    else
                    {
                        // An abstract concept is reported, but the checks below still run for the
                        // same fact.
                        if (abstractValue.Equals("true"))
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_abstract", errorMap, new StringBuilder(fact.GetName()).Append("!!").Append(fact.GetLine()).ToString());
                        }

                        // For items, CheckContextRef code 1 gives xbrl_fact_1 and code 2 gives
                        // xbrl_fact_2. For tuples, code 0 or 2 gives xbrl_fact_3. Other
                        // substitution groups report nothing here.
                        int result = CheckContextRef(fact, dataAccess.Context(), periodType);
                        if (substitutionGroup != "item" && substitutionGroup != "xbrli:item")
                        {
                            if (substitutionGroup == "tuple" || substitutionGroup == "xbrli:tuple")
                            {
                                if (result == 2 || result == 0)
                                {
                                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_3", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                }
                            }
                        }
                        else if (result == 1)
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_1", errorMap, fact.GetName() + "!!" + fact.GetLine());
                        }
                        else if (result == 2)
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_2", errorMap, fact.GetName() + "!!" + fact.GetLine());
                        }

                        if (itemType == "xbrli:monetaryItemType" || itemType == "monetaryItemType")
                        {
                            // The unit id is taken from the fact's GetContent. If the context has
                            // no unit with that id, the new Unit, with only its id set, is the one
                            // tested below.
                            var unit = new synobex.xbrl.validator.dao.Unit();
                            unit.SetUnitId(fact.GetContent());
                            if (dataAccess.Context().Units().contains(unit))
                            {
                                unit = (synobex.xbrl.validator.dao.Unit)dataAccess.Context().Units().get(dataAccess.Context().Units().indexOf(unit));
                            }
                            // A monetary fact whose unit has a non-empty denominator is reported,
                            // and the message includes the unitRef.
                            if (!unit.GetDenominator().Equals("") && unit.GetDenominator() != null)
                            {
                                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_invalidunit", errorMap, new StringBuilder(fact.GetName()).Append(" unitRef : ").Append(unit.GetUnitId()).Append("!!").Append(fact.GetLine()).ToString());
                            }
                        }
                        if (itemType == "xbrli:QNameItemType" && !CheckValuePrefix(fact, dataAccess.Context()))
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_QNamed_FactValue", errorMap, fact.GetName() + "!!" + fact.GetLine());
                        }

                        // result is reused for CheckUnitRef. Code 1 gives xbrl_fact_4 and code 2
                        // gives xbrl_fact_5, but only for items whose type ContainsNumericItemType
                        // accepts.
                        result = CheckUnitRef(fact, dataAccess.Context());
                        int decimalsResult = -1;
                        if (substitutionGroup == "item" || substitutionGroup == "xbrli:item")
                        {
                            if (itemType != null && itemType != "" && synobex.xbrl.validator.process.XbrlValidator.ContainsNumericItemType(itemType))
                            {
                                // A numeric item that is not marked but has a non-null GetValue is
                                // reported as xbrl_2.1_4.6.3.
                                if (!fact.IsMarked() && fact.GetValue() != null)
                                {
                                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_2.1_4.6.3", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                }
                                if (result == 1)
                                {
                                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_4", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                }
                                else if (result == 2)
                                {
                                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_5", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                }
                                // The branches for GetLabel "true" and not "true" exclude each
                                // other and map CheckDecimals codes differently. Code 4 gives
                                // xbrl_Pricision_Nil_3 here but xbrl_Decimal_XsiNil below, and
                                // codes 1 to 3 are reported only on this branch.
                                if (!fact.GetLabel().Equals("true"))
                                {
                                    decimalsResult = CheckDecimals(fact);
                                    if (decimalsResult == 1)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_6", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                    }
                                    else if (decimalsResult == 2)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_7", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                    }
                                    else if (decimalsResult == 3)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_fact_10", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                    }
                                    else if (decimalsResult == 4)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_Pricision_Nil_3", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                    }
                                    else if (decimalsResult == 5)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_Pricision_Nil_2", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                    }
                                }
                                if (fact.GetLabel().Equals("true"))
                                {
                                    decimalsResult = CheckDecimals(fact);
                                    if (decimalsResult == 4)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_Decimal_XsiNil", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                    }
                                    else if (decimalsResult == 5)
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_Pricision_XsiNil", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                    }
                                }
                            }
                        }

                        // Blank text is an error only when neither the fact's GetLabel nor
                        // nillableValue is "true". Otherwise the value checks below run, even when
                        // the text is empty.
                        if (!fact.GetLabel().Equals("true") && !nillableValue.Equals("true") && (fact.GetText() == null || fact.GetText().Equals("")))
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_reportvalue_blank", errorMap, fact.GetName() + "!!" + fact.GetLine());
                        }
                        else
                        {
                            if (synobex.xbrl.validator.process.XbrlValidator.ContainsNumericItemType(itemType))
                            {
                                // Exceptions from the duplicate check or from CheckReportValue are
                                // caught here, so the fact loop goes on. They are reported as a
                                // format error unless the fact's GetLabel is "true", in which case
                                // they are dropped.
                                try
                                {
                                    // CheckReportValue runs only when CheckDuplicateItem returns
                                    // 0, and it receives allFacts, which includes what
                                    // FlattenFacts added.
                                    if (CheckDuplicateItem(fact, dataAccess.Context()) == 0)
                                    {
                                        CheckReportValue(fact, errorMap, contextErrorMap, dataAccess.SchemaDocuments(), itemType, (java.util.List)allFacts);
                                    }
                                }
                                catch (Exception)
                                {
                                    if (!fact.GetLabel().Equals("true"))
                                    {
                                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_reportvalue_format", errorMap, fact.GetName() + "!!" + fact.GetLine());
                                    }
                                }
                            }

                            // Pattern.matches must match the whole text: four digits, a dash, two
                            // digits, a dash and two digits. Any time part or surrounding
                            // whitespace makes the value fail.
                            if (itemType.EndsWith(":dateItemType"))
                            {
                                if (!java.util.regex.Pattern.matches("\\d{4}-\\d{2}-\\d{2}", fact.GetText()))
                                {
                                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_reportvalue_date", errorMap, new StringBuilder(fact.GetName()).Append(" value : ").Append(fact.GetText()).Append("!!").Append(fact.GetLine()).ToString());
                                }
                            }
                            else if (itemType.EndsWith(":booleanItemType") && !fact.GetText().Trim().Equals("true") && !fact.GetText().Trim().Equals("false"))
                            {
                                // The text is trimmed before the comparison, but the comparison is
                                // case sensitive, so "True" or "1" is reported.
                                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("xbrl_reportvalue_boolean", errorMap, fact.GetName() + "!!" + fact.GetLine());
                            }
                        }
                    }
                }
            }
            catch (Exception ex4)
            {
                // An exception outside the inner try ends the fact loop, and the remaining facts
                // go unchecked. The error is logged with its stack trace, and the method still
                // returns normally.
                logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.ERROR, "Error in validateInsElementForXBRL of InsElementValidator");
                ex4.printStackTrace();
            }
            logger.log((org.apache.log4j.Priority)org.apache.log4j.Level.INFO, "Exiting validateInsElementForXBRL of InsElementValidator");
        }
    }
}
