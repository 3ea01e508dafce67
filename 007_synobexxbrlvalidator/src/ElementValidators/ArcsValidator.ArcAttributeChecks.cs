/*
 * Checks single arcs of loaded XBRL linkbases against attribute and relationship rules, each check
 * returning a small integer code where 0 means pass and other values name a specific failure. The
 * checks keep no state of their own; they share the arcDao field, which supplies the loaded
 * linkbase documents (ConceptDefinition) and schema documents (Document), and walk those lists on
 * every call. The attribute checks look only at strings held by the arc. The relationship checks
 * resolve the arc's ends through locators to schema elements, or gather links with the same name
 * and role across every loaded linkbase. Every method logs its entry through the shared logger.
 */
using System;
using synobex.xbrl.validator.dao;
using java.util;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
    public partial class ArcsValidator : java.lang.Object
    {
        /// <summary>
        /// This method is used to check whether preferred label is available in case of role is parent-child.
        /// An error would be generated otherwise.
        /// </summary>
        /// <param name="childarc"> childarc Object which has to be validated for their preferred label.
        /// </param>
        /// <param name="linkObj"> LinkBaseDocument Linkbase file in which the arc is available.
        /// </param>
        /// <returns> 0 if pass. 1 if not pass.
        /// </returns>
        private int CheckPreferredLabel(Arc2 childarc, ConceptDefinition linkObj)
        {
            logger.log(Level.INFO, "Entering chkPreferredLabel, with arcs and LinkBaseDocument as parameter, of ArcsValidator.");
            // The GetWeight value is used only as a key into a locator's attribute map; its
            // content is never checked here.
            string preferredLabel = childarc.GetWeight();
            Locator endLocator = childarc.GetEnd();
            // Every loaded linkbase document is searched, so a label defined in any linkbase can
            // satisfy the check.
            List documents = arcDao.LinkbaseDocuments();
            for (int docIndex = 0; docIndex < documents.size(); docIndex++)
            {
                ConceptDefinition document = (ConceptDefinition)documents.get(docIndex);
                for (int linkIndex = 0; linkIndex < document.GetParents().size(); linkIndex++)
                {
                    ExtendedLink link = (ExtendedLink)document.GetParents().get(linkIndex);
                    // The test is a substring match, so a prefixed name such as "link:labelLink"
                    // also qualifies.
                    if (link.GetName().Contains("labelLink"))
                    {
                        ArrayList locators = link.GetLocators();
                        // contains and indexOf both compare with the locator's equals method, so
                        // the matched locator may be a different object equal to the end locator;
                        // when several are equal, the first one is taken.
                        if (locators.contains(endLocator))
                        {
                            Locator matched = (Locator)locators.get(locators.indexOf(endLocator));
                            // get returns null when the map has no entry under the key, so only a
                            // present ConceptRef entry ends the search with a pass.
                            ConceptRef label = (ConceptRef)matched.GetAttributes().get(preferredLabel);
                            if (label != null)
                            {
                                return 0;
                            }
                        }
                    }
                }
            }
            logger.log(Level.INFO, "Exiting chkPreferredLabel, with arcs and LinkBaseDocument as parameter, of ArcsValidator.");
            // Reached when no label link anywhere holds an equal locator with an entry under the
            // key; this includes the case where no linkbases are loaded.
            return 1;
        }

        /// <summary>
        /// This method is used to check the xlink type attribute value.
        /// </summary>
        /// <param name="childarc"> childarc Object which has to be validated for their xlink type.
        /// </param>
        /// <returns> 0 if pass. 1 if not pass. 2 if it contains unsupported value
        /// </returns>
        private int CheckArcType(Arc2 childarc)
        {
            logger.log(Level.INFO, "Entering chkType, with arcs parameter, of ArcsValidator.");
            // GetLabel holds the type value here; an empty value counts as missing and gives 1.
            if (childarc.GetLabel().Equals(""))
            {
                logger.log(Level.INFO, "Exiting chkType, with arcs parameter, from first if of ArcsValidator.");
                return 1;
            }
            // The match is exact and case-sensitive, so any other non-empty value, such as "Arc"
            // or "simple", gives 2 and not 1.
            if (!childarc.GetLabel().Equals("arc"))
            {
                logger.log(Level.INFO, "Exiting chkType, with arcs parameter, from second if of ArcsValidator.");
                return 2;
            }
            logger.log(Level.INFO, "Exiting chkType, with arcs parameter, from third if of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// This method is used to check ineffectual relationship
        /// </summary>
        /// <param name="childarc"> arc element for which checking is to on
        /// </param>
        /// <param name="link"> extended link element holding the arc
        /// </param>
        /// <returns> 0 if pass. 1 if not pass.
        /// </returns>
        private int CheckIneffectualRelationship(Arc2 childarc, ExtendedLink link)
        {
            logger.log(Level.INFO, "Entering chkIneffectualRelationship method of ArcsValidator.");
            // relatedArcs and relatedLocators gather the arcs and locators of every matching link;
            // endHrefs and startHrefs keep the labels of the locators that point to the same
            // target as this arc's end and start.
            ArrayList relatedArcs = new ArrayList();
            ArrayList fromLocators = new ArrayList();
            ArrayList relatedLocators = new ArrayList();
            ArrayList endHrefs = new ArrayList();
            ArrayList startHrefs = new ArrayList();
            Locator startLocator = childarc.GetStart();
            Locator endLocator = childarc.GetEnd();

            // Because the count starts at -1, the first match brings it to 0 and the second to 1,
            // and the loop breaks before the next locator. For example, with matches at indexes 2
            // and 5, the loop stops at index 6, so fromLocators never holds more than two
            // locators.
            int matchCount = -1;
            for (int i = 0; i < link.GetLocators().size(); i++)
            {
                if (matchCount > 0)
                {
                    break;
                }
                Locator locator = (Locator)link.GetLocators().get(i);
                // The arc's GetRole value is compared as its from label, which is how
                // CheckFromAttribute reads it too.
                if (locator.GetHref().Equals(childarc.GetRole()))
                {
                    fromLocators.add(locator);
                    matchCount++;
                }
            }

            List documents = arcDao.LinkbaseDocuments();
            for (int docIndex = 0; docIndex < documents.size(); docIndex++)
            {
                ArrayList links = ((ConceptDefinition)documents.get(docIndex)).GetParents();
                for (int linkIndex = 0; linkIndex < links.size(); linkIndex++)
                {
                    ExtendedLink otherLink = (ExtendedLink)links.get(linkIndex);
                    // A link matches when its name contains this link's name and its role is
                    // equal. When this link belongs to one of the loaded documents, its own
                    // locators and arcs are gathered as well.
                    if (otherLink.GetName().Contains(link.GetName()) && link.GetRole().Equals(otherLink.GetRole()))
                    {
                        relatedLocators.addAll(otherLink.GetLocators());
                        relatedArcs.addAll(otherLink.GetArcs());
                    }
                }
            }

            for (int i = 0; i < relatedLocators.size(); i++)
            {
                Locator locator = (Locator)relatedLocators.get(i);
                // A locator is compared by namespace URI, that is, by what it points to. Because
                // of the else branch, a locator whose URI equals both the end's and the start's
                // URI is added only to endHrefs.
                if (locator.GetNamespaceUri().Equals(endLocator.GetNamespaceUri()))
                {
                    endHrefs.add(locator.GetHref());
                }
                else if (locator.GetNamespaceUri().Equals(startLocator.GetNamespaceUri()))
                {
                    startHrefs.add(locator.GetHref());
                }
            }

            // Counts the other arcs that join the same start and end targets as this arc, are not
            // prohibited and have the same GetType() value.
            int equivalentCount = 0;
            for (int i = 0; i < relatedArcs.size(); i++)
            {
                Arc2 otherArc = (Arc2)relatedArcs.get(i);
                // In this branch the arc under check is prohibited (a case-sensitive match on
                // "prohibited") and the other arc is not (a case-insensitive match).
                if (startHrefs.contains(otherArc.GetRole()) && childarc.GetTitle().Equals("prohibited")
                    && endHrefs.contains(otherArc.GetHref())
                    && !otherArc.GetTitle().Equals("prohibited", StringComparison.OrdinalIgnoreCase)
                    && childarc.GetType().Equals(otherArc.GetType()))
                {
                    try
                    {
                        equivalentCount++;
                        // Orders are compared as integers. With this arc at "1" and the other at
                        // "2", 1 <= 2 returns 1. An order such as "1.5" throws
                        // NumberFormatException; the catch below only logs it, and the loop goes
                        // on with the count already raised.
                        if (java.lang.Integer.parseInt(childarc.GetOrder()) <= java.lang.Integer.parseInt(otherArc.GetOrder()))
                        {
                            logger.log(Level.INFO, "Exiting chkIneffectualRelationship method of ArcsValidator.");
                            return 1;
                        }
                    }
                    catch (java.lang.NumberFormatException ex)
                    {
                        logger.log(Level.ERROR, "Error in chkIneffectualRelationship method of ArcsValidator:", ex);
                    }
                }
                else if (startHrefs.contains(otherArc.GetRole()) && !childarc.GetTitle().Equals("prohibited")
                    && endHrefs.contains(otherArc.GetHref())
                    && !otherArc.GetTitle().Equals("prohibited", StringComparison.OrdinalIgnoreCase)
                    && childarc.GetType().Equals(otherArc.GetType())
                    && childarc.GetWeight().Equals(otherArc.GetWeight()))
                {
                    try
                    {
                        equivalentCount++;
                        // For two arcs that are not prohibited and have equal weights, orders are
                        // compared as floats and a strictly smaller order gives 1. For example,
                        // "1.0" against "2" returns 1, while equal orders fall through to the
                        // count test.
                        if (java.lang.Float.parseFloat(childarc.GetOrder()) < java.lang.Float.parseFloat(otherArc.GetOrder()))
                        {
                            logger.log(Level.INFO, "Exiting chkIneffectualRelationship method of ArcsValidator.");
                            return 1;
                        }
                    }
                    catch (java.lang.NumberFormatException ex)
                    {
                        logger.log(Level.ERROR, "Error in chkIneffectualRelationship method of ArcsValidator:", ex);
                        // Unlike the prohibited branch, an order that cannot be parsed here ends
                        // the check with 1.
                        return 1;
                    }
                    // If this arc is itself among relatedArcs, it meets this branch against itself
                    // and counts once, so one other equivalent arc is enough to pass 1.
                    if (equivalentCount > 1)
                    {
                        logger.log(Level.INFO, "Exiting chkIneffectualRelationship method of ArcsValidator.");
                        return 1;
                    }
                }
            }

            // A prohibited arc that matches no non-prohibited equivalent gives 1, except in links
            // whose name contains "calculationLink".
            if (equivalentCount == 0 && childarc.GetTitle().Equals("prohibited") && !link.GetName().Contains("calculationLink"))
            {
                logger.log(Level.INFO, "Exiting chkIneffectualRelationship method of ArcsValidator.");
                return 1;
            }
            // Gives 1 when exactly one arc exists across all the matching links and either at
            // least two locators carry the from label or several locators point to the end target.
            if ((fromLocators.size() > 1 && relatedArcs.size() == 1) || (endHrefs.size() > 1 && relatedArcs.size() == 1))
            {
                logger.log(Level.INFO, "Exiting chkIneffectualRelationship method of ArcsValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkIneffectualRelationship method of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// This method is used to check the target role value.
        /// </summary>
        /// <param name="childarc"> childarc Object which has to be validated for their target role value.
        /// </param>
        /// <param name="linkObj"> LinkBaseDocument Linkbase file in which the arc is available.
        /// </param>
        /// <returns> 0 if pass. 1 if not equal http Url. 2 if not find the target role in DTS.
        /// </returns>
        private int CheckTargetRole(Arc2 childarc, ConceptDefinition linkObj)
        {
            logger.log(Level.INFO, "Entering chkTargetRole, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            int found = 0;
            // GetActuate holds the target role value here; an empty value means the attribute is
            // absent and passes with 0.
            string targetRole = childarc.GetActuate();
            if (!targetRole.Equals(""))
            {
                if (!targetRole.Contains("http:"))
                {
                    logger.log(Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
                    return 1;
                }
                // The standard link role passes at once, with no roleRef lookup.
                if (targetRole.Equals("http://www.xbrl.org/2003/role/link"))
                {
                    return 0;
                }
                // The children of linkObj are treated as role references; only those whose
                // GetArcRole contains the target role as a substring are examined.
                ArrayList roleRefs = linkObj.GetChildren();
                for (int i = 0; i < roleRefs.size(); i++)
                {
                    RoleReference roleRef = (RoleReference)roleRefs.get(i);
                    if (!roleRef.GetArcRole().Contains(targetRole))
                    {
                        continue;
                    }
                    RoleRefValidator roleRefValidator = new RoleRefValidator(arcDao);
                    // A roleRef whose href fails RoleRefValidator, giving a nonzero result, is
                    // skipped and not counted as a failure.
                    int result = roleRefValidator.ValidateRoleRefHref(roleRef);
                    if (result != 0)
                    {
                        continue;
                    }
                    // The href is split at '#'. For example, "schemas/roles.xsd#myRole" gives the
                    // file name "roles.xsd", once the directory part is removed, and the fragment
                    // "myRole".
                    int hashIndex = roleRef.GetHref().IndexOf('#');
                    string fileName = roleRef.GetHref().Substring(0, hashIndex);
                    if (fileName.Contains("/"))
                    {
                        int slashIndex = fileName.LastIndexOf('/');
                        fileName = fileName.Substring(slashIndex + 1);
                    }
                    string roleId = roleRef.GetHref().Substring(hashIndex + 1);
                    int documentIndex = -1;
                    // The file extension decides where the role is looked up. If several schema
                    // documents have a toString equal to the file name, the loop has no break, so
                    // the last one is used.
                    if (fileName.Contains(".xsd"))
                    {
                        for (int j = 0; j < arcDao.SchemaDocuments().size(); j++)
                        {
                            if (((Document)arcDao.SchemaDocuments().get(j)).toString().Equals(fileName))
                            {
                                documentIndex = j;
                            }
                        }
                        if (documentIndex != -1)
                        {
                            List roleTypes = ((Document)arcDao.SchemaDocuments().get(documentIndex)).RoleTypes();
                            for (int j = 0; j < roleTypes.size(); j++)
                            {
                                // A role type matches when its GetScheme value equals the full
                                // target role. The fragment is not used in this branch.
                                if (targetRole.Equals(((Context)roleTypes.get(j)).GetScheme()))
                                {
                                    found = 1;
                                    break;
                                }
                            }
                        }
                    }
                    else if (fileName.Contains(".xml"))
                    {
                        // As in the schema branch, the last linkbase whose ToString equals the
                        // file name is used.
                        for (int j = 0; j < arcDao.LinkbaseDocuments().size(); j++)
                        {
                            if (((ConceptDefinition)arcDao.LinkbaseDocuments().get(j)).ToString().Equals(fileName))
                            {
                                documentIndex = j;
                            }
                        }
                        if (documentIndex != -1)
                        {
                            ArrayList links = ((ConceptDefinition)arcDao.LinkbaseDocuments().get(documentIndex)).GetParents();
                            ArrayList references = new ArrayList();
                            for (int j = 0; j < links.size(); j++)
                            {
                                // References are collected from all extended links of that
                                // linkbase before they are compared with the fragment.
                                references.addAll(((ExtendedLink)links.get(j)).GetReferences());
                            }
                            for (int j = 0; j < references.size(); j++)
                            {
                                // In this branch the fragment, not the full role, is compared with
                                // each reference's SchemaLocation value.
                                if (roleId.Equals(((ConceptRef)references.get(j)).SchemaLocation()))
                                {
                                    found = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
                // found is never reset between roleRefs, so a single roleRef that resolves is
                // enough, even when the others do not.
                if (found == 0)
                {
                    logger.log(Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, from second if of ArcsValidator.");
                    return 2;
                }
            }
            logger.log(Level.INFO, "Exiting chkTargetRole, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// This method is used to check the from value.
        /// </summary>
        /// <param name="childarc"> childarc Object which has to be validated for their from value.
        /// </param>
        /// <returns> 0 if pass. 1 if no value is present. 2 if not a valid NCName.
        /// </returns>
        private int CheckFromAttribute(Arc2 childarc)
        {
            logger.log(Level.INFO, "Entering chkFrom, with arcs parameter, of ArcsValidator.");
            // GetRole holds the from label here; an empty value gives 1.
            string from = childarc.GetRole();
            if (from.Equals(""))
            {
                logger.log(Level.INFO, "Exiting chkFrom, with arcs parameter, from first if of ArcsValidator.");
                return 1;
            }
            char first = from[0];
            // Only the first character is checked: it must be an ASCII letter or '_'. For example,
            // "1abc" gives 2 and "_x" gives 0. A non-ASCII letter such as 'é' also gives 2, and
            // later characters are never checked, so "a b" passes.
            if ((first < 'A' || first > 'Z') && (first < 'a' || first > 'z') && !from.StartsWith("_", StringComparison.Ordinal))
            {
                logger.log(Level.INFO, "Exiting chkFrom, with arcs parameter, from second if of ArcsValidator.");
                return 2;
            }
            logger.log(Level.INFO, "Exiting chkFrom, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// This method is used to check the General semantics of special Arcs.
        /// </summary>
        /// <param name="childarc"> arc element for which checking is to on
        /// </param>
        /// <param name="linkObj"> LinkBaseDocument Linkbase file in which the arc is available.
        /// </param>
        /// <returns> 0 if check passes. 1, if neither end of the arc is an item.
        /// </returns>
        private int CheckGeneralSpecialArcs(Arc2 childarc, ConceptDefinition linkObj)
        {
            logger.log(Level.INFO, "Entering checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            int fromIsItem = 0;
            int toIsItem = 0;
            List schemas = arcDao.SchemaDocuments();
            ArrayList locators = new ArrayList();
            // Locators come only from the extended links of linkObj, not from every linkbase.
            for (int i = 0; i < linkObj.GetParents().size(); i++)
            {
                locators.addAll(((ExtendedLink)linkObj.GetParents().get(i)).GetLocators());
            }
            for (int i = 0; i < locators.size(); i++)
            {
                Locator locator = (Locator)locators.get(i);
                string uri = locator.GetNamespaceUri();
                // A locator that carries the arc's from label is resolved through its namespace
                // URI. For example, "base.xsd#Cash" gives the schema name "base.xsd" and the
                // element id "Cash".
                if (childarc.GetRole().Equals(locator.GetHref()))
                {
                    string elementId = uri.Substring(uri.IndexOf('#') + 1);
                    string schemaName = uri.Substring(0, uri.IndexOf('#'));
                    for (int j = 0; j < schemas.size(); j++)
                    {
                        Document schema = (Document)schemas.get(j);
                        // Schemas are matched by Key, ignoring case, while the element id must
                        // match GetCode exactly.
                        if (string.Equals(schemaName, schema.Key(), StringComparison.OrdinalIgnoreCase))
                        {
                            for (int k = 0; k < schema.Elements().size(); k++)
                            {
                                ConceptItem item = (ConceptItem)schema.Elements().get(k);
                                if (elementId.Equals(item.GetCode()) && item.GetPeriodType().Equals("xbrli:item"))
                                {
                                    fromIsItem = 1;
                                    // This break leaves only the element loop; the scan goes on
                                    // over the other schemas and locators, and once a flag is set
                                    // it is never cleared.
                                    break;
                                }
                            }
                        }
                    }
                }
                // The same lookup is made for the arc's to label, with GetHref as the to value,
                // and it sets the second flag.
                if (childarc.GetHref().Equals(locator.GetHref()))
                {
                    string elementId = uri.Substring(uri.IndexOf('#') + 1);
                    string schemaName = uri.Substring(0, uri.IndexOf('#'));
                    for (int j = 0; j < schemas.size(); j++)
                    {
                        Document schema = (Document)schemas.get(j);
                        if (string.Equals(schemaName, schema.Key(), StringComparison.OrdinalIgnoreCase))
                        {
                            for (int k = 0; k < schema.Elements().size(); k++)
                            {
                                ConceptItem item = (ConceptItem)schema.Elements().get(k);
                                if (elementId.Equals(item.GetCode()) && item.GetPeriodType().Equals("xbrli:item"))
                                {
                                    toIsItem = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Gives 1 only when neither end resolves to an element whose GetPeriodType is
            // "xbrli:item"; one item end is enough to pass.
            if (fromIsItem == 0 && toIsItem == 0)
            {
                logger.log(Level.INFO, "Exiting checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting checkGeneralSpecialArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// This method is used to check the to value.
        /// </summary>
        /// <param name="childarc"> childarc Object which has to be validated for their to value.
        /// </param>
        /// <returns> 0 if pass. 1 if no value is present. 2 if not a valid NCName.
        /// </returns>
        private int CheckToAttribute(Arc2 childarc)
        {
            logger.log(Level.INFO, "Entering chkTo, with arcs parameter, of ArcsValidator.");
            // GetHref holds the to label here; it is checked by the same first-character rule as
            // the from label.
            string to = childarc.GetHref();
            if (to.Equals(""))
            {
                logger.log(Level.INFO, "Exiting chkTo, with arcs parameter, from first if of ArcsValidator.");
                return 1;
            }
            char first = to[0];
            // As with from, only the first character must be an ASCII letter or '_'. For example,
            // "9x" gives 2 and "Assets" gives 0.
            if ((first < 'A' || first > 'Z') && (first < 'a' || first > 'z') && !to.StartsWith("_", StringComparison.Ordinal))
            {
                logger.log(Level.INFO, "Exiting chkTo, with arcs parameter, from second if of ArcsValidator.");
                return 2;
            }
            logger.log(Level.INFO, "Exiting chkTo, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// This method is called for checking the order for the arc.
        /// </summary>
        /// <param name="childarc"> arc element for which checking is to on
        /// </param>
        /// <returns> 0 if an order is present. 2 if no order is present.
        /// </returns>
        private int CheckOrderAttribute(Arc2 childarc)
        {
            logger.log(Level.INFO, "Entering chkOrder, with arcs parameter, of ArcsValidator.");
            // GetPrefix holds the order value here; an empty value gives 2.
            string order = childarc.GetPrefix();
            if (!order.Equals(""))
            {
                try
                {
                    // Parsing is attempted only to log a value that is not a number. A parse
                    // failure is logged at ERROR level and the method still returns 0, so only an
                    // absent order gives a nonzero code.
                    java.lang.Float.parseFloat(order);
                }
                catch (java.lang.NumberFormatException ex)
                {
                    logger.log(Level.ERROR, "Number format Error in chkOrder, with arcs parameter, from catch block of ArcsValidator.", ex);
                }
            }
            else
            {
                logger.log(Level.INFO, "Exiting chkOrder, with arcs parameter, from second if of ArcsValidator.");
                return 2;
            }
            logger.log(Level.INFO, "Exiting chkOrder, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// This method is used to check that an arc connects at least one tuple.
        /// </summary>
        /// <param name="childarc"> arc element for which checking is to on
        /// </param>
        /// <param name="linkObj"> LinkBaseDocument Linkbase file in which the arc is available.
        /// </param>
        /// <returns> 0 if check passes. 1, if neither end of the arc is a tuple.
        /// </returns>
        private int CheckSimilarTuplesArcs(Arc2 childarc, ConceptDefinition linkObj)
        {
            logger.log(Level.INFO, "Entering checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            int fromIsTuple = 0;
            int toIsTuple = 0;
            ArrayList locators = new ArrayList();
            for (int i = 0; i < linkObj.GetParents().size(); i++)
            {
                // As in CheckGeneralSpecialArcs, only the locators of linkObj's extended links are
                // scanned.
                locators.addAll(((ExtendedLink)linkObj.GetParents().get(i)).GetLocators());
            }
            List schemas = arcDao.SchemaDocuments();
            for (int i = 0; i < locators.size(); i++)
            {
                Locator locator = (Locator)locators.get(i);
                string uri = locator.GetNamespaceUri();
                if (childarc.GetRole().Equals(locator.GetHref()))
                {
                    string elementId = uri.Substring(uri.IndexOf('#') + 1);
                    string schemaName = uri.Substring(0, uri.IndexOf('#'));
                    for (int j = 0; j < schemas.size(); j++)
                    {
                        Document schema = (Document)schemas.get(j);
                        // Unlike the item check, the schema name is compared with Key
                        // case-sensitively, so "Base.xsd" does not match "base.xsd" here.
                        if (schemaName.Equals(schema.Key()))
                        {
                            for (int k = 0; k < schema.Elements().size(); k++)
                            {
                                ConceptItem item = (ConceptItem)schema.Elements().get(k);
                                // An end counts as a tuple when its element's GetPeriodType is
                                // exactly "xbrli:tuple"; the break leaves only the element loop.
                                if (elementId.Equals(item.GetCode()) && item.GetPeriodType().Equals("xbrli:tuple"))
                                {
                                    fromIsTuple = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
                // The arc's to label (GetHref) is resolved in the same way to set the second flag.
                if (childarc.GetHref().Equals(locator.GetHref()))
                {
                    string elementId = uri.Substring(uri.IndexOf('#') + 1);
                    string schemaName = uri.Substring(0, uri.IndexOf('#'));
                    for (int j = 0; j < schemas.size(); j++)
                    {
                        Document schema = (Document)schemas.get(j);
                        if (schemaName.Equals(schema.Key()))
                        {
                            for (int k = 0; k < schema.Elements().size(); k++)
                            {
                                ConceptItem item = (ConceptItem)schema.Elements().get(k);
                                if (elementId.Equals(item.GetCode()) && item.GetPeriodType().Equals("xbrli:tuple"))
                                {
                                    toIsTuple = 1;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Gives 1 only when neither end resolves to a tuple element; a single tuple end is
            // enough to pass.
            if (fromIsTuple == 0 && toIsTuple == 0)
            {
                logger.log(Level.INFO, "Exiting checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, from first if of ArcsValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting checkSimilarTuplesArcs, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }
    }
}
