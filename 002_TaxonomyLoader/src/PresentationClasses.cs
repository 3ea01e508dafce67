/*
 * Parses a presentation linkbase in one forward pass of XmlReader, gathering roleRefs and, for
 * each presentationLink, its locators and arcs. When a link closes, each arc's from and to labels
 * are turned into hrefs using that link's locators only. Each top-level parent then gets a
 * synthetic root, which GetPresentationTreeRecursive fills with ordered copies of the arcs below
 * it. Only the two lists of the result are set; FileName is left null.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace TaxonomyLoader
{
    /// <summary>
    /// Reads presentation linkbases. Each link's arcs are rebuilt into trees under one synthetic
    /// root per top-level parent, the way CalculationClasses does for calculation links.
    /// </summary>
    public class PresentationClasses
    {
        public PresentationLinkbase ReadPresentationLinkbase(string path)
        {
            PresentationLinkbase prsLinkbase = new PresentationLinkbase();
            prsLinkbase.PresentationLinks = new List<PresentationLink>();
            prsLinkbase.Roles = new List<RoleRef>();
            XmlReader xreader = XmlReader.Create(path);
            while (xreader.Read())
            {
                // The root element and anything outside the linkbase namespace fall through this
                // test.
                if (xreader.NodeType != XmlNodeType.Element || xreader.NamespaceURI != "http://www.xbrl.org/2003/linkbase")
                    continue;
                if (xreader.LocalName == "roleRef")
                {
                    RoleRef role = new RoleRef();
                    role.Href = xreader.GetAttribute("href", "http://www.w3.org/1999/xlink");
                    role.RoleUri = xreader.GetAttribute("roleURI");
                    prsLinkbase.Roles.Add(role);
                }
                else if (xreader.LocalName == "presentationLink")
                {
                    PresentationLink prsLink = new PresentationLink();
                    prsLink.Role = xreader.GetAttribute("role", "http://www.w3.org/1999/xlink");
                    prsLink.Title = xreader.GetAttribute("title", "http://www.w3.org/1999/xlink");
                    prsLinkbase.PresentationLinks.Add(prsLink);
                    // A self-closing presentationLink has no end tag, so it is kept with no trees
                    // instead of letting the inner loop read on into later links.
                    if (xreader.IsEmptyElement)
                        continue;
                    List<Locator> locators = new List<Locator>();
                    List<PresentationArc> prsArcs = new List<PresentationArc>();
                    while (xreader.Read())
                    {
                        // Only the local name is compared when looking for the end of the link.
                        if (xreader.NodeType == XmlNodeType.EndElement && xreader.LocalName == "presentationLink")
                            break;
                        if (xreader.NodeType != XmlNodeType.Element || xreader.NamespaceURI != "http://www.xbrl.org/2003/linkbase")
                            continue;
                        if (xreader.LocalName == "presentationArc")
                        {
                            PresentationArc prsArc = new PresentationArc();
                            prsArc.ArcRole = xreader.GetAttribute("arcrole", "http://www.w3.org/1999/xlink");
                            prsArc.FromLabel = xreader.GetAttribute("from", "http://www.w3.org/1999/xlink");
                            prsArc.ToLabel = xreader.GetAttribute("to", "http://www.w3.org/1999/xlink");
                            prsArc.PreferredLabel = xreader.GetAttribute("preferredLabel");
                            // An arc without order keeps Order 0; a non-numeric value makes
                            // double.Parse throw FormatException, and the whole read fails.
                            if (xreader.GetAttribute("order") != null)
                                prsArc.Order = double.Parse(xreader.GetAttribute("order"), CultureInfo.InvariantCulture);
                            prsArcs.Add(prsArc);
                        }
                        else if (xreader.LocalName == "loc")
                        {
                            Locator loc = new Locator();
                            loc.Href = xreader.GetAttribute("href", "http://www.w3.org/1999/xlink");
                            loc.Label = xreader.GetAttribute("label", "http://www.w3.org/1999/xlink");
                            locators.Add(loc);
                        }
                    }
                    foreach (PresentationArc prsArc in prsArcs)
                    {
                        // The first locator with a matching label wins; with no match the href
                        // stays null.
                        Locator from = locators.Find(l => l.Label == prsArc.FromLabel);
                        Locator to = locators.Find(l => l.Label == prsArc.ToLabel);
                        if (from != null) prsArc.FromHref = from.Href;
                        if (to != null) prsArc.ToHref = to.Href;
                    }
                    // The root of each tree stands for the top-level parent itself: its ToHref is
                    // that parent and its Children are the arcs leaving it.
                    foreach (PresentationArc item in prsArcs)
                    {
                        // A root is made only for a parent that no arc in the link points to and
                        // that has no root yet. So arcs A->B, A->C and B->D give one root, A,
                        // holding B (with D below it) and C. A parent reached only inside a cycle
                        // gets no root.
                        if (prsArcs.Exists(p => p.ToLabel == item.FromLabel) || prsLink.PresArcs.Exists(p => p.ToLabel == item.FromLabel))
                            continue;
                        PresentationArc root = new PresentationArc();
                        root.ArcRole = item.ArcRole;
                        root.ToHref = item.FromHref;
                        root.ToLabel = item.FromLabel;
                        // Each tree starts from a new, empty path list.
                        GetPresentationTreeRecursive(root, prsArcs, new List<string>());
                        prsLink.PresArcs.Add(root);
                    }
                }
            }
            xreader.Close();
            return prsLinkbase;
        }

        /// <summary>
        /// Attaches copies of the arcs leaving prArc.ToLabel, by Order and then link order; a label
        /// already on the path is not entered again, so a cycle ends the branch.
        /// </summary>
        private void GetPresentationTreeRecursive(PresentationArc prArc, List<PresentationArc> prsArcs, List<string> path)
        {
            // The path holds the labels from the root to this node and is undone on return, so
            // only ancestors block a label; the same concept can still appear under two separate
            // parents.
            path.Add(prArc.ToLabel);
            foreach (PresentationArc item in prsArcs)
            {
                if (item.FromLabel == prArc.ToLabel && !path.Contains(item.ToLabel))
                {
                    // Each placement is a fresh copy with its own empty Children, so a concept
                    // reached along two branches gets two independent nodes.
                    PresentationArc child = new PresentationArc(item);
                    GetPresentationTreeRecursive(child, prsArcs, path);
                    prArc.Children.Add(child);
                }
            }
            // OrderBy is a stable sort, so equal Orders keep their order of appearance in the
            // link.
            prArc.Children = prArc.Children.OrderBy(c => c.Order).ToList();
            path.RemoveAt(path.Count - 1);
        }
    }
}
