/*
 * Holds an XBRL instance in memory (its contexts, units, facts, tuples, footnotes and namespace
 * pairs) and writes facts and footnotes back out as XBRL markup strings. InstanceData is the
 * container, and its constructor makes each list empty so loaders can append at once.
 * InstanceElement and TupleInstance rebuild their qualified "prefix:name" whenever the namespace
 * or local name is set, using the shared InstanceClass.NamespacesPrefix map when that map is not
 * null. FootNote, FootNoteArc and ResolveFootNote hold parsed footnote link pieces.
 * InstanceFootNote renders the locator, resource and arc triple that ties a fact to its footnote
 * text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System;
using System.Data.SqlClient;

namespace TaxonomyLoader
{
    /// <summary>
    /// Top-level holder for one instance document; every list can be replaced through its setter,
    /// so a caller may also swap one for null.
    /// </summary>
    public class InstanceData
    {
        List<InstanceContext> insCtx;
        public List<InstanceContext> insCtxs
        {
            get { return insCtx; }
            set { insCtx = value; }
        }
        List<InstanceUnit> insUn;
        public List<InstanceUnit> insUns
        {
            get { return insUn; }
            set { insUn = value; }
        }
        List<InstanceElement> insEl;
        public List<InstanceElement> insEls
        {
            get { return insEl; }
            set { insEl = value; }
        }

        List<InstanceFootNote> insFn;
        public List<InstanceFootNote> insFns
        {
            get { return insFn; }
            set { insFn = value; }
        }

        string fileName;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        List<string> schemaRef;
        public List<string> SchemaRef
        {
            get { return schemaRef; }
            set { schemaRef = value; }
        }

        List<PrefNs> namespaces;
        public List<PrefNs> Namespaces
        {
            get { return namespaces; }
            set { namespaces = value; }
        }

        List<Locator> fnLocators;
        public List<Locator> FnLocators
        {
            get { return fnLocators; }
            set { fnLocators = value; }
        }

        List<FootNote> fnNotes;
        public List<FootNote> FnNotes
        {
            get { return fnNotes; }
            set { fnNotes = value; }
        }

        List<FootNoteArc> fnArcs;
        public List<FootNoteArc> FnArcs
        {
            get { return fnArcs; }
            set { fnArcs = value; }
        }

        List<ResolveFootNote> resFootNote;

        public List<ResolveFootNote> ResFootNote
        {
            get { return resFootNote; }
            set { resFootNote = value; }
        }

        List<TupleInstance> tplTnst;

        public List<TupleInstance> TplTnst
        {
            get { return tplTnst; }
            set { tplTnst = value; }
        }
        /// <summary>
        /// All eleven list properties start empty; FileName is the only member left null.
        /// </summary>
        public InstanceData()
        {
            SchemaRef = new List<string>();
            insCtxs = new List<InstanceContext>();
            insUns = new List<InstanceUnit>();
            insEls = new List<InstanceElement>();
            insFns = new List<InstanceFootNote>();
            Namespaces = new List<PrefNs>();
            FnLocators = new List<Locator>();
            FnNotes = new List<FootNote>();
            FnArcs = new List<FootNoteArc>();
            ResFootNote = new List<ResolveFootNote>();
            TplTnst=new List<TupleInstance>();
        }
    }

    /// <summary>
    /// A tuple node holds facts and nested tuples, so one tuple can form a tree of any depth
    /// through ChildTuples.
    /// </summary>
    public class TupleInstance
    {
        private string _elementNs;
        public string ElementNs
        {
            get { return _elementNs; }
            set
            {
                // prefixElement is rebuilt only when both namespace and name are non-empty, so
                // whichever of the two is set second does the work; clearing one later leaves the
                // old qualified name in place. With no prefix map, the namespace itself is the
                // prefix, e.g. "ns" and "Item" give "ns:Item"; with a map, the namespace is looked
                // up to get the prefix.
                _elementNs = value;
                if (_elementNs != null && _elementNs != "" && _element != null && _element != "")
                    if (InstanceClass.NamespacesPrefix == null)
                        prefixElement = _elementNs + ":" + _element;
                    else
                        prefixElement = InstanceClass.NamespacesPrefix[_elementNs] + ":" + _element;
            }
        }

        private string _element;

        public string Element
        {
            get { return _element; }
            set
            {
                // Mirrors the ElementNs setter, so the two can be assigned in either order.
                _element = value;
                if (_elementNs != null && _elementNs != "" && _element != null && _element != "")
                    if (InstanceClass.NamespacesPrefix == null)
                        prefixElement = _elementNs + ":" + _element;
                    else
                        prefixElement = InstanceClass.NamespacesPrefix[_elementNs] + ":" + _element;
            }
        }

        string prefixEl;
        /// <summary>
        /// Can also be set directly, but a later set of ElementNs or Element overwrites it.
        /// </summary>
        public string prefixElement
        {
            get { return prefixEl; }
            set { prefixEl = value; }
        }

        string elementHref;
        public string ElementHref
        {
            get { return elementHref; }
            set { elementHref = value; }
        }

        List<InstanceElement> childElements;
        public List<InstanceElement> ChildElements
        {
            get { return childElements; }
            set { childElements = value; }
        }

        List<TupleInstance> childTuples;

        public List<TupleInstance> ChildTuples
        {
            get { return childTuples; }
            set { childTuples = value; }
        }

        public TupleInstance()
        {
            ChildElements = new List<InstanceElement>();
            ChildTuples = new List<TupleInstance>();
        }

        string tupleId;

        public string TupleId
        {
            get { return tupleId; }
            set { tupleId = value; }
        }

        int tupleGroupId;

        public int TupleGroupId
        {
            get { return tupleGroupId; }
            set { tupleGroupId = value; }
        }
    }

    /// <summary>
    /// Raw footnote resource as read: its language, its link label and its text.
    /// </summary>
    public class FootNote
    {
        string lang;
        public string language
        {
            get { return lang; }
            set { lang = value; }
        }
        string lab;
        public string label
        {
            get { return lab; }
            set { lab = value; }
        }
        string val;
        public string value
        {
            get { return val; }
            set { val = value; }
        }
    }

    /// <summary>
    /// An arc from one link label to another, as read from a footnote link.
    /// </summary>
    public class FootNoteArc
    {
        string fromFn;
        public string FromFootnote
        {
            get { return fromFn; }
            set { fromFn = value; }
        }
        string toFn;
        public string ToFootnote
        {
            get { return toFn; }
            set { toFn = value; }
        }
    }

    /// <summary>
    /// A footnote id paired with the text it resolves to.
    /// </summary>
    public class ResolveFootNote
    {
        string footnoteId;
        public string FootnoteId
        {
            get { return footnoteId; }
            set { footnoteId = value; }
        }
        string footnoteText;
        public string FootnoteText
        {
            get { return footnoteText; }
            set { footnoteText = value; }
        }
    }

    /// <summary>
    /// One fact-to-footnote link: Id is the id of the fact, FromFootnoteId labels the locator, and
    /// ToFootnoteId labels the footnote resource.
    /// </summary>
    public class InstanceFootNote
    {
        string id;
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        string fromfootNoteId;
        public string FromFootnoteId
        {
            get { return fromfootNoteId; }
            set { fromfootNoteId = value; }
        }
        string toFootNoteId;
        public string ToFootnoteId
        {
            get { return toFootNoteId; }
            set { toFootNoteId = value; }
        }

        string footnoteText;
        public string FootnoteText
        {
            get { return footnoteText; }
            set { footnoteText = value; }
        }

        /// <summary>
        /// Uses single-quoted attributes, fixes xml:lang to "en" and ends without a newline.
        /// FootnoteText is appended unescaped, so any markup in it is written as markup.
        /// </summary>
        public string GetXml()
        {
            StringBuilder strIns = new StringBuilder();
            // The href "#" + Id points at a fact in the same document, so Id has to equal the id
            // attribute that InstanceElement writes from its footnoteId.
            strIns.Append("<link:loc xlink:href='#" + Id + "' xlink:label='" + FromFootnoteId + "' xlink:type='locator'/>");
            strIns.Append(Environment.NewLine);
            strIns.Append("<link:footnote xlink:label='" + ToFootnoteId + "' xlink:role='http://www.xbrl.org/2003/role/footnote' xlink:type='resource' xml:lang='en'>");
            strIns.Append(FootnoteText);
            strIns.Append("</link:footnote>");
            strIns.Append(Environment.NewLine);
            // The arc joins the locator label to the footnote label, so the two labels must match
            // those written just above; order is always 1.0.
            strIns.Append("<link:footnoteArc order='1.0' xlink:arcrole='http://www.xbrl.org/2003/arcrole/fact-footnote' xlink:from='" + FromFootnoteId + "' xlink:to='" + ToFootnoteId + "' xlink:type='arc'/>");
            return strIns.ToString();
        }

        /// <summary>
        /// Writes the same triple for each footnote in list order, with double-quoted attributes, a
        /// newline after each part, and the language taken from TaxonomyManaging.language instead
        /// of a fixed "en". An empty list gives an empty string.
        /// </summary>
        public static string GetXML(List<InstanceFootNote> instFootnotes)
        {
            StringBuilder strIns = new StringBuilder();
            foreach (InstanceFootNote ins in instFootnotes)
            {
                strIns.Append("<link:loc xlink:href=\"#").Append(ins.Id).Append("\" xlink:label=\"").Append(ins.FromFootnoteId).Append("\" xlink:type=\"locator\"/>");
                strIns.Append(Environment.NewLine);
                strIns.Append("<link:footnote xlink:label=\"").Append(ins.ToFootnoteId).Append("\" xlink:role=\"http://www.xbrl.org/2003/role/footnote\" xlink:type=\"resource\" xml:lang=\"" + TaxonomyManaging.language + "\">");
                strIns.Append(ins.FootnoteText);
                strIns.Append("</link:footnote>");
                strIns.Append(Environment.NewLine);
                strIns.Append("<link:footnoteArc order=\"1.0\" xlink:arcrole=\"http://www.xbrl.org/2003/arcrole/fact-footnote\" xlink:from=\"").Append(ins.FromFootnoteId).Append("\" xlink:to=\"").Append(ins.ToFootnoteId).Append("\" xlink:type=\"arc\"/>");
                strIns.Append(Environment.NewLine);
            }
            return strIns.ToString();
        }
    }

    /// <summary>
    /// One fact: the qualified element name, the context and unit it refers to, its number format
    /// and its value as text.
    /// </summary>
    public class InstanceElement
    {
        private string _elementNs;
        public string ElementNs
        {
            get { return _elementNs; }
            set
            {
                _elementNs = value;
                if (_elementNs != null && _elementNs != "" && _element != null && _element != "")
                    if (InstanceClass.NamespacesPrefix == null)
                        prefixElement = _elementNs + ":" + _element;
                    else
                        prefixElement = InstanceClass.NamespacesPrefix[_elementNs] + ":" + _element;
            }
        }

        private string _element;

        public string Element
        {
            get { return _element; }
            set
            {
                _element = value;
                if (_elementNs != null && _elementNs != "" && _element != null && _element != "")
                    if (InstanceClass.NamespacesPrefix == null)
                        prefixElement = _elementNs + ":" + _element;
                    else
                        prefixElement = InstanceClass.NamespacesPrefix[_elementNs] + ":" + _element;
            }
        }

        string prefixEl;
        public string prefixElement
        {
            get { return prefixEl; }
            set { prefixEl = value; }
        }

        bool nilabel;
        public bool isNilabel
        {
            get { return nilabel; }
            set { nilabel = value; }
        }

        string elementHref;
        public string ElementHref
        {
            get { return elementHref; }
            set { elementHref = value; }
        }

        string contextR;
        public string contextRef
        {
            get { return contextR; }
            set { contextR = value; }
        }

        string unitR;
        public string unitRef
        {
            get { return unitR; }
            set { unitR = value; }
        }
        string dec;
        public string decimals
        {
            get { return dec; }
            set { dec = value; }
        }
        string prec;
        public string precision
        {
            get { return prec; }
            set { prec = value; }
        }

        string fnId;

        public string footnoteId
        {
            get { return fnId; }
            set { fnId = value; }
        }
        string val;
        public string value
        {
            get { return val; }
            set { val = value; }
        }

        /// <summary>
        /// Unlike the other lists here, this one is created at declaration, so a new fact always
        /// has an empty footnote list.
        /// </summary>
        List<string> footnotes = new List<string>();
        public List<string> FootNotes
        {
            get { return footnotes; }
            set { footnotes = value; }
        }

        string xlAddress;
        public string ExcelAddress
        {
            get { return xlAddress; }
            set { xlAddress = value; }
        }

        /// <summary>
        /// contextRef is always written, as an empty attribute if it is null, while unitRef,
        /// decimals and id appear only when non-empty; precision is never written. For example,
        /// prefixElement "p:Item", contextRef "c1", unitRef "u1", decimals "0" and value "5" give
        /// &lt;p:Item contextRef='c1' unitRef='u1' decimals='0' &gt;5&lt;/p:Item&gt;, with a space
        /// left before the closing bracket.
        /// </summary>
        public string GetXml()
        {
            string iel = "";
            iel = "<" + prefixElement + " contextRef='" + contextRef + "' ";
            if (unitRef != null && unitRef != "")
            {
                iel = iel + "unitRef='" + unitRef + "' ";
            }
            if (decimals != null && decimals != "")
            {
                iel = iel + "decimals='" + decimals + "' ";
            }
            if (footnoteId != null && footnoteId != "")
            {
                iel = iel + "id='" + footnoteId + "' ";
            }
            // The value is escaped before it is inserted, so markup characters in it stay as text.
            iel = iel + ">" + System.Security.SecurityElement.Escape(value) + "</" + prefixElement + ">";
            return iel;
        }

        /// <summary>
        /// Same rules as GetXml, but with double-quoted attributes and one fact per line, built in
        /// a single StringBuilder. An empty list returns an empty string.
        /// </summary>
        public static string GetXML(List<InstanceElement> instEls)
        {
            StringBuilder iel = new StringBuilder();
            foreach (InstanceElement insEl in instEls)
            {
                iel.Append("<").Append(insEl.prefixElement).Append(" contextRef=\"").Append(insEl.contextRef).Append("\" ");
                if (insEl.unitRef != null && insEl.unitRef != "")
                {
                    iel.Append("unitRef=\"").Append(insEl.unitRef).Append("\" ");
                }
                if (insEl.decimals != null && insEl.decimals != "")
                {
                    iel.Append("decimals=\"").Append(insEl.decimals).Append("\" ");
                }
                if (insEl.footnoteId != null && insEl.footnoteId != "")
                {
                    iel.Append("id=\"").Append(insEl.footnoteId).Append("\" ");
                }
                // SecurityElement.Escape turns <, >, &, quotes and apostrophes into entities. For
                // a null value it returns null, which StringBuilder appends as nothing, giving an
                // empty element.
                iel.Append(">").Append(System.Security.SecurityElement.Escape(insEl.value)).Append("</").Append(insEl.prefixElement).Append(">");
                iel.Append(Environment.NewLine);
            }
            return iel.ToString();
        }
        /// <summary>
        /// Facts count as equal when qualified name, contextRef and unitRef match; value, decimals
        /// and footnotes are ignored. String == compares text, so two null units match. For
        /// example, two "p:Item" facts in context "c1" with unit "u1" but values 5 and 7 are equal,
        /// so List.Contains or Remove treats the first one found as the match.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool flag = false;
            InstanceElement insEl = obj as InstanceElement;
            if (insEl == null)
                return false;
            else
            {
                if (prefixElement == insEl.prefixElement && contextRef == insEl.contextRef && unitRef == insEl.unitRef)
                {
                    flag = true;
                }
                return flag;
            }
        }
    }
}
