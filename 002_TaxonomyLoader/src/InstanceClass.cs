/*
 * Reads an XBRL instance file into an InstanceData model, filters and orders its contexts and
 * facts for display, and writes a model back out as instance XML text. ReadInstance makes two
 * passes over the same file. A forward-only XmlReader pass collects contexts, units, facts and
 * schema references. An XDocument pass collects footnote links and attribute-less top-level
 * elements as tuples. The footnote arcs are then resolved onto each fact. SetElementHrefs has to
 * run before GetValidInstanceContexts, because the sort it performs compares the hrefs that
 * SetElementHrefs fills in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace TaxonomyLoader
{
    /// <summary>
    /// Holds no instance state of its own, so each method works only on the InstanceData and lists
    /// passed to it.
    /// </summary>
    public class InstanceClass
    {
        public static Dictionary<string, string> NamespacesPrefix = null;
        /// <summary>
        /// Builds the complete model for the instance at path and returns it with footnotes already
        /// resolved onto facts. The file is opened twice, first streamed and then fully loaded, so
        /// it must stay readable for the whole call.
        /// </summary>
        public InstanceData ReadInstance(string path)
        {
            InstanceData insd = new InstanceData();
            List<InstanceElement> ins_ele = new List<InstanceElement>();
            List<InstanceFootNote> ins_fn = new List<InstanceFootNote>();

            //read according to prefix - namespace
            XmlReader reader = XmlReader.Create(path);
            // Each node is tested against every block below in turn. An inner loop that breaks
            // leaves the reader on the closing tag it stopped at, and the later tests in this
            // iteration see that closing tag, which has no attributes and matches none of them.
            while (reader.Read())
            {
                #region context loop
                // Elements are matched by local name plus the XBRL instance namespace, so the
                // prefix used in the file does not matter.
                if (reader.LocalName == "context" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                {
                    InstanceContext ctx = new InstanceContext();
                    ctx.Id = reader.GetAttribute("id");
                    // Reads until the matching closing context tag, which is the point where the
                    // finished context is stored.
                    while (reader.Read())
                    {
                        if (reader.LocalName == "entity" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                        {
                            // Reads through the entity children until the closing entity tag,
                            // which ends this inner loop.
                            while (reader.Read())
                            {
                                if (reader.LocalName == "identifier" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    ctx.EntityScheme = reader.GetAttribute("scheme");
                                    // ReadString consumes the identifier text and moves the reader
                                    // to the identifier's closing tag.
                                    ctx.EntityIdentifier = reader.ReadString();
                                }
                                else if (reader.LocalName == "segment" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    ExplicitMember em = null;
                                    // Collects dimension members from the segment until the
                                    // closing segment tag is seen.
                                    while (reader.Read())
                                    {
                                        if (reader.LocalName == "explicitMember" && reader.NamespaceURI == "http://xbrl.org/2006/xbrldi")
                                        {
                                            em = new ExplicitMember();
                                            em.isScenario = false;
                                            // The dimension attribute is expected in prefix:local
                                            // form. For dimension="p:Dim", split[0] is "p", which
                                            // is resolved to its namespace in the reader's current
                                            // scope, and split[1] is "Dim".
                                            string[] split = reader.GetAttribute("dimension").Split(':');
                                            em.DimensionNs = reader.LookupNamespace(split[0]);
                                            em.Dimension = split[1];
                                            // The member name in the element text uses the same
                                            // prefix:local form and is split the same way.
                                            // ReadString also moves the reader past the member
                                            // text.
                                            split = reader.ReadString().Split(':');
                                            em.DomainNs = reader.LookupNamespace(split[0]);
                                            em.Domain = split[1];
                                            ctx.explicitMembers.Add(em);
                                        }
                                        else if (reader.LocalName == "segment")
                                        {
                                            break;
                                        }
                                    }
                                }
                                else if (reader.LocalName == "entity" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    break;
                                }
                            }
                        }
                        else if (reader.LocalName == "scenario" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                        {
                            ExplicitMember em = null;
                            // Scenario members are parsed exactly like segment members and go into
                            // the same explicitMembers list; only isScenario tells the two kinds
                            // apart.
                            while (reader.Read())
                            {
                                if (reader.LocalName == "explicitMember" && reader.NamespaceURI == "http://xbrl.org/2006/xbrldi")
                                {
                                    em = new ExplicitMember();
                                    em.isScenario = true;
                                    string[] split = reader.GetAttribute("dimension").Split(':');
                                    em.DimensionNs = reader.LookupNamespace(split[0]);
                                    em.Dimension = split[1];
                                    split = reader.ReadString().Split(':');
                                    em.DomainNs = reader.LookupNamespace(split[0]);
                                    em.Domain = split[1];
                                    ctx.explicitMembers.Add(em);
                                }
                                else if (reader.LocalName == "scenario")
                                {
                                    break;
                                }
                            }
                        }
                        else if (reader.LocalName == "period" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                        {
                            // A duration period sets the start and end dates. An instant period
                            // sets InstanceDate and IsInstant, and the other fields keep their
                            // defaults.
                            while (reader.Read())
                            {
                                if (reader.LocalName == "startDate" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    // Convert.ToDateTime parses the text with the current
                                    // culture's rules.
                                    ctx.PeriodStartDate = Convert.ToDateTime(reader.ReadString());
                                }
                                else if (reader.LocalName == "endDate" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    ctx.PeriodEndDate = Convert.ToDateTime(reader.ReadString());
                                }
                                else if (reader.LocalName == "instant" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    ctx.InstanceDate = Convert.ToDateTime(reader.ReadString());
                                    ctx.IsInstant = true;
                                }
                                else if (reader.LocalName == "period" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    break;
                                }
                            }
                        }
                        else if (reader.LocalName == "context" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                        {
                            // The context is added only when its closing tag is reached, after all
                            // its entity, scenario and period data has been filled in.
                            insd.insCtxs.Add(ctx);
                            break;
                        }
                    }
                }
                #endregion

                #region unit loop
                if (reader.LocalName == "unit" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                {
                    InstanceUnit unt = new InstanceUnit();
                    unt.Id = reader.GetAttribute("id");
                    // A simple unit sets Measure. A divide unit sets UnitNumerator and
                    // UnitDenominator instead, because the nested loops below consume those
                    // measure elements before this outer test can see them.
                    while (reader.Read())
                    {
                        if (reader.LocalName == "measure" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                        {
                            unt.Measure = reader.ReadString();
                        }
                        // The closing unit tag stores the unit and ends the loop.
                        if (reader.LocalName == "unit" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                        {
                            insd.insUns.Add(unt);
                            break;
                        }
                        if (reader.LocalName == "divide" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                        {
                            // Runs until the closing divide tag. The numerator and denominator
                            // each get their own inner loop, which stops at that part's closing
                            // tag.
                            while (reader.Read())
                            {
                                #region unit numerator
                                if (reader.LocalName == "unitNumerator" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    while (reader.Read())
                                    {
                                        if (reader.LocalName == "measure" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                        {
                                            unt.UnitNumerator = reader.ReadString();
                                        }
                                        if (reader.LocalName == "unitNumerator" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                        {
                                            break;
                                        }
                                    }
                                }
                                #endregion
                                #region unit denominator
                                if (reader.LocalName == "unitDenominator" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    while (reader.Read())
                                    {
                                        if (reader.LocalName == "measure" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                        {
                                            unt.UnitDenominator = reader.ReadString();
                                        }
                                        if (reader.LocalName == "unitDenominator" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                        {
                                            break;
                                        }
                                    }
                                }
                                #endregion
                                if (reader.LocalName == "divide" && reader.NamespaceURI == "http://www.xbrl.org/2003/instance")
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                #endregion

                #region footnote info
                if (reader.LocalName.ToLower() == "footnotelink" && reader.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                { //found the footnote link element
                }
                #endregion

                // Any element carrying contextRef is taken as a fact, at any depth. Facts nested
                // inside tuples are therefore also collected here, as well as in the tuple pass
                // below.
                if (reader.GetAttribute("contextRef") != null)
                {
                    InstanceElement ie = new InstanceElement();

                    // A prefixed name is split so the prefix resolves to its namespace. An
                    // unprefixed name uses the element's namespace URI directly, which is the
                    // default namespace in scope.
                    if (reader.Name.Contains(':'))
                    {
                        string[] sp = reader.Name.Split(':');
                        ie.ElementNs = reader.LookupNamespace(sp[0]);
                        ie.Element = sp[1];
                    }
                    else
                    {
                        ie.Element = reader.Name;
                        ie.ElementNs = reader.NamespaceURI;
                    }
                    ie.contextRef = reader.GetAttribute("contextRef");
                    if (reader.GetAttribute("unitRef") != null)
                        ie.unitRef = reader.GetAttribute("unitRef");
                    if (reader.GetAttribute("id") != null)
                        ie.footnoteId = reader.GetAttribute("id");
                    if (reader.GetAttribute("decimals") != null)
                        ie.decimals = reader.GetAttribute("decimals");
                    if (reader.GetAttribute("precision") != null)
                        ie.precision = reader.GetAttribute("precision");
                    // Only the presence of a nil attribute is tested, not its value.
                    if ((reader.GetAttribute("xsi:nil") != null) || (reader.GetAttribute("nil") != null))
                        ie.isNilabel = true;
                    // The element text becomes the value, and the reader moves to the fact's
                    // closing tag.
                    ie.value = reader.ReadString();
                    ins_ele.Add(ie);
                }

                if (reader.LocalName == "schemaRef" && reader.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                {
                    // The href is read from the xlink namespace, so an unqualified href attribute
                    // is not picked up.
                    insd.SchemaRef.Add(reader.GetAttribute("href", "http://www.w3.org/1999/xlink"));
                }
            }
            reader.Close();

            List<TupleInstance> tpl_tnst = new List<TupleInstance>();
            // The second pass needs the element tree, both to walk tuples recursively and to read
            // footnote links as whole subtrees.
            XDocument xdoc = XDocument.Load(path);

            // Every TupleInstance built from the same top-level element shares one group id. The
            // id is incremented once per such element.
            int tid = 1;
            foreach (XElement xele in xdoc.Root.Elements())
            {
                if (xele.Name.LocalName.ToLower().Equals("footnotelink"))
                {
                    insd.insFns = ProcessFootnotes(xele);
                }
                else if (!xele.HasAttributes)
                {
                    // Gathers each distinct contextRef found anywhere under the tuple, in
                    // first-seen order. For example, facts under contexts c1, c1 and c2 give the
                    // list [c1, c2].
                    List<string> ctxrefs = new List<string>();
                    foreach (XElement xele1 in xele.Descendants())
                    {
                        if (xele1.Attribute("contextRef") != null)
                        {
                            string ctxref = xele1.Attribute("contextRef").Value;
                            if (!ctxrefs.Contains(ctxref))
                                ctxrefs.Add(ctxref);
                        }
                    }

                    List<TupleInstance> temptpl = new List<TupleInstance>();
                    // Builds one TupleInstance per context, each containing only the facts for
                    // that context. The list [c1, c2] yields two tuples with the same
                    // TupleGroupId.
                    foreach (string s in ctxrefs)
                    {
                        string ctxref = s;
                        TupleInstance tins = GetRecursiveTuple(xele, ctxref);
                        tins.TupleGroupId = tid;
                        tpl_tnst.Add(tins);
                    }
                    tid++;
                }
            }
            insd.insEls = ins_ele;
            insd.TplTnst = tpl_tnst;
            // Flattens the footnote records into three lists. It keeps one locator per distinct
            // from-label, with its href rebuilt as "#" plus the fact id, one arc per record, and
            // one note per distinct to-label.
            foreach (InstanceFootNote fn in insd.insFns)
            {
                if (!insd.FnLocators.Exists(l => l.Label == fn.FromFootnoteId))
                    insd.FnLocators.Add(new Locator() { Href = "#" + fn.Id, Label = fn.FromFootnoteId });
                insd.FnArcs.Add(new FootNoteArc() { FromFootnote = fn.FromFootnoteId, ToFootnote = fn.ToFootnoteId });
                if (!insd.FnNotes.Exists(n => n.label == fn.ToFootnoteId))
                    insd.FnNotes.Add(new FootNote() { label = fn.ToFootnoteId, value = fn.FootnoteText });
            }

            #region resolve footnotes
            List<ResolveFootNote> ResFootNote = new List<ResolveFootNote>();
            // Resolves footnotes onto top-level facts first, then onto facts inside tuples. Facts
            // nested in tuples exist both in insEls and in the tuple children, so each of those
            // objects is resolved and ResFootNote gets an entry for each.
            for (int k = 0; k < insd.insEls.Count; k++)
            {
                InstanceElement ele = insd.insEls[k];
                SearchFootnote(ref ele, insd.FnArcs, insd.FnLocators, insd.FnNotes, ref ResFootNote);
            }

            foreach (TupleInstance titm in insd.TplTnst)
            {
                for (int k = 0; k < titm.ChildElements.Count; k++)
                {
                    InstanceElement ele = titm.ChildElements[k];
                    SearchFootnote(ref ele, insd.FnArcs, insd.FnLocators, insd.FnNotes, ref ResFootNote);
                }

                foreach (TupleInstance titm1 in titm.ChildTuples)
                {
                    // Nested tuples are handled recursively by ResolveTupleChild, so tuples at any
                    // depth are covered.
                    ResolveTupleChild(titm1, insd.FnArcs, insd.FnLocators, insd.FnNotes, ref ResFootNote);
                }
            }
            insd.ResFootNote = ResFootNote;
            #endregion

            return insd;
        }

        /// <summary>
        /// Turns one footnoteLink element into footnote records, one record per footnoteArc that
        /// can be followed to both a footnote and a locator with an href. Element and attribute
        /// names are matched by lower-cased local name, so prefixes and letter case are ignored.
        /// </summary>
        private List<InstanceFootNote> ProcessFootnotes(XElement footnoteLink)
        {
            List<InstanceFootNote> lfn = new List<InstanceFootNote>();
            if (footnoteLink.HasElements)
            {
                IEnumerable<XElement> foArcs = footnoteLink.Elements().Where(e1 => e1.Name.LocalName.ToLower().Equals("footnotearc"));
                IEnumerable<XElement> loc = footnoteLink.Elements().Where(e1 => e1.Name.LocalName.ToLower().Equals("loc"));
                string to = "", from = "";
                foreach (XElement foArc in foArcs)
                {
                    InstanceFootNote fn = new InstanceFootNote();
                    // The to and from attributes are picked by local name, so the xlink-qualified
                    // xlink:to and xlink:from are matched.
                    IEnumerable<XAttribute> toF = foArc.Attributes().Where(c1 => (c1.Name.LocalName.ToLower().Equals("to")) || (c1.Name.LocalName.ToLower().Equals("from")));
                    foreach (XAttribute x in toF)
                    {
                        if (x.Name.LocalName.ToLower().Equals("to")) to = x.Value;
                        else if (x.Name.LocalName.ToLower().Equals("from")) from = x.Value;
                    }
                    IEnumerable<XElement> fnts = footnoteLink.Elements().Where(e1 => e1.Name.LocalName.ToLower().Equals("footnote"));
                    // Only the first footnote whose label equals the arc's to value is used. The
                    // break at the end of this block applies whether or not a matching locator was
                    // found.
                    foreach (XElement fnt in fnts)
                    {
                        IEnumerable<XAttribute> attr1 = fnt.Attributes().Where(c1 => c1.Name.LocalName.ToLower().Equals("label") && c1.Value.Equals(to));
                        if (attr1.Count() > 0)
                        {
                            foreach (XElement lo in loc)
                            {
                                // Looks for the locator whose label equals the arc's from value.
                                // The first such locator that has an href supplies the fact id.
                                IEnumerable<XAttribute> attr2 = lo.Attributes().Where(c1 => c1.Name.LocalName.ToLower().Equals("label") && c1.Value.Equals(from));
                                if (attr2.Count() > 0)
                                {
                                    IEnumerable<XAttribute> hrefAttr = lo.Attributes().Where(e1 => e1.Name.LocalName.ToLower().Equals("href"));
                                    if (hrefAttr.Count() > 0)
                                    {
                                        foreach (XAttribute attr in hrefAttr)
                                        {
                                            // The locator href points at a fact by fragment. For
                                            // example, "#f1" becomes the Id "f1", which later
                                            // matches the fact whose id attribute is f1.
                                            fn.Id = attr.Value.Replace("#", "");
                                            fn.FromFootnoteId = from;
                                            fn.ToFootnoteId = to;
                                            fn.FootnoteText = fnt.Value;
                                            lfn.Add(fn);
                                        }
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
            }
            return lfn;
        }

        /// <summary>
        /// Walks a tuple tree depth-first, resolving footnotes for each tuple's own facts before
        /// descending into its child tuples.
        /// </summary>
        private void ResolveTupleChild(TupleInstance tins, List<FootNoteArc> FnArcs, List<Locator> FnLocators, List<FootNote> FnNotes, ref List<ResolveFootNote> ResolveFootnote)
        {
            for (int k = 0; k < tins.ChildElements.Count; k++)
            {
                InstanceElement ele = tins.ChildElements[k];
                SearchFootnote(ref ele, FnArcs, FnLocators, FnNotes, ref ResolveFootnote);
            }

            foreach (TupleInstance titm1 in tins.ChildTuples)
            {
                ResolveTupleChild(titm1, FnArcs, FnLocators, FnNotes, ref ResolveFootnote);
            }
        }

        /// <summary>
        /// Adds footnote text to a fact by following the chain from locator to arc to note. For
        /// example, if locator "#f1" has label L and arcs L→N1 and L→N2 both reach notes, the fact
        /// with id f1 receives both texts.
        /// </summary>
        private void SearchFootnote(ref InstanceElement ele, List<FootNoteArc> FnArcs, List<Locator> FnLocators, List<FootNote> FnNotes, ref List<ResolveFootNote> ResFootNote)
        {
            foreach (Locator lc in FnLocators)
            {
                // A fact without an id attribute has a null footnoteId and matches no locator.
                if (ele.footnoteId == lc.Href.Replace("#", "").Trim())
                {
                    foreach (FootNoteArc fa in FnArcs)
                    {
                        // All arcs leaving the locator are followed, so one fact can collect
                        // several footnotes.
                        if (fa.FromFootnote == lc.Label)
                        {
                            foreach (FootNote fn in FnNotes)
                            {
                                // Only the first note with the arc's to-label is used for each
                                // arc. The text is recorded both in ResFootNote and on the fact
                                // itself.
                                if (fn.label == fa.ToFootnote)
                                {
                                    ResolveFootNote rf = new ResolveFootNote();
                                    rf.FootnoteId = lc.Href.Replace("#", "").Trim();
                                    rf.FootnoteText = fn.value;
                                    ResFootNote.Add(rf);
                                    ele.FootNotes.Add(fn.value);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a tuple tree for one context. It keeps child facts whose contextRef equals
        /// ctxref, ignores facts of other contexts, and recurses into every other child.
        /// </summary>
        private TupleInstance GetRecursiveTuple(XElement xele, string ctxref)
        {
            TupleInstance tins = new TupleInstance();
            // The tuple's name and namespace are taken directly from the XML name, so no prefix
            // lookup is needed here.
            tins.Element = xele.Name.LocalName;
            tins.ElementNs = xele.Name.NamespaceName;

            foreach (XElement xele1 in xele.Elements())
            {
                if (xele1.Attribute("contextRef") != null)
                {
                    // Any child with a contextRef is treated as a fact; other children, with or
                    // without attributes, are walked as nested tuples.
                    if (xele1.Attribute("contextRef").Value == ctxref)
                    {
                        InstanceElement ie = new InstanceElement();
                        ie.Element = xele1.Name.LocalName;
                        ie.ElementNs = xele1.Name.NamespaceName;
                        ie.contextRef = xele1.Attribute("contextRef").Value;
                        if (xele1.Attribute("precision") != null)
                            ie.precision = xele1.Attribute("precision").Value;
                        if (xele1.Attribute("unitRef") != null)
                            ie.unitRef = xele1.Attribute("unitRef").Value;
                        if (xele1.Attribute("id") != null)
                            ie.footnoteId = xele1.Attribute("id").Value;
                        if (xele1.Attribute("decimals") != null)
                            ie.decimals = xele1.Attribute("decimals").Value;
                        ie.value = xele1.Value.ToString();
                        tins.ChildElements.Add(ie);
                    }
                }
                else
                {
                    TupleInstance tins1 = new TupleInstance();
                    // A nested child becomes a child tuple even when none of its facts belong to
                    // ctxref, in which case that child tuple holds no facts.
                    tins1 = GetRecursiveTuple(xele1, ctxref);
                    tins.ChildTuples.Add(tins1);
                }
            }
            return tins;
        }

        /// <summary>
        /// Fills the taxonomy hrefs for every context member, dimension and domain alike, and for
        /// every top-level fact, using TaxonomyManaging lookups by namespace and local name. Facts
        /// held only inside TplTnst are not given hrefs here.
        /// </summary>
        public void SetElementHrefs(ref InstanceData insd)
        {
            TaxonomyManaging tm = new TaxonomyManaging();
            foreach (InstanceContext ic in insd.insCtxs)
            {
                foreach (ExplicitMember expMbr in ic.explicitMembers)
                {
                    expMbr.DimensionHref = tm.GetHrefByPrefixName(expMbr.DimensionNs, expMbr.Dimension);
                    expMbr.DomainHref = tm.GetHrefByPrefixName(expMbr.DomainNs, expMbr.Domain);
                }
            }

            foreach (InstanceElement insEle in insd.insEls)
            {
                insEle.ElementHref = tm.GetHrefByPrefixName(insEle.ElementNs, insEle.Element);
            }
        }

        /// <summary>
        /// Keeps each context whose every explicit member has a same-Dimension, same-Domain match
        /// in the input list. Contexts with no members are always kept, and extra input members do
        /// not matter. For example, with input {D1=A, D2=B}, a context with D1=A is kept and one
        /// with D1=C is dropped. Matching compares local names only, not namespaces.
        /// </summary>
        public List<InstanceContext> GetValidInstanceContexts(List<ExplicitMember> inpExplMems, InstanceData InstData)
        {
            List<InstanceContext> lckyIns_ctx = new List<InstanceContext>();
            foreach (InstanceContext ic in InstData.insCtxs)
            {
                bool isKey = true;
                if (ic.explicitMembers.Count > 0)
                {
                    foreach (ExplicitMember ex in ic.explicitMembers)
                    {
                        bool isFound = false;
                        foreach (ExplicitMember ep in inpExplMems)
                        {
                            if (ep.Dimension == ex.Dimension)
                            {
                                if (ep.Domain == ex.Domain)
                                {
                                    isFound = true;
                                }
                            }
                        }
                        if (!isFound)
                        {
                            isKey = false;
                            break;
                        }
                    }
                }
                if (isKey)
                    lckyIns_ctx.Add(ic);
            }
            // The kept contexts are then put in presentation order, which depends on hrefs set
            // earlier by SetElementHrefs.
            SortContextsAccordingToPresentation(inpExplMems, ref lckyIns_ctx);
            return lckyIns_ctx;
        }

        /// <summary>
        /// Gives each context member ordering numbers taken from the input list, then sorts the
        /// members and contexts using the comparisons those types define. DimensionOrder is the
        /// index of the member's dimension href among the distinct dimensions in input order.
        /// DomainOrder is the index of its domain href among that dimension's distinct domains.
        /// </summary>
        public void SortContextsAccordingToPresentation(List<ExplicitMember> explMems, ref List<InstanceContext> insCtxs)
        {
            List<string> dmns = explMems.Select(expl => expl.DimensionHref).Distinct().ToList();
            List<string> mbrs;
            for (int i = 0; i < dmns.Count; i++)
            {
                // For example, with input [(D1,M1), (D2,M3), (D1,M2)], dmns is [D1, D2] and the
                // members for D1 are [M1, M2]. A context member (D1,M2) then gets DimensionOrder 0
                // and DomainOrder 1.
                mbrs = explMems.Where(expl => expl.DimensionHref == dmns[i]).Select(expl => expl.DomainHref).Distinct().ToList();
                for (int k = 0; k < insCtxs.Count; k++)
                {
                    ExplicitMember em = null;
                    // Context members are found by their DimensionHref.
                    if ((em = insCtxs[k].explicitMembers.Find(p => p.DimensionHref == dmns[i])) != null)
                    {
                        em.DimensionOrder = i;      //assigning the dimension order
                        for (int l = 0; l < mbrs.Count; l++)
                        {
                            if (mbrs[l] == em.DomainHref)
                            {
                                em.DomainOrder = l; //assigning domain order
                            }
                        }
                    }
                }
            }

            foreach (InstanceContext ic in insCtxs)
            {
                ic.explicitMembers.Sort();      //sorting the explMemers for every context according to dimOrd and domOrd
            }

            insCtxs.Sort(); //sorting the list again for contexts
        }

        /// <summary>
        /// Returns each distinct period key in first-seen order. An instant is keyed by its date as
        /// "dd-MMM-yyyy". A duration is keyed as start and end in that same format joined by "@".
        /// The month abbreviation follows the current culture.
        /// </summary>
        public List<string> GetUniqueDates(List<InstanceContext> InsCtxs)
        {
            List<string> uniqDates = new List<string>();
            string thisDate;
            foreach (InstanceContext ic in InsCtxs)
            {
                thisDate = ic.IsInstant ? ic.InstanceDate.ToString("dd-MMM-yyyy") : ic.PeriodStartDate.ToString("dd-MMM-yyyy") + "@" + ic.PeriodEndDate.ToString("dd-MMM-yyyy");
                //if its instant then check for instant date else check for both dates.
                if (!uniqDates.Contains(thisDate))
                    uniqDates.Add(thisDate);
            }
            return uniqDates;
        }

        /// <summary>
        /// Returns the facts whose contextRef equals a context id. The result is grouped in the
        /// order of valInsCtxs, with facts in insEls order within each group. Only top-level insEls
        /// are searched, and InstData itself is not changed.
        /// </summary>
        public List<InstanceElement> GetValidElements(List<InstanceContext> valInsCtxs, ref InstanceData InstData)
        {
            List<InstanceElement> inputIns_els = new List<InstanceElement>();
            //store only those elements which match the valid instance contexts collected above
            foreach (InstanceContext ic in valInsCtxs)
            {
                foreach (InstanceElement ie in InstData.insEls)
                {
                    if (ic.Id == ie.contextRef)
                    {
                        inputIns_els.Add(ie);
                    }
                }
            }
            return inputIns_els;
        }

        /// <summary>
        /// Builds instance XML as text in fixed order: the root with namespace declarations, then
        /// schemaRef, contexts, units, facts and, if present, a footnote link. The model types
        /// produce their own fragments through GetXML.
        /// </summary>
        public string GenerateInstance(InstanceData insd, string schFilNam, Dictionary<string, string> allPrfNs, List<string> NamespacesUsed)
        {
            StringBuilder stb = new StringBuilder();
            stb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            stb.Append(Environment.NewLine);
            // These prefixes are always declared. The taxonomy-specific namespaces are appended
            // below, before the root tag is closed at the ">" after the loop.
            stb.Append("<xbrli:xbrl xmlns:link=\"http://www.xbrl.org/2003/linkbase\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" ")
                .Append("xmlns:iso4217=\"http://www.xbrl.org/2003/iso4217\" xmlns:xbrldi=\"http://xbrl.org/2006/xbrldi\" ")
                .Append("xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xbrli=\"http://www.xbrl.org/2003/instance\" ")
                .Append("xmlns:xbrldt=\"http://xbrl.org/2005/xbrldt\" xmlns:ref=\"http://www.xbrl.org/2004/ref\" ");
            stb.Append(Environment.NewLine);

            // For each namespace in use, every prefix mapped to it in allPrfNs gets a declaration.
            // A namespace with two prefixes is declared twice, and one with no prefix in allPrfNs
            // is not declared.
            for (int k=0;k<NamespacesUsed.Count;k++)
            {
                foreach(string pref in allPrfNs.Keys)
                {
                    if (allPrfNs[pref]==NamespacesUsed[k])
                    {
                        stb.Append("xmlns:");
                        stb.Append(pref);
                        stb.Append("=\"");
                        stb.Append(NamespacesUsed[k]);
                        stb.Append("\"");
                        stb.Append(Environment.NewLine);
                    }
                }
            }
            stb.Append(">");
            stb.Append(Environment.NewLine);
            // schFilNam is inserted as given into the href attribute.
            stb.Append("<link:schemaRef xlink:type=\"simple\" xlink:href=\"" + schFilNam + "\" />");
            stb.Append(Environment.NewLine);
            stb.Append(InstanceContext.GetXML(insd.insCtxs));
            stb.Append(Environment.NewLine);
            stb.Append(InstanceUnit.GetXML(insd.insUns));
            stb.Append(Environment.NewLine);
            stb.Append(InstanceElement.GetXML(insd.insEls));
            stb.Append(Environment.NewLine);

            // The footnoteLink wrapper is written only when footnote records exist, so an instance
            // without footnotes gets no empty link element.
            if (((insd.insFns != null) && (insd.insFns.Count > 0)))
            {
                stb.Append("<link:footnoteLink xlink:type=\"extended\" xlink:role=\"http://www.xbrl.org/2003/role/link\">");
                stb.Append(InstanceFootNote.GetXML(insd.insFns));
                stb.Append("</link:footnoteLink>");
            }

            stb.Append("</xbrli:xbrl>");
            return stb.ToString();
        }
    }
}
