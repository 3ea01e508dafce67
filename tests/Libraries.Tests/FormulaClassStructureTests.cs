/*
 * Tests a read-then-generate round trip of a formula linkbase. A class fixture copies Data/005
 * into a unique temp folder, loads the taxonomy, reads its formula linkbase and generates it
 * again, keeping the rewritten schema and the generated linkbase for the tests. xUnit builds that
 * fixture once and shares it across the test class. Test parallelization is off for the assembly,
 * so tests that set Constant.fullPath and read the static ReadFormulaLinkbase state do not run at
 * once. Two tests check the generated output, two re-read copies placed in subfolders of the
 * fixture's folder, and one checks the rewritten schema.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using FormulaClassStructure;
using TaxonomyLoader;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Libraries.Tests
{
    // As examples/FormulaLinkbase does: loads the taxonomy of Data/005/tax.xsd (copied to a temp
    // folder, since both steps rewrite the schema) with 002, reads its formula linkbase and generates
    // it again into tax_formula/. 005 keeps its state in statics, so this runs once for the class.
    public class FormulaRoundTrip : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form (32 hex digits, no dashes) gives each run its own folder; Dispose
        /// deletes it and everything below it, including the subfolders the tests add.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "formula-" + Guid.NewGuid().ToString("N"));
        public readonly XDocument Schema;
        public readonly XDocument Generated;
        public readonly XNamespace Tf = "http://xbrl.org/2008/filter/tuple";

        public FormulaRoundTrip()
        {
            Directory.CreateDirectory(Dir);
            foreach (string f in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "005")))
                File.Copy(f, Path.Combine(Dir, Path.GetFileName(f)));
            string xsd = Path.Combine(Dir, "tax.xsd");
            // The steps run as load, set Constant.fullPath, fill the dictionary, read, generate;
            // the later tests repeat only the fullPath-then-readSchemaFile pair for their own
            // copies.
            new TaxonomyLoading(null, null, null).LoadEntireTaxonomy(xsd, true, true);
            Constant.fullPath = xsd;
            ReadFormulaLinkbase.FillDictionary();
            ReadFormulaLinkbase.readSchemaFile(xsd, "tax.xsd");
            new GenerateFormulaLinkbase().createRootNode(xsd);
            Schema = XDocument.Load(xsd);
            string generated = Path.Combine(Dir, "tax_formula", "tax_formula.xml");
            // Generated is null when no file was written; the first test asserts that, while the
            // others would throw on it.
            Generated = File.Exists(generated) ? XDocument.Load(generated) : null;
        }

        public void Dispose() { Directory.Delete(Dir, true); }
    }

    public class FormulaClassStructureTests : IClassFixture<FormulaRoundTrip>
    {
        private readonly FormulaRoundTrip run;
        public FormulaClassStructureTests(FormulaRoundTrip run) { this.run = run; }

        [Fact]
        public void ReadThenGenerateKeepsAssertionAndFilters()
        {
            Assert.NotNull(run.Generated);
            XNamespace va = "http://xbrl.org/2008/assertion/value", uf = "http://xbrl.org/2008/filter/unit";
            Assert.Equal("$v gt 0", (string)run.Generated.Descendants(va + "valueAssertion").Single().Attribute("test"));
            Assert.Equal("count(.) eq 1", (string)run.Generated.Descendants(uf + "generalMeasures").Single().Attribute("test"));
            Assert.Equal("other_var", (string)run.Generated.Descendants(run.Tf + "siblingFilter").Single().Attribute("variable"));
            XElement location = run.Generated.Descendants(run.Tf + "locationFilter").Single();
            Assert.Equal(new[] { "w", "../*" }, new[] { (string)location.Attribute("variable"), (string)location.Attribute("location") });
        }

        [Fact]
        public void GenerateDeclaresThePrefixOfEveryQname()
        {
            // Only qname elements whose text holds a colon are checked; requiring bk:TotalDeposits
            // among them keeps Assert.All from passing on an empty list.
            var qnames = run.Generated.Descendants().Where(e => e.Name.LocalName == "qname" && e.Value.Contains(":")).ToList();
            Assert.Contains("bk:TotalDeposits", qnames.Select(e => e.Value));
            // GetNamespaceOfPrefix also searches ancestors, so a prefix declared on the root
            // element passes.
            Assert.All(qnames, e => Assert.NotNull(e.GetNamespaceOfPrefix(e.Value.Split(':')[0])));
        }

        [Fact]
        public void ReadLogsAMissingLinkbaseToErrorTxtInTheTempFolder()
        {
            // Data/005/tax.xsd alone: the linkbases it names are not beside it.
            string dir = Directory.CreateDirectory(Path.Combine(run.Dir, "missing")).FullName;
            string xsd = Path.Combine(dir, "tax.xsd");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "005", "tax.xsd"), xsd);
            string log = Path.Combine(Path.GetTempPath(), "error.txt");
            // error.txt may already hold earlier text; recording its length (0 when absent) and
            // seeking past it means only lines from this read are searched.
            long before = File.Exists(log) ? new FileInfo(log).Length : 0;
            Constant.fullPath = xsd;
            ReadFormulaLinkbase.readSchemaFile(xsd, "tax.xsd");
            using (StreamReader reader = new StreamReader(log))
            {
                reader.BaseStream.Seek(before, SeekOrigin.Begin);
                Assert.Contains("FunctionName: ifFormulaLinkBase ()", reader.ReadToEnd());
            }
        }

        [Fact]
        public void ReadFindsTheFormulaLinkbaseNamedAfterAMissingOne()
        {
            // Data/005 without tax_pre.xml, which the schema names before tax_formula.xml.
            string dir = Directory.CreateDirectory(Path.Combine(run.Dir, "nopre")).FullName;
            foreach (string f in new[] { "tax.xsd", "tax_formula.xml" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "005", f), Path.Combine(dir, f));
            string xsd = Path.Combine(dir, "tax.xsd");
            Constant.fullPath = xsd;
            ReadFormulaLinkbase.readSchemaFile(xsd, "tax.xsd");
            // The whole list is compared: it must hold exactly tax_formula.xml, with the absent
            // tax_pre.xml left out.
            Assert.Equal(new[] { "tax_formula.xml" }, ReadFormulaLinkbase.formulaXmlFiles);
        }

        [Fact]
        public void GenerateKeepsLinkbaseRefsWhoseFilesExist()
        {
            XNamespace xlink = "http://www.w3.org/1999/xlink";
            // Schema is the copy the fixture rewrote; matching linkbaseRef by local name accepts
            // any prefix on it.
            var hrefs = run.Schema.Descendants().Where(e => e.Name.LocalName == "linkbaseRef").Select(e => (string)e.Attribute(xlink + "href")).ToList();
            Assert.Contains("tax_pre.xml", hrefs);
            Assert.Contains("tax_formula/tax_formula.xml", hrefs);
        }
    }
}
