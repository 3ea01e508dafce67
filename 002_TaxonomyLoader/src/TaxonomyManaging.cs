/*
 * Answers lookup queries over a loaded XBRL discoverable taxonomy set held in the static _DTS. It
 * walks its schemas, label, reference, presentation, calculation and definition linkbases, and
 * returns elements, labels, arcs, role titles, prefix maps and import lists. Most lookups use
 * hrefs of the form "file#id": they split on '#', match the part before it against a schema or
 * linkbase file name and the part after it against an element or role id. _DTS and the static
 * language must be set before any method is called, because every instance reads the same static
 * state. Arc trees are searched depth first, and each search returns its first match.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace TaxonomyLoader
{
    public class TaxonomyManaging
    {
        /// <summary>
        /// Language code every label lookup filters on; label arcs in any other language are
        /// ignored, so changing it switches all label results at once.
        /// </summary>
        public static String language = "en";
        /// <summary>
        /// Shared taxonomy model read by every method of every instance; all lookups except
        /// GetExtendedLinks dereference it without a null check, so it must be loaded first.
        /// </summary>
        public static DTS _DTS;
        public static List<InstanceData> _Instances;

        /************************************************************************************************************************
        * This function returns a sorted list of file names of the schemas in the DTS                                          *
        * ***********************************************************************************************************************/
        public List<string> GetSchemaFileNames(bool hasElementsOnly)
        {
            // Builds the list from schemas in DTS order and sorts it afterwards, so callers get
            // names in ordinal string order whatever the load order was.
            List<string> all_Schem_Files = new List<string>();
            foreach (XsdSchema xsdSc in _DTS.XsdSchemas)
            {        
                // When hasElementsOnly is set, schemas with a null or empty element list are
                // skipped; otherwise every schema's name is included, duplicates too.
                if (hasElementsOnly)
                {
                    if (xsdSc.Elements == null || xsdSc.Elements.Count <= 0)
                    {
                        continue;
                    }
                }               
                all_Schem_Files.Add(xsdSc.FileName);
            }            
            all_Schem_Files.Sort();
            return all_Schem_Files;
        }
        public List<XsdElement> GetSchemaElements(string schemaName)
        {
            List<XsdElement> allElements = new List<XsdElement>();
            // An empty schemaName means all schemas' elements are merged; a non-empty one takes
            // only the first schema with that file name and stops. An unmatched name yields an
            // empty list.
            foreach (XsdSchema xsdSc in _DTS.XsdSchemas)
            {
                if (schemaName != "")
                {
                    if (xsdSc.FileName == schemaName)
                    {
                        allElements.AddRange(xsdSc.Elements);
                        break;
                    }
                }
                if (schemaName == "")
                {
                    allElements.AddRange(xsdSc.Elements);
                }
            }
            // OrderBy is stable, so elements with equal names keep their schema order in the
            // result.
            List<XsdElement> ordered_List = allElements.OrderBy(xsdel => xsdel.Name).ToList();
            return ordered_List;
        }
        /// <summary>
        /// Returns the element object itself, not an href, for the first element with the given
        /// name in the first schema whose target namespace matches; null when nothing matches.
        /// </summary>
        public XsdElement GetHrefByPrefixNameForTuple(string trgtNs, string name)
        {
            foreach (XsdSchema xsdSc in _DTS.XsdSchemas)
            {
                if (trgtNs == xsdSc.TargetNamespace)
                {
                    foreach (XsdElement xsEle in xsdSc.Elements)
                    {
                        if (xsEle.Name == name)
                            return xsEle;
                    }
                }
            }
            return null;
        }
        public XsdElement GetElementDetailByHref(string elHref)
        {
            // elHref must contain '#': index 0 is the schema file name and index 1 is the element
            // id, as in "a.xsd#x_Assets" giving "a.xsd" and "x_Assets".
            string[] colElHref = elHref.Split('#');
            foreach (XsdSchema xsdSc in _DTS.XsdSchemas)
            {
                if (xsdSc.FileName == colElHref[0])
                {
                    foreach (XsdElement xsEle in xsdSc.Elements)
                    {
                        if(xsEle.Id == colElHref[1])
                            return xsEle;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Same lookup as the one-argument overload, but also writes the owning schema's target
        /// namespace into ns; ns is left unchanged when nothing is found.
        /// </summary>
        public XsdElement GetElementDetailByHref(string elHref, ref string ns)
        {
            string[] colElHref = elHref.Split('#');
            foreach (XsdSchema xsdSc in _DTS.XsdSchemas)
            {
                if (xsdSc.FileName == colElHref[0])
                {
                    foreach (XsdElement xsEle in xsdSc.Elements)
                    {
                        if (xsEle.Id == colElHref[1])
                        {
                            ns = xsdSc.TargetNamespace;
                            return xsEle;
                        }
                    }
                }
            }
            return null;            
        }
        /// <summary>
        /// Builds the "file#id" href of the first element named name in a schema with the given
        /// target namespace, or returns "" when none matches; tuple instances get their hrefs
        /// through this.
        /// </summary>
        public String GetHrefByPrefixName(string trgtNs, string name)
        {            
            foreach (XsdSchema xsdSc in _DTS.XsdSchemas)
            {
                if (trgtNs == xsdSc.TargetNamespace)
                {
                    foreach (XsdElement xsEle in xsdSc.Elements)
                    {
                        if (xsEle.Name == name)
                            return xsdSc.FileName + "#" + xsEle.Id;
                    }
                }
            }
            return ""; 
        }
        /// <summary>
        /// Finds the reference linkbase built for the schema file named in the href, then compares
        /// only the id part of each reference's own href with the id part of elHref.
        /// </summary>
        public ReferenceNode GetReferenceDetailByHref(string elHref)
        {
            string[] colElHref = elHref.Split('#');
            foreach (ReferenceLinkbaseData rlbd in _DTS.ReferenceLinkbaseData)
            {
                if (rlbd.xsdFile == colElHref[0])
                {
                    foreach (Reference refer in rlbd.References)
                    {
                                                if (refer.Hrefs.Split('#')[1].ToString() == colElHref[1])
                            return refer.RfNode;
                    }
                }
            }
            return null;
        }
        /***********************************************************************************
        * This function returns a list of all labels file paths i:e "some_labels.xml"      *
        * *********************************************************************************/
        public List<string> GetLabelFileNames()
        {
            // Collects every label linkbase's file name and sorts them; duplicates are kept.
            List<string> all_Label_Fil_Ph = new List<string>();
            foreach (LabelLinkbase lnkBs in _DTS.LabelLinkbases)
            {                               
                all_Label_Fil_Ph.Add(lnkBs.FileName);
            }
            all_Label_Fil_Ph.Sort();
            return all_Label_Fil_Ph;            
        }
        /// <summary>
        /// Each empty-string argument turns its filter off, so GetLabelArcs("", "", "") returns
        /// every arc in the current language across all label linkbases. The language filter is
        /// always applied.
        /// </summary>
        public List<LabelArc> GetLabelArcs(string flnm, string href, string labelRole)
        {
            List<LabelArc> labelArcs = new List<LabelArc>();

            bool isWithFlnm = (flnm != "");
            bool isWitHref = (href != "");
            bool isWithLblRole = (labelRole != "");

            foreach (LabelLinkbase lnkBs in _DTS.LabelLinkbases)
            {
                // With a file name given, only linkbases whose FileName equals it exactly are
                // searched.
                if (!isWithFlnm || (isWithFlnm && lnkBs.FileName == flnm))
                {
                    foreach (LabelLink lblLnk in lnkBs.LabelLinks)
                    {
                        foreach (LabelArc lblarc in lblLnk.LabArcs)
                        {
                            if (lblarc.Language == language)
                            {
                                if (!isWitHref || (isWitHref && lblarc.FromHref == href))
                                {
                                    if (!isWithLblRole || (isWithLblRole && lblarc.Role == labelRole))
                                    {
                                        labelArcs.Add(lblarc);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return labelArcs;
        }
        /// <summary>
        /// Returns the first matching label text, or href itself when nothing matches or any
        /// exception is thrown inside the try, so callers always get a displayable string.
        /// </summary>
        public string GetLabelValue(string href, string labelRole, string view)
        {
            try
            {
                string xsdFile = href.Split('#')[0].ToString();
                // In "Schema View" the caller passes a bare element id: it is compared with the
                // part after the last '#' of each arc's FromHref, and language and role are
                // ignored. For "x.xsd#x_Assets" the id compared is "x_Assets".
                if (view == "Schema View")
                {
                    foreach (LabelLinkbaseData lbd in _DTS.LabelLinkbaseData)
                    {
                        foreach (LabelArc labArc in lbd.LabelArcs)
                        {
                            if (href == labArc.FromHref.Remove(0, labArc.FromHref.LastIndexOf("#") + 1))
                            {
                                return labArc.LabelValue;
                            }
                        }
                    }
                }
                else
                {
                    // In every other view the schema file from href picks the label linkbase data,
                    // then language, the full href and the label role must all match exactly.
                    foreach (LabelLinkbaseData lbd in _DTS.LabelLinkbaseData)
                    {
                        if (xsdFile == lbd.xsdFileName)
                        {
                            foreach (LabelArc labArc in lbd.LabelArcs)
                            {
                                if (labArc.Language == language)
                                {
                                    if (labArc.FromHref == href)
                                    {
                                        if (labArc.Role == labelRole)
                                        {
                                            return labArc.LabelValue;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }            
            return href;
        }
        /// <summary>
        /// Same exact-match rule as the non-schema view above, but it searches the parsed
        /// LabelLinkbases rather than LabelLinkbaseData and does not narrow by schema file; it
        /// returns href when nothing matches.
        /// </summary>
        public string GetLabelValue(string href, string labelRole)
        {
            foreach (LabelLinkbase lnkBs in _DTS.LabelLinkbases)
            {
                foreach (LabelLink lblLnk in lnkBs.LabelLinks)
                {
                    foreach (LabelArc lblarc in lblLnk.LabArcs)
                    {                        
                        if (lblarc.Language == language)
                        {
                            if (lblarc.FromHref == href)
                            {
                                if (lblarc.Role == labelRole)
                                {
                                    return lblarc.LabelValue;
                                }
                            }
                        }                        
                    }
                }
            }
            return href;
        }
        /**********************************************************************************************************************
        * This function returns a list of extended link roles from presentation, calcualtion and definition linkbase files.* 
        * ********************************************************************************************************************/
        public List<ExtendedLink> GetExtendedLinks(string type)
        {
            List<ExtendedLink> allextendedLinks = new List<ExtendedLink>();

            #region Presentation Linkbases

            if (type == "http://www.xbrl.org/2003/role/presentationLinkbaseRef" || type == "")
            {
                // When _DTS is null the section is skipped, so an unloaded set yields an empty
                // list instead of an exception.
                if (_DTS != null)
                {
                    foreach (PresentationLinkbase lnkBs in _DTS.PresentationLinkbases)
                    {
                        foreach (PresentationLink ln in lnkBs.PresentationLinks)
                        {
                            ExtendedLink tmp = new ExtendedLink();
                            tmp.RoleUri = ln.Role;
                            // Title fallback order: the link's own title, then the roleType
                            // definition found through the linkbase's roleRef. If no roleRef
                            // matches, definition stays "" and the title is empty. If a roleRef
                            // matches but no roleType is found, the last path segment of the role
                            // URI is used, so a role ending in "/BalanceSheet" becomes
                            // "BalanceSheet".
                            if (ln.Title == null)
                            {
                                RoleRef rf = lnkBs.Roles.Find(p => p.RoleUri == ln.Role);
                                String definition = "";
                                if (rf != null)
                                {
                                    definition = GetExtendedLinkDefinitionByHref(rf.Href);
                                }
                                if (definition == null)
                                {
                                    string temp = ln.Role;
                                    tmp.Title = temp.Substring(temp.LastIndexOf('/') + 1);
                                }
                                else
                                    tmp.Title = definition;
                            }
                            else
                                tmp.Title = ln.Title;

                            // Removes duplicates by role URI, since the same extended link role
                            // usually appears in several linkbase files.
                            if (allextendedLinks.Find(p => p.RoleUri == tmp.RoleUri) == null)
                                allextendedLinks.Add(tmp);
                        }
                    }
                }
            }
            #endregion

            #region Calculation Linkbases

            if (type == "http://www.xbrl.org/2003/role/calculationLinkbaseRef" || type == "")
            {
                if (_DTS != null)
                {
                    foreach (CalculationLinkbase callnkBs in _DTS.CalculationLinkbases)
                    {
                        foreach (CalculationLink ln in callnkBs.CalculationLinks)
                        {
                            ExtendedLink tmp = new ExtendedLink();
                            // Same title rules as the presentation section; a role already added
                            // from a presentation link is not added again.
                            tmp.RoleUri = ln.Role;                            
                            if (ln.Title == null)
                            {
                                RoleRef rf = callnkBs.Roles.Find(p => p.RoleUri == ln.Role);
                                String definition = "";
                                if (rf != null)
                                {
                                    definition = GetExtendedLinkDefinitionByHref(rf.Href);
                                }
                                if (definition == null)
                                {
                                    string temp = ln.Role;
                                    tmp.Title = temp.Substring(temp.LastIndexOf('/') + 1);
                                }
                                else
                                    tmp.Title = definition;
                            }
                            else
                                tmp.Title = ln.Title;

                            if (allextendedLinks.Find(p => p.RoleUri == tmp.RoleUri) == null)
                                allextendedLinks.Add(tmp);
                        }
                    }
                }
            }
            #endregion

            #region Definition Linkbases

            if (type == "http://www.xbrl.org/2003/role/definitionLinkbaseRef" || type == "")
            {
                if (_DTS != null)
                {
                    foreach (DefinitionLinkbase dfnlnkBs in _DTS.DefinitionLinkbases)
                    {
                        foreach (DefinitionLink ln in dfnlnkBs.DefinitionLinks)
                        {
                            ExtendedLink tmp = new ExtendedLink();
                            // Same title rules again; definition roles already seen in
                            // presentation or calculation links are skipped.
                            tmp.RoleUri = ln.Role;
                            if (ln.Title == null)
                            {
                                RoleRef rf = dfnlnkBs.Roles.Find(p => p.RoleUri == ln.Role);
                                String definition = "";
                                if (rf != null)
                                {
                                    definition = GetExtendedLinkDefinitionByHref(rf.Href);
                                }
                                if (definition == null)
                                {
                                    string temp = ln.Role;
                                    tmp.Title = temp.Substring(temp.LastIndexOf('/') + 1);
                                }
                                else
                                    tmp.Title = definition;
                            }
                            else
                                tmp.Title = ln.Title;

                            if (allextendedLinks.Find(p => p.RoleUri == tmp.RoleUri) == null)
                                allextendedLinks.Add(tmp);
                        }
                    }
                }
            }
            #endregion

            // The result is sorted by title for display; links with the same title keep their
            // insertion order.
            List<ExtendedLink> ordered_List = allextendedLinks.OrderBy(extlink => extlink.Title).ToList();
            return ordered_List;
        }
        /// <summary>
        /// Resolves a roleRef href "file#id" to the definition text of the roleType with that id in
        /// that schema. Returns null when the schema or id is not found, which makes the caller
        /// fall back to the URI's last segment.
        /// </summary>
        private String GetExtendedLinkDefinitionByHref(String href)
        {
            string[] colHref = href.Split('#');
            foreach (XsdSchema xsd in _DTS.XsdSchemas)
            {
                if (xsd.FileName == colHref[0])
                {
                    foreach (RoleType roleTp in xsd.RoleTypes)
                    {
                        if (roleTp.Id == colHref[1])
                        {
                            return roleTp.Definition;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Role entry for lists of extended links: RoleUri identifies the link, and Title holds the
        /// resolved definition or fallback text.
        /// </summary>
        public class ExtendedLink
        {
            String definition;
            String roleuri;
            public String RoleUri
            {
                get { return roleuri; }
                set { roleuri = value; }
            }                 
            public String Title
            {
                get { return definition; }
                set { definition = value; }
            }
        }
        /// <summary>
        /// Like GetExtendedLinkDefinitionByHref, but matches the roleType by its role URI inside a
        /// named schema rather than by id.
        /// </summary>
        private String GetExtendedLinkDefinition(String schFilNam, String extLinkRole)
        {
            foreach (XsdSchema xsd in _DTS.XsdSchemas)
            {
                if (xsd.FileName == schFilNam)
                {
                    foreach(RoleType roleTp in xsd.RoleTypes)
                    {
                        if(roleTp.RoleUri == extLinkRole)
                        {
                            return roleTp.Definition;
                        }
                    }
                }
            }
            return null;
        }
        /*****************************************************
        * Returns all arcrole uri's of "*_def.xml" Linkbase  *
        * ***************************************************/
        public List<string> GetDefArcRoles()
        {
            // Keeps arcrole URIs from all definition linkbases in first-seen order, with
            // duplicates removed by a linear Contains check; the list is not sorted.
            List<string> all_ArcRoles = new List<string>();
            foreach (DefinitionLinkbase defLB in _DTS.DefinitionLinkbases)
            {
                foreach (ArcRoleRef arcRoleRef in defLB.ArcRoles)
                {
                    if (all_ArcRoles.Contains(arcRoleRef.ArcroleURI) == false)
                        all_ArcRoles.Add(arcRoleRef.ArcroleURI);
                }
            }
            return all_ArcRoles;
        }
        public List<PresentationArc> GetPresentationArcs(string prsLink)
        {
            // Returns the arc list of the first presentation link with this role, or null if no
            // link has it; links with the same role in later linkbases are not merged.
            foreach(PresentationLinkbase prslb in _DTS.PresentationLinkbases)
            {
                foreach (PresentationLink prsl in prslb.PresentationLinks)
                {
                    if(prsl.Role == prsLink)
                    {
                        return prsl.PresArcs;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Calculation counterpart: the first link whose role matches supplies the arcs, and null
        /// means the role was not found.
        /// </summary>
        public List<CalculationArc> GetCalculationArcs(string calLink)
        {
            foreach (CalculationLinkbase callb in _DTS.CalculationLinkbases)
            {
                foreach (CalculationLink cal in callb.CalculationLinks)
                {
                    if (cal.Role == calLink)
                    {
                        return cal.CalcArcs;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Definition counterpart, with the same first-match and null rules.
        /// </summary>
        public List<DefinitionArc> GetDefinitionArcs(string dfLink)
        {
            foreach (DefinitionLinkbase dflb in _DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink df in dflb.DefinitionLinks)
                {
                    if (df.Role == dfLink)
                    {
                        return df.DefArcs;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Finds the children of the arc that points to fromel with the given preferred label,
        /// searching each top-level arc's subtree depth first. Returns null when the role or the
        /// arc is not found.
        /// </summary>
        public List<PresentationArc> GetPresentationArcs(string prslink, string fromel, string labelRole)
        {
            List<PresentationArc> prsArcs = GetPresentationArcs(prslink);
            if (prsArcs == null)
                return null;
            List<PresentationArc> childPrsArcs = null;
            foreach (PresentationArc prac in prsArcs)
            {
                childPrsArcs = FindPrsArcsRecursive(prac, fromel, labelRole);
                if (childPrsArcs != null)
                    return childPrsArcs;
            }            
            return null;
        }
        private List<PresentationArc> FindPrsArcsRecursive(PresentationArc prac, string fromel, string labelRole)
        {
            // An arc matches only when both its target href and its preferredLabel equal the
            // inputs; a match with no children still ends the search and returns its (possibly
            // empty) child list.
            if (prac.ToHref == fromel && prac.PreferredLabel == labelRole)
            {
                return prac.Children;
            }
            else
            {
                List<PresentationArc> cPrsArcs;
                foreach (PresentationArc pracd in prac.Children)
                {
                    cPrsArcs = FindPrsArcsRecursive(pracd, fromel, labelRole);
                    if (cPrsArcs != null)
                        return cPrsArcs;
                }
                return null;
            }
        }
        /// <summary>
        /// Returns the children of the first calculation arc in the role whose target is fromHref,
        /// searched depth first; it ignores weights and labels.
        /// </summary>
        public List<CalculationArc> GetCalculationArcs(string extLink, string fromHref)
        {
            List<CalculationArc> calArcs = GetCalculationArcs(extLink);
            if (calArcs == null)
                return null;
            List<CalculationArc> childCalArcs = null;
            foreach (CalculationArc cac in calArcs)
            {
                childCalArcs = FindCalArcsRecursive(cac, fromHref);
                if (childCalArcs != null)
                    return childCalArcs;
            }
            return null;
        }
        private List<CalculationArc> FindCalArcsRecursive(CalculationArc cac, string fromel)
        {
            // Matches on the target href alone, so the first occurrence in depth-first order wins
            // when a concept appears under several parents.
            if (cac.ToHref == fromel)
            {
                return cac.Children;
            }
            else
            {
                List<CalculationArc> cCalArcs;
                foreach (CalculationArc cacd in cac.Children)
                {
                    cCalArcs = FindCalArcsRecursive(cacd, fromel);
                    if (cCalArcs != null)
                        return cCalArcs;
                }
                return null;
            }
        }
        public Dictionary<string, string> GetAllPrefixNamespaces()
        {
            // Maps prefixes to target namespaces in two passes: first schemas that define
            // elements, then all schemas, adding any missing namespaces.
            Dictionary<string, string> prefix_ns = new Dictionary<string, string>();
            
            foreach(XsdSchema xsdSchm in _DTS.XsdSchemas)
            {                
                if (xsdSchm.Elements.Count > 0)
                {
                    // A repeated prefix gets a key made unique by the dictionary's current size;
                    // with two element schemas both using prefix "p", the second is stored as
                    // "p_1".
                    if (prefix_ns.ContainsKey(xsdSchm.Prefix))
                        prefix_ns.Add(xsdSchm.Prefix + "_" + prefix_ns.Count, xsdSchm.TargetNamespace);
                    else
                        prefix_ns.Add(xsdSchm.Prefix, xsdSchm.TargetNamespace);
                }
            }
            // The second pass adds schemas without elements. A known prefix with a different, not
            // yet mapped namespace gets a suffixed key; an unknown prefix is added under its own
            // name.
            foreach (XsdSchema xsdSchm in _DTS.XsdSchemas)
            {
                if (prefix_ns.ContainsKey(xsdSchm.Prefix))
                {
                    if (prefix_ns[xsdSchm.Prefix] != xsdSchm.TargetNamespace && !prefix_ns.ContainsValue(xsdSchm.TargetNamespace))
                        prefix_ns.Add(xsdSchm.Prefix + "_" + prefix_ns.Count, xsdSchm.TargetNamespace);
                }
                else
                    prefix_ns.Add(xsdSchm.Prefix, xsdSchm.TargetNamespace); 
            }
            return prefix_ns;            
        }
        public List<string> GetAllAbstractPrimaryElements()
        {
            // Abstract concepts in the item substitution group, returned as sorted "file#id"
            // hrefs. The comparison expects SubstitutionGroup stored as namespace, colon and local
            // name.
            List<string> abst_assets = new List<string>();
            foreach (XsdSchema xsdSch in _DTS.XsdSchemas)
            {
                foreach (XsdElement xsEle in xsdSch.Elements)
                {
                    if (xsEle.IsAbstract && xsEle.SubstitutionGroup == "http://www.xbrl.org/2003/instance:item")
                        abst_assets.Add(xsdSch.FileName + "#" + xsEle.Id);
                }
            }
            abst_assets.Sort();
            return abst_assets;  
        }
        public List<string> GetAllHypercubeElements()
        {
            List<string> allHypercubeElements = new List<string>();
            foreach (XsdSchema xsdSch in _DTS.XsdSchemas)
            {
                foreach (XsdElement xsEle in xsdSch.Elements)
                {
                    // Hypercube concepts are recognised only by this exact substitution group
                    // string; elements derived through another substitution group are not
                    // included.
                    if (xsEle.SubstitutionGroup == "http://xbrl.org/2005/xbrldt:hypercubeItem")
                        allHypercubeElements.Add(xsdSch.FileName + "#" + xsEle.Id);
                }
            }
            allHypercubeElements.Sort();
            return allHypercubeElements;  
        }
        public List<string> GetAllDimensionElements()
        {
            List<string> allDiomensionElements = new List<string>();
            foreach (XsdSchema xsdSch in _DTS.XsdSchemas)
            {
                foreach (XsdElement xsEle in xsdSch.Elements)
                {
                    // Same rule for explicit or typed dimension concepts, which are also returned
                    // as sorted "file#id" hrefs.
                    if (xsEle.SubstitutionGroup == "http://xbrl.org/2005/xbrldt:dimensionItem")
                        allDiomensionElements.Add(xsdSch.FileName + "#" + xsEle.Id);
                }
            }
            allDiomensionElements.Sort();
            return allDiomensionElements;
        }
        /// <summary>
        /// Searches every definition link's arc trees for an "all" arc targeting the hypercube
        /// href, and returns that arc's context element value (such as segment or scenario).
        /// Returns null when no such arc exists.
        /// </summary>
        public string GetContextElementForHypercubeByHref(string hypercube_ref)
        {
            string contxtEl;
            foreach (DefinitionLinkbase dfnLnkBs in _DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink ln in dfnLnkBs.DefinitionLinks)
                {
                    foreach (DefinitionArc df in ln.DefArcs)
                    {
                        contxtEl = GetContextElementForHypercubeByHrefRecursive(df, hypercube_ref);
                        if (contxtEl != null)
                            return contxtEl;
                    }
                }
            }            
            return null;
        }
        private string GetContextElementForHypercubeByHrefRecursive(DefinitionArc dfArc, string hypercube_ref)
        {
            if (dfArc.ArcRole == "http://xbrl.org/int/dim/arcrole/all" && dfArc.ToHref == hypercube_ref)
            {
                return dfArc.ContextElement;
            }
            else
            {
                // Children may be null here, so it is checked before recursing.
                if (dfArc.Children != null)
                {
                    string contxtEl;
                    foreach (DefinitionArc df in dfArc.Children)
                    {
                        contxtEl = GetContextElementForHypercubeByHrefRecursive(df, hypercube_ref);
                        if (contxtEl != null)
                            return contxtEl;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Non-abstract item concepts are the ones facts can be reported for; they are returned
        /// sorted as "file#id".
        /// </summary>
        public  List<string> GetAllPrimaryElements()
        {
            List<string> assets = new List<string>();
            foreach (XsdSchema xsdSch in _DTS.XsdSchemas)
            {
                foreach (XsdElement xsEle in xsdSch.Elements)
                {
                    if (!xsEle.IsAbstract && xsEle.SubstitutionGroup == "http://www.xbrl.org/2003/instance:item")
                        assets.Add(xsdSch.FileName + "#" + xsEle.Id);
                }
            }
            assets.Sort();
            return assets;  
        }
        /// <summary>
        /// Returns the target href of the first dimension-domain or dimension-default arc that
        /// starts at the dimension, or null. Definition links are visited in DTS order, so a
        /// default arc found first wins over a domain arc.
        /// </summary>
        public string GetAbstractDomainForDimension(string DimHref)
        {
            string domHref;
            foreach (DefinitionLinkbase dfnlnk in _DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink ln in dfnlnk.DefinitionLinks)
                {
                    foreach (DefinitionArc df in ln.DefArcs)
                    {
                        domHref = GetAbstractDomainForDimensionRecursive(df, DimHref);
                        if (domHref != null)
                            return domHref;
                    }
                }
            }
            return null;
        }
        private string GetAbstractDomainForDimensionRecursive( DefinitionArc dfArc,string DimHref)
        {
            // Either arcrole counts, so the result may be the default member rather than the
            // domain head, depending on which arc is met first.
            if ((dfArc.ArcRole == "http://xbrl.org/int/dim/arcrole/dimension-domain" || dfArc.ArcRole == "http://xbrl.org/int/dim/arcrole/dimension-default") && dfArc.FromHref == DimHref)
            {
                return dfArc.ToHref;
            }
            else
            {
                string domHref;
                foreach (DefinitionArc df in dfArc.Children)
                {
                    domHref = GetAbstractDomainForDimensionRecursive(df, DimHref);
                    if (domHref != null)
                        return domHref;
                }
                return null;
            }
        }
        public List<Import> GetImportsForEntryPoint()
        {
            // Reduces EntryPath to a bare file name by splitting on both '/' and '\\', so
            // "C:\\tax\\entry.xsd" and "tax/entry.xsd" both give "entry.xsd", which is then
            // matched against schema file names.
            String entryPath = _DTS.EntryPath;
            String[] pathComps = entryPath.Split('/');
            String entryFileName = pathComps[pathComps.Length - 1];
            pathComps = entryFileName.Split('\\');
            entryFileName = pathComps[pathComps.Length - 1];
            
            foreach (XsdSchema xsSch in _DTS.XsdSchemas)
            {
                if (entryFileName == xsSch.FileName)
                {
                    // The schema's Imports collection is returned as it is; null means the entry
                    // point file is not among the loaded schemas.
                    return xsSch.Imports;                    
                }            
            }
            return null;
        }
        public List<Import> GetImportsForEntryPointWithoutRoles()
        {
            String entryPath = _DTS.EntryPath;
            String[] pathComps = entryPath.Split('/');
            String entryFileName = pathComps[pathComps.Length - 1];
            pathComps = entryFileName.Split('\\');
            entryFileName = pathComps[pathComps.Length - 1];

            foreach (XsdSchema xsSch in _DTS.XsdSchemas)
            {
                if (entryFileName == xsSch.FileName)
                {
                    // Copies the imports into a new list so the removals below leave the schema's
                    // own Imports collection intact.
                    Import[] impArr = new Import[xsSch.Imports.Count];
                    xsSch.Imports.CopyTo(impArr);
                    List<Import> imports = impArr.ToList();                    
                    for(int i=0;i< imports.Count;i++)                    
                    {                        
                        // Reduces each schemaLocation to its file name so that only the file name,
                        // not the directory, is tested for "roles".
                        string imSchLoc = imports[i].ImpSchLoc;
                        pathComps = imSchLoc.Split('/');
                        imSchLoc = pathComps[pathComps.Length - 1];
                        pathComps = imSchLoc.Split('\\');
                        imSchLoc = pathComps[pathComps.Length - 1];
                        if (imSchLoc.Contains("roles"))
                        {
                            // Stepping i back after RemoveAt keeps the next import, which has
                            // moved into slot i, from being skipped. With imports [a, b_roles,
                            // c_roles, d], index 1 is removed, i returns to 1, and c_roles is then
                            // tested and removed too.
                            imports.RemoveAt(i);
                            i--;
                        }
                    }
                    return imports;
                }
            }
            return null;
        }
        public TupleChildData GetTupleChildDataByHref(string href)
        {
            // Only the id part after '#' is compared with each tuple's parent element id; the file
            // part is ignored, so the first tuple data with that id wins.
            string[] colHrf = href.Split('#');
            string parid = colHrf[1];
            foreach (TupleChildData tcdt in _DTS.TplData)
            {
                if (tcdt.ParentElement.Id == parid)
                {
                    return tcdt;
                }
            }            
            return null;
        }
        /// <summary>
        /// Returns the file name of the first schema with this target namespace, or "" when none
        /// has it.
        /// </summary>
        public string GetSchemaFileNameByNamespace(string eleNs)
        {
            foreach (XsdSchema xsSch in _DTS.XsdSchemas)
            {
                if (xsSch.TargetNamespace == eleNs)
                    return xsSch.FileName;
            }
            return "";
        }
        /// <summary>
        /// Assigns hierarchical tuple ids and resolves hrefs for a tuple, its child elements and,
        /// recursively, its child tuples. A top-level tuple gets its plain number; a child gets its
        /// parent's id, a dot and its 1-based position, so the third child of tuple "2.1" becomes
        /// "2.1.3".
        /// </summary>
        public void SetIdAndHrefForTupleInstance(TupleInstance ti, int tupleNo, string parentTupleId)
        {
            if (parentTupleId == "")
                ti.TupleId = tupleNo.ToString();
            else
                ti.TupleId = parentTupleId + "." + tupleNo;

            // Hrefs are resolved from namespace and local name; an unresolved name gets "", as
            // GetHrefByPrefixName returns.
            ti.ElementHref = GetHrefByPrefixName(ti.ElementNs, ti.Element);
            foreach (InstanceElement ie in ti.ChildElements)
            {
                ie.ElementHref = GetHrefByPrefixName(ie.ElementNs, ie.Element);                
            }
            // Child tuples are numbered from 1 in list order, separately from child elements, so
            // reordering ChildTuples changes the ids.
            int chd_no = 1;
            foreach (TupleInstance ticd in ti.ChildTuples)
            {
                SetIdAndHrefForTupleInstance(ticd, chd_no, ti.TupleId);
                chd_no += 1;
            }            
        }
        public List<RoleType> GetRoleTypesFromEntryPoint()
        {
            // Collects the role types of every schema in the DTS, in schema order, without
            // removing duplicates.
            List<RoleType> rltps = new List<RoleType>();
            foreach (XsdSchema xsSch in _DTS.XsdSchemas)
            {
                foreach (RoleType rlTps in xsSch.RoleTypes)
                {
                    rltps.Add(rlTps);
                }
            }
            return rltps;
        }
        /// <summary>
        /// Id lookup across all schemas; the first schema that has the id wins, and null means it
        /// was not found.
        /// </summary>
        public XsdElement GetXsdElementById(string elId)
        {
            foreach (XsdSchema xsSc in _DTS.XsdSchemas)
            {
                foreach (XsdElement xsEl in xsSc.Elements)
                {
                    if (xsEl.Id == elId)
                        return xsEl;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the "file#id" href for the first element with this id, or null.
        /// </summary>
        public string GetHrefById(string elId)
        {
            foreach (XsdSchema xsSc in _DTS.XsdSchemas)
            {
                foreach (XsdElement xsEl in xsSc.Elements)
                {
                    if (xsEl.Id == elId)
                        return xsSc.FileName + "#" + xsEl.Id;
                }
            }
            return null;
        }
        /// <summary>
        /// Takes the part after the last '#' (the whole string if there is no '#') and returns it
        /// only if some schema element has that id; otherwise null.
        /// </summary>
        public string getTagID(string href)
        {
            foreach (XsdSchema xsSc in _DTS.XsdSchemas)
            {
                foreach (XsdElement xsEl in xsSc.Elements)
                {
                    if (xsEl.Id == href.Substring(href.LastIndexOf("#") + 1))
                        return xsEl.Id;
                }
            }
            return null;
        }
        public string getTagName(string href)
        {
            // Keeps the text after the last '#' and then after the last '_', so "x.xsd#p_Assets"
            // gives "Assets". The tag is returned only when an element has exactly that name; a
            // name that itself contains '_' is cut short and so cannot match.
            string tag = href.Remove(0, href.LastIndexOf('#') + 1);
            tag = tag.Remove(0, tag.LastIndexOf('_') + 1);
            foreach (XsdSchema xsSc in _DTS.XsdSchemas)
            {
                foreach (XsdElement xsEl in xsSc.Elements)
                {
                    if (xsEl.Name == tag)
                        return xsEl.Name;
                }
            }
            return null;
        }
    }
}
