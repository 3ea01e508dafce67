/*
 * Runs individual checks on a single arc and reports each result as an integer code, where 0 means
 * the check passed and 1 or 2 mark different faults, except for MatchesPeriodTypes, which returns
 * a bool. The arc's own attributes (title, type, order, show, lang, prefix) and the labels or
 * units of the documents behind its start and end locators are the inputs. The constructor stores
 * the LocalDao in arcDao, and CheckRequiresElementArcs and MatchesPeriodTypes read schema
 * documents and facts through it. The static constructor creates the shared logger, which every
 * check writes INFO entry and exit messages to.
 */
using System;
using System.Runtime.CompilerServices;
using ikvm.@internal;
using java.util;
using org.apache.log4j;
namespace synobex.xbrl.validator.ElementValidators
{
    public partial class ArcsValidator : global::java.lang.Object
    {
        /// <summary>
        /// Returns 1 only when neither end of the arc resolves to a known concept, and 0 when at
        /// least one does. First it collects the locators of every parent extended link. Then it
        /// resolves each matching locator's namespace URI against the schema documents from arcDao.
        /// The from side accepts period type "xbrli:item" or "xbrli:tuple", while the to side
        /// accepts only "xbrli:item".
        /// </summary>
        private int CheckRequiresElementArcs(synobex.xbrl.validator.dao.Arc2 arc, synobex.xbrl.validator.dao.ConceptDefinition linkBaseDocument)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            int fromFound = 0;
            int toFound = 0;
            List alDTSLoc = arcDao.SchemaDocuments();
            ArrayList locators = new ArrayList();
            int index = 0;
            // Parents are cast to ExtendedLink, so any other parent type throws
            // InvalidCastException here.
            while (index < linkBaseDocument.GetParents().size())
            {
                locators.addAll(((synobex.xbrl.validator.dao.ExtendedLink)linkBaseDocument.GetParents().get(index)).getLocNames());
                index++;
            }
            index = 0;
            while (index < locators.size())
            {
                // The arc's role is compared with the locator href to find the from locator, and
                // further down the arc's own href is compared to find the to locator. One locator
                // can satisfy both tests.
                if (arc.GetRole().Equals(((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetHref()))
                {
                    // The URI is split at the first '#'. For example, "a.xsd#p_Item" gives code
                    // "p_Item" and document "a.xsd". A URI without '#' makes the document
                    // Substring(0, -1) throw.
                    string fromCode = ((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri().Substring(((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri().IndexOf("#") + 1);
                    string fromDocument = ((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri().Substring(0, ((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri().IndexOf("#"));
                    int docIndex = 0;
                    while (docIndex < alDTSLoc.size())
                    {
                        // Document keys match case-insensitively, but concept codes further down
                        // must match exactly.
                        if (fromDocument.Equals(((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex)).Key(), StringComparison.OrdinalIgnoreCase))
                        {
                            int itemIndex = 0;
                            while (itemIndex < ((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex)).Elements().size())
                            {
                                if (fromCode.Equals(((synobex.xbrl.validator.dao.ConceptItem)((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex)).Elements().get(itemIndex)).GetCode()))
                                {
                                    if (((synobex.xbrl.validator.dao.ConceptItem)((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex)).Elements().get(itemIndex)).GetPeriodType().Equals("xbrli:item") || ((synobex.xbrl.validator.dao.ConceptItem)((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex)).Elements().get(itemIndex)).GetPeriodType().Equals("xbrli:tuple"))
                                    {
                                        fromFound = 1;
                                        // The break leaves only the element loop, so the document
                                        // loop and the locator loop keep running. Once set, the
                                        // flag is never cleared.
                                        break;
                                    }
                                }
                                itemIndex++;
                            }
                        }
                        docIndex++;
                    }
                }
                if (arc.GetHref().Equals(((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetHref()))
                {
                    string toCode = ((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri().Substring(((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri().IndexOf("#") + 1);
                    string toDocument = ((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri().Substring(0, ((synobex.xbrl.validator.dao.Locator)locators.get(index)).GetNamespaceUri().IndexOf("#"));
                    int docIndex2 = 0;
                    while (docIndex2 < alDTSLoc.size())
                    {
                        if (toDocument.Equals(((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex2)).Key(), StringComparison.OrdinalIgnoreCase))
                        {
                            int itemIndex2 = 0;
                            while (itemIndex2 < ((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex2)).Elements().size())
                            {
                                if (toCode.Equals(((synobex.xbrl.validator.dao.ConceptItem)((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex2)).Elements().get(itemIndex2)).GetCode()) && ((synobex.xbrl.validator.dao.ConceptItem)((synobex.xbrl.validator.dao.Document)alDTSLoc.get(docIndex2)).Elements().get(itemIndex2)).GetPeriodType().Equals("xbrli:item"))
                                {
                                    toFound = 1;
                                    break;
                                }
                                itemIndex2++;
                            }
                        }
                        docIndex2++;
                    }
                }
                index++;
            }
            // Example: from resolves and to does not, so fromFound is 1 and the method returns 0.
            if (fromFound == 0 && toFound == 0)
            {
                ArcsValidator.logger.log(Level.INFO, "Exiting checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
                return 1;
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting checkRequiresElementArcss, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Validates the arc's usage value, read from its title, against its arc role, read from
        /// GetType. An empty usage passes. For the five role substrings listed, "prohibited"
        /// returns 2. Any usage other than "optional" or "prohibited" returns 1, for example
        /// "required". All comparisons are case-sensitive.
        /// </summary>
        private int CheckUse(synobex.xbrl.validator.dao.Arc2 arc)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering chkUse, with arcs parameter, of ArcsValidator.");
            string usage = arc.GetTitle();
            string arcRole = arc.GetType();
            if (!usage.Equals(""))
            {
                // The substring tests are Contains checks, so a full role URI ending in, say,
                // "concept-label" also matches.
                if (arcRole.Contains(("concept-label")) || arcRole.Contains(("essence-alias")) || arcRole.Contains(("similar-tuples")) || arcRole.Contains(("concept-reference")) || arcRole.Contains(("general-special")))
                {
                    if (usage.Equals("prohibited"))
                    {
                        ArcsValidator.logger.log(Level.INFO, "Exiting chkUse, with arcs parameter, from first if of ArcsValidator.");
                        return 2;
                    }
                }
                // This is reached only when the role test did not already return 2. So
                // "prohibited" on any other role, and "optional" on any role, fall through to 0.
                if (!usage.Equals("optional") && !usage.Equals("prohibited"))
                {
                    ArcsValidator.logger.log(Level.INFO, "Exiting chkUse, with arcs parameter, from second if of ArcsValidator.");
                    return 1;
                }
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting chkUse, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns true as soon as both the from name and the to name have been seen among the
        /// context facts, whether in the same element or in different ones. Returns false for an
        /// empty fact list or when either name is missing.
        /// </summary>
        private bool MatchesPeriodTypes(synobex.xbrl.validator.dao.Arc2 arc)
        {
            synobex.xbrl.validator.dao.QueryContext versionArcStructure = arcDao.Context();
            List vArcDiscoverableElementInformationHasPeriodTypeStructure_List = versionArcStructure.Facts();
            // Keeps the text after '#' and then the text after the first '_'. For example,
            // "s.xsd#p_Cash" becomes "Cash". Without '_', IndexOf gives -1, +1 gives 0, and the
            // whole fragment stays.
            string fromName = arc.GetStart().GetNamespaceUri().Substring(arc.GetStart().GetNamespaceUri().IndexOf("#") + 1);
            fromName = fromName.Substring(fromName.IndexOf("_") + 1);
            string toName = arc.GetEnd().GetNamespaceUri().Substring(arc.GetEnd().GetNamespaceUri().IndexOf("#") + 1);
            toName = toName.Substring(toName.IndexOf("_") + 1);
            int fromFound = 0;
            int toFound = 0;
            int index = 0;
            while (index < vArcDiscoverableElementInformationHasPeriodTypeStructure_List.size())
            {
                // The element name is stripped up to its first ':' so that "p:Cash" compares as
                // "Cash". A name without ':' is compared whole.
                if (fromName.Equals(((synobex.xbrl.validator.dao.Element)vArcDiscoverableElementInformationHasPeriodTypeStructure_List.get(index)).GetName().Substring(((synobex.xbrl.validator.dao.Element)vArcDiscoverableElementInformationHasPeriodTypeStructure_List.get(index)).GetName().IndexOf(":") + 1)))
                {
                    ((synobex.xbrl.validator.dao.Element)vArcDiscoverableElementInformationHasPeriodTypeStructure_List.get(index)).GetLocalName();
                    fromFound = 1;
                }
                if (toName.Equals(((synobex.xbrl.validator.dao.Element)vArcDiscoverableElementInformationHasPeriodTypeStructure_List.get(index)).GetName().Substring(((synobex.xbrl.validator.dao.Element)vArcDiscoverableElementInformationHasPeriodTypeStructure_List.get(index)).GetName().IndexOf(":") + 1)))
                {
                    ((synobex.xbrl.validator.dao.Element)vArcDiscoverableElementInformationHasPeriodTypeStructure_List.get(index)).GetLocalName();
                    toFound = 1;
                }
                // The flags persist across iterations, so the two matches may come from different
                // list positions.
                if (fromFound != 0 && toFound != 0)
                {
                    return true;
                }
                index++;
            }
            return false;
        }

        /// <summary>
        /// Returns 1 when the order value contains a '.', so "1.5" fails while "2" and an empty
        /// order pass with 0. No other format check is made.
        /// </summary>
        private int CheckPriority(synobex.xbrl.validator.dao.Arc2 arc)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering chkPriority, with arcs parameter, of ArcsValidator.");
            string priority = arc.GetOrder();
            if (!priority.Equals(""))
            {
                if (priority.Contains(("." )))
                {
                    ArcsValidator.logger.log(Level.INFO, "Exiting chkPriority, with arcs parameter, from if condition of ArcsValidator.");
                    return 1;
                }
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting chkPriority, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 whenever the labels of the start and end documents differ. This includes one
        /// being empty and the other not, because unlike CheckPeriodType there is no empty guard.
        /// </summary>
        private int CheckUsgaapPeriodTypeForArc(synobex.xbrl.validator.dao.Arc2 arc, synobex.xbrl.validator.dao.ConceptDefinition linkBaseDocument)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, of ArcsValidator.");
            string fromPeriodType = arc.GetStart().GetDocument().GetLabel();
            string toPeriodType = arc.GetEnd().GetDocument().GetLabel();
            // Only the comparison is guarded. A null fromPeriodType throws NullReferenceException
            // inside the try and yields 1. A null document from GetStart or GetEnd throws before
            // the try and reaches the caller.
            try
            {
                if (!fromPeriodType.Equals(toPeriodType))
                {
                    ArcsValidator.logger.log(Level.INFO, "Exiting USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, from first if of ArcsValidator,return 1");
                    return 1;
                }
            }
            catch (Exception)
            {
                return 1;
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting USGAAPchkPeriodTypeforArc, with arcs,Arcs and LinkBaseDocument parameters, of ArcsValidator, return 0");
            return 0;
        }

        /// <summary>
        /// Reads the weight from GetLang. It returns 1 for an empty weight and 2 for a weight that
        /// parses to zero or cannot be parsed. Any other number, positive or negative, returns 0.
        /// </summary>
        private int CheckWeight(synobex.xbrl.validator.dao.Arc2 arc)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering chkWeight, with arcs parameter, of ArcsValidator.");
            string weightText = arc.GetLang();
            if (weightText.Equals(""))
            {
                return 1;
            }
            try
            {
                // The Java parser is used, so it follows Java number syntax. Its
                // NumberFormatException is caught by the catch block below as a System exception.
                double weight = java.lang.Double.parseDouble(arc.GetLang());
                if (weight == 0.0)
                {
                    ArcsValidator.logger.log(Level.INFO, "Exiting chkWeight, with arcs parameter, of ArcsValidator.");
                    return 2;
                }
            }
            catch (Exception ex)
            {
                ArcsValidator.logger.log(Level.ERROR, "Exiting chkWeight, with arcs parameter, from catch block of ArcsValidator.", ex);
                return 2;
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting chkWeight, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 only when both document labels are non-null, non-empty and different. For
        /// example, labels "a" and "b" give 1, while "a" and "" give 0. Any exception is swallowed
        /// and treated as a pass.
        /// </summary>
        private int CheckPeriodType(synobex.xbrl.validator.dao.Arc2 arc, synobex.xbrl.validator.dao.ConceptDefinition linkBaseDocument)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering chkPeriodType, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            try
            {
                // The null tests come first so that the != "" tests and the Equals call never run
                // on a null label. In C#, != on strings compares by value.
                if (arc.GetStart().GetDocument().GetLabel() != null && arc.GetEnd().GetDocument().GetLabel() != null && arc.GetStart().GetDocument().GetLabel() != "" && arc.GetEnd().GetDocument().GetLabel() != "" && !arc.GetStart().GetDocument().GetLabel().Equals(arc.GetEnd().GetDocument().GetLabel()))
                {
                    ArcsValidator.logger.log(Level.INFO, "Exiting chkPeriodType, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
                    return 1;
                }
            }
            catch (Exception)
            {
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting chkPeriodType, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Accepts an empty show value or "true" or "false" in any letter case, so "TRUE" gives 0
        /// and "yes" gives 1.
        /// </summary>
        private int CheckUsable(synobex.xbrl.validator.dao.Arc2 arc)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering chkUsable, with arcs parameter, of ArcsValidator.");
            string usable = arc.GetShow();
            if (!usable.Equals("") && !usable.Equals(("true") , StringComparison.OrdinalIgnoreCase) && !usable.Equals(("false") , StringComparison.OrdinalIgnoreCase))
            {
                ArcsValidator.logger.log(Level.INFO, "Exiting chkUsable, with arcs parameter, of ArcsValidator.");
                return 1;
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting chkUsable, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Passes only weights that parse to exactly 1.0 or -1.0. For example, "1" and "-1.0" give
        /// 0, while "0.5" gives 1.
        /// </summary>
        private int CheckUsgaapWeight(synobex.xbrl.validator.dao.Arc2 arc)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering USGAAPchkweight, with arcs,Arcs parameters, of ArcsValidator.");
            // There is no try block here, so an empty or non-numeric weight throws
            // NumberFormatException out to the caller.
            if (java.lang.Double.parseDouble(arc.GetLang()) == 1.0 || java.lang.Double.parseDouble(arc.GetLang()) == -1.0)
            {
                ArcsValidator.logger.log(Level.INFO, "Exiting USGAAPchkweight, with arcs,Arcs parameters, of ArcsValidator, return 0");
                return 0;
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting USGAAPchkweight, with arcs,Arcs parameters, from first of ArcsValidator, return 1");
            return 1;
        }

        /// <summary>
        /// Returns 1 when the prefix is null or empty, and 0 for any other value. The null test
        /// comes first so Equals is never called on null.
        /// </summary>
        private int CheckUsgaapOrderPresent(synobex.xbrl.validator.dao.Arc2 arc)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering chkUSGAAPOrderPresent method of ArcsValidator.");
            if (arc.GetPrefix() == null || arc.GetPrefix().Equals(""))
            {
                ArcsValidator.logger.log(Level.INFO, "Exiting chkUSGAAPOrderPresent method of ArcsValidator.");
                return 1;
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting chkUSGAAPOrderPresent method of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Compares the balance of both ends, taken from each document's unit, with the sign of the
        /// weight. Opposite balances need a weight of zero or less, and equal balances need zero or
        /// more. For example, debit to credit with weight "1" gives 1, and with "-1" gives 0.
        /// </summary>
        private int CheckBalance(synobex.xbrl.validator.dao.Arc2 arc)
        {
            ArcsValidator.logger.log(Level.INFO, "Entering chkBalance method of ArcsValidator.");
            synobex.xbrl.validator.dao.Locator fromLocator = arc.GetStart();
            synobex.xbrl.validator.dao.Locator toLocator = arc.GetEnd();
            string fromBalance = fromLocator.GetDocument().GetUnit();
            string toBalance = toLocator.GetDocument().GetUnit();
            // Balance names match in any letter case. Any other value, including empty, skips both
            // branches and returns 0 without parsing the weight. A null balance throws on Equals.
            if (fromBalance.Equals(("debit") , StringComparison.OrdinalIgnoreCase) && toBalance.Equals(("credit") , StringComparison.OrdinalIgnoreCase) || fromBalance.Equals(("credit") , StringComparison.OrdinalIgnoreCase) && toBalance.Equals(("debit") , StringComparison.OrdinalIgnoreCase))
            {
                // The weight is parsed without a try block, so a non-numeric weight throws to the
                // caller, but only when one of these balance branches is taken.
                if (java.lang.Float.parseFloat(arc.GetLang()) > 0f)
                {
                    ArcsValidator.logger.log(Level.INFO, "Exiting chkBalance method of ArcsValidator.");
                    return 1;
                }
            }
            else if (fromBalance.Equals(("debit") , StringComparison.OrdinalIgnoreCase) && toBalance.Equals(("debit") , StringComparison.OrdinalIgnoreCase) || fromBalance.Equals(("credit") , StringComparison.OrdinalIgnoreCase) && toBalance.Equals(("credit") , StringComparison.OrdinalIgnoreCase))
            {
                if (java.lang.Float.parseFloat(arc.GetLang()) < 0f)
                {
                    ArcsValidator.logger.log(Level.INFO, "Exiting chkBalance method of ArcsValidator.");
                    return 1;
                }
            }
            ArcsValidator.logger.log(Level.INFO, "Exiting chkBalance method of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Creates the single class-wide logger. The runtime runs this before the constructor or
        /// any check, so the logging calls there already have a logger.
        /// </summary>
        static ArcsValidator()
        {
            ArcsValidator.logger = Logger.getLogger(ClassLiteral<ArcsValidator>.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArcsValidator(synobex.xbrl.validator.dao.LocalDao localDao)
        {
            // Both counters restart at zero for each new validator instance.
            cycleCount = 0;
            checkedCount = 0;
            ArcsValidator.logger.log(Level.INFO, "Entering Constructor, with no parameters, of ArcsValidator.");
            // Registers or fetches the "BestPractice" error type from the DAO's error collection
            // and keeps the result in ErrorsByCode for this instance.
            ErrorsByCode = synobex.xbrl.validator.datamodel.ErrorModel.AddErrorType(("BestPractice") , localDao.Errors());
            // arcDao must be set before CheckRequiresElementArcs or MatchesPeriodTypes runs,
            // because both read from it.
            arcDao = localDao;
            ArcsValidator.logger.log(Level.INFO, "Exiting Constructor, with no parameters, of ArcsValidator.");
        }
    }
}
