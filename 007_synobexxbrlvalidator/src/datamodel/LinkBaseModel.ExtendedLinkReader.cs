/*
 * Reads every extended link under a linkbase root into ExtendedLink objects, sorting each child
 * element by its prefixed name into locators, arcs, formula variables, filters, assertions,
 * resources and references, then hands each link to ProcessExtendedLink. Presentation,
 * calculation, definition, label and reference links are also merged into five collections on the
 * shared dao, so their content builds up there across calls. The dao's tracing flag and the
 * concept's resolved flag are changed along the way. The second method turns concept-name filter
 * operands into QName bindings on a complex declaration.
 */
using System.Runtime.CompilerServices;
using java.util;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;

namespace synobex.xbrl.validator.datamodel {
    public partial class LinkBaseModel : java.lang.Object {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ArrayList ReadExtendedLinkData(synobex.xbrl.validator.dao.LocalDao dao,
            synobex.xbrl.validator.dao.ConceptDefinition concept) {
            logger.log(org.apache.log4j.Level.@INFO,
                "Entering readExtendedLinkData method,which takes NodeList as parameter, of LinkBaseModel");

            // Collects every link in order, whether or not it also lands in a dao collection
            // below.
            var links = new ArrayList();

            XQResultSequence results;
           
            try {
                // Runs on the instance's queryExpression field and matches any direct child of the
                // linkbase root whose type is 'extended', whether written as xlink:type or as an
                // unprefixed type attribute.
                results = queryExpression.executeQuery("let $x := /link:linkbase/*[@xlink:type = 'extended' or @type = 'extended'] " +
                                     "return $x");
                // Each result item becomes exactly one ExtendedLink, even an item that is not a
                // node.
                while (results.next()) {
                    var link = new synobex.xbrl.validator.dao.ExtendedLink();
                    var item = (SaxonXQItem)results.getItem();
                    // Only node items are inspected; for any other item, none of the setters below
                    // run, but the link is still processed and added.
                    if (item.getSaxonItem() is NodeInfo) {
                        var node = (NodeInfo)item.getSaxonItem();
                        link.SetKey(concept.GetKey());
                        // Reads the link's own attributes. The tests match on the attribute's
                        // display name, so the xlink: prefix is optional.
                        var iterator = node.iterateAxis(Axis.ATTRIBUTE);
                        while (iterator.moveNext()) {
                            var attribute = (NodeInfo)iterator.current();
                            // Any attribute whose name contains "type" is taken as the link type.
                            // This test runs first, so such an attribute never reaches the role or
                            // base tests.
                            if (attribute.getDisplayName().Contains("type")) {
                                link.SetLinkType(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Equals("role") ||
                                     attribute.getDisplayName().Equals("xlink:role")) {
                                link.SetRole(attribute.getStringValue());
                            }
                            else if (attribute.getDisplayName().Contains("base")) {
                                link.SetBase(attribute.getStringValue());
                            }
                        }
                        // The attribute iterator is closed before the variable is reused for the
                        // child axis.
                        iterator.close();
                        link.SetLine(node.getLineNumber());
                        link.SetName(node.getDisplayName());
                        // Any link element whose name contains "gen" marks the concept resolved;
                        // this covers generic:link and gen:link as well.
                        if (node.getDisplayName().Contains("generic:link") ||
                            node.getDisplayName().Contains("gen:link") ||
                            node.getDisplayName().Contains("gen")) {
                            concept.SetResolved(true);
                        }
                        // Walks the link's children. The first if/else-if chain handles locators
                        // and standard arcs. The second, independent chain then runs for every
                        // child, including one the first chain already handled.
                        iterator = node.iterateAxis(Axis.CHILD);
                        while (iterator.moveNext()) {
                            var child = (NodeInfo)iterator.current();
                            // Starts as the child's full prefixed name. The variable-arc test
                            // below reads it even when the first chain matched nothing.
                            var name = child.getDisplayName();
                            if (child.getDisplayName().Equals("loc") ||
                                child.getDisplayName().Equals("link:loc")) {
                                // A locator that fails to read is skipped, and the rest of the
                                // link is still read.
                                try {
                                    link.GetLocators().add(ReadLocator(child, dao, concept, link.GetBase()));
                                }
                                catch (System.Exception) {
                                }
                            }
                            else if(child.getDisplayName().Equals("calculationArc") ||
                                child.getDisplayName().Equals("link:calculationArc") ||
                                child.getDisplayName().Equals("definitionArc") ||
                                child.getDisplayName().Equals("link:definitionArc") ||
                                child.getDisplayName().Equals("presentationArc") ||
                                child.getDisplayName().Equals("link:presentationArc") ||
                                child.getDisplayName().Equals("labelArc") ||
                                child.getDisplayName().Equals("link:labelArc") ||
                                child.getDisplayName().Equals("referenceArc") ||
                                child.getDisplayName().Equals("link:referenceArc")) {
                                name = child.getDisplayName();
                                // Standard XBRL arcs use the four-argument ReadArcs, which also
                                // receives the owning link.
                                link.GetArcs().add(ReadArcs(child, dao, name, link));
                            }
                            // Compares only the local part: IndexOf returns -1 when there is no
                            // colon, so Substring(0) keeps the whole name. Example:
                            // "variable:variableArc" gives "variableArc", "gen:arc" gives "arc",
                            // and a plain "arc" stays "arc".
                            if (name.Substring(name.IndexOf(':') + 1).Equals("variableArc") ||
                                name.Substring(name.IndexOf(':') + 1).Equals("variableFilterArc") ||
                                name.Substring(name.IndexOf(':') + 1).Equals("arc") ||
                                name.Substring(name.IndexOf(':') + 1).Equals("variableSetFilterArc")) {
                                // Formula-style arcs use the one-argument ReadArcs and go into a
                                // separate list from the standard arcs.
                                var arc = ReadArcs(child);
                                link.GetVariableArcs().add(arc);
                                // Every name that passes the outer test also passes this one, so
                                // each arc stored here is also registered by name on the link.
                                if (name.Contains("variableArc") ||
                                    name.Contains("variableFilterArc") ||
                                    name.Substring(name.IndexOf(':') + 1).Equals("arc") ||
                                    name.Contains("variableSetFilterArc")) {
                                    RegisterArcByName(link, arc);
                                }
                            }
                            else if (child.getDisplayName().Equals("formula:formula")) {
                                name = child.getDisplayName();
                                // Sets the shared dao's tracing flag as soon as a formula is seen.
                                // Nothing here clears it, so it stays set for later links and
                                // calls.
                                dao.IsTracing2 = true;
                                link.GetFormulas().add(ReadVariable(child, dao, name));
                            }
                            else if (child.getDisplayName().EndsWith("factVariable", System.StringComparison.Ordinal)) {
                                name = child.getDisplayName();
                                link.GetVariables().add(BuildBindingElement(child, dao, name));
                            }
                            else if (child.getDisplayName().EndsWith("generalVariable", System.StringComparison.Ordinal)) {
                                name = child.getDisplayName();
                                link.GetVariables().add(BuildSelectElement(child, dao, name));
                            }
                            else if (child.getDisplayName().EndsWith("parameter", System.StringComparison.Ordinal)) {
                                name = child.getDisplayName();
                                link.GetVariables().add(BuildVariableElement(child, dao, name));
                            }
                            else if (child.getDisplayName().EndsWith("precondition", System.StringComparison.Ordinal)) {
                                name = child.getDisplayName();
                                link.GetVariables().add(BuildTestedElement(child, dao, name));
                            }
                            else if (child.getDisplayName().EndsWith("equalityDefinition", System.StringComparison.Ordinal)) {
                                name = child.getDisplayName();
                                link.GetVariables().add(BuildTestElement(child, dao, name));
                            }
                            else if (child.getDisplayName().EndsWith("function", System.StringComparison.Ordinal)) {
                                name = child.getDisplayName();
                                link.GetVariables().add(BuildLinkbaseElement(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("cf:conceptName") ||
                                     child.getDisplayName().Equals("cf:conceptPeriodType") ||
                                     child.getDisplayName().Equals("cf:conceptBalance") ||
                                     child.getDisplayName().Equals("cf:conceptCustomAttribute") ||
                                     child.getDisplayName().Equals("cf:conceptDataType") ||
                                     child.getDisplayName().Equals("cf:conceptSubstitutionGroup")) {
                                name = child.getDisplayName();
                                var filter = BuildResourceElement(child, dao, name);
                                link.GetFilters().add(filter);
                            }
                            else if (child.getDisplayName().Equals("bf:andFilter") ||
                                     child.getDisplayName().Equals("bf:orFilter")) {
                                name = child.getDisplayName();
                                var filter = BuildBaseElement(child, dao, name);
                                link.GetFilters().add(filter);
                            }
                            else if (child.getDisplayName().Equals("df:explicitDimension") ||
                                     child.getDisplayName().Equals("df:typedDimension")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(BuildElement(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("uf:singleMeasure") ||
                                     child.getDisplayName().Equals("uf:generalMeasures")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(ReadStructureModel(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("ssf:scenario") ||
                                     child.getDisplayName().Equals("ssf:segment")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(ReadResourceModel(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("tf:parentFilter") ||
                                     child.getDisplayName().Equals("tf:ancestorFilter") ||
                                     child.getDisplayName().Equals("tf:siblingFilter") ||
                                     child.getDisplayName().Equals("tf:locationFilter")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(ReadTableFilterModel(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("pf:periodStart") ||
                                     child.getDisplayName().Equals("pf:periodEnd") ||
                                     child.getDisplayName().Equals("pf:period") ||
                                     child.getDisplayName().Equals("pf:periodInstant") ||
                                     child.getDisplayName().Equals("pf:forever") ||
                                     child.getDisplayName().Equals("pf:instantDuration")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(ReadElementModel(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("mf:matchPeriod") ||
                                     child.getDisplayName().Equals("mf:matchConcept") ||
                                     child.getDisplayName().Equals("mf:matchUnit") ||
                                     child.getDisplayName().Equals("mf:matchEntityIdentifier") ||
                                     child.getDisplayName().Equals("mf:matchSegment") ||
                                     child.getDisplayName().Equals("mf:matchScenario") ||
                                     child.getDisplayName().Equals("mf:matchLocation") ||
                                     child.getDisplayName().Equals("mf:matchNonXDTSegment") ||
                                     child.getDisplayName().Equals("mf:matchNonXDTScenario") ||
                                     child.getDisplayName().Equals("mf:matchDimension")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(ReadArc(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("gf:general")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(ReadTaxonomyElement(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("ef:identifier") ||
                                     child.getDisplayName().Equals("ef:specificScheme") ||
                                     child.getDisplayName().Equals("ef:specificScheme") ||
                                     child.getDisplayName().Equals("ef:regexpScheme") ||
                                     child.getDisplayName().Equals("ef:specificIdentifier") ||
                                     child.getDisplayName().Equals("ef:regexpIdentifier")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(ReadLinkElement(child, dao, name));
                            }
                            else if (child.getDisplayName().Equals("vf:nil") ||
                                     child.getDisplayName().Equals("vf:precision")) {
                                name = child.getDisplayName();
                                link.GetFilters().add(ReadResource(child, dao, name));
                            }
                            else if (child.getDisplayName().EndsWith("valueAssertion", System.StringComparison.Ordinal) ||
                                     child.getDisplayName().EndsWith("existenceAssertion", System.StringComparison.Ordinal) ||
                                     child.getDisplayName().EndsWith("consistencyAssertion", System.StringComparison.Ordinal)) {
                                // An assertion sets the same shared tracing flag as a formula
                                // does.
                                dao.IsTracing2 = true;
                                link.GetAssertions().add(ReadLinkElement(child));
                            }
                            else if (child.getDisplayName().Equals("label") ||
                                     child.getDisplayName().Equals("link:label") ||
                                     child.getDisplayName().Equals("reference") ||
                                     child.getDisplayName().Equals("link:reference") ||
                                     child.getDisplayName().Equals("reference:reference") ||
                                     child.getDisplayName().Equals("label:label")) {
                                // Label and reference elements are read as resources against the
                                // link's document URI. A reference element is also handled again
                                // by the separate test at the end of the loop.
                                link.GetResources().add(ReadResources(child, link.GetDocumentUri()));
                            } else {
                                // Fallback for any other child: it is read as a resource once for
                                // each attribute whose name contains "type" and whose value is
                                // "resource". Example: a child carrying both type="resource" and
                                // xlink:type="resource" is added twice. A locator or arc reaching
                                // this branch has a different type value, so nothing is added for
                                // it.
                                var attributes = child.iterateAxis(Axis.ATTRIBUTE);
                                while (attributes.moveNext()) {
                                    var attribute = (NodeInfo)attributes.current();
                                    if (attribute.getDisplayName().Contains("type") &&
                                        attribute.getStringValue().Equals("resource")) {
                                        link.GetResources().add(ReadResources(child, link.GetDocumentUri()));
                                    }
                                }
                                attributes.close();
                            }
                            // Runs after the chains above, so a reference element ends up in three
                            // places: resources, references, and the raw reference nodes kept for
                            // later use.
                            if (child.getDisplayName().Equals("reference") ||
                                child.getDisplayName().Equals("link:reference") ||
                                child.getDisplayName().Equals("reference:reference")) {
                                link.GetReferences().add(ReadReference(child));
                                link.GetReferenceNodes().add(child);
                            }
                        }
                    }

                    // Called for every result before the dao merge, so the merge sees the link
                    // after ProcessExtendedLink has run on it.
                    ProcessExtendedLink(link, dao);
                    links.add(link);
                    // The first name test that matches wins, and names matching none of the five
                    // are only returned, not stored in the dao. The dao lists are found with
                    // contains/indexOf, so a match depends on ExtendedLink's own equality.
                    if (link.GetName().Contains("presentationLink")) {
                        // When an equal entry already exists, its four lists are extended.
                        // ArrayList.addAll appends without removing duplicates: an entry with 3
                        // arcs merged with a link holding 2 ends up with 5.
                        if (dao.Labels2.contains(link)) {
                            var existing = (synobex.xbrl.validator.dao.ExtendedLink)dao.Labels2.get(
                                dao.Labels2.indexOf(link));
                            existing.GetArcs().addAll(link.GetArcs());
                            existing.GetLocators().addAll(link.GetLocators());
                            existing.GetReferences().addAll(link.GetReferences());
                            existing.GetResources().addAll(link.GetResources());
                        }
                        else {
                            // A new entry copies only key, type, role, name and the arc, locator,
                            // reference and resource lists. Base, line, formulas, variables,
                            // filters, assertions and reference nodes are not carried into the dao
                            // collection.
                            var merged = new synobex.xbrl.validator.dao.ExtendedLink();
                            merged.SetKey(link.GetKey());
                            merged.SetLinkType(link.GetLinkType());
                            merged.SetRole(link.GetRole());
                            merged.SetName(link.GetName());
                            merged.GetArcs().addAll(link.GetArcs());
                            merged.GetLocators().addAll(link.GetLocators());
                            merged.GetReferences().addAll(link.GetReferences());
                            merged.GetResources().addAll(link.GetResources());
                            dao.Labels2.add(merged);
                        }
                    }
                    else if (link.GetName().Contains("calculationLink")) {
                        if (dao.References2.contains(link)) {
                            var existing = (synobex.xbrl.validator.dao.ExtendedLink)dao.References2.get(
                                dao.References2.indexOf(link));
                            existing.GetArcs().addAll(link.GetArcs());
                            existing.GetLocators().addAll(link.GetLocators());
                            existing.GetReferences().addAll(link.GetReferences());
                            existing.GetResources().addAll(link.GetResources());
                        }
                        else {
                            var merged = new synobex.xbrl.validator.dao.ExtendedLink();
                            merged.SetKey(link.GetKey());
                            merged.SetLinkType(link.GetLinkType());
                            merged.SetRole(link.GetRole());
                            merged.SetName(link.GetName());
                            merged.GetArcs().addAll(link.GetArcs());
                            merged.GetLocators().addAll(link.GetLocators());
                            merged.GetReferences().addAll(link.GetReferences());
                            merged.GetResources().addAll(link.GetResources());
                            dao.References2.add(merged);
                        }
                    }
                    else if (link.GetName().Contains("definitionLink")) {
                        if (dao.FootnoteList2.contains(link)) {
                            var existing = (synobex.xbrl.validator.dao.ExtendedLink)dao.FootnoteList2.get(
                                dao.FootnoteList2.indexOf(link));
                            existing.GetArcs().addAll(link.GetArcs());
                            existing.GetLocators().addAll(link.GetLocators());
                            existing.GetReferences().addAll(link.GetReferences());
                            existing.GetResources().addAll(link.GetResources());
                        }
                        else {
                            var merged = new synobex.xbrl.validator.dao.ExtendedLink();
                            merged.SetKey(link.GetKey());
                            merged.SetLinkType(link.GetLinkType());
                            merged.SetRole(link.GetRole());
                            merged.SetName(link.GetName());
                            merged.GetArcs().addAll(link.GetArcs());
                            merged.GetLocators().addAll(link.GetLocators());
                            merged.GetReferences().addAll(link.GetReferences());
                            merged.GetResources().addAll(link.GetResources());
                            dao.FootnoteList2.add(merged);
                        }
                    }
                    else if (link.GetName().Contains("labelLink")) {
                        if (dao.LocatorList2.contains(link)) {
                            var existing = (synobex.xbrl.validator.dao.ExtendedLink)dao.LocatorList2.get(
                                dao.LocatorList2.indexOf(link));
                            existing.GetArcs().addAll(link.GetArcs());
                            existing.GetLocators().addAll(link.GetLocators());
                            existing.GetReferences().addAll(link.GetReferences());
                            existing.GetResources().addAll(link.GetResources());
                        }
                        else {
                            var merged = new synobex.xbrl.validator.dao.ExtendedLink();
                            merged.SetKey(link.GetKey());
                            merged.SetLinkType(link.GetLinkType());
                            merged.SetRole(link.GetRole());
                            merged.SetName(link.GetName());
                            merged.GetArcs().addAll(link.GetArcs());
                            merged.GetLocators().addAll(link.GetLocators());
                            merged.GetReferences().addAll(link.GetReferences());
                            merged.GetResources().addAll(link.GetResources());
                            dao.LocatorList2.add(merged);
                        }
                    }
                    else if (link.GetName().Contains("referenceLink")) {
                        if (dao.ResourceList2.contains(link)) {
                            var existing = (synobex.xbrl.validator.dao.ExtendedLink)dao.ResourceList2.get(
                                dao.ResourceList2.indexOf(link));
                            existing.GetArcs().addAll(link.GetArcs());
                            existing.GetLocators().addAll(link.GetLocators());
                            existing.GetReferences().addAll(link.GetReferences());
                            existing.GetResources().addAll(link.GetResources());
                        }
                        else {
                            var merged = new synobex.xbrl.validator.dao.ExtendedLink();
                            merged.SetKey(link.GetKey());
                            merged.SetLinkType(link.GetLinkType());
                            merged.SetRole(link.GetRole());
                            merged.SetName(link.GetName());
                            merged.GetArcs().addAll(link.GetArcs());
                            merged.GetLocators().addAll(link.GetLocators());
                            merged.GetReferences().addAll(link.GetReferences());
                            merged.GetResources().addAll(link.GetResources());
                            dao.ResourceList2.add(merged);
                        }
                    }
                }
                // Closing happens only on the normal path; if an XQException is thrown, the
                // sequence is left open.
                results.close();
            }
            catch (XQException e) {
                logger.log(org.apache.log4j.Level.@ERROR,
                    "Error in readExtendedLinkData method of LinkBaseModel:", e);
                e.printStackTrace();
            }

            logger.log(org.apache.log4j.Level.@INFO,
                "Exiting from readExtendedLinkData method of LinkBaseModel ");
            return links;
        }

        /// <summary>
        /// Consumes the given iterator to its end and, for each cf:qname or cf:qnameExpression
        /// element, appends a QNameBinding to the model's Children. The model must actually be a
        /// ComplexDeclaration, or the cast throws when the first operand is found. Other elements
        /// are ignored, and the iterator is not closed here, so the caller keeps ownership of it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReadQNameFilterOperands(AxisIterator iterator, synobex.xbrl.validator.dao.LinkbaseParts.BaseModel model) {
            while (iterator.moveNext()) {
                var node = (NodeInfo)iterator.current();
                if (node.getDisplayName().Equals("cf:qname")) {
                    var binding = new synobex.xbrl.validator.dao.Declarations.QNameBinding();
                    // The QName is built from the text content, with its prefix resolved against
                    // the namespaces in scope on the operand element.
                    var text = node.getStringValue().Trim();
                    // A colon at index 0 is not treated as a prefix separator, so the prefix stays
                    // empty.
                    var colon = text.IndexOf(':');
                    // Example: "ifrs:Revenue" has its colon at 4, so the prefix is "ifrs" and the
                    // local part is "Revenue". An unprefixed "Revenue" has no colon (-1), so the
                    // prefix is "" and Substring(0) keeps the whole text.
                    var prefix = colon > 0 ? text.Substring(0, colon) : "";
                    // Stays empty when no in-scope namespace has this prefix, which gives a QName
                    // with no namespace.
                    var uri = "";
                    // The XPath namespace axis lists each in-scope prefix once, inherited ones
                    // included. The default namespace appears with an empty local part, so an
                    // unprefixed name picks it up.
                    var namespaces = node.iterateAxis(Axis.NAMESPACE);
                    while (namespaces.moveNext()) {
                        var ns = (NodeInfo)namespaces.current();
                        if (ns.getLocalPart().Equals(prefix)) {
                            uri = ns.getStringValue();
                        }
                    }
                    namespaces.close();
                    // The local part is everything after the first colon, and the prefix is kept
                    // so the QName can be written back as it appeared.
                    var qualifiedName = new javax.xml.@namespace.QName(uri, text.Substring(colon + 1), prefix);
                    binding.QualifiedName(qualifiedName);
                    ((synobex.xbrl.validator.dao.Declarations.ComplexDeclaration)model).Children.add(binding);
                }
                // A QName expression is stored as its raw text, untrimmed and unresolved, instead
                // of as a built QName.
                if (node.getDisplayName().Equals("cf:qnameExpression")) {
                    var binding = new synobex.xbrl.validator.dao.Declarations.QNameBinding();
                    binding.Value(node.getStringValue());
                    ((synobex.xbrl.validator.dao.Declarations.ComplexDeclaration)model).Children.add(binding);
                }
            }
        }
    }
}
