/*
 * Loads a reference linkbase into memory with XDocument and flattens it into one list of Reference
 * entries. Within each referenceLink, locators are indexed by label. Each referenceArc is matched
 * to its from locator and to every reference resource whose label equals its to. GetReferenceNode
 * copies the parts of each matched resource. Arcs are not kept in the result, only the concept
 * href paired with one resource.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace TaxonomyLoader
{
    /// <summary>
    /// Reads reference linkbases into one Reference per concept-reference arc, holding the
    /// concept href and the parts of the reference resource.
    /// </summary>
    public class ReferenceClasses
    {
        /// <summary>
        /// Adding a local name to these XNamespace values forms the XName used to find link and
        /// xlink elements and attributes.
        /// </summary>
        static readonly XNamespace link = "http://www.xbrl.org/2003/linkbase";
        static readonly XNamespace xlink = "http://www.w3.org/1999/xlink";

        public ReferenceLinkbase ReadReferenceLinkbase(string path)
        {
            ReferenceLinkbase refLinkbase = new ReferenceLinkbase();
            refLinkbase.References = new List<Reference>();
            XDocument doc = XDocument.Load(path);
            // Descendants finds referenceLink elements at any depth, while loc, reference and
            // referenceArc are taken only as direct children of the link.
            foreach (XElement refLink in doc.Descendants(link + "referenceLink"))
            {
                Dictionary<string, string> locators = new Dictionary<string, string>();
                foreach (XElement loc in refLink.Elements(link + "loc"))
                    locators[(string)loc.Attribute(xlink + "label")] = (string)loc.Attribute(xlink + "href");
                List<XElement> resources = refLink.Elements(link + "reference").ToList();
                foreach (XElement arc in refLink.Elements(link + "referenceArc"))
                {
                    ReferenceArc rfArc = new ReferenceArc();
                    rfArc.ArcRole = (string)arc.Attribute(xlink + "arcrole");
                    rfArc.From = (string)arc.Attribute(xlink + "from");
                    rfArc.To = (string)arc.Attribute(xlink + "to");
                    // An arc whose from label has no locator in this link adds nothing.
                    if (!locators.ContainsKey(rfArc.From))
                        continue;
                    // One Reference is added per matching resource: two resources labelled ref1
                    // for the same arc give two entries with the same href, and no match gives
                    // none.
                    foreach (XElement res in resources.Where(r => (string)r.Attribute(xlink + "label") == rfArc.To))
                    {
                        Reference refer = new Reference();
                        refer.Hrefs = locators[rfArc.From];
                        refer.RfNode = GetReferenceNode(res);
                        refLinkbase.References.Add(refer);
                    }
                }
            }
            return refLinkbase;
        }

        /// <summary>
        /// Each child of the reference resource is matched to the ReferenceNode part of the same
        /// name, whatever its namespace; URIDate is parsed as an xs:date.
        /// </summary>
        private ReferenceNode GetReferenceNode(XElement res)
        {
            ReferenceNode rn = new ReferenceNode();
            rn.Role = (string)res.Attribute(xlink + "role");
            rn.Label = (string)res.Attribute(xlink + "label");
            // Child elements with other local names are ignored, and a repeated part keeps the
            // last value.
            foreach (XElement part in res.Elements())
            {
                // Value joins the text of every descendant of the part.
                string val = part.Value;
                switch (part.Name.LocalName)
                {
                    case "Publisher": rn.Publisher = val; break;
                    case "Name": rn.Name = val; break;
                    case "Number": rn.Number = val; break;
                    case "IssueDate": rn.IssueDate = val; break;
                    case "Chapter": rn.Chapter = val; break;
                    case "Article": rn.Article = val; break;
                    case "Note": rn.Note = val; break;
                    case "Section": rn.Section = val; break;
                    case "Subsection": rn.SubSection = val; break;
                    case "Paragraph": rn.Paragraph = val; break;
                    case "Subparagraph": rn.SubParagraph = val; break;
                    case "Clause": rn.Clause = val; break;
                    case "Subclause": rn.SubClause = val; break;
                    case "Appendix": rn.Appendix = val; break;
                    case "Example": rn.Example = val; break;
                    case "Page": rn.Page = val; break;
                    case "Exhibit": rn.Exhibit = val; break;
                    case "Footnote": rn.Footnote = val; break;
                    case "Sentence": rn.Sentence = val; break;
                    case "URI": rn.URI = val; break;
                    // Text that DateTime.Parse cannot read throws FormatException and aborts the
                    // whole linkbase read.
                    case "URIDate": rn.URIDate = DateTime.Parse(val, CultureInfo.InvariantCulture); break;
                }
            }
            return rn;
        }
    }
}
