/*
 * Holds the XML names that XBRL taxonomy and instance documents use, as string constants grouped
 * by document kind. NodeName has element local names; LinkbaseRole has the role URIs that mark
 * which kind of linkbase a linkbaseRef points to; AttributeName has attribute local names. Most
 * linkbase, schema and attribute names come with a matching "Ns" constant holding the namespace
 * URI, so a lookup can match both parts of the name. Reference-part and instance names mostly have
 * no such companion. InstanceType holds one name already combined into a single "{namespace}local"
 * string.
 */
using System.Linq;

namespace TaxonomyLoader
{
    /// <summary>
    /// Every linkbase-group "Ns" constant here holds the XBRL 2003 linkbase namespace, so changing
    /// one of them changes only that element's match.
    /// </summary>
    public static class NodeName
    {
        //linkbase
        public const string locatorNs = "http://www.xbrl.org/2003/linkbase";
        /// <summary>
        /// The locator element's local name is the short form "loc", not the word "locator".
        /// </summary>
        public const string locator = "loc";

        public const string roleRefNs = "http://www.xbrl.org/2003/linkbase";
        public const string roleRef = "roleRef";

        public const string arcroleRefNs = "http://www.xbrl.org/2003/linkbase";
        public const string arcroleRef = "arcroleRef";

        public const string linkbaseNs = "http://www.xbrl.org/2003/linkbase";
        public const string linkbase = "linkbase";

        public const string definitionLinkNs = "http://www.xbrl.org/2003/linkbase";
        public const string definitionLink = "definitionLink";

        public const string definitionArcNs = "http://www.xbrl.org/2003/linkbase";
        public const string definitionArc = "definitionArc";

        public const string presentationLinkNs = "http://www.xbrl.org/2003/linkbase";
        public const string presentationLink = "presentationLink";

        public const string presentationArcNs = "http://www.xbrl.org/2003/linkbase";
        public const string presentationArc = "presentationArc";

        public const string calculationLinkNs = "http://www.xbrl.org/2003/linkbase";
        public const string calculationLink = "calculationLink";

        public const string calculationArcNs = "http://www.xbrl.org/2003/linkbase";
        public const string calculationArc = "calculationArc";

        public const string labelNs = "http://www.xbrl.org/2003/linkbase";
        public const string label = "label";

        public const string labelLinkNs = "http://www.xbrl.org/2003/linkbase";
        public const string labelLink = "labelLink";

        public const string labelArcNs = "http://www.xbrl.org/2003/linkbase";
        public const string labelArc = "labelArc";

        /// <summary>
        /// This pair declares the name before its namespace, unlike its neighbours; the order of
        /// const declarations has no effect.
        /// </summary>
        public const string referenceLink = "referenceLink";
        public const string referenceLinkNs = "http://www.xbrl.org/2003/linkbase";

        public const string referenceArcNs = "http://www.xbrl.org/2003/linkbase";
        public const string referenceArc = "referenceArc";

        public const string referenceNs = "http://www.xbrl.org/2003/linkbase";
        public const string reference = "reference";

        //reference node
        public const string Publisher = "Publisher";
        /// <summary>
        /// These are child element names of a reference resource, and none has an Ns companion in
        /// this class. Their values line up with the ReferenceNode properties of the same names.
        /// </summary>
        public const string Name = "Name";
        public const string Number = "Number";
        public const string IssueDate = "IssueDate";
        public const string Chapter = "Chapter";
        public const string Article = "Article";
        public const string Note = "Note";
        public const string Section = "Section";
        /// <summary>
        /// XML names are case-sensitive, so the value decides what matches: SubSection holds
        /// "Subsection" with a lower-case s, and SubParagraph and SubClause follow the same
        /// pattern.
        /// </summary>
        public const string SubSection = "Subsection";
        public const string Paragraph = "Paragraph";
        public const string SubParagraph = "Subparagraph";
        public const string Clause = "Clause";
        public const string SubClause = "Subclause";
        public const string Appendix = "Appendix";
        public const string Example = "Example";
        public const string Page = "Page";
        public const string Exhibit = "Exhibit";
        public const string Footnote = "Footnote";
        public const string Sentence = "Sentence";
        public const string URI = "URI";
        /// <summary>
        /// ReferenceNode keeps this part as a DateTime rather than a string, so its text has to be
        /// converted before it is stored.
        /// </summary>
        public const string URIDate = "URIDate";

        //xsd
        public const string schemaNs = "http://www.w3.org/2001/XMLSchema";
        public const string schema = "schema";

        /// <summary>
        /// schemaRef sits in the xsd group but belongs to the linkbase namespace, not the XML
        /// Schema one.
        /// </summary>
        public const string schemaRefNs = "http://www.xbrl.org/2003/linkbase";
        public const string schemaRef = "schemaRef";

        public const string annotationNs = "http://www.w3.org/2001/XMLSchema";
        public const string annotation = "annotation";

        public const string documentationNs = "http://www.w3.org/2001/XMLSchema";
        public const string documentation = "documentation";

        public const string appinfoNs = "http://www.w3.org/2001/XMLSchema";
        public const string appinfo = "appinfo";

        public const string importNs = "http://www.w3.org/2001/XMLSchema";
        public const string import = "import";

        public const string linkbaseRefNs = "http://www.xbrl.org/2003/linkbase";
        public const string linkbaseRef = "linkbaseRef";

        public const string roleTypeNs = "http://www.xbrl.org/2003/linkbase";
        public const string roleType = "roleType";

        public const string elementNs = "http://www.w3.org/2001/XMLSchema";
        public const string element = "element";

        /// <summary>
        /// definition is the roleType child in the linkbase namespace, separate from the XML Schema
        /// element name above.
        /// </summary>
        public const string definitionNs = "http://www.xbrl.org/2003/linkbase";
        public const string definition = "definition";

        public const string usedOnNs = "http://www.xbrl.org/2003/linkbase";
        public const string usedOn = "usedOn";

        public const string complexTypeNs = "http://www.w3.org/2001/XMLSchema";
        public const string complexType = "complexType";

        public const string restrictionNs = "http://www.w3.org/2001/XMLSchema";
        public const string restriction = "restriction";

        public const string simpleContentNs = "http://www.w3.org/2001/XMLSchema";
        public const string simpleContent = "simpleContent";

        public const string simpleTypeNs = "http://www.w3.org/2001/XMLSchema";
        public const string simpleType = "simpleType";

        public const string sequenceNs = "http://www.w3.org/2001/XMLSchema";
        public const string sequence = "sequence";

        //instance

        public const string instanceprefix = "http://www.xbrl.org/2003/instance";

        /// <summary>
        /// The context, unit and period names below have no Ns companion in this class.
        /// </summary>
        public const string contextElement = "context";
        public const string identifier = "identifier";

        public const string scenario = "scenario";
        public const string segment = "segment";
        /// <summary>
        /// The explicit dimension member uses the XBRL dimensions instance namespace (xbrldi), not
        /// the instance namespace.
        /// </summary>
        public const string explicitmemeberNs = "http://xbrl.org/2006/xbrldi";
        public const string explicitmemeber = "explicitMember";

        public const string instantdate = "instant";
        public const string startdate = "startDate";
        public const string enddate = "endDate";
        /// <summary>
        /// Has the same value as schemaRef in the xsd group, so both resolve to one local name.
        /// </summary>
        public const string schemaref = "schemaRef";

        /// <summary>
        /// Holds the same namespace URI as schemaRefNs.
        /// </summary>
        public const string schemarefprefix = "http://www.xbrl.org/2003/linkbase";

        public const string period = "period";
        public const string entity = "entity";
        public const string unit = "unit";
        public const string measure = "measure";
        /// <summary>
        /// divide, unitNumerator and unitDenominator name the parts of a ratio unit such as a value
        /// per share.
        /// </summary>
        public const string unitdevide = "divide";
        public const string unitnumerator = "unitNumerator";
        public const string unitdenumerator = "unitDenominator";


        public const string footnotelink = "footnotelink";
        public const string footnote = "footnote";
        public const string footnotearc = "footnotearc";
        /// <summary>
        /// These two carry the "xlink:" prefix inside the string, unlike AttributeName.from and to,
        /// which pair a bare name with fromNs. A lookup by this string therefore depends on the
        /// document using exactly that prefix.
        /// </summary>
        public const string footnotefrom = "xlink:from";
        public const string footnoteto = "xlink:to";

    }
    /// <summary>
    /// The five role URIs tell apart label, presentation, calculation, definition and reference
    /// linkbase references.
    /// </summary>
    public static class LinkbaseRole
    {
        public const string Label = "http://www.xbrl.org/2003/role/labelLinkbaseRef";

        public const string Presentation = "http://www.xbrl.org/2003/role/presentationLinkbaseRef";

        public const string Calculation = "http://www.xbrl.org/2003/role/calculationLinkbaseRef";

        public const string Definition = "http://www.xbrl.org/2003/role/definitionLinkbaseRef";

        public const string Reference = "http://www.xbrl.org/2003/role/referenceLinkbaseRef";
    }
    /// <summary>
    /// The XLink attributes use the W3C XLink namespace, periodType and balance use the XBRL
    /// instance namespace, and typedDomainRef, contextElement and closed use the XBRL dimensions
    /// namespace (xbrldt).
    /// </summary>
    public static class AttributeName
    {
        public const string hrefNs = "http://www.w3.org/1999/xlink";
        public const string href = "href";

        public const string labelNs = "http://www.w3.org/1999/xlink";
        public const string label = "label";

        public const string periodTypeNs = "http://www.xbrl.org/2003/instance";
        public const string periodType = "periodType";

        public const string balanceNs = "http://www.xbrl.org/2003/instance";
        public const string balance = "balance";

        public const string typedDomainRefNs = "http://xbrl.org/2005/xbrldt";
        public const string typedDomainRef = "typedDomainRef";

        public const string arcroleNs = "http://www.w3.org/1999/xlink";
        public const string arcrole = "arcrole";

        public const string fromNs = "http://www.w3.org/1999/xlink";
        public const string from = "from";

        public const string toNs = "http://www.w3.org/1999/xlink";
        public const string to = "to";

        public const string titleNs = "http://www.w3.org/1999/xlink";
        public const string title = "title";

        public const string showNs = "http://www.w3.org/1999/xlink";
        public const string show = "show";

        public const string contextElementNs = "http://xbrl.org/2005/xbrldt";
        /// <summary>
        /// This dimensional attribute shares its constant name with NodeName.contextElement, but it
        /// is a different attribute with a different value.
        /// </summary>
        public const string contextElement = "contextElement";

        public const string closedNs = "http://xbrl.org/2005/xbrldt";
        public const string closed = "closed";

        public const string roleNs = "http://www.w3.org/1999/xlink";
        public const string role = "role";

        /// <summary>
        /// The last four names have no Ns companion; schemahref embeds the "xlink:" prefix in the
        /// same way as NodeName.footnotefrom.
        /// </summary>
        public const string contextId = "id";
        public const string identifierschema = "scheme";
        public const string expdimension = "dimension";
        public const string schemahref = "xlink:href";
    }

    public static class InstanceType
    {
        /// <summary>
        /// The "{namespace}local" form is the string LINQ to XML converts into an XName. Here it
        /// combines the schemarefprefix namespace with the local name "schemaRef".
        /// </summary>
        public const string schemaRefbase = "{http://www.xbrl.org/2003/linkbase}schemaRef";
    }

}
