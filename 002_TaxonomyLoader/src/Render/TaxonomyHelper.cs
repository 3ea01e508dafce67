/*
 * Loads an XBRL taxonomy into the shared TaxonomyManaging._DTS model and turns its presentation,
 * calculation and definition links into WinForms TreeNode hierarchies. Loading runs either
 * synchronously in the constructor or on a BackgroundWorker started by LoadTaxonomy, whose
 * handlers only time and log the run. Each public Get...Tree method first stores its link role in
 * a field, then builds the top-level nodes, merges top-level nodes whose text is equal, and
 * recurses. The recursive helpers read that role field, so they only work after the matching
 * public method has set it. Node text comes from the concept's label, or from the href when the
 * label is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using FormulaClassStructure;
namespace TaxonomyLoader.Render
{
    [Serializable()]
    public class TaxonomyHelper
    {
        /// <summary>
        /// Shared lookup helper used by every tree builder for element details, labels, calculation
        /// arcs and tuple data.
        /// </summary>
        TaxonomyManaging txm = new TaxonomyManaging();
        /// <summary>
        /// Kept as a field so _bgw_DoWork can hand this same worker to TaxonomyLoading for progress
        /// reporting; each LoadTaxonomy call replaces it.
        /// </summary>
        BackgroundWorker _bgw;
        string basePath = null, uploadpath = null;
        /// <summary>
        /// dt1 is stamped just before the worker starts and dt2 when it completes; their difference
        /// is the logged load time.
        /// </summary>
        DateTime dt1, dt2;

        /// <summary>
        /// Static, so every TaxonomyHelper instance sees the same value.
        /// </summary>
        public static string language = "en";

        /// <summary>
        /// Loads the whole taxonomy at uploadpath on the calling thread before the constructor
        /// returns, passing null for both the proxy and the worker.
        /// </summary>
        public TaxonomyHelper(string basePath, string uploadpath)
        {
            this.basePath = basePath;
            this.uploadpath = uploadpath;
            TaxonomyLoading txl = new TaxonomyLoading(basePath, null, null);
            txl.LoadEntireTaxonomy(uploadpath,true,true);
        }
        /// <summary>
        /// Starts an asynchronous load and returns at once; the outcome is visible only through the
        /// debug log written by the completion handler.
        /// </summary>
        public void LoadTaxonomy(string entryPath,string downloadTaxonomyFolder, ProxySettings prxSet, Boolean LoadAllLinkbases)
        {
            // RunWorkerAsync takes a single object, so all four parameters travel to DoWork in one
            // DoTaxonomyWorkArgs.
            DoTaxonomyWorkArgs args = new DoTaxonomyWorkArgs()
            {
                entryPath = entryPath,
                downloadTaxonomyFolder = downloadTaxonomyFolder, prx = prxSet,
                LoadAllLinkbases = LoadAllLinkbases
            };
            _bgw = new BackgroundWorker();
            _bgw.DoWork += new DoWorkEventHandler(_bgw_DoWork);
            // Without this flag, a ReportProgress call made by the loader on this worker would
            // throw InvalidOperationException.
            _bgw.WorkerReportsProgress = true;
            _bgw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_bgw_RunWorkerCompleted);
            _bgw.ProgressChanged += new ProgressChangedEventHandler(_bgw_ProgressChanged);
            dt1 = DateTime.Now;
            _bgw.RunWorkerAsync(args);
        }
        void _bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on a thread-pool thread, and the argument is the DoTaxonomyWorkArgs given to
            // RunWorkerAsync. The download folder goes into the first constructor slot, the one
            // that receives basePath in the constructor above.
            DoTaxonomyWorkArgs args = e.Argument as DoTaxonomyWorkArgs;
            TaxonomyLoading txl = new TaxonomyLoading(args.downloadTaxonomyFolder, args.prx, _bgw);

            // An exception thrown here is not caught, so BackgroundWorker hands it to
            // _bgw_RunWorkerCompleted as e.Error.
            txl.LoadEntireTaxonomy(args.entryPath, args.LoadAllLinkbases, true);
            // The completion handler never reads this result value.
            e.Result = 0;
        }
        void _bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            Debug.Print("bgw -ProgressChanged");
        }
        void _bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            dt2 = DateTime.Now;
            // On failure dt2 is still set, but no timing is logged.
            if (e.Error != null)
            {
                Debug.Print("Taxonomy load failed: " + e.Error.ToString());
                return;
            }
            // Elapsed seconds use Math.Round's default round-half-to-even rule: 12.6 s logs 13 and
            // 12.5 s logs 12.
            Debug.Print("Taxonomy loaded in " + Math.Round(TimeSpan.FromTicks(dt2.Ticks - dt1.Ticks).TotalSeconds) + " seconds");
        }
        /// <summary>
        /// Link roles remembered by the public tree builders so their recursive helpers query the
        /// same link; the next call of each builder overwrites its field.
        /// </summary>
        string prsLink, calLink, dfLink;

        /// <summary>
        /// Tuple data gathered while building one presentation tree; GetPresentationTree replaces
        /// it with a new list at the start of each call.
        /// </summary>
        List<TupleChildData> tplChildForPrsLink = null;

        /// <summary>
        /// Bundles the LoadTaxonomy parameters into the one object that BackgroundWorker passes to
        /// DoWork.
        /// </summary>
        private class DoTaxonomyWorkArgs
        {
            public string entryPath;
            public string downloadTaxonomyFolder;
            public ProxySettings prx;
            public bool LoadAllLinkbases;
        }

        /// <summary>
        /// Builds the tree for one presentation link role. Each root arc gets a node labelled with
        /// its parent concept's standard label. When two root arcs share a parent label, for
        /// example A→B and A→C, the second reuses the first node, so B and C end up under one A
        /// node and that node keeps the first arc as its Tag. Tuple data found along the way is
        /// handed back through tpls.
        /// </summary>
        public TreeNode GetPresentationTree(string prsLink, ref List<TupleChildData> tpls)
        {
            this.prsLink = prsLink;
            TreeNode trn = new TreeNode();
            trn.Text = prsLink;
            tplChildForPrsLink = new List<TupleChildData>();
            List<PresentationArc> trs = GetPresentationArcs(prsLink, "");
            foreach (PresentationArc pr in trs)
            {
                TreeNode trn2 = new TreeNode();
                SetDefCalLabelArc(ref trn2, pr.FromHref, "http://www.xbrl.org/2003/role/label");
                trn2.Tag = pr;

                // Matching is by displayed text, so two different concepts with equal labels also
                // share one top-level node.
                bool nodeFound = true;
                foreach (TreeNode trn4 in trn.Nodes)
                {
                    if (trn4.Text == trn2.Text)
                    {
                        trn2 = trn4;
                        nodeFound = false;
                        break;
                    }
                }

                if (nodeFound)
                    trn.Nodes.Add(trn2);

                // The recursion also runs for a reused node, placing this arc's target under it.
                GetPresentationTreeRecursive(pr, ref trn2);
            }
            tpls = tplChildForPrsLink;
            return trn;
        }

        /// <summary>
        /// Searches linkbases in order and returns arcs only from the first link whose role equals
        /// prsLink; later links with the same role are ignored. With an empty from it returns root
        /// arcs, meaning those whose FromHref is no arc's ToHref. Otherwise it returns the arcs
        /// leaving the concept at from. An unknown role gives an empty list.
        /// </summary>
        public List<PresentationArc> GetPresentationArcs(string prsLink, string from)
        {
            List<PresentationArc> trs = new List<PresentationArc>();
            foreach (PresentationLinkbase prl in TaxonomyManaging._DTS.PresentationLinkbases)
            {
                foreach (PresentationLink pr in prl.PresentationLinks)
                {
                    if (pr.Role == prsLink)
                    {
                        // Flattening lets every parent/child pair in the link be compared
                        // directly; pairs are keyed by their xlink from/to labels.
                        List<PresentationArc> arcs = GetFlatArcs(pr.PresArcs, a => a.Children, a => a.FromLabel + "|" + a.ToLabel);
                        foreach (PresentationArc pr3 in arcs)
                        {
                            if (from == "")
                            {
                                bool flag = true;
                                // Example: given arcs A→B and B→C, B→C is not a root because B is
                                // the ToHref of A→B, so only A→B is returned.
                                foreach (PresentationArc pr5 in arcs)
                                {
                                    if (pr5.ToHref == pr3.FromHref)
                                        flag = false;
                                }
                                if (flag)
                                    trs.Add(pr3);
                            }
                            else if (pr3.FromHref == from)
                            {
                                trs.Add(pr3);
                            }
                        }

                        // List.Sort relies on PresentationArc's own comparison; the definition
                        // lookup below leaves its arcs in flattened order.
                        trs.Sort();
                        return trs;
                    }
                }
            }
            return trs;
        }

        /// <summary>
        /// Adds prArc's target concept under trn, labelled with the arc's preferred label role, or
        /// with the standard label when none is set. It then expands the arcs leaving that concept.
        /// A tuple concept is not added as a node and its subtree is not followed; its tuple child
        /// data goes into tplChildForPrsLink instead. Each node is attached to its parent only
        /// after its own children are built.
        /// </summary>
        private void GetPresentationTreeRecursive(PresentationArc prArc, ref TreeNode trn)
        {
            TreeNode trn3 = new TreeNode();
            SetDefCalLabelArc(ref trn3, prArc.ToHref, prArc.PreferredLabel ?? "http://www.xbrl.org/2003/role/label");
            trn3.Tag = prArc;
            XsdElement xe = txm.GetElementDetailByHref(prArc.ToHref);
            // SchemaClass stores the substitution group in namespace:name form, which is why it is
            // compared with this full string.
            if (xe.SubstitutionGroup == "http://www.xbrl.org/2003/instance:tuple")
            {
                tplChildForPrsLink.Add(txm.GetTupleChildDataByHref(prArc.ToHref));
                return;
            }
            // Each level rescans the link through GetPresentationArcs, using the prsLink stored by
            // GetPresentationTree.
            List<PresentationArc> trs = GetPresentationArcs(prsLink, prArc.ToHref);
            foreach (PresentationArc pr in trs)
            {
                GetPresentationTreeRecursive(pr, ref trn3);
            }
            trn.Nodes.Add(trn3);
        }

        /// <summary>
        /// Builds the tree for one calculation link role. The children of the arcs returned by
        /// GetCalculationArcs become the top level, parents are merged by label text as in
        /// GetPresentationTree, and each arc is expanded through GetCalculationTreeRecursive.
        /// </summary>
        public TreeNode GetCalculationTree(string calLink)
        {
            this.calLink = calLink;
            TreeNode trn = new TreeNode();
            trn.Text = calLink;

            List<CalculationArc> trs = txm.GetCalculationArcs(calLink).SelectMany(r => r.Children).ToList();
            foreach (CalculationArc pr in trs)
            {
                TreeNode trn2 = new TreeNode();
                SetDefCalLabelArc(ref trn2, pr.FromHref, "http://www.xbrl.org/2003/role/label");
                trn2.Tag = pr;

                bool nodeFound = true;
                foreach (TreeNode trn4 in trn.Nodes)
                {
                    if (trn4.Text == trn2.Text)
                    {
                        trn2 = trn4;
                        nodeFound = false;
                        break;
                    }
                }

                if (nodeFound)
                    trn.Nodes.Add(trn2);

                GetCalculationTreeRecursive(pr, ref trn2);
            }
            return trn;
        }

        /// <summary>
        /// Adds calArc's target under trn with its standard label and expands the arcs leaving that
        /// concept in the stored calLink; tuples get no special handling here.
        /// </summary>
        private void GetCalculationTreeRecursive(CalculationArc calArc, ref TreeNode trn)
        {
            TreeNode trn3 = new TreeNode();
            SetDefCalLabelArc(ref trn3, calArc.ToHref, "http://www.xbrl.org/2003/role/label");
            trn3.Tag = calArc;
            List<CalculationArc> trs = txm.GetCalculationArcs(calLink, calArc.ToHref);
            foreach (CalculationArc pr in trs)
            {
                GetCalculationTreeRecursive(pr, ref trn3);
            }
            trn.Nodes.Add(trn3);
        }

        /// <summary>
        /// Builds the tree for one definition link role in the same way as GetPresentationTree, but
        /// without collecting tuple data.
        /// </summary>
        public TreeNode GetDefinitionTree(string dfLink)
        {
            this.dfLink = dfLink;
            TreeNode trn = new TreeNode();
            trn.Text = dfLink;

            List<DefinitionArc> trs = GetDefinitionArcs(dfLink, "");
            foreach (DefinitionArc pr in trs)
            {
                TreeNode trn2 = new TreeNode();
                SetDefCalLabelArc(ref trn2, pr.FromHref, "http://www.xbrl.org/2003/role/label");
                trn2.Tag = pr;

                bool nodeFound = true;
                foreach (TreeNode trn4 in trn.Nodes)
                {
                    if (trn4.Text == trn2.Text)
                    {
                        trn2 = trn4;
                        nodeFound = false;
                        break;
                    }
                }

                if (nodeFound)
                    trn.Nodes.Add(trn2);

                GetDefinitionTreeRecursive(pr, ref trn2);
            }
            return trn;
        }

        /// <summary>
        /// Same lookup as GetPresentationArcs, for definition links: only the first link with the
        /// role is used, root arcs are returned when from is empty, and otherwise the arcs leaving
        /// from; the result keeps flattened depth-first order.
        /// </summary>
        public List<DefinitionArc> GetDefinitionArcs(string dfLink, string from)
        {
            List<DefinitionArc> trs = new List<DefinitionArc>();
            foreach (DefinitionLinkbase dfl in TaxonomyManaging._DTS.DefinitionLinkbases)
            {
                foreach (DefinitionLink df in dfl.DefinitionLinks)
                {
                    if (df.Role == dfLink)
                    {
                        List<DefinitionArc> arcs = GetFlatArcs(df.DefArcs, a => a.Children, a => a.FromLabel + "|" + a.ToLabel);
                        foreach (DefinitionArc pr3 in arcs)
                        {
                            if (from == "")
                            {
                                bool flag = true;
                                foreach (DefinitionArc pr5 in arcs)
                                {
                                    if (pr5.ToHref == pr3.FromHref)
                                        flag = false;
                                }
                                if (flag)
                                    trs.Add(pr3);
                            }
                            else if (pr3.FromHref == from)
                            {
                                trs.Add(pr3);
                            }
                        }
                        return trs;
                    }
                }
            }
            return trs;
        }

        /// <summary>
        /// The arcs of a link's trees as one flat list, each from/to pair once; the synthetic roots
        /// the loader puts on top of each tree are left out.
        /// </summary>
        private static List<T> GetFlatArcs<T>(List<T> roots, Func<T, List<T>> children, Func<T, string> key)
        {
            // Arcs are visited depth-first in document order, because pushing children in reverse
            // leaves the first child on top. Example: a root R with children A and B, where A has
            // child C, yields A, C, B. A from/to pair seen again is skipped along with its
            // subtree, so a repeated branch is listed once.
            List<T> arcs = new List<T>();
            List<string> keys = new List<string>();
            Stack<T> open = new Stack<T>(roots.SelectMany(children).Reverse());
            while (open.Count > 0)
            {
                T arc = open.Pop();
                if (keys.Contains(key(arc)))
                    continue;
                keys.Add(key(arc));
                arcs.Add(arc);
                foreach (T child in Enumerable.Reverse(children(arc)))
                    open.Push(child);
            }
            return arcs;
        }

        /// <summary>
        /// Mirrors GetPresentationTreeRecursive for definition arcs, using the stored dfLink and
        /// always the standard label role.
        /// </summary>
        private void GetDefinitionTreeRecursive(DefinitionArc dfArc, ref TreeNode trn)
        {
            TreeNode trn3 = new TreeNode();
            SetDefCalLabelArc(ref trn3, dfArc.ToHref, "http://www.xbrl.org/2003/role/label");
            trn3.Tag = dfArc;
            List<DefinitionArc> trs = GetDefinitionArcs(dfLink, dfArc.ToHref);
            foreach (DefinitionArc pr in trs)
            {
                GetDefinitionTreeRecursive(pr, ref trn3);
            }
            trn.Nodes.Add(trn3);
        }




        /// <summary>
        /// Sets the node text to the concept's label for labelRole, or to the href itself when the
        /// lookup returns an empty string, so unlabelled concepts still show identifying text.
        /// </summary>
        private void SetDefCalLabelArc(ref TreeNode trn3, string href, string labelRole)
        {
            trn3.Text = txm.GetLabelValue(href, labelRole, null);
            if (trn3.Text == "")
                trn3.Text = href;
        }
        /// <summary>
        /// Same label-or-href fallback for a GenNode, written into its PresentationLink property.
        /// </summary>
        private void SetDefCalLabelArc(ref GenNode trn3, string href, string labelRole)
        {
            trn3.PresentationLink = txm.GetLabelValue(href, labelRole, null);
            if (trn3.PresentationLink == "")
                trn3.PresentationLink = href;
        }
    }
}
