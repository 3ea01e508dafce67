/*
 * Loads a small test taxonomy from Data/tax/entry.xsd and checks what TaxonomyManaging,
 * TaxonomyHelper, TaxonomySearch and InstanceClass give back from it. The loaded taxonomy lives in
 * the static TaxonomyManaging._DTS. xUnit builds a new test object for each test, so the
 * constructor reloads it through TaxonomyLoading.LoadEntireTaxonomy before every test. A
 * TaxonomyManaging instance reads whatever was loaded last. Tests that change shared static state
 * (the thread culture, InstanceClass.NamespacesPrefix or _DTS itself) put it back in a finally
 * block. Together they cover schema and linkbase loading, labels, arc trees, display trees,
 * search, culture-independent weights, an instance round trip, context ordering and prefix
 * clashes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using TaxonomyLoader;
using TaxonomyLoader.Render;
using Xunit;

// Every job works on the static TaxonomyManaging._DTS, so the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TaxonomyLoader.Tests
{
    public class TaxonomyLoaderTests
    {
        /// <summary>
        /// Role URI of the balance sheet links; most queries below are scoped to it.
        /// </summary>
        const string Role = "http://example.com/xbrl/test/role/BalanceSheet";
        const string CoreNs = "http://example.com/xbrl/test/core";
        static readonly string DataDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
        static readonly string EntryPath = Path.Combine(DataDir, "tax", "entry.xsd");
        /// <summary>
        /// Holds no taxonomy of its own; every query on it reads the static _DTS filled by the
        /// constructor.
        /// </summary>
        readonly TaxonomyManaging txm = new TaxonomyManaging();

        public TaxonomyLoaderTests()
        {
            // Loaded the way 006's ReturnController does it, with '\' separators.
            TaxonomyLoading loading = new TaxonomyLoading(null, null, null);
            loading.LoadEntireTaxonomy(EntryPath.Replace("/", "\\"), true, true);
        }

        [Fact]
        public void LoadEntireTaxonomyFollowsImportsLinkbasesAndRoles()
        {
            // core.xsd is imported by URL and found by its file name; the xbrl.org schemas are not here.
            Assert.Equal(new[] { "core.xsd", "entry.xsd" }, txm.GetSchemaFileNames(false));
            Assert.Equal("core/core.xsd", TaxonomyLoading.SchemaNameRelPaths["core.xsd"]);
            Assert.Equal(10, txm.GetSchemaElements("core.xsd").Count);
            // Imports are listed by namespace even when the imported file, like the xbrl instance
            // schema, is not among the loaded schemas.
            Assert.Equal(new[] { "http://www.xbrl.org/2003/instance", CoreNs }, txm.GetImportsForEntryPoint().Select(i => i.ImpNs));
            Assert.Equal("Balance sheet", txm.GetExtendedLinks("").Single(l => l.RoleUri == Role).Title);
            Assert.Equal(Role, txm.GetRoleTypesFromEntryPoint().Single().RoleUri);
            Assert.Equal("core", txm.GetAllPrefixNamespaces().Single(p => p.Value == CoreNs).Key);

            // The type is given as the full namespace URI, a colon and the local name, not as a
            // prefixed name.
            XsdElement assets = txm.GetElementDetailByHref("core.xsd#core_Assets");
            Assert.Equal(new[] { "http://www.xbrl.org/2003/instance:monetaryItemType", "instant", "debit" }, new[] { assets.Type, assets.PeriodType, assets.Balance });
            Assert.Equal(new[] { "core.xsd#core_RegionAxis" }, txm.GetAllDimensionElements());
            Assert.Equal("Standard 1", txm.GetReferenceDetailByHref("core.xsd#core_Assets").Name);
        }

        [Fact]
        public void LabelsFollowRoleAndLanguage()
        {
            Assert.Equal("Total assets", txm.GetLabelValue("core.xsd#core_Assets", "http://www.xbrl.org/2003/role/totalLabel", null));
            Assert.Equal("Cash", txm.GetLabelValue("core.xsd#core_Cash", "http://www.xbrl.org/2003/role/label"));
            // A label can also be looked up by the bare element id, without the file part, and
            // with a null role.
            Assert.Equal("North", txm.GetLabelValue("core_North", null, "Schema View"));
            // No label in that role: the href itself comes back.
            Assert.Equal("core.xsd#core_Cash", txm.GetLabelValue("core.xsd#core_Cash", "http://www.xbrl.org/2003/role/terseLabel", null));
        }

        [Fact]
        public void PresentationAndDefinitionArcsAreTreesAsReturnControllerWalksThem()
        {
            PresentationArc root = txm.GetPresentationArcs(Role).Single();
            Assert.Equal("core.xsd#core_BalanceSheetAbstract", root.ToHref);
            // Children[1] is the line-items node because the balance table comes first, the same
            // order the presentation display tree shows.
            PresentationArc lineItems = root.Children[1];
            Assert.Equal(new[] { "core.xsd#core_Cash", "core.xsd#core_Receivables", "core.xsd#core_Assets" }, lineItems.Children.Select(a => a.ToHref));
            // The total keeps its preferred label role, which is why the display tree shows "Total
            // assets" instead of "Assets".
            Assert.Equal("http://www.xbrl.org/2003/role/totalLabel", lineItems.Children[2].PreferredLabel);
            // Passing a starting href returns that node's children (the region members) instead of
            // the root arcs.
            Assert.Equal(new[] { "core.xsd#core_North", "core.xsd#core_South" }, txm.GetPresentationArcs(Role, "core.xsd#core_RegionDomain", null).Select(a => a.ToHref));

            // The first child of the single root definition arc is the 'all' arc to the hypercube,
            // loaded with closed set to true.
            DefinitionArc all = txm.GetDefinitionArcs(Role).Single().Children.First();
            Assert.Equal(new object[] { "core.xsd#core_BalanceTable", true }, new object[] { all.ToHref, all.Closed });
            // Closed is set to false so the output shows that GetString writes the property's
            // current value, next to the context element.
            all.Closed = false;
            Assert.Contains("xbrldt:closed=\"false\" xbrldt:contextElement=\"scenario\"", DefinitionArc.GetString(new List<DefinitionArc> { all }));
            Assert.Equal("core.xsd#core_RegionAxis", all.Children.Single().ToHref);
            Assert.Equal("scenario", txm.GetContextElementForHypercubeByHref("core.xsd#core_BalanceTable"));
            Assert.Equal("core.xsd#core_RegionDomain", txm.GetAbstractDomainForDimension("core.xsd#core_RegionAxis"));
            Assert.Contains("http://xbrl.org/int/dim/arcrole/all", txm.GetDefArcRoles());
        }

        [Fact]
        public void DisplayTreesShowLabelsInOrder()
        {
            TaxonomyHelper helper = new TaxonomyHelper(null, EntryPath);
            List<TupleChildData> tuples = null;

            // The root node shows the role's title, so the tree starts at "Balance sheet".
            TreeNode pre = helper.GetPresentationTree(Role, ref tuples).Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Balance sheet", pre.Text);
            Assert.Equal(new[] { "Balance table", "Line items" }, pre.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Cash", "Receivables", "Total assets" }, pre.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));

            TreeNode cal = helper.GetCalculationTree(Role).Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Assets", cal.Text);
            Assert.Equal(new[] { "Cash", "Receivables" }, cal.Nodes.Cast<TreeNode>().Select(n => n.Text));
            // Each calculation node keeps its CalculationArc in Tag, where the weight 1.0 is read.
            Assert.Equal(1.0, ((CalculationArc)cal.Nodes[0].Tag).Weight);

            TreeNode def = helper.GetDefinitionTree(Role).Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Line items", def.Text);
            Assert.Equal("Region", def.Nodes[0].Nodes[0].Text);
            // The path down is line items, then the table, then the Region axis, then the domain
            // node, whose children are the members North and South.
            Assert.Equal(new[] { "North", "South" }, def.Nodes[0].Nodes[0].Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
        }

        [Fact]
        public void SearchFindsTheRolesUsingAnElement()
        {
            TaxonomySearch search = new TaxonomySearch();
            // The lower-case fragment "receivab" still finds Receivables; each key joins the role
            // URI, " :" and the linkbase kind, spelled as the search class spells it.
            search.SearchPresentation("receivab");
            Assert.Equal(new[] { Role + " :Presentation", Role + " :Defination", Role + " :Calculation" }.OrderBy(s => s), search.hs.Keys.OrderBy(s => s));
            Assert.Equal("core.xsd#core_Receivables", search.hs[Role + " :Presentation"].Single());

            // An element inside a tree, not at its root.
            search = new TaxonomySearch();
            // BalanceTable is found in presentation and definition but not calculation, where it
            // has no arc.
            search.SearchPresentation("balancetable");
            Assert.Equal(new[] { Role + " :Presentation", Role + " :Defination" }.OrderBy(s => s), search.hs.Keys.OrderBy(s => s));
        }

        [Fact]
        public void CalculationWeightsReadTheSameUnderADecimalCommaCulture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                // de-DE uses a comma as its decimal separator; the weights must still read 1.0, so
                // they are parsed without the current culture.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                new TaxonomyLoading(null, null, null).LoadEntireTaxonomy(EntryPath.Replace("/", "\\"), true, true);
                Assert.Equal(new[] { 1.0, 1.0 }, txm.GetCalculationArcs(Role).Single().Children.Select(a => a.Weight));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void ReadInstanceResolvesFootnotesAndWritesItBack()
        {
            // Facts take their prefixed names from this map when they are read.
            InstanceClass.NamespacesPrefix = txm.GetAllPrefixNamespaces().ToDictionary(p => p.Value, p => p.Key);
            try
            {
                InstanceClass ic = new InstanceClass();
                InstanceData insd = ic.ReadInstance(Path.Combine(DataDir, "instance.xml"));
                // Fills ElementHref from each prefixed name, for example core:Cash becomes
                // core.xsd#core_Cash.
                ic.SetElementHrefs(ref insd);

                Assert.Equal(3, insd.insCtxs.Count);
                Assert.Equal("iso4217:INR", insd.insUns.Single().Measure);
                Assert.Equal(5, insd.insEls.Count);
                InstanceElement cash = insd.insEls[0];
                Assert.Equal(new[] { "core:Cash", "core.xsd#core_Cash" }, new[] { cash.prefixElement, cash.ElementHref });
                Assert.Equal(new[] { "Cash held at branches" }, cash.FootNotes);
                Assert.Equal("f1", insd.ResFootNote.Single().FootnoteId);
                Assert.Equal("core.xsd#core_North", insd.insCtxs[1].explicitMembers.Single().DomainHref);

                // A value with '&' checks that writing escapes it and reading it back gives the
                // same text.
                insd.insEls[1].value = "Loans & advances";
                // The written XML is saved as instance-copy.xml and read again; facts must match
                // by name, context and value, and members and footnotes must survive.
                string xml = ic.GenerateInstance(insd, "tax/entry.xsd", txm.GetAllPrefixNamespaces(), new List<string> { CoreNs });
                string copy = Path.Combine(DataDir, "instance-copy.xml");
                File.WriteAllText(copy, xml);
                InstanceData again = ic.ReadInstance(copy);
                Assert.Equal(insd.insEls.Select(e => e.prefixElement + e.contextRef + e.value), again.insEls.Select(e => e.prefixElement + e.contextRef + e.value));
                Assert.Equal("core:South", again.insCtxs[2].explicitMembers.Single().prefixDomain);
                Assert.Equal(new[] { "Cash held at branches" }, again.insEls[0].FootNotes);
            }
            finally
            {
                // Reset to null so later tests read instances without this map.
                InstanceClass.NamespacesPrefix = null;
            }
        }

        [Fact]
        public void ValidContextsAreSortedByTheChosenMemberOrder()
        {
            InstanceClass ic = new InstanceClass();
            InstanceData insd = ic.ReadInstance(Path.Combine(DataDir, "instance.xml"));
            ic.SetElementHrefs(ref insd);
            // Substring(5) takes "core_" off, so "core_South" gives the domain "South"; the list
            // puts South before North.
            List<ExplicitMember> chosen = new[] { "core_South", "core_North" }.Select(m => new ExplicitMember
            {
                Dimension = "RegionAxis", DimensionHref = "core.xsd#core_RegionAxis", Domain = m.Substring(5), DomainHref = "core.xsd#" + m
            }).ToList();

            List<InstanceContext> ctxs = ic.GetValidInstanceContexts(chosen, insd);

            // c1 comes first, then the member contexts in the chosen order, South before North.
            Assert.Equal(new[] { "c1", "cSouth", "cNorth" }, ctxs.Select(c => c.Id));
            // North is second in the chosen list and gets DomainOrder 1, so the order counts from
            // zero.
            Assert.Equal(1, ctxs[2].explicitMembers.Single().DomainOrder);
        }

        [Fact]
        public void PrefixNamespacesGiveAClashingNamespaceOneKey()
        {
            DTS saved = TaxonomyManaging._DTS;
            try
            {
                // A fresh DTS holds only two schemas that share the prefix "p" but have different
                // namespaces.
                TaxonomyManaging._DTS = new DTS();
                foreach (string ns in new[] { "http://a/ns1", "http://a/ns2" })
                {
                    XsdSchema xs = new XsdSchema() { Prefix = "p", TargetNamespace = ns };
                    xs.Elements.Add(new XsdElement() { Name = "E" });
                    TaxonomyManaging._DTS.XsdSchemas.Add(xs);
                }

                Dictionary<string, string> prefixNs = txm.GetAllPrefixNamespaces();

                Assert.Equal(2, prefixNs.Count);
                // The first namespace keeps "p" and the second becomes "p_1", so both stay in the
                // map.
                Assert.Equal("http://a/ns2", prefixNs["p_1"]);
            }
            finally
            {
                TaxonomyManaging._DTS = saved;
            }
        }
    }
}
