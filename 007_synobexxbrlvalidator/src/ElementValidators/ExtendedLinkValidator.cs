/*
 * Runs extended-link checks over the linkbase documents and groups held by a LocalDao, and records
 * each failure as an error code in a per-document TreeMap obtained from ErrorModel.AddFile. Five
 * public Validate methods walk LinkbaseDocuments(), and the XBRL pass also walks Groups(). They
 * skip registered documents unless IsImport() is set, and pass every ExtendedLink in GetParents()
 * to private Check helpers. Most helpers return an int where 0 means pass, and some write entries
 * straight into the errors map. Most messages end with "!!" and a line number. The only shared
 * state is localDao, and the XBRL pass can append newly read schemas to its SchemaDocuments()
 * list.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;

namespace synobex.xbrl.validator.ElementValidators
{
    public class ExtendedLinkValidator : java.lang.Object
    {
        internal string roleUri;

        internal string linkType;

        internal string arcRole;

        internal string arcType;

        internal java.util.ArrayList extendedLinks;

        internal java.util.ArrayList resourceList;

        internal java.util.ArrayList pendingItems;

        private static org.apache.log4j.Logger log;

        /// <summary>
        /// Source of every input the checks read: linkbase documents, schema documents, groups, the
        /// instance context and the IsImport, IsUsGaap and IsFrta flags. It is set once by the
        /// constructor, and the checks query it again on each use instead of keeping copies.
        /// </summary>
        private LocalDao localDao;

        static ExtendedLinkValidator()
        {
            // The logger is created once, when the static constructor runs, so every instance
            // writes through the same logger.
            log = org.apache.log4j.Logger.getLogger(ikvm.@internal.ClassLiteral<ExtendedLinkValidator>.Value);
        }

        /// <summary>
        /// Allocates the three lists and resets the four strings to empty, then stores localDao. No
        /// validation runs here; checks start only when one of the Validate methods is called.
        /// </summary>
        public ExtendedLinkValidator(LocalDao localDao)
        {
            this.extendedLinks = new java.util.ArrayList();
            this.resourceList = new java.util.ArrayList();
            this.pendingItems = new java.util.ArrayList();
            log.log(org.apache.log4j.Level.INFO, "Entering Constructor, with no parameters, of ExtendedLinkValidator.");
            this.localDao = localDao;
            this.roleUri = "";
            this.arcType = "";
            this.linkType = "";
            this.arcRole = "";
            log.log(org.apache.log4j.Level.INFO, "Exiting Constructor, with no parameters, of ExtendedLinkValidator.");
        }

        public static void InitializeStatics()
        {
        }

        /// <summary>
        /// Returns 1 when the role reference's GetArcRole() is the literal text "NULL" and 0
        /// otherwise. In ValidateExtendedLinkForXbrl only a 0 result leads on to the file-name and
        /// role-type lookup, so a "NULL" arcrole ends the roleRef checks for that link without an
        /// entry.
        /// </summary>
        private int CheckRoleUriPrimary(RoleReference roleReference)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkRoleURIPrimary method,which takes RoleRef as parameter, of ExtendedLinkValidator");
            if (java.lang.String.instancehelper_equals(roleReference.GetArcRole(), "NULL"))
            {
                log.log(org.apache.log4j.Level.INFO, "Exiting for if statement chkRoleURIPrimary method of ExtendedLinkValidator,return 1");
                return 1;
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting for if statement chkRoleURIPrimary method of ExtendedLinkValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Checks a presentation arc whose weight ends in periodStartLabel. It returns 0 only when
        /// it finds a partner arc with a periodEndLabel weight that targets the same concept and
        /// shares the from side, and the concept behind the from side has a GetNamespaceUri() of
        /// "true". Every other outcome, including any lookup that finds nothing, returns 1, and
        /// ValidateExtendedLinkForBestPractice then records bestPractice_2.
        /// </summary>
        private int CheckBestPracticeCondition2(Arc2 arc, java.util.List locators, java.util.List arcs)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkBestPracticeCondition2,  of ExtendedLinkValidator.");
            // Locator equality, as used by indexOf, decides which locator counts as the arc's
            // target. A result of -1 skips straight to the final return of 1.
            int index = locators.indexOf(new Locator(arc.GetHref()));
            if (index != -1)
            {
                string namespaceUri = ((Locator)locators.get(index)).GetNamespaceUri();
                // hrefs gathers every locator whose namespace URI matches the target's, ignoring
                // case, so several locators pointing at one concept are treated as one target.
                java.util.HashSet hrefs = new java.util.HashSet();
                for (int i = 0; i < locators.size(); i++)
                {
                    if (java.lang.String.instancehelper_equalsIgnoreCase(namespaceUri, ((Locator)locators.get(i)).GetNamespaceUri()))
                    {
                        hrefs.add(((Locator)locators.get(i)).GetHref());
                    }
                }
                for (int i = 0; i < arcs.size(); i++)
                {
                    Arc2 other = (Arc2)arcs.get(i);
                    // A partner must point at one of those locators, carry a weight ending in
                    // periodEndLabel and share the start arc's GetRole() value, ignoring case. The
                    // start arc itself never qualifies, because its weight ends in
                    // periodStartLabel.
                    if (hrefs.contains(other.GetHref()) && java.lang.String.instancehelper_endsWith(other.GetWeight(), "periodEndLabel") && java.lang.String.instancehelper_equalsIgnoreCase(arc.GetRole(), other.GetRole()))
                    {
                        // index is reused for the locator matching arc.GetRole(). When that is -1
                        // the loop moves on to the next candidate partner instead of returning.
                        index = locators.indexOf(new Locator(arc.GetRole()));
                        if (index != -1)
                        {
                            namespaceUri = ((Locator)locators.get(index)).GetNamespaceUri();
                            for (int j = 0; j < this.localDao.SchemaDocuments().size(); j++)
                            {
                                // The concept name is the text after the first '#' of the
                                // namespace URI. For "a.xsd#Cash" the lookup key is "Cash". With
                                // no '#', indexOf gives -1, the substring starts at 0 and the
                                // whole string is used.
                                index = ((Document)this.localDao.SchemaDocuments().get(j)).Elements().indexOf(new ConceptItem(java.lang.String.instancehelper_substring(namespaceUri, java.lang.String.instancehelper_indexOf(namespaceUri, "#") + 1)));
                                if (index != -1)
                                {
                                    // The first schema document that holds the concept decides. A
                                    // GetNamespaceUri() of exactly "true" gives 0, any other value
                                    // gives 1, and no later document is consulted.
                                    if (java.lang.String.instancehelper_equals(((ConceptItem)((Document)this.localDao.SchemaDocuments().get(j)).Elements().get(index)).GetNamespaceUri(), "true"))
                                    {
                                        log.log(org.apache.log4j.Level.INFO, "Exiting chkBestPracticeCondition2,  of ExtendedLinkValidator.");
                                        return 0;
                                    }
                                    log.log(org.apache.log4j.Level.INFO, "Exiting chkBestPracticeCondition2,  of ExtendedLinkValidator.");
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkBestPracticeCondition2,  of ExtendedLinkValidator.");
            // Reached when the target locator, a qualifying periodEndLabel partner, the from-side
            // locator or the concept could not be found, so a missing piece counts as a failure.
            return 1;
        }

        /// <summary>
        /// Returns 0 for pass and 1 for fail. Besides the link, the only input is
        /// SchemaDocuments(), whose RoleTypes() entries are cast to Context and read through
        /// GetScheme() and GetIdentifier().
        /// </summary>
        private int CheckId(ExtendedLink link)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
            // A link whose role equals the standard link role passes. Any other value passes only
            // if some candidate document's resources declare it with a non-empty identifier.
            if (!java.lang.String.instancehelper_equals(link.GetRoleUri(), "http://www.xbrl.org/2003/role/link"))
            {
                java.util.List documents = this.localDao.SchemaDocuments();
                for (int i = 0; i < documents.size(); i++)
                {
                    java.util.List contexts = ((Document)documents.get(i)).RoleTypes();
                    for (int j = 0; j < contexts.size(); j++)
                    {
                        // GetScheme() must equal the link role exactly and case-sensitively, and
                        // the entry's identifier must not be empty. The first such entry in any
                        // schema document ends the search.
                        if (java.lang.String.instancehelper_equals(link.GetRoleUri(), ((Context)contexts.get(j)).GetScheme()) && !java.lang.String.instancehelper_equals(((Context)contexts.get(j)).GetIdentifier(), ""))
                        {
                            log.log(org.apache.log4j.Level.INFO, "Exiting chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
                            return 0;
                        }
                    }
                }
                log.log(org.apache.log4j.Level.INFO, "Exiting chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
                // No schema document declares the role with an identifier. The XBRL pass then
                // records xbrl_extendedLink_1 and goes on to the type and roleRef checks.
                return 1;
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkID, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 as soon as any link in the definition has an element name different from this link's.
        /// The caller therefore reports every link of a mixed document.
        /// </summary>
        private int CheckEdgarExtendedTypeLabel(ExtendedLink link, ConceptDefinition definition)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkEdgarExtendedTypeLabel,  of ExtendedLinkValidator.");
            // Every sibling is compared with this link, including the link itself, which always
            // matches. An empty GetParents() list gives 0. In a document holding a
            // presentationLink and a calculationLink, both links return 1.
            for (int i = 0; i < definition.GetParents().size(); i++)
            {
                if (!java.lang.String.instancehelper_equals(link.GetElementName(), ((ExtendedLink)definition.GetParents().get(i)).GetElementName()))
                {
                    log.log(org.apache.log4j.Level.INFO, "Exiting chkEdgarExtendedTypeLabel,  of ExtendedLinkValidator.");
                    return 1;
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkEdgarExtendedTypeLabel,  of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Merges arcs from all links in the definition that share link.GetRoleUri(). Reports a self-loop
        /// for every arc whose two ends are equal. The first repeated non-prohibited pair returns 1
        /// after one frta_distinctArc entry.
        /// </summary>
        private int CheckFrtaArcDistinct(ExtendedLink link, ConceptDefinition definition, java.util.TreeMap errors)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkfrtaarcdistict, with ExtendedLink parameter, of ExtendedLinkValidator.");
            java.util.ArrayList arcs = new java.util.ArrayList();
            // Links are matched on exact role equality. The merged pool always includes link's own
            // arcs, and two same-role calculation links in one document share a single pool.
            for (int i = 0; i < definition.GetParents().size(); i++)
            {
                if (java.lang.String.instancehelper_equals(((ExtendedLink)definition.GetParents().get(i)).GetRoleUri(), link.GetRoleUri()))
                {
                    arcs.addAll((java.util.Collection)((ExtendedLink)definition.GetParents().get(i)).GetArcDetails());
                }
            }
            for (int i = 0; i < arcs.size(); i++)
            {
                Arc2 arc = (Arc2)arcs.get(i);
                // GetRole() is the arc's from side and GetHref() its to side, as the message text
                // shows. The self-loop test runs before the prohibited test, so a prohibited
                // self-loop is reported too. That entry uses the arc's own GetLine() rather than
                // the link's line.
                if (java.lang.String.instancehelper_equals(arc.GetRole(), arc.GetHref()))
                {
                    ErrorModel.AddErrorCode("frta_3.3.6", errors, new java.lang.StringBuilder("From = ").append(arc.GetRole()).append(" To = ").append(arc.GetHref()).append(" ExtendedLink role = ").append(link.GetRoleUri()).append("!!").append(arc.GetLine()).toString());
                }
                if (java.lang.String.instancehelper_equals(arc.GetTitle(), "prohibited"))
                {
                    continue;
                }
                // Only later arcs are compared, so each unordered pair is seen once, and the later
                // member must not be prohibited either. For three identical arcs A, B and C, one
                // entry is recorded for A and B and the method returns at once.
                for (int j = i + 1; j < arcs.size(); j++)
                {
                    Arc2 other = (Arc2)arcs.get(j);
                    if (java.lang.String.instancehelper_equals(arc.GetRole(), other.GetRole()) && java.lang.String.instancehelper_equals(arc.GetHref(), other.GetHref()) && !java.lang.String.instancehelper_equals(other.GetTitle(), "prohibited"))
                    {
                        ErrorModel.AddErrorCode("frta_distinctArc", errors, new java.lang.StringBuilder("From = ").append(other.GetRole()).append(" To = ").append(other.GetHref()).append(" ExtendedLink role = ").append(link.GetRoleUri()).append("!!").append(link.GetLineNumber()).toString());
                        log.log(org.apache.log4j.Level.INFO, "Exiting chkfrtaarcdistict, with ExtendedLink parameter, of ExtendedLinkValidator.");
                        return 1;
                    }
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkfrtaarcdistict, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Counts the distinct arcroles (GetType()) used inside one link. When there are two or
        /// more, it records one frta_3.1.7 entry per distinct value. The return value is always 0,
        /// so results reach the caller only through errors.
        /// </summary>
        private int CheckFrtaArc(ExtendedLink link, string key, java.util.TreeMap errors)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkfrtaarc, with ExtendedLink parameter, of ExtendedLinkValidator.");
            java.util.HashSet arcTypes = new java.util.HashSet();
            java.util.ArrayList arcs = link.GetArcDetails();
            // Element names are tested with Contains, so a prefixed name such as
            // "link:definitionLink" takes the dimensional branch below.
            if (!link.GetElementName().Contains("definitionLink"))
            {
                for (int i = 0; i < arcs.size(); i++)
                {
                    // The HashSet keeps one copy of each arcrole, so twenty summation-item arcs
                    // count as a single value and never trigger the check on their own.
                    arcTypes.add(((Arc2)arcs.get(i)).GetType());
                }
                if (arcTypes.size() > 1)
                {
                    // Copying the set to a list gives indexed access, and the entry order follows
                    // HashSet iteration, which is not fixed. A link using arcroles X and Y gets
                    // two entries, "2 - role,X!!line" and "2 - role,Y!!line".
                    java.util.ArrayList distinctTypes = new java.util.ArrayList();
                    distinctTypes.addAll((java.util.Collection)arcTypes);
                    for (int i = 0; i < distinctTypes.size(); i++)
                    {
                        ErrorModel.AddErrorCode("frta_3.1.7", errors, new java.lang.StringBuilder(java.lang.String.valueOf(distinctTypes.size())).append(" - ").append(link.GetRoleUri()).append(",").append((string)distinctTypes.get(i)).append("!!").append(link.GetLineNumber()).toString());
                    }
                }
            }
            else
            {
                // The six dimensional arcroles are left out of the count. A definition link that
                // mixes them with one other arcrole passes, while two non-dimensional arcroles
                // still fail.
                java.util.ArrayList dimensionArcRoles = new java.util.ArrayList();
                dimensionArcRoles.add("http://xbrl.org/int/dim/arcrole/hypercube-dimension");
                dimensionArcRoles.add("http://xbrl.org/int/dim/arcrole/dimension-domain");
                dimensionArcRoles.add("http://xbrl.org/int/dim/arcrole/dimension-default");
                dimensionArcRoles.add("http://xbrl.org/int/dim/arcrole/domain-member");
                dimensionArcRoles.add("http://xbrl.org/int/dim/arcrole/all");
                dimensionArcRoles.add("http://xbrl.org/int/dim/arcrole/notAll");
                for (int i = 0; i < arcs.size(); i++)
                {
                    // ArrayList.contains compares with equals, so an arcrole must match one of the
                    // six strings exactly, including case, to be left out.
                    if (!dimensionArcRoles.contains(((Arc2)arcs.get(i)).GetType()))
                    {
                        arcTypes.add(((Arc2)arcs.get(i)).GetType());
                    }
                }
                if (arcTypes.size() > 1)
                {
                    java.util.ArrayList distinctTypes = new java.util.ArrayList();
                    distinctTypes.addAll((java.util.Collection)arcTypes);
                    for (int i = 0; i < distinctTypes.size(); i++)
                    {
                        ErrorModel.AddErrorCode("frta_3.1.7", errors, new java.lang.StringBuilder(java.lang.String.valueOf(distinctTypes.size())).append(" - ").append(link.GetRoleUri()).append(",").append((string)distinctTypes.get(i)).append("!!").append(link.GetLineNumber()).toString());
                    }
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkfrtaarc, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Reports arcs whose ordering values clash across all same-role links of one document.
        /// </summary>
        private string CheckFrtaOrder(ExtendedLink link, java.util.List links, java.util.TreeMap errors)
        {
            // Returns the constant "2" on every path, and ValidateExtendedLink ignores it. Each
            // same-role link in a document triggers its own call over the same merged pool, so one
            // clash can be recorded once per such link, each time with that link's line number.
            log.log(org.apache.log4j.Level.INFO, "Entering chkfrtaorder, with ExtendedLink parameter, of ExtendedLinkValidator.");
            java.util.ArrayList arcs = new java.util.ArrayList();
            java.util.ArrayList locators = new java.util.ArrayList();
            for (int i = 0; i < links.size(); i++)
            {
                if (java.lang.String.instancehelper_equals(((ExtendedLink)links.get(i)).GetRoleUri(), link.GetRoleUri()))
                {
                    arcs.addAll((java.util.Collection)((ExtendedLink)links.get(i)).GetArcDetails());
                    locators.addAll((java.util.Collection)((ExtendedLink)links.get(i)).getLocNames());
                }
            }
            // Reference links are not checked for ordering. Arcs and locators are still merged
            // from every link in the document that shares link.GetRoleUri().
            if (!link.GetElementName().Contains("referenceLink"))
            {
                int count = 0;
                // Single-arc case: the lone arc has no partner to clash with. Instead, locators
                // whose href equals the arc's to side are counted, and two or more give one
                // frta_extendedlink_1 entry carrying the arc's order value from GetPrefix().
                if (arcs.size() == 1)
                {
                    for (int i = 0; i < locators.size(); i++)
                    {
                        if (java.lang.String.instancehelper_equals(((Locator)locators.get(i)).GetHref(), ((Arc2)arcs.get(0)).GetHref()))
                        {
                            count++;
                        }
                    }
                    if (count > 1)
                    {
                        ErrorModel.AddErrorCode("frta_extendedlink_1", errors, new java.lang.StringBuilder("order = ").append(((Arc2)arcs.get(0)).GetPrefix()).append(" ").append(((Arc2)arcs.get(0)).GetHref()).append("!!").append(link.GetLineNumber()).toString());
                    }
                }
                // The last arc never starts a group because it has no later arc to pair with.
                // Prohibited arcs never start a group either.
                for (int i = 0; i < arcs.size() - 1; i++)
                {
                    Arc2 arc = (Arc2)arcs.get(i);
                    if (java.lang.String.instancehelper_equals(arc.GetTitle(), "prohibited"))
                    {
                        continue;
                    }
                    // Each starting arc opens a fresh group. hrefs and orders are filled in step,
                    // so orders.get(j) always belongs to hrefs.get(j).
                    int duplicates = 0;
                    java.util.ArrayList hrefs = new java.util.ArrayList();
                    java.util.ArrayList orders = new java.util.ArrayList();
                    string type = arc.GetType();
                    hrefs.add(arc.GetHref());
                    orders.add(arc.GetPrefix());
                    // The inner bound and the arcs read both come from the merged list of every
                    // link sharing link.GetRoleUri().
                    for (int j = i + 1; j < arcs.size(); j++)
                    {
                        Arc2 other = (Arc2)arcs.get(j);
                        // Group members share the starting arc's from side (GetRole()) and arcrole
                        // (GetType()), and are not prohibited. Arcs from other sources or of other
                        // arcroles never clash with this one.
                        if (java.lang.String.instancehelper_equals(arc.GetRole(), other.GetRole()) && !java.lang.String.instancehelper_equals(other.GetTitle(), "prohibited") && java.lang.String.instancehelper_equals(type, other.GetType()))
                        {
                            hrefs.add(other.GetHref());
                            orders.add(other.GetPrefix());
                        }
                    }
                    if (orders.size() > 0)
                    {
                        // Empty order values never count as clashes. For a group with orders [1,
                        // 1, 2] and targets A, B and C, j = 0 finds k = 1 and records "order = 1
                        // A;B!!line".
                        for (int j = 0; j < orders.size() - 1; j++)
                        {
                            if (!java.lang.String.instancehelper_equals((string)orders.get(j), ""))
                            {
                                string sameOrderHrefs = (string)hrefs.get(j);
                                for (int k = j + 1; k < orders.size(); k++)
                                {
                                    // Strings are compared exactly, so "1" and "1.0" do not clash.
                                    // duplicates is reset after each report, so each j gets its
                                    // own entry. Orders [1, 1, 1] give "A;B;C" at j = 0 and "B;C"
                                    // at j = 1, and the group started at B records "B;C" again.
                                    if (java.lang.String.instancehelper_equals((string)orders.get(j), orders.get(k)))
                                    {
                                        sameOrderHrefs = new java.lang.StringBuilder(java.lang.String.valueOf((object)sameOrderHrefs)).append(";").append((string)hrefs.get(k)).toString();
                                        duplicates++;
                                    }
                                }
                                if (duplicates > 0)
                                {
                                    ErrorModel.AddErrorCode("frta_extendedlink_1", errors, new java.lang.StringBuilder("order = ").append((string)orders.get(j)).append(" ").append(sameOrderHrefs).append("!!").append(link.GetLineNumber()).toString());
                                    duplicates = 0;
                                }
                            }
                        }
                    }
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkFRTAOrder, with ExtendedLink parameter, of ExtendedLinkValidator.");
            arcs.clear();
            locators.clear();
            return "2";
        }

        /// <summary>
        /// Returns 1 as soon as any link's element name has a prefix before its first ':' other
        /// than "link". Unprefixed names and "link:" names pass, and a null GetParents() gives 0.
        /// For "gen:link" the prefix is "gen", so the result is 1.
        /// </summary>
        private int CheckFrtaExtendedTypeLinkbase(ConceptDefinition definition)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
            if (definition.GetParents() != null)
            {
                for (int i = 0; i < definition.GetParents().size(); i++)
                {
                    string linkName = ((ExtendedLink)definition.GetParents().get(i)).GetElementName();
                    if (linkName.Contains(":") && !java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(linkName, 0, java.lang.String.instancehelper_indexOf(linkName, ":")), "link"))
                    {
                        log.log(org.apache.log4j.Level.INFO, "Exiting chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
                        return 1;
                    }
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chk_frtaextdtypelb, with LinkBaseDocument parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 for an empty role or the literal text "NULL", and 0 for any other string,
        /// including one made only of spaces.
        /// </summary>
        private int CheckEdgarExtendedLinkRole(string role)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkEDGAARextendedlinkrole,  of ExtendedLinkValidator.");
            if (java.lang.String.instancehelper_equals(role, "") || java.lang.String.instancehelper_equals(role, "NULL") || java.lang.String.instancehelper_isEmpty(role))
            {
                log.log(org.apache.log4j.Level.INFO, "Exiting chkEDGAARextendedlinkrole,  of ExtendedLinkValidator.");
                return 1;
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkEDGAARextendedlinkrole,  of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Compares instance facts for an essence concept and its aliases, and returns 1 when two
        /// related facts disagree in unit, rounded value or text. Facts are matched by local name,
        /// the text after the first ':', against GetCode() of the ConceptItem behind a locator
        /// whose href is essenceHref or one of aliasHrefs. Only CheckEssenceAlias calls it.
        /// </summary>
        private int CheckInInstance(string essenceHref, QueryContext context, java.util.List aliasHrefs, java.util.List locators)
        {
            log.log(org.apache.log4j.Level.INFO, "Exiting chkInInstance method, of ExtendedLinkValidator.");
            java.util.ArrayList matches = new java.util.ArrayList();
            double firstValue = 0f;
            double secondValue = 0f;
            // The loops nest aliases, facts and locators. A fact matching the essence locator is
            // therefore added once per alias and once per matching locator, so matches can hold
            // one index several times. An adjacent pair of equal indices compares a fact with
            // itself and finds no difference.
            for (int i = 0; i < aliasHrefs.size(); i++)
            {
                for (int j = 0; j < context.Facts().size(); j++)
                {
                    for (int k = 0; k < locators.size(); k++)
                    {
                        Locator locator = (Locator)locators.get(k);
                        string elementName = ((Element)context.Facts().get(j)).GetName();
                        if (java.lang.String.instancehelper_equals(locator.GetHref(), essenceHref))
                        {
                            if (java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(elementName, java.lang.String.instancehelper_indexOf(elementName, ":") + 1), locator.GetDocument().GetCode()))
                            {
                                matches.add(java.lang.Integer.valueOf(j));
                            }
                        }
                        else if (java.lang.String.instancehelper_equals(locator.GetHref(), aliasHrefs.get(i)) && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(elementName, java.lang.String.instancehelper_indexOf(elementName, ":") + 1), locator.GetDocument().GetCode()))
                        {
                            matches.add(java.lang.Integer.valueOf(j));
                        }
                    }
                }
            }
            if (matches.size() > 0)
            {
                // Matches are compared in consecutive pairs (0-1, 1-2, …). The first differing
                // pair returns 1. A pair that is neither linked through DuplicateContexts() nor equal in local
                // name returns 0 immediately, and the remaining pairs are not checked.
                for (int i = 0; i < matches.size(); i++)
                {
                    // The guard limits the work to indices with a successor, so the last index
                    // serves only as the second member of the previous pair. A single match
                    // compares nothing, and the method returns 0.
                    if (matches.size() > 1 && i + 1 < matches.size())
                    {
                        Element first = (Element)context.Facts().get(((java.lang.Integer)matches.get(i)).intValue());
                        Element second = (Element)context.Facts().get(((java.lang.Integer)matches.get(i + 1)).intValue());
                        // Two facts count as the same concept when DuplicateContexts() holds "a$b" in either
                        // order, or when their local names are equal.
                        if (context.DuplicateContexts().contains(new java.lang.StringBuilder(java.lang.String.valueOf((object)first.GetLocalName())).append("$").append(second.GetLocalName()).toString()) || context.DuplicateContexts().contains(new java.lang.StringBuilder(java.lang.String.valueOf((object)second.GetLocalName())).append("$").append(first.GetLocalName()).toString()) || java.lang.String.instancehelper_equals(first.GetLocalName(), second.GetLocalName()))
                        {
                            // GetContent() is compared with GetUnitId(), so it serves as the
                            // fact's unit reference. If either value has no matching unit, nothing
                            // returns here and the value comparison below still runs.
                            if (!java.lang.String.instancehelper_equals(first.GetContent(), second.GetContent()))
                            {
                                for (int j = 0; j < context.Units().size(); j++)
                                {
                                    // The nested loops pair every unit whose id matches the first
                                    // fact with every unit whose id matches the second. When ids
                                    // repeat in Units(), each combination is compared.
                                    Unit firstUnit = (Unit)context.Units().get(j);
                                    if (java.lang.String.instancehelper_equals(firstUnit.GetUnitId(), first.GetContent()))
                                    {
                                        for (int k = 0; k < context.Units().size(); k++)
                                        {
                                            Unit secondUnit = (Unit)context.Units().get(k);
                                            if (java.lang.String.instancehelper_equals(secondUnit.GetUnitId(), second.GetContent()))
                                            {
                                                // The measure lists are compared one way with
                                                // containsAll: the first unit's GetMeasure1() and
                                                // GetMeasure2() must contain all of the second's.
                                                // Failing that returns 1. Passing it still needs
                                                // equal GetNumerator() and GetDenominator() strings.
                                                if (firstUnit.GetMeasure1().containsAll((java.util.Collection)secondUnit.GetMeasure1()) && firstUnit.GetMeasure2().containsAll((java.util.Collection)secondUnit.GetMeasure2()))
                                                {
                                                    if (!java.lang.String.instancehelper_equals(firstUnit.GetDenominator(), secondUnit.GetDenominator()) || !java.lang.String.instancehelper_equals(firstUnit.GetNumerator(), secondUnit.GetNumerator()))
                                                    {
                                                        return 1;
                                                    }
                                                }
                                                else
                                                {
                                                    return 1;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Rounded comparison applies only when both facts have a non-empty
                            // GetPrefix() and both GetValue() results are "decimals". Otherwise
                            // the raw GetText() strings must match exactly, so "1000" and "1000.0"
                            // differ and return 1.
                            if (!java.lang.String.instancehelper_equals(first.GetPrefix(), "") && !java.lang.String.instancehelper_equals(second.GetPrefix(), "") && java.lang.String.instancehelper_equals(first.GetValue(), "decimals") && java.lang.String.instancehelper_equals(second.GetValue(), "decimals"))
                            {
                                // Converts the decimals attribute into a power-of-ten scale. The
                                // sign is kept: "-3" gives 10^-3 and "3" gives 10^3, and "INF"
                                // gives 1. Integer.parseInt throws on any other text, and the
                                // caller's catch absorbs that.
                                double firstScale = java.lang.String.instancehelper_equals(first.GetPrefix(), "INF") ? 1d : java.lang.Math.pow(10d, (double)java.lang.Integer.parseInt(first.GetPrefix()));
                                double secondScale = java.lang.String.instancehelper_equals(second.GetPrefix(), "INF") ? 1d : java.lang.Math.pow(10d, (double)java.lang.Integer.parseInt(second.GetPrefix()));
                                if (!java.lang.String.instancehelper_equals(first.GetPrefix(), "INF") && !java.lang.String.instancehelper_equals(second.GetPrefix(), "INF"))
                                {
                                    // Both values are rounded at their own scale before the exact
                                    // double comparison. With decimals 2 and text "12.345",
                                    // firstValue is round(12.345 * 100) / 100.
                                    firstValue = java.lang.Math.round(java.lang.Double.parseDouble(first.GetText()) * firstScale) / firstScale;
                                    // With decimals "-3" and text "12500", 12500 × 0.001 = 12.5,
                                    // Math.round gives 13, and dividing by 0.001 gives about
                                    // 13000. Text "13400" also rounds to 13 and gives the same
                                    // result, so the two facts compare equal.
                                    secondValue = java.lang.Math.round(java.lang.Double.parseDouble(second.GetText()) * secondScale) / secondScale;
                                }
                                else if (java.lang.String.instancehelper_equals(first.GetPrefix(), "INF") && !java.lang.String.instancehelper_equals(second.GetPrefix(), "INF"))
                                {
                                    // Only the side without INF is rounded, and the INF side keeps
                                    // its full parsed value. Text "12.34" at INF against "12.3" at
                                    // decimals 1 gives 12.34 and 12.3, so 1 is returned.
                                    firstValue = java.lang.Double.parseDouble(first.GetText());
                                    secondValue = java.lang.Math.round(java.lang.Double.parseDouble(second.GetText()) * secondScale) / secondScale;
                                }
                                else if (!java.lang.String.instancehelper_equals(first.GetPrefix(), "INF") && java.lang.String.instancehelper_equals(second.GetPrefix(), "INF"))
                                {
                                    firstValue = java.lang.Math.round(java.lang.Double.parseDouble(first.GetText()) * firstScale) / firstScale;
                                    secondValue = java.lang.Double.parseDouble(second.GetText());
                                }
                                if (firstValue != secondValue)
                                {
                                    return 1;
                                }
                            }
                            else if (!java.lang.String.instancehelper_equals(first.GetText(), second.GetText()))
                            {
                                return 1;
                            }
                        }
                        else
                        {
                            return 0;
                        }
                    }
                }
            }
            else
            {
                // When no top-level variable matched, the children of each record in Tuples()
                // are searched instead. In this branch, an unrelated pair returns 1 rather than 0,
                // and differing content returns 1 without comparing units.
                for (int i = 0; i < context.Tuples().size(); i++)
                {
                    // Each entry of Tuples() is read as an Element, and only its direct
                    // GetChildren() are searched. Elements nested more deeply are not visited.
                    java.util.List children = ((Element)context.Tuples().get(i)).GetChildren();
                    matches.clear();
                    for (int j = 0; j < children.size(); j++)
                    {
                        for (int k = 0; k < aliasHrefs.size(); k++)
                        {
                            for (int m = 0; m < locators.size(); m++)
                            {
                                Locator locator = (Locator)locators.get(m);
                                string elementName = ((Element)children.get(j)).GetName();
                                if (java.lang.String.instancehelper_equals(locator.GetHref(), essenceHref))
                                {
                                    if (java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(elementName, java.lang.String.instancehelper_indexOf(elementName, ":") + 1), locator.GetDocument().GetCode()))
                                    {
                                        matches.add(java.lang.Integer.valueOf(j));
                                    }
                                }
                                else if (java.lang.String.instancehelper_equals(locator.GetHref(), aliasHrefs.get(k)) && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(elementName, java.lang.String.instancehelper_indexOf(elementName, ":") + 1), locator.GetDocument().GetCode()))
                                {
                                    matches.add(java.lang.Integer.valueOf(j));
                                }
                            }
                        }
                    }
                    // matches is cleared at the start of each record, so only indices gathered
                    // under this record are applied to its children.
                    for (int j = 0; j < matches.size(); j++)
                    {
                        if (matches.size() > 1 && j + 1 < matches.size())
                        {
                            Element first = (Element)children.get(((java.lang.Integer)matches.get(j)).intValue());
                            Element second = (Element)children.get(((java.lang.Integer)matches.get(j + 1)).intValue());
                            if (context.DuplicateContexts().contains(new java.lang.StringBuilder(java.lang.String.valueOf((object)first.GetLocalName())).append("$").append(second.GetLocalName()).toString()) || context.DuplicateContexts().contains(new java.lang.StringBuilder(java.lang.String.valueOf((object)second.GetLocalName())).append("$").append(first.GetLocalName()).toString()) || java.lang.String.instancehelper_equals(first.GetLocalName(), second.GetLocalName()))
                            {
                                if (!java.lang.String.instancehelper_equals(first.GetContent(), second.GetContent()))
                                {
                                    return 1;
                                }
                                if (!java.lang.String.instancehelper_equals(first.GetPrefix(), "") && !java.lang.String.instancehelper_equals(second.GetPrefix(), "") && java.lang.String.instancehelper_equals(first.GetValue(), "decimals") && java.lang.String.instancehelper_equals(second.GetValue(), "decimals"))
                                {
                                    // Same scaling and rounding as in the top-level branch. Here
                                    // the pair is only reached after equal GetContent() values,
                                    // since differing content has already returned 1.
                                    double firstScale = java.lang.String.instancehelper_equals(first.GetPrefix(), "INF") ? 1d : java.lang.Math.pow(10d, (double)java.lang.Integer.parseInt(first.GetPrefix()));
                                    double secondScale = java.lang.String.instancehelper_equals(second.GetPrefix(), "INF") ? 1d : java.lang.Math.pow(10d, (double)java.lang.Integer.parseInt(second.GetPrefix()));
                                    if (!java.lang.String.instancehelper_equals(first.GetPrefix(), "INF") && !java.lang.String.instancehelper_equals(second.GetPrefix(), "INF"))
                                    {
                                        firstValue = java.lang.Math.round(java.lang.Double.parseDouble(first.GetText()) * firstScale) / firstScale;
                                        secondValue = java.lang.Math.round(java.lang.Double.parseDouble(second.GetText()) * secondScale) / secondScale;
                                    }
                                    else if (java.lang.String.instancehelper_equals(first.GetPrefix(), "INF") && !java.lang.String.instancehelper_equals(second.GetPrefix(), "INF"))
                                    {
                                        firstValue = java.lang.Double.parseDouble(first.GetText());
                                        secondValue = java.lang.Math.round(java.lang.Double.parseDouble(second.GetText()) * secondScale) / secondScale;
                                    }
                                    else if (!java.lang.String.instancehelper_equals(first.GetPrefix(), "INF") && java.lang.String.instancehelper_equals(second.GetPrefix(), "INF"))
                                    {
                                        firstValue = java.lang.Math.round(java.lang.Double.parseDouble(first.GetText()) * firstScale) / firstScale;
                                        secondValue = java.lang.Double.parseDouble(second.GetText());
                                    }
                                    if (firstValue != secondValue)
                                    {
                                        return 1;
                                    }
                                }
                                else if (!java.lang.String.instancehelper_equals(first.GetText(), second.GetText()))
                                {
                                    return 1;
                                }
                            }
                            else
                            {
                                return 1;
                            }
                        }
                    }
                }
            }
            // Reached when no adjacent pair differed, when fewer than two facts matched, or when
            // no tuple child matched at all. Missing facts therefore count as a pass.
            log.log(org.apache.log4j.Level.INFO, "Exiting chkInInstance method, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns the to sides (GetHref()) of every arc whose from side equals role, in arc order,
        /// keeping duplicates. The result is never null and is empty when no arc starts at role.
        /// </summary>
        private java.util.List GetLabelList(string role, java.util.List arcs)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering getLabelList,  of ExtendedLinkValidator.");
            java.util.ArrayList labels = new java.util.ArrayList();
            for (int i = 0; i < arcs.size(); i++)
            {
                if (java.lang.String.instancehelper_equals(role, ((Arc2)arcs.get(i)).GetRole()))
                {
                    labels.add(((Arc2)arcs.get(i)).GetHref());
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting getLabelList,  of ExtendedLinkValidator.");
            return labels;
        }

        /// <summary>
        /// Checks that percent, shares and per-share concepts used in one presentation link have
        /// labels whose text carries matching unit wording, in the role named by the concept's arc
        /// weight. It always returns 0. Each failure is recorded as bestPractice_10 with the
        /// concept's namespace URI and the presentation link's line.
        /// </summary>
        private int CheckBestPracticeCondition10(java.util.List locators, java.util.List arcs, java.util.TreeMap errors, int line)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkBestPracticeCondition10,  of ExtendedLinkValidator.");
            java.util.ArrayList shares = new java.util.ArrayList();
            java.util.ArrayList percents = new java.util.ArrayList();
            java.util.ArrayList perShares = new java.util.ArrayList();
            // weights keeps the non-empty arc weight found for each concept while scanning. Label
            // resources are then matched against that concept's own value.
            string weight = null;
            java.util.HashMap weights = new java.util.HashMap();
            for (int i = 0; i < locators.size(); i++)
            {
                Locator locator = (Locator)locators.get(i);
                // The concept name is the text after the first '#'. With no '#' the whole
                // namespace URI is used as the lookup key.
                string name = java.lang.String.instancehelper_substring(locator.GetNamespaceUri(), java.lang.String.instancehelper_indexOf(locator.GetNamespaceUri(), "#") + 1);
                // Arc equality, as used by indexOf, decides which arc belongs to the locator, and
                // only the first such arc is read. Locators with no arc or with an empty weight
                // are left out of every later check.
                int arcIndex = arcs.indexOf(new Arc2(locator.GetHref()));
                if (arcIndex != -1 && !java.lang.String.instancehelper_equals(((Arc2)arcs.get(arcIndex)).GetWeight(), ""))
                {
                    weight = ((Arc2)arcs.get(arcIndex)).GetWeight();
                    // weights is keyed by namespace URI, so if a concept is seen twice, the later
                    // weight replaces the earlier one.
                    weights.put(locator.GetNamespaceUri(), weight);
                    // Every schema document is searched. A concept declared in two documents is
                    // added to its list twice and later checked, and possibly reported, twice.
                    for (int j = 0; j < this.localDao.SchemaDocuments().size(); j++)
                    {
                        int itemIndex = ((Document)this.localDao.SchemaDocuments().get(j)).Elements().indexOf(new ConceptItem(name));
                        if (itemIndex != -1)
                        {
                            string type = ((ConceptItem)((Document)this.localDao.SchemaDocuments().get(j)).Elements().get(itemIndex)).GetSubstitutionGroup();
                            // Both prefixed and bare type names are accepted. Here the comparison
                            // is case-sensitive, while CheckBestPracticeCondition6 ignores case.
                            if (java.lang.String.instancehelper_equals(type, "xbrli:sharesItemType") || java.lang.String.instancehelper_equals(type, "sharesItemType"))
                            {
                                shares.add(locator.GetNamespaceUri());
                            }
                            else if (java.lang.String.instancehelper_equals(type, "us-types:percentItemType") || java.lang.String.instancehelper_equals(type, "percentItemType"))
                            {
                                percents.add(locator.GetNamespaceUri());
                            }
                            else if (java.lang.String.instancehelper_equals(type, "us-types:perShareItemType") || java.lang.String.instancehelper_equals(type, "perShareItemType"))
                            {
                                perShares.add(locator.GetNamespaceUri());
                            }
                        }
                    }
                }
            }
            // Each percent concept is checked against every label link in every linkbase document,
            // not only the document that holds the presentation link.
            for (int i = 0; i < percents.size(); i++)
            {
                for (int j = 0; j < this.localDao.LinkbaseDocuments().size(); j++)
                {
                    for (int k = 0; k < ((ConceptDefinition)this.localDao.LinkbaseDocuments().get(j)).GetParents().size(); k++)
                    {
                        ExtendedLink link = (ExtendedLink)((ConceptDefinition)this.localDao.LinkbaseDocuments().get(j)).GetParents().get(k);
                        if (link.GetElementName().Contains("labelLink"))
                        {
                            // The label link's locator for the concept supplies, through
                            // GetHref(), the label that arcs start from. GetLabelList then yields
                            // the label resources those arcs point to, which are looked up in
                            // GetSnippetDetails().
                            int locatorIndex = link.getLocNames().indexOf(new Locator((string)percents.get(i)));
                            if (locatorIndex != -1)
                            {
                                string role = ((Locator)link.getLocNames().get(locatorIndex)).GetHref();
                                java.util.List labels = this.GetLabelList(role, link.GetArcDetails());
                                if (labels != null)
                                {
                                    for (int m = 0; m < labels.size(); m++)
                                    {
                                        int refIndex = link.GetSnippetDetails().indexOf(new ConceptRef((string)labels.get(m)));
                                        // Only a label resource whose Value() equals the weight
                                        // recorded for this concept is tested. A concept with no
                                        // label in that role is never reported.
                                        if (refIndex != -1 && java.lang.String.instancehelper_equals(((ConceptRef)link.GetSnippetDetails().get(refIndex)).Value(), (string)weights.get(percents.get(i))))
                                        {
                                            string labelText = ((ConceptRef)link.GetSnippetDetails().get(refIndex)).Key();
                                            // The test is a case-sensitive substring match. "Tax
                                            // Rate (in hundredths)" passes, while "Tax Rate" and
                                            // "Tax Rate (In Hundredths)" are both reported.
                                            if (!labelText.Contains("in hundredths"))
                                            {
                                                ErrorModel.AddErrorCode("bestPractice_10", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)(string)percents.get(i))).append("!!").append(line).toString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Shares labels are checked whenever there are shares concepts.
            if (shares.size() > 0)
            {
                for (int i = 0; i < shares.size(); i++)
                {
                    for (int j = 0; j < this.localDao.LinkbaseDocuments().size(); j++)
                    {
                        for (int k = 0; k < ((ConceptDefinition)this.localDao.LinkbaseDocuments().get(j)).GetParents().size(); k++)
                        {
                            ExtendedLink link = (ExtendedLink)((ConceptDefinition)this.localDao.LinkbaseDocuments().get(j)).GetParents().get(k);
                            if (link.GetElementName().Contains("labelLink"))
                            {
                                int locatorIndex = link.getLocNames().indexOf(new Locator((string)shares.get(i)));
                                if (locatorIndex != -1)
                                {
                                    string role = ((Locator)link.getLocNames().get(locatorIndex)).GetHref();
                                    java.util.List labels = this.GetLabelList(role, link.GetArcDetails());
                                    if (labels != null)
                                    {
                                        for (int m = 0; m < labels.size(); m++)
                                        {
                                            int refIndex = link.GetSnippetDetails().indexOf(new ConceptRef((string)labels.get(m)));
                                            if (refIndex != -1 && java.lang.String.instancehelper_equals(((ConceptRef)link.GetSnippetDetails().get(refIndex)).Value(), (string)weights.get(shares.get(i))))
                                            {
                                                string labelText = ((ConceptRef)link.GetSnippetDetails().get(refIndex)).Key();
                                                // Same lookup as for percent concepts. A label in
                                                // the weighted role must contain "in shares", and
                                                // "In Shares" fails because Contains is
                                                // case-sensitive.
                                                if (!labelText.Contains("in shares"))
                                                {
                                                    ErrorModel.AddErrorCode("bestPractice_10", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)(string)shares.get(i))).append("!!").append(line).toString());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Per-share labels are checked whenever there are per-share concepts.
            if (perShares.size() > 0)
            {
                for (int i = 0; i < perShares.size(); i++)
                {
                    for (int j = 0; j < this.localDao.LinkbaseDocuments().size(); j++)
                    {
                        for (int k = 0; k < ((ConceptDefinition)this.localDao.LinkbaseDocuments().get(j)).GetParents().size(); k++)
                        {
                            ExtendedLink link = (ExtendedLink)((ConceptDefinition)this.localDao.LinkbaseDocuments().get(j)).GetParents().get(k);
                            if (link.GetElementName().Contains("labelLink"))
                            {
                                int locatorIndex = link.getLocNames().indexOf(new Locator((string)perShares.get(i)));
                                if (locatorIndex != -1)
                                {
                                    string role = ((Locator)link.getLocNames().get(locatorIndex)).GetHref();
                                    java.util.List labels = this.GetLabelList(role, link.GetArcDetails());
                                    if (labels != null)
                                    {
                                        for (int m = 0; m < labels.size(); m++)
                                        {
                                            int refIndex = link.GetSnippetDetails().indexOf(new ConceptRef((string)labels.get(m)));
                                            if (refIndex != -1 && java.lang.String.instancehelper_equals(((ConceptRef)link.GetSnippetDetails().get(refIndex)).Value(), (string)weights.get(perShares.get(i))))
                                            {
                                                string labelText = ((ConceptRef)link.GetSnippetDetails().get(refIndex)).Key();
                                                // Per-share labels must contain "in dollars per
                                                // share". Each failing label adds its own entry, so
                                                // a concept with two failing labels in the weighted
                                                // role is reported twice.
                                                if (!labelText.Contains("in dollars per share"))
                                                {
                                                    ErrorModel.AddErrorCode("bestPractice_10", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)(string)perShares.get(i))).append("!!").append(line).toString());
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkBestPracticeCondition10,  of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 for an empty xlink:type, 2 for any value other than "extended", and 0 otherwise.
        /// </summary>
        private int CheckType(ExtendedLink link)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkType, with ExtendedLink parameter, of ExtendedLinkValidator.");
            // The tests run in order: empty first, then any value other than "extended". A type of
            // "Extended" differs in case and gives 2.
            if (java.lang.String.instancehelper_equals(link.GetXlinkType(), ""))
            {
                log.log(org.apache.log4j.Level.INFO, "Exiting chkType, with ExtendedLink parameter, from first if of ExtendedLinkValidator.");
                return 1;
            }
            if (!java.lang.String.instancehelper_equals(link.GetXlinkType(), "extended"))
            {
                log.log(org.apache.log4j.Level.INFO, "Exiting chkType, with ExtendedLink parameter, from second if of ExtendedLinkValidator.");
                return 2;
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkType, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Looks for two arcs in one presentation link that share start locator, end locator and
        /// weight, with the locators compared by equals. The first such pair records
        /// frta_preferredlabel and returns 1, and later pairs are not checked.
        /// </summary>
        private int CheckFrtaPreferredLabel(ExtendedLink link, string key, java.util.TreeMap errors)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkFRTAPrefferedLabel, with ExtendedLink parameter, of ExtendedLinkValidator.");
            // Any exception thrown during the scan is swallowed without logging, and the method
            // returns 0. Entries already recorded stay in errors.
            try
            {
                // With an empty arc list, size() - 1 is -1, so no pair forms and 0 is returned.
                // With one arc the outer loop also never runs.
                for (int i = 0; i < link.GetArcDetails().size() - 1; i++)
                {
                    for (int j = i + 1; j < link.GetArcDetails().size(); j++)
                    {
                        Arc2 arc = (Arc2)link.GetArcDetails().get(i);
                        Arc2 other = (Arc2)link.GetArcDetails().get(j);
                        if (arc.GetStart().equals(other.GetStart()) && arc.GetEnd().equals(other.GetEnd()) && java.lang.String.instancehelper_equals(arc.GetWeight(), other.GetWeight()))
                        {
                            ErrorModel.AddErrorCode("frta_preferredlabel", errors, new java.lang.StringBuilder("From = ").append(arc.GetRole()).append(" To = ").append(arc.GetHref()).append(" ExtendedLink role = ").append(link.GetRoleUri()).append("!!").append(link.GetLineNumber()).toString());
                            log.log(org.apache.log4j.Level.INFO, "Exiting chkfrtaprefferedlabel, with ExtendedLink parameter, of ExtendedLinkValidator.");
                            return 1;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkfrtaprefferedlabel, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 whenever the role is not the standard link role. The caller then looks for a
        /// roleRef.
        /// </summary>
        private int CheckRole(ExtendedLink link)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkRole, with ExtendedLink parameter, of ExtendedLinkValidator.");
            if (!java.lang.String.instancehelper_equals(link.GetRoleUri(), "http://www.xbrl.org/2003/role/link"))
            {
                log.log(org.apache.log4j.Level.INFO, "Exiting chkRole, with ExtendedLink parameter, from first if of ExtendedLinkValidator.");
                return 1;
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkRole, with ExtendedLink parameter, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the monetary concepts referenced by this link, or its shares concepts,
        /// show more than one distinct GetPrefix() value among their facts in the instance.
        /// Concepts are found through each locator's namespace URI, and for each concept only its
        /// first fact in Context().Facts() is read.
        /// </summary>
        private int CheckBestPracticeCondition6(ExtendedLink link)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkBestpracticeCondition6,  of ExtendedLinkValidator.");
            java.util.HashSet monetaryCodes = new java.util.HashSet();
            java.util.HashSet sharesCodes = new java.util.HashSet();
            int index;
            for (int i = 0; i < link.getLocNames().size(); i++)
            {
                string namespaceUri = ((Locator)link.getLocNames().get(i)).GetNamespaceUri();
                string name = java.lang.String.instancehelper_substring(namespaceUri, java.lang.String.instancehelper_indexOf(namespaceUri, "#") + 1);
                for (int j = 0; j < this.localDao.SchemaDocuments().size(); j++)
                {
                    index = ((Document)this.localDao.SchemaDocuments().get(j)).Elements().indexOf(new ConceptItem(name));
                    if (index != -1)
                    {
                        ConceptItem item = (ConceptItem)((Document)this.localDao.SchemaDocuments().get(j)).Elements().get(index);
                        // Type names are compared ignoring case, in both prefixed and bare form.
                        // Codes go into sets, so a concept found in several schema documents
                        // counts once.
                        if (java.lang.String.instancehelper_equalsIgnoreCase(item.GetSubstitutionGroup(), "xbrli:monetaryItemType") || java.lang.String.instancehelper_equalsIgnoreCase(item.GetSubstitutionGroup(), "monetaryItemType"))
                        {
                            monetaryCodes.add(item.GetCode());
                        }
                        else if (java.lang.String.instancehelper_equalsIgnoreCase(item.GetSubstitutionGroup(), "xbrli:sharesItemType") || java.lang.String.instancehelper_equalsIgnoreCase(item.GetSubstitutionGroup(), "sharesItemType"))
                        {
                            sharesCodes.add(item.GetCode());
                        }
                    }
                }
            }
            java.util.Iterator iterator = monetaryCodes.iterator();
            java.util.HashSet prefixes = new java.util.HashSet();
            // Without an instance context nothing is compared and the result is 0.
            if (this.localDao.Context() != null)
            {
                while (iterator.hasNext())
                {
                    // Element equality, as used by indexOf, selects only the first fact for each
                    // code. Other facts of the same concept take no part, and codes with no fact
                    // are skipped.
                    index = this.localDao.Context().Facts().indexOf(new Element((string)iterator.next()));
                    if (index != -1)
                    {
                        prefixes.add(((Element)this.localDao.Context().Facts().get(index)).GetPrefix());
                    }
                }
                // Monetary and shares concepts are judged separately. Prefixes "-3" and "-6" among
                // monetary facts give 1 even when all shares facts agree, and the shares set is
                // then never examined.
                if (prefixes.size() > 1)
                {
                    return 1;
                }
                iterator = sharesCodes.iterator();
                prefixes = new java.util.HashSet();
                while (iterator.hasNext())
                {
                    index = this.localDao.Context().Facts().indexOf(new Element((string)iterator.next()));
                    if (index != -1)
                    {
                        prefixes.add(((Element)this.localDao.Context().Facts().get(index)).GetPrefix());
                    }
                }
                if (prefixes.size() > 1)
                {
                    log.log(org.apache.log4j.Level.INFO, "Exiting chkBestpracticeCondition6,  of ExtendedLinkValidator.");
                    return 1;
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkBestpracticeCondition6,  of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Only a link whose element name equals "definitionLink" exactly is examined. Any exception is
        /// logged and the method returns 0.
        /// </summary>
        private int CheckEssenceAlias(ExtendedLink link)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkEssenceAliase method, of ExtendedLinkValidator.");
            if (java.lang.String.instancehelper_equals(link.GetElementName(), "definitionLink"))
            {
                java.util.ArrayList arcs = link.GetArcDetails();
                java.util.ArrayList locators = link.getLocNames();
                java.util.ArrayList aliasHrefs = new java.util.ArrayList();
                QueryContext context = this.localDao.Context();
                try
                {
                    for (int i = 0; i < arcs.size(); i++)
                    {
                        if (java.lang.String.instancehelper_equals(((Arc2)arcs.get(i)).GetType(), "http://www.xbrl.org/2003/arcrole/essence-alias"))
                        {
                            // GetRole() is the arc's from side, used here as the essence concept's
                            // locator label.
                            string essenceHref = ((Arc2)arcs.get(i)).GetRole();
                            // Every arc from the essence adds its target to aliasHrefs, whatever
                            // its arcrole. The list is not cleared between essence-alias arcs, so
                            // targets build up across them.
                            for (int j = 0; j < arcs.size(); j++)
                            {
                                if (java.lang.String.instancehelper_equals(((Arc2)arcs.get(j)).GetRole(), essenceHref))
                                {
                                    aliasHrefs.add(((Arc2)arcs.get(j)).GetHref());
                                }
                            }
                            for (int j = 0; j < locators.size(); j++)
                            {
                                if (java.lang.String.instancehelper_equals(((Locator)locators.get(j)).GetHref(), essenceHref))
                                {
                                    for (int k = 0; k < aliasHrefs.size(); k++)
                                    {
                                        for (int m = 0; m < locators.size(); m++)
                                        {
                                            if (java.lang.String.instancehelper_equals(((Locator)locators.get(m)).GetHref(), aliasHrefs.get(k)))
                                            {
                                                ConceptItem essence = ((Locator)locators.get(j)).GetDocument();
                                                ConceptItem alias = ((Locator)locators.get(m)).GetDocument();
                                                // Essence and alias concepts must agree on
                                                // substitution group and label. Units are compared
                                                // only when neither side is a single space.
                                                if (!java.lang.String.instancehelper_equals(essence.GetSubstitutionGroup(), alias.GetSubstitutionGroup()))
                                                {
                                                    return 1;
                                                }
                                                if (!java.lang.String.instancehelper_equals(essence.GetLabel(), alias.GetLabel()))
                                                {
                                                    return 1;
                                                }
                                                if (!java.lang.String.instancehelper_equals(essence.GetUnit(), " ") && !java.lang.String.instancehelper_equals(alias.GetUnit(), " ") && !java.lang.String.instancehelper_equals(essence.GetUnit(), alias.GetUnit()))
                                                {
                                                    return 1;
                                                }
                                                // The period-type test fails only when neither
                                                // concept has "xbrli:item". One side with that value
                                                // is enough to pass.
                                                if (!java.lang.String.instancehelper_equals(essence.GetPeriodType(), "xbrli:item") && !java.lang.String.instancehelper_equals(alias.GetPeriodType(), "xbrli:item"))
                                                {
                                                    return 1;
                                                }
                                                // When the last alias also has a matching locator,
                                                // the decision passes to CheckInInstance. The first
                                                // essence locator that gets this far ends the
                                                // method, and later essence-alias arcs are never
                                                // examined.
                                                if (k == aliasHrefs.size() - 1)
                                                {
                                                    return this.CheckInInstance(essenceHref, context, aliasHrefs, locators);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // Failures are logged at ERROR and the method returns 0. These include number
                    // parsing errors raised inside CheckInInstance.
                    log.log(org.apache.log4j.Level.ERROR, new java.lang.StringBuilder("Error in chkEssenceAliase method, of ExtendedLinkValidator...").append((object)ex).toString());
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkEssenceAliase method, of ExtendedLinkValidator.");
            return 0;
        }

        /// <summary>
        /// Only the first requires-element arc in the link is evaluated. It returns 1 when the arc
        /// has no end locator, 0 when some fact's local name equals the required concept's
        /// GetCode(), and 1 otherwise. A link with no such arc gives 0.
        /// </summary>
        private int CheckRequireElement(ExtendedLink link)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering chkRequireEle method,which takes ExtendedLink as parameter, of ExtendedLinkValidator");
            java.util.ArrayList arcs = link.GetArcDetails();
            QueryContext context = this.localDao.Context();
            try
            {
                for (int i = 0; i < arcs.size(); i++)
                {
                    if (java.lang.String.instancehelper_equals(((Arc2)arcs.get(i)).GetType(), "http://www.xbrl.org/2003/arcrole/requires-element"))
                    {
                        Locator target = ((Arc2)arcs.get(i)).GetEnd();
                        if (target == null)
                        {
                            return 1;
                        }
                        string requiredName = target.GetDocument().GetCode();
                        for (int j = 0; j < context.Facts().size(); j++)
                        {
                            string elementName = ((Element)context.Facts().get(j)).GetName();
                            // The local name is the text after the first ':', so "ns:Revenues"
                            // becomes "Revenues". A name without ':' is compared whole.
                            if (java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(elementName, java.lang.String.instancehelper_indexOf(elementName, ":") + 1), requiredName))
                            {
                                return 0;
                            }
                        }
                        return 1;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception, for example from a missing context, is logged, and the result is
                // 0, so the link passes.
                log.log(org.apache.log4j.Level.ERROR, new java.lang.StringBuilder("Error in chkRequireEle method, of ExtendedLinkValidator...").append((object)ex).toString());
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting chkRequireEle method,which takes ExtendedLink as parameter, of ExtendedLinkValidator");
            return 0;
        }

        /// <summary>
        /// Runs the best-practice checks. Presentation links get bestPractice_2 for
        /// periodStartLabel arcs that fail CheckBestPracticeCondition2, plus the label wording
        /// check of CheckBestPracticeCondition10. Every link gets bestPractice_6 when
        /// CheckBestPracticeCondition6 returns 1. One try block wraps all documents, so an
        /// exception stops the rest of the scan after it is logged.
        /// </summary>
        public virtual void ValidateExtendedLinkForBestPractice(java.util.HashMap hm)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering validateExtendedLinkForBestPractice,of ExtendedLinkValidator.");
            java.util.List definitions = this.localDao.LinkbaseDocuments();
            this.localDao.SchemaDocuments();
            this.localDao.Context();
            try
            {
                for (int i = 0; i < definitions.size(); i++)
                {
                    // Registered documents are skipped unless IsImport() is set; every public
                    // entry point applies the same rule.
                    if (definitions.get(i) != null && ((ConceptDefinition)definitions.get(i)).IsRegistered() && !this.localDao.IsImport())
                    {
                        continue;
                    }
                    // The errors map is keyed by the document's GetKey() with HTML escaping
                    // applied, and is shared by all links of that document.
                    java.util.TreeMap errors = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(((ConceptDefinition)definitions.get(i)).GetKey()), hm);
                    java.util.ArrayList links = ((ConceptDefinition)definitions.get(i)).GetParents();
                    for (int j = 0; j < links.size(); j++)
                    {
                        ExtendedLink link = (ExtendedLink)links.get(j);
                        java.util.ArrayList locators = link.getLocNames();
                        java.util.ArrayList arcs = link.GetArcDetails();
                        if (link.GetElementName().Contains("presentationLink"))
                        {
                            for (int k = 0; k < arcs.size(); k++)
                            {
                                Arc2 arc = (Arc2)arcs.get(k);
                                // Only arcs whose weight ends in periodStartLabel are checked. The
                                // entry uses the arc's target and the arc's own line from
                                // GetLine().
                                if (java.lang.String.instancehelper_endsWith(arc.GetWeight(), "periodStartLabel") && this.CheckBestPracticeCondition2(arc, locators, arcs) == 1)
                                {
                                    ErrorModel.AddErrorCode("bestPractice_2", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)arc.GetHref())).append("!!").append(arc.GetLine()).toString());
                                }
                            }
                            // Its return value is always 0 and is not used, since it records
                            // bestPractice_10 entries itself.
                            this.CheckBestPracticeCondition10(locators, arcs, errors, link.GetLineNumber());
                        }
                        if (this.CheckBestPracticeCondition6(link) == 1)
                        {
                            ErrorModel.AddErrorCode("bestPractice_6", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetRoleUri())).append("!!").append(link.GetLineNumber()).toString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.log(org.apache.log4j.Level.ERROR, "Error in validateExtendedLinkForBestPractice method of ExtendedLinkValidator:", ex);
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting validateExtendedLinkForBestPractice method of ExtendedLinkValidator.");
        }

        /// <summary>
        /// Records 60907 in hm1 and frta_4.2.6 in hm2 for the links of any document whose links do
        /// not all share one element name. There is no try block, so an exception here reaches the
        /// caller.
        /// </summary>
        public virtual void ValidateExtendedLinkForCommonValidator(java.util.HashMap hm1, java.util.HashMap hm2)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering validateExtendedLinkForCommonValidator method of ExtendedLinkValidator");
            java.util.List definitions = this.localDao.LinkbaseDocuments();
            for (int i = 0; i < definitions.size(); i++)
            {
                ConceptDefinition definition = (ConceptDefinition)definitions.get(i);
                if (definition.IsRegistered() && !this.localDao.IsImport())
                {
                    continue;
                }
                java.util.TreeMap commonErrors = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(definition.GetKey()), hm1);
                // Both maps use the same escaped document key, with one entry in each target map.
                java.util.TreeMap frtaErrors = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(definition.GetKey()), hm2);
                java.util.ArrayList links = definition.GetParents();
                for (int j = 0; j < links.size(); j++)
                {
                    ExtendedLink link = (ExtendedLink)links.get(j);
                    int result = this.CheckEdgarExtendedTypeLabel(link, definition);
                    if (result == 1)
                    {
                        // IsUsGaap() and IsFrta() are tested independently, so one link can be
                        // recorded in both maps.
                        if (this.localDao.IsUsGaap())
                        {
                            ErrorModel.AddErrorCode("60907", commonErrors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetElementName())).append("!!").append(link.GetLineNumber()).toString());
                        }
                        if (this.localDao.IsFrta())
                        {
                            ErrorModel.AddErrorCode("frta_4.2.6", frtaErrors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetElementName())).append("!!").append(link.GetLineNumber()).toString());
                        }
                    }
                }
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting validateExtendedLinkForCommonValidator method of ExtendedLinkValidator");
        }

        /// <summary>
        /// Runs the FRTA link checks on each link in a fixed order: empty role, arc ordering for
        /// presentation, calculation and definition links, arcrole mixing for all links, distinct
        /// arcs for calculation links, and preferred labels for presentation links. A document-wide
        /// link-name prefix check follows. An exception abandons all remaining documents after it
        /// is logged and its stack trace printed.
        /// </summary>
        public virtual void ValidateExtendedLink(java.util.HashMap hm)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering validateExtendedLink method of FRTAValidator ...");
            try
            {
                java.util.List definitions = this.localDao.LinkbaseDocuments();
                for (int i = 0; i < definitions.size(); i++)
                {
                    ConceptDefinition definition = (ConceptDefinition)definitions.get(i);
                    if (definition.IsRegistered() && !this.localDao.IsImport())
                    {
                        continue;
                    }
                    java.util.TreeMap errors = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(definition.GetKey()), hm);
                    java.util.ArrayList links = definition.GetParents();
                    for (int j = 0; j < links.size(); j++)
                    {
                        ExtendedLink link = (ExtendedLink)links.get(j);
                        // A null or empty role is reported, and the link is still run through the
                        // remaining checks.
                        if (link.GetRoleUri() == null || java.lang.String.instancehelper_equals(link.GetRoleUri(), ""))
                        {
                            // The entry carries only "!!" and the line number, since there is no
                            // role to show.
                            ErrorModel.AddErrorCode("frta_3.1.8", errors, new java.lang.StringBuilder("!!").append(link.GetLineNumber()).toString());
                        }
                        if (link.GetElementName().Contains("presentationLink") || link.GetElementName().Contains("calculationLink") || link.GetElementName().Contains("definitionLink"))
                        {
                            // The whole links list of the document is passed, so arcs of same-role
                            // links are merged before ordering is checked.
                            this.CheckFrtaOrder(link, links, errors);
                        }
                        // Runs for every link kind, including label and reference links, which
                        // take the non-dimensional branch.
                        this.CheckFrtaArc(link, definition.GetKey(), errors);
                        if (link.GetElementName().Contains("calculationLink"))
                        {
                            this.CheckFrtaArcDistinct(link, definition, errors);
                        }
                        if (link.GetElementName().Contains("presentationLink"))
                        {
                            this.CheckFrtaPreferredLabel(link, definition.GetKey(), errors);
                        }
                    }
                    // Runs once per document, after all its links. A result of 1 implies at least
                    // one link, so links.get(0) exists.
                    int typeResult = this.CheckFrtaExtendedTypeLinkbase(definition);
                    if (typeResult == 1)
                    {
                        // The first link's element name alone picks the code. If it names none of
                        // the three link kinds, nothing is recorded. The message is a single space
                        // with no line number.
                        string linkName = ((ExtendedLink)links.get(0)).GetElementName();
                        if (linkName.Contains("presentationLink"))
                        {
                            ErrorModel.AddErrorCode("frta_extendedlink_3", errors, " ");
                        }
                        else if (((ExtendedLink)links.get(0)).GetElementName().Contains("calculationLink"))
                        {
                            ErrorModel.AddErrorCode("frta_extendedlink_4", errors, " ");
                        }
                        else if (((ExtendedLink)links.get(0)).GetElementName().Contains("definitionLink"))
                        {
                            ErrorModel.AddErrorCode("frta_extendedlink_5", errors, " ");
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.log(org.apache.log4j.Level.ERROR, "Error in validateExtendedLink method of FRTAValidator:", ex);
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting validateExtendedLink method of FRTAValidator.");
        }

        /// <summary>
        /// Checks each link's role declaration, xlink type and roleRef, then runs the
        /// requires-element and essence-alias checks over Groups(). A single try block covers both
        /// loops, so an exception in the first loop also skips the Groups() loop.
        /// </summary>
        public virtual void ValidateExtendedLinkForXbrl(java.util.HashMap hm)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering validateExtendedLinkForXBRL method, of ExtendedLinkValidator.");
            RoleRefValidator.InitializeStatics();
            new RoleRefValidator(this.localDao);
            try
            {
                for (int i = 0; i < this.localDao.LinkbaseDocuments().size(); i++)
                {
                    ConceptDefinition definition = (ConceptDefinition)this.localDao.LinkbaseDocuments().get(i);
                    if (definition.IsRegistered() && !this.localDao.IsImport())
                    {
                        continue;
                    }
                    java.util.TreeMap errors = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(definition.GetKey()), hm);
                    java.util.ArrayList links = definition.GetParents();
                    for (int j = 0; j < links.size(); j++)
                    {
                        ExtendedLink link = (ExtendedLink)links.get(j);
                        // CheckType and CheckRole run only inside this branch. A link that passes
                        // CheckId is never checked for its xlink type or roleRef.
                        if (this.CheckId(link) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_extendedLink_1", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetRoleUri())).append("!!").append(link.GetLineNumber()).toString());
                            int typeResult = this.CheckType(link);
                            if (typeResult == 1)
                            {
                                ErrorModel.AddErrorCode("xbrl_extendedLink_2", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetRoleUri())).append("!!").append(link.GetLineNumber()).toString());
                            }
                            else if (typeResult == 2)
                            {
                                ErrorModel.AddErrorCode("xbrl_extendedLink_3", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetRoleUri())).append("!!").append(link.GetLineNumber()).toString());
                            }
                            if (this.CheckRole(link) == 1)
                            {
                                bool found = false;
                                int foundIndex = 0;
                                string role = link.GetRoleUri();
                                // Looks for the role reference whose GetArcRole() equals link.GetRoleUri().
                                // The first hit is used. With no hit, xbrl_extendedLink_5 is
                                // recorded.
                                for (int k = 0; k < definition.GetChildren().size(); k++)
                                {
                                    string referencedRole = ((RoleReference)definition.GetChildren().get(k)).GetArcRole();
                                    if (java.lang.String.instancehelper_equals(role, referencedRole))
                                    {
                                        found = true;
                                        foundIndex = k;
                                        break;
                                    }
                                }
                                if (found)
                                {
                                    RoleReference roleReference = (RoleReference)definition.GetChildren().get(foundIndex);
                                    // Only a 0 result goes on. A role reference whose arcrole text
                                    // is "NULL" ends the checks for this link with no entry.
                                    if (this.CheckRoleUriPrimary(roleReference) == 0)
                                    {
                                        // The file name is the roleRef href up to the first '#',
                                        // cut after its last '/' or, if there is none, after its
                                        // last '\\'. For "dir/roles.xsd#Role" the result is
                                        // "roles.xsd". An empty href leaves "".
                                        string fileName = "";
                                        int hashIndex = java.lang.String.instancehelper_indexOf(roleReference.GetHref(), "#");
                                        if (!java.lang.String.instancehelper_equals(roleReference.GetHref(), ""))
                                        {
                                            fileName = hashIndex == -1 ? roleReference.GetHref() : java.lang.String.instancehelper_substring(roleReference.GetHref(), 0, hashIndex);
                                        }
                                        if (fileName.Contains("/"))
                                        {
                                            int separatorIndex = java.lang.String.instancehelper_lastIndexOf(fileName, '/');
                                            fileName = java.lang.String.instancehelper_substring(fileName, separatorIndex + 1);
                                        }
                                        else if (fileName.Contains("\\"))
                                        {
                                            int separatorIndex = java.lang.String.instancehelper_lastIndexOf(fileName, '\\');
                                            fileName = java.lang.String.instancehelper_substring(fileName, separatorIndex + 1);
                                        }
                                        int documentIndex = -1;
                                        string documentName = null;
                                        // Schema document keys are reduced to base names the same
                                        // way. The loop does not stop at a match, so when two keys
                                        // share a base name the later document is chosen.
                                        for (int k = 0; k < this.localDao.SchemaDocuments().size(); k++)
                                        {
                                            string documentKey = ((Document)this.localDao.SchemaDocuments().get(k)).Key();
                                            if (documentKey.Contains("/"))
                                            {
                                                documentName = java.lang.String.instancehelper_substring(documentKey, java.lang.String.instancehelper_lastIndexOf(documentKey, "/") + 1);
                                            }
                                            else if (documentKey.Contains("\\"))
                                            {
                                                documentName = java.lang.String.instancehelper_substring(documentKey, java.lang.String.instancehelper_lastIndexOf(documentKey, "\\") + 1);
                                            }
                                            else
                                            {
                                                documentName = documentKey;
                                            }
                                            if (java.lang.String.instancehelper_equals(documentName, fileName))
                                            {
                                                documentIndex = k;
                                            }
                                        }
                                        // When no loaded document's file name matches, the schema
                                        // is read and appended to SchemaDocuments(). Later lookups in
                                        // this run will then find it instead of reading it again.
                                        if (documentIndex == -1)
                                        {
                                            this.localDao.SchemaDocuments().add(DiscoverFiles.ReadSchemaFile(fileName, this.localDao.InputDirectory(), this.localDao));
                                            documentIndex = this.localDao.SchemaDocuments().size() - 1;
                                        }
                                        // The chosen schema must declare a role type whose
                                        // GetScheme() equals the roleRef's arcrole exactly.
                                        // Otherwise xbrl_extendedLink_4 is recorded.
                                        bool roleDefined = false;
                                        string referencedArcRole = roleReference.GetArcRole();
                                        for (int k = 0; k < ((Document)this.localDao.SchemaDocuments().get(documentIndex)).RoleTypes().size(); k++)
                                        {
                                            if (java.lang.String.instancehelper_equals(referencedArcRole, ((Context)((Document)this.localDao.SchemaDocuments().get(documentIndex)).RoleTypes().get(k)).GetScheme()))
                                            {
                                                roleDefined = true;
                                                break;
                                            }
                                        }
                                        if (!roleDefined)
                                        {
                                            // The message carries the text after the last '/' of
                                            // link.GetRoleUri(). If there is no '/', lastIndexOf gives -1
                                            // and the whole string is kept.
                                            ErrorModel.AddErrorCode("xbrl_extendedLink_4", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)java.lang.String.instancehelper_substring(link.GetRoleUri(), java.lang.String.instancehelper_lastIndexOf(link.GetRoleUri(), '/') + 1))).append("!!").append(link.GetLineNumber()).toString());
                                        }
                                    }
                                }
                                else
                                {
                                    // No roleRef names this role. The role text is shortened to
                                    // its last path segment, in the same way as for
                                    // xbrl_extendedLink_4.
                                    ErrorModel.AddErrorCode("xbrl_extendedLink_5", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)java.lang.String.instancehelper_substring(link.GetRoleUri(), java.lang.String.instancehelper_lastIndexOf(link.GetRoleUri(), '/') + 1))).append("!!").append(link.GetLineNumber()).toString());
                                }
                            }
                        }
                    }
                }
                // The requires-element and essence-alias checks run over Groups(), not
                // LinkbaseDocuments().
                for (int i = 0; i < this.localDao.Groups().size(); i++)
                {
                    ConceptDefinition definition = (ConceptDefinition)this.localDao.Groups().get(i);
                    if (definition.IsRegistered() && !this.localDao.IsImport())
                    {
                        continue;
                    }
                    java.util.ArrayList links = definition.GetParents();
                    // Each group document gets its own errors map in hm, keyed by its escaped key,
                    // alongside the maps for linkbase documents.
                    java.util.TreeMap errors = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(definition.GetKey()), hm);
                    for (int j = 0; j < links.size(); j++)
                    {
                        ExtendedLink link = (ExtendedLink)links.get(j);
                        // Both checks run on every link, whatever its element name, and
                        // CheckEssenceAlias itself skips all but definitionLink. Their entries
                        // carry GetDocumentUri() instead of the role.
                        if (this.CheckRequireElement(link) == 1)
                        {
                            ErrorModel.AddErrorCode("5.2.6.2.4", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetDocumentUri())).append("!!").append(link.GetLineNumber()).toString());
                        }
                        if (this.CheckEssenceAlias(link) == 1)
                        {
                            ErrorModel.AddErrorCode("5.2.6.2.2", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetDocumentUri())).append("!!").append(link.GetLineNumber()).toString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.log(org.apache.log4j.Level.ERROR, new java.lang.StringBuilder("Error in validateExtendedLinkForXBRL method, of ExtendedLinkValidator...").append((object)ex).toString());
                java.lang.Throwable.instancehelper_printStackTrace(ex);
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting validateExtendedLinkForXBRL method, of ExtendedLinkValidator.");
        }

        /// <summary>
        /// Records 60904, with the link's element name and line, for every link whose role is empty
        /// or the text "NULL", in each document not skipped. An exception is logged and ends the
        /// scan of all remaining documents.
        /// </summary>
        public virtual void ValidateResourceForUsGaap(java.util.HashMap hm)
        {
            log.log(org.apache.log4j.Level.INFO, "Entering validateResourceForUSGAAP method, of ExtendedLinkValidator");
            try
            {
                for (int i = 0; i < this.localDao.LinkbaseDocuments().size(); i++)
                {
                    ConceptDefinition definition = (ConceptDefinition)this.localDao.LinkbaseDocuments().get(i);
                    if (definition.IsRegistered() && !this.localDao.IsImport())
                    {
                        continue;
                    }
                    java.util.TreeMap errors = ErrorModel.AddFile(org.apache.commons.lang.StringEscapeUtils.escapeHtml(definition.GetKey()), hm);
                    java.util.ArrayList labelRefs = new java.util.ArrayList();
                    java.util.ArrayList labelArcs = new java.util.ArrayList();
                    java.util.ArrayList labelLocators = new java.util.ArrayList();
                    for (int j = 0; j < definition.GetParents().size(); j++)
                    {
                        ExtendedLink link = (ExtendedLink)definition.GetParents().get(j);
                        if (link.GetElementName().Contains("labelLink"))
                        {
                            labelRefs.addAll((java.util.Collection)link.GetSnippetDetails());
                            labelLocators.addAll((java.util.Collection)link.getLocNames());
                            labelArcs.addAll((java.util.Collection)link.GetArcDetails());
                        }
                        string role = link.GetRoleUri();
                        // Runs for every link kind, not only label links, so any link without a
                        // usable role is reported.
                        if (this.CheckEdgarExtendedLinkRole(role) == 1)
                        {
                            ErrorModel.AddErrorCode("60904", errors, new java.lang.StringBuilder(java.lang.String.valueOf((object)link.GetElementName())).append("!!").append(link.GetLineNumber()).toString());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                log.log(org.apache.log4j.Level.ERROR, new java.lang.StringBuilder("Error in validateResourceForUSGAAP method, of ExtendedLinkValidator...").append((object)ex).toString());
            }
            log.log(org.apache.log4j.Level.INFO, "Exiting validateResourceForUSGAAP method, of ExtendedLinkValidator");
        }
    }
}
