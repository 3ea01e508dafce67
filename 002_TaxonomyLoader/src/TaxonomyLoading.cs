using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Xml;

namespace TaxonomyLoader
{
    /// <summary>
    /// Discovers the taxonomy reachable from an entry schema (imports, linkbaseRefs and the
    /// schemas that linkbases point to) and fills TaxonomyManaging._DTS through the readers of
    /// this library. Everything is read from local files: a location given as a URL is looked up
    /// by its file name under basePath, or under the entry schema's folder when basePath is null.
    /// </summary>
    public class TaxonomyLoading
    {
        /// <summary>
        /// File name of every schema loaded, mapped to its path relative to the base folder
        /// with '/' separators.
        /// </summary>
        public static Dictionary<string, string> SchemaNameRelPaths = new Dictionary<string, string>();
        public TaxonomyManaging txm1;

        string basePath;
        ProxySettings prx;
        BackgroundWorker bgw;
        DTS dts;
        bool loadAllLinkbases, followImports;
        List<string> loadedFiles;
        string[] localFiles;

        public TaxonomyLoading(string basePath, ProxySettings prx, BackgroundWorker bgw)
        {
            this.basePath = basePath;
            this.prx = prx;
            this.bgw = bgw;
        }

        /// <summary>
        /// Loads the entry schema. With loadAllLinkbases false only label linkbases are read;
        /// with followImports false only the entry schema and its own linkbases are read.
        /// </summary>
        public void LoadEntireTaxonomy(string entryPath, bool loadAllLinkbases, bool followImports)
        {
            this.loadAllLinkbases = loadAllLinkbases;
            this.followImports = followImports;
            string entryFile = Path.GetFullPath(ToLocalPath(entryPath));
            string root = basePath == null ? Path.GetDirectoryName(entryFile) : Path.GetFullPath(ToLocalPath(basePath));
            localFiles = Directory.Exists(root) ? Directory.GetFiles(root, "*", SearchOption.AllDirectories) : new string[0];
            loadedFiles = new List<string>();
            SchemaNameRelPaths.Clear();
            dts = new DTS();
            dts.EntryPath = entryPath;

            LoadSchema(entryFile, root);

            foreach (XsdSchema xs in dts.XsdSchemas)
            {
                LabelLinkbaseData lbd = new LabelLinkbaseData();
                lbd.xsdFileName = xs.FileName;
                lbd.LabelArcs = dts.LabelLinkbases.SelectMany(l => l.LabelLinks).SelectMany(l => l.LabArcs).Where(a => a.FromHref != null && a.FromHref.Split('#')[0] == xs.FileName).ToList();
                if (lbd.LabelArcs.Count > 0)
                    dts.LabelLinkbaseData.Add(lbd);
                foreach (XsdElement xe in xs.Elements)
                {
                    if (xe.TupleChildren != null)
                        dts.TplData.Add(GetTupleChildData(xs, xe, null, null, new List<XsdElement>()));
                }
            }

            TaxonomyManaging._DTS = dts;
            txm1 = new TaxonomyManaging();
        }

        private void LoadSchema(string path, string root)
        {
            if (loadedFiles.Contains(path))
                return;
            loadedFiles.Add(path);
            ReportProgress(path);
            XsdSchema xs = new SchemaClass().ReadSchema(path);
            xs.FileName = Path.GetFileName(path);
            dts.XsdSchemas.Add(xs);
            if (!SchemaNameRelPaths.ContainsKey(xs.FileName))
                SchemaNameRelPaths.Add(xs.FileName, GetRelativePath(root, path));

            string dir = Path.GetDirectoryName(path);
            foreach (LinkbaseRef lr in xs.LinkbaseRefs)
            {
                string lbPath = Resolve(lr.Href, dir);
                if (lbPath != null)
                    LoadLinkbase(lbPath, root);
            }
            if (!followImports)
                return;
            foreach (Import imp in xs.Imports)
            {
                string impPath = Resolve(imp.ImpSchLoc, dir);
                if (impPath != null)
                    LoadSchema(impPath, root);
            }
        }

        /// <summary>
        /// A linkbase file may hold links of several kinds; each reader that applies reads it.
        /// The schemas its locators and role references point to are loaded as well.
        /// </summary>
        private void LoadLinkbase(string path, string root)
        {
            if (loadedFiles.Contains(path))
                return;
            loadedFiles.Add(path);
            ReportProgress(path);
            List<string> linkNames = new List<string>();
            List<string> hrefs = new List<string>();
            using (XmlReader r = XmlReader.Create(path))
            {
                while (r.Read())
                {
                    if (r.NodeType != XmlNodeType.Element)
                        continue;
                    if (r.NamespaceURI == "http://www.xbrl.org/2003/linkbase" && r.LocalName.EndsWith("Link") && !linkNames.Contains(r.LocalName))
                        linkNames.Add(r.LocalName);
                    string href = r.GetAttribute("href", "http://www.w3.org/1999/xlink");
                    if (href != null && !hrefs.Contains(href.Split('#')[0]))
                        hrefs.Add(href.Split('#')[0]);
                }
            }
            string fileName = Path.GetFileName(path);
            if (linkNames.Contains("labelLink"))
            {
                LabelLinkbase llb = new LabelClasses().ReadLabelLinkbase(path);
                llb.FileName = fileName;
                foreach (LabelArc la in llb.LabelLinks.SelectMany(l => l.LabArcs))
                    la.FromHref = ShortHref(la.FromHref);
                dts.LabelLinkbases.Add(llb);
            }
            if (loadAllLinkbases && linkNames.Contains("presentationLink"))
            {
                PresentationLinkbase plb = new PresentationClasses().ReadPresentationLinkbase(path);
                plb.FileName = fileName;
                plb.Roles.ForEach(r => r.Href = ShortHref(r.Href));
                foreach (PresentationLink pl in plb.PresentationLinks)
                    ShortHrefs(pl.PresArcs, a => a.Children, a => { a.FromHref = ShortHref(a.FromHref); a.ToHref = ShortHref(a.ToHref); });
                dts.PresentationLinkbases.Add(plb);
            }
            if (loadAllLinkbases && linkNames.Contains("calculationLink"))
            {
                CalculationLinkbase clb = new CalculationClasses().ReadCalculationLinkbase(path);
                clb.FileName = fileName;
                clb.Roles.ForEach(r => r.Href = ShortHref(r.Href));
                foreach (CalculationLink cl in clb.CalculationLinks)
                    ShortHrefs(cl.CalcArcs, a => a.Children, a => { a.FromHref = ShortHref(a.FromHref); a.ToHref = ShortHref(a.ToHref); });
                dts.CalculationLinkbases.Add(clb);
            }
            if (loadAllLinkbases && linkNames.Contains("definitionLink"))
            {
                DefinitionLinkbase dlb = new DefinitionClasses().ReadDefinitionLinkbase(path);
                dlb.FileName = fileName;
                dlb.Roles.ForEach(r => r.Href = ShortHref(r.Href));
                dlb.ArcRoles.ForEach(r => r.Href = ShortHref(r.Href));
                foreach (DefinitionLink dl in dlb.DefinitionLinks)
                    ShortHrefs(dl.DefArcs, a => a.Children, a => { a.FromHref = ShortHref(a.FromHref); a.ToHref = ShortHref(a.ToHref); });
                dts.DefinitionLinkbases.Add(dlb);
            }
            if (loadAllLinkbases && linkNames.Contains("referenceLink"))
            {
                ReferenceLinkbase rlb = new ReferenceClasses().ReadReferenceLinkbase(path);
                rlb.FileName = fileName;
                foreach (Reference rf in rlb.References)
                {
                    rf.Hrefs = ShortHref(rf.Hrefs);
                    string xsdFile = rf.Hrefs.Split('#')[0];
                    ReferenceLinkbaseData rld = dts.ReferenceLinkbaseData.Find(d => d.xsdFile == xsdFile);
                    if (rld == null)
                    {
                        rld = new ReferenceLinkbaseData() { xsdFile = xsdFile, References = new List<Reference>() };
                        dts.ReferenceLinkbaseData.Add(rld);
                    }
                    rld.References.Add(rf);
                }
            }
            if (!followImports)
                return;
            string dir = Path.GetDirectoryName(path);
            foreach (string href in hrefs)
            {
                string schPath = Resolve(href, dir);
                if (schPath != null && schPath.EndsWith(".xsd", StringComparison.OrdinalIgnoreCase))
                    LoadSchema(schPath, root);
            }
        }

        /// <summary>
        /// Tree of a tuple and its children, each child found by the qualified name
        /// "namespace:name" it is referenced by. A tuple already on the path is not entered again.
        /// </summary>
        private TupleChildData GetTupleChildData(XsdSchema xs, XsdElement xe, int? minOccurs, int? maxOccurs, List<XsdElement> path)
        {
            TupleChildData tcd = new TupleChildData();
            tcd.Href = xs.FileName + "#" + xe.Id;
            tcd.ParentElement = xe;
            tcd.MinOccurs = minOccurs;
            tcd.MaxOccurs = maxOccurs;
            tcd.TupleChild = new List<TupleChildData>();
            if (xe.TupleChildren == null || path.Contains(xe))
                return tcd;
            path.Add(xe);
            foreach (TupleChild tc in xe.TupleChildren)
            {
                int sep = tc.ElementRef.LastIndexOf(':');
                string ns = tc.ElementRef.Substring(0, Math.Max(sep, 0));
                string name = tc.ElementRef.Substring(sep + 1);
                foreach (XsdSchema cxs in dts.XsdSchemas.Where(s => s.TargetNamespace == ns))
                {
                    XsdElement cxe = cxs.Elements.Find(e => e.Name == name);
                    if (cxe != null)
                    {
                        tcd.TupleChild.Add(GetTupleChildData(cxs, cxe, tc.MinOccurs, tc.MaxOccurs, path));
                        break;
                    }
                }
            }
            path.Remove(xe);
            return tcd;
        }

        /// <summary>
        /// Local path of a location: a relative one is taken against dir; a URL, or a relative
        /// location with no file there, is looked up by its file name among the local files.
        /// Returns null when there is no such file.
        /// </summary>
        private string Resolve(string location, string dir)
        {
            if (string.IsNullOrEmpty(location))
                return null;
            location = ToLocalPath(location.Split('#')[0]);
            if (location == "")
                return null;
            bool isUrl = location.Contains("://");
            if (!isUrl)
            {
                string full = Path.GetFullPath(Path.Combine(dir, location));
                if (File.Exists(full))
                    return full;
            }
            string name = location.Substring(location.LastIndexOf('/') + 1);
            return localFiles.FirstOrDefault(f => Path.GetFileName(f) == name);
        }

        private static string ToLocalPath(string path)
        {
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        private static string GetRelativePath(string root, string path)
        {
            string rootDir = root.TrimEnd('/', '\\') + Path.DirectorySeparatorChar;
            string rel = path.StartsWith(rootDir) ? path.Substring(rootDir.Length) : Path.GetFileName(path);
            return rel.Replace('\\', '/');
        }

        /// <summary>
        /// Reduces a locator href to "file.xsd#id", the form schema FileNames are matched with.
        /// </summary>
        private static string ShortHref(string href)
        {
            if (href == null)
                return null;
            return href.Substring(href.Replace('\\', '/').LastIndexOf('/') + 1);
        }

        private static void ShortHrefs<T>(List<T> arcs, Func<T, List<T>> children, Action<T> shorten)
        {
            foreach (T arc in arcs)
            {
                shorten(arc);
                ShortHrefs(children(arc), children, shorten);
            }
        }

        /// <summary>
        /// The total is not known while files are still being discovered, so each report carries
        /// the file name only.
        /// </summary>
        private void ReportProgress(string path)
        {
            if (bgw != null && bgw.WorkerReportsProgress)
                bgw.ReportProgress(0, Path.GetFileName(path));
        }
    }
}
