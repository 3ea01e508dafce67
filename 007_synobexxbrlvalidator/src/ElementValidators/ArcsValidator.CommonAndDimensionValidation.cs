/*
 * Checks arcs in linkbase documents against FRTA, XBRL, US-GAAP and dimensional rule sets, and
 * records error codes in caller-supplied HashMaps under each document's HTML-escaped key.
 * ValidateArcForCommon walks arcDao.LinkbaseDocuments and runs shared arc checks, each gated by an
 * arcDao flag. ValidateArcs walks arcDao.Groups and dispatches on each arc's dimensional arcrole.
 * Every check helper returns an int, and the values 1 and 2 select different error codes. In both
 * methods one try block wraps the whole loop, so an exception ends the remaining documents of that
 * pass, but the method still returns normally.
 */
using java.util;
using ikvm.extensions;
using org.apache.commons.lang;
using org.apache.log4j;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

namespace synobex.xbrl.validator.ElementValidators
{
    public partial class ArcsValidator : java.lang.Object
    {
        /// <summary>
        /// Each map receives codes from one rule set: hm1 gets the frta_* codes gated by IsFrta,
        /// hm2 the xbrl_* codes gated by IsXbrl, hm3 the numeric codes gated by IsUsGaap, and hm4
        /// the dim_* codes gated by IsDimension. A flag that is off only suppresses that set's
        /// codes; the checks themselves still run.
        /// </summary>
        public virtual void ValidateArcForCommon(HashMap hm1, HashMap hm2, HashMap hm3, HashMap hm4)
        {
            logger.log(Level.INFO, "Entering validateArcForCommonValidator method of ArcsValidator");
            try
            {
                // Every item is cast to ConceptDefinition. If an item is of another type, the cast
                // throws, the catch below handles it, and the pass ends at that document.
                List documents = arcDao.LinkbaseDocuments();
                for (int i = 0; i < documents.size(); i++)
                {
                    ConceptDefinition definition = (ConceptDefinition) documents.get(i);
                    // Registered documents are skipped unless arcDao.IsImport is set, so on a
                    // non-final pass only unregistered documents get file entries and errors.
                    if (definition.IsRegistered() && !arcDao.IsImport())
                        continue;
                    // The same escaped key is registered in all four maps, so a document's
                    // findings from every rule set are filed under one name.
                    TreeMap frtaErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), hm1);
                    TreeMap xbrlErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), hm2);
                    TreeMap usGaapErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), hm3);
                    TreeMap dimensionErrors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), hm4);
                    // Arcs from all of the document's parent extended links are merged into one
                    // list, so the checks below look at each arc without regard to which link it
                    // came from.
                    ArrayList arcs = new ArrayList();
                    for (int j = 0; j < definition.GetParents().size(); j++)
                    {
                        arcs.addAll(((ExtendedLink) definition.GetParents().get(j)).GetArcs());
                    }
                    for (int j = 0; j < arcs.size(); j++)
                    {
                        Arc2 arc = (Arc2) arcs.get(j);
                        // Dimension-domain and dimension-default arcs run the same two target
                        // checks and differ only in the dimension code (dim_arc_8 here, dim_arc_18
                        // below). A US-GAAP hit adds both 61603 and 60818, and is skipped when the
                        // arc title is "prohibited".
                        if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
                        {
                            if (this.CheckDimensionTarget(arc, definition) == 1 && arcDao.IsDimension())
                            {
                                // Each error detail is the arc href and its line joined by "!!".
                                ErrorModel.AddErrorCode("dim_arc_8", dimensionErrors, arc.GetHref() + "!!" + arc.GetLine());
                            }
                            if (CheckDimensionTargetUsGaap(arc, definition) == 1 && arcDao.IsUsGaap() && !arc.GetTitle().Equals("prohibited"))
                            {
                                ErrorModel.AddErrorCode("61603", usGaapErrors, arc.GetHref() + "!!" + arc.GetLine());
                                ErrorModel.AddErrorCode("60818", usGaapErrors, arc.GetHref() + "!!" + arc.GetLine());
                            }
                        }
                        if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/dimension-default"))
                        {
                            if (this.CheckDimensionTarget(arc, definition) == 1 && arcDao.IsDimension())
                            {
                                ErrorModel.AddErrorCode("dim_arc_18", dimensionErrors, arc.GetHref() + "!!" + arc.GetLine());
                            }
                            if (CheckDimensionTargetUsGaap(arc, definition) == 1 && arcDao.IsUsGaap() && !arc.GetTitle().Equals("prohibited"))
                            {
                                ErrorModel.AddErrorCode("61603", usGaapErrors, arc.GetHref() + "!!" + arc.GetLine());
                                ErrorModel.AddErrorCode("60818", usGaapErrors, arc.GetHref() + "!!" + arc.GetLine());
                            }
                        }
                        // The one result variable is reused for CheckClosed, CheckOrderAttribute
                        // and CheckUse, so each value is tested before the next call overwrites
                        // it.
                        int result = this.CheckClosed(arc);
                        // A CheckClosed value of 2 counts only on notAll arcs and only when
                        // IsUsGaap is set. A value of 1 counts for any arcrole in strict mode.
                        if (result == 2 && arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/notAll") && arcDao.IsUsGaap())
                        {
                            ErrorModel.AddErrorCode("61606", usGaapErrors, arc.GetHref() + "!!" + arc.GetLine());
                        }
                        if (result == 1 && arcDao.IsDimension())
                        {
                            ErrorModel.AddErrorCode("dim_arc_11", dimensionErrors, arc.GetHref() + "!!" + arc.GetLine());
                        }
                        result = this.CheckOrderAttribute(arc);
                        // An order value of 2 is reported for FRTA only when the local name
                        // contains neither "labelArc" nor "referenceArc". An order value of 1 is
                        // reported for XBRL on every arc, whatever its local name.
                        if (!arc.GetLocalName().Contains("labelArc") && !arc.GetLocalName().Contains("referenceArc"))
                        {
                            if (result == 2 && arcDao.IsFrta())
                            {
                                ErrorModel.AddErrorCode("frta_arc_1", frtaErrors, arc.GetHref() + "!!" + arc.GetLine());
                            }
                        }
                        if (result == 1 && arcDao.IsXbrl())
                        {
                            ErrorModel.AddErrorCode("xbrl_arc_11", xbrlErrors, arc.GetHref() + "!!" + arc.GetLine());
                        }
                        // CheckUse maps to two rule sets: 1 goes to the xbrl map when IsXbrl
                        // is set, and 2 goes to the frta map when IsFrta is set.
                        result = this.CheckUse(arc);
                        if (result == 1 && arcDao.IsXbrl())
                        {
                            ErrorModel.AddErrorCode("xbrl_arc_9", xbrlErrors, arc.GetHref() + "!!" + arc.GetLine());
                        }
                        if (result == 2 && arcDao.IsFrta())
                        {
                            ErrorModel.AddErrorCode("frta_arc_2", frtaErrors, arc.GetHref() + "!!" + arc.GetLine());
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Codes already added before the exception stay in the maps, so callers get
                // partial results with no sign that the pass stopped early.
                logger.log(Level.ERROR, "Error in validateArcForCommonValidator method of ArcsValidator:", e);
                e.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting validateArcForCommonValidator method of ArcsValidator");
        }

        /// <summary>
        /// All findings go into the single map hm. Unlike ValidateArcForCommon, none of these dim_*
        /// codes is gated by arcDao.IsDimension, so they are added whenever a check reports a hit.
        /// </summary>
        public virtual void ValidateArcs(HashMap hm)
        {
            logger.log(Level.INFO, "Entering validateArcs method of DimensionValidator");
            List groups = arcDao.Groups();
            // One Locator is reused as a lookup probe for every arc; its href is overwritten
            // before each check.
            Locator locator = new Locator();
            try
            {
                // Parent links of every group are gathered before the main loop, including groups
                // skipped below as registered. The cycle check for dimension-domain arcs can
                // therefore see links across all groups.
                ArrayList allLinks = new ArrayList();
                for (int i = 0; i < groups.size(); i++)
                {
                    allLinks.addAll(((ConceptDefinition) groups.get(i)).GetParents());
                }
                for (int i = 0; i < groups.size(); i++)
                {
                    ConceptDefinition definition = (ConceptDefinition) groups.get(i);
                    if (definition.IsRegistered() && !arcDao.IsImport())
                        continue;
                    TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(definition.GetKey()), hm);
                    ArrayList links = definition.GetParents();
                    for (int j = 0; j < links.size(); j++)
                    {
                        ExtendedLink link = (ExtendedLink) links.get(j);
                        ArrayList arcs = link.GetArcs();
                        ArrayList locators = link.GetLocators();
                        for (int k = 0; k < arcs.size(); k++)
                        {
                            Arc2 arc = (Arc2) arcs.get(k);
                            int result;
                            // All and notAll arcs share the polymorphism check, which writes to
                            // errors itself, and the context-element check, where 1 gives
                            // dim_arc_9 and 2 gives dim_arc_10. After that, each arcrole checks
                            // its own source and target types.
                            if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/notAll") || arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/all"))
                            {
                                this.CheckPrimaryItemPolymorphism(arc, link, definition, errors);
                                result = this.CheckContextElement(arc);
                                if (result == 1)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_9", errors, arc.GetHref() + "!!" + arc.GetLine());
                                }
                                if (result == 2)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_10", errors, arc.GetHref() + "!!" + arc.GetLine());
                                }
                                if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/all"))
                                {
                                    // For an all arc, the source document (arc start) must match
                                    // prefix "xbrli" with "item", and the target (arc end) must
                                    // match an empty prefix with "hypercubeItem". A source failure
                                    // is reported with the arc role as detail.
                                    locator.SetHref(arc.GetRole());
                                    if (this.CheckDimensionItemType(arc.GetStart().GetDocument(), "xbrli", "item") == 1)
                                    {
                                        ErrorModel.AddErrorCode("dim_arc_1", errors, arc.GetRole() + "!!" + arc.GetLine());
                                    }
                                    locator.SetHref(arc.GetHref());
                                    if (this.CheckDimensionItemType(arc.GetEnd().GetDocument(), "", "hypercubeItem") == 1)
                                    {
                                        ErrorModel.AddErrorCode("dim_arc_2", errors, arc.GetHref() + "!!" + arc.GetLine());
                                    }
                                }
                                if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/notAll"))
                                {
                                    // For notAll arcs the documents come from the link's own
                                    // locator list rather than from arc start and end. The probe's
                                    // href is set to the arc role for the source and to the href
                                    // for the target, and indexOf returns the first locator equal
                                    // to the probe.
                                    locator.SetHref(arc.GetRole());
                                    if (this.CheckDimensionItemType(((Locator) locators.get(locators.indexOf(locator))).GetDocument(), "xbrli", "item") == 1)
                                    {
                                        ErrorModel.AddErrorCode("dim_arc_3", errors, arc.GetHref() + "!!" + arc.GetLine());
                                    }
                                    locator.SetHref(arc.GetHref());
                                    if (this.CheckDimensionItemType(((Locator) locators.get(locators.indexOf(locator))).GetDocument(), "", "hypercubeItem") == 1)
                                    {
                                        ErrorModel.AddErrorCode("dim_arc_4", errors, arc.GetHref() + "!!" + arc.GetLine());
                                    }
                                }
                            }
                            else if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/domain-member"))
                            {
                                // Both ends of a domain-member arc must pass the "xbrli"/"item"
                                // type check; the source gives dim_arc_14 and the target gives
                                // dim_arc_15.
                                locator.SetHref(arc.GetHref());
                                locator.SetHref(arc.GetRole());
                                if (this.CheckDimensionItemType(arc.GetStart().GetDocument(), "xbrli", "item") == 1)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_14", errors, arc.GetHref() + "!!" + arc.GetLine());
                                }
                                locator.SetHref(arc.GetHref());
                                if (this.CheckDimensionItemType(arc.GetEnd().GetDocument(), "xbrli", "item") == 1)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_15", errors, arc.GetHref() + "!!" + arc.GetLine());
                                }
                            }
                            else if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/dimension-domain"))
                            {
                                // The cycle check gets the current link plus every group's links
                                // and may add its own codes to errors. After it, the arc's source
                                // must be a dimensionItem, or dim_arc_7 is added.
                                this.CheckUSGAAPCyclesAllowedN(arc, link, allLinks, errors);
                                if (this.CheckDimensionSourceItemType(arc.GetStart().GetDocument(), "", "dimensionItem") == 1)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_7", errors, arc.GetHref() + "!!" + arc.GetLine());
                                }
                            }
                            else if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
                            {
                                // A hypercube-dimension arc needs a hypercubeItem source
                                // (dim_arc_5, detailed with the arc role) and a dimensionItem
                                // target (dim_arc_6).
                                locator.SetHref(arc.GetRole());
                                if (this.CheckDimensionItemType(arc.GetStart().GetDocument(), "", "hypercubeItem") == 1)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_5", errors, arc.GetRole() + "!!" + arc.GetLine());
                                }
                                locator.SetHref(arc.GetHref());
                                if (this.CheckDimensionItemType(arc.GetEnd().GetDocument(), "", "dimensionItem") == 1)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_6", errors, arc.GetHref() + "!!" + arc.GetLine());
                                }
                            }
                            else if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/dimension-default"))
                            {
                                locator.SetHref(arc.GetRole());
                                // Default members are counted against the arc start's namespace
                                // URI. The detail names both ends as "from: role to: href" so the
                                // offending pair can be traced.
                                if (this.CheckTooManyDefaultMembers(arc.GetStart().GetNamespaceUri(), arc, definition) == 1)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_16", errors, "from: " + arc.GetRole() + " to: " + arc.GetHref() + "!!" + arc.GetLine());
                                }
                                if (this.CheckDimensionDomainSource(arc, definition) == 1)
                                {
                                    ErrorModel.AddErrorCode("dim_arc_17", errors, arc.GetHref() + "!!" + arc.GetLine());
                                }
                                // Instance contexts come from arcDao.Context(), and any misuse of
                                // the default value is written straight into errors by the helper.
                                this.CheckDefaultValueUsedInInstance(arc, definition, arcDao.Context(), errors);
                            }
                            // The checks from here on run for every arc, whatever its arcrole. A
                            // target-role result of 1 is detailed with the arc's actuate value
                            // rather than its href.
                            result = this.CheckTargetRole(arc, definition);
                            if (result == 1)
                            {
                                ErrorModel.AddErrorCode("dim_arc_13a", errors, arc.GetActuate() + "!!" + arc.GetLine());
                            }
                            if (result == 2)
                            {
                                ErrorModel.AddErrorCode("dim_arc_13", errors, arc.GetHref() + "!!" + arc.GetLine());
                            }
                            if (this.CheckUsable(arc) == 1)
                            {
                                ErrorModel.AddErrorCode("dim_arc_19", errors, arc.GetHref() + "!!" + arc.GetLine());
                            }
                            // The cycle check runs only for hypercube-dimension arcs, and its
                            // detail uses the arcrole URI instead of the href.
                            if (arc.GetType().Equals("http://xbrl.org/int/dim/arcrole/hypercube-dimension") && this.CheckCycles(arc) == 1)
                            {
                                ErrorModel.AddErrorCode("dim_arcroletype_1", errors, arc.GetType() + "!!" + arc.GetLine());
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Here the exception is only printed, not logged, so a failure leaves no ERROR
                // entry in the log.
                e.printStackTrace();
            }
            logger.log(Level.INFO, "Exiting validateArcRoleType method of DimenionValidator.");
        }
    }
}
