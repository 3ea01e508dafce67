/*
 * Reads a calculation linkbase XML file into a CalculationLinkbase object, and writes calculation
 * links back out as linkbase text. ReadCalculationLinkbase streams the file with one XmlReader and
 * collects roleRef entries and, for each calculationLink, its loc and calculationArc elements. It
 * then resolves arc labels to locator hrefs and rebuilds the flat arc list as trees through
 * GetCalculationArcs and GetCalculationTreeRecursive. WriteCalculationLinkbase goes the other way:
 * it filters each link's arcs, derives locators from them, records role types in the caller's list
 * and assembles the markup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TaxonomyLoader
{
    /// <summary>
    /// Has no fields, so the reader and writer methods work only on their arguments and locals.
    /// </summary>
    public class CalculationClasses
    {
        /// <summary>
        /// Returns every roleRef and every non-empty calculationLink in the file, in document
        /// order. Elements are matched by local name and the linkbase namespace, so any prefix is
        /// accepted. A malformed file, or a calculationArc without weight, makes XmlReader or
        /// double.Parse throw.
        /// </summary>
        public CalculationLinkbase ReadCalculationLinkbase(string path)
        {
            CalculationLinkbase calLibk = new CalculationLinkbase();
            calLibk.CalculationLinks = new List<CalculationLink>();
            calLibk.Roles = new List<RoleRef>();
            XmlReader xreader = XmlReader.Create(path);
            while (xreader.Read())
            {
                if ((xreader.LocalName == "roleRef") && (xreader.NamespaceURI == "http://www.xbrl.org/2003/linkbase"))
                {
                    RoleRef role = new RoleRef();
                    if (xreader.GetAttribute("href", "http://www.w3.org/1999/xlink") != null) role.Href = xreader.GetAttribute("href", "http://www.w3.org/1999/xlink");
                    if (xreader.GetAttribute("roleURI") != null) role.RoleUri = xreader.GetAttribute("roleURI");
                    calLibk.Roles.Add(role);
                }
                else if ((xreader.LocalName == "calculationLink") && (xreader.NamespaceURI == "http://www.xbrl.org/2003/linkbase"))
                {
                    CalculationLink calLink = new CalculationLink();
                    if (xreader.GetAttribute("role", "http://www.w3.org/1999/xlink") != null) calLink.Role = xreader.GetAttribute("role", "http://www.w3.org/1999/xlink");
                    if (xreader.GetAttribute("title", "http://www.w3.org/1999/xlink") != null) calLink.Title = xreader.GetAttribute("title", "http://www.w3.org/1999/xlink");
                    // An empty calculationLink element is skipped entirely, so it never reaches
                    // CalculationLinks and its role is dropped.
                    if (xreader.IsEmptyElement) continue; // no children simply return
                    List<Locator> locators = new List<Locator>();
                    List<CalculationArc> calArcs = new List<CalculationArc>();
                    // This inner loop advances the same reader as the outer loop, so after the
                    // break the outer loop resumes past the closing tag of this link.
                    while (xreader.Read())
                    {
                        if ((xreader.NodeType == XmlNodeType.Element) && (xreader.LocalName == "calculationArc") && (xreader.NamespaceURI == "http://www.xbrl.org/2003/linkbase"))
                        {
                            CalculationArc calArc = new CalculationArc();
                            calArc.ArcRole = xreader.GetAttribute("arcrole", "http://www.w3.org/1999/xlink");
                            calArc.FromLabel = xreader.GetAttribute("from", "http://www.w3.org/1999/xlink");
                            calArc.ToLabel = xreader.GetAttribute("to", "http://www.w3.org/1999/xlink");
                            // The weight attribute is required, since a missing one makes
                            // double.Parse throw. Parsing uses the invariant culture.
                            calArc.Weight = double.Parse(xreader.GetAttribute("weight"), CultureInfo.InvariantCulture);
                            // order and priority are optional and keep their default when absent;
                            // like weight they parse with the invariant culture, so a value such
                            // as 1.5 reads the same under any machine locale.
                            if (xreader.GetAttribute("order") != null) calArc.Order = double.Parse(xreader.GetAttribute("order"), CultureInfo.InvariantCulture);
                            if (xreader.GetAttribute("priority") != null) calArc.Priority = double.Parse(xreader.GetAttribute("priority"), CultureInfo.InvariantCulture);
                            if (xreader.GetAttribute("show", "http://www.w3.org/1999/xlink") != null) calArc.Show = xreader.GetAttribute("show", "http://www.w3.org/1999/xlink");
                            if (xreader.GetAttribute("title", "http://www.w3.org/1999/xlink") != null) calArc.Title = xreader.GetAttribute("title", "http://www.w3.org/1999/xlink");
                            if (xreader.GetAttribute("use") != null) calArc.Use = xreader.GetAttribute("use");
                            calArcs.Add(calArc);
                        }
                        else if ((xreader.NodeType == XmlNodeType.Element) && (xreader.LocalName == "loc") && (xreader.NamespaceURI == "http://www.xbrl.org/2003/linkbase"))
                        {
                            Locator loc = new Locator();
                            loc.Href = xreader.GetAttribute("href", "http://www.w3.org/1999/xlink");
                            loc.Label = xreader.GetAttribute("label", "http://www.w3.org/1999/xlink");
                            locators.Add(loc);
                        }
                        else if ((xreader.LocalName == "calculationLink") && (xreader.NamespaceURI == "http://www.xbrl.org/2003/linkbase"))
                        {
                            break;
                        }
                    }
                    //Iterating over calculation arc and populating from and to href
                    for (int i = 0; i < calArcs.Count; i++)
                    {
                        // Each arc scans the locators for its from and to labels and stops once
                        // both are resolved. Because of the else-if, one locator fills only one
                        // side, and a label with no matching locator leaves that href unset.
                        bool fromFound = false, toFound = false;
                        foreach (Locator loc in locators)
                        {
                            if (calArcs[i].FromLabel == loc.Label)
                            {
                                calArcs[i].FromHref = loc.Href;
                                fromFound = true;
                            }
                            else if (calArcs[i].ToLabel == loc.Label)
                            {
                                calArcs[i].ToHref = loc.Href;
                                toFound = true;
                            }
                            if ((fromFound) && (toFound))
                            {
                                break;
                            }
                        }
                    }
                    // The arcs are rebuilt as trees. GetCalculationArcs with an empty label
                    // returns the arcs whose FromLabel is no arc's ToLabel, the tops of the
                    // summations. For each distinct top label a new node is made whose To side is
                    // that label, and its children are then filled recursively. Example: arcs
                    // A->B, A->C and B->D give roots A->B and A->C, one node with ToLabel A,
                    // children A->B and A->C, and B->D under A->B.
                    List<CalculationArc> returnCalArcs = new List<CalculationArc>();

                    List<CalculationArc> firstCalArcs = GetCalculationArcs(ref calArcs, "");
                    //Create the not tagged element which is sum of all firstCalArcs from and to label href
                    foreach (CalculationArc item in firstCalArcs)
                    {
                        CalculationArc nt_item = new CalculationArc();
                        nt_item.ToHref = item.FromHref;
                        nt_item.ArcRole = item.ArcRole;
                        nt_item.ToLabel = item.FromLabel;
                        // One node is kept per top label, because a parent with several children
                        // appears once per child among firstCalArcs.
                        bool toAdd = true;
                        foreach (CalculationArc ca in returnCalArcs)
                        {
                            if (ca.ToLabel == nt_item.ToLabel)
                            {
                                toAdd = false;
                                break;
                            }
                        }
                        if (toAdd)
                        {
                            GetCalculationTreeRecursive(ref nt_item, ref calArcs);
                            returnCalArcs.Add(nt_item);
                        }
                    }


                    // Only the synthetic top nodes sit directly in CalcArcs; every arc reachable
                    // from a top label hangs below them in Children.
                    calLink.CalcArcs = returnCalArcs;
                    calLibk.CalculationLinks.Add(calLink);
                }
            }

            xreader.Close();
            return calLibk;
        }


        /// <summary>
        /// Fills caArc.Children with the arcs leaving caArc's ToLabel, filling each of them the
        /// same way first, so the subtree is built depth first. Recursion stops at labels that no
        /// arc starts from.
        /// </summary>
        private void GetCalculationTreeRecursive(ref CalculationArc caArc, ref List<CalculationArc> calArcs)
        {
            List<CalculationArc> children = GetCalculationArcs(ref calArcs, caArc.ToLabel);
            for (int i = 0; i < children.Count; i++)
            {
                CalculationArc item = children[i];
                GetCalculationTreeRecursive(ref item, ref calArcs);
                caArc.Children.Add(children[i]);
            }
        }

        /// <summary>
        /// With an empty fromLabel, returns the arcs whose FromLabel matches no arc's ToLabel,
        /// which are the roots; otherwise returns the arcs that start at fromLabel. Each hit is
        /// added as a new CalculationArc built from the matching one, and the list is sorted by
        /// CalculationArc's default ordering before return.
        /// </summary>
        private List<CalculationArc> GetCalculationArcs(ref List<CalculationArc> caArcs, string fromLabel)
        {
            List<CalculationArc> returnVal = new List<CalculationArc>();
            foreach (CalculationArc item in caArcs)
            {
                if (fromLabel == "")
                {
                    bool toAdd = true;
                    foreach (CalculationArc ca in caArcs)
                    {
                        if (ca.ToLabel == item.FromLabel)
                        {
                            toAdd = false;
                            break;
                        }
                    }
                    if (toAdd)
                    {
                        CalculationArc ca_item = new CalculationArc(item);
                        returnVal.Add(ca_item);
                    }
                }
                else if (item.FromLabel == fromLabel)
                {
                    CalculationArc ca_item = new CalculationArc(item);
                    returnVal.Add(ca_item);
                }
            }
            returnVal.Sort();
            return returnVal;
        }

        /// <summary>
        /// Builds the full calculation linkbase text for the given links and changes its inputs
        /// along the way. Each link's CalcArcs is filtered in place, and roleTyps gains or updates
        /// a RoleType for each link role.
        /// </summary>
        public static string WriteCalculationLinkbase(ref List<RoleType> roleTyps, List<CalculationLink> CaLinks, string extSchFilNam)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            xml.Append("<!--  Calculation Linkbase Generated by Northwind Filer Tool  -->");
            xml.Append("<linkbase xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.xbrl.org/2003/linkbase http://www.xbrl.org/2003/xbrl-linkbase-2003-12-31.xsd\" xmlns=\"http://www.xbrl.org/2003/linkbase\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" xmlns:xbrli=\"http://www.xbrl.org/2003/instance\" xmlns:xbrldt=\"http://xbrl.org/2005/xbrldt\" >");
            List<RoleRef> roleRefs = new List<RoleRef>();
            // Each link's markup is buffered here so that all roleRef elements are written before
            // every calculationLink.
            List<string> calLinkKeyVal = new List<string>();
            foreach (CalculationLink Calink in CaLinks)
            {
                RoleRef rRef = new RoleRef();
                rRef.RoleUri = Calink.Role;
                // The roleRef points at extSchFilNam#Title. When a RoleType is created below, its
                // Id is also Title, so the fragment names it.
                rRef.Href = extSchFilNam + "#" + Calink.Title;
                roleRefs.Add(rRef);
                bool toAdd = true;
                // A RoleType with the same URI is reused and marked as used on calculationLink.
                // Otherwise a new one is added with Title as both Id and Definition.
                foreach (RoleType rTyp in roleTyps)
                {
                    if (rTyp.RoleUri == rRef.RoleUri)
                    {
                        rTyp.UsedOn.Add("link:calculationLink");
                        toAdd = false;
                        break;
                    }
                }
                if (toAdd)
                {
                    RoleType rTyp = new RoleType();
                    rTyp.Id = Calink.Title;
                    rTyp.RoleUri = rRef.RoleUri;
                    rTyp.Definition = Calink.Title;
                    rTyp.UsedOn.Add("link:calculationLink");
                    roleTyps.Add(rTyp);
                }

                StringBuilder callinkKey = new StringBuilder();
                callinkKey.Append("<calculationLink xlink:type=\"extended\" xlink:role=\"" + Calink.Role + "\">");
                callinkKey.Append(Environment.NewLine);
                // Removes arcs that point to themselves, by same href or same label. For each kept
                // arc it also removes any later arc with the same from and to labels, so the first
                // duplicate survives. Indexes step back after each RemoveAt so that no element is
                // skipped.
                for (int i = 0; i < Calink.CalcArcs.Count; i++)
                {
                    if ((Calink.CalcArcs[i].FromHref == Calink.CalcArcs[i].ToHref) || (Calink.CalcArcs[i].FromLabel == Calink.CalcArcs[i].ToLabel))
                    {
                        Calink.CalcArcs.RemoveAt(i);
                        i--;
                        continue;
                    }
                    for (int j = i + 1; j < Calink.CalcArcs.Count; j++)
                    {
                        if ((Calink.CalcArcs[i].FromLabel == Calink.CalcArcs[j].FromLabel) && (Calink.CalcArcs[i].ToLabel == Calink.CalcArcs[j].ToLabel))
                        {
                            Calink.CalcArcs.RemoveAt(j);
                            j--;
                            continue;
                        }
                    }
                }
                // Locators come from the filtered arcs, so a concept used only by removed arcs
                // gets no loc element.
                List<Locator> locLst = CreateLocatorFromCalculationArc(Calink.CalcArcs);
                callinkKey.Append(Locator.GetString(locLst));
                callinkKey.Append(CalculationArc.GetString(Calink.CalcArcs));
                callinkKey.Append("</calculationLink>");
                callinkKey.Append(Environment.NewLine);
                calLinkKeyVal.Add(callinkKey.ToString());
            }
            xml.Append(RoleRef.GetString(roleRefs));
            foreach (string item in calLinkKeyVal)
            {
                xml.Append(item);
            }
            xml.Append("</linkbase>");
            return xml.ToString();
        }

        /// <summary>
        /// Makes one Locator per distinct label across the from and to sides of all arcs, in
        /// first-seen order. When a label recurs, the href from its first appearance is kept.
        /// Example: arcs A-&gt;B and B-&gt;C give locators A, B, C.
        /// </summary>
        private static List<Locator> CreateLocatorFromCalculationArc(List<CalculationArc> list)
        {
            List<Locator> locLst = new List<Locator>();
            for (int i = 0; i < list.Count; i++)
            {
                CalculationArc item = list[i];
                Locator Fromloc = new Locator() { Href = item.FromHref, Label = item.FromLabel };
                bool toAdd = true;
                foreach (Locator l in locLst)
                {
                    if (l.Label == Fromloc.Label)
                    {
                        toAdd = false;
                        break;
                    }
                }
                if (toAdd) locLst.Add(Fromloc);

                Locator toloc = new Locator() { Href = item.ToHref, Label = item.ToLabel };
                toAdd = true;
                foreach (Locator l in locLst)
                {
                    if (l.Label == toloc.Label)
                    {
                        toAdd = false;
                        break;
                    }
                }
                if (toAdd) locLst.Add(toloc);
            }
            return locLst;
        }

    }
}
