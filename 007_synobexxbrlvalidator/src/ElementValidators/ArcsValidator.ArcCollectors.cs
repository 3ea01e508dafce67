/*
 * Walks the extended links that `arcDao` supplies and keeps only those whose link title contains
 * "calculationLink" or "definitionLink" and whose role matches the requested one. It gathers their
 * arcs and locators, follows arcs transitively from an element, and checks definition arcs against
 * presentation link groups and calculation arc targets against schema element types. It also
 * builds nested `ArcCollector` trees from a primary item. Several methods take caller-owned lists
 * or sets and fill them as a second output, and problems are recorded in the `valMap` passed in
 * via `ErrorModel`. All of them share the `logger` and `arcDao` of the partial class.
 */
using System.Collections.Generic;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.util;
using java.lang;
using synobex.xbrl.validator.util;
using org.apache.log4j;
using org.apache.commons.lang;

namespace synobex.xbrl.validator.ElementValidators
{

    public partial class ArcsValidator  : Object
    {
        /// <summary>
        /// Scans each `ConceptDefinition`'s parent links that are calculation links with role
        /// `extLinkRole`. For every arc whose end locator's namespace URI equals `lbl_cell`, it
        /// records an "inconsistency_500-0001" error unless the weight text is "-1" or "-1.0".
        /// Several concepts and arcs can each add their own error.
        /// </summary>
        private void CheckInconsistencyWeight(string lbl_cell, string extLinkRole, List roletList, HashMap valMap)
        {
            logger.log(Level.INFO, "Entering chkInconsistencyWeight method of ArcsValidator.");

            try
            {
                // Every item of `roletList` must be a `ConceptDefinition` and every parent an
                // `ExtendedLink`; otherwise the cast throws and the catch below ends the whole
                // scan.
                for (int i = 0; i < roletList.size(); i++)// chk rolert for calculationLink
                {
                    for (int sz = 0; sz < ((ConceptDefinition)roletList.get(i)).GetParents().size(); sz++)
                    {
                        string elrpath = ((ExtendedLink)((ConceptDefinition)roletList.get(i)).GetParents().get(sz)).GetLinkTitle();
                        if (elrpath.Contains("calculationLink") && ((ExtendedLink)((ConceptDefinition)roletList.get(i)).GetParents().get(sz)).GetRole().Equals(extLinkRole))
                        {
                            ArrayList mis = ((ExtendedLink)((ConceptDefinition)roletList.get(i)).GetParents().get(sz)).GetArcs();
                            for (int j = 0; j < mis.size(); j++)
                            {
                                // Arcs without an end locator are skipped, so `GetNamespaceUri`
                                // below is only called on a real locator.
                                if (((Arc2)mis.get(j)).GetEnd() != null)
                                {
                                    {
                                        if (((Arc2)mis.get(j)).GetEnd().GetNamespaceUri().Equals(lbl_cell))
                                        {
                                            // The weight is compared as text, so "1", "0.5" or
                                            // "-1.00" are all reported, while exactly "-1" and
                                            // "-1.0" are accepted.
                                            if (!((Arc2)mis.get(j)).GetLang().Equals("-1") && !((Arc2)mis.get(j)).GetLang().Equals("-1.0"))
                                            {
                                                // The error goes into the `TreeMap` that
                                                // `ErrorModel.AddFile` returns for the HTML-escaped
                                                // concept key; the message carries the weight and
                                                // the arc's line, separated by "!!".
                                                TreeMap errinfo = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptDefinition)roletList.get(i)).GetKey()), valMap);
                                                ErrorModel.AddErrorCode("inconsistency_500-0001", errinfo, "Weight : " + ((Arc2)mis.get(j)).GetLang() + "!!" + ((Arc2)mis.get(j)).GetLine());
                                            }
                                        }

                                    }
                                }

                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                logger.log(Level.ERROR, "Error in chkInconsistencyWeight method of ArcsValidator:", e);
                // The exception is logged and printed but not rethrown, so errors added before the
                // failure stay in `valMap` and the caller carries on.
                Throwable.instancehelper_printStackTrace(e);
            }

            logger.log(Level.INFO, "Exiting chkInconsistencyWeight method of ArcsValidator.");
        }

        /// <summary>
        /// Returns, in link order, every arc of the definition links with role `extensionDef` found
        /// in `arcDao.Groups()`, keeping duplicates. The locators of those links go into the
        /// caller's `arcs` list as a side output.
        /// </summary>
        private List CollectDefinitionArcs(string extensionDef, List arcs)
        {
            logger.log(Level.INFO, "Entering getArcList method of ArcsValidator.");

            List typedRoleTypes = arcDao.Groups();
            List mappings = new ArrayList();
            // A `HashSet` drops locators that compare equal across several links, so each one is
            // appended once per call. Their order in `arcs` follows the set, not the documents,
            // and locators already present in `arcs` are appended again.
            HashSet hsApplyTo = new HashSet();
            for (int i = 0; i < typedRoleTypes.size(); i++)
            {
                ArrayList links = ((ConceptDefinition)typedRoleTypes.get(i)).GetParents();
                for (int j = 0; j < links.size(); j++)
                {
                    string elrpath = ((ExtendedLink)links.get(j)).GetLinkTitle();
                    if (elrpath.Contains("definitionLink") && ((ExtendedLink)links.get(j)).GetRole().Equals(extensionDef))
                    {
                        mappings.addAll(((ExtendedLink)links.get(j)).GetArcs());
                        hsApplyTo.addAll(((ExtendedLink)links.get(j)).GetLocators());
                    }
                }
            }
            arcs.addAll(hsApplyTo);
            logger.log(Level.INFO, "Exiting getArcList method of ArcsValidator.");
            return mappings;
        }

        /// <summary>
        /// Uses the linkbase documents rather than the groups. In each definition link with role
        /// `extensionDef`, locators whose namespace URI ends with `requiredAxis` seed the search.
        /// Every arc whose from-value matches a seed href is returned, and the locators related to
        /// that arc's target are appended to `arcs`.
        /// </summary>
        private List CollectArcsEndingWith(string extensionDef, List arcs, string requiredAxis)
        {

            logger.log(Level.INFO, "Entering getArcList method of ArcsValidator.");

            List typedRoleTypes = arcDao.LinkbaseDocuments();
            // `mapList` is shared by all links, so a seed href found in one link also selects arcs
            // in links scanned later.
            List mapList = new ArrayList();
            ArrayList requiredMappings = new ArrayList();
            for (int j = 0; j < typedRoleTypes.size(); j++)
            {
                ArrayList links = ((ConceptDefinition)typedRoleTypes.get(j)).GetParents();
                for (int i = 0; i < links.size(); i++)
                {
                    string elrpath = ((ExtendedLink)links.get(i)).GetLinkTitle();
                    if (elrpath.Contains("definitionLink") && ((ExtendedLink)links.get(i)).GetRole().Equals(extensionDef))
                    {
                        ArrayList locs = ((ExtendedLink)links.get(i)).GetLocators();
                        {
                            for (int k = 0; k < locs.size(); k++)
                            {
                                // Suffix match: with `requiredAxis` "Axis", a locator URI
                                // "a.xsd#x_RegionAxis" is a seed, while "a.xsd#x_AxisName" is not.
                                if ((((Locator)locs.get(k)).GetNamespaceUri()).EndsWith(requiredAxis, System.StringComparison.Ordinal))
                                {
                                    mapList.add(((Locator)locs.get(k)).GetHref());
                                    arcs.add((Locator)locs.get(k));
                                }
                            }
                        }
                        ArrayList arcsAll = ((ExtendedLink)links.get(i)).GetArcs();
                        {
                            for (int k = 0; k < arcsAll.size(); k++)
                            {
                                if (mapList.contains(((Arc2)arcsAll.get(k)).GetRole()))
                                {
                                    Locator temp = ((Arc2)arcsAll.get(k)).GetEnd();
                                    // The arc's end locator is resolved through `indexOf`, so it
                                    // relies on `Locator` equality to find the entry in this
                                    // link's locator list.
                                    Locator map = (Locator)locs.get(locs.indexOf(temp));
                                    {
                                        for (int ls = 0; ls < locs.size(); ls++)
                                        {
                                            // Every locator whose URI ends with the target's URI
                                            // is added, including the target itself, since a
                                            // string ends with itself. A locator can therefore
                                            // appear in `arcs` more than once.
                                            if ((((Locator)locs.get(ls)).GetNamespaceUri()).EndsWith(map.GetNamespaceUri(), System.StringComparison.Ordinal))
                                            {
                                                arcs.add((Locator)locs.get(ls));
                                            }
                                        }
                                    }
                                    requiredMappings.add((Arc2)arcsAll.get(k));
                                }
                            }
                        }
                    }
                }
            }
            logger.log(Level.INFO, "Exiting getArcList method of ArcsValidator.");
            return requiredMappings;
        }

        /// <summary>
        /// Depth-first closure over `arcList`: each arc leaving `strFrom` adds its href and
        /// recurses from it. The `contains` test stops cycles; with arcs A→B and B→A, starting at A
        /// gives [B, A] and then ends, because B is already present.
        /// </summary>
        private void CollectChildElements(string strFrom, List arcList, List arcElements)
        {
            logger.log(Level.INFO, "Entering getChildElementXBRL method of ArcsValidator.");

            for (int i = 0; i < arcList.size(); i++)
            {
                if (strFrom.Equals(((Arc2)arcList.get(i)).GetRole()) && !(arcElements.contains(((Arc2)arcList.get(i)).GetHref())))
                {
                    arcElements.add(((Arc2)arcList.get(i)).GetHref());
                    // Recursion depth grows with the length of the longest unvisited chain of
                    // arcs.
                    CollectChildElements(((Arc2)arcList.get(i)).GetHref(), arcList, arcElements);
                }
            }
            logger.log(Level.INFO, "Exiting getChildElementXBRL method of ArcsValidator.");
        }

        /// <summary>
        /// Compares the mapping arcs with each presentation link group from `GetPresentationLinks`.
        /// Once a group shares an element with any mapping arc, `FindFirstUnlinkedArc` checks every
        /// mapping arc against that group's items. At most one "61405" error is written, and the
        /// method returns 0 in every case, so the outcome is visible only through `valMap`.
        /// </summary>
        private int CheckArcsConnected(ArrayList mappingArcsList, string extendedLinkRole, TreeMap valMap)
        {
            int laValid = 0;
            int validArcLineNo = -1;
            List mappingList = GetPresentationLinks(arcDao);
            for (int i = 0; i < mappingArcsList.size(); i++)
            {
                for (int j = 0; j < mappingList.size(); j++)
                {
                    List mapEl = ((LinkGroup)mappingList.get(j)).GetItems();
                    for (int k = 0; k < mapEl.size(); k++)
                    {
                        // An arc and an item share an element when either end of the arc equals
                        // either end of the item by namespace URI. Both arcs must have start and
                        // end locators.
                        if (((Arc2)mappingArcsList.get(i)).GetStart().GetNamespaceUri().Equals(((Arc2)mapEl.get(k)).GetStart().GetNamespaceUri()) || ((Arc2)mappingArcsList.get(i)).GetStart().GetNamespaceUri().Equals(((Arc2)mapEl.get(k)).GetEnd().GetNamespaceUri()) || ((Arc2)mappingArcsList.get(i)).GetEnd().GetNamespaceUri().Equals(((Arc2)mapEl.get(k)).GetStart().GetNamespaceUri()) || ((Arc2)mappingArcsList.get(i)).GetEnd().GetNamespaceUri().Equals(((Arc2)mapEl.get(k)).GetEnd().GetNamespaceUri()))
                        {
                            validArcLineNo = FindFirstUnlinkedArc(mappingArcsList, mapEl, extendedLinkRole, valMap);
                            // A result of 0 means this group links every arc, and `laValid` = 1
                            // ends all loops. Any other result only leaves the item loop, so the
                            // next group is tried and the last group's result is the one reported.
                            if (validArcLineNo == 0)
                            {
                                laValid = 1;
                                break;
                            }
                            else if (validArcLineNo != 0)
                            {
                                laValid = 0;
                                break;
                            }
                        }
                    }
                    if (laValid != 0)
                    {
                        break;
                    }
                }
                if (laValid != 0)
                {
                    break;
                }
            }
            if (laValid == 0 && validArcLineNo > 0)
            {
                // Reached when FindFirstUnlinkedArc reported an arc. When no presentation link
                // shares an element with any arc, validArcLineNo is still -1 and nothing is
                // reported. The 1-based result is shifted back to a list index, so a return of 3
                // names mappingArcsList[2].
                ErrorModel.AddErrorCode("61405", valMap, "from = " + ((Arc2)mappingArcsList.get(validArcLineNo - 1)).GetRole() + " to = " + ((Arc2)mappingArcsList.get(validArcLineNo - 1)).GetHref() + " ExtendedLink role = " + extendedLinkRole + "!!" + ((Arc2)mappingArcsList.get(validArcLineNo - 1)).GetLine());
            }
            return 0;
        }

        /// <summary>
        /// Returns the 1-based position of the first arc, among those passing `MatchesPeriodTypes`,
        /// whose start or end element does not appear at either end of any item in `mapEl`; returns
        /// 0 otherwise. For example, if the second arc's start is found but its end is not, the
        /// result is 2.
        /// </summary>
        private int FindFirstUnlinkedArc(ArrayList mappingArcsList, List mapEl, string extendedLinkRole, TreeMap valMap)
        {
            for (int j = 0; j < mappingArcsList.size(); j++)
            {
                // Arcs rejected by `MatchesPeriodTypes` are never reported, so a list made only of
                // such arcs yields 0.
                if (MatchesPeriodTypes((Arc2)mappingArcsList.get(j)))
                {
                    int presenf = 0; int presents = 0;
                    for (int l = 0; l < mapEl.size(); l++)
                    {
                        // The start and the end may be matched by different items; the flags only
                        // need to be set somewhere in the group.
                        if (((Arc2)mappingArcsList.get(j)).GetStart().GetNamespaceUri().Equals(((Arc2)mapEl.get(l)).GetStart().GetNamespaceUri()) || ((Arc2)mappingArcsList.get(j)).GetStart().GetNamespaceUri().Equals(((Arc2)mapEl.get(l)).GetEnd().GetNamespaceUri()))
                        {
                            presenf = 1;
                        }
                        if (((Arc2)mappingArcsList.get(j)).GetEnd().GetNamespaceUri().Equals(((Arc2)mapEl.get(l)).GetStart().GetNamespaceUri()) || ((Arc2)mappingArcsList.get(j)).GetEnd().GetNamespaceUri().Equals(((Arc2)mapEl.get(l)).GetEnd().GetNamespaceUri()))
                        {
                            presents = 1;
                        }
                        if (presenf != 0 && presents != 0)
                            break;
                    }
                    if (presenf == 0 || presents == 0)
                        return j + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Follows non-prohibited arcs from `eXlinkfrom` and records target element names. Targets
        /// of arcs whose show value is "false" go into `arcElements`; all other targets go into
        /// `childEleFound`, which is also returned. Each found target is expanded recursively,
        /// switching to another definition link's arcs when the arc's actuate value names a role.
        /// </summary>
        private HashSet CollectAllChildren(HashSet arcElements, HashSet childEleFound, List aReFxlink, List aReFxto, string eXlinkfrom, string extendedRoleRef, TreeMap valMap, List locList)
        {

            logger.log(Level.INFO, "Entering getAllChild method of ArcsValidator.");

            Locator elToFind = new Locator();
            Locator elFound = null;
            string eFromto = null;

            // If `extendedRoleRef` is already among the found children, the set is returned
            // unchanged and nothing is scanned.
            if (childEleFound.contains(extendedRoleRef))
            {
                return childEleFound;
            }

            string eXlinkfromKey;
            // A prefixed name such as "ns:Foo" is looked up as "ns_Foo"; the matched locator's
            // href then becomes the from-value that arcs must carry.
            if (eXlinkfrom.Contains(":"))
            {
                eXlinkfromKey = eXlinkfrom.Replace(":", "_");
            }
            else
            {
                eXlinkfromKey = eXlinkfrom;
            }
            elToFind.SetNamespaceUri(eXlinkfromKey);

            if (aReFxlink.contains(elToFind))
            {
                eFromto = ((Locator)aReFxlink.get(aReFxlink.indexOf(elToFind))).GetHref();
            }

            for (int i = 0; i < aReFxto.size(); i++)
            {
                if (String.instancehelper_equals(((Arc2)aReFxto.get(i)).GetRole(), eFromto) && !(String.instancehelper_equals(((Arc2)aReFxto.get(i)).GetTitle(), "prohibited")))
                {
                    // The target locator is looked up with both its namespace URI and its href set
                    // to the arc's href, reusing the same probe object.
                    elToFind.SetNamespaceUri(((Arc2)aReFxto.get(i)).GetHref());
                    elToFind.SetHref(((Arc2)aReFxto.get(i)).GetHref());

                    // `elFound` keeps its last match, so when this lookup fails for a later arc,
                    // the recursion below starts again from the earlier locator.
                    if (aReFxlink.contains(elToFind))
                    {
                        elFound = (Locator)aReFxlink.get(aReFxlink.indexOf(elToFind));

                        // The matched locator's namespace URI must contain "#"; the element name
                        // is the text after the first "#".
                        string str = String.instancehelper_split(elFound.GetNamespaceUri(), "#")[1];
                        if (String.instancehelper_equals(((Arc2)aReFxto.get(i)).GetShow(), "false"))
                        {
                            if (arcElements.contains(str))
                            {
                                continue;
                            }
                            arcElements.add(str);
                        }
                        else
                        {
                            // Reaching a non-hidden target that was already found stops the scan
                            // of the remaining arcs at this level.
                            if (childEleFound.contains(str))
                            {
                                break;
                            }

                            childEleFound.add(str);
                        }
                    }

                    if (elFound == null)
                    {
                        continue;
                    }
                    if (!String.instancehelper_equals(((Arc2)aReFxto.get(i)).GetActuate(), ""))
                    {
                        // elFound stays null if no target locator has matched yet, and such arcs
                        // are skipped above.
                        CollectAllChildren(arcElements, childEleFound, aReFxlink, CollectDefinitionArcs(((Arc2)aReFxto.get(i)).GetActuate(), aReFxlink), elFound.GetNamespaceUri(), extendedRoleRef, valMap, locList);
                    }
                    else
                    {
                        // Without an actuate value, the same arc list is used and the search
                        // continues from the found locator.
                        CollectAllChildren(arcElements, childEleFound, aReFxlink, aReFxto, elFound.GetNamespaceUri(), extendedRoleRef, valMap, locList);

                    }

                }
            }

            logger.log(Level.INFO, "Exiting getAllChild method of ArcsValidator.");

            return childEleFound;
        }

     

        /// <summary>
        /// Returns 0 when every locator in `requiredArcElements` names a schema element of one of
        /// seven numeric xbrli item types, and 1 otherwise; an empty list gives 0. Each locator's
        /// namespace URI is split at "#" into a schema file and an element code.
        /// </summary>
        private int CheckCalculationArcElementTypes(List requiredArcElements)
        {
            logger.log(Level.INFO, "Entering chkCalculationArcElementTypes method of ArcsValidator.");


            string[] arrFromTo = new string[2];
            Document elEle = null;
            List schemaElementList = arcDao.SchemaDocuments();
            Document elementToFind = new Document();
            int count = 0;
            for (int j = 0; j < requiredArcElements.size(); j++)
            {
                arrFromTo = String.instancehelper_split(((Locator)requiredArcElements.get(j)).GetNamespaceUri(), "#"); ;
                try
                {
                    // Only the last path segment is kept, so "dir\a.xsd#x_Y" and "dir/a.xsd#x_Y"
                    // both look up the schema document keyed "a.xsd" with code "x_Y".
                    if (arrFromTo[0].Contains("\\"))
                    {
                        elementToFind.Key(String.instancehelper_substring(arrFromTo[0], (String.instancehelper_lastIndexOf(arrFromTo[0], "\\") + 1)));
                    }
                    else if (arrFromTo[0].Contains("/"))
                    {
                        elementToFind.Key(String.instancehelper_substring(arrFromTo[0], (String.instancehelper_lastIndexOf(arrFromTo[0], "/") + 1)));
                    }
                    else
                    {
                        elementToFind.Key(arrFromTo[0]);
                    }

                    // `elEle` is not cleared between iterations, so if the lookup misses, the
                    // document from the previous locator is searched instead.
                    if (schemaElementList.contains(elementToFind))
                        elEle = (Document)schemaElementList.get(schemaElementList.indexOf(elementToFind));

                    ConceptItem attrBean = new ConceptItem();
                    attrBean.SetCode(arrFromTo[1]);
                    if (elEle.Elements().contains(attrBean))
                    {
                        string elType;
                        // A substitution group without "xbrli:" is resolved through
                        // `TypeResolver.CheckType` before the comparison; one that already
                        // contains it is compared as written.
                        if (!(((ConceptItem)elEle.Elements().get(elEle.Elements().indexOf(attrBean))).GetSubstitutionGroup().Contains("xbrli:")))
                        {
                            elType = TypeResolver.CheckType(((ConceptItem)elEle.Elements().get(elEle.Elements().indexOf(attrBean))).GetSubstitutionGroup(), arcDao);
                        }
                        else
                        {
                            elType = ((ConceptItem)elEle.Elements().get(elEle.Elements().indexOf(attrBean))).GetSubstitutionGroup();
                        }
                        // Types such as "xbrli:stringItemType" are not counted, so one such
                        // element makes the method return 1.
                        if (String.instancehelper_equals(elType, "xbrli:monetaryItemType") || String.instancehelper_equals(elType, "xbrli:sharesItemType") || String.instancehelper_equals(elType, "xbrli:decimalItemType") || String.instancehelper_equals(elType, "xbrli:doubleItemType") || String.instancehelper_equals(elType, "xbrli:floatItemType") || String.instancehelper_equals(elType, "xbrli:pureItemType") || String.instancehelper_equals(elType, "xbrli:integerItemType"))
                        {
                            count++;
                        }
                    }
                }

                catch (System.Exception e)
                {
                    // A failing locator is logged and left uncounted, so any exception also leads
                    // to a result of 1.
                    logger.log(Level.ERROR, "Error in chkCalculationArcElementTypes method of ArcsValidator:", e);

                }


            }
            if (count == requiredArcElements.size())
            {
                logger.log(Level.INFO, "Exiting chkCalculationArcElementTypes method of ArcsValidator.");

                return 0;
            }
            logger.log(Level.INFO, "Exiting chkCalculationArcElementTypes method of ArcsValidator.");

            return 1;
        }

        /// <summary>
        /// Builds an `ArcCollector` tree rooted at the element of `elFound`. Each non-prohibited
        /// arc leaving that element is added to `hmain` together with its type, and a child
        /// collector is built from the arc's target. `visitedElements` is shared across the
        /// recursion, so each primary item is expanded only once.
        /// </summary>
        private ArcCollector CollectHypercubePrimaryDefPre(List ignorableModels, ArcCollector hmain, ExtendedLink extendedLink, Locator elFound, HashSet visitedElements)
        {

            logger.log(Level.INFO, "Entering getAllChildHypercubePrimaryDefPre method of ArcsValidator.");

            Locator arel = null;
            // The link is added before the visited check, so a collector for an element that was
            // already visited holds just the link, with no arcs or children.
            hmain.GetLinks().add(extendedLink);
            string fromTo = elFound.GetNamespaceUri();
            string primaryItem;
            if (fromTo.Contains("#"))
            {
                // The text after the first "#" becomes the primary item: "a.xsd#x_Y" gives "x_Y",
                // and a URI without "#" is used whole.
                primaryItem = String.instancehelper_substring(fromTo, String.instancehelper_indexOf(fromTo, "#") + 1);
            }
            else
            {
                primaryItem = fromTo;
            }
            if (!visitedElements.contains(primaryItem))
            {
                hmain.SetPrimaryItem(primaryItem);
                visitedElements.add(primaryItem);
                for (int i = 0; i < extendedLink.GetArcs().size(); i++)
                {
                    Locator elementToFind = ((Arc2)extendedLink.GetArcs().get(i)).GetStart();
                    try
                    {
                        // Arc starts are matched by suffix, so a primary item "Sales" also matches
                        // a locator ending in "NetSales".
                        if (String.instancehelper_endsWith(((Locator)extendedLink.GetLocators().get(extendedLink.GetLocators().indexOf(elementToFind))).GetNamespaceUri(), primaryItem) && !(String.instancehelper_equals(((Arc2)extendedLink.GetArcs().get(i)).GetTitle(), "prohibited")))
                        {
                            elementToFind = ((Arc2)extendedLink.GetArcs().get(i)).GetEnd();
                            if (extendedLink.GetLocators().contains(elementToFind))
                            {
                                arel = (Locator)extendedLink.GetLocators().get(extendedLink.GetLocators().indexOf(elementToFind));
                                if (String.instancehelper_equals(((Arc2)extendedLink.GetArcs().get(i)).GetShow(), "false"))
                                {
                                    // Targets of arcs whose show value is "false" are added to
                                    // `ignorableModels` by the name after the last "#", but they
                                    // are still expanded below.
                                    ignorableModels.add(String.instancehelper_substring(arel.GetNamespaceUri(), String.instancehelper_lastIndexOf(arel.GetNamespaceUri(), "#") + 1));
                                }
                            }
                            if (!String.instancehelper_equals(((Arc2)extendedLink.GetArcs().get(i)).GetActuate(), ""))
                            {
                                hmain.GetArcs().add((Arc2)extendedLink.GetArcs().get(i));
                                hmain.GetTypes().add(((Arc2)extendedLink.GetArcs().get(i)).GetType());
                                // A non-empty actuate value names the role of the link to continue
                                // in, which is fetched with `GetExtendedLink`; the `else` branch
                                // stays in the current link.
                                hmain.GetChildren().add(CollectHypercubePrimaryDefPre(ignorableModels, new ArcCollector(), GetExtendedLink(((Arc2)extendedLink.GetArcs().get(i)).GetActuate()), arel, visitedElements));
                            }
                            else
                            {
                                hmain.GetArcs().add((Arc2)extendedLink.GetArcs().get(i));
                                hmain.GetTypes().add(((Arc2)extendedLink.GetArcs().get(i)).GetType());
                                hmain.GetChildren().add(CollectHypercubePrimaryDefPre(ignorableModels, new ArcCollector(), extendedLink, arel, visitedElements));
                            }
                        }
                    }
                    catch (System.Exception e)
                    {
                        // A failing arc is logged and skipped, and the loop goes on with the next
                        // arc; arcs already added to `hmain` stay there.
                        logger.log(Level.ERROR, "Error in getAllChildHypercubePrimaryDefPre method of ArcsValidator:", e);
                    }
                }
            }


            logger.log(Level.INFO, "Exiting getAllChildHypercubePrimaryDefPre method of ArcsValidator.");


            return hmain;
        }
    }
}
