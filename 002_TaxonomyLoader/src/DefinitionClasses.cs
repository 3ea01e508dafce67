/*
 * Parses a definition linkbase in one forward pass of XmlReader, collecting roleRefs, arcroleRefs
 * and each definitionLink with its locators and arcs. After a link's closing tag, each arc's
 * labels are resolved to hrefs through that link's locators. The top-level parents are then found,
 * and GetDefinitionTreeRecursive grows a tree from each, setting Depth as it goes. Locators and
 * arcs are scoped to one link, so labels never match across links. The result has its three lists
 * filled; FileName is left for the caller.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace TaxonomyLoader
{
    /// <summary>
    /// Reads definition linkbases. Each link's arcs are rebuilt into trees under one synthetic
    /// root per top-level parent, the way CalculationClasses does for calculation links.
    /// </summary>
    public class DefinitionClasses
    {
        public DefinitionLinkbase ReadDefinitionLinkbase(string path)
        {
            DefinitionLinkbase defLinkbase = new DefinitionLinkbase();
            defLinkbase.DefinitionLinks = new List<DefinitionLink>();
            defLinkbase.Roles = new List<RoleRef>();
            defLinkbase.ArcRoles = new List<ArcRoleRef>();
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
                    defLinkbase.Roles.Add(role);
                }
                else if (xreader.LocalName == "arcroleRef")
                {
                    ArcRoleRef arcRole = new ArcRoleRef();
                    arcRole.Href = xreader.GetAttribute("href", "http://www.w3.org/1999/xlink");
                    arcRole.ArcroleURI = xreader.GetAttribute("arcroleURI");
                    defLinkbase.ArcRoles.Add(arcRole);
                }
                else if (xreader.LocalName == "definitionLink")
                {
                    DefinitionLink defLink = new DefinitionLink();
                    defLink.Role = xreader.GetAttribute("role", "http://www.w3.org/1999/xlink");
                    defLink.Title = xreader.GetAttribute("title", "http://www.w3.org/1999/xlink");
                    defLinkbase.DefinitionLinks.Add(defLink);
                    // A self-closing definitionLink has no end tag, so without this check the
                    // inner loop would read on into later links; the link is kept with no trees.
                    if (xreader.IsEmptyElement)
                        continue;
                    List<Locator> locators = new List<Locator>();
                    List<DefinitionArc> defArcs = new List<DefinitionArc>();
                    while (xreader.Read())
                    {
                        // Only the local name is compared, so the loop stops at the first closing
                        // tag named definitionLink.
                        if (xreader.NodeType == XmlNodeType.EndElement && xreader.LocalName == "definitionLink")
                            break;
                        if (xreader.NodeType != XmlNodeType.Element || xreader.NamespaceURI != "http://www.xbrl.org/2003/linkbase")
                            continue;
                        if (xreader.LocalName == "definitionArc")
                        {
                            DefinitionArc defArc = new DefinitionArc();
                            defArc.ArcRole = xreader.GetAttribute("arcrole", "http://www.w3.org/1999/xlink");
                            defArc.FromLabel = xreader.GetAttribute("from", "http://www.w3.org/1999/xlink");
                            defArc.ToLabel = xreader.GetAttribute("to", "http://www.w3.org/1999/xlink");
                            defArc.Title = xreader.GetAttribute("title", "http://www.w3.org/1999/xlink");
                            defArc.Use = xreader.GetAttribute("use");
                            defArc.ContextElement = xreader.GetAttribute("contextElement", "http://xbrl.org/2005/xbrldt");
                            // Only the exact text "true" sets Closed; a missing attribute or any
                            // other text leaves it false.
                            defArc.Closed = xreader.GetAttribute("closed", "http://xbrl.org/2005/xbrldt") == "true";
                            // A value that is not a number makes double.Parse throw
                            // FormatException, and the whole read fails.
                            if (xreader.GetAttribute("order") != null)
                                defArc.Order = double.Parse(xreader.GetAttribute("order"), CultureInfo.InvariantCulture);
                            defArcs.Add(defArc);
                        }
                        else if (xreader.LocalName == "loc")
                        {
                            Locator loc = new Locator();
                            loc.Href = xreader.GetAttribute("href", "http://www.w3.org/1999/xlink");
                            loc.Label = xreader.GetAttribute("label", "http://www.w3.org/1999/xlink");
                            locators.Add(loc);
                        }
                    }
                    foreach (DefinitionArc defArc in defArcs)
                    {
                        // Find returns the first locator with the label; an arc whose label has no
                        // locator keeps a null href.
                        Locator from = locators.Find(l => l.Label == defArc.FromLabel);
                        Locator to = locators.Find(l => l.Label == defArc.ToLabel);
                        if (from != null) defArc.FromHref = from.Href;
                        if (to != null) defArc.ToHref = to.Href;
                    }
                    // The root of each tree stands for the top-level parent itself: its ToHref is
                    // that parent and its Children are the arcs leaving it.
                    foreach (DefinitionArc item in defArcs)
                    {
                        // An arc starts a tree only if no arc in the link ends at its FromLabel
                        // and no root for that parent exists yet. For arcs A->B, A->C, B->D: A->B
                        // makes root A, A->C is skipped because root A exists, and B->D is skipped
                        // because A->B ends at B. A parent reached only inside a cycle never gets
                        // a root.
                        if (defArcs.Exists(p => p.ToLabel == item.FromLabel) || defLink.DefArcs.Exists(p => p.ToLabel == item.FromLabel))
                            continue;
                        DefinitionArc root = new DefinitionArc();
                        root.ArcRole = item.ArcRole;
                        root.ToHref = item.FromHref;
                        root.ToLabel = item.FromLabel;
                        // Each tree gets a fresh path list and starts at depth 0, so its direct
                        // children sit at depth 1.
                        GetDefinitionTreeRecursive(root, defArcs, new List<string>(), 0);
                        defLink.DefArcs.Add(root);
                    }
                }
            }
            xreader.Close();
            return defLinkbase;
        }

        /// <summary>
        /// Attaches copies of the arcs leaving dfArc.ToLabel, by Order and then link order, and sets
        /// their Depth; a label already on the path is not entered again, so a cycle ends the branch.
        /// </summary>
        private void GetDefinitionTreeRecursive(DefinitionArc dfArc, List<DefinitionArc> defArcs, List<string> path, int depth)
        {
            dfArc.Depth = depth;
            // path holds only the labels from the root down to this node and is trimmed on return,
            // so a concept can still appear under two different parents.
            path.Add(dfArc.ToLabel);
            foreach (DefinitionArc item in defArcs)
            {
                if (item.FromLabel == dfArc.ToLabel && !path.Contains(item.ToLabel))
                {
                    DefinitionArc child = new DefinitionArc(item);
                    GetDefinitionTreeRecursive(child, defArcs, path, depth + 1);
                    dfArc.Children.Add(child);
                }
            }
            // Enumerable.OrderBy is a stable sort, which is what keeps link order among equal
            // Orders.
            dfArc.Children = dfArc.Children.OrderBy(c => c.Order).ToList();
            path.RemoveAt(path.Count - 1);
        }
    }
}
