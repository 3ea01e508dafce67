/*
 * Checks the elements of an XBRL taxonomy schema, and the linkbase links that point at them, for
 * naming, label, reference, calculation, tuple and attribute rules. Some checks return a small
 * integer code for the caller to act on. Others record an error code through
 * ErrorModel.AddErrorCode into a TreeMap, with a detail string of the form subject + "!!" + line
 * or order. The shared document field supplies the linkbase documents and the US GAAP and
 * inconsistency switches. Concepts are matched across files by the fragment after '#' in a
 * locator's namespace URI. In the methods with a catch block, Java exceptions mapped by IKVM are
 * logged and the method falls back to its no-finding result.
 */
namespace synobex.xbrl.validator.ElementValidators
{
    public partial class XsdElementValidator : java.lang.Object
    {
        /// <summary>
        /// Records "frta_xsd_element_6" when the concept a definition-link locator points at has no
        /// label in the standard role (or with no role) in any label link of the DTS; label links are
        /// matched as in CheckStandardLabel(ConceptItem, ...). Returns 1 when recorded, else 0.
        /// </summary>
        private int CheckStandardLabel(synobex.xbrl.validator.dao.Locator locator, java.util.TreeMap errors)
        {
            // A null URI becomes "". When there is no '#', IndexOf gives -1 and Substring(0) keeps
            // the whole string. For example "abc.xsd#abc_Cash" gives "abc_Cash".
            string href = locator.GetNamespaceUri() ?? "";
            string concept = href.Substring(href.IndexOf('#') + 1);
            // Each entry is a ConceptDefinition whose GetParents lists the extended links of one
            // linkbase document. All of them are searched, so a label in any linkbase of the set
            // counts.
            java.util.List definitions = document.LinkbaseDocuments();
            for (int i = 0; i < definitions.size(); i++)
            {
                java.util.ArrayList links = ((synobex.xbrl.validator.dao.ConceptDefinition)definitions.get(i)).GetParents();
                for (int j = 0; j < links.size(); j++)
                {
                    synobex.xbrl.validator.dao.ExtendedLink link = (synobex.xbrl.validator.dao.ExtendedLink)links.get(j);
                    // Contains rather than Equals, so a prefixed name such as "link:labelLink"
                    // also passes.
                    if (!link.GetElementName().Contains("labelLink"))
                    {
                        continue;
                    }
                    for (int k = 0; k < link.getLocNames().size(); k++)
                    {
                        synobex.xbrl.validator.dao.Locator labelLocator = (synobex.xbrl.validator.dao.Locator)link.getLocNames().get(k);
                        string labelHref = labelLocator.GetNamespaceUri() ?? "";
                        // The same fragment rule as above, so locators from different files that
                        // point at the same concept both match.
                        if (!concept.Equals(labelHref.Substring(labelHref.IndexOf('#') + 1)))
                        {
                            continue;
                        }
                        // The label resource ids reached from this locator through concept-label
                        // or label-concept arcs in this link.
                        java.util.ArrayList labelIds = GetArcLabelConcept(link, labelLocator);
                        for (int l = 0; l < link.GetSnippetDetails().size(); l++)
                        {
                            synobex.xbrl.validator.dao.ConceptRef label = (synobex.xbrl.validator.dao.ConceptRef)link.GetSnippetDetails().get(l);
                            string role = label.Value() ?? "";
                            // A label counts only when it is reached by one of those arcs and its
                            // role is the standard label role or empty. Labels with other roles,
                            // such as terse or documentation labels, do not satisfy the check.
                            if (labelIds.contains(label.Id()) && (role.Equals("http://www.xbrl.org/2003/role/label") || role.Equals("")))
                            {
                                // The first qualifying label ends the search, and nothing is
                                // recorded.
                                return 0;
                            }
                        }
                    }
                }
            }
            // Reached only when no label link in any linkbase had a qualifying label. The detail
            // string joins the concept fragment and the locator's line with "!!".
            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("frta_xsd_element_6", errors, concept + "!!" + locator.GetLine());
            return 1;
        }

        /// <summary>
        /// Shared by all instances. Most methods below log entry and exit at INFO and caught errors
        /// at ERROR.
        /// </summary>
        private static org.apache.log4j.Logger logger;

        // The taxonomy being checked, set by the constructor.
        private synobex.xbrl.validator.dao.LocalDao document;

        // Advisory codes, filed under the "BestPractice" type.
        private java.util.HashMap bestPractices;

        // Descriptive fields of the element being checked; the constructor sets them to "".
        internal string Prefix;

        internal string Namespace;

        internal string TypeName;

        internal string SubstitutionGroup;

        internal string PeriodType;

        internal string Balance;

        internal string Label;

        internal string Reference;

        internal string ItemType;

        internal string ElementName;

        internal string ElementId;

        /// <summary>
        /// The prefix the schema root declares for its target namespace, or "" when there is none.
        /// </summary>
        private string GetNamespacePrefix(synobex.xbrl.validator.dao.Document schema, java.util.TreeMap errors)
        {
            // The names and values are parallel lists, so the value of an attribute sits at the
            // same index as its name.
            java.util.ArrayList names = schema.Parent.GetAttributeNames();
            java.util.ArrayList values = schema.Parent.GetAttributeValues();
            // Without a targetNamespace attribute there is nothing to match a prefix against.
            int index = names.indexOf("targetNamespace");
            if (index == -1)
            {
                return "";
            }
            string targetNamespace = (string)values.get(index);
            // The first xmlns: declaration bound to the target namespace wins. A default xmlns
            // declaration has no colon and is never matched.
            for (int i = 0; i < names.size(); i++)
            {
                string name = (string)names.get(i);
                if (name.StartsWith("xmlns:") && targetNamespace.Equals(values.get(i)))
                {
                    return name.Substring(6);
                }
            }
            return "";
        }

        /// <summary>
        /// Returns 1 when the schema root declares no prefix for its target namespace, 2 when the
        /// element's code does not start with that prefix and an underscore, and 0 otherwise.
        /// </summary>
        private int CheckPrefix(synobex.xbrl.validator.dao.ElementCollection root, synobex.xbrl.validator.dao.ConceptItem item)
        {
            // Wraps the root in a new Document only so that GetNamespacePrefix can read it through
            // Parent. The errors map passed to it is null.
            synobex.xbrl.validator.dao.Document schema = new synobex.xbrl.validator.dao.Document();
            schema.Parent = root;
            string prefix = GetNamespacePrefix(schema, null);
            if (prefix.Equals(""))
            {
                return 1;
            }
            // A null code is not tested and falls through to 0. With prefix "abc", the code
            // "abc_Cash" gives 0 and "Cash" gives 2.
            if (item.GetCode() != null && !item.GetCode().StartsWith(prefix + "_"))
            {
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Returns 1 when the element's xbrldt:typedDomainRef does not point, by its fragment, at an
        /// element declared in the schema, and 0 otherwise (also when there is no such attribute).
        /// </summary>
        private int CheckTypedDimensionError(synobex.xbrl.validator.dao.ConceptItem item, synobex.xbrl.validator.dao.Document schema)
        {
            // The attribute is matched by local name, so "xbrldt:typedDomainRef" is found whatever
            // its prefix is.
            string typedDomainRef = GetAttribute(item.GetNode(), "typedDomainRef");
            if (typedDomainRef == null)
            {
                return 0;
            }
            // A reference with no fragment cannot name an element in the schema.
            if (typedDomainRef.IndexOf('#') == -1)
            {
                return 1;
            }
            // Everything after the first '#'. For "dims.xsd#myDomain", id is "myDomain". The part
            // before '#' is not compared with the schema's own location.
            string id = typedDomainRef.Substring(typedDomainRef.IndexOf('#') + 1);
            // Linear search of the schema's elements by their id attribute. An element with no id
            // gives null, which never equals id.
            for (int i = 0; i < schema.Elements().size(); i++)
            {
                if (id.Equals(GetAttribute(((synobex.xbrl.validator.dao.ConceptItem)schema.Elements().get(i)).GetNode(), "id")))
                {
                    return 0;
                }
            }
            return 1;
        }

        /// <summary>
        /// For a tuple: returns 2 when its complex type is declared mixed="true", 1 when the complex
        /// type declares an attribute of the xbrli namespace, and 0 otherwise.
        /// </summary>
        private int CheckComplexAttribute(synobex.xbrl.validator.dao.Document schema, synobex.xbrl.validator.dao.ConceptItem item)
        {
            // With no node there is nothing to inspect, and the result is 0.
            net.sf.saxon.om.NodeInfo node = item.GetNode();
            if (node == null)
            {
                return 0;
            }
            // The descendant axis reaches complex types and attributes nested at any depth below
            // the element.
            net.sf.saxon.om.AxisIterator descendants = node.iterateAxis(net.sf.saxon.om.Axis.DESCENDANT);
            int result = 0;
            while (descendants.moveNext())
            {
                net.sf.saxon.om.NodeInfo child = (net.sf.saxon.om.NodeInfo)descendants.current();
                string name = child.getDisplayName();
                // EndsWith accepts any prefix, such as "xs:complexType". A mixed complex type ends
                // the scan at once, so 2 takes precedence over 1.
                if (name.EndsWith("complexType") && "true".Equals(GetAttribute(child, "mixed")))
                {
                    result = 2;
                    break;
                }
                // An xbrli attribute sets 1 but the scan goes on, so a mixed complex type later in
                // document order still yields 2.
                if (name.EndsWith("attribute") && ((GetAttribute(child, "ref") ?? "").StartsWith("xbrli:") || (GetAttribute(child, "name") ?? "").StartsWith("xbrli:")))
                {
                    result = 1;
                }
            }
            // Closed before returning. A break only leaves the loop, so this runs on both exits.
            descendants.close();
            return result;
        }

        // The value of the attribute whose local name is given, or null.
        private static string GetAttribute(net.sf.saxon.om.NodeInfo node, string localName)
        {
            // Lets callers pass a missing node and get null back, as they would for an absent
            // attribute.
            if (node == null)
            {
                return null;
            }
            net.sf.saxon.om.AxisIterator attributes = node.iterateAxis(net.sf.saxon.om.Axis.ATTRIBUTE);
            string value = null;
            while (attributes.moveNext())
            {
                net.sf.saxon.om.NodeInfo attribute = (net.sf.saxon.om.NodeInfo)attributes.current();
                string name = attribute.getDisplayName();
                // Drops any prefix up to the first ':'. A name without a colon gives IndexOf -1
                // and is compared whole.
                if (name.Substring(name.IndexOf(':') + 1).Equals(localName))
                {
                    // There is no break, so when two attributes share a local name under different
                    // prefixes, the last one read is returned.
                    value = attribute.getStringValue();
                }
            }
            // Closed before returning. The iterator is not closed if reading an attribute throws.
            attributes.close();
            return value;
        }

        // The static fields are set by the static constructor, which runs before this call.
        public static void bvs()
        {
        }

        // The static fields are set by the static constructor, which runs before this call.
        public static void InitializeStatics()
        {
        }

        /// <summary>
        /// Returns 1 when the concept takes part in a reference link and 0 otherwise, with some
        /// concepts exempt. The value of GetNamespaceUri decides whether the check runs. With
        /// "true", hypercube, dimension and domain concepts are exempt. With "" or "false" the
        /// check is skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckReferenceForAbstractConcept(synobex.xbrl.validator.dao.ConceptItem concept, string schemaName, java.util.List definitions)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Entering chkreferenceforAbstractconcept method of XsdELementValidator.");
            java.util.ArrayList arcs = new java.util.ArrayList();
            java.util.ArrayList locators = new java.util.ArrayList();
            // Only the "true" case exempts concepts. Any value other than "true", "" or "false"
            // goes straight to the reference search.
            if (java.lang.String.instancehelper_equals(concept.GetNamespaceUri(), "true"))
            {
                if (java.lang.String.instancehelper_contains(concept.GetPeriodType(), java.lang.CharSequence.Cast("hypercubeItem"))
                    || java.lang.String.instancehelper_contains(concept.GetPeriodType(), java.lang.CharSequence.Cast("dimension"))
                    || java.lang.String.instancehelper_contains(concept.GetSubstitutionGroup(), java.lang.CharSequence.Cast("domainItem")))
                {
                    logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkreferenceforAbstractconcept method of XsdELementValidator.");
                    return 0;
                }
            }
            if (java.lang.String.instancehelper_equals(concept.GetNamespaceUri(), "") || java.lang.String.instancehelper_equals(concept.GetNamespaceUri(), "false"))
            {
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkreferenceforAbstractconcept method of XsdELementValidator.");
                return 0;
            }
            // Builds a locator to search for, with href schemaName#code. For "abc.xsd" and
            // "abc_Cash" this gives "abc.xsd#abc_Cash". Whether it matches a stored locator is
            // decided by Locator's equals, which contains and indexOf use.
            synobex.xbrl.validator.dao.Locator locator = new synobex.xbrl.validator.dao.Locator();
            locator.SetDocument(concept);
            locator.SetNamespaceUri(new java.lang.StringBuilder().append((schemaName)).append("#").append(concept.GetCode()).ToString());
            try
            {
                // Gathers the arcs and locators of every referenceLink across all definitions into
                // two flat lists. An arc is then matched against the locator whatever link it came
                // from.
                for (int i = 0; i < definitions.size(); i++)
                {
                    for (int j = 0; j < ((synobex.xbrl.validator.dao.ConceptDefinition) definitions.@get(i)).GetParents().size(); j++)
                    {
                        string role = ((synobex.xbrl.validator.dao.ExtendedLink) ((synobex.xbrl.validator.dao.ConceptDefinition) definitions.@get(i)).GetParents().@get(j)).GetElementName();
                        if (java.lang.String.instancehelper_contains(role, java.lang.CharSequence.Cast("referenceLink")))
                        {
                            ((java.util.List) arcs).addAll((java.util.Collection) ((synobex.xbrl.validator.dao.ExtendedLink) ((synobex.xbrl.validator.dao.ConceptDefinition) definitions.@get(i)).GetParents().@get(j)).GetArcDetails());
                            ((java.util.List) locators).addAll((java.util.Collection) ((synobex.xbrl.validator.dao.ExtendedLink) ((synobex.xbrl.validator.dao.ConceptDefinition) definitions.@get(i)).GetParents().@get(j)).getLocNames());
                        }
                    }
                }
                // indexOf returns the first equal locator, whose GetHref is then compared with
                // each arc's two ends.
                if (((java.util.List) locators).contains(locator))
                {
                    int index = ((java.util.List) locators).indexOf(locator);
                    for (int i = 0; i < ((java.util.List) arcs).size(); i++)
                    {
                        // Either end of an arc may point at the locator, so GetRole and GetHref
                        // are both compared. One match is enough to return 1.
                        if (java.lang.String.instancehelper_equals(((synobex.xbrl.validator.dao.Locator) ((java.util.List) locators).@get(index)).GetHref(), ((synobex.xbrl.validator.dao.Arc2) ((java.util.List) arcs).@get(i)).GetRole()) || java.lang.String.instancehelper_equals(((synobex.xbrl.validator.dao.Locator) ((java.util.List) locators).@get(index)).GetHref(), ((synobex.xbrl.validator.dao.Arc2) ((java.util.List) arcs).@get(i)).GetHref()))
                        {
                            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkreferenceforAbstractconcept method of XsdELementValidator.");
                            return 1;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // mapException turns a .NET exception into its Java form. Anything that is not a
                // java.lang.Exception is rethrown, and the rest is logged, after which the method
                // returns 0.
                java.lang.Exception error = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (error == null)
                {
                    throw;
                }
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, (object) "Error in chkreferenceforAbstractconcept method of XsdELementValidator:", (System.Exception) error);
                java.lang.Throwable.instancehelper_printStackTrace((System.Exception) error);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkreferenceforAbstractconcept method of XsdELementValidator.");
            return 0;
        }

        /// <summary>
        /// Expands a concept's children through FindComplexTypeRefElement, then expands each child
        /// resolved through GetXsdElementForRef the same way. Each resolved child's children are
        /// appended to references, so references receives grandchildren of the concept, not its
        /// direct children. Expansion goes only these two levels deep.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetItemTypeReference(synobex.xbrl.validator.dao.ConceptItem concept, java.util.List references)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Entering setItemTypeReference method of XsdELementValidator.");
            try
            {
                // An abstract concept has its lookup results appended to whatever children it
                // already has. A non-abstract one gets them only when it has none.
                if (concept.IsAbstract())
                {
                    concept.GetChildren().addAll((java.util.Collection) this.FindComplexTypeRefElement(concept.GetSubstitutionGroup(), concept));
                }
                else
                {
                    if (concept.GetChildren().size() == 0)
                    {
                        concept.SetChildren(this.FindComplexTypeRefElement(concept.GetSubstitutionGroup(), concept));
                    }
                }
                for (int i = 0; i < concept.GetChildren().size(); i++)
                {
                    // Each child is resolved by its description to the schema element it refers
                    // to, and that element is the one expanded.
                    synobex.xbrl.validator.dao.ConceptItem child = GetXsdElementForRef(((synobex.xbrl.validator.dao.ConceptItem) concept.GetChildren().@get(i)).GetDescription());
                    // A Java failure while expanding one child is logged here, and the loop still
                    // adds that child's children and goes on to the next child.
                    try
                    {
                        if (child.IsAbstract())
                        {
                            child.GetChildren().addAll((java.util.Collection) this.FindComplexTypeRefElement(child.GetSubstitutionGroup(), child));
                        }
                        else
                        {
                            if (child.GetChildren().size() == 0)
                            {
                                child.SetChildren(this.FindComplexTypeRefElement(child.GetSubstitutionGroup(), child));
                            }
                        }
                    }
                    catch (System.Exception innerEx)
                    {
                        java.lang.Exception innerError = ikvm.runtime.Util.mapException(innerEx) as java.lang.Exception;
                        if (innerError == null)
                        {
                            throw;
                        }
                        logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, (object) "Error in setItemTypeReference method of XsdELementValidator:", (System.Exception) innerError);
                    }
                    // Runs after the inner try even when it failed. An exception here reaches the
                    // outer catch, which ends the whole loop.
                    references.addAll((java.util.Collection) child.GetChildren());
                }
            }
            catch (System.Exception ex)
            {
                // As above: non-Java exceptions are rethrown, and Java ones are logged, leaving
                // references with whatever was added so far.
                java.lang.Exception error = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (error == null)
                {
                    throw;
                }
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, (object) "Error in setItemTypeReference method of XsdELementValidator:", (System.Exception) error);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting setItemTypeReference method of XsdELementValidator.");
        }

        /// <summary>
        /// Returns 1 when following tuple children leads back to a tuple already on the path,
        /// including a tuple that contains itself. Returns 0 when no such path is found. target is
        /// a scratch ConceptItem whose code is overwritten for each child and used as the lookup
        /// key in visited and elements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckTupleReference(synobex.xbrl.validator.dao.ConceptItem tuple, java.util.List elements, synobex.xbrl.validator.dao.ConceptItem target, java.util.List visited)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Entering chkTupleReference method of XsdELementValidator.");
            java.util.List children = tuple.GetChildren();
            // visited is shared by the caller and all recursive calls, so it grows across siblings
            // as well as down the path.
            visited.@add(tuple);
            if (children != null)
            {
                for (int i = 0; i < children.size(); i++)
                {
                    string childName = ((synobex.xbrl.validator.dao.ConceptItem) children.@get(i)).GetDescription();
                    // Turns a QName such as "abc:Address" into the code form "abc_Address" used
                    // for lookup. Whether visited or elements contain target depends on
                    // ConceptItem's equals with this code set.
                    target.SetCode(java.lang.String.instancehelper_replace(childName, java.lang.CharSequence.Cast(":"), java.lang.CharSequence.Cast("_")));
                    // The endsWith test catches direct self-containment. For a tuple named
                    // "Address", a child "abc:Address" returns 1 without a lookup.
                    if (visited.contains(target) || java.lang.String.instancehelper_endsWith(((synobex.xbrl.validator.dao.ConceptItem) children.@get(i)).GetDescription(), tuple.GetName()))
                    {
                        logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkTupleReference method of XsdELementValidator.");
                        return 1;
                    }
                    else
                    {
                        // Only children found in elements whose period type ends with "tuple" are
                        // followed. Other children end their branch here.
                        if (elements.contains(target) && java.lang.String.instancehelper_endsWith(((synobex.xbrl.validator.dao.ConceptItem) elements.@get(elements.indexOf(target))).GetPeriodType(), "tuple"))
                        {
                            // A cycle found deeper down is passed up as 1. The visited list
                            // stops the recursion from repeating.
                            if (this.CheckTupleReference((synobex.xbrl.validator.dao.ConceptItem) elements.@get(elements.indexOf(target)), elements, target, visited) == 1)
                            {
                                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkTupleReference method of XsdELementValidator.");
                                return 1;
                            }
                        }
                    }
                }
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkTupleReference method of XsdELementValidator.");
            return 0;
        }

        /// <summary>
        /// Returns 1 when the concept appears at either end of an arc in any calculationLink and
        /// its unit is "". Otherwise, or when a Java exception is caught and logged, it returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private int CheckMonetaryConceptInCalculation(synobex.xbrl.validator.dao.ConceptItem concept, java.util.List definitions, java.util.TreeMap errors)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Entering chkMonetaryConceptInCalculation method of XsdELementValidator.");
            try
            {
                for (int i = 0; i < definitions.size(); i++)
                {
                    for (int j = 0; j < ((synobex.xbrl.validator.dao.ConceptDefinition) definitions.@get(i)).GetParents().size(); j++)
                    {
                        string role = ((synobex.xbrl.validator.dao.ExtendedLink) ((synobex.xbrl.validator.dao.ConceptDefinition) definitions.@get(i)).GetParents().@get(j)).GetElementName();
                        // Only calculation links are searched, and they are found by element name
                        // through Contains.
                        if (java.lang.String.instancehelper_contains(role, java.lang.CharSequence.Cast("calculationLink")))
                        {
                            java.util.ArrayList arcs = ((synobex.xbrl.validator.dao.ExtendedLink) ((synobex.xbrl.validator.dao.ConceptDefinition) definitions.@get(i)).GetParents().@get(j)).GetArcDetails();
                            for (int k = 0; k < ((java.util.List) arcs).size(); k++)
                            {
                                synobex.xbrl.validator.dao.Arc2 arc = (synobex.xbrl.validator.dao.Arc2) ((java.util.List) arcs).@get(k);
                                // The arc's start is matched by the fragment after '#' in its
                                // namespace URI, the same rule used for locators. A null start is
                                // skipped.
                                if ((object) arc.GetStart() != null && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(arc.GetStart().GetNamespaceUri(), java.lang.String.instancehelper_indexOf(arc.GetStart().GetNamespaceUri(), "#") + 1), concept.GetCode()))
                                {
                                    // Returns on the first arc that touches the concept while its
                                    // unit is empty.
                                    if (java.lang.String.instancehelper_equals(concept.GetUnit(), ""))
                                    {
                                        logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkMonetaryConceptInCalculation method of XsdELementValidator.");
                                        return 1;
                                    }
                                    // When the concept has a unit, the rest of this link's arcs
                                    // are skipped and the search continues with the next link.
                                    break;
                                }
                                else
                                {
                                    // The end of the arc is tested only when the start did not
                                    // match, with the same fragment rule and outcome.
                                    if ((object) arc.GetEnd() != null && java.lang.String.instancehelper_equals(java.lang.String.instancehelper_substring(arc.GetEnd().GetNamespaceUri(), java.lang.String.instancehelper_indexOf(arc.GetEnd().GetNamespaceUri(), "#") + 1), concept.GetCode()))
                                    {
                                        if (java.lang.String.instancehelper_equals(concept.GetUnit(), ""))
                                        {
                                            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkMonetaryConceptInCalculation method of XsdELementValidator.");
                                            return 1;
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                java.lang.Exception error = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (error == null)
                {
                    throw;
                }
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, (object) "Error in chkMonetaryConceptInCalculation method of XsdELementValidator:", (System.Exception) error);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkMonetaryConceptInCalculation method of XsdELementValidator.");
            return 0;
        }

        /// <summary>
        /// Records naming errors for one concept. Name-format codes go to errors when the US GAAP
        /// switch is on, and "inconsistency_" codes go to inconsistencies when the inconsistency
        /// switch is on. Each detail string is the code + "!!" + the concept's order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckEleNameId(synobex.xbrl.validator.dao.ConceptItem concept, java.util.TreeMap inconsistencies, java.util.TreeMap errors)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Entering checkEleNameId method of CommonValidator");
            // The character arrays are indexed at 0 only inside the non-empty check below, so an
            // empty name or id never reaches those reads.
            char[] nameChars = java.lang.String.instancehelper_toCharArray(concept.GetName());
            char[] idChars = java.lang.String.instancehelper_toCharArray(concept.GetCode());
            string name = concept.GetName();
            try
            {
                // This byte-length test runs before the empty check and whatever the switches are.
                // Only UnsupportedEncodingException is caught here.
                if (this.CheckByteLengthOfName(concept.GetName()) == 1)
                {
                    // The code is XML-escaped here and in the other 60729 record below, but not in
                    // the other codes. 60729 can be recorded by both this test and the
                    // 200-character test.
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60729", errors, new java.lang.StringBuilder().append((org.apache.commons.lang.StringEscapeUtils.escapeXml(concept.GetCode()))).append("!!").append(concept.GetOrder()).ToString());
                }
            }
            catch (java.io.UnsupportedEncodingException ex)
            {
                java.lang.Throwable.instancehelper_printStackTrace((System.Exception) ex);
            }
            string id = concept.GetCode();
            // All checks below need both a name and an id. If either is empty, only the
            // byte-length test above has run.
            if (java.lang.String.instancehelper_length(name) != 0 && java.lang.String.instancehelper_length(id) != 0)
            {
                // matches needs the whole string to fit the pattern, so the class is wrapped in
                // ".*" and a name or id containing any of the listed characters is flagged.
                if (java.lang.String.instancehelper_matches(name, "(?s).*[\\( ) * + \\[ \\] ? \\\\ / ^ { } | @ # % ^ = ~ ` “ „ ; : , < > & $].*") && document.IsUsGaap())
                {
                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60805a", errors, new java.lang.StringBuilder().append((concept.GetCode())).append("!!").append(concept.GetOrder()).ToString());
                }
                // Spaces inside the brackets belong to the character class, so an id with a space
                // also matches. The id check feeds both the US GAAP and the inconsistency maps,
                // while the name check feeds only the US GAAP one.
                if (java.lang.String.instancehelper_matches(id, "(?s).*[\\( ) * + \\[ \\] ? \\\\ / ^ { } | @ # % ^ = ~ ` “ „ ; : , < > & $].*"))
                {
                    if (document.IsUsGaap())
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60805e", errors, new java.lang.StringBuilder().append((concept.GetCode())).append("!!").append(concept.GetOrder()).ToString());
                    }
                    if (document.IsInconsistency())
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_100-0013a", inconsistencies, new java.lang.StringBuilder().append((concept.GetCode())).append("!!").append(concept.GetOrder()).ToString());
                    }
                }
                if (document.IsUsGaap())
                {
                    // The tests in this chain are exclusive: a leading underscore in name or id
                    // gives 60805b, and only then are the first letter and length of the name
                    // looked at.
                    if (nameChars[0] == '_' || idChars[0] == '_')
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60805b", errors, new java.lang.StringBuilder().append((concept.GetCode())).append("!!").append(concept.GetOrder()).ToString());
                    }
                    else
                    {
                        // The first character must be an ASCII capital. For example,
                        // "cashAndEquivalents" gives 60805c and skips the 200-character length
                        // test.
                        if (nameChars[0] < 'A' || nameChars[0] > 'Z')
                        {
                            synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60805c", errors, new java.lang.StringBuilder().append((concept.GetCode())).append("!!").append(concept.GetOrder()).ToString());
                        }
                        else
                        {
                            // The character length is tested only for names that start with a
                            // capital letter.
                            if (java.lang.String.instancehelper_length(concept.GetName()) > 200)
                            {
                                synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60729", errors, new java.lang.StringBuilder().append((org.apache.commons.lang.StringEscapeUtils.escapeXml(concept.GetCode()))).append("!!").append(concept.GetOrder()).ToString());
                            }
                        }
                    }
                    // Independent of the chain above: an id longer than 256 characters gives
                    // 60805f in every branch.
                    if (java.lang.String.instancehelper_length(concept.GetCode()) > 256)
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60805f", errors, new java.lang.StringBuilder().append((concept.GetCode())).append("!!").append(concept.GetOrder()).ToString());
                    }
                }
                // Runs whatever the switches are, but each of its two codes is recorded only when
                // its switch is on.
                if (this.ValidateStandardLabelForLc3(id, name, document.LinkbaseDocuments()) == 1)
                {
                    if (document.IsUsGaap())
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("60805", errors, new java.lang.StringBuilder().append((concept.GetCode())).append("!!").append(concept.GetOrder()).ToString());
                    }
                    if (document.IsInconsistency())
                    {
                        synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_100-0013", inconsistencies, new java.lang.StringBuilder().append((concept.GetCode())).append("!!").append(concept.GetOrder()).ToString());
                    }
                }
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting checkEleNameId method of CommonValidator");
        }

        /// <summary>
        /// Collects the ids at the far end of label arcs that touch the locator. CheckStandardLabel
        /// compares them with label resource ids. Arcs with any other arcrole are ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private java.util.ArrayList GetArcLabelConcept(synobex.xbrl.validator.dao.ExtendedLink link, synobex.xbrl.validator.dao.Locator locator)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Entering if statement getArcLabelConcept method, which takes ExtendedLink and String as parameters,of XsdELementValidator");
            java.util.ArrayList result = new java.util.ArrayList();
            // The locator's children and its links together make up the arcs to scan. addAll
            // appends the links to the list that GetChildren returned.
            java.util.List arcs = locator.GetChildren();
            arcs.addAll((java.util.Collection) locator.GetLinks());
            for (int i = 0; i < arcs.size(); i++)
            {
                // The arc's GetType is compared with the two label arcroles.
                string arcRole = ((synobex.xbrl.validator.dao.Arc2) arcs.@get(i)).GetType();
                if (java.lang.String.instancehelper_equals(arcRole, "http://www.xbrl.org/2003/arcrole/concept-label"))
                {
                    // For a concept-label arc the label side is read through GetHref.
                    result.@add(((synobex.xbrl.validator.dao.Arc2) arcs.@get(i)).GetHref());
                }
                else
                {
                    if (java.lang.String.instancehelper_equals(arcRole, "http://www.xbrl.org/2003/arcrole/label-concept"))
                    {
                        // For a label-concept arc the label side is read through GetRole, the
                        // reverse of the case above.
                        result.@add(((synobex.xbrl.validator.dao.Arc2) arcs.@get(i)).GetRole());
                    }
                }
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting from return statement getArcLabelConcept method, which takes XsdElement as parameter,of XsdELementValidator");
            return result;
        }

        /// <summary>
        /// Records "inconsistency_20" into tm when two arcs of link aa that point at the same
        /// concept carry the same weight. Concepts are grouped by the fragment after '#' in their
        /// locators' namespace URIs, so two locators in one link for the same concept form a group.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void CheckPreferredLabel(synobex.xbrl.validator.dao.ExtendedLink aa, java.util.TreeMap tm)
        {
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Entering chkpreffered_label method of XsdELementValidator.");
            java.util.ArrayList locators = aa.getLocNames();
            java.util.ArrayList arcs = aa.GetArcDetails();
            try
            {
                for (int i = 0; i < ((java.util.List) locators).size(); i++)
                {
                    // parts[1] is the fragment. A namespace URI without '#' makes parts[1] throw.
                    // The catch below logs it, and the locators after it are not checked.
                    string[] parts = java.lang.String.instancehelper_split(((synobex.xbrl.validator.dao.Locator) ((java.util.List) locators).@get(i)).GetNamespaceUri(), "#");
                    java.util.ArrayList sameLocators = new java.util.ArrayList();
                    // The group is collected from i onward and includes locator i itself. For
                    // example, "a.xsd#x_A" and "b.xsd#x_A" at positions 0 and 1 form a group of
                    // two.
                    for (int j = i; j < ((java.util.List) locators).size(); j++)
                    {
                        if (java.lang.String.instancehelper_equals(parts[1], java.lang.String.instancehelper_substring(((synobex.xbrl.validator.dao.Locator) ((java.util.List) locators).@get(j)).GetNamespaceUri(), java.lang.String.instancehelper_indexOf(((synobex.xbrl.validator.dao.Locator) ((java.util.List) locators).@get(j)).GetNamespaceUri(), "#") + 1)))
                        {
                            ((java.util.List) sameLocators).@add((synobex.xbrl.validator.dao.Locator) ((java.util.List) locators).@get(j));
                        }
                        // The group is checked once, on the last j, and only when at least two
                        // locators share the fragment. A later i in the same group checks its tail
                        // again, so a pair can be recorded more than once.
                        if (((java.util.List) sameLocators).size() > 1 && j == ((java.util.List) locators).size() - 1)
                        {
                            for (int k = 0; k < ((java.util.List) sameLocators).size(); k++)
                            {
                                // For each locator of the group, the arcs at either end of it are
                                // gathered, comparing its GetHref with the arc's GetRole and
                                // GetHref.
                                java.util.ArrayList locatorArcs = new java.util.ArrayList();
                                for (int m = 0; m < ((java.util.List) arcs).size(); m++)
                                {
                                    if (java.lang.String.instancehelper_equals(((synobex.xbrl.validator.dao.Locator) ((java.util.List) sameLocators).@get(k)).GetHref(), ((synobex.xbrl.validator.dao.Arc2) ((java.util.List) arcs).@get(m)).GetRole()) || java.lang.String.instancehelper_equals(((synobex.xbrl.validator.dao.Locator) ((java.util.List) sameLocators).@get(k)).GetHref(), ((synobex.xbrl.validator.dao.Arc2) ((java.util.List) arcs).@get(m)).GetHref()))
                                    {
                                        ((java.util.List) locatorArcs).@add((synobex.xbrl.validator.dao.Arc2) ((java.util.List) arcs).@get(m));
                                    }
                                    // Same pattern as the group: the arcs are compared once, on
                                    // the last m, and only when the locator has at least two of
                                    // them.
                                    if (((java.util.List) locatorArcs).size() > 1 && m == ((java.util.List) arcs).size() - 1)
                                    {
                                        for (int first = 0; first < ((java.util.List) locatorArcs).size(); first++)
                                        {
                                            for (int second = (first + 1); second < ((java.util.List) locatorArcs).size(); second++)
                                            {
                                                // Every pair is compared once (first before second).
                                                // For example, two arcs both with weight "1.0"
                                                // record one entry.
                                                if (java.lang.String.instancehelper_equals(((synobex.xbrl.validator.dao.Arc2) ((java.util.List) locatorArcs).@get(first)).GetWeight(), ((synobex.xbrl.validator.dao.Arc2) ((java.util.List) locatorArcs).@get(second)).GetWeight()))
                                                {
                                                    // The detail string is the shared weight + "!!" +
                                                    // the line of the first arc in the pair.
                                                    synobex.xbrl.validator.datamodel.ErrorModel.AddErrorCode("inconsistency_20", tm, new java.lang.StringBuilder().append((((synobex.xbrl.validator.dao.Arc2) ((java.util.List) locatorArcs).@get(first)).GetWeight())).append("!!").append(((synobex.xbrl.validator.dao.Arc2) ((java.util.List) locatorArcs).@get(first)).GetLine()).ToString());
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
            catch (System.Exception ex)
            {
                // A non-Java exception is rethrown. A Java one, such as a failed parts[1] read, is
                // logged and printed, and the method returns with whatever was already recorded in
                // tm.
                java.lang.Exception error = ikvm.runtime.Util.mapException(ex) as java.lang.Exception;
                if (error == null)
                {
                    throw;
                }
                logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.ERROR, (object) "Error in chkpreffered_label method of XsdELementValidator:", (System.Exception) error);
                java.lang.Throwable.instancehelper_printStackTrace((System.Exception) error);
            }
            logger.log((org.apache.log4j.Priority) org.apache.log4j.Level.INFO, (object) "Exiting chkpreffered_label method of XsdELementValidator.");
        }
    }
}
