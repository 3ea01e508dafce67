/*
 * Checks roleType declarations in the loaded schema documents and roleRef entries in the linkbases
 * and the instance context. Each finding is written as an error code with a "value!!line" detail
 * string into a per-file TreeMap taken from the caller's HashMap. The four public Report methods
 * are the entry points: each walks localDao's lists and calls the private Check helpers. Those
 * helpers share localDao's SchemaDocuments and LinkbaseDocuments lists. CheckXbrlRoleRef and
 * CheckHrefUri can append a newly read file to them, so later checks in the same run can see files
 * that earlier checks loaded.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using java.lang;
using java.util;
using javax.xml.xquery;
using org.apache.commons.lang;
using org.apache.log4j;
using Object = System.Object;
using String = System.String;
namespace synobex.xbrl.validator.ElementValidators
{
    /// <summary>
    /// Validates roleRef and roleType declarations across the schemas in localDao.SchemaDocuments() and
    /// the linkbases in localDao.LinkbaseDocuments(), and writes error codes per file into the report map.
    /// Every Check method returns 1 when it finds a problem and 0 when it passes.
    /// </summary>
    public class RoleRefValidator : Object
    {
        internal string Name;
        internal string Label;
        internal string Prefix;
        internal string Role;
        internal string Value;
        internal ArrayList Items;
        private LocalDao localDao;
        /// <summary>
        /// Assigned once by the static constructor, so it is ready before any constructor or check
        /// logs through it.
        /// </summary>
        private static Logger logger;

        public static void InitializeStatics()
        {
        }

        /// <summary>
        /// Builds the fixed list of accepted role URIs anew on every call. It then passes when
        /// concept's trimmed Value is an exact, case-sensitive member of that list.
        /// </summary>
        private int CheckStandardRole(ConceptRef concept)
        {
            ArrayList arrayList = new ArrayList();
            arrayList.add((Object)"http://www.xbrl.org/2003/role/label");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/terseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/verboseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/positiveLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/positiveTerseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/positiveVerboseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/negativeLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/negativeTerseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/negativeVerboseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/zeroLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/zeroTerseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/zeroVerboseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/totalLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/periodStartLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/periodEndLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/documentationLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/documentation");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/definitionGuidanceLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/disclosureGuidanceLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/presentationGuidanceLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/measurementGuidanceLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/commentaryGuidanceLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/exampleGuidanceLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/reference");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/definitionRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/disclosureRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/mandatoryDisclosureRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/recommendedDisclosureRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/unspecifiedDisclosureGuidanceLabel");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/presentationRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/measurementRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/commentaryRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/exampleRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/link");
            arrayList.add((Object)"http://xbrl.us/us-gaap/role/label/negated");
            arrayList.add((Object)"http://xbrl.us/us-gaap/role/label/negatedTotal");
            arrayList.add((Object)"http://www.xbrl.org/2006/role/restatedLabel");
            arrayList.add((Object)"http://xbrl.us/us-gaap/role/label/negatedPeriodEnd");
            arrayList.add((Object)"http://xbrl.us/us-gaap/role/label/negatedPeriodStart");
            arrayList.add((Object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodStartNegativeLabel");
            arrayList.add((Object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodEndNegativeLabel");
            arrayList.add((Object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/role/positiveOrNegativeLabel");
            arrayList.add((Object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodStartPositiveOrNegativeLabel");
            arrayList.add((Object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodEndPositiveOrNegativeLabel");
            arrayList.add((Object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumber");
            arrayList.add((Object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumberPeriodStart");
            arrayList.add((Object)"http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumberPeriodEnd");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negatedPeriodEndLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negatedLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negatedPeriodStartLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negatedTotalLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negatedNetLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negatedTerseLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negativePeriodStartLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negativePeriodEndLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negativePeriodStartTotalLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/negativePeriodEndTotalLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/positivePeriodStartLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/positivePeriodEndLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/positivePeriodStartTotalLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/positivePeriodEndTotalLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/netLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/deprecatedLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/deprecatedDateLabel");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/commonPracticeRef");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/nonauthoritativeLiteratureRef");
            arrayList.add((Object)"http://www.xbrl.org/2009/role/recognitionRef");
            arrayList.add((Object)"http://www.xbrl.org/2003/role/definitionGuidance");
            // Only Value is trimmed, so a value with surrounding spaces still matches, while any
            // difference in case or spelling returns 1.
            if (arrayList.contains((Object) java.lang.String.instancehelper_trim(concept.Value())))
            {
                return 0;
            }
            return 1;
        }

        /// <summary>
        /// Passes when the href contains ".xsd" or ".xml" anywhere, not only as the file extension.
        /// For example, "roles.xsd#r1" and "x#a.xml" both return 0, while "roles.txt#r1" returns 1.
        /// </summary>
        public virtual int ValidateRoleRefHref(RoleReference roleRef)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkHref method,which takes RoleRef as parameter, of RoleRefValidator");
            string href = roleRef.GetHref();
            // The second GetHref call is only reached when ".xsd" is absent, so an href containing
            // either marker returns 0.
            if (!href.Contains(".xsd"))
            {
                string sameHref = roleRef.GetHref();
                if (!sameHref.Contains(".xml"))
                {
                    logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkType method of RoleRefValidator,return 1");
                    return 1;
                }
            }
            logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkType method of RoleRefValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Resolves the file part of the href to a schema document, loading it into SchemaDocuments()
        /// if needed, and passes when one of its roleTypes has exactly the roleRef's roleURI.
        /// fileKey is not read.
        /// </summary>
        private int CheckXbrlRoleRef(RoleReference roleRef, string fileKey)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkXBRLroleRef,  of RoleRefValidator.");
            // When the href has no '#', the whole href is taken as the file part.
            string fileName = java.lang.String.instancehelper_indexOf(roleRef.GetHref(), "#") == -1 ? roleRef.GetHref() : java.lang.String.instancehelper_substring(roleRef.GetHref(), 0, java.lang.String.instancehelper_indexOf(roleRef.GetHref(), "#"));
            // Strips the directory part, forward slash first and then backslash, so both separator
            // styles are removed. For example, "a\\b/roles.xsd#r1" becomes "roles.xsd".
            if (fileName.Contains("/"))
            {
                fileName = java.lang.String.instancehelper_substring(fileName, java.lang.String.instancehelper_lastIndexOf(fileName, "/") + 1);
            }
            if (fileName.Contains("\\"))
            {
                fileName = java.lang.String.instancehelper_substring(fileName, java.lang.String.instancehelper_lastIndexOf(fileName, "\\") + 1);
            }
            // Finding an existing entry relies on Document equality over the key set by Key,
            // since a new Document is used as the probe.
            Document document = new Document();
            document.Key(fileName);
            List documents = this.localDao.SchemaDocuments();
            try
            {
                // A file not yet present is read from InputDirectory using only the bare file
                // name. If reading throws XQException, the trace is printed and the method goes
                // on; it returns 1 unless a matching entry is found afterwards.
                if (!documents.contains((Object) document))
                {
                    this.localDao.SchemaDocuments().add((Object) DiscoverFiles.ReadSchemaFile(fileName, this.localDao.InputDirectory(), this.localDao));
                }
            }
            catch (XQException ex)
            {
                ex.printStackTrace();
            }
            if (documents.contains((Object) document))
            {
                // Replaces the probe with the stored Document, which indexOf finds as the first
                // equal entry, so that its RoleTypes can be read.
                document = (Document) documents.get(documents.indexOf((Object) document));
                List roleTypes = document.RoleTypes();
                for (int i = 0; i < roleTypes.size(); ++i)
                {
                    // Compares each roleType's GetScheme with the roleRef's GetArcRole exactly and
                    // case-sensitively. The first match returns 0.
                    if (java.lang.String.instancehelper_equals(((Context) roleTypes.get(i)).GetScheme(), (object) roleRef.GetArcRole()))
                    {
                        logger.log((Priority) Level.INFO, (object) "Exiting chkXBRLroleRef,  of RoleRefValidator.");
                        return 0;
                    }
                }
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkXBRLroleRef,  of RoleRefValidator.");
            return 1;
        }

        /// <summary>
        /// Uses substring containment, not equality. For example, identifier "Balance" with scheme
        /// ".../role/BalanceSheet" returns 0, because the scheme contains the identifier.
        /// </summary>
        private int CheckRoleTypeIdWithRoleUri(Context roleType)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkRoleTypeIDWithRoleURI,  of RoleTypeValidator.");
            string roleUri = roleType.GetScheme();
            if (!roleUri.Contains(roleType.GetIdentifier()))
            {
                logger.log((Priority) Level.INFO, (object) "Exiting chkRoleTypeIDWithRoleURI,  of RoleTypeValidator.");
                return 1;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkRoleTypeIDWithRoleURI,  of RoleTypeValidator.");
            return 0;
        }

        private int CheckRoleRefUri(string roleUri)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkrolerefURI,  of RoleRefValidator.");
            if (!java.lang.String.instancehelper_startsWith(roleUri, "http://www"))
            {
                logger.log((Priority) Level.INFO, (object) "Exiting chkrolerefURI,  of RoleRefValidator.");
                return 1;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkrolerefURI,  of RoleRefValidator.");
            return 0;
        }

        /// <summary>
        /// Passes when roleUri equals some link's GetRoleUri, is one of CheckStandardRole's URIs,
        /// or equals the Value of some snippet entry of a link. All of these tests sit inside the
        /// loop over links, so an empty links list returns 1.
        /// </summary>
        private int CheckRoleRef(string roleUri, ArrayList links)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkRoleRef,  of RoleRefValidator.");
            // The ConceptRef only carries roleUri into CheckStandardRole. Because that result does
            // not depend on the loop index, the first link already decides whether the
            // standard-role test passes.
            ConceptRef concept = new ConceptRef();
            concept.Value(roleUri);
            for (int i = 0; i < links.size(); ++i)
            {
                ArrayList resources = ((ExtendedLink) links.get(i)).GetSnippetDetails();
                if (java.lang.String.instancehelper_equals(roleUri, (object) ((ExtendedLink) links.get(i)).GetRoleUri()))
                {
                    logger.log((Priority) Level.INFO, (object) "Exiting chkRoleRef,  of RoleRefValidator.");
                    return 0;
                }
                if (this.CheckStandardRole(concept) == 0)
                {
                    logger.log((Priority) Level.INFO, (object) "Exiting chkRoleRef,  of RoleRefValidator.");
                    return 0;
                }
                for (int j = 0; j < resources.size(); ++j)
                {
                    if (java.lang.String.instancehelper_equals(((ConceptRef) resources.get(j)).Value(), (object) roleUri))
                    {
                        logger.log((Priority) Level.INFO, (object) "Exiting chkRoleRef,  of RoleRefValidator.");
                        return 0;
                    }
                }
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkRoleRef,  of RoleRefValidator.");
            return 1;
        }

        /// <summary>
        /// Counts every entry whose GetArcRole equals roleUri, and a count above 1 returns 1. For
        /// example, [A, B, A] checked for A counts 2 and returns 1. Checked for B it counts 1 and
        /// returns 0.
        /// </summary>
        private int CheckDuplicateRoleUri(string roleUri, List roleRefs)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkDuplicateRoleURI,  of RoleRefValidator.");
            int count = 0;
            for (int i = 0; i < roleRefs.size(); ++i)
            {
                if (java.lang.String.instancehelper_equals(roleUri, (object) ((RoleReference) roleRefs.get(i)).GetArcRole()))
                {
                    ++count;
                }
            }
            if (count > 1)
            {
                logger.log((Priority) Level.INFO, (object) "Exiting chkDuplicateRoleURI,  of RoleRefValidator.");
                return 1;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkDuplicateRoleURI,  of RoleRefValidator.");
            return 0;
        }

        /// <summary>
        /// For each entry i, the inner loop counts the entries with the same GetArcRole, including
        /// i itself. Reaching 2 means another entry shares the value, and the method returns 1 at
        /// once.
        /// </summary>
        private int CheckSimilarRoleRef(ArrayList roleRefs)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkSimilarRoleRef,  of RoleRefValidator.");
            int count = 0;
            for (int i = 0; i < roleRefs.size(); ++i)
            {
                for (int j = 0; j < roleRefs.size(); ++j)
                {
                    if (java.lang.String.instancehelper_equals(((RoleReference) roleRefs.get(i)).GetArcRole(), (object) ((RoleReference) roleRefs.get(j)).GetArcRole()))
                    {
                        ++count;
                    }
                    // The test sits inside the inner loop, so the method exits on the second match
                    // without finishing the pass. For example, [A, B, A] returns 1 when i is 0 and
                    // j is 2.
                    if (count > 1)
                    {
                        logger.log((Priority) Level.INFO, (object) "Exiting chkSimilarRoleRef,  of RoleRefValidator.");
                        return 1;
                    }
                }
                // The count is reset for each i, so matches are never added up across different
                // entries.
                count = 0;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkSimilarRoleRef,  of RoleRefValidator.");
            return 0;
        }

        /// <summary>
        /// Passes only when the roleRef's GetType value is exactly "simple", compared
        /// case-sensitively.
        /// </summary>
        private int CheckType(RoleReference roleRef)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkType method,which takes RoleRef as parameter, of RoleRefValidator");
            if (java.lang.String.instancehelper_equals(roleRef.GetType(), (object) "simple"))
            {
                logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkType method of RoleRefValidator,return 0");
                return 0;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkType method of RoleRefValidator,return 1");
            return 1;
        }

        /// <summary>
        /// Decides from the roleType's GetSegments values. A standard role passes at once. With
        /// three or more segments, it needs three segments naming presentationLink, definitionLink
        /// or calculationLink. With exactly one segment, "label" and "reference" are handled. Two
        /// or zero segments, or any other case, return 1.
        /// </summary>
        private int CheckRoleRefUsedOn(Context roleType)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkroleref_usedon,  of RoleRefValidator.");
            int linkCount = 0;
            ConceptRef concept = new ConceptRef();
            concept.Value(roleType.GetScheme());
            if (this.CheckStandardRole(concept) == 0)
            {
                return 0;
            }
            // Matching segments are counted without telling the three link names apart. For
            // example, three presentationLink segments also reach the count of 3 and return 0.
            if (roleType.GetSegments().size() >= 3)
            {
                for (int i = 0; i < roleType.GetSegments().size(); ++i)
                {
                    string usedOn = (string) roleType.GetSegments().get(i);
                    if (!usedOn.Contains("presentationLink") && !usedOn.Contains("definitionLink") && !usedOn.Contains("calculationLink"))
                        continue;
                    ++linkCount;
                    if (linkCount == 3)
                    {
                        logger.log((Priority) Level.INFO, (object) "Exiting chkroleref_usedon,  of RoleRefValidator.");
                        return 0;
                    }
                }
            }
            else
            {
                if (roleType.GetSegments().size() == 1)
                {
                    string usedOn = (string) roleType.GetSegments().get(0);
                    // Contains matches "label" anywhere in the text. A single segment containing
                    // both "label" and "reference" is therefore decided by
                    // CheckLabelUsedAsPreferredLabel.
                    if (usedOn.Contains("label"))
                    {
                        int result = this.CheckLabelUsedAsPreferredLabel(roleType);
                        logger.log((Priority) Level.INFO, (object) "Exiting chkroleref_usedon,  of RoleRefValidator.");
                        return result;
                    }
                }
                // Reached with one segment only when that segment lacks "label". A "reference"
                // segment then passes.
                if (roleType.GetSegments().size() == 1)
                {
                    string usedOn = (string) roleType.GetSegments().get(0);
                    if (usedOn.Contains("reference"))
                    {
                        logger.log((Priority) Level.INFO, (object) "Exiting chkroleref_usedon,  of RoleRefValidator.");
                        return 0;
                    }
                }
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkroleref_usedon,  of RoleRefValidator.");
            return 1;
        }

        /// <summary>
        /// Scans every link of every linkbase once. It passes only when roleUri is the role of at
        /// least one calculation, presentation or definition link and of no labelLink or
        /// referenceLink. For example, use on a presentationLink alone gives 0. Use on a
        /// presentationLink and a labelLink gives 1, and no use at all gives 1.
        /// </summary>
        private int CheckRoleRefUriUsedOn(string roleUri, List definitions)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkrolerefUriUsedOn,  of RoleRefValidator.");
            int usedInLabelOrReference = 0;
            int notUsedInRelations = 1;
            for (int i = 0; i < definitions.size(); ++i)
            {
                for (int j = 0; j < ((ConceptDefinition) definitions.get(i)).GetParents().size(); ++j)
                {
                    ExtendedLink link = (ExtendedLink) ((ConceptDefinition) definitions.get(i)).GetParents().get(j);
                    // Element names are matched with Contains, so any name that includes the link
                    // word counts.
                    if (link.GetElementName().Contains("labelLink") || link.GetElementName().Contains("referenceLink"))
                    {
                        if (java.lang.String.instancehelper_equals(link.GetRoleUri(), (object) roleUri))
                        {
                            usedInLabelOrReference = 1;
                        }
                    }
                    if (link.GetElementName().Contains("calculationLink") || link.GetElementName().Contains("presentationLink") || link.GetElementName().Contains("definitionLink"))
                    {
                        if (java.lang.String.instancehelper_equals(link.GetRoleUri(), (object) roleUri))
                        {
                            notUsedInRelations = 0;
                        }
                    }
                }
            }
            if (usedInLabelOrReference == 1 || notUsedInRelations == 1)
            {
                logger.log((Priority) Level.INFO, (object) "Exiting chkrolerefUriUsedOn,  of RoleRefValidator.");
                return 1;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkrolerefUriUsedOn,  of RoleRefValidator.");
            return 0;
        }

        /// <summary>
        /// Fails only when GetRole is exactly the text "NULL". An empty string passes.
        /// </summary>
        private int CheckRole(RoleReference roleRef)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkRole method,which takes RoleRef as parameter, of RoleRefValidator");
            if (java.lang.String.instancehelper_equals(roleRef.GetRole(), (object) "NULL"))
            {
                logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkRole method of RoleRefValidator,return 1");
                return 1;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkRole method of RoleRefValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Passes when any Arc2 inside a presentationLink of any linkbase has a GetWeight value
        /// equal to the roleType's GetScheme. Other link kinds are not searched.
        /// </summary>
        private int CheckLabelUsedAsPreferredLabel(Context roleType)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkLabelUsedAsPreferdLabel,  of RoleRefValidator.");
            List definitions = this.localDao.LinkbaseDocuments();
            for (int i = 0; i < definitions.size(); ++i)
            {
                ArrayList links = ((ConceptDefinition) definitions.get(i)).GetParents();
                for (int j = 0; j < links.size(); ++j)
                {
                    string linkName = ((ExtendedLink) links.get(j)).GetElementName();
                    if (linkName.Contains("presentationLink"))
                    {
                        ArrayList arcs = ((ExtendedLink) links.get(j)).GetArcDetails();
                        for (int k = 0; k < arcs.size(); ++k)
                        {
                            if (java.lang.String.instancehelper_equals(((Arc2) arcs.get(k)).GetWeight(), (object) roleType.GetScheme()))
                            {
                                logger.log((Priority) Level.INFO, (object) "Exiting chkLabelUsedAsPreferdLabel,  of RoleRefValidator.");
                                return 0;
                            }
                        }
                    }
                }
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkLabelUsedAsPreferdLabel,  of RoleRefValidator.");
            return 1;
        }

        /// <summary>
        /// Applies the same "NULL" text test as CheckRole, here to GetArcRole.
        /// </summary>
        private int CheckRoleUriPrimary(RoleReference roleRef)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkRoleURIPrimary method,which takes RoleRef as parameter, of RoleRefValidator");
            if (java.lang.String.instancehelper_equals(roleRef.GetArcRole(), (object) "NULL"))
            {
                logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkRoleURIPrimary method of RoleRefValidator,return 1");
                return 1;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkRoleURIPrimary method of RoleRefValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Looks up the href's fragment in the referenced file. For a linkbase it searches snippet
        /// SchemaLocation values; for a schema it searches roleType identifiers. When
        /// ValidateRoleRefHref fails, the lookup is skipped and 0 is returned, so a bad href is
        /// reported only through ValidateRoleRefHref's own code.
        /// </summary>
        private int CheckHrefUri(RoleReference roleRef)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkHrefURI method,which takes RoleRef as parameter, of RoleRefValidator");
            if (this.ValidateRoleRefHref(roleRef) == 0)
            {
                int found = 0;
                // As in CheckXbrlRoleRef, an href without '#' is taken whole as the path.
                int hashIndex = java.lang.String.instancehelper_indexOf(roleRef.GetHref(), "#");
                // For example, "dir/roles.xsd#r1" gives the path "dir/roles.xsd", then the file
                // name "roles.xsd" and the fragment "r1".
                string path = hashIndex == -1 ? roleRef.GetHref() : java.lang.String.instancehelper_substring(roleRef.GetHref(), 0, hashIndex);
                string fileName;
                // Only one separator style is stripped, with forward slash tried first. For
                // example, "a/b\\c.xml" leaves "b\\c.xml".
                if (path.Contains("/"))
                {
                    int separatorIndex = java.lang.String.instancehelper_lastIndexOf(path, 47);
                    fileName = java.lang.String.instancehelper_substring(path, separatorIndex + 1);
                }
                else if (path.Contains("\\"))
                {
                    int separatorIndex = java.lang.String.instancehelper_lastIndexOf(path, 92);
                    fileName = java.lang.String.instancehelper_substring(path, separatorIndex + 1);
                }
                else
                {
                    fileName = path;
                }
                // With no '#', hashIndex is -1 and substring(0) makes the fragment the whole href.
                string fragment = java.lang.String.instancehelper_substring(roleRef.GetHref(), hashIndex + 1);
                // ".xml" is tested first, so a name containing both markers takes the linkbase
                // branch. A name containing neither marker leaves found at 0 and returns 1. For
                // example, "roles#a.xsd" gives the file name "roles".
                if (fileName.Contains(".xml"))
                {
                    int index = -1;
                    // The scan keeps the last index whose ToString equals the file name, because
                    // it does not stop at the first match.
                    for (int k = 0; k < this.localDao.LinkbaseDocuments().size(); ++k)
                    {
                        if (java.lang.String.instancehelper_equals(((ConceptDefinition) this.localDao.LinkbaseDocuments().get(k)).ToString(), (object) fileName))
                        {
                            index = k;
                        }
                    }
                    if (index == -1)
                    {
                        // After the append, index points at the new last entry, so the search
                        // below always runs in this branch.
                        this.localDao.LinkbaseDocuments().add((object) DiscoverFiles.ReadLinkbaseFile(fileName, this.localDao.InputDirectory(), this.localDao));
                        index = this.localDao.LinkbaseDocuments().size() - 1;
                    }
                    if (index != -1)
                    {
                        // Gathers the snippet entries of all links in the linkbase before
                        // comparing, so a match in any link counts.
                        ArrayList resources = new ArrayList();
                        for (int m = 0; m < ((ConceptDefinition) this.localDao.LinkbaseDocuments().get(index)).GetParents().size(); ++m)
                        {
                            java.util.Collection collection = (java.util.Collection) ((ExtendedLink) ((ConceptDefinition) this.localDao.LinkbaseDocuments().get(index)).GetParents().get(m)).GetSnippetDetails();
                            resources.addAll(collection);
                        }
                        for (int m = 0; m < resources.size(); ++m)
                        {
                            if (java.lang.String.instancehelper_equals(fragment, (object) ((ConceptRef) resources.get(m)).SchemaLocation()))
                            {
                                found = 1;
                                break;
                            }
                        }
                    }
                }
                else if (fileName.Contains(".xsd"))
                {
                    int index = -1;
                    for (int k = 0; k < this.localDao.SchemaDocuments().size(); ++k)
                    {
                        if (java.lang.String.instancehelper_equals(((Document) this.localDao.SchemaDocuments().get(k)).toString(), (object) fileName))
                        {
                            index = k;
                        }
                    }
                    if (index == -1)
                    {
                        try
                        {
                            // Here the read receives the path with its directory part, while
                            // CheckXbrlRoleRef passes only the bare file name.
                            this.localDao.SchemaDocuments().add((object) DiscoverFiles.ReadSchemaFile(path, this.localDao.InputDirectory(), this.localDao));
                        }
                        catch (XQException ex)
                        {
                            ex.printStackTrace();
                        }
                        // If the read throws, nothing is appended. index then becomes the last
                        // existing entry, or -1 when the list is empty, and that entry's roleTypes
                        // are searched.
                        index = this.localDao.SchemaDocuments().size() - 1;
                    }
                    if (index != -1)
                    {
                        for (int k = 0; k < ((Document) this.localDao.SchemaDocuments().get(index)).RoleTypes().size(); ++k)
                        {
                            // An exact, case-sensitive comparison of the fragment with each
                            // roleType's GetIdentifier.
                            if (java.lang.String.instancehelper_equals(fragment, (object) ((Context) ((Document) this.localDao.SchemaDocuments().get(index)).RoleTypes().get(k)).GetIdentifier()))
                            {
                                found = 1;
                                break;
                            }
                        }
                    }
                }
                if (found == 0)
                {
                    logger.log((Priority) Level.INFO, (object) "Exiting chkHrefURI method of RoleRefValidator.");
                    return 1;
                }
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkHrefURI method of RoleRefValidator.");
            return 0;
        }

        /// <summary>
        /// Finds the schema named in the href among the already loaded SchemaDocuments without
        /// reading any file. It fails only when the fragment matches a roleType identifier whose
        /// GetScheme differs from the roleRef's GetArcRole. A file or identifier that is not found
        /// passes.
        /// </summary>
        private int CheckRoleUri(RoleReference roleRef)
        {
            logger.log((Priority) Level.INFO, (object) "Entering chkRoleURI method,which takes RoleRef as parameter, of RoleRefValidator");
            int hashIndex = java.lang.String.instancehelper_indexOf(roleRef.GetHref(), "#");
            string fileName = "";
            // An href without '#' leaves fileName empty. The fragment then becomes the whole href,
            // because indexOf gives -1 and substring(0) is used.
            if (hashIndex != -1)
            {
                fileName = java.lang.String.instancehelper_substring(roleRef.GetHref(), 0, hashIndex);
            }
            string fragment = java.lang.String.instancehelper_substring(roleRef.GetHref(), hashIndex + 1);
            // As in CheckHrefUri, only one separator style is stripped.
            if (fileName.Contains("/"))
            {
                int separatorIndex = java.lang.String.instancehelper_lastIndexOf(fileName, 47);
                fileName = java.lang.String.instancehelper_substring(fileName, separatorIndex + 1);
            }
            else if (fileName.Contains("\\"))
            {
                int separatorIndex = java.lang.String.instancehelper_lastIndexOf(fileName, 92);
                fileName = java.lang.String.instancehelper_substring(fileName, separatorIndex + 1);
            }
            int index = -1;
            // Keeps the last matching index. In ReportRoleRefsForXbrl, CheckHrefUri runs first, so
            // a schema that it loaded can be found here.
            for (int i = 0; i < this.localDao.SchemaDocuments().size(); ++i)
            {
                if (java.lang.String.instancehelper_equals(((Document) this.localDao.SchemaDocuments().get(i)).toString(), (object) fileName))
                {
                    index = i;
                }
            }
            int found = 0;
            string roleUri = roleRef.GetArcRole();
            int position = 0;
            // position follows k and is only read when found is 1, so it then holds the matching
            // roleType's index.
            if (index != -1 && (object) ((Document) this.localDao.SchemaDocuments().get(index)).RoleTypes() != null)
            {
                for (int k = 0; k < ((Document) this.localDao.SchemaDocuments().get(index)).RoleTypes().size(); ++k)
                {
                    position = k;
                    if (java.lang.String.instancehelper_equals(fragment, (object) ((Context) ((Document) this.localDao.SchemaDocuments().get(index)).RoleTypes().get(k)).GetIdentifier()))
                    {
                        found = 1;
                        break;
                    }
                }
            }
            // For example, a roleType with identifier "r1" and scheme U, checked against href
            // "s.xsd#r1" with GetArcRole V other than U, returns 1.
            if (found != 0 && !java.lang.String.instancehelper_equals(roleUri, (object) ((Context) ((Document) this.localDao.SchemaDocuments().get(index)).RoleTypes().get(position)).GetScheme()))
            {
                logger.log((Priority) Level.INFO, (object) "Exiting chkRoleURI method of RoleRefValidator.");
                return 1;
            }
            logger.log((Priority) Level.INFO, (object) "Exiting chkRoleURI method of RoleRefValidator.");
            return 0;
        }

        static RoleRefValidator()
        {
            logger = Logger.getLogger(ikvm.@internal.ClassLiteral<RoleRefValidator>.Value);
        }

        /// <summary>
        /// Every Report method and most checks read localDao, so this constructor is the one they
        /// need.
        /// </summary>
        public RoleRefValidator(LocalDao localDao)
        {
            Items = new ArrayList();
            logger.log((Priority) Level.INFO, (object) "Entering constructor method of RoleRefValidator");
            this.localDao = localDao;
            this.Name = "";
            this.Label = "";
            this.Prefix = "";
            this.Value = "";
            this.Role = "";
            logger.log((Priority) Level.INFO, (object) "Exiting constructor method of RoleRefValidator");
        }

        /// <summary>
        /// localDao is left unset here, so calling a Report method on this instance dereferences
        /// null and throws.
        /// </summary>
        public RoleRefValidator()
        {
            Items = new ArrayList();
            logger.log((Priority) Level.INFO, (object) "Entering constructor method of RoleRefValidator");
            Name = "";
            Label = "";
            Prefix = "";
            Value = "";
            Role = "";
            logger.log((Priority) Level.INFO, (object) "Exiting constructor method of RoleRefValidator");
        }

        /// <summary>
        /// For each schema document, it runs the four roleType checks on every roleType and records
        /// findings under that document's escaped Key. Unlike the other linkbase passes, this
        /// method has no catch, so an exception ends the whole pass and reaches the caller.
        /// </summary>
        public virtual void ReportRoleRefInconsistencies(HashMap hm)
        {
            logger.log((Priority) Level.INFO, (object) "Entering validateRoleRefForInconsistency method of RoleRefValidator.");
            List documents = this.localDao.SchemaDocuments();
            List definitions = this.localDao.LinkbaseDocuments();
            for (int i = 0; i < documents.size(); ++i)
            {
                // Imported documents are skipped unless localDao.IsImport() is true, in which case
                // all documents are checked.
                if (((Document) documents.get(i)).IsImported() && !this.localDao.IsImport())
                    continue;
                // The key is HTML-escaped before AddFile, so the report map uses the escaped form
                // of the document key.
                TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Document) documents.get(i)).Key()), hm);
                List roleTypes = ((Document) documents.get(i)).RoleTypes();
                for (int j = 0; j < roleTypes.size(); ++j)
                {
                    Context roleType = (Context) roleTypes.get(j);
                    int result = this.CheckRoleRefUsedOn(roleType);
                    if (result == 1)
                    {
                        ErrorModel.AddErrorCode("inconsistency_30", errors, roleType.GetScheme() + "!!" + roleType.GetLine());
                    }
                    result = this.CheckRoleRefUriUsedOn(roleType.GetScheme(), definitions);
                    if (result == 1)
                    {
                        ErrorModel.AddErrorCode("inconsistency_27", errors, roleType.GetScheme() + "!!" + roleType.GetLine());
                    }
                    result = this.CheckRoleTypeIdWithRoleUri(roleType);
                    if (result == 1)
                    {
                        ErrorModel.AddErrorCode("inconsistency_900-0015", errors, "ID : " + roleType.GetIdentifier() + " Role URI : " + roleType.GetScheme() + "!!" + roleType.GetLine());
                    }
                    // The value returned by GetPeriod is flagged when it contains the "—" dash
                    // character anywhere.
                    string definition = roleType.GetPeriod();
                    if (definition.Contains("—"))
                    {
                        ErrorModel.AddErrorCode("inconsistency_900-0013", errors, " roleType ID : " + roleType.GetIdentifier() + "!!" + roleType.GetLine());
                    }
                }
            }
            logger.log((Priority) Level.INFO, (object) "Exiting validateRoleRefForInconsistency method of RoleRefValidator.");
        }

        /// <summary>
        /// For each linkbase, it reports title nodes, a nonzero rank, and three checks per child
        /// roleRef. It wraps the loop in a try block.
        /// </summary>
        public virtual void ReportLinkbaseRoleRefInconsistencies(HashMap hm)
        {
            logger.log((Priority) Level.INFO, (object) "Entering validateLinkbaseRoleRefForInconsistency method of RoleRefValidator.");
            List definitions = this.localDao.LinkbaseDocuments();
            try
            {
                for (int i = 0; i < definitions.size(); ++i)
                {
                    ConceptDefinition linkbase = (ConceptDefinition) definitions.get(i);
                    TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(linkbase.GetKey()), hm);
                    ElementCollection elements = linkbase.GetDefinition();
                    for (int j = 0; j < elements.GetNodes().size(); ++j)
                    {
                        // GetNodes and GetLinks are read by the same index j, so a node named
                        // "title", compared case-insensitively, reports the link text at the same
                        // position.
                        if (java.lang.String.instancehelper_equalsIgnoreCase((string) elements.GetNodes().get(j), "title"))
                        {
                            ErrorModel.AddErrorCode("inconsistency_900-0037", errors, "linkbase  Title : " + (string) elements.GetLinks().get(j) + "!!" + elements.GetLine());
                        }
                    }
                    // A nonzero GetRank is reported with the rank itself as the detail in place of
                    // a line.
                    if (linkbase.GetRank() != 0)
                    {
                        ErrorModel.AddErrorCode("inconsistency_29", errors, linkbase.GetKey() + "!!" + linkbase.GetRank());
                    }
                    for (int j = 0; j < linkbase.GetChildren().size(); ++j)
                    {
                        RoleReference roleRef = (RoleReference) linkbase.GetChildren().get(j);
                        int result = this.CheckRoleRefUri(roleRef.GetArcRole());
                        if (result == 1)
                        {
                            ErrorModel.AddErrorCode("inconsistency_900-0025", errors, roleRef.GetArcRole());
                        }
                        result = this.CheckRoleRef(roleRef.GetArcRole(), linkbase.GetParents());
                        if (result == 1)
                        {
                            ErrorModel.AddErrorCode("inconsistency_900-0002", errors, roleRef.GetArcRole() + "!!" + roleRef.GetLine());
                        }
                        // Every child is counted against the full child list, so each copy of a
                        // duplicated URI adds its own code.
                        result = this.CheckDuplicateRoleUri(roleRef.GetArcRole(), (List) linkbase.GetChildren());
                        if (result == 1)
                        {
                            ErrorModel.AddErrorCode("inconsistency_900-0016", errors, roleRef.GetArcRole() + "!!" + roleRef.GetLine());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (exception == null)
                    throw;
                logger.log((Priority) Level.ERROR, (object) ("Error in validateLinkbaseRoleRefForInconsistency method of RoleRefValidator" + exception.toString()));
                exception.printStackTrace();
            }
            logger.log((Priority) Level.INFO, (object) "Exiting validateLinkbaseRoleRefForInconsistency method of RoleRefValidator.");
        }

        /// <summary>
        /// Records under the instance context's escaped file name every roleRef whose GetArcRole
        /// occurs more than once. For example, a URI listed twice makes AddErrorCode run twice,
        /// once for each line.
        /// </summary>
        public virtual void ReportInstanceRoleRefs(HashMap hm)
        {
            logger.log((Priority) Level.INFO, (object) "Entering validateInstanceRoleRefForXBRL method of RoleRefValidator");
            TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(this.localDao.Context().GetFileName()), hm);
            List roleRefs = this.localDao.Context().RoleRefs();
            for (int i = 0; i < roleRefs.size(); ++i)
            {
                if (this.CheckDuplicateRoleUri(((RoleReference) roleRefs.get(i)).GetArcRole(), roleRefs) == 1)
                {
                    ErrorModel.AddErrorCode("xbrl_duplicate_roleURI", errors, "URI : " + ((RoleReference) roleRefs.get(i)).GetArcRole() + "!!" + ((RoleReference) roleRefs.get(i)).GetLine());
                }
            }
            logger.log((Priority) Level.INFO, (object) "Exiting validateInstanceRoleRefForXBRL method of RoleRefValidator");
        }

        /// <summary>
        /// For each linkbase, it runs the href and roleURI checks on every child roleRef. It wraps
        /// the loop in a try block, and a Java exception ends the pass in the same way as in
        /// ReportLinkbaseRoleRefInconsistencies.
        /// </summary>
        public virtual void ReportRoleRefsForXbrl(HashMap hm)
        {
            logger.log((Priority) Level.INFO, (object) "Entering validateRoleRefForXBRL method of RoleRefValidator");
            try
            {
                // The size is re-read on every pass, so linkbases that CheckHrefUri appends during
                // this loop are also visited later in the same loop.
                for (int i = 0; i < this.localDao.LinkbaseDocuments().size(); ++i)
                {
                    ConceptDefinition linkbase = (ConceptDefinition) this.localDao.LinkbaseDocuments().get(i);
                    // Registered linkbases are skipped unless localDao.IsImport() is true.
                    if (linkbase.IsRegistered() && !this.localDao.IsImport())
                        continue;
                    TreeMap errors = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(linkbase.GetKey()), hm);
                    ArrayList roleRefs = linkbase.GetChildren();
                    for (int j = 0; j < roleRefs.size(); ++j)
                    {
                        RoleReference roleRef = (RoleReference) roleRefs.get(j);
                        if (this.CheckType(roleRef) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_roleref_1", errors, roleRef.GetUri() + "!!" + roleRef.GetLine());
                        }
                        if (this.ValidateRoleRefHref(roleRef) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_roleref_2", errors, roleRef.GetArcRole() + "!!" + roleRef.GetLine());
                        }
                        // The fragment lookup runs only when the href passes the marker test, so
                        // xbrl_roleref_2 and xbrl_roleref_5 are never both added for one roleRef.
                        if (this.ValidateRoleRefHref(roleRef) != 1 && this.CheckHrefUri(roleRef) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_roleref_5", errors, roleRef.GetArcRole() + "!!" + roleRef.GetLine());
                        }
                        if (this.CheckRole(roleRef) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_roleref_3", errors, roleRef.GetArcRole() + "!!" + roleRef.GetLine());
                        }
                        if (this.CheckRoleUriPrimary(roleRef) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_roleref_4", errors, roleRef.GetHref() + "!!" + roleRef.GetLine());
                        }
                        // In the same way, the roleURI match runs only when GetArcRole is not
                        // "NULL", so xbrl_roleref_4 and xbrl_roleref_6 do not occur together.
                        if (this.CheckRoleUriPrimary(roleRef) != 1 && this.CheckRoleUri(roleRef) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_roleref_6", errors, roleRef.GetHref() + "!!" + roleRef.GetLine());
                        }
                        // This check may read and append the referenced schema when no entry
                        // matches its bare file name.
                        if (this.CheckXbrlRoleRef(roleRef, linkbase.GetKey()) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_roleref_invalid", errors, roleRef.GetArcRole() + "!!" + roleRef.GetLine());
                        }
                        // This test counts roleRef's own roleURI in the list, so xbrl_roleref_7 is
                        // added only for roleRefs whose roleURI is duplicated.
                        if (this.CheckDuplicateRoleUri(roleRef.GetArcRole(), (List) roleRefs) == 1)
                        {
                            ErrorModel.AddErrorCode("xbrl_roleref_7", errors, ((RoleReference) linkbase.GetChildren().get(j)).GetArcRole() + "!!" + roleRef.GetLine());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception exception = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (exception == null)
                    throw;
                logger.log((Priority) Level.ERROR, (object) ("Error in validateRoleRefForXBRL method of RoleRefValidator" + exception.toString()));
                exception.printStackTrace();
            }
            logger.log((Priority) Level.INFO, (object) "Exiting validateRoleRefForXBRL method of RoleRefValidator");
        }
    }
}
