/*
 * Runs rule checks over the resources, locators and arcs of XBRL linkbase documents held by a
 * LocalDao, and records each finding as an error code through ErrorModel. Four public Validate
 * methods take a HashMap of errors and walk localDao.LinkbaseDocuments(), then each
 * ConceptDefinition's extended links (GetParents) and their lists. They pass these pieces to
 * private chk helpers, which mostly return 0 for a pass and 1 or 2 for a finding. Most error
 * details are built as "text!!line". The constructor must run first: it stores localDao and
 * creates the BestPractice and FRTA maps that the label-override and unique-label checks write
 * into.
 */
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.datamodel;
using synobex.xbrl.validator.process;
using ikvm.@internal;
using java.lang;
using java.util;
using org.apache.commons.lang;
using org.apache.log4j;

namespace synobex.xbrl.validator.ElementValidators
{
    /// <summary>
    /// Arcs are tied to locators and resources by label. An arc's GetRole is used as its from label
    /// and its GetHref as its to label, and each is matched against a Locator's GetHref or a
    /// ConceptRef's Id. A concept is named by the text after '#' in a locator's GetNamespaceUri, so
    /// "schema.xsd#Cash" gives "Cash". List lookups use contains/indexOf with a probe Locator or
    /// ConceptItem that has a single field set, so they depend on those types' own equality.
    /// </summary>
    public class ResourcesValidator : Object
    {
        // The static fields are set by the static constructor, which runs before this call.
        public static void EnsureInitialized()
        {
        }

        /// <summary>
        /// The constructor sets all six text fields to empty strings.
        /// </summary>
        internal string FirstText;
        internal string SecondText;
        internal string ThirdText;
        internal string FourthText;
        internal string FifthText;
        internal string SixthText;
        /// <summary>
        /// Supplies the linkbase and schema documents, the IsImport flag and the error store. It is
        /// set once in the constructor and read by every Validate method.
        /// </summary>
        private LocalDao localDao;
        /// <summary>
        /// The error-type map named "BestPractice" in localDao.Errors(). ValidateResourceForUsGaap
        /// takes a per-document map from it and edgarLabelOverride writes its findings there.
        /// </summary>
        private HashMap businessRulesValidation;
        /// <summary>
        /// The error-type map named "FRTA". chkuniqlabel writes into it directly, keyed by the file
        /// of the offending resource or arc, and not into the map its caller was given.
        /// </summary>
        private HashMap taxonomyValidation;
        /// <summary>
        /// Shared log4j logger, assigned in the static constructor. Methods log entry and exit at
        /// INFO and caught exceptions at ERROR.
        /// </summary>
        private static Logger logger;

        /// <summary>
        /// Returns the text between the third hyphen before "xsd" and the character just before
        /// "xsd". For "ab-cd-ef-gh.xsd", "xsd" is at index 12. The backward scan from 11 meets
        /// hyphens at 8, 5 and 2, so num2 is 2 and the result is substring(3, 11), "cd-ef-gh". The
        /// scan never looks at index 0. With fewer than three hyphens num2 stays 0, so "a-b.xsd"
        /// gives "-b".
        /// </summary>
        public static string GetXsdDate(string str)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering getXsdDate,  of ResourcesValidator.");
            int num1 = String.instancehelper_indexOf(str, "xsd");
            int num2 = 0;
            int num3 = 0;
            for (int index = num1 - 1; index > 0; index += -1)
            {
                if (String.instancehelper_charAt(str, index) == '-')
                {
                    ++num3;
                    if (num3 == 3)
                    {
                        num2 = index;
                        break;
                    }
                }
            }
            // The end bound num1 - 1 leaves out the one character before "xsd", which is the dot
            // in a name such as "x.xsd".
            string substring = String.instancehelper_substring(str, num2 + 1, num1 - 1);
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting getXsdDate,  of ResourcesValidator.");
            return substring;
        }

        /// <summary>
        /// Returns 0 when some arc of a presentation link in linkBaseDocuments starts or ends at
        /// rec's concept and its GetWeight value is the terse label role; otherwise it returns 1.
        /// Concepts on both sides are compared by the text after '#'. Any exception is logged and
        /// gives 1, the same as finding no match. An arc with no start or end Locator is one such
        /// case, because reading its NamespaceUri then fails.
        /// </summary>
        private int chkTerseLabelInPresentation(Locator rec, List linkBaseDocuments)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkTerseLabelInPresentation,  of ResourcesValidator.");
            try
            {
                for (int index1 = 0; index1 < linkBaseDocuments.size(); ++index1)
                {
                    for (int index2 = 0; index2 < ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().size(); ++index2)
                    {
                        ExtendedLink extendedLink = (ExtendedLink) ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().get(index2);
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("presentationLink")))
                        {
                            ArrayList arcDetails = extendedLink.GetArcDetails();
                            for (int index3 = 0; index3 < arcDetails.size(); ++index3)
                            {
                                Arc2 arc = (Arc2) arcDetails.get(index3);
                                string conceptName = String.instancehelper_substring(rec.GetNamespaceUri(), String.instancehelper_indexOf(rec.GetNamespaceUri(), "#") + 1);
                                if (String.instancehelper_equals(String.instancehelper_substring(arc.GetStart().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetStart().GetNamespaceUri(), "#") + 1), (object) conceptName) || String.instancehelper_equals(String.instancehelper_substring(arc.GetEnd().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetEnd().GetNamespaceUri(), "#") + 1), (object) conceptName))
                                {
                                    if (String.instancehelper_equals(arc.GetWeight(), (object) "http://www.xbrl.org/2003/role/terseLabel"))
                                    {
                                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkTerseLabelInPresentation,  of ResourcesValidator.");
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkTerseLabelInPresentation method of ResourcesValidator:", ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkTerseLabelInPresentation,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Compares, role by role, the labels the filing gives a standard concept with the labels
        /// of that concept in the shared standard label linkbases. hashMap2 maps role to text for
        /// rec's concept from the document's own pooled lists. hashMap1 maps role to text from
        /// SharedDAO.getLabelLinkbaseDocuments(). Both maps are filled before the comparison loop.
        /// When two labels share a role, the later put overwrites the earlier one.
        /// </summary>
        private void edgarLabelOverride(
          Locator rec,
          List locDetails,
          List arcDetails,
          List resource,
          TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering edgarLabelOverride,  of ResourcesValidator.");
            ArrayList arrayList = new ArrayList();
            HashMap hashMap1 = new HashMap();
            HashMap hashMap2 = new HashMap();
            // First pass: collect the labels (GetHref) of every local locator whose NamespaceUri
            // equals rec's exactly. Then every arc leaving one of those labels selects the
            // resources whose Id is that arc's to label.
            for (int index = 0; index < locDetails.size(); ++index)
            {
                if (String.instancehelper_equals(((Locator) locDetails.get(index)).GetNamespaceUri(), (object) rec.GetNamespaceUri()))
                    arrayList.add((object) ((Locator) locDetails.get(index)).GetHref());
            }
            for (int index1 = 0; index1 < arcDetails.size(); ++index1)
            {
                if (arrayList.contains((object) ((Arc2) arcDetails.get(index1)).GetRole()))
                {
                    for (int index2 = 0; index2 < resource.size(); ++index2)
                    {
                        if (String.instancehelper_equals(((ConceptRef) resource.get(index2)).Id(), (object) ((Arc2) arcDetails.get(index1)).GetHref()))
                            hashMap2.put((object) ((ConceptRef) resource.get(index2)).Value(), (object) ((ConceptRef) resource.get(index2)).Key());
                    }
                }
            }
            // The list is cleared so it can collect the standard linkbases' locator labels next.
            arrayList.clear();
            // str1 is the text between '#' and the first '_', the concept's prefix. For
            // "std.xsd#us-gaap_Revenues", '#' is at 7 and '_' is at 15, so substring(8, 15) gives
            // "us-gaap". Only standard label documents whose key starts with that prefix are read.
            string str1 = String.instancehelper_substring(rec.GetNamespaceUri(), String.instancehelper_indexOf(rec.GetNamespaceUri(), "#") + 1, String.instancehelper_indexOf(rec.GetNamespaceUri(), "_"));
            for (int index = 0; index < SharedDAO.getLabelLinkbaseDocuments().size(); ++index)
            {
                ConceptDefinition labelDocument = (ConceptDefinition) SharedDAO.getLabelLinkbaseDocuments().get(index);
                if (String.instancehelper_startsWith(labelDocument.GetKey(), str1))
                {
                    // Only the first extended link of each matching standard document is read.
                    ArrayList locDetails1 = ((ExtendedLink) labelDocument.GetParents().get(0)).GetLocDetails();
                    ArrayList arcDetails1 = ((ExtendedLink) labelDocument.GetParents().get(0)).GetArcDetails();
                    ArrayList resource1 = ((ExtendedLink) labelDocument.GetParents().get(0)).GetResources();
                    for (int index1 = 0; index1 < locDetails1.size(); ++index1)
                    {
                        // A standard locator matches when its NamespaceUri is a suffix of rec's,
                        // so a shorter standard href matches any local href that ends with it.
                        if (String.instancehelper_endsWith(rec.GetNamespaceUri(), ((Locator) locDetails1.get(index1)).GetNamespaceUri()))
                            arrayList.add((object) ((Locator) locDetails1.get(index1)).GetHref());
                    }
                    for (int index1 = 0; index1 < arcDetails1.size(); ++index1)
                    {
                        if (arrayList.contains((object) ((Arc2) arcDetails1.get(index1)).GetRole()))
                        {
                            for (int index2 = 0; index2 < resource1.size(); ++index2)
                            {
                                if (String.instancehelper_equals(((ConceptRef) resource1.get(index2)).Id(), (object) ((Arc2) arcDetails1.get(index1)).GetHref()))
                                    hashMap1.put((object) ((ConceptRef) resource1.get(index2)).Value(), (object) ((ConceptRef) resource1.get(index2)).Key());
                            }
                        }
                    }
                    // Cleared for each standard document, so the locator labels of one document
                    // cannot select arcs in the next.
                    arrayList.clear();
                }
            }
            // Iterates the roles the filing uses. Roles ending in terseLabel or verboseLabel are
            // never compared. Example: a local label in the standard label role with text "Sales",
            // against a standard text of "Revenues", records "<concept> role: label!!<line>". The
            // role is shown cut after its last '/'.
            Iterator iterator = hashMap2.keySet().iterator();
            while (iterator.hasNext())
            {
                string index3 = (string) iterator.next();
                try
                {
                    // A role missing from the standard map gives null, and equals on it throws,
                    // so that role is logged, not reported.
                    if (!String.instancehelper_endsWith(index3, "terseLabel") && !String.instancehelper_endsWith(index3, "verboseLabel") && !String.instancehelper_equals((string) hashMap1.get((object) index3), hashMap2.get((object) index3)))
                        ErrorModel.AddErrorCode("labelOverride", validation, new StringBuilder(String.valueOf((object) String.instancehelper_split(rec.GetNamespaceUri(), "#")[1])).append(" role: ").append(String.instancehelper_substring(index3, String.instancehelper_lastIndexOf(index3, "/") + 1)).append("!!").append(rec.GetLine()).toString());
                }
                catch (System.Exception ex)
                {
                    ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in edgarLabelOverride method of ResourcesValidator:", ex);
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting edgarLabelOverride,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns 0 for a resource with an empty NamespaceUri or with Prefix "resource". Otherwise
        /// it returns 1 when Prefix is empty and 2 for any other prefix. ValidateResourcesForXbrl
        /// maps 1 and 2 to xbrl_resource_1 and xbrl_resource_2.
        /// </summary>
        private int chkType(ConceptRef rec)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkType method,which takes Resource as parameter, of ResourcesValidator");
            if (!String.instancehelper_equals(rec.NamespaceUri(), (object) ""))
            {
                if (String.instancehelper_equals(rec.Prefix(), (object) ""))
                {
                    ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkType method of ResourcesValidator,return 1");
                    return 1;
                }
                if (!String.instancehelper_equals(rec.Prefix(), (object) "resource"))
                {
                    ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkType method of ResourcesValidator,return 2");
                    return 2;
                }
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkType method of ResourcesValidator,return 0");
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when rec is tied, in linkBaseDocument, to a concept whose schema file is one
        /// of localDao's schema documents flagged IsImported; otherwise it returns 0. Arcs and
        /// locators of all extended links in the document are pooled first, so an arc in one link
        /// can be resolved against a locator in another. An arc qualifies when its to label is
        /// rec's Id, and its from label then selects locators by GetHref.
        /// </summary>
        private int chkDefinitionforStanderdTaxonomyElement(
          ConceptRef rec,
          ConceptDefinition linkBaseDocument)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkDefinitionforStanderdTaxonomyElement,  of ResourcesValidator.");
            ArrayList arrayList1 = new ArrayList();
            ArrayList arrayList2 = new ArrayList();
            for (int index = 0; index < linkBaseDocument.GetParents().size(); ++index)
            {
                arrayList1.addAll((Collection) ((ExtendedLink) linkBaseDocument.GetParents().get(index)).GetArcDetails());
                arrayList2.addAll((Collection) ((ExtendedLink) linkBaseDocument.GetParents().get(index)).GetLocDetails());
            }
            for (int index1 = 0; index1 < arrayList1.size(); ++index1)
            {
                if (String.instancehelper_equals(rec.Id(), (object) ((Arc2) arrayList1.get(index1)).GetHref()))
                {
                    for (int index2 = 0; index2 < arrayList2.size(); ++index2)
                    {
                        if (String.instancehelper_equals(((Arc2) arrayList1.get(index1)).GetRole(), (object) ((Locator) arrayList2.get(index2)).GetHref()))
                        {
                            string href = ((Locator) arrayList2.get(index2)).GetNamespaceUri();
                            // The file part is the href before '#', cut to its last path segment:
                            // after the last backslash if there is one, otherwise after the last
                            // slash. For example, "dir/sub/x.xsd#C" gives "x.xsd", which must
                            // equal a schema Document's toString().
                            string str1 = String.instancehelper_substring(href, 0, String.instancehelper_indexOf(href, "#"));
                            string str2;
                            if (String.instancehelper_contains(str1, CharSequence.Cast("\\")))
                                str2 = String.instancehelper_substring(str1, String.instancehelper_lastIndexOf(str1, 92) + 1);
                            else if (String.instancehelper_contains(str1, CharSequence.Cast("/")))
                                str2 = String.instancehelper_substring(str1, String.instancehelper_lastIndexOf(str1, 47) + 1);
                            else
                                str2 = str1;
                            for (int index3 = 0; index3 < this.localDao.SchemaDocuments().size(); ++index3)
                            {
                                if (String.instancehelper_equals(((Document) this.localDao.SchemaDocuments().get(index3)).toString(), (object) str2) && ((Document) this.localDao.SchemaDocuments().get(index3)).IsImported())
                                {
                                    ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkDefinitionforStanderdTaxonomyElement,  of ResourcesValidator.");
                                    return 1;
                                }
                            }
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkDefinitionforStanderdTaxonomyElement,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Reports 61004 into validation when rec's text is also the text of another en-US
        /// standard-role label that belongs to a different concept. The search covers the labelLink
        /// extended links of every document in localDao, not linkBaseDocument alone. It returns 1
        /// after reporting and 0 otherwise. The caller ignores the result and runs this once per
        /// qualifying label, so each label of a duplicate group leads to its own report call.
        /// </summary>
        private int chkUSGAAPDuplicateLabel(ConceptRef rec, ConceptDefinition linkBaseDocument, TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkUSGAAPDuplicateLabel,  of ResourcesValidator.");
            int num = 0;
            HashSet hashSet = new HashSet();
            ArrayList arrayList1 = new ArrayList();
            ArrayList arrayList2 = new ArrayList();
            ArrayList arrayList3 = new ArrayList();
            Locator locator = new Locator();
            for (int index = 0; index < this.localDao.LinkbaseDocuments().size(); ++index)
            {
                ConceptDefinition linkBaseDocument1 = (ConceptDefinition) this.localDao.LinkbaseDocuments().get(index);
                for (int index1 = 0; index1 < linkBaseDocument1.GetParents().size(); ++index1)
                {
                    ExtendedLink extendedLink = (ExtendedLink) linkBaseDocument1.GetParents().get(index1);
                    if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("labelLink")))
                    {
                        arrayList1.addAll((Collection) extendedLink.GetResources());
                        arrayList3.addAll((Collection) extendedLink.GetLocDetails());
                        arrayList2.addAll((Collection) extendedLink.GetArcDetails());
                    }
                }
            }
            // Texts are compared trimmed and ignoring case, so " Revenue" and "revenue" count as
            // the same. When called from ValidateResourceForUsGaap, rec comes from these same
            // labelLink lists and so is counted itself. num above 1 therefore means at least one
            // other match. hashSet keeps the Ids of the matching labels.
            for (int index = 0; index < arrayList1.size(); ++index)
            {
                ConceptRef label = (ConceptRef) arrayList1.get(index);
                if (String.instancehelper_equalsIgnoreCase(String.instancehelper_trim(rec.Key()), String.instancehelper_trim(label.Key())) && String.instancehelper_equalsIgnoreCase(label.Value(), "http://www.xbrl.org/2003/role/label") && String.instancehelper_equalsIgnoreCase(rec.Unit(), "en-US") && String.instancehelper_equalsIgnoreCase(label.Unit(), "en-US"))
                {
                    hashSet.add((object) label.Id());
                    ++num;
                }
            }
            // Equal texts for one concept are allowed. hashSet1 collects the concept hrefs reached
            // from arcs whose to label is in hashSet, through the locator that matches the arc
            // start's NamespaceUri. Only a second distinct href triggers the report. The detail is
            // the Java set's printed form followed by "!!".
            if (num > 1)
            {
                HashSet hashSet1 = new HashSet();
                for (int index = 0; index < arrayList2.size(); ++index)
                {
                    if (hashSet.contains((object) ((Arc2) arrayList2.get(index)).GetHref()))
                    {
                        locator.SetNamespaceUri(((Arc2) arrayList2.get(index)).GetStart().GetNamespaceUri());
                        if (arrayList3.contains((object) locator))
                            hashSet1.add((object) ((Locator) arrayList3.get(arrayList3.indexOf((object) locator))).GetNamespaceUri());
                        if (hashSet1.size() > 1)
                        {
                            ErrorModel.AddErrorCode("61004", validation, new StringBuilder().append((object) hashSet).append("!!").toString());
                            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPDuplicateLabel,  of ResourcesValidator.");
                            return 1;
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPDuplicateLabel,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when rec's language (Unit) is empty, 2 when the language equals no key of
        /// instance ignoring case, and 0 otherwise. The map's values are never read. "EN-us" passes
        /// against a key "en-US" because compareToIgnoreCase gives 0.
        /// </summary>
        private int chkLanguage(ConceptRef rec, HashMap instance)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkLanguage method,which takes LinkBaseDocument and Resources as parameter, of ResourcesValidator");
            int num1 = 0;
            if (String.instancehelper_equals(rec.Unit(), (object) ""))
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkLanguage method of ResourcesValidator,return 1");
                return 1;
            }
            Iterator iterator = instance.keySet().iterator();
            while (iterator.hasNext())
            {
                string index = (string) iterator.next();
                int num2 = String.instancehelper_compareToIgnoreCase(rec.Unit(), index);
                if (num2 == 0)
                {
                    num1 = 1;
                    break;
                }
            }
            if (num1 == 0)
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkLanguage method of ResourcesValidator,return 2");
                return 2;
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkLanguage method of ResourcesValidator,return 0");
            return 0;
        }

        /// <summary>
        /// The same test as chkUSGAAPDuplicateLabel, but limited to the given lists of one extended
        /// link and without reporting. It returns 1 when rec's text is shared by en-US
        /// standard-role labels tied to two or more distinct concept hrefs. Here arcs are resolved
        /// to locators through their from label (GetRole), not through the start NamespaceUri. A
        /// rec whose language is not en-US never matches, so it gets 0.
        /// </summary>
        private int chkInconsistencyDuplicateLabel(
          ConceptRef rec,
          List locDetails,
          List resource,
          List arcDetails)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkInconsistencyDuplicateLabel,  of ResourcesValidator.");
            int num = 0;
            HashSet hashSet = new HashSet();
            Locator locator = new Locator();
            for (int index = 0; index < resource.size(); ++index)
            {
                ConceptRef label = (ConceptRef) resource.get(index);
                if (String.instancehelper_equalsIgnoreCase(String.instancehelper_trim(rec.Key()), String.instancehelper_trim(label.Key())) && String.instancehelper_equalsIgnoreCase(label.Value(), "http://www.xbrl.org/2003/role/label") && String.instancehelper_equalsIgnoreCase(rec.Unit(), "en-US") && String.instancehelper_equalsIgnoreCase(label.Unit(), "en-US"))
                {
                    hashSet.add((object) label.Id());
                    ++num;
                }
            }
            if (num > 1)
            {
                HashSet hashSet1 = new HashSet();
                for (int index = 0; index < arcDetails.size(); ++index)
                {
                    if (hashSet.contains((object) ((Arc2) arcDetails.get(index)).GetHref()))
                    {
                        locator.SetHref(((Arc2) arcDetails.get(index)).GetRole());
                        if (locDetails.contains((object) locator))
                            hashSet1.add((object) ((Locator) locDetails.get(locDetails.indexOf((object) locator))).GetNamespaceUri());
                        if (hashSet1.size() > 1)
                        {
                            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkInconsistencyDuplicateLabel,  of ResourcesValidator.");
                            return 1;
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkInconsistencyDuplicateLabel,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 0 when some arc leads to rec (its to label equals rec's Id) from a locator whose
        /// concept is declared in xsdDocuments; otherwise it returns 1. For the href
        /// "schemas/abc.xsd#Foo", the file key is "abc.xsd", taken between the last '/' and '#',
        /// and the concept code is "Foo". A Document with that Key must list an element equal to
        /// the probe. A label that no arc reaches gets 1.
        /// </summary>
        private int chkConceptForLabel(
          ConceptRef rec,
          List arcDetails,
          List locDetails,
          List xsdDocuments,
          TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkConceptForLabel,  of ResourcesValidator.");
            Locator locator1 = new Locator();
            // One probe ConceptItem is reused for every arc; each match only changes its code.
            ConceptItem conceptItem = new ConceptItem();
            for (int index = 0; index < arcDetails.size(); ++index)
            {
                if (String.instancehelper_equals(rec.Id(), (object) ((Arc2) arcDetails.get(index)).GetHref()))
                {
                    locator1.SetHref(((Arc2) arcDetails.get(index)).GetRole());
                    if (locDetails.contains((object) locator1))
                    {
                        string href = ((Locator) locDetails.get(locDetails.indexOf((object) locator1))).GetNamespaceUri();
                        string str1 = String.instancehelper_substring(href, String.instancehelper_indexOf(href, "#") + 1);
                        conceptItem.SetCode(str1);
                        string str2 = String.instancehelper_substring(href, String.instancehelper_lastIndexOf(href, "/") + 1, String.instancehelper_indexOf(href, "#"));
                        for (int index1 = 0; index1 < xsdDocuments.size(); ++index1)
                        {
                            if (String.instancehelper_equals(((Document) xsdDocuments.get(index1)).Key(), (object) str2) && ((Document) xsdDocuments.get(index1)).Elements().contains((object) conceptItem))
                            {
                                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkConceptForLabel,  of ResourcesValidator.");
                                return 0;
                            }
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkConceptForLabel,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// For en-US standard-role labels, reports inconsistency_200-0016 when a space-separated
        /// word is not one capital A-Z followed only by lowercase a-z. The report is added once per
        /// offending character, so "Net INCOME" makes five calls, one each for N, C, O, M and E.
        /// Digits and punctuation also fail the test, so "Level 4" is reported for the "4".
        /// </summary>
        private void chkEnglishStdlabel(ConceptRef rec, TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkEnglishStdlabel,  of ResourcesValidator.");
            // When a label's first word equals one of these entries exactly, the whole label is
            // skipped, not just that word.
            ArrayList arrayList = new ArrayList();
            arrayList.add((object) "IFRS for SMEs");
            arrayList.add((object) "IFRS");
            arrayList.add((object) "IAS");
            arrayList.add((object) "IFRIC");
            arrayList.add((object) "SIC");
            arrayList.add((object) "XBRL");
            arrayList.add((object) "IFRSs");
            arrayList.add((object) "GAAP");
            arrayList.add((object) "Level 1");
            arrayList.add((object) "Level 2");
            arrayList.add((object) "Level 3");
            arrayList.add((object) "January");
            arrayList.add((object) "February");
            arrayList.add((object) "March");
            arrayList.add((object) "April");
            arrayList.add((object) "Mai");
            arrayList.add((object) "June");
            arrayList.add((object) "July");
            arrayList.add((object) "August");
            arrayList.add((object) "October");
            arrayList.add((object) "November");
            arrayList.add((object) "December");
            try
            {
                if (String.instancehelper_equals(rec.Unit(), (object) "en-US") && String.instancehelper_equals(rec.Value(), (object) "http://www.xbrl.org/2003/role/label"))
                {
                    // split(" ") keeps empty words between and before spaces. Two spaces in a row,
                    // a leading space or an empty text therefore reach charAt(0) on an empty
                    // string, which throws. The catch logs this, and the rest of that label is not
                    // checked.
                    string[] strArray1 = String.instancehelper_split(rec.Key(), " ");
                    if (!arrayList.contains((object) strArray1[0]))
                    {
                        string str = strArray1[0];
                        if (String.instancehelper_charAt(str, 0) < 'A' || String.instancehelper_charAt(str, 0) > 'Z')
                            ErrorModel.AddErrorCode("inconsistency_200-0016", validation, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                        for (int index = 1; index < String.instancehelper_length(str); ++index)
                        {
                            if (String.instancehelper_charAt(str, index) < 'a' || String.instancehelper_charAt(str, index) > 'z')
                                ErrorModel.AddErrorCode("inconsistency_200-0016", validation, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                        }
                        for (int index = 1; index < strArray1.Length; ++index)
                        {
                            str = strArray1[index];
                            if (String.instancehelper_charAt(str, 0) < 'A' || String.instancehelper_charAt(str, 0) > 'Z')
                                ErrorModel.AddErrorCode("inconsistency_200-0016", validation, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                            for (int index1 = 1; index1 < String.instancehelper_length(str); ++index1)
                            {
                                if (String.instancehelper_charAt(str, index1) < 'a' || String.instancehelper_charAt(str, index1) > 'z')
                                    ErrorModel.AddErrorCode("inconsistency_200-0016", validation, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkEnglishStdlabel method of ResourcesValidator:", ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkEnglishStdlabel,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns 1 when no presentation arc has, in the same direction, the definition arc's
        /// start and end concepts (compared by the text after '#'); otherwise it returns 0. A
        /// definition arc A-&gt;B matches a presentation arc A-&gt;B but not B-&gt;A. A definition
        /// arc missing either end is not checked and gets 0, and presentation arcs missing an end
        /// are skipped. An exception is logged and gives 1.
        /// </summary>
        private int chkdefArcsInpre(Arc2 definitionArcDetail, List preArcDetails)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkdefArcsInpre,  of ResourcesValidator.");
            if (definitionArcDetail.GetStart() == null || definitionArcDetail.GetEnd() == null)
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkdefArcsInpre,  of ResourcesValidator.");
                return 0;
            }
            try
            {
                for (int index = 0; index < preArcDetails.size(); ++index)
                {
                    Arc2 preArc = (Arc2) preArcDetails.get(index);
                    if (preArc.GetStart() != null && preArc.GetEnd() != null && String.instancehelper_equals(String.instancehelper_substring(definitionArcDetail.GetStart().GetNamespaceUri(), String.instancehelper_indexOf(definitionArcDetail.GetStart().GetNamespaceUri(), "#") + 1), (object) String.instancehelper_substring(preArc.GetStart().GetNamespaceUri(), String.instancehelper_indexOf(preArc.GetStart().GetNamespaceUri(), "#") + 1)) && String.instancehelper_equals(String.instancehelper_substring(definitionArcDetail.GetEnd().GetNamespaceUri(), String.instancehelper_indexOf(definitionArcDetail.GetEnd().GetNamespaceUri(), "#") + 1), (object) String.instancehelper_substring(preArc.GetEnd().GetNamespaceUri(), String.instancehelper_indexOf(preArc.GetEnd().GetNamespaceUri(), "#") + 1)))
                    {
                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkdefArcsInpre,  of ResourcesValidator.");
                        return 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkdefArcsInpre method of ResourcesValidator:", ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkdefArcsInpre,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Returns 1 when the labels tied to locator do not cover the same set of roles in every
        /// language. The ids from getArcLabelConcept select resources. Their roles (Value) are
        /// grouped by language (Unit) in hashMap, and labels with a null language are left out.
        /// Example: en has label and terseLabel while de has only label, so the list sizes 2 and 1
        /// differ and the result is 1.
        /// </summary>
        private int chkMultiLanguageLabel(
          ExtendedLink linkBaseDocument,
          Locator locator,
          List resource)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkMultiLanguageLabel,  of ResourcesValidator.");
            HashMap hashMap = new HashMap();
            ArrayList arrayList1 = new ArrayList();
            ArrayList arcLabelConcept = this.getArcLabelConcept(linkBaseDocument, locator.GetHref());
            for (int index = 0; index < resource.size(); ++index)
            {
                if (arcLabelConcept.contains((object) ((ConceptRef) resource.get(index)).Id()))
                    arrayList1.add((object) (ConceptRef) resource.get(index));
            }
            for (int index = 0; index < arrayList1.size(); ++index)
            {
                ConceptRef label = (ConceptRef) arrayList1.get(index);
                List arrayList2 = new ArrayList();
                // A language already in the map has its list fetched and extended in place, and
                // the put stores that same list again.
                if (hashMap.containsKey((object) label.Unit()))
                {
                    arrayList2 = (List) hashMap.get((object) label.Unit());
                    arrayList2.add((object) label.Value());
                }
                else
                    arrayList2.add((object) label.Value());
                if (label.Unit() != null && arrayList2 != null)
                    hashMap.put((object) label.Unit(), (object) arrayList2);
            }
            try
            {
                // With no labels the map is empty, so iterator.next() throws; the catch logs this
                // and 0 is returned. Each language is compared with the first key the HashMap
                // yields, first by list size and then by containsAll.
                Iterator iterator = hashMap.keySet().iterator();
                string index1 = (string) iterator.next();
                int num1 = ((List) hashMap.get((object) index1)).size();
                Iterator iterator1 = hashMap.keySet().iterator();
                while (iterator1.hasNext())
                {
                    string index2 = (string) iterator1.next();
                    int num2 = ((List) hashMap.get((object) index2)).size();
                    if (num1 != num2)
                    {
                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkMultiLanguageLabel,  of ResourcesValidator.");
                        return 1;
                    }
                    if (!((List) hashMap.get((object) index1)).containsAll((Collection) hashMap.get((object) index2)))
                    {
                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkMultiLanguageLabel,  of ResourcesValidator.");
                        return 1;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkMultiLanguageLabel method of ResourcesValidator:", ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkMultiLanguageLabel,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Returns the ids of label resources linked to the locator label locDetail in either
        /// direction. For concept-label arcs from locDetail it takes the to label; for
        /// label-concept arcs to locDetail it takes the from label. Arcs with other arcroles are
        /// ignored, and an id can appear more than once.
        /// </summary>
        private ArrayList getArcLabelConcept(
          ExtendedLink linkBaseDocument,
          string locDetail)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering if statement getArcLabelConcept method, which takes ExtendedLink and String as parameters,of XsdELementValidator");
            ArrayList arrayList = new ArrayList();
            ArrayList arcDetails = linkBaseDocument.GetArcDetails();
            for (int index = 0; index < arcDetails.size(); ++index)
            {
                string arcrole = ((Arc2) arcDetails.get(index)).GetType();
                if (String.instancehelper_equals(arcrole, (object) "http://www.xbrl.org/2003/arcrole/concept-label"))
                {
                    if (String.instancehelper_equals(((Arc2) arcDetails.get(index)).GetRole(), (object) locDetail))
                        arrayList.add((object) ((Arc2) arcDetails.get(index)).GetHref());
                }
                else if (String.instancehelper_equals(arcrole, (object) "http://www.xbrl.org/2003/arcrole/label-concept") && String.instancehelper_equals(((Arc2) arcDetails.get(index)).GetHref(), (object) locDetail))
                    arrayList.add((object) ((Arc2) arcDetails.get(index)).GetRole());
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting from return statement getArcLabelConcept method, which takes XsdElement as parameter,of XsdELementValidator");
            return arrayList;
        }

        /// <summary>
        /// For each locator, finds its label with a role ending "/label" and its label with a role
        /// ending "/totalLabel". It reports inconsistency_200-0003 when the total label, with a
        /// leading Total, Aggregated or Aggregate word removed, differs from the standard label
        /// ignoring case. "Total Revenue" against "Revenue" passes. "Total Revenues" against
        /// "Revenue" is reported.
        /// </summary>
        private void chktotalLabeltextContain(
          ExtendedLink extendedLinkDetail,
          TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chktotalLabeltextContain,  of ResourcesValidator.");
            ArrayList locDetails = extendedLinkDetail.GetLocDetails();
            ArrayList resource = extendedLinkDetail.GetResources();
            string str1 = (string) null;
            string str2 = (string) null;
            string str3 = (string) null;
            for (int index1 = 0; index1 < locDetails.size(); ++index1)
            {
                ArrayList arrayList = this.getArcLabelConcept(extendedLinkDetail, ((Locator) locDetails.get(index1)).GetHref());
                // These flags are reset for each locator.
                int num1 = 0;
                int num2 = 0;
                for (int index2 = 0; index2 < arrayList.size(); ++index2)
                {
                    for (int index3 = 0; index3 < resource.size(); ++index3)
                    {
                        ConceptRef label = (ConceptRef) resource.get(index3);
                        // The comparison runs as soon as both flags are set. The reported text is
                        // therefore that of whichever of the two labels came second in resource
                        // order. str2 and str3 are not cleared, so they can hold texts from an
                        // earlier locator until they are overwritten.
                        if (String.instancehelper_equals((string) arrayList.get(index2), (object) label.Id()) && String.instancehelper_endsWith(label.Value(), "/label"))
                        {
                            num1 = 1;
                            str2 = label.Key();
                        }
                        if (String.instancehelper_equals((string) arrayList.get(index2), (object) label.Id()) && String.instancehelper_endsWith(label.Value(), "/totalLabel"))
                        {
                            num2 = 1;
                            str3 = label.Key();
                        }
                        if (num1 != 0 && num2 != 0)
                        {
                            // The offsets 6, 11 and 10 are the lengths of "Total ", "Aggregated "
                            // and "Aggregate ", trailing space included. A total label without
                            // such a prefix is compared whole.
                            str1 = str3;
                            if (String.instancehelper_startsWith(str3, "Total"))
                                str1 = String.instancehelper_substring(str3, String.instancehelper_indexOf(str3, "Total") + 6);
                            if (String.instancehelper_startsWith(str3, "Aggregated"))
                                str1 = String.instancehelper_substring(str3, String.instancehelper_indexOf(str3, "Aggregated") + 11);
                            else if (String.instancehelper_startsWith(str3, "Aggregate"))
                                str1 = String.instancehelper_substring(str3, String.instancehelper_indexOf(str3, "Aggregate") + 10);
                            if (!String.instancehelper_equalsIgnoreCase(str1, str2))
                                ErrorModel.AddErrorCode("inconsistency_200-0003", validation, label.Key());
                            // Only num2 is cleared after a comparison, so each later total label
                            // of the same locator is compared with the standard label again.
                            num2 = 0;
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chktotalLabeltextContain,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns 1 when, in any extended link of rec, a resource has a non-empty language that
        /// differs, ignoring case, from the language of that link's first resource. Links whose
        /// first resource has an empty language are not checked, and later resources with an empty
        /// language are skipped. Languages "en", "EN", "de" give 1 because of "de".
        /// </summary>
        private int chkfrtalang(ConceptDefinition rec)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkfrtalang method,which takes LinkBaseDocument as parameter, of ResourcesValidator");
            for (int index1 = 0; index1 < rec.GetParents().size(); ++index1)
            {
                ArrayList resource = ((ExtendedLink) rec.GetParents().get(index1)).GetResources();
                if (resource.size() > 0 && !String.instancehelper_equals(((ConceptRef) resource.get(0)).Unit(), (object) ""))
                {
                    string language = ((ConceptRef) resource.get(0)).Unit();
                    for (int index2 = 1; index2 < resource.size(); ++index2)
                    {
                        if (!String.instancehelper_equalsIgnoreCase(language, ((ConceptRef) resource.get(index2)).Unit()) && !String.instancehelper_equals(((ConceptRef) resource.get(index2)).Unit(), (object) ""))
                        {
                            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkfrtalang method of ResourcesValidator,return 1");
                            return 1;
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkfrtalang method of ResourcesValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns 0 when the concept str has a locator in some extended link whose name contains
        /// "definition", and that locator's label is the from or to label of at least one arc in
        /// the same link; otherwise it returns 1. Only the first matching locator in each link,
        /// found by indexOf, is tested. chkPresenceinDefinition calls this for hypercube, dimension
        /// and domain items.
        /// </summary>
        public virtual int IsPresentInDefinition(string str, List linkBaseDocuments)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkIsPresentInDefinition,  of ResourcesValidator.");
            Locator locator = new Locator();
            // str is the bare concept name. It is matched against the part after '#' of each
            // locator href.
            locator.SetNamespaceUri(str);
            for (int index1 = 0; index1 < linkBaseDocuments.size(); ++index1)
            {
                for (int index2 = 0; index2 < ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().size(); ++index2)
                {
                    ExtendedLink extendedLink = (ExtendedLink) ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().get(index2);
                    if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("definition")))
                    {
                        ArrayList locDetails = extendedLink.GetLocDetails();
                        ArrayList arcDetails = extendedLink.GetArcDetails();
                        if (locDetails.contains((object) locator))
                        {
                            int index3 = locDetails.indexOf((object) locator);
                            string label = ((Locator) locDetails.get(index3)).GetHref();
                            for (int index4 = 0; index4 < arcDetails.size(); ++index4)
                            {
                                if (String.instancehelper_equals(((Arc2) arcDetails.get(index4)).GetRole(), (object) label) || String.instancehelper_equals(((Arc2) arcDetails.get(index4)).GetHref(), (object) label))
                                {
                                    ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkIsPresentInDefinition,  of ResourcesValidator.");
                                    return 0;
                                }
                            }
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkIsPresentInDefinition,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Returns 1 when the snippet tied to the role primaryRef has an empty role or label;
        /// otherwise it returns 0. First, the documents in candidates are searched for a role type
        /// whose GetScheme equals primaryRef, and its GetIdentifier is kept; both loops stop at the
        /// first match. If nothing matches, roleDefinition stays null and the probe locator below
        /// carries a null NamespaceUri.
        /// </summary>
        private int chkGenericRefenceForELR(string primaryRef, List candidates, List linkBaseDocuments)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkGenericRefenceForELR,  of ResourcesValidator.");
            int num1 = 0;
            string roleDefinition = (string) null;
            for (int index = 0; index < candidates.size(); ++index)
            {
                for (int index1 = 0; index1 < ((Document) candidates.get(index)).RoleTypes().size(); ++index1)
                {
                    Context roleType = (Context) ((Document) candidates.get(index)).RoleTypes().get(index1);
                    if (String.instancehelper_equals(primaryRef, (object) roleType.GetScheme()))
                    {
                        roleDefinition = roleType.GetIdentifier();
                        num1 = 1;
                        break;
                    }
                }
                if (num1 != 0)
                    break;
            }
            // arc and locator are set before the link loop and are replaced only on a match. A
            // result from an earlier "gen" link therefore stays in effect for later links. The
            // first snippet whose owner is the arc's to label decides the return value; if no such
            // snippet is found anywhere, the result is 0.
            Arc2 arc = new Arc2();
            Locator locator = new Locator();
            locator.SetNamespaceUri(roleDefinition);
            for (int index = 0; index < linkBaseDocuments.size(); ++index)
            {
                for (int index1 = 0; index1 < ((ConceptDefinition) linkBaseDocuments.get(index)).GetParents().size(); ++index1)
                {
                    ExtendedLink extendedLink = (ExtendedLink) ((ConceptDefinition) linkBaseDocuments.get(index)).GetParents().get(index1);
                    // Only extended links whose name contains "gen" and that carry snippet details
                    // are searched.
                    if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("gen")))
                    {
                        ArrayList snippetDetails = extendedLink.GetSnippetDetails();
                        if (!snippetDetails.isEmpty())
                        {
                            ArrayList arcDetails = extendedLink.GetArcDetails();
                            ArrayList locDetails = extendedLink.GetLocDetails();
                            if (locDetails.contains((object) locator))
                                locator = (Locator) locDetails.get(locDetails.indexOf((object) locator));
                            for (int index2 = 0; index2 < arcDetails.size(); ++index2)
                            {
                                if (String.instancehelper_equals(((Arc2) arcDetails.get(index2)).GetRole(), (object) locator.GetHref()))
                                {
                                    arc = (Arc2) arcDetails.get(index2);
                                    break;
                                }
                            }
                            for (int index2 = 0; index2 < snippetDetails.size(); ++index2)
                            {
                                LinkElement snippet = (LinkElement) snippetDetails.get(index2);
                                if (String.instancehelper_equals(snippet.GetOwner(), (object) arc.GetHref()))
                                {
                                    if (String.instancehelper_isEmpty(snippet.GetRole()) || String.instancehelper_isEmpty(snippet.GetLabel()))
                                    {
                                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkGenericRefenceForELR,  of ResourcesValidator.");
                                        return 1;
                                    }
                                    ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkGenericRefenceForELR,  of ResourcesValidator.");
                                    return 0;
                                }
                            }
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkGenericRefenceForELR,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Returns one arc per distinct root. A root is a from label (GetRole) that is the to label
        /// (GetHref) of no arc in preArcDetails. num counts the arcs whose to label differs from
        /// the current from label, so num equal to the list size means no arc points at it. For
        /// arcs A-&gt;B, B-&gt;C and D-&gt;E, the result holds the first arcs from A and D. The
        /// scan is quadratic in the number of arcs.
        /// </summary>
        public virtual List GetPresentationExtendedLinkRoots(List preArcDetails)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkPresentationExtendedLinkRoot,  of ResourcesValidator.");
            ArrayList arrayList = new ArrayList();
            int num = 0;
            try
            {
                for (int index1 = 0; index1 < preArcDetails.size(); ++index1)
                {
                    Arc2 arc3 = (Arc2) preArcDetails.get(index1);
                    num = 0;
                    for (int index2 = 0; index2 < preArcDetails.size(); ++index2)
                    {
                        if (!String.instancehelper_equals(((Arc2) preArcDetails.get(index1)).GetRole(), (object) ((Arc2) preArcDetails.get(index2)).GetHref()))
                            ++num;
                    }
                    if (num == preArcDetails.size())
                    {
                        // A root already in the result, matched by from label, is not added again,
                        // so A->B and A->C give one entry.
                        int index3 = 0;
                        while (index3 < arrayList.size() && !String.instancehelper_equals(((Arc2) arrayList.get(index3)).GetRole(), (object) arc3.GetRole()))
                            ++index3;
                        if (index3 == arrayList.size())
                            arrayList.add((object) arc3);
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkPresentationExtendedLinkRoot method of ResourcesValidator:", ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkPresentationExtendedLinkRoot,  of ResourcesValidator.");
            return arrayList;
        }

        /// <summary>
        /// Returns 1 when the locator's target appears more than once in locDetails, or when no
        /// resource reached from the locator has a Key equal to the value getRoleTypeValue finds.
        /// It returns 0 when one does. labels is the list of documents searched for that role type.
        /// Only the first arc whose from label equals the locator's label is followed.
        /// </summary>
        private int chkGenericLabelForElement(
          List labels,
          Locator locator,
          List locDetails,
          List arcDetails,
          List resource)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkGenericLabelForElement,  of ResourcesValidator.");
            Locator locator1 = new Locator();
            locator1.SetNamespaceUri(locator.GetNamespaceUri());
            // Occurrences are counted by removing matches from a copy, so locDetails itself is
            // left unchanged. Two locators with the same target give num1 = 2 and an early return
            // of 1, without the exit log.
            ArrayList arrayList1 = new ArrayList();
            arrayList1.addAll((Collection) locDetails);
            int num1 = 0;
            string xlinkLabel = (string) null;
            while (arrayList1.contains((object) locator1))
            {
                ++num1;
                arrayList1.remove(arrayList1.indexOf((object) locator1));
            }
            if (num1 > 1)
                return 1;
            for (int index = 0; index < arcDetails.size(); ++index)
            {
                if (String.instancehelper_equals(((Arc2) arcDetails.get(index)).GetRole(), (object) locator.GetHref()))
                {
                    xlinkLabel = ((Arc2) arcDetails.get(index)).GetHref();
                    break;
                }
            }
            for (int index = 0; index < resource.size(); ++index)
            {
                if (String.instancehelper_equals(((ConceptRef) resource.get(index)).Id(), (object) xlinkLabel) && String.instancehelper_equals(((ConceptRef) resource.get(index)).Key(), (object) this.getRoleTypeValue(locator.GetNamespaceUri(), labels)))
                {
                    ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkGenericLabelForElement,  of ResourcesValidator.");
                    return 0;
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkGenericLabelForElement,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Pairs the calculation link with each presentation link of the same role ref in
        /// linkBaseDocuments. It reports inconsistency_500-0005 for every calculation arc whose
        /// start or end concept appears at neither end of any arc of that presentation link. Start
        /// and end are reported separately, as From and To. If no presentation link has that role,
        /// nothing is reported. One try surrounds everything, so an exception ends the whole check
        /// and is logged only at INFO.
        /// </summary>
        private void chkCalPresArcs(List linkBaseDocuments, ExtendedLink link, TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkCalPresArcs,  of ResourcesValidator.");
            try
            {
                ArrayList arcDetails = link.GetArcDetails();
                for (int index1 = 0; index1 < linkBaseDocuments.size(); ++index1)
                {
                    for (int index2 = 0; index2 < ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().size(); ++index2)
                    {
                        ExtendedLink extendedLink = (ExtendedLink) ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().get(index2);
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("presentationLink")) && String.instancehelper_equals(extendedLink.GetRoleRef(), (object) link.GetRoleRef()))
                        {
                            ArrayList preArcDetails = extendedLink.GetArcDetails();
                            for (int index3 = 0; index3 < arcDetails.size(); ++index3)
                            {
                                Arc2 arc = (Arc2) arcDetails.get(index3);
                                int elementLinkbase1 = this.chkCalculationArcPresenceInPresentation(String.instancehelper_substring(arc.GetStart().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetStart().GetNamespaceUri(), "#") + 1), (List) preArcDetails);
                                if (elementLinkbase1 == 1)
                                    ErrorModel.AddErrorCode("inconsistency_500-0005", validation, new StringBuilder("Extended link : ").append(link.GetRoleRef()).append("  From : ").append(arc.GetRole()).append("!!").append(link.GetLineNumber()).toString());
                                int elementLinkbase2 = this.chkCalculationArcPresenceInPresentation(String.instancehelper_substring(arc.GetEnd().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetEnd().GetNamespaceUri(), "#") + 1), (List) preArcDetails);
                                if (elementLinkbase2 == 1)
                                    ErrorModel.AddErrorCode("inconsistency_500-0005", validation, new StringBuilder("Extended link : ").append(link.GetRoleRef()).append("  To : ").append(arc.GetHref()).append("!!").append(link.GetLineNumber()).toString());
                            }
                        }
                    }
                }
            }
            catch (System.Exception)
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkCalPresArcs,  of ResourcesValidator.");
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkCalPresArcs,  of ResourcesValidator.");
        }

        /// <summary>
        /// Walks every arc of the pooled label links and looks at the resources whose Id is the
        /// arc's to label. If some of these are standard-role labels, any other standard label with
        /// the same text on a different Line yields frta_2.1.11a. Only when there are none are
        /// verbose labels checked the same way, and then frta_resource_1 is also added for a
        /// concept with a verbose label but no standard one. The return value is always 0.
        /// </summary>
        private int chkuniqlabel(
          List resource,
          ArrayList locator,
          List arcDetails)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkuniqlabel method,which takes LinkBaseDocument and Resources as parameter, of ResourcesValidator");
            for (int index = 0; index < arcDetails.size(); ++index)
            {
                string xlinkLabel = ((Arc2) arcDetails.get(index)).GetHref();
                ArrayList arrayList3 = new ArrayList();
                ArrayList arrayList4 = new ArrayList();
                for (int index1 = 0; index1 < resource.size(); ++index1)
                {
                    if (String.instancehelper_equals(((ConceptRef) resource.get(index1)).Id(), (object) xlinkLabel) && String.instancehelper_equals(((ConceptRef) resource.get(index1)).Value(), (object) "http://www.xbrl.org/2003/role/label"))
                        arrayList3.add((object) (ConceptRef) resource.get(index1));
                }
                TreeMap validation;
                if (!arrayList3.isEmpty())
                {
                    for (int index1 = 0; index1 < resource.size(); ++index1)
                    {
                        for (int index2 = 0; index2 < arrayList3.size(); ++index2)
                        {
                            // Two resources count as distinct when their Line values differ, so a
                            // resource is never paired with itself. The break ends the search over
                            // arrayList3 for this resource, so each matching resource leads to one
                            // report. That report is filed under the Href of the matched label in
                            // taxonomyValidation.
                            if (String.instancehelper_equals(((ConceptRef) resource.get(index1)).Value(), (object) "http://www.xbrl.org/2003/role/label") && String.instancehelper_equals(((ConceptRef) resource.get(index1)).Key(), (object) ((ConceptRef) arrayList3.get(index2)).Key()) && ((ConceptRef) resource.get(index1)).Line() != ((ConceptRef) arrayList3.get(index2)).Line())
                            {
                                validation = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptRef) arrayList3.get(index2)).Href()), this.taxonomyValidation);
                                ErrorModel.AddErrorCode("frta_2.1.11a", validation, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(((ConceptRef) arrayList3.get(index2)).Key()))).append("!!").toString());
                                break;
                            }
                        }
                    }
                }
                // This verbose-label branch runs only when the arc leads to no standard label.
                if (arrayList3.isEmpty())
                {
                    for (int index1 = 0; index1 < resource.size(); ++index1)
                    {
                        if (String.instancehelper_equals(((ConceptRef) resource.get(index1)).Id(), (object) xlinkLabel) && String.instancehelper_equals(((ConceptRef) resource.get(index1)).Value(), (object) "http://www.xbrl.org/2003/role/verboseLabel"))
                            arrayList4.add((object) (ConceptRef) resource.get(index1));
                    }
                    if (!arrayList4.isEmpty())
                    {
                        for (int index1 = 0; index1 < resource.size(); ++index1)
                        {
                            for (int index2 = 0; index2 < arrayList4.size(); ++index2)
                            {
                                if (String.instancehelper_equals(((ConceptRef) resource.get(index1)).Value(), (object) "http://www.xbrl.org/2003/role/verboseLabel") && String.instancehelper_equals(((ConceptRef) resource.get(index1)).Key(), (object) ((ConceptRef) arrayList4.get(index2)).Key()) && ((ConceptRef) resource.get(index1)).Line() != ((ConceptRef) arrayList4.get(index2)).Line())
                                {
                                    validation = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((ConceptRef) arrayList4.get(index2)).Href()), this.taxonomyValidation);
                                    ErrorModel.AddErrorCode("frta_2.1.11a", validation, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(((ConceptRef) arrayList4.get(index2)).Key()))).append("!!").toString());
                                    break;
                                }
                            }
                        }
                    }
                }
                if (arrayList3.isEmpty() && !arrayList4.isEmpty())
                {
                    validation = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(((Arc2) arcDetails.get(index)).GetName()), this.taxonomyValidation);
                    // The detail is the concept name after '#' in the arc start's NamespaceUri,
                    // and the file is keyed by the arc's GetName.
                    ErrorModel.AddErrorCode("frta_resource_1", validation, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(String.instancehelper_split(((Arc2) arcDetails.get(index)).GetStart().GetNamespaceUri(), "#")[1]))).append("!!").toString());
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkuniqlabel method of ResourcesValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Returns the distinct to labels of arcs whose from label is one of the labels in type.
        /// Given the locator labels of one concept, it yields the ids of that concept's label
        /// resources.
        /// </summary>
        private List getReferenceIds(List type, List arcDetails)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering getReferenceIds method of InconsistencyValidator.");
            ArrayList arrayList = new ArrayList();
            for (int index1 = 0; index1 < arcDetails.size(); ++index1)
            {
                for (int index2 = 0; index2 < type.size(); ++index2)
                {
                    if (String.instancehelper_equals(((Arc2) arcDetails.get(index1)).GetRole(), type.get(index2)) && !arrayList.contains((object) ((Arc2) arcDetails.get(index1)).GetHref()))
                        arrayList.add((object) ((Arc2) arcDetails.get(index1)).GetHref());
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting getReferenceIds method of InconsistencyValidator.");
            return arrayList;
        }

        /// <summary>
        /// Returns 0 when some presentation arc in items ends at the concept that rsec labels and
        /// has rsec's role as its GetWeight value; otherwise it returns 1. The concept is found
        /// through the arc whose to label is rsec's Id. The loop has no break, so the last such arc
        /// wins. The caller applies this to every label whose role is not the standard one.
        /// </summary>
        private int chkPrefferdLabelinPresentation(
          List AlllocDetails,
          List arcDetails,
          ConceptRef rsec,
          string prefLabelRole,
          List items,
          TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkPrefferdLabelinPresentation,  of ResourcesValidator.");
            string xlinkLabel = (string) null;
            for (int index = 0; index < arcDetails.size(); ++index)
            {
                if (String.instancehelper_equals(((Arc2) arcDetails.get(index)).GetHref(), (object) rsec.Id()))
                    xlinkLabel = ((Arc2) arcDetails.get(index)).GetRole();
            }
            Locator locator = new Locator();
            locator.SetHref(xlinkLabel);
            // When the locator is found, the probe is replaced by the stored Locator so that its
            // NamespaceUri can be compared below.
            if (AlllocDetails.contains((object) locator))
                locator = (Locator) AlllocDetails.get(AlllocDetails.indexOf((object) locator));
            for (int index1 = 0; index1 < items.size(); ++index1)
            {
                for (int index2 = 0; index2 < ((ConceptDefinition) items.get(index1)).GetParents().size(); ++index2)
                {
                    ExtendedLink extendedLink = (ExtendedLink) ((ConceptDefinition) items.get(index1)).GetParents().get(index2);
                    if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("presentationLink")))
                    {
                        ArrayList arrayList = extendedLink.GetArcDetails();
                        for (int index3 = 0; index3 < arrayList.size(); ++index3)
                        {
                            Arc2 arc = (Arc2) arrayList.get(index3);
                            if (arc.GetEnd() != null && String.instancehelper_equals(String.instancehelper_substring(arc.GetEnd().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetEnd().GetNamespaceUri(), "#") + 1), (object) String.instancehelper_substring(locator.GetNamespaceUri(), String.instancehelper_indexOf(locator.GetNamespaceUri(), "#") + 1)) && String.instancehelper_equals(arc.GetWeight(), (object) rsec.Value()))
                            {
                                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkPrefferdLabelinPresentation,  of ResourcesValidator.");
                                return 0;
                            }
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkPrefferdLabelinPresentation,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Checks the schema declarations of each domain and its direct members and reports
        /// inconsistency_100-0007 for any that fails. The set holds the to label of every
        /// dimension-domain arc plus both ends of each domain-member arc touching such a domain;
        /// deeper members are not reached. Each label is resolved through locDetails to a file and
        /// a concept, which are looked up among documentData by Key and element.
        /// </summary>
        private void chkDomainMember(
          List arcDetails,
          List locDetails,
          List documentData,
          TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkDomainMember,  of ResourcesValidator.");
            Locator locator = new Locator();
            ConceptItem conceptItem = new ConceptItem();
            HashSet hashSet1 = new HashSet();
            try
            {
                for (int index1 = 0; index1 < arcDetails.size(); ++index1)
                {
                    if (String.instancehelper_equals(((Arc2) arcDetails.get(index1)).GetType(), (object) "http://xbrl.org/int/dim/arcrole/dimension-domain"))
                    {
                        string toXlinkLabel = ((Arc2) arcDetails.get(index1)).GetHref();
                        hashSet1.add((object) toXlinkLabel);
                        for (int index2 = 0; index2 < arcDetails.size(); ++index2)
                        {
                            if (String.instancehelper_equals(((Arc2) arcDetails.get(index2)).GetType(), (object) "http://xbrl.org/int/dim/arcrole/domain-member"))
                            {
                                if (String.instancehelper_equals(((Arc2) arcDetails.get(index2)).GetRole(), (object) toXlinkLabel))
                                    hashSet1.add((object) ((Arc2) arcDetails.get(index2)).GetHref());
                                if (String.instancehelper_equals(((Arc2) arcDetails.get(index2)).GetHref(), (object) toXlinkLabel))
                                    hashSet1.add((object) ((Arc2) arcDetails.get(index2)).GetRole());
                            }
                        }
                    }
                }
                Iterator iterator = hashSet1.iterator();
                while (iterator.hasNext())
                {
                    locator.SetHref((string) iterator.next());
                    if (locDetails.contains((object) locator))
                    {
                        int index1 = locDetails.indexOf((object) locator);
                        string[] strArray = String.instancehelper_split(((Locator) locDetails.get(index1)).GetNamespaceUri(), "#");
                        string str1 = strArray[0];
                        str1 = String.instancehelper_substring(str1, String.instancehelper_lastIndexOf(str1, "/") + 1);
                        conceptItem.SetCode(strArray[1]);
                        for (int index2 = 0; index2 < documentData.size(); ++index2)
                        {
                            Document document = (Document) documentData.get(index2);
                            if (String.instancehelper_equals(document.Key(), (object) str1) && document.Elements().contains((object) conceptItem))
                            {
                                ConceptItem element = (ConceptItem) document.Elements().get(document.Elements().indexOf((object) conceptItem));
                                int num = 1;
                                // An element passes only when GetPeriodType is "xbrli:item",
                                // GetNamespaceUri is "true", GetSubstitutionGroup is
                                // "nonnum:domainItemType" and GetLabel is "duration". Any other
                                // value reports the element's code and order. num is always 1, so
                                // the document loop ends at the first document that declares the
                                // concept, whether or not it passed.
                                if (!String.instancehelper_equals(element.GetPeriodType(), (object) "xbrli:item") || !String.instancehelper_equals(element.GetNamespaceUri(), (object) "true") || !String.instancehelper_equals(element.GetSubstitutionGroup(), (object) "nonnum:domainItemType") || !String.instancehelper_equals(element.GetLabel(), (object) "duration"))
                                {
                                    ErrorModel.AddErrorCode("inconsistency_100-0007", validation, new StringBuilder(String.valueOf((object) element.GetCode())).append("!!").append(element.GetOrder()).toString());
                                    break;
                                }
                                if (num != 0)
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkDomainMember method of ResourcesValidator:", ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkDomainMember,  of ResourcesValidator.");
        }

        /// <summary>
        /// For each "all" arc, gathers the later "all" arcs with the same from label. When there
        /// are two or more, it asks chkHypercubeChildInLabelLinkbase about that group and reports
        /// inconsistency_600-0009 on a result of 1. With three such arcs at positions 0, 1 and 2,
        /// index 0 checks [1, 2], while index 1 finds only [2] and is skipped. The arc at the outer
        /// index is never part of its own group.
        /// </summary>
        private void chkHyperCubeChildern(List arcDetails, List linkBaseDocuments, TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkHyperCubeChildern,  of ResourcesValidator.");
            ArrayList arrayList = new ArrayList();
            for (int index1 = 0; index1 < arcDetails.size(); ++index1)
            {
                if (String.instancehelper_equals(((Arc2) arcDetails.get(index1)).GetType(), (object) "http://xbrl.org/int/dim/arcrole/all"))
                {
                    arrayList.clear();
                    for (int index2 = index1 + 1; index2 < arcDetails.size(); ++index2)
                    {
                        if (String.instancehelper_equals(((Arc2) arcDetails.get(index2)).GetType(), (object) "http://xbrl.org/int/dim/arcrole/all") && String.instancehelper_equals(((Arc2) arcDetails.get(index2)).GetRole(), (object) ((Arc2) arcDetails.get(index1)).GetRole()))
                            arrayList.add((object) (Arc2) arcDetails.get(index2));
                    }
                    // isEmpty together with size() > 1 means at least two later arcs.
                    if (!arrayList.isEmpty() && arrayList.size() > 1)
                    {
                        int num = this.chkHypercubeChildInLabelLinkbase((List) arrayList, linkBaseDocuments);
                        if (num == 1)
                            ErrorModel.AddErrorCode("inconsistency_600-0009", validation, new StringBuilder(String.valueOf((object) ((Arc2) arrayList.get(0)).GetRole())).append("!!").append(((Arc2) arrayList.get(0)).GetLine()).toString());
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkHyperCubeChildern,  of ResourcesValidator.");
        }

        /// <summary>
        /// Tests each arc of a definition link separately. A notAll arcrole, a non-empty actuate, a
        /// non-empty show, and an "all" arcrole whose GetFrom is not "scenario" each add their own
        /// error, so one arc can raise several. An exception is logged and stops the remaining
        /// arcs.
        /// </summary>
        private void chkContextElement(List arcDetails, TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkContextElement,  of ResourcesValidator.");
            try
            {
                for (int index = 0; index < arcDetails.size(); ++index)
                {
                    Arc2 arc = (Arc2) arcDetails.get(index);
                    if (String.instancehelper_equals(arc.GetType(), (object) "http://xbrl.org/int/dim/arcrole/notAll"))
                        ErrorModel.AddErrorCode("inconsistency_600-0004", validation, new StringBuilder(String.valueOf((object) arc.GetRole())).append("!!").append(arc.GetLine()).toString());
                    // string.IsNullOrEmpty treats a missing and an empty value alike, so only a
                    // non-empty value is reported.
                    if (!string.IsNullOrEmpty(arc.GetActuate()))
                        ErrorModel.AddErrorCode("inconsistency_600-0005", validation, new StringBuilder(String.valueOf((object) arc.GetRole())).append("!!").append(arc.GetLine()).toString());
                    if (!string.IsNullOrEmpty(arc.GetShow()))
                        ErrorModel.AddErrorCode("inconsistency_600-0017", validation, new StringBuilder(String.valueOf((object) arc.GetRole())).append("!!").append(arc.GetLine()).toString());
                    if (String.instancehelper_equals(arc.GetType(), (object) "http://xbrl.org/int/dim/arcrole/all") && !String.instancehelper_equals(arc.GetFrom(), (object) "scenario"))
                        ErrorModel.AddErrorCode("inconsistency_600-0003", validation, new StringBuilder(String.valueOf((object) arc.GetRole())).append("!!").append(arc.GetLine()).toString());
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkContextElement method of ResourcesValidator:", ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkContextElement,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns 1 when rec's Id is non-empty and starts with neither an ASCII letter nor '_';
        /// otherwise it returns 0. Only the first character is tested. "9abc" gives 1, while "_x"
        /// and "" give 0.
        /// </summary>
        private int chkLabel(ConceptRef rec)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkLabel method,which takes Resource as parameter, of ResourcesValidator");
            string str = rec.Id();
            if (!String.instancehelper_equals(str, (object) ""))
            {
                if (String.instancehelper_charAt(str, 0) < 'A' || String.instancehelper_charAt(str, 0) > 'Z')
                {
                    if (String.instancehelper_charAt(str, 0) < 'a' || String.instancehelper_charAt(str, 0) > 'z')
                    {
                        if (!String.instancehelper_startsWith(str, "_"))
                        {
                            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkLabel method of ResourcesValidator,return 1");
                            return 1;
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting for if statement chkLabel method of ResourcesValidator,return 0");
            return 0;
        }

        /// <summary>
        /// Reports inconsistency_400-0005 for each locator of a reference link whose concept is
        /// absent from every presentation link in localDao. The detail is the concept name after
        /// '#' and the locator's line. An exception, including one from a locator href with no '#',
        /// is logged and ends the scan of this link.
        /// </summary>
        private void chkrefConceptInPre(ExtendedLink rec, TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkrefConceptInPre,  of ResourcesValidator.");
            List linkBaseDocuments = this.localDao.LinkbaseDocuments();
            ArrayList locDetails = rec.GetLocDetails();
            try
            {
                for (int index = 0; index < locDetails.size(); ++index)
                {
                    int element = this.chkPresenceinPresentataion(((Locator) locDetails.get(index)).GetNamespaceUri(), linkBaseDocuments);
                    if (element == 1)
                    {
                        string[] strArray = String.instancehelper_split(((Locator) locDetails.get(index)).GetNamespaceUri(), "#");
                        ErrorModel.AddErrorCode("inconsistency_400-0005", validation, new StringBuilder(String.valueOf((object) strArray[1])).append("!!").append(((Locator) locDetails.get(index)).GetLine()).toString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkrefConceptInPre method of ResourcesValidator:", ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkrefConceptInPre,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns the labels (GetHref) of every locator whose concept, the text after '#' in
        /// GetNamespaceUri, equals elementName. An href with no '#' is compared whole, because
        /// indexOf gives -1 and the substring starts at 0.
        /// </summary>
        private List getLocatorByElement(string elementName, List locDetails)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering getLocatorByElement method of InconsistencyValidator.");
            ArrayList arrayList = new ArrayList();
            int num = 0;
            while (num < locDetails.size())
            {
                if (String.instancehelper_equals(String.instancehelper_substring(((Locator) locDetails.get(num)).GetNamespaceUri(), String.instancehelper_indexOf(((Locator) locDetails.get(num)).GetNamespaceUri(), "#") + 1), (object) elementName))
                    arrayList.add((object) ((Locator) locDetails.get(num)).GetHref());
                ++num;
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting getLocatorByElement method of InconsistencyValidator.");
            return arrayList;
        }

        /// <summary>
        /// Pairs the definition link with each presentation link of the same role ref in
        /// linkBaseDocuments. It reports inconsistency_600-0002 for each definition arc that
        /// chkdefArcsInpre cannot find there. When several presentation links share the role, each
        /// is checked separately, so an arc missing from any one of them is reported. The error
        /// names the link's role ref and the arc's from label.
        /// </summary>
        private void chkDefinitionLinkbaseWithPresentationLinkbase(
          List linkBaseDocuments,
          ExtendedLink link,
          TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkDefinitionLinkbaseWithPresentationLinkbase,  of ResourcesValidator.");
            try
            {
                ArrayList arcDetails = link.GetArcDetails();
                for (int index1 = 0; index1 < linkBaseDocuments.size(); ++index1)
                {
                    for (int index2 = 0; index2 < ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().size(); ++index2)
                    {
                        ExtendedLink extendedLink = (ExtendedLink) ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().get(index2);
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("presentationLink")) && String.instancehelper_equals(extendedLink.GetRoleRef(), (object) link.GetRoleRef()))
                        {
                            ArrayList preArcDetails = extendedLink.GetArcDetails();
                            for (int index3 = 0; index3 < arcDetails.size(); ++index3)
                            {
                                int elementLinkbase = this.chkdefArcsInpre((Arc2) arcDetails.get(index3), (List) preArcDetails);
                                if (elementLinkbase == 1)
                                    ErrorModel.AddErrorCode("inconsistency_600-0002", validation, new StringBuilder("Extended link : ").append(link.GetRoleRef()).append("  From : ").append(((Arc2) arcDetails.get(index3)).GetRole()).append("!!").append(link.GetLineNumber()).toString());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkDefinitionLinkbaseWithPresentationLinkbase method of ResourcesValidator:", ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkDefinitionLinkbaseWithPresentationLinkbase,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns 0 when the labels of the group's table concept, its line-items concept and its
        /// source concept all share the same text before the last '['; otherwise it returns 1.
        /// Label links are searched across linkBaseDocuments. A resource belongs to a locator when
        /// its Id, after the first '_', equals the locator label. Example: "Sales [Table]", "Sales
        /// [Line Items]" and a source label "Sales [Abstract]" each give "Sales ", so the result is
        /// 0.
        /// </summary>
        private int chkHypercubeChildInLabelLinkbase(List arcDetails, List linkBaseDocuments)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkHypercubeChildInLabelLinkbase,  of ResourcesValidator.");
            Locator locator = new Locator();
            int num1 = 0;
            int num2 = 0;
            int num3 = 0;
            Locator locator1 = new Locator();
            string str1 = (string) null;
            string str2 = (string) null;
            string str3 = (string) null;
            for (int index1 = 0; index1 < linkBaseDocuments.size(); ++index1)
            {
                for (int index2 = 0; index2 < ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().size(); ++index2)
                {
                    ExtendedLink extendedLink = (ExtendedLink) ((ConceptDefinition) linkBaseDocuments.get(index1)).GetParents().get(index2);
                    if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("labelLink")))
                    {
                        ArrayList locDetails = extendedLink.GetLocDetails();
                        ArrayList resource = extendedLink.GetResources();
                        for (int index3 = 0; index3 < arcDetails.size(); ++index3)
                        {
                            string fromXlinkLabel = ((Arc2) arcDetails.get(index3)).GetRole();
                            locator1.SetHref(fromXlinkLabel);
                            if (num3 == 0 && locDetails.contains((object) locator1))
                            {
                                locator1 = (Locator) locDetails.get(locDetails.indexOf((object) locator1));
                                num3 = 1;
                            }
                            // Only a source locator whose Document's GetNamespaceUri is "true" is
                            // examined further.
                            if (locator1 != null && String.instancehelper_equals(locator1.GetDocument().GetNamespaceUri(), (object) "true"))
                            {
                                locator.SetNamespaceUri(((Arc2) arcDetails.get(index3)).GetEnd().GetNamespaceUri());
                                if (locDetails.contains((object) locator))
                                {
                                    string href = ((Locator) locDetails.get(locDetails.indexOf((object) locator))).GetHref();
                                    for (int index4 = 0; index4 < resource.size(); ++index4)
                                    {
                                        ConceptRef label = (ConceptRef) resource.get(index4);
                                        if (String.instancehelper_equals(href, (object) String.instancehelper_substring(label.Id(), String.instancehelper_indexOf(label.Id(), "_") + 1)))
                                        {
                                            // num1, num2 and the three texts are not reset between
                                            // arcs or links. The table and line-items labels can
                                            // therefore come from different arcs of the group.
                                            if (String.instancehelper_endsWith(label.Key(), "[Table]"))
                                            {
                                                num1 = 1;
                                                str1 = String.instancehelper_substring(label.Key(), 0, String.instancehelper_lastIndexOf(label.Key(), "["));
                                            }
                                            if (String.instancehelper_endsWith(label.Key(), "[Line Items]"))
                                            {
                                                num2 = 1;
                                                str2 = String.instancehelper_substring(label.Key(), 0, String.instancehelper_lastIndexOf(label.Key(), "["));
                                            }
                                        }
                                        if (String.instancehelper_equals(locator1.GetHref(), (object) String.instancehelper_substring(label.Id(), String.instancehelper_indexOf(label.Id(), "_") + 1)))
                                            str3 = String.instancehelper_substring(label.Key(), 0, String.instancehelper_lastIndexOf(label.Key(), "["));
                                        if (num1 != 0 && num2 != 0 && String.instancehelper_equals(str1, (object) str2) && String.instancehelper_equals(str2, (object) str3))
                                        {
                                            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkHypercubeChildInLabelLinkbase,  of ResourcesValidator.");
                                            return 0;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkHypercubeChildInLabelLinkbase,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Reports inconsistency_200-0025 for each label whose text ends with "[Text Block]" when
        /// its concept's GetSubstitutionGroup is not "nonnum:textBlockItemType". The locator is
        /// found by the label Id after its first '_', so "lab_Notes" looks up locator label
        /// "Notes". A label with no matching locator is skipped. The document loop ends at the
        /// first document that declares the concept.
        /// </summary>
        private void condition2000025(
          List locDetails,
          List resource,
          List xsdRefs,
          TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering condition2000025,  of ResourcesValidator.");
            Locator locator = new Locator();
            ConceptItem conceptItem = new ConceptItem();
            for (int index = 0; index < resource.size(); ++index)
            {
                if (String.instancehelper_endsWith(((ConceptRef) resource.get(index)).Key(), "[Text Block]"))
                {
                    string substring = String.instancehelper_substring(((ConceptRef) resource.get(index)).Id(), String.instancehelper_indexOf(((ConceptRef) resource.get(index)).Id(), "_") + 1);
                    locator.SetHref(substring);
                    if (locDetails.contains((object) locator))
                    {
                        int index1 = locDetails.indexOf((object) locator);
                        string[] strArray = String.instancehelper_split(((Locator) locDetails.get(index1)).GetNamespaceUri(), "#");
                        string str1 = String.instancehelper_substring(strArray[0], String.instancehelper_lastIndexOf(strArray[0], "/") + 1);
                        conceptItem.SetCode(strArray[1]);
                        for (int index2 = 0; index2 < xsdRefs.size(); ++index2)
                        {
                            Document document = (Document) xsdRefs.get(index2);
                            if (String.instancehelper_equals(document.Key(), (object) str1) && document.Elements().contains((object) conceptItem))
                            {
                                int num = 1;
                                ConceptItem element = (ConceptItem) document.Elements().get(document.Elements().indexOf((object) conceptItem));
                                if (!String.instancehelper_equals(element.GetSubstitutionGroup(), (object) "nonnum:textBlockItemType"))
                                {
                                    ErrorModel.AddErrorCode("inconsistency_200-0025", validation, new StringBuilder(String.valueOf((object) element.GetCode())).append("!!").append(element.GetOrder()).toString());
                                    break;
                                }
                                if (num != 0)
                                    break;
                            }
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting condition2000025,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns 1 when the label text starts or ends with a newline, a tab or a space; otherwise
        /// it returns 0. Whitespace inside the text is not checked.
        /// </summary>
        private int chkEGDAARwhitespaces(ConceptRef rec)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkEGDAARwhitespaces,  of ResourcesValidator.");
            if (String.instancehelper_startsWith(rec.Key(), "\n") || String.instancehelper_endsWith(rec.Key(), "\n") || String.instancehelper_startsWith(rec.Key(), "\t") || String.instancehelper_endsWith(rec.Key(), "\t") || String.instancehelper_startsWith(rec.Key(), " ") || String.instancehelper_endsWith(rec.Key(), " "))
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkEGDAARwhitespaces,  of ResourcesValidator.");
                return 1;
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkEGDAARwhitespaces,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Reports inconsistency_600-0014 for each reference-link locator that
        /// chkPresenceinDefinition flags; only hypercube, dimension and domain items can be
        /// flagged. An exception, such as one for a concept that no schema declares, is logged and
        /// ends the scan of this link.
        /// </summary>
        private void chkrefConceptIndefination(ExtendedLink rec, TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkrefConceptIndefination,  of ResourcesValidator.");
            List linkBaseDocuments = this.localDao.LinkbaseDocuments();
            ArrayList locDetails = rec.GetLocDetails();
            try
            {
                for (int index = 0; index < locDetails.size(); ++index)
                {
                    int elementLinkbaseRefs = this.chkPresenceinDefinition(((Locator) locDetails.get(index)).GetNamespaceUri(), linkBaseDocuments);
                    if (elementLinkbaseRefs == 1)
                    {
                        string[] strArray = String.instancehelper_split(((Locator) locDetails.get(index)).GetNamespaceUri(), "#");
                        ErrorModel.AddErrorCode("inconsistency_600-0014", validation, new StringBuilder(String.valueOf((object) strArray[1])).append("!!").append(((Locator) locDetails.get(index)).GetLine()).toString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkrefConceptIndefination method of ResourcesValidator:", ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkrefConceptIndefination,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns 0 when the concept of pres (the text after '#') has a locator in an extended
        /// link whose name contains "presentation", and that concept is the start or end of one of
        /// the link's arcs; otherwise it returns 1. pres must contain '#': without it, strArray[1]
        /// throws before the try and the exception reaches the caller. Arcs missing an end are
        /// skipped. Other exceptions are logged and give 1.
        /// </summary>
        private int chkPresenceinPresentataion(string pres, List linkBaseDocuments)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkPresenceinPresentataion,  of ResourcesValidator.");
            string[] strArray = String.instancehelper_split(pres, "#");
            Locator locator = new Locator();
            // The bare concept name is matched against the part after '#' of each locator href.
            locator.SetNamespaceUri(strArray[1]);
            try
            {
                for (int num1 = 0; num1 < linkBaseDocuments.size(); ++num1)
                {
                    for (int num2 = 0; num2 < ((ConceptDefinition) linkBaseDocuments.get(num1)).GetParents().size(); ++num2)
                    {
                        ExtendedLink extendedLink = (ExtendedLink) ((ConceptDefinition) linkBaseDocuments.get(num1)).GetParents().get(num2);
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("presentation")))
                        {
                            ArrayList arcDetails = extendedLink.GetArcDetails();
                            ArrayList locDetails = extendedLink.GetLocDetails();
                            if (locDetails.contains((object) locator))
                            {
                                for (int index = 0; index < arcDetails.size(); ++index)
                                {
                                    Arc2 arc = (Arc2) arcDetails.get(index);
                                    if (arc.GetStart() != null && String.instancehelper_equals(String.instancehelper_substring(arc.GetStart().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetStart().GetNamespaceUri(), "#") + 1), (object) strArray[1]))
                                    {
                                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkPresenceinPresentataion,  of ResourcesValidator.");
                                        return 0;
                                    }
                                    if (arc.GetEnd() != null && String.instancehelper_equals(String.instancehelper_substring(arc.GetEnd().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetEnd().GetNamespaceUri(), "#") + 1), (object) strArray[1]))
                                    {
                                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkPresenceinPresentataion,  of ResourcesValidator.");
                                        return 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkPresenceinPresentataion method of ResourcesValidator:", ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkPresenceinPresentataion,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Reports inconsistency_100-0009 for a label ending in "Abstract]" whose concept, found as
        /// in condition2000025, has a GetNamespaceUri other than "true". The ending test is
        /// case-sensitive, so a label ending in "[abstract]" is not selected.
        /// </summary>
        private void condition1000009(
          List resource,
          List locDetails,
          List xsdRefs,
          TreeMap validation)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering condition1000009,  of ResourcesValidator.");
            Locator locator = new Locator();
            ConceptItem conceptItem = new ConceptItem();
            int num = 0;
            for (int index = 0; index < resource.size(); ++index)
            {
                if (String.instancehelper_endsWith(((ConceptRef) resource.get(index)).Key(), "Abstract]"))
                {
                    string substring = String.instancehelper_substring(((ConceptRef) resource.get(index)).Id(), String.instancehelper_indexOf(((ConceptRef) resource.get(index)).Id(), "_") + 1);
                    locator.SetHref(substring);
                    if (locDetails.contains((object) locator))
                    {
                        int index1 = locDetails.indexOf((object) locator);
                        string href = ((Locator) locDetails.get(index1)).GetNamespaceUri();
                        string str1 = String.instancehelper_substring(href, 0, String.instancehelper_indexOf(href, "#"));
                        str1 = String.instancehelper_substring(str1, String.instancehelper_lastIndexOf(str1, "/") + 1);
                        conceptItem.SetCode(String.instancehelper_substring(href, String.instancehelper_indexOf(href, "#") + 1));
                        for (int index2 = 0; index2 < xsdRefs.size(); ++index2)
                        {
                            num = 0;
                            Document document = (Document) xsdRefs.get(index2);
                            if (String.instancehelper_equals(document.Key(), (object) str1) && document.Elements().contains((object) conceptItem))
                            {
                                num = 1;
                                ConceptItem element = (ConceptItem) document.Elements().get(document.Elements().indexOf((object) conceptItem));
                                if (String.instancehelper_equals(element.GetNamespaceUri(), (object) "true"))
                                    break;
                                ErrorModel.AddErrorCode("inconsistency_100-0009", validation, new StringBuilder(String.valueOf((object) element.GetCode())).append("!!").append(element.GetOrder()).toString());
                                break;
                            }
                        }
                        // num is 1 only when the concept was found in a document. This break then
                        // ends the loop over resources, so the scan stops after the first abstract
                        // label whose concept is found.
                        if (num != 0)
                            break;
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting condition1000009,  of ResourcesValidator.");
        }

        /// <summary>
        /// Returns 1 when the resource Id contains '&amp;'; otherwise it returns 0.
        /// </summary>
        private int chkUSGAAPError(ConceptRef rec)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkUSGAAPError,  of ResourcesValidator.");
            if (String.instancehelper_contains(rec.Id(), CharSequence.Cast("&")))
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPError,  of ResourcesValidator.");
                return 1;
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPError,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Returns IsPresentInDefinition's result for hypercube, dimension and domain items, and 0
        /// for every other concept. The concept (the text after '#' in def) is looked up in all of
        /// localDao's schema documents, and the last document that declares it is used. When none
        /// does, conceptItem stays null and the first getter call below throws.
        /// </summary>
        private int chkPresenceinDefinition(string def, List linkBaseDocuments)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkPresenceinDefinition,  of ResourcesValidator.");
            List candidates = this.localDao.SchemaDocuments();
            ConceptItem conceptItem = (ConceptItem) null;
            int num = 0;
            string[] strArray = String.instancehelper_split(def, "#");
            for (int index = 0; index < candidates.size(); ++index)
            {
                List elements = ((Document) candidates.get(index)).Elements();
                ConceptItem conceptItem1 = new ConceptItem();
                conceptItem1.SetCode(strArray[1]);
                if (elements.contains((object) conceptItem1))
                    conceptItem = (ConceptItem) elements.get(elements.indexOf((object) conceptItem1));
            }
            string type = conceptItem.GetSubstitutionGroup();
            string substitutionGroup = conceptItem.GetPeriodType();
            // Hypercube and dimension items are recognised by the value in substitutionGroup,
            // compared ignoring case, and go straight to the definition lookup.
            if (String.instancehelper_equalsIgnoreCase(substitutionGroup, "xbrldt:hypercubeItem") || String.instancehelper_equalsIgnoreCase(substitutionGroup, "xbrldt:dimensionItem"))
            {
                num = this.IsPresentInDefinition(strArray[1], linkBaseDocuments);
            }
            else if (String.instancehelper_equalsIgnoreCase(type, "nonnum:domainItemType"))
            {
                num = this.IsPresentInDefinition(strArray[1], linkBaseDocuments);
            }
            else
            {
                // A type without an xbrli:, num: or nonnum: prefix is replaced by the value
                // TypeResolver.CheckDerivedElementType returns for it. The definition lookup is
                // made only if that value equals nonnum:domainItemType.
                if (!String.instancehelper_startsWith(type, "xbrli:") && !String.instancehelper_startsWith(type, "num:") && !String.instancehelper_startsWith(type, "nonnum:"))
                    type = TypeResolver.CheckDerivedElementType(type, this.localDao);
                if (String.instancehelper_equalsIgnoreCase(type, "nonnum:domainItemType"))
                    num = this.IsPresentInDefinition(strArray[1], linkBaseDocuments);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkPresenceinDefinition,  of ResourcesValidator.");
            return num;
        }

        /// <summary>
        /// Returns 0 when the trimmed role (Value) is in the list below; otherwise it returns 1.
        /// ValidateResourceForUsGaap reports 60905 only when both this method and chkFRTARole
        /// return nonzero, so a role accepted by either list passes. The list is rebuilt on each
        /// call.
        /// </summary>
        private int chkUSGAAPRole(ConceptRef rec)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkUSGAAPRole,  of ResourcesValidator.");
            ArrayList arrayList = new ArrayList();
            arrayList.add((object) "http://www.xbrl.org/2003/role/label");
            arrayList.add((object) "http://www.xbrl.org/2003/role/terseLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/verboseLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/positiveLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/positiveTerseLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/positiveVerboseLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/negativeLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/negativeTerseLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/negativeVerboseLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/zeroLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/zeroTerseLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/zeroVerboseLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/totalLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/periodStartLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/periodEndLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/documentationLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/documentation");
            arrayList.add((object) "http://www.xbrl.org/2003/role/definitionGuidanceLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/disclosureGuidanceLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/presentationGuidanceLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/measurementGuidanceLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/commentaryGuidanceLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/exampleGuidanceLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/reference");
            arrayList.add((object) "http://www.xbrl.org/2003/role/definitionRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/disclosureRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/mandatoryDisclosureRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/recommendedDisclosureRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/unspecifiedDisclosureGuidanceLabel");
            arrayList.add((object) "http://www.xbrl.org/2003/role/presentationRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/measurementRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/commentaryRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/exampleRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/link");
            arrayList.add((object) "http://xbrl.us/us-gaap/role/label/negated");
            arrayList.add((object) "http://xbrl.us/us-gaap/role/label/negatedTotal");
            arrayList.add((object) "http://www.xbrl.org/2006/role/restatedLabel");
            arrayList.add((object) "http://xbrl.us/us-gaap/role/label/negatedPeriodEnd");
            arrayList.add((object) "http://xbrl.us/us-gaap/role/label/negatedPeriodStart");
            arrayList.add((object) "http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodStartNegativeLabel");
            arrayList.add((object) "http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodEndNegativeLabel");
            arrayList.add((object) "http://info.edinet-fsa.go.jp/jp/fr/gaap/role/positiveOrNegativeLabel");
            arrayList.add((object) "http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodStartPositiveOrNegativeLabel");
            arrayList.add((object) "http://info.edinet-fsa.go.jp/jp/fr/gaap/role/periodEndPositiveOrNegativeLabel");
            arrayList.add((object) "http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumber");
            arrayList.add((object) "http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumberPeriodStart");
            arrayList.add((object) "http://info.edinet-fsa.go.jp/jp/fr/gaap/role/NotesNumberPeriodEnd");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negatedPeriodEndLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negatedLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negatedPeriodStartLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negatedTotalLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negatedNetLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negatedTerseLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negativePeriodStartLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negativePeriodEndLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negativePeriodStartTotalLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/negativePeriodEndTotalLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/positivePeriodStartLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/positivePeriodEndLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/positivePeriodStartTotalLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/positivePeriodEndTotalLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/netLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/deprecatedLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/deprecatedDateLabel");
            arrayList.add((object) "http://www.xbrl.org/2009/role/commonPracticeRef");
            arrayList.add((object) "http://www.xbrl.org/2009/role/nonauthoritativeLiteratureRef");
            arrayList.add((object) "http://www.xbrl.org/2009/role/recognitionRef");
            arrayList.add((object) "http://www.xbrl.org/2003/role/definitionGuidance");
            if (arrayList.contains((object) String.instancehelper_trim(rec.Value())))
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPRole,  of ResourcesValidator.");
                return 0;
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPRole,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Returns 1 when any space-separated word of labelText is "a", "an" or "the", ignoring
        /// case; otherwise it returns 0. "Cost of a Sale" gives 1, while "Area" does not, since
        /// whole words are compared. Punctuation stays attached to words, so "the," does not match.
        /// </summary>
        private int chkLabelArtical(string labelText, List linkBaseDocuments)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkLabelArtical,  of ResourcesValidator.");
            try
            {
                string[] strArray = String.instancehelper_split(labelText, " ");
                int index = 0;
                while (index < strArray.Length)
                {
                    if (String.instancehelper_equalsIgnoreCase(strArray[index], "an") || String.instancehelper_equalsIgnoreCase(strArray[index], "the") || String.instancehelper_equalsIgnoreCase(strArray[index], "a"))
                    {
                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkLabelArtical,  of ResourcesValidator.");
                        return 1;
                    }
                    ++index;
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkLabelArtical method of ResourcesValidator:", ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkLabelArtical,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 0 when the resource's element name (NamespaceUri) contains "label" and its
        /// trimmed role is in the label list, or when it contains "reference" and its role is in
        /// the reference list; otherwise it returns 1. The label list includes the empty string, so
        /// a label with no role passes while a reference with no role does not.
        /// ValidateResourceForFrta reports frta_3.1.3 on a result of 1.
        /// </summary>
        private int chkFRTARole(ConceptRef rec)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkFRTARole,  of ResourcesValidator.");
            ArrayList arrayList1 = new ArrayList();
            ArrayList arrayList2 = new ArrayList();
            arrayList1.add((object) "");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/label");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/terseLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/verboseLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/positiveLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/positiveTerseLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/positiveVerboseLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/negativeLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/negativeTerseLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/negativeVerboseLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/zeroLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/zeroTerseLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/zeroVerboseLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/totalLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/periodStartLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/periodEndLabel");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/documentation");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/definitionGuidance");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/disclosureGuidance");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/presentationGuidance");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/measurementGuidance");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/commentaryGuidance");
            arrayList1.add((object) "http://www.xbrl.org/2003/role/exampleGuidance");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/reference");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/definitionRef");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/disclosureRef");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/mandatoryDisclosureRef");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/recommendedDisclosureRef");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/unspecifiedDisclosureRef");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/presentationRef");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/measurementRef");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/commentaryRef");
            arrayList2.add((object) "http://www.xbrl.org/2003/role/exampleRef");
            arrayList2.add((object) "http://www.xbrl.org/2009/role/commonPracticeRef");
            arrayList2.add((object) "http://www.xbrl.org/2009/role/recognitionRef");
            arrayList2.add((object) "http://www.xbrl.org/2009/role/nonauthoritativeLiteratureRef");
            string roleAttr = rec.NamespaceUri();
            if (String.instancehelper_contains(roleAttr, CharSequence.Cast("label")) && arrayList1.contains((object) String.instancehelper_trim(rec.Value())))
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkFRTARole,  of ResourcesValidator.");
                return 0;
            }
            string roleAttr1 = rec.NamespaceUri();
            if (String.instancehelper_contains(roleAttr1, CharSequence.Cast("reference")) && arrayList2.contains((object) String.instancehelper_trim(rec.Value())))
            {
                ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkFRTARole,  of ResourcesValidator.");
                return 0;
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkFRTARole,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Returns 0 when pres equals the concept name at the start or end of any presentation arc;
        /// otherwise it returns 1. An exception, such as one from an arc with no start or end
        /// Locator, is logged and gives 1, even if a later arc would have matched.
        /// </summary>
        private int chkCalculationArcPresenceInPresentation(string pres, List preArcDetails)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkCalculationArcPresenceInPresentation,  of ResourcesValidator.");
            try
            {
                for (int index = 0; index < preArcDetails.size(); ++index)
                {
                    Arc2 arc = (Arc2) preArcDetails.get(index);
                    if (String.instancehelper_equals(pres, (object) String.instancehelper_substring(arc.GetStart().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetStart().GetNamespaceUri(), "#") + 1)) || String.instancehelper_equals(pres, (object) String.instancehelper_substring(arc.GetEnd().GetNamespaceUri(), String.instancehelper_indexOf(arc.GetEnd().GetNamespaceUri(), "#") + 1)))
                    {
                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkCalculationArcPresenceInPresentation,  of ResourcesValidator.");
                        return 0;
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in chkCalculationArcPresenceInPresentation method of ResourcesValidator:", ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkCalculationArcPresenceInPresentation,  of ResourcesValidator.");
            return 1;
        }

        /// <summary>
        /// Documentation-role resources get 0. Any other text of 511 characters or more gets 1. A
        /// shorter text gets 1 when it contains "&amp;lt;" or "&lt;", starts with a space, or
        /// contains two spaces in a row. So a 510-character text is tested for its content, while a
        /// 511-character one fails on length alone.
        /// </summary>
        private int chkUSGAAPnormalizedstring(ConceptRef rec)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering chkUSGAAPnormalizedstring,  of ResourcesValidator.");
            if (!String.instancehelper_equals(String.instancehelper_trim(rec.Value()), (object) "http://www.xbrl.org/2003/role/documentation"))
            {
                string text = rec.Key();
                if (String.instancehelper_length(text) < 511)
                {
                    // Each pass tests the whole text, so the first pass decides the result. An
                    // empty text skips the loop and gets 0.
                    for (int index = 0; index < String.instancehelper_length(text); ++index)
                    {
                        if (!String.instancehelper_contains(text, CharSequence.Cast("&lt;")))
                        {
                            if (!String.instancehelper_contains(text, CharSequence.Cast("<")) && !String.instancehelper_startsWith(text, " "))
                            {
                                if (!String.instancehelper_contains(text, CharSequence.Cast("  ")))
                                    continue;
                            }
                        }
                        ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPnormalizedstring,  of ResourcesValidator.");
                        return 1;
                    }
                }
                else if (String.instancehelper_length(text) >= 511)
                {
                    ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPnormalizedstring,  of ResourcesValidator.");
                    return 1;
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting chkUSGAAPnormalizedstring,  of ResourcesValidator.");
            return 0;
        }

        /// <summary>
        /// Splits defnationLink at '#' into a document key and an id. It finds the Document with
        /// that Key in linkBaseDocuments and returns GetPeriod of its role type whose GetIdentifier
        /// is the id, or null if there is none. "roles.xsd#R1" looks for Key "roles.xsd" and
        /// identifier "R1". A null result never equals a resource Key, so chkGenericLabelForElement
        /// then returns 1.
        /// </summary>
        private string getRoleTypeValue(string defnationLink, List linkBaseDocuments)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering getRoleTypeValue,  of ResourcesValidator.");
            string str1 = String.instancehelper_substring(defnationLink, 0, String.instancehelper_indexOf(defnationLink, "#"));
            string str2 = String.instancehelper_substring(defnationLink, String.instancehelper_indexOf(defnationLink, "#") + 1);
            for (int index1 = 0; index1 < linkBaseDocuments.size(); ++index1)
            {
                if (String.instancehelper_equals(((Document) linkBaseDocuments.get(index1)).Key(), (object) str1))
                {
                    for (int index2 = 0; index2 < ((Document) linkBaseDocuments.get(index1)).RoleTypes().size(); ++index2)
                    {
                        Context roleType = (Context) ((Document) linkBaseDocuments.get(index1)).RoleTypes().get(index2);
                        if (String.instancehelper_equals(roleType.GetIdentifier(), (object) str2))
                        {
                            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting getRoleTypeValue,  of ResourcesValidator.");
                            return roleType.GetPeriod();
                        }
                    }
                }
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting getRoleTypeValue,  of ResourcesValidator.");
            return (string) null;
        }

        /// <summary>
        /// Binds logger through log4j to this class.
        /// </summary>
        static ResourcesValidator()
        {
            ResourcesValidator.logger = Logger.getLogger(ClassLiteral<ResourcesValidator>.Value);
        }

        /// <summary>
        /// Stores localDao and creates the BestPractice and FRTA error types in localDao.Errors().
        /// These must exist before chkuniqlabel or edgarLabelOverride write into them.
        /// </summary>
        public ResourcesValidator(LocalDao localDao)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering constructor method of ResourcesValidator");
            this.localDao = localDao;
            this.FirstText = "";
            this.SecondText = "";
            this.ThirdText = "";
            this.FourthText = "";
            this.FifthText = "";
            this.SixthText = "";
            this.businessRulesValidation = ErrorModel.AddErrorType("BestPractice", localDao.Errors());
            this.taxonomyValidation = ErrorModel.AddErrorType("FRTA", localDao.Errors());
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting constructor method of ResourcesValidator");
        }

        /// <summary>
        /// Runs the FRTA checks in two passes over localDao's linkbase documents. The first pass
        /// checks every resource's role with chkFRTARole. The second checks each document's
        /// language consistency, then pools the labelLink resources, locators and arcs of all
        /// remaining documents so chkuniqlabel can compare labels across files. Findings go to the
        /// per-document map from instance, except chkuniqlabel's, which go to taxonomyValidation.
        /// </summary>
        public virtual void ValidateResourceForFrta(HashMap instance)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering validateResourceForFRTA method of ResourcesValidator.");
            List labelLinkbaseDocument = this.localDao.LinkbaseDocuments();
            try
            {
                for (int index1 = 0; index1 < labelLinkbaseDocument.size(); ++index1)
                {
                    ConceptDefinition linkBaseDocument = (ConceptDefinition) labelLinkbaseDocument.get(index1);
                    // The returned map receives every finding for this document; its key is the
                    // HTML-escaped document key.
                    TreeMap messageCode = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(linkBaseDocument.GetKey()), instance);
                    ArrayList arrayList = new ArrayList();
                    for (int index2 = 0; index2 < linkBaseDocument.GetParents().size(); ++index2)
                        arrayList.addAll((Collection) ((ExtendedLink) linkBaseDocument.GetParents().get(index2)).GetResources());
                    for (int index2 = 0; index2 < arrayList.size(); ++index2)
                    {
                        ConceptRef rec = (ConceptRef) arrayList.get(index2);
                        if (this.chkFRTARole(rec) == 1)
                            ErrorModel.AddErrorCode("frta_3.1.3", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append(" role : ").append(rec.Value()).append("!!").append(rec.Line()).toString());
                    }
                }
                // These three lists span every document the second pass keeps, not a single
                // document.
                ArrayList arrayList1 = new ArrayList();
                ArrayList arrayList2 = new ArrayList();
                ArrayList arrayList3 = new ArrayList();
                for (int index = 0; index < labelLinkbaseDocument.size(); ++index)
                {
                    ConceptDefinition linkBaseDocument = (ConceptDefinition) labelLinkbaseDocument.get(index);
                    // This pass skips registered documents unless localDao.IsImport() is set,
                    // whereas the first pass checked roles in all of them.
                    if (linkBaseDocument.IsRegistered() && !this.localDao.IsImport())
                        continue;
                    TreeMap validation = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(linkBaseDocument.GetKey()), instance);
                    if (this.chkfrtalang(linkBaseDocument) == 1)
                        ErrorModel.AddErrorCode("frta_resource_2", validation, " ");
                    for (int index1 = 0; index1 < linkBaseDocument.GetParents().size(); ++index1)
                    {
                        ExtendedLink extendedLink = (ExtendedLink) linkBaseDocument.GetParents().get(index1);
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("labelLink")))
                        {
                            arrayList1.addAll((Collection) extendedLink.GetResources());
                            arrayList2.addAll((Collection) extendedLink.GetLocDetails());
                            arrayList3.addAll((Collection) extendedLink.GetArcDetails());
                        }
                    }
                }
                // chkuniqlabel runs once, after pooling. An exception from it is caught without
                // logging, so the outer handler never sees it.
                if (!arrayList1.isEmpty())
                {
                    try
                    {
                        this.chkuniqlabel((List) arrayList1, arrayList2, (List) arrayList3);
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in validateResourceForFRTA method of ResourcesValidator:", ex);
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting validateResourceForFRTA method of ResourcesValidator.");
        }

        /// <summary>
        /// Runs the inconsistency checks on every extended link of every linkbase document,
        /// registered ones included. Resource-level checks run on all links. The other checks are
        /// chosen by substrings of the link name; since contains is used, one name can select
        /// several groups, and a presentationLink also matches "presentation". All findings go to
        /// the document's map from instance. One try surrounds the whole walk, so any uncaught
        /// exception ends all remaining documents.
        /// </summary>
        public virtual void ValidateResourcesForInconsistency(HashMap instance)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering validateResourcesForInconsistency method of ResourcesValidator.");
            try
            {
                List labelLinkbaseDocument = this.localDao.LinkbaseDocuments();
                List link = this.localDao.SchemaDocuments();
                for (int index1 = 0; index1 < labelLinkbaseDocument.size(); ++index1)
                {
                    ConceptDefinition linkBaseDocument = (ConceptDefinition) labelLinkbaseDocument.get(index1);
                    TreeMap messageCode = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(linkBaseDocument.GetKey()), instance);
                    for (int index2 = 0; index2 < linkBaseDocument.GetParents().size(); ++index2)
                    {
                        ExtendedLink extendedLink = (ExtendedLink) linkBaseDocument.GetParents().get(index2);
                        ArrayList resource = extendedLink.GetResources();
                        ArrayList locDetails = extendedLink.GetLocDetails();
                        ArrayList arcDetails = extendedLink.GetArcDetails();
                        for (int index3 = 0; index3 < resource.size(); ++index3)
                        {
                            ConceptRef rec = (ConceptRef) resource.get(index3);
                            // A resource with a non-empty title (Text) is reported whatever
                            // element it is.
                            if (rec.Text() != null && !String.instancehelper_equals(rec.Text(), (object) ""))
                                ErrorModel.AddErrorCode("inconsistency_900-0037", messageCode, new StringBuilder(String.valueOf((object) rec.NamespaceUri())).append(" Title : ").append(rec.Text()).append("!!").append(rec.Line()).toString());
                            // The length and spacing checks apply only to resources whose element
                            // is "label" or "link:label". Texts longer than 511 characters are
                            // reported.
                            if (String.instancehelper_equals(rec.NamespaceUri(), (object) "label") || String.instancehelper_equals(rec.NamespaceUri(), (object) "link:label"))
                            {
                                if (String.instancehelper_length(rec.Key()) > 511)
                                    ErrorModel.AddErrorCode("inconsistency_200-0028", messageCode, new StringBuilder(String.valueOf((object) rec.NamespaceUri())).append(" id : ").append(rec.SchemaLocation()).append("!!").append(rec.Line()).toString());
                            }
                            if (String.instancehelper_equals(rec.NamespaceUri(), (object) "label") || String.instancehelper_equals(rec.NamespaceUri(), (object) "link:label"))
                            {
                                if (String.instancehelper_endsWith(rec.Key(), " ") || String.instancehelper_contains(rec.Key(), CharSequence.Cast("  ")))
                                    ErrorModel.AddErrorCode("inconsistency_200-0015", messageCode, new StringBuilder(String.valueOf((object) rec.NamespaceUri())).append(" id : ").append(rec.SchemaLocation()).append("!!").append(rec.Line()).toString());
                            }
                            if (this.chkInconsistencyDuplicateLabel(rec, (List) locDetails, (List) resource, (List) arcDetails) == 1)
                                ErrorModel.AddErrorCode("inconsistency_200-0005", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                        }
                        // Presentation, definition and calculation links have their role ref
                        // checked by chkGenericRefenceForELR; a result of 1 reports
                        // inconsistency_700-0002.
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("presentation")) || String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("definition")) || String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("calculation")))
                        {
                            if (this.chkGenericRefenceForELR(extendedLink.GetRoleRef(), link, labelLinkbaseDocument) == 1)
                                ErrorModel.AddErrorCode("inconsistency_700-0002", messageCode, new StringBuilder(String.valueOf((object) extendedLink.GetName())).append("!!").append(extendedLink.GetLineNumber()).toString());
                        }
                        // For links whose name contains "gen", each locator goes through
                        // chkGenericLabelForElement using the schema documents. Each resource must
                        // use the 2008 label role, and each snippet's fallback must be the 2008
                        // reference role.
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("gen")))
                        {
                            for (int index3 = 0; index3 < locDetails.size(); ++index3)
                            {
                                int num2 = this.chkGenericLabelForElement(this.localDao.SchemaDocuments(), (Locator) locDetails.get(index3), (List) locDetails, (List) extendedLink.GetArcDetails(), (List) resource);
                                if (num2 == 1)
                                    ErrorModel.AddErrorCode("inconsistency_700-0001", messageCode, new StringBuilder(String.valueOf((object) ((Locator) locDetails.get(index3)).GetHref())).append("!!").append(((Locator) locDetails.get(index3)).GetLine()).toString());
                            }
                            for (int index3 = 0; index3 < resource.size(); ++index3)
                            {
                                if (!String.instancehelper_equals(((ConceptRef) resource.get(index3)).Value(), (object) "http://www.xbrl.org/2008/role/label"))
                                    ErrorModel.AddErrorCode("inconsistency_700-0003", messageCode, new StringBuilder(String.valueOf((object) ((ConceptRef) resource.get(index3)).Id())).append("!!").append(((ConceptRef) resource.get(index3)).Line()).toString());
                            }
                            ArrayList locArchDetails = extendedLink.GetSnippetDetails();
                            if (!locArchDetails.isEmpty())
                            {
                                for (int index3 = 0; index3 < locArchDetails.size(); ++index3)
                                {
                                    LinkElement linkElement = (LinkElement) locArchDetails.get(index3);
                                    if (!String.instancehelper_equals(linkElement.GetFallback(), (object) "http://www.xbrl.org/2008/role/reference"))
                                        ErrorModel.AddErrorCode("inconsistency_700-0004", messageCode, new StringBuilder(String.valueOf((object) linkElement.GetOwner())).append("!!").append(linkElement.GetLine()).toString());
                                }
                            }
                        }
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("labelLink")))
                        {
                            this.chktotalLabeltextContain(extendedLink, messageCode);
                            for (int index3 = 0; index3 < locDetails.size(); ++index3)
                            {
                                Locator locator = (Locator) locDetails.get(index3);
                                if (this.chkMultiLanguageLabel(extendedLink, locator, (List) extendedLink.GetResources()) == 1)
                                    ErrorModel.AddErrorCode("inconsistency_200-0022", messageCode, new StringBuilder(String.valueOf((object) locator.GetNamespaceUri())).append("!!").append(locator.GetLine()).toString());
                                // For concepts whose name ends in Abstract, TextBlock, Table,
                                // Axis, LineItems or member, every label reached from the
                                // concept's locators must end in one of the lowercase bracket
                                // forms such as "[abstract]". The test is case-sensitive and does
                                // not pair a suffix with its own form, so any of the six forms is
                                // accepted.
                                string href = String.instancehelper_substring(locator.GetNamespaceUri(), String.instancehelper_indexOf(locator.GetNamespaceUri(), "#") + 1);
                                if (String.instancehelper_endsWith(href, "Abstract") || String.instancehelper_endsWith(href, "TextBlock") || String.instancehelper_endsWith(href, "Table") || String.instancehelper_endsWith(href, "Axis") || String.instancehelper_endsWith(href, "LineItems") || String.instancehelper_endsWith(href, "member"))
                                {
                                    List locatorLabels = this.getLocatorByElement(href, (List) locDetails);
                                    List referenceIds = this.getReferenceIds(locatorLabels, (List) arcDetails);
                                    for (int index4 = 0; index4 < referenceIds.size(); ++index4)
                                    {
                                        for (int index5 = 0; index5 < resource.size(); ++index5)
                                        {
                                            ConceptRef label = (ConceptRef) resource.get(index5);
                                            if (String.instancehelper_equals(label.Id(), referenceIds.get(index4)) && !String.instancehelper_endsWith(label.Key(), "[abstract]") && !String.instancehelper_endsWith(label.Key(), "[text block]") && !String.instancehelper_endsWith(label.Key(), "[table]") && !String.instancehelper_endsWith(label.Key(), "[member]") && !String.instancehelper_endsWith(label.Key(), "[axis]") && !String.instancehelper_endsWith(label.Key(), "[line items]"))
                                                ErrorModel.AddErrorCode("inconsistency_addition_8", messageCode, new StringBuilder(String.valueOf((object) href)).append("!!").append(label.Line()).toString());
                                        }
                                    }
                                }
                            }
                            // These two scan the whole label link before the per-resource checks
                            // below.
                            this.condition2000025((List) locDetails, (List) resource, link, messageCode);
                            this.condition1000009((List) resource, (List) locDetails, link, messageCode);
                            for (int index3 = 0; index3 < resource.size(); ++index3)
                            {
                                ConceptRef rec = (ConceptRef) resource.get(index3);
                                // A label that no arc reaches from a declared concept is reported
                                // as inconsistency_200-0018.
                                int num2 = this.chkConceptForLabel(rec, (List) arcDetails, (List) locDetails, link, messageCode);
                                if (num2 == 1)
                                    ErrorModel.AddErrorCode("inconsistency_200-0018", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                                // A net label must start with "Net", and the comparison is
                                // case-sensitive.
                                if (String.instancehelper_equals(rec.Value(), (object) "http://www.xbrl.org/2009/role/netLabel") && !String.instancehelper_startsWith(rec.Key(), "Net"))
                                    ErrorModel.AddErrorCode("inconsistency_200-0002", messageCode, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                                if (String.instancehelper_equals(rec.Value(), (object) "http://www.xbrl.org/2003/role/terseLabel"))
                                {
                                    // The terse label's locator is found from its Id after the
                                    // first '_', so "lab_Cash" looks up locator label "Cash". If
                                    // there is no such locator, the presentation check is skipped.
                                    string str = String.instancehelper_substring(rec.Id(), String.instancehelper_indexOf(rec.Id(), "_") + 1);
                                    Locator locator1 = new Locator();
                                    locator1.SetHref(str);
                                    if (locDetails.contains((object) locator1))
                                    {
                                        int num3 = this.chkTerseLabelInPresentation((Locator) locDetails.get(locDetails.indexOf((object) locator1)), labelLinkbaseDocument);
                                        if (num3 == 1)
                                            ErrorModel.AddErrorCode("inconsistency_900-0011b", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                                    }
                                }
                                // A label with a non-standard role must appear as the GetWeight
                                // role of some presentation arc ending at its concept.
                                if (!String.instancehelper_equals(rec.Value(), (object) "http://www.xbrl.org/2003/role/label"))
                                {
                                    int num3 = this.chkPrefferdLabelinPresentation((List) locDetails, (List) arcDetails, rec, extendedLink.GetRoleRef(), labelLinkbaseDocument, messageCode);
                                    if (num3 == 1)
                                        ErrorModel.AddErrorCode("inconsistency_200-0023", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                                }
                                this.chkEnglishStdlabel(rec, messageCode);
                                if (String.instancehelper_equals(rec.Value(), (object) "http://www.xbrl.org/2003/role/label"))
                                {
                                    string labelText = String.instancehelper_trim(rec.Key());
                                    if (this.chkLabelArtical(labelText, (List) resource) == 1)
                                        ErrorModel.AddErrorCode("inconsistency_200-0017", messageCode, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                                }
                                if (String.instancehelper_contains(rec.Key(), CharSequence.Cast("  ")) || String.instancehelper_endsWith(rec.Key(), " "))
                                    ErrorModel.AddErrorCode("inconsistency_12", messageCode, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                                // Hyphens are reported only in standard-role labels, while the
                                // spacing test above applies to every resource of the label link.
                                if (String.instancehelper_contains(rec.Key(), CharSequence.Cast("-")) && String.instancehelper_equals(rec.Value(), (object) "http://www.xbrl.org/2003/role/label"))
                                    ErrorModel.AddErrorCode("inconsistency_200-0009", messageCode, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                                if (!String.instancehelper_equals(rec.Key(), (object) ""))
                                {
                                    // Non-ASCII characters are searched for only in non-empty
                                    // texts, and any character found reports the whole label.
                                    HashSet nonAsciiChars = CommonValidator.FindNonAsciiChars(rec.Key());
                                    if (nonAsciiChars.size() > 0)
                                        ErrorModel.AddErrorCode("inconsistency_200-0001", messageCode, new StringBuilder(String.valueOf((object) StringEscapeUtils.escapeXml(rec.Key()))).append("!!").append(rec.Line()).toString());
                                }
                            }
                        }
                        // Each concept a reference link points to must appear in a presentation
                        // link. Hypercube, dimension and domain items must also appear in a
                        // definition link.
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("referenceLink")))
                        {
                            this.chkrefConceptInPre(extendedLink, messageCode);
                            this.chkrefConceptIndefination(extendedLink, messageCode);
                        }
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("definitionLink")))
                        {
                            // Of these four definition-link checks, chkHyperCubeChildern has no
                            // handler of its own, so an exception in it ends the whole walk.
                            this.chkDomainMember((List) arcDetails, (List) locDetails, link, messageCode);
                            this.chkHyperCubeChildern((List) arcDetails, labelLinkbaseDocument, messageCode);
                            this.chkDefinitionLinkbaseWithPresentationLinkbase(labelLinkbaseDocument, extendedLink, messageCode);
                            this.chkContextElement((List) arcDetails, messageCode);
                        }
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("calculationLink")))
                        {
                            this.chkCalPresArcs(labelLinkbaseDocument, extendedLink, messageCode);
                        }
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("presentationLink")))
                        {
                            // A presentation link with more than one distinct root reports every
                            // root, numbered from 1.
                            List extendedLinkRoot = this.GetPresentationExtendedLinkRoots((List) arcDetails);
                            if (!extendedLinkRoot.isEmpty() && extendedLinkRoot.size() > 1)
                            {
                                for (int index3 = 0; index3 < extendedLinkRoot.size(); ++index3)
                                    ErrorModel.AddErrorCode("inconsistency_400-0007", messageCode, new StringBuilder(String.valueOf(index3 + 1)).append(" Arc From :: ").append(((Arc2) extendedLinkRoot.get(index3)).GetRole()).append("!!").append(((Arc2) extendedLinkRoot.get(index3)).GetLine()).toString());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) new StringBuilder("Error in validateResourcesForInconsistency method of ResourcesValidator....").append((object) ex).toString());
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting validateResourcesForInconsistency method of ResourcesValidator.");
        }

        /// <summary>
        /// Checks each resource of each extended link in non-registered documents, or in all
        /// documents when localDao.IsImport() is set. The element prefix is checked with chkType
        /// and the first character of the Id with chkLabel. For label elements only, the language
        /// is checked against SharedDAO.getLangDetail(). An exception ends the walk for all
        /// remaining documents.
        /// </summary>
        public virtual void ValidateResourcesForXbrl(HashMap instance)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering validateResourcesForXbrl method of ResourcesValidator");
            try
            {
                for (int index1 = 0; index1 < this.localDao.LinkbaseDocuments().size(); ++index1)
                {
                    ConceptDefinition linkBaseDocument = (ConceptDefinition) this.localDao.LinkbaseDocuments().get(index1);
                    if (linkBaseDocument.IsRegistered() && !this.localDao.IsImport())
                        continue;
                    TreeMap messageCode = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(linkBaseDocument.GetKey()), instance);
                    for (int index2 = 0; index2 < linkBaseDocument.GetParents().size(); ++index2)
                    {
                        ArrayList resource = ((ExtendedLink) linkBaseDocument.GetParents().get(index2)).GetResources();
                        for (int index3 = 0; index3 < resource.size(); ++index3)
                        {
                            ConceptRef rec = (ConceptRef) resource.get(index3);
                            int num = this.chkType(rec);
                            if (num == 1)
                                ErrorModel.AddErrorCode("xbrl_resource_1", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                            else if (num == 2)
                                ErrorModel.AddErrorCode("xbrl_resource_2", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                            if (this.chkLabel(rec) == 1)
                                ErrorModel.AddErrorCode("xbrl_resource_3", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                            // Only resources whose element is "label" or "link:label" have their
                            // language checked. Their keys are compared with the map that
                            // SharedDAO.getLangDetail() returns.
                            if (String.instancehelper_equals(rec.NamespaceUri(), (object) "label") || String.instancehelper_equals(rec.NamespaceUri(), (object) "link:label"))
                            {
                                num = this.chkLanguage(rec, SharedDAO.getLangDetail());
                                if (num == 1)
                                    ErrorModel.AddErrorCode("xbrl_resource_4", messageCode, new StringBuilder(String.valueOf((object) rec.SchemaLocation())).append("!!").append(rec.Line()).toString());
                                else if (num == 2)
                                    ErrorModel.AddErrorCode("xbrl_resource_5", messageCode, new StringBuilder(String.valueOf((object) rec.SchemaLocation())).append("!!").append(rec.Line()).toString());
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) new StringBuilder("Error in validateResourcesForXbrl method of ResourcesValidator...").append((object) ex).toString());
                Throwable.instancehelper_printStackTrace(ex);
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting validateResourcesForXbrl method of ResourcesValidator");
        }

        /// <summary>
        /// Runs the numbered label checks on each non-registered document, or on all documents when
        /// localDao.IsImport() is set. The labelLink resources, locators and arcs of the document
        /// are pooled first. Each resource is then checked and reported into the instance map.
        /// Finally, the labels of locators for the listed prefixes are compared with the shared
        /// standard labels, and those findings go into the document's BestPractice map instead.
        /// </summary>
        public virtual void ValidateResourceForUsGaap(HashMap instance)
        {
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Entering validateResourceForUSGAAP method of ResourcesValidator");
            try
            {
                for (int index1 = 0; index1 < this.localDao.LinkbaseDocuments().size(); ++index1)
                {
                    ConceptDefinition linkBaseDocument = (ConceptDefinition) this.localDao.LinkbaseDocuments().get(index1);
                    if (linkBaseDocument.IsRegistered() && !this.localDao.IsImport())
                        continue;
                    TreeMap messageCode = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(linkBaseDocument.GetKey()), instance);
                    TreeMap treeMapBP = ErrorModel.AddFile(StringEscapeUtils.escapeHtml(linkBaseDocument.GetKey()), this.businessRulesValidation);
                    ArrayList resource = new ArrayList();
                    ArrayList arcDetails = new ArrayList();
                    ArrayList locDetails = new ArrayList();
                    for (int index2 = 0; index2 < linkBaseDocument.GetParents().size(); ++index2)
                    {
                        ExtendedLink extendedLink = (ExtendedLink) linkBaseDocument.GetParents().get(index2);
                        if (String.instancehelper_contains(extendedLink.GetName(), CharSequence.Cast("labelLink")))
                        {
                            resource.addAll((Collection) extendedLink.GetResources());
                            locDetails.addAll((Collection) extendedLink.GetLocDetails());
                            arcDetails.addAll((Collection) extendedLink.GetArcDetails());
                        }
                    }
                    if (resource.size() > 0)
                    {
                        for (int index2 = 0; index2 < resource.size(); ++index2)
                        {
                            ConceptRef rec = (ConceptRef) resource.get(index2);
                            if (!String.instancehelper_equals(rec.Key(), (object) ""))
                            {
                                HashSet nonAsciiChars = CommonValidator.FindNonAsciiChars(rec.Key());
                                if (nonAsciiChars.size() > 0)
                                    ErrorModel.AddErrorCode("5020101", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                            }
                            if (this.chkUSGAAPError(rec) == 1)
                                ErrorModel.AddErrorCode("60304", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                            // 60904 is reported whenever IsNil is false.
                            if (!rec.IsNil)
                                ErrorModel.AddErrorCode("60904", messageCode, new StringBuilder(String.valueOf((object) rec.SchemaLocation())).append("!!").append(rec.Line()).toString());
                            if (String.instancehelper_contains(rec.NamespaceUri(), CharSequence.Cast("label")) && this.chkEGDAARwhitespaces(rec) == 1)
                                ErrorModel.AddErrorCode("61008", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                            // A role is rejected only when it is in neither chkUSGAAPRole's list
                            // nor chkFRTARole's list.
                            if (this.chkUSGAAPRole(rec) != 0 && this.chkFRTARole(rec) != 0)
                                ErrorModel.AddErrorCode("60905", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                            if (this.chkUSGAAPnormalizedstring(rec) == 1)
                                ErrorModel.AddErrorCode("61006", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                            // chkUSGAAPDuplicateLabel adds its own error, and its return value is
                            // not used.
                            if (String.instancehelper_equals(rec.Value(), (object) "http://www.xbrl.org/2003/role/label") && String.instancehelper_equals(rec.Unit(), (object) "en-US"))
                                this.chkUSGAAPDuplicateLabel(rec, linkBaseDocument, messageCode);
                            // 61005 applies only to documentation-role resources tied to a concept
                            // from an imported schema.
                            if (String.instancehelper_equals(rec.Value(), (object) "http://www.xbrl.org/2003/role/documentation") && this.chkDefinitionforStanderdTaxonomyElement(rec, linkBaseDocument) == 1)
                                ErrorModel.AddErrorCode("61005", messageCode, new StringBuilder(String.valueOf((object) rec.Id())).append("!!").append(rec.Line()).toString());
                        }
                    }
                    // This inner try confines an exception in the override comparison to the
                    // current document. The outer try ends all remaining documents.
                    try
                    {
                        for (int index2 = 0; index2 < locDetails.size(); ++index2)
                        {
                            Locator locator = (Locator) locDetails.get(index2);
                            string href = locator.GetNamespaceUri();
                            // Only locators whose href contains '#' directly followed by one of
                            // these prefixes are compared; all others are skipped.
                            if (!String.instancehelper_contains(href, CharSequence.Cast("#us-gaap")) && !String.instancehelper_contains(href, CharSequence.Cast("#dei")) && !String.instancehelper_contains(href, CharSequence.Cast("#country")) && !String.instancehelper_contains(href, CharSequence.Cast("#currency")) && !String.instancehelper_contains(href, CharSequence.Cast("#stpr")) && !String.instancehelper_contains(href, CharSequence.Cast("#invest")) && !String.instancehelper_contains(href, CharSequence.Cast("#exch")) && !String.instancehelper_contains(href, CharSequence.Cast("#naics")) && !String.instancehelper_contains(href, CharSequence.Cast("#sic")))
                                continue;
                            this.edgarLabelOverride(locator, (List) locDetails, (List) arcDetails, (List) resource, treeMapBP);
                        }
                    }
                    catch (System.Exception)
                    {
                        ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in validateResourceForUSGAAP method of ResourcesValidator");
                    }
                }
            }
            catch (System.Exception)
            {
                ResourcesValidator.logger.log((Priority) Level.ERROR, (object) "Error in validateResourceForUSGAAP method of ResourcesValidator");
            }
            ResourcesValidator.logger.log((Priority) Level.INFO, (object) "Exiting validateResourceForUSGAAP method of ResourcesValidator");
        }
    }
}
