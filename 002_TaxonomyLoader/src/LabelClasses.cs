/*
 * Reads a label linkbase file with a forward-only XmlReader into a LabelLinkbase, with one
 * LabelLink per labelLink element. Inside each link it collects arcs, locators and label
 * resources, then joins them. Each arc's from label is replaced by the matching locator's href,
 * and the label resources named by its to label are copied onto the arc. Reading and joining
 * happen per link, so labels and locators are matched only within the same labelLink.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace TaxonomyLoader
{
    public class LabelClasses
    {
        /// <summary>
        /// path is passed to XmlReader.Create. A file without labelLink elements yields a linkbase
        /// whose LabelLinks list is empty.
        /// </summary>
        public LabelLinkbase ReadLabelLinkbase(string path)
        {
            LabelLinkbase llb = new LabelLinkbase();
            llb.LabelLinks = new List<LabelLink>();

            XmlReader r = XmlReader.Create(path);

            while (r.Read())
            {
                if (r.LocalName == "labelLink" && r.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                {
                    LabelLink ll = new LabelLink();

                    List<Locator> lctr = new List<Locator>();
                    List<LabelArc> llArc = new List<LabelArc>();
                    List<LabelNode> lln = new List<LabelNode>();

                    // This inner loop shares the reader with the outer one and runs until the next
                    // labelLink node, normally the link's end tag, so the outer loop resumes after
                    // the finished link.
                    while (r.Read())
                    {
                        if (r.NodeType == XmlNodeType.Element && r.LocalName == "labelArc" && r.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                        {
                            LabelArc la = new LabelArc();
                            la.ArcRole = r.GetAttribute("arcrole", "http://www.w3.org/1999/xlink");
                            la.FromHref = r.GetAttribute("from", "http://www.w3.org/1999/xlink");
                            la.To = r.GetAttribute("to", "http://www.w3.org/1999/xlink");
                            llArc.Add(la);
                        }
                        else if (r.NodeType == XmlNodeType.Element && r.LocalName == "loc" && r.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                        {
                            Locator loc = new Locator();
                            loc.Href = r.GetAttribute("href", "http://www.w3.org/1999/xlink");
                            loc.Label = r.GetAttribute("label", "http://www.w3.org/1999/xlink");
                            lctr.Add(loc);
                        }
                        else if (r.LocalName == "label" && r.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                        {
                            LabelNode ln = new LabelNode();
                            ln.Label = r.GetAttribute("label", "http://www.w3.org/1999/xlink");
                            if (r.GetAttribute("id") != null)
                                ln.Id = r.GetAttribute("id");
                            if (r.GetAttribute("xml:lang") != null)
                                ln.Language = r.GetAttribute("xml:lang");
                            else
                                ln.Language = "en";
                            if (r.GetAttribute("role", "http://www.w3.org/1999/xlink") != null)
                                ln.Role = r.GetAttribute("role", "http://www.w3.org/1999/xlink");
                            else
                                ln.Role = "http://www.xbrl.org/2003/role/label";
                            // ReadString consumes the element's text content, so LabelValue holds
                            // the label text itself.
                            ln.LabelValue = r.ReadString();
                            lln.Add(ln);
                        }
                        else if (r.LocalName == "labelLink" && r.NamespaceURI == "http://www.xbrl.org/2003/linkbase")
                        {
                            break;
                        }
                    }

                    List<LabelArc> newLabs = new List<LabelArc>();

                    // An arc whose to label matches no label resource is kept with null Id,
                    // LabelValue, Language and Role.
                    for (int i = 0; i < llArc.Count; i++)
                    {
                        bool flg;
                        foreach (Locator l in lctr)
                        {
                            // The first locator with the same xlink:label wins. If none matches,
                            // FromHref keeps the raw label string.
                            if (l.Label == llArc[i].FromHref)
                            {
                                llArc[i].FromHref = l.Href;
                                break;
                            }
                        }

                        // flg marks whether this arc has been filled yet. The first matching label
                        // resource goes onto the arc itself, and each further one becomes a new
                        // arc with the same arcrole, from and to. For example, to="lbl_x" matching
                        // an English and a German label gives two arcs.
                        flg = true;
                        foreach (LabelNode ln1 in lln)
                        {
                            if (ln1.Label == llArc[i].To)
                            {
                                if (flg)
                                {
                                    llArc[i].Id = ln1.Id;
                                    llArc[i].LabelValue = ln1.LabelValue;
                                    llArc[i].Language = ln1.Language;
                                    llArc[i].Role = ln1.Role;
                                    flg = false;
                                }
                                else
                                {
                                    LabelArc l2 = new LabelArc();
                                    l2.ArcRole = llArc[i].ArcRole;
                                    l2.FromHref = llArc[i].FromHref;
                                    l2.To = llArc[i].To;
                                    l2.Id = ln1.Id;
                                    l2.LabelValue = ln1.LabelValue;
                                    l2.Language = ln1.Language;
                                    l2.Role = ln1.Role;
                                    newLabs.Add(l2);
                                }
                            }
                        }
                    }

                    // The extra arcs are collected separately and added after the loop, so the
                    // loop does not walk them, and they appear after all the original arcs.
                    llArc.AddRange(newLabs);
                    ll.LabArcs = llArc;
                    llb.LabelLinks.Add(ll);
                }
            }

            // The reader is closed here, after the whole file has been read.
            r.Close();
            return llb;
        }
    }
}
