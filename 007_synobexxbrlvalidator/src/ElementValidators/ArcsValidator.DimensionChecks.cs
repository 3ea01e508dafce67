/*
 * Private arc checks behind the dimensional and US GAAP rules, reading the shared arcDao for
 * linkbase definitions, schema documents, groups and its import flag. Most return an int that the
 * caller turns into an error code, with 0 meaning the arc passes and 1 or 2 meaning a rule is
 * broken. The checks that take a TreeMap write their codes straight into it instead. Concepts are
 * reached by splitting a locator's namespace URI at "#" into a schema document part and an element
 * name. CheckUSGAAPCycleAllowedLineItem keeps its count in the cycleCount field and resets it on
 * every call.
 */
using System.Runtime.CompilerServices;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.lang;
using java.util;
using org.apache.log4j;
namespace synobex.xbrl.validator.ElementValidators
{
    public partial class ArcsValidator : java.lang.Object
    {
        /// <summary>
        /// Returns 0 when the concept's group matches itemType and 1 otherwise, including when the
        /// concept is null. This is the reverse of the internal matched flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckDimensionItemType(ConceptItem concept, string prefix, string itemType)
        {
            logger.log(Level.INFO, "Entering chkDimensionItemType, with three String parameters, of ArcsValidator.");
            new XsdElementValidator(arcDao);
            // matched is the only value the final return looks at, and each branch below can only
            // raise it to 1, never lower it.
            int matched = 0;
            if (concept != null)
            {
                // Every comparison in this method works on the text GetPeriodType returns, held in
                // group and tried in a fixed order: the "xbrldt:" or bare form first, then the
                // given prefix form, then one base lookup.
                string group = concept.GetPeriodType();
                // A bare itemType or one with the "xbrldt:" prefix matches directly, whatever
                // prefix is passed.
                if (String.instancehelper_equals(group, new StringBuilder().append("xbrldt:")
                                                                            .append(itemType)
                                                                            .toString()) || String.instancehelper_equals(group, itemType))
                {
                    matched = 1;
                }
                else if (!String.instancehelper_equals(prefix, ""))
                {
                    if (String.instancehelper_equals(group, new StringBuilder().append(prefix)
                                                                                .append(":")
                                                                                .append(itemType)
                                                                                .toString()))
                    {
                        matched = 1;
                    }
                    else if (!String.instancehelper_equals(group, "xbrli:item")
                             && !String.instancehelper_equals(group, "xbrli:tuple")
                             && !String.instancehelper_equals(group, "xbrldt:dimensionItem")
                             && !String.instancehelper_equals(group, "xbrldt:hypercubeItem"))
                    {
                        // Only one level is resolved. The looked-up concept's GetPeriodType
                        // replaces group, and no further lookup follows even if that value is
                        // another custom name.
                        group = GetBaseSubstitutionGroup(group)
                                .GetPeriodType();
                        // After the lookup this branch accepts the prefixed form or the bare
                        // itemType, but not the "xbrldt:" form that the empty-prefix branch below
                        // accepts.
                        if (String.instancehelper_equals(group, new StringBuilder().append(prefix)
                                                                                    .append(":")
                                                                                    .append(itemType)
                                                                                    .toString()) || String.instancehelper_equals(group, itemType))
                        {
                            matched = 1;
                        }
                    }
                }
                else if (!String.instancehelper_equals(group, "xbrli:item") && !String.instancehelper_equals(group, "xbrli:tuple") && !String.instancehelper_equals(group, "xbrldt:dimensionItem") &&
                         !String.instancehelper_equals(group, "xbrldt:hypercubeItem"))
                {
                    // With an empty prefix the base lookup is tried at once. A custom value whose
                    // base resolves to "xbrldt:dimensionItem" therefore matches itemType
                    // "dimensionItem".
                    group = GetBaseSubstitutionGroup(group)
                            .GetPeriodType();
                    if (String.instancehelper_equals(group, new StringBuilder().append("xbrldt:")
                                                                                .append(itemType)
                                                                                .toString()) || String.instancehelper_equals(group, itemType))
                    {
                        matched = 1;
                    }
                }
            }
            if (matched == 0)
            {
                logger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, from if condition of ArcsValidator.");
                return 1;
            }
            logger.log(Level.INFO, "Exiting chkDimensionItemType, with three String parameters, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// The value is read through GetTo. For example, " true " trims to "true" and returns 2,
        /// "false" returns 0, and "yes" returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckClosed(Arc2 arc)
        {
            logger.log(Level.INFO, "Entering chkClosed, with arcs parameter, of ArcsValidator.");
            // A blank value counts as valid and returns 0. Values other than "true" or "false"
            // return 1, and "true" returns 2. The value is trimmed before every comparison.
            if (!String.instancehelper_equals(String.instancehelper_trim(arc.GetTo()), ""))
            {
                if (!String.instancehelper_equals(String.instancehelper_trim(arc.GetTo()), "true") && !String.instancehelper_equals(String.instancehelper_trim(arc.GetTo()), "false"))
                {
                    logger.log(Level.INFO, "Exiting chkClosed, with arcs parameter, of ArcsValidator.");
                    return 1;
                }
                // Only "true" or "false" can reach this test, and only "false" goes on to the
                // final return of 0.
                if (!String.instancehelper_equals(String.instancehelper_trim(arc.GetTo()), "false"))
                {
                    logger.log(Level.INFO, "Exiting chkClosed, with arcs parameter, of ArcsValidator.");
                    return 2;
                }
            }
            logger.log(Level.INFO, "Exiting chkClosed, with arcs parameter, of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Decides whether the link named by the arc's target role continues the dimensional chain
        /// from the given locator. It returns 0 at the first suitable next arc and 1 otherwise,
        /// including when no definitions are given or no link role matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckUSGAAPTargetRole(Arc2 arc, Locator locator, List definitions)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPTargetRole method of ArcsValidator.");
            // The given arc's arcrole is read through GetType, and it fixes which arcrole on a
            // following arc counts as a continuation.
            string arcrole = arc.GetType();
            ArrayList labels = new ArrayList();
            ArrayList extendedLinks = new ArrayList();
            // The links from all kept definitions are pooled first, so the search below does not
            // care which definition a link came from.
            for (int i = 0; i < definitions.size(); i++)
            {
                // Registered definitions are skipped unless the DAO reports IsImport, so only
                // unregistered definitions feed the link search in the other case.
                if (((ConceptDefinition)definitions.get(i)).IsRegistered() && !arcDao.IsImport())
                {
                    continue;
                }
                extendedLinks.addAll(((ConceptDefinition)definitions.get(i)).GetParents());
            }
            for (int i = 0; i < extendedLinks.size(); i++)
            {
                // The target role is read through GetActuate and compared exactly with each link's
                // role URI, so only links of that role are searched.
                if (String.instancehelper_equals(arc.GetActuate(), ((ExtendedLink)extendedLinks.get(i)).GetRoleUri()))
                {
                    ArrayList locators = ((ExtendedLink)extendedLinks.get(i)).getLocNames();
                    for (int j = 0; j < locators.size(); j++)
                    {
                        // A locator is taken when its namespace URI equals the given locator's
                        // exactly. Its href then becomes a label from which outgoing arcs may
                        // start.
                        if (String.instancehelper_equals(locator.GetNamespaceUri(), ((Locator)locators.get(j)).GetNamespaceUri()))
                        {
                            labels.add(((Locator)locators.get(j)).GetHref());
                        }
                    }
                    ArrayList arcs = ((ExtendedLink)extendedLinks.get(i)).GetArcDetails();
                    // The source label of each arc is read through GetRole and looked up among the
                    // collected hrefs.
                    for (int k = 0; k < arcs.size(); k++)
                    {
                        // Only arcs whose role is one of the collected locator hrefs are
                        // considered. The list of hrefs builds up across extended links and is
                        // never cleared between them.
                        if (labels.contains(((Arc2)arcs.get(k)).GetRole()))
                        {
                            // The accepted pairs are all or notAll followed by
                            // hypercube-dimension, hypercube-dimension followed by
                            // dimension-domain, and dimension-domain or domain-member followed by
                            // domain-member. The first accepted pair returns 0, and if none is
                            // found the method returns 1.
                            if (String.instancehelper_equals(arcrole, "http://xbrl.org/int/dim/arcrole/all") || String.instancehelper_equals(arcrole, "http://xbrl.org/int/dim/arcrole/notAll"))
                            {
                                if (String.instancehelper_equals(((Arc2)arcs.get(k)).GetType(), "http://xbrl.org/int/dim/arcrole/hypercube-dimension"))
                                {
                                    logger.log(Level.INFO, "Exiting chkUSGAAPTargetRole method of ArcsValidator.");
                                    return 0;
                                }
                            }
                            if (String.instancehelper_equals(arcrole, "http://xbrl.org/int/dim/arcrole/hypercube-dimension") && String.instancehelper_equals(((Arc2)arcs.get(k)).GetType(), "http://xbrl.org/int/dim/arcrole/dimension-domain"))
                            {
                                logger.log(Level.INFO, "Exiting chkUSGAAPTargetRole method of ArcsValidator.");
                                return 0;
                            }
                            if (String.instancehelper_equals(arcrole, "http://xbrl.org/int/dim/arcrole/dimension-domain") && String.instancehelper_equals(((Arc2)arcs.get(k)).GetType(), "http://xbrl.org/int/dim/arcrole/domain-member"))
                            {
                                logger.log(Level.INFO, "Exiting chkUSGAAPTargetRole method of ArcsValidator.");
                                return 0;
                            }
                            if (String.instancehelper_equals(arcrole, "http://xbrl.org/int/dim/arcrole/domain-member") && String.instancehelper_equals(((Arc2)arcs.get(k)).GetType(), "http://xbrl.org/int/dim/arcrole/domain-member"))
                            {
                                logger.log(Level.INFO, "Exiting chkUSGAAPTargetRole method of ArcsValidator.");
                                return 0;
                            }
                        }
                    }
                }
            }
            // Reached when no link of the target role holds an accepted arc that starts at one of
            // the collected hrefs.
            logger.log(Level.INFO, "Exiting chkUSGAAPTargetRole method of ArcsValidator.");
            return 1;
        }

        /// <summary>
        /// Gathers every arc from links in all linkbase definitions that share the given link's
        /// role URI and element name. It then counts the arcs joining the same two concepts as the
        /// given arc. ValidateArcsForXBRL reports a result of 1 as xbrl_priority_prohibited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckAllChildCalculation(Arc2 arc, ExtendedLink extendedLink)
        {
            logger.log(Level.INFO, "Entering getAllChildCalculation method of ArcsValidator.");
            List definitions = arcDao.LinkbaseDocuments();
            ArrayList arcs = new ArrayList();
            int matchCount = 0;
            try
            {
                // Unlike CheckUSGAAPTargetRole, this scan does not skip registered definitions, so
                // arcs from every linkbase definition take part.
                for (int i = 0; i < definitions.size(); i++)
                {
                    ArrayList links = ((ConceptDefinition)definitions.get(i)).GetParents();
                    for (int j = 0; j < links.size(); j++)
                    {
                        // Role URI and element name must both match exactly, so a calculation link
                        // and a presentation link with the same role are kept apart.
                        if (String.instancehelper_equals(((ExtendedLink)links.get(j)).GetRoleUri(), extendedLink.GetRoleUri()) && String.instancehelper_equals(((ExtendedLink)links.get(j)).GetElementName(), extendedLink.GetElementName()))
                        {
                            arcs.addAll(((ExtendedLink)((ConceptDefinition)definitions.get(i)).GetParents()
                                                                                              .get(j)).GetArcDetails());
                        }
                    }
                }
                int prohibitedCount = 0;
                // If the given link is among those collected, the given arc matches itself. An arc
                // with no other partner still yields one match.
                for (int j = 0; j < arcs.size(); j++)
                {
                    // Start codes are compared ignoring case, but end codes must match exactly.
                    if (String.instancehelper_equalsIgnoreCase(arc.GetStart()
                                                                  .GetDocument()
                                                                  .GetCode(), ((Arc2)arcs.get(j)).GetStart()
                                                                                                 .GetDocument()
                                                                                                 .GetCode()) && String.instancehelper_equals(arc.GetEnd()
                                                                                                                                                .GetDocument()
                                                                                                                                                .GetCode(), ((Arc2)arcs.get(j)).GetEnd()
                                                                                                                                                                               .GetDocument()
                                                                                                                                                                               .GetCode()))
                    {
                        matchCount++;
                        // Only the exact lowercase title "prohibited" is counted. "Prohibited"
                        // adds to matchCount but not to prohibitedCount.
                        if (String.instancehelper_equals(((Arc2)arcs.get(j)).GetTitle(), "prohibited"))
                        {
                            prohibitedCount++;
                        }
                    }
                }

                // The check passes when at least one matching arc is not titled "prohibited". For
                // example, 3 matches with 2 prohibited gives 3 >= 3 and passes, while 2 matches
                // with 2 prohibited gives 2 >= 3 and fails with 1.
                if (matchCount >= prohibitedCount + 1)
                {
                    logger.log(Level.INFO, "Exiting getAllChildCalculation method of ArcsValidator.");
                    return 0;
                }
                // With no match at all, 0 >= 1 fails and 1 is returned, so an arc found in no
                // collected link is reported.
                logger.log(Level.INFO, "Exiting getAllChildCalculation method of ArcsValidator.");
                return 1;
            }
            catch (System.Exception ex)
            {
                // Any exception during the scan is logged and treated as a pass with 0. For
                // example, an arc whose start or end is null throws when its document is read.
                logger.log(Level.ERROR, "Error in getAllChildCalculation method of ArcsValidator:", ex);
                logger.log(Level.INFO, "Exiting getAllChildCalculation method of ArcsValidator.");
                return 0;
            }
        }

        /// <summary>
        /// Checks a reference arc in two passes. First, each concept ref whose Id equals the arc's
        /// href sends the arc's start to the schema documents. Then the arc's title and order must
        /// appear on some arc of a referenceLink in the first registered definition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckUSGAAPReferenceArc(Arc2 arc, ExtendedLink extendedLink, ConceptDefinition definition)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPReferenceArc method of ArcsValidator.");
            extendedLink.getLocNames();
            extendedLink.GetArcDetails();
            // The snippet details are read as ConceptRef entries and matched by Id against the
            // arc's href.
            ArrayList conceptRefs = extendedLink.GetSnippetDetails();
            string href = arc.GetHref();
            new Locator();
            // One Document object serves as the lookup key for every match. The contains and
            // indexOf calls below rely on how Document compares keys.
            Document document = new Document();
            for (int i = 0; i < conceptRefs.size(); i++)
            {
                if (String.instancehelper_equals(((ConceptRef)conceptRefs.get(i)).Id(), href))
                {
                    arc.GetRole();
                    Locator start = arc.GetStart();
                    // The file name is the text before "#" with everything up to the last "/"
                    // removed. For example, "a/b/x.xsd#c" gives "x.xsd". If there is no "#",
                    // indexOf gives -1 and substring throws.
                    string fileName = String.instancehelper_substring(start.GetNamespaceUri(), 0, String.instancehelper_indexOf(start.GetNamespaceUri(), "#"));
                    fileName = String.instancehelper_substring(fileName, String.instancehelper_lastIndexOf(fileName, "/") + 1);
                    document.Key(fileName);
                    if (arcDao.SchemaDocuments()
                              .contains(document))
                    {
                        document = (Document)arcDao.SchemaDocuments()
                                                   .get(arcDao.SchemaDocuments()
                                                              .indexOf(document));
                        // A matching concept ref whose source document is saved fails with 1
                        // straight away.
                        if (document.IsImported())
                        {
                            logger.log(Level.INFO, "Exiting chkUSGAAPReferenceArc method of ArcsValidator.");
                            return 1;
                        }
                    }
                }
            }
            // This pass runs only when no matching concept ref led to an imported document.
            for (int i = 0; i < arcDao.LinkbaseDocuments()
                                      .size(); i++)
            {
                // Only the first registered definition is examined. If no reference arc in it
                // matches both title and order, the method returns 1 without looking at later
                // definitions.
                if (((ConceptDefinition)arcDao.LinkbaseDocuments()
                                              .get(i)).IsRegistered())
                {
                    ArrayList links = ((ConceptDefinition)arcDao.LinkbaseDocuments()
                                                                .get(i)).GetParents();
                    for (int j = 0; j < links.size(); j++)
                    {
                        string linkRole = ((ExtendedLink)links.get(j)).GetElementName();
                        // linkRole is filled from GetElementName, and any element name containing
                        // "referenceLink" qualifies.
                        if (linkRole.Contains("referenceLink"))
                        {
                            ArrayList linkArcs = ((ExtendedLink)links.get(j)).GetArcDetails();
                            for (int k = 0; k < linkArcs.size(); k++)
                            {
                                // Title and order are compared exactly and must both match on the
                                // same arc. A match in any referenceLink of that definition
                                // returns 0.
                                if (String.instancehelper_equals(arc.GetTitle(), ((Arc2)linkArcs.get(k)).GetTitle()) && String.instancehelper_equals(arc.GetOrder(), ((Arc2)linkArcs.get(k)).GetOrder()))
                                {
                                    logger.log(Level.INFO, "Exiting chkUSGAAPReferenceArc method of ArcsValidator.");
                                    return 0;
                                }
                            }
                        }
                    }
                    logger.log(Level.INFO, "Exiting chkUSGAAPReferenceArc method of ArcsValidator.");
                    return 1;
                }
            }
            // Reached only when no linkbase definition is registered, and that case passes with 0.
            logger.log(Level.INFO, "Exiting chkUSGAAPReferenceArc method of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Looks for an element that is a direct domain-member of the arc's start element and also
        /// appears among the descendants gathered from the arc's href. Findings go into the given
        /// map as dim_arc_21 rather than into the return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckPrimaryItemPolymorphism(Arc2 arc, ExtendedLink extendedLink, ConceptDefinition definition, TreeMap errors)
        {
            logger.log(Level.INFO, "Entering chkPrimaryItemPolymorphism, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            ArrayList arcs = new ArrayList();
            HashSet visited = new HashSet();
            HashSet children = new HashSet();
            ArrayList locators = new ArrayList();
            // The extra links come from arcDao.Groups, not from the linkbase definitions that the
            // other checks here scan.
            List definitions = arcDao.Groups();
            arcs.addAll(extendedLink.GetArcDetails());
            locators.addAll(extendedLink.getLocNames());
            // Links from other groups are merged in only when the arc names a target role. A link
            // is merged when its role matches the current link ignoring case, or matches the
            // target role exactly.
            if (!String.instancehelper_equals(arc.GetActuate(), ""))
            {
                for (int i = 0; i < definitions.size(); i++)
                {
                    ArrayList links = ((ConceptDefinition)definitions.get(i)).GetParents();
                    for (int j = 0; j < links.size(); j++)
                    {
                        // The test against the current link's role ignores case. If the current
                        // link is among the groups, it is merged again, and its arcs and locators
                        // can appear twice in the lists.
                        if (String.instancehelper_equalsIgnoreCase(extendedLink.GetRoleUri(), ((ExtendedLink)links.get(j)).GetRoleUri()) || String.instancehelper_equals(((ExtendedLink)links.get(j)).GetRoleUri(), arc.GetActuate()))
                        {
                            arcs.addAll(((ExtendedLink)((ConceptDefinition)definitions.get(i)).GetParents()
                                                                                              .get(j)).GetArcDetails());
                            locators.addAll(((ExtendedLink)((ConceptDefinition)definitions.get(i)).GetParents()
                                                                                                  .get(j)).getLocNames());
                        }
                    }
                }
            }
            // memberNames holds the direct domain-member targets of the start element, and the
            // descendants are later compared against it.
            ArrayList memberNames = new ArrayList();
            // The part after "#" is the element name. An href without "#" makes index [1] throw
            // outside the try block.
            string startName = String.instancehelper_split(arc.GetStart()
                                                              .GetNamespaceUri(), "#")[1];
            for (int i = 0; i < arcs.size(); i++)
            {
                // Every merged arc's start is split at "#" in the same way. Its end is split only
                // when the start name matches startName, ignoring case, and the arcrole is
                // domain-member.
                if (String.instancehelper_equalsIgnoreCase(String.instancehelper_split(((Arc2)arcs.get(i)).GetStart()
                                                                                                         .GetNamespaceUri(), "#")[1], startName) && String.instancehelper_equals(((Arc2)arcs.get(i)).GetType(), "http://xbrl.org/int/dim/arcrole/domain-member"))
                {
                    // Member names are stored in lower case so that the later lookup is not
                    // affected by case.
                    memberNames.add(String.instancehelper_toLowerCase(String.instancehelper_split(((Arc2)arcs.get(i)).GetEnd()
                                                                                                                    .GetNamespaceUri(), "#")[1]));
                }
            }
            // The walk starts from the arc's href, which is passed both as the current and as the
            // starting point. It works over the merged arcs and locators, and it is handed the
            // error map and member names as well.
            try
            {
                // A failure while walking the children returns 1 without recording dim_arc_21.
                CollectAllChildren(visited, children, locators, arcs, arc.GetHref(), arc.GetHref(), errors, memberNames);
            }
            catch (System.Exception ex)
            {
                logger.log(Level.ERROR, "Error in chkPrimaryItemPolymorphism method of ArcsValidator:", ex);
                return 1;
            }
            // The names compared are whatever CollectAllChildren left in children. visited is
            // passed along but not read here.
            Iterator iterator = children.iterator();
            while (iterator.hasNext())
            {
                string childName = (string)iterator.next();
                // Each descendant that is also a direct domain-member of the same start element is
                // recorded as dim_arc_21. The method still returns 0.
                if (memberNames.contains(String.instancehelper_toLowerCase(childName)))
                {
                    ErrorModel.AddErrorCode("dim_arc_21", errors, new StringBuilder().append(childName)
                                                                                     .append("!!")
                                                                                     .toString());
                }
            }
            logger.log(Level.INFO, "Exiting chkPrimaryItemPolymorphism, with arcs and LinkBaseDocument parameters, of ArcsValidator.");
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckUSGAAPCyclesAllowedN(Arc2 arc, ExtendedLink extendedLink, List extendedLinks, TreeMap errors)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPCyclesAllowedN method of ArcsValidator.");
            // linkArcs and allArcs both begin as copies of the given link's arcs. linkArcs
            // supplies the target roles, and allArcs becomes the pool that the cycle test
            // searches.
            ArrayList linkArcs = new ArrayList();
            ArrayList allArcs = new ArrayList();
            ArrayList targetArcs = new ArrayList();
            linkArcs.addAll(extendedLink.GetArcDetails());
            allArcs.addAll(extendedLink.GetArcDetails());
            ArrayList locators = new ArrayList();
            locators.addAll(extendedLink.getLocNames());
            for (int i = 0; i < linkArcs.size(); i++)
            {
                // Arcs with no target role, whether null, the literal "NULL" or empty, add nothing
                // from other links.
                if (((Arc2)linkArcs.get(i)).GetActuate() == null || String.instancehelper_equals(((Arc2)linkArcs.get(i)).GetActuate(), "NULL") || String.instancehelper_equals(((Arc2)linkArcs.get(i)).GetActuate(), ""))
                {
                    continue;
                }
                // A link named by the target roles of several arcs is added once for each of those
                // arcs, so its arcs and locators can repeat in the pool.
                for (int j = 0; j < extendedLinks.size(); j++)
                {
                    if (String.instancehelper_equals(((Arc2)linkArcs.get(i)).GetActuate(), ((ExtendedLink)extendedLinks.get(j)).GetRoleUri()))
                    {
                        targetArcs.addAll(((ExtendedLink)extendedLinks.get(j)).GetArcDetails());
                        locators.addAll(((ExtendedLink)extendedLinks.get(j)).getLocNames());
                    }
                }
            }
            // The pool holds the given link's arcs first, followed by those of every targeted
            // link.
            allArcs.addAll(targetArcs);
            ArrayList visitedHrefs = new ArrayList();
            new ArrayList();
            new ArrayList();
            Locator locator = new Locator();
            for (int i = 0; i < allArcs.size(); i++)
            {
                // The source label is read through GetRole and compared exactly with the given
                // arc's label. Arcs of other arcroles are ignored even when they share that label.
                if (String.instancehelper_equals(arc.GetRole(), ((Arc2)allArcs.get(i)).GetRole()) && String.instancehelper_equals(((Arc2)allArcs.get(i)).GetType(), "http://xbrl.org/int/dim/arcrole/dimension-domain"))
                {
                    locator.SetHref(((Arc2)allArcs.get(i)).GetHref());
                    Locator end = ((Arc2)allArcs.get(i)).GetEnd();
                    int found = 0;
                    // Every dimension-domain arc with the same role as the given arc is tested for
                    // a directed cycle, and each cycle is recorded as dimerr8. The method always
                    // returns 0.
                    if (IsDirectedCycle((Arc2)allArcs.get(i), allArcs, locators, found != 0))
                    {
                        // The message holds the text after "#" in the end's namespace URI, so
                        // "x.xsd#us-gaap_Foo" gives "us-gaap_Foo". Without "#", indexOf gives -1
                        // and the whole URI is used. IsDirectedCycle always receives false, since
                        // found stays 0.
                        ErrorModel.AddErrorCode("dimerr8", errors, new StringBuilder().append(String.instancehelper_substring(end.GetNamespaceUri(), String.instancehelper_indexOf(end.GetNamespaceUri(), "#") + 1))
                                                                                      .append(" extendedLink: ")
                                                                                      .append(extendedLink.GetRoleUri())
                                                                                      .append("!!")
                                                                                      .toString());
                    }
                    if (!visitedHrefs.contains(((Arc2)allArcs.get(i)).GetHref()))
                    {
                        visitedHrefs.add(((Arc2)allArcs.get(i)).GetHref());
                    }
                }
            }
            logger.log(Level.INFO, "Exiting chkUSGAAPCyclesAllowedN method of ArcsValidator.");
            return 0;
        }

        /// <summary>
        /// Counts how many arcs in the given link point at the arc's target concept. It records
        /// 61604 when the target of a plain line item is reached by more than one arc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckUSGAAPCycleAllowedLineItem(Arc2 arc, ExtendedLink extendedLink, TreeMap errors)
        {
            logger.log(Level.INFO, "Entering chkUSGAAPCycleAllowedLineItem method of ArcsValidator.");
            ArrayList labels = new ArrayList();
            ArrayList arcs = new ArrayList();
            ArrayList locators = new ArrayList();
            // code stays empty when the counting block is skipped. cycleCount is then 0, so
            // nothing is recorded with an empty code.
            string code = "";
            new Locator();
            locators.addAll(extendedLink.getLocNames());
            arcs.addAll(extendedLink.GetArcDetails());
            // The start concept decides whether counting happens at all. When it does, the end
            // concept's code is the name searched for.
            Locator current = arc.GetStart();
            // cycleCount is a field, so it is reset here before counting.
            cycleCount = 0;
            ConceptItem concept = current.GetDocument();
            // Counting runs only when the start is a plain item and its substitution group does
            // not end in domainItemType.
            if (String.instancehelper_equals(concept.GetPeriodType(), "xbrli:item") && !String.instancehelper_endsWith(concept.GetSubstitutionGroup(), "domainItemType"))
            {
                current = arc.GetEnd();
                code = current.GetDocument()
                              .GetCode();
                // labels starts empty on each call, so only locators of this link whose namespace
                // URI ends with the code are gathered.
                labels.clear();
                for (int i = 0; i < locators.size(); i++)
                {
                    // Locators are matched by a namespace URI that ends with the target code, so a
                    // code that is a suffix of another also matches.
                    if (String.instancehelper_endsWith(((Locator)locators.get(i)).GetNamespaceUri(), code))
                    {
                        labels.add(((Locator)locators.get(i)).GetHref());
                    }
                }
                // Each arc counts once if its href is among the collected hrefs. For example, two
                // arcs with the same matching href give cycleCount 2 and a 61604 entry.
                for (int i = 0; i < arcs.size(); i++)
                {
                    if (labels.contains(((Arc2)arcs.get(i)).GetHref()))
                    {
                        cycleCount++;
                    }
                }
            }
            // More than one arc drawn from the target's locators counts as reuse and is recorded
            // as 61604.
            if (cycleCount > 1)
            {
                // The entry ends in "!!" with nothing after it, so it carries no line number.
                ErrorModel.AddErrorCode("61604", errors, new StringBuilder().append(code)
                                                                            .append("     ")
                                                                            .append("extendedLink")
                                                                            .append(": ")
                                                                            .append(extendedLink.GetRoleUri())
                                                                            .append("!!")
                                                                            .toString());
            }
            logger.log(Level.INFO, "Exiting chkUSGAAPCycleAllowedLineItem method of ArcsValidator.");
        }

        /// <summary>
        /// Combines a dimension-type check on the arc's start with a documentation test on the
        /// start concept. A start that passes the type check, is found in its schema document and
        /// has empty documentation returns 0. The same start with any documentation text returns 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckDimensionDomainSource(Arc2 arc, ConceptDefinition definition)
        {
            logger.log(Level.INFO, "Entering chkDimensionDomainSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
            new Locator(arc.GetRole());
            Locator start = arc.GetStart();
            // Whether the start concept is a dimension is checked first. Only a result other than
            // 1, with the concept's document among the candidates, goes on to the documentation
            // test below, so a start that is not a dimension returns 1 as is.
            int result = CheckDimensionItemType(start.GetNamespaceUri(), "", "dimensionItem");
            // The namespace URI is split at its last "#": the text before it names the schema
            // document and the text after it names the element. Without "#", lastIndexOf gives -1
            // and the substring for the document name throws.
            string documentName = String.instancehelper_substring(start.GetNamespaceUri(), 0, String.instancehelper_lastIndexOf(start.GetNamespaceUri(), "#"));
            string elementName = String.instancehelper_substring(start.GetNamespaceUri(), String.instancehelper_lastIndexOf(start.GetNamespaceUri(), "#") + 1);
            // The schema document is found by indexOf with a new Document built from the name, so
            // the match depends on how Document compares.
            int documentIndex = arcDao.SchemaDocuments()
                                      .indexOf(new Document(documentName));
            // A document missing from the candidates gives index -1 and skips this block, so the
            // result from the type check stands.
            if (result != 1 && documentIndex != -1)
            {
                // The element is found the same way, with a new ConceptItem built from the element
                // name, so the match depends on how ConceptItem compares.
                int conceptIndex = ((Document)arcDao.SchemaDocuments()
                                                    .get(documentIndex)).Elements()
                                                                        .indexOf(new ConceptItem(elementName));
                ConceptItem concept = (ConceptItem)((Document)arcDao.SchemaDocuments()
                                                                    .get(documentIndex)).Elements()
                                                                                        .get(conceptIndex);
                // Any non-empty documentation on the concept fails with 1.
                if (!String.instancehelper_equals(concept.GetDocumentation(), ""))
                {
                    result = 1;
                }
                else
                {
                    result = 0;
                }
            }
            logger.log(Level.INFO, "Exiting chkDimensionDomainSource, with arcs and LinkBaseDocument as parameters, of ArcsValidator.");
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CheckDefaultValueUsedInInstance(Arc2 arc, ConceptDefinition definition, QueryContext instance, TreeMap errors)
        {
            // The member named by the arc's end is searched for in the dimension text of each
            // context, in the order Contexts returns them.
            logger.log(Level.INFO, "Entering chkDefaultValueUsedInInstance, with arcs, LinkBaseDocument and InstanceDocument parameter, of ArcsValidator.");
            // A null instance has no contexts to check and returns 0.
            if (instance != null)
            {
                List contexts = instance.Contexts();
                // The member name is the text after "#" in the end's namespace URI, so
                // "x.xsd#us-gaap_FooMember" gives "us-gaap_FooMember", searched as
                // "us-gaap:FooMember". A URI without "#" makes index [1] throw.
                string memberName = String.instancehelper_split(arc.GetEnd()
                                                                   .GetNamespaceUri(), "#")[1];
                for (int i = 0; i < contexts.size(); i++)
                {
                    // Each context's dimension text is rebuilt from its segment and the context
                    // itself. The member must equal one whole entry of that list, not just part of
                    // one.
                    List dimensions = ((ContextAnalyzer)contexts.get(i)).BuildDimensionTextContent(((ContextAnalyzer)contexts.get(i)).GetSegment(), ((ContextAnalyzer)contexts.get(i)).GetContext());
                    // The member name is compared in prefix:local form by replacing "_" with ":".
                    // This replaces every underscore, including any inside the local name.
                    if (dimensions.contains(memberName.Replace("_", ":")))
                    {
                        // Only the first context that uses the default member is recorded, and the
                        // method then returns 1.
                        ErrorModel.AddErrorCode("dim_arc_20", errors, new StringBuilder().append(((ContextAnalyzer)contexts.get(i)).GetId()).append("!!").append(((ContextAnalyzer)contexts.get(i)).GetLine()).toString());
                        logger.log(Level.INFO, "Exiting chkDefaultValueUsedInInstance, with arcs, LinkBaseDocument and InstanceDocument parameter, of ArcsValidator.");
                        return 1;
                    }
                }
            }
            logger.log(Level.INFO, "Exiting chkDefaultValueUsedInInstance, with arcs, LinkBaseDocument and InstanceDocument parameter, of ArcsValidator.");
            return 0;
        }
    }
}
