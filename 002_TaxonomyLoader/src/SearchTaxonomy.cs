/*
 * Provides two separate services over taxonomy files. SchemaClass.ReadSchema parses one XSD with
 * System.Xml.Schema into an XsdSchema model: its namespace and prefix, imports, documentation,
 * roleType and linkbaseRef entries, simple and complex types with restriction facets, and elements
 * with their XBRL attributes and tuple children. As a side effect it adds the schema's prefix and
 * namespace to the static ElementStucture.formulaLinkbase.listprefixNameSpace list. TaxonomySearch
 * finds elements whose names contain a search text and records in hs which presentation,
 * calculation and definition link roles reference them. Its searches chain, SearchPresentation
 * calling SearchCalculation, which calls SearchDefination, and they share their working state in
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using FormulaClassStructure;

namespace TaxonomyLoader
{
    /// <summary>
    /// Converts one schema file into the XsdSchema model; it keeps no state of its own between
    /// calls.
    /// </summary>
    public class SchemaClass
    {
        /// <summary>
        /// XmlSchema.Read parses the schema without compiling it, so imports and referenced types
        /// are recorded by name only and never resolved. Because ValidationHandler is passed,
        /// schema errors are reported to it instead of being thrown.
        /// </summary>
        public XsdSchema ReadSchema(string actualPath)
        {
            XmlReader reader = XmlReader.Create(actualPath);
            XmlSchema xmlSchema = XmlSchema.Read(reader, ValidationHandler);
            XsdSchema retval = new XsdSchema();
            retval.TargetNamespace = xmlSchema.TargetNamespace;
            // If several prefixes are declared for the target namespace, the last one wins. A
            // default namespace declaration for it yields an empty prefix, which also keeps the
            // fallback below from running.
            foreach (XmlQualifiedName q in xmlSchema.Namespaces.ToArray())
            {
                if (!q.IsEmpty && q.Namespace == xmlSchema.TargetNamespace)
                {
                    retval.Prefix = q.Name;
                }
            }

            // Fallback used when no declaration names the target namespace. It takes the last
            // '/'-separated segment, keeps the characters before the first ASCII digit (codes 48
            // to 57 are '0' to '9'), and trims hyphens. Example: segment 'gaap-11' gives 'gaap-',
            // then 'gaap'. A namespace ending in '/' gives an empty prefix.
            if (retval.Prefix == null)
            {
                String[] paths = retval.TargetNamespace.Split('/');
                String lastPath = paths[paths.Length - 1];

                String prefix = "";
                foreach (char c in lastPath)
                {
                    int ch = c;
                    if (ch >= 48 && ch <= 57)
                    {
                        break;
                    }
                    prefix += c;
                }
                prefix = prefix.Trim('-');
                retval.Prefix = prefix;
            }

            for (int i = 0; i < xmlSchema.Includes.Count; i++)
            {
                // Only imports are recorded; an xs:include or redefine yields null here and is
                // skipped.
                XmlSchemaImport import = xmlSchema.Includes[i] as XmlSchemaImport;
                if (import == null)
                    continue;
                Import implementation = new Import();
                implementation.ImpNs = import.Namespace;
                implementation.ImpSchLoc = import.SchemaLocation;
                retval.Imports.Add(implementation);
            }


            // Only top-level items are examined, and the type tests are exact, so each item takes
            // at most one branch; attributes, groups and other item kinds are ignored.
            for (int i = 0; i < xmlSchema.Items.Count; i++)
            {
                XmlSchemaObject obj = xmlSchema.Items[i];

                if (obj.GetType() == typeof(XmlSchemaAnnotation))
                {
                    XmlSchemaAnnotation annotate = obj as XmlSchemaAnnotation;
                    for (int j = 0; j < annotate.Items.Count; j++)
                    {
                        XmlSchemaObject obj2 = annotate.Items[j];

                        if (obj2.GetType() == typeof(XmlSchemaDocumentation))
                        {
                            // Documentation stays null until the first documentation block
                            // appears. It then collects the inner text of every documentation
                            // block in the schema's top-level annotations, joined with no
                            // separator.
                            if (retval.Documentation == null)
                                retval.Documentation = "";
                            foreach (XmlNode nd in (obj2 as XmlSchemaDocumentation).Markup)
                                retval.Documentation += nd.InnerText;
                        }
                        else if (obj2.GetType() == typeof(XmlSchemaAppInfo))
                        {
                            foreach (XmlNode nd in (obj2 as XmlSchemaAppInfo).Markup)
                            {
                                // roleType attributes are matched by their qualified Name, whereas
                                // linkbaseRef attributes below are matched by local name plus the
                                // XLink namespace.
                                if (nd.LocalName == "roleType" && nd.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                                {
                                    RoleType rt = new RoleType();
                                    foreach (XmlAttribute xa in nd.Attributes)
                                    {
                                        if (xa.Name == "roleURI")
                                            rt.RoleUri = xa.Value;
                                        else if (xa.Name == "id")
                                            rt.Id = xa.Value;
                                    }
                                    // UsedOn is always a list, and is empty when the roleType has
                                    // no usedOn children.
                                    rt.UsedOn = new List<string>();
                                    foreach (XmlNode nc in nd.ChildNodes)
                                    {
                                        if (nc.LocalName == "definition" && nc.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                                        {
                                            rt.Definition = nc.InnerText;
                                        }
                                        else if (nc.LocalName == "usedOn" && nc.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                                        {
                                            rt.UsedOn.Add(nc.InnerText);
                                        }
                                    }
                                    retval.RoleTypes.Add(rt);
                                }
                                else if (nd.LocalName == "linkbaseRef" && nd.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                                {
                                    // Attributes other than these four XLink ones are ignored; an
                                    // absent one leaves its property unset.
                                    LinkbaseRef lr = new LinkbaseRef();
                                    foreach (XmlAttribute xa in nd.Attributes)
                                    {
                                        if (xa.LocalName == "arcrole" && xa.NamespaceURI == "http://www.w3.org/1999/xlink")
                                        {
                                            lr.ArcRole = xa.Value;
                                        }
                                        else if (xa.LocalName == "href" && xa.NamespaceURI == "http://www.w3.org/1999/xlink")
                                        {
                                            lr.Href = xa.Value;
                                        }
                                        else if (xa.LocalName == "role" && xa.NamespaceURI == "http://www.w3.org/1999/xlink")
                                        {
                                            lr.Role = xa.Value;
                                        }
                                        else if (xa.LocalName == "title" && xa.NamespaceURI == "http://www.w3.org/1999/xlink")
                                        {
                                            lr.Title = xa.Value;
                                        }
                                    }
                                    retval.LinkbaseRefs.Add(lr);
                                }
                            }
                        }
                    }
                }
                else if (obj.GetType() == typeof(XmlSchemaComplexType))
                {
                    XmlSchemaComplexType cpt = obj as XmlSchemaComplexType;
                    // Every complex type is recorded, but only a simpleContent restriction fills
                    // Restriction and BaseType; Documentation starts as an empty string rather
                    // than null.
                    ComplexTypeSimpleContent cpt1 = new ComplexTypeSimpleContent();
                    cpt1.Id = cpt.Id;
                    cpt1.Name = cpt.Name;
                    cpt1.Documentation = "";
                    XmlSchemaAnnotation annotate = cpt.Annotation;
                    if (annotate != null)
                    {
                        foreach (XmlSchemaObject so in annotate.Items)
                        {
                            XmlSchemaObject obj3 = so;
                            if (obj3.GetType() == typeof(XmlSchemaDocumentation))
                            {
                                foreach (XmlNode nd in (obj3 as XmlSchemaDocumentation).Markup)
                                {
                                    XmlNode obj2 = nd;
                                    cpt1.Documentation += obj2.InnerText;
                                }
                            }
                        }
                    }
                    XmlSchemaSimpleContent xss = cpt.ContentModel as XmlSchemaSimpleContent;

                    if (xss != null)
                    {
                        XmlSchemaSimpleContentRestriction xssr = xss.Content as XmlSchemaSimpleContentRestriction;
                        if (xssr != null)
                        {
                            cpt1.Restriction = GetRestrictionElement(xssr.Facets);
                            // BaseType holds XmlQualifiedName text in namespace:name form.
                            if (!xssr.BaseTypeName.IsEmpty)
                                cpt1.BaseType = xssr.BaseTypeName.ToString();
                        }
                    }
                    retval.ComplexTypes.Add(cpt1);
                }
                else if (obj.GetType() == typeof(XmlSchemaSimpleType))
                {
                    XmlSchemaSimpleType cpt = obj as XmlSchemaSimpleType;
                    SimpleType cpt1 = new SimpleType();
                    cpt1.Id = cpt.Id;
                    cpt1.Name = cpt.Name;
                    // Only restriction-derived simple types get facets and a base type; list and
                    // union types keep just their id, name and documentation.
                    XmlSchemaSimpleTypeRestriction xssr = cpt.Content as XmlSchemaSimpleTypeRestriction;
                    if (xssr != null)
                    {
                        cpt1.Restriction = GetRestrictionElement(xssr.Facets);
                        if (!xssr.BaseTypeName.IsEmpty)
                            cpt1.BaseType = xssr.BaseTypeName.ToString();
                    }
                    cpt1.Documentation = "";
                    XmlSchemaAnnotation annotate = cpt.Annotation;
                    if (annotate != null)
                    {
                        foreach (XmlSchemaObject so in annotate.Items)
                        {
                            XmlSchemaObject obj3 = so;
                            if (obj3.GetType() == typeof(XmlSchemaDocumentation))
                            {
                                foreach (XmlNode nd in (obj3 as XmlSchemaDocumentation).Markup)
                                {
                                    XmlNode obj2 = nd;
                                    cpt1.Documentation += obj2.InnerText;
                                }
                            }
                        }
                    }
                    retval.SimpleTypes.Add(cpt1);
                }
                else if (obj.GetType() == typeof(XmlSchemaElement))
                {
                    XmlSchemaElement xse = obj as XmlSchemaElement;
                    XsdElement el = new XsdElement();
                    el.IsAbstract = xse.IsAbstract;
                    el.Name = xse.Name;
                    el.Nillable = xse.IsNillable;
                    el.Id = xse.Id;

                    // Every element offers its schema's prefix/namespace pair to the shared static
                    // list, which holds one entry per prefix. The first schema seen with a prefix
                    // wins, and a later schema with the same prefix is not added. After the first
                    // element of a schema, its prefix is already present.
                    ElementStucture.PrefixNameSpace obj1 = new ElementStucture.PrefixNameSpace();
                    obj1.prefix = retval.Prefix;
                    obj1.nameSpace = retval.TargetNamespace;
                    bool test1 = false;
                    if (ElementStucture.formulaLinkbase.listprefixNameSpace.Count != 0)
                    {
                        for (int check = 0; check < ElementStucture.formulaLinkbase.listprefixNameSpace.Count; check++)
                        {
                            if (ElementStucture.formulaLinkbase.listprefixNameSpace[check].prefix == obj1.prefix)
                            {
                                test1 = true;
                                break;
                            }
                        }
                    }
                    if (test1 == false)
                    {
                        ElementStucture.formulaLinkbase.listprefixNameSpace.Add(obj1);
                    }
                    // XmlQualifiedName.ToString gives namespace:name, which is why the tuple test
                    // below compares against the instance namespace followed by ':tuple'.
                    if (!xse.SubstitutionGroup.IsEmpty)
                        el.SubstitutionGroup = xse.SubstitutionGroup.ToString();
                    if (!xse.SchemaTypeName.IsEmpty)
                        el.Type = xse.SchemaTypeName.ToString();
                    // XBRL attributes belong to namespaces other than XML Schema's, so XmlSchema
                    // exposes them as unhandled attributes.
                    if (xse.UnhandledAttributes != null)
                    {
                        foreach (XmlAttribute xa in xse.UnhandledAttributes)
                        {
                            if (xa.LocalName == "balance" && xa.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                el.Balance = xa.Value;
                            if (xa.LocalName == "periodType" && xa.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                el.PeriodType = xa.Value;
                            if (xa.LocalName == "typedDomainRef" && xa.NamespaceURI == "http://xbrl.org/2005/xbrldt")
                                el.TypedDomainRef = xa.Value;
                        }
                    }
                    // Tuple children are read from an inline complex type in one of two shapes: a
                    // complexContent restriction whose particle is a sequence, or a sequence set
                    // directly on the type. Only element particles are kept; nested choices or
                    // sequences inside the sequence are skipped.
                    if (el.SubstitutionGroup == "http://www.xbrl.org/2003/instance:tuple")
                    {
                        // Only an inline type is examined, so a tuple whose type is referenced by
                        // name keeps TupleChildren null.
                        if (xse.SchemaType != null && xse.SchemaType.GetType() == typeof(XmlSchemaComplexType))
                        {
                            XmlSchemaComplexType xsct2 = xse.SchemaType as XmlSchemaComplexType;
                            if (xsct2.ContentModel != null && xsct2.ContentModel.GetType() == typeof(XmlSchemaComplexContent))
                            {
                                XmlSchemaComplexContent xscc = xsct2.ContentModel as XmlSchemaComplexContent;
                                // If the content is not a restriction holding a sequence, a cast
                                // yields null and the resulting exception is swallowed.
                                // TupleChildren is then left as the empty list created just
                                // before.
                                try
                                {
                                    el.TupleChildren = new List<TupleChild>();
                                    foreach (XmlSchemaObject xso3 in ((xscc.Content as XmlSchemaComplexContentRestriction).Particle as XmlSchemaSequence).Items)
                                    {
                                        XmlSchemaObject xso2 = xso3;
                                        if (xso2.GetType() == typeof(XmlSchemaElement))
                                        {
                                            XmlSchemaElement xse2 = xso2 as XmlSchemaElement;
                                            TupleChild tc = new TupleChild();
                                            // RefName.ToString gives namespace:name of the
                                            // referenced element, or an empty string for a locally
                                            // declared child.
                                            tc.ElementRef = xse2.RefName.ToString();
                                            // The parsed values are used, so absent attributes
                                            // take the schema default of 1.
                                            tc.MinOccurs = xse2.MinOccursString == "unbounded" ? null : (int?)xse2.MinOccurs;
                                            // An unbounded maxOccurs is stored as null, so null
                                            // here means no upper limit.
                                            tc.MaxOccurs = xse2.MaxOccursString == "unbounded" ? null : (int?)xse2.MaxOccurs;
                                            el.TupleChildren.Add(tc);
                                        }
                                    }
                                }
                                catch { }
                            }
                            else
                            {
                                try
                                {
                                    // With no complexContent, the sequence must sit directly on
                                    // the inline type's particle; an all or choice particle leaves
                                    // TupleChildren null.
                                    XmlSchemaComplexType xsct3 = (XmlSchemaComplexType)(xse.SchemaType);
                                    if (xsct3.Particle is XmlSchemaSequence)
                                    {
                                        XmlSchemaSequence xss = (XmlSchemaSequence)(xsct3.Particle);
                                        el.TupleChildren = new List<TupleChild>();
                                        foreach (XmlSchemaObject xso3 in xss.Items)
                                        {
                                            XmlSchemaObject xso2 = xso3;
                                            if (xso2.GetType() == typeof(XmlSchemaElement))
                                            {
                                                XmlSchemaElement xse2 = xso2 as XmlSchemaElement;
                                                TupleChild tc = new TupleChild();
                                                tc.ElementRef = xse2.RefName.ToString();
                                                tc.MinOccurs = xse2.MinOccursString == "unbounded" ? null : (int?)xse2.MinOccurs;
                                                tc.MaxOccurs = xse2.MaxOccursString == "unbounded" ? null : (int?)xse2.MaxOccurs;
                                                el.TupleChildren.Add(tc);
                                            }
                                        }
                                    }
                                }
                                catch { }

                            }
                        }

                    }
                    retval.Elements.Add(el);
                }
            }

            reader.Close();

            return retval;
        }
        /// <summary>
        /// Collects length, enumeration, maxLength, minLength and pattern facets; other facets,
        /// such as minInclusive or totalDigits, are ignored. Length values are parsed as double, so
        /// a value that does not parse throws out of ReadSchema. Enumerations stays null when there
        /// are none, and with several patterns the last one is kept.
        /// </summary>
        private SimpleRestriction GetRestrictionElement(XmlSchemaObjectCollection xmlSchObjs)
        {
            SimpleRestriction rt = new SimpleRestriction();
            foreach (XmlSchemaObject ob in xmlSchObjs)
            {
                if (ob as XmlSchemaLengthFacet != null)
                {
                    rt.Length = double.Parse((ob as XmlSchemaLengthFacet).Value);
                }
                else if (ob as XmlSchemaEnumerationFacet != null)
                {
                    if (rt.Enumerations == null)
                        rt.Enumerations = new List<string>();
                    rt.Enumerations.Add((ob as XmlSchemaEnumerationFacet).Value);
                }
                else if (ob as XmlSchemaMaxLengthFacet != null)
                {
                    rt.MaxLength = double.Parse((ob as XmlSchemaMaxLengthFacet).Value);
                }
                else if (ob as XmlSchemaMinLengthFacet != null)
                {
                    rt.MinLength = double.Parse((ob as XmlSchemaMinLengthFacet).Value);
                }
                else if (ob as XmlSchemaPatternFacet != null)
                {
                    rt.Pattern = (ob as XmlSchemaPatternFacet).Value;
                }
            }
            return rt;
        }
        /// <summary>
        /// Receives errors and warnings from XmlSchema.Read; the empty body discards them, so
        /// reading carries on past schema problems.
        /// </summary>
        private void ValidationHandler(object obj, ValidationEventArgs args)
        {
        }
    }

    /// <summary>
    /// Search state lives in fields rather than parameters, so one instance runs one search at a
    /// time and results accumulate in hs.
    /// </summary>
    public class TaxonomySearch
    {

        /// <summary>
        /// href2 holds the file#id hrefs of matching elements; href, Role, temp and Roleval are
        /// scratch values for the arc walk in progress.
        /// </summary>
        List<string> href2 = new List<string>();
        bool Roleval = false;
        List<string> temp = null;
        /// <summary>
        /// Keys are the link role followed by ' :Presentation', ' :Calculation' or ' :Defination';
        /// each value lists the matching hrefs found under that key.
        /// </summary>
        public Dictionary<string, List<string>> hs = new Dictionary<string, List<string>>();
        string href, Role;

        /// <summary>
        /// Does a case-insensitive substring match on the name of every element in every loaded
        /// schema and adds FileName#Id to href2 for each hit. Example: 'cash' matches an element
        /// named 'CashEquivalents' with id 'p_Cash' in file 'p.xsd', giving 'p.xsd#p_Cash'. An
        /// empty search text matches every element.
        /// </summary>
        public void GetElementDetailByHref(string Srch)
        {
            foreach (XsdSchema xs in TaxonomyManaging._DTS.XsdSchemas)
            {
                foreach (XsdElement xel in xs.Elements)
                {
                    if (xel.Name.ToLower().Contains(Srch.ToLower()))
                    {
                        string fl = xs.FileName;
                        href2.Add(fl + "#" + xel.Id);
                    }
                }
            }
        }

        /// <summary>
        /// Entry point of the whole search: it collects matching hrefs, records the presentation
        /// roles containing them, then runs the calculation and definition searches through the
        /// call chain. For each href and each presentation link, temp and Roleval are reset, the
        /// whole arc forest is walked, and the role is recorded if any arc targets the href.
        /// </summary>
        public void SearchPresentation(string Srch)
        {
            GetElementDetailByHref(Srch);
            foreach (string st in href2)
            {
                href = st;
                foreach (PresentationLinkbase prl in TaxonomyManaging._DTS.PresentationLinkbases)
                {
                    foreach (PresentationLink prlLink in prl.PresentationLinks)
                    {
                        Role = prlLink.Role;
                        temp = new List<string>();
                        Roleval = false;
                        foreach (PresentationArc prc in prlLink.PresArcs)
                        {
                            FindPresRec(prc);
                        }
                        if (Roleval)
                        {
                            // Dictionary.Add throws when the key already exists, and the catch
                            // drops that exception. The first list stored for a role therefore
                            // stays, and a later matching href in the same role is not added.
                            try { hs.Add(Role + " :" + "Presentation", temp); }
                            catch { }
                        }
                    }
                }
            }
            SearchCalculation();
        }

        /// <summary>
        /// Checks an arc and all its descendants, appending href to temp once for each arc that
        /// targets it, so a concept used twice in one link appears twice.
        /// </summary>
        private void FindPresRec(PresentationArc prc)
        {
            if (prc.ToHref == href)
            {
                temp.Add(prc.ToHref.ToString());
                Roleval = true;
            }
            foreach (PresentationArc prc2 in prc.Children)
            {
                FindPresRec(prc2);
            }
        }

        /// <summary>
        /// Unlike the presentation search, state is reset for each top-level arc rather than each
        /// link, so every top-level arc is tested on its own. Several top-level arcs of one role
        /// can match, but only the first reaches hs because of the duplicate-key catch.
        /// </summary>
        public void SearchCalculation()
        {
            foreach (string st in href2)
            {
                href = st;
                foreach (CalculationLinkbase cll in TaxonomyManaging._DTS.CalculationLinkbases)
                {
                    foreach (CalculationLink cllink in cll.CalculationLinks)
                    {
                        foreach (CalculationArc carc in cllink.CalcArcs)
                        {
                            Role = cllink.Role;
                            temp = new List<string>();
                            Roleval = false;
                            // A direct match on the arc fills temp and sets Roleval; otherwise
                            // the descendants are searched.
                            if (carc.ToHref == href)
                            {
                                temp.Add(carc.ToHref.ToString());
                                Roleval = true;
                            }
                            else
                            {
                                foreach (CalculationArc cll2 in carc.Children)
                                {
                                    funcrecurse2(cll2);
                                }
                            }
                            if (Roleval)
                            {
                                try { hs.Add(Role + " :" + "Calculation", temp); }
                                catch { }
                                Roleval = false;
                            }
                        }
                    }
                }
            }

            // Continues the chain into the definition search once every href has been checked
            // against the calculation links.
            SearchDefination();
        }

        /// <summary>
        /// Every arc in the subtree, leaf or intermediate, is compared with href.
        /// </summary>
        private void funcrecurse2(CalculationArc retvalue)
        {
            if (retvalue.ToHref == href)
            {
                temp.Add(retvalue.ToHref.ToString());
                Roleval = true;
            }
            for (int i = 0; i < retvalue.Children.Count; i++)
            {
                funcrecurse2(retvalue.Children[i]);
            }
        }

        /// <summary>
        /// Follows the calculation search pattern for definition links, storing hits under the role
        /// followed by ' :Defination'.
        /// </summary>
        public void SearchDefination()
        {
            foreach (string st in href2)
            {
                href = st;
                foreach (DefinitionLinkbase dll in TaxonomyManaging._DTS.DefinitionLinkbases)
                {
                    foreach (DefinitionLink dllink in dll.DefinitionLinks)
                    {
                        foreach (DefinitionArc darc in dllink.DefArcs)
                        {
                            Role = dllink.Role;
                            temp = new List<string>();
                            if (darc.ToHref == href)
                            {
                                temp.Add(darc.ToHref.ToString());
                                Roleval = true;
                            }
                            else
                            {
                                foreach (DefinitionArc dll2 in darc.Children)
                                {
                                    funcrecurse3(dll2);
                                }
                            }
                            if (Roleval)
                            {
                                try { hs.Add(Role + " :" + "Defination", temp); }
                                catch { }
                                Roleval = false;
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Same whole-subtree comparison as funcrecurse2, applied to definition arcs.
        /// </summary>
        private void funcrecurse3(DefinitionArc retvalue)
        {
            if (retvalue.ToHref == href)
            {
                temp.Add(retvalue.ToHref.ToString());
                Roleval = true;
            }
            for (int i = 0; i < retvalue.Children.Count; i++)
            {
                funcrecurse3(retvalue.Children[i]);
            }
        }
    }
}
