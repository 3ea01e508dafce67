using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Validator.Tests.ValidatorStartTests;

namespace Validator.Tests
{
    /// <summary>
    /// The -frta (and -frtaDisable), -dimension and -inconsistency check sets, each run as 006 starts the validator on the
    /// instances of Data/frtadim:
    /// ok.xml uses ok.xsd, one monetary item with no linkbases: it passes FRTA and dimensions, but has no reference, no
    /// presentation and no abstract="false", which the inconsistency rules want;
    /// frta.xml uses frta.xsd (attributeFormDefault qualified, a second prefix of 14 characters for the target namespace,
    /// an abstract instant item with no label) with frta-lab.xml (two standard labels for Cash, a label of a role of its
    /// own) and frta-pre.xml, a definition link with an arc that has no order, referenced as the presentation linkbase;
    /// dim.xml uses dim.xsd and dim-def.xml (Sales has a closed hypercube over RegionAxis, whose domain AllRegions has the
    /// member North; a second role has a hypercube-dimension arc to South, an item, not a dimension); its Sales fact for
    /// North is valid, the one for South is out of the domain, and a third context names North, an item, as a dimension.
    /// </summary>
    public class FrtaDimensionTests
    {
        [Fact]
        public void ValidTaxonomyPassesFrtaAndDimensionChecks()
        {
            string output;
            XDocument report = Validate("frtadim", "ok.xml", "-frta -dimension", out output, out _);
            Assert.Contains("FRTA Validation end", output);
            Assert.Contains("Dimension Validation end", output);
            Assert.Equal(new[] { "ErrorCount", "WarningCount" }, report.Root.Elements().Select(e => e.Name.LocalName));
            AssertCounts(report, 0, 0);
        }

        [Fact]
        public void FrtaJobReportsSchemaElementAndLinkbaseFaults()
        {
            string output;
            XDocument report = Validate("frtadim", "frta.xml", "-frta", out output, out _);
            Assert.Contains("FRTA Validation end", output);
            Assert.Equal(new[] { "FRTA", "ErrorCount", "WarningCount" }, report.Root.Elements().Select(e => e.Name.LocalName));
            Assert.Equal(new[]
            {
                "frta.xsd frta_2.1.18 Error Cash@10",
                "frta.xsd frta_2.2.6a Error f_Assets@11",
                "frta.xsd frta_4.2.4b Error attributeFormDefault@",
                "frta.xsd frta_prefix Error frtalongprefix@",
                "frta.xsd frta_xsd_element_6 Error Assets@11",
                "frta-pre.xml frta_4.2.6 Error frta-pre.xml@",
                "frta-pre.xml frta_arc_1 Error f_Cash@6",
                "frta-lab.xml frta_3.1.3 Error f_Cash_lbl role : http://example.com/role/odd@7",
            }, Findings(report, "FRTA"));
            AssertCounts(report, 8, 0);

            // the children of a tuple's sequence are read: one refers to the tuple itself, and no presentation link relates them
            report = Validate("frtadim", "ok.xml", "-frta", out output, out _, null, "ok.xsd", text => text.Replace("</xsd:schema>",
                "  <xsd:element id=\"o_Loan\" name=\"Loan\" substitutionGroup=\"xbrli:tuple\" nillable=\"true\"><xsd:complexType><xsd:sequence><xsd:element ref=\"o:Cash\"/>" +
                "<xsd:element ref=\"o:Loan\" minOccurs=\"0\"/></xsd:sequence><xsd:attribute name=\"id\" type=\"xsd:ID\" use=\"optional\"/></xsd:complexType></xsd:element>\n</xsd:schema>"));
            Assert.Equal(new[] { "ok.xsd frta_2.3.6 Error Loan@5", "ok.xsd frta_3.2.6 Error Loan@5" }, Findings(report, "FRTA"));

            // a tuple whose content is an xsd:all group
            report = Validate("frtadim", "ok.xml", "-frta", out output, out _, null, "ok.xsd", text => text.Replace("</xsd:schema>",
                "  <xsd:element id=\"o_Loan\" name=\"Loan\" substitutionGroup=\"xbrli:tuple\" nillable=\"true\"><xsd:complexType><xsd:complexContent><xsd:restriction base=\"xsd:anyType\">" +
                "<xsd:all><xsd:element ref=\"o:Cash\"/></xsd:all></xsd:restriction></xsd:complexContent></xsd:complexType></xsd:element>\n</xsd:schema>"));
            Assert.Contains("ok.xsd frta_2.3.7 Error Loan@5", Findings(report, "FRTA"));
        }

        [Fact]
        public void FrtaDisableKeepsFrisFromStartingFrta()
        {
            string output;
            XDocument report = Validate("frtadim", "frta.xml", "-fris", out output, out _);
            Assert.Contains("FRTA Validation end", output);
            Assert.NotNull(report.Root.Element("FRTA"));

            report = Validate("frtadim", "frta.xml", "-fris -frtaDisable", out output, out _);
            Assert.Contains("FRIS Validation end", output);
            Assert.DoesNotContain("FRTA Validation", output);
            Assert.Null(report.Root.Element("FRTA"));
        }

        [Fact]
        public void DimensionJobReportsTheContextFactAndArcFaults()
        {
            string output;
            XDocument report = Validate("frtadim", "dim.xml", "-dimension", out output, out _);
            Assert.Contains("Dimension Validation end", output);
            Assert.Equal(new[] { "Dimension", "ErrorCount", "WarningCount" }, report.Root.Elements().Select(e => e.Name.LocalName));
            Assert.Equal(new[]
            {
                "dim.xml dim_context_3 Error nodim@14",
                "dim.xml dim_ins_element_1 Error d:Sales contextRef : south@21",
                "dim-def.xml dim_arc_6 Error South@21",
            }, Findings(report, "Dimension"));
            AssertCounts(report, 3, 0);

            // Domain-member arcs AllRegions -> North -> South -> AllRegions: a directed cycle that does not pass through the
            // dimension is reported, where its search used to recurse until the stack overflowed and the arc checks were lost.
            report = Validate("frtadim", "dim.xml", "-dimension", out output, out _, null, "dim-def.xml", text => text
                .Replace("xlink:label=\"North\"/>", "xlink:label=\"North\"/><link:loc xlink:type=\"locator\" xlink:href=\"dim.xsd#d_South\" xlink:label=\"SouthMember\"/>")
                .Replace("xlink:to=\"North\" order=\"1\"/>", "xlink:to=\"North\" order=\"1\"/>"
                    + "<link:definitionArc xlink:type=\"arc\" xlink:arcrole=\"http://xbrl.org/int/dim/arcrole/domain-member\" xlink:from=\"North\" xlink:to=\"SouthMember\" order=\"2\"/>"
                    + "<link:definitionArc xlink:type=\"arc\" xlink:arcrole=\"http://xbrl.org/int/dim/arcrole/domain-member\" xlink:from=\"SouthMember\" xlink:to=\"AllRegions\" order=\"3\"/>"));
            Assert.Equal(new[]
            {
                "dim.xml dim_context_3 Error nodim@14",
                "dim-def.xml dim_arc_6 Error South@21",
                "dim-def.xml dimerr8 Error d_AllRegions extendedLink: http://www.xbrl.org/2003/role/link@",
            }, Findings(report, "Dimension"));

            // A typed dimension whose domain is declared in the same schema (typedDomainRef "#d_CustomerId"): its member is
            // no illegal content.
            string dir = CopyData(NewDirectory(), "frtadim");
            string schema = Path.Combine(dir, "dim.xsd"), instance = Path.Combine(dir, "dim.xml");
            File.WriteAllText(schema, File.ReadAllText(schema).Replace("</xsd:schema>",
                "<xsd:element id=\"d_CustomerAxis\" name=\"CustomerAxis\" type=\"xbrli:stringItemType\" substitutionGroup=\"xbrldt:dimensionItem\" xbrli:periodType=\"duration\" abstract=\"true\" xbrldt:typedDomainRef=\"#d_CustomerId\"/>"
                + "<xsd:element id=\"d_CustomerId\" name=\"CustomerId\" type=\"xsd:string\"/></xsd:schema>"));
            File.WriteAllText(instance, File.ReadAllText(instance).Replace("<xbrldi:explicitMember dimension=\"d:North\">d:North</xbrldi:explicitMember>",
                "<xbrldi:typedMember dimension=\"d:CustomerAxis\"><d:CustomerId>C1</d:CustomerId></xbrldi:typedMember>"));
            Run(dir, "\"" + instance + "\" -dimension -taxpath \"" + TaxPath + "\"", out output);
            Assert.Equal(new[]
            {
                "dim.xml dim_ins_element_1 Error d:Sales contextRef : south@21",
                "dim-def.xml dim_arc_6 Error South@21",
            }, Findings(XDocument.Load(Path.Combine(dir, "Error.xml")), "Dimension"));
        }

        [Fact]
        public void InconsistencyJobWarnsOfTheMissingReferencePresentationAndAbstractFlag()
        {
            string output;
            XDocument report = Validate("frtadim", "ok.xml", "-inconsistency", out output, out _);
            Assert.Contains("InconsistencyValidator Validation end", output);
            Assert.Equal(new[]
            {
                "ok.xsd inconsistency_300-0001 Warning o_Cash@4",
                "ok.xsd inconsistency_400-0001 Warning o_Cash@4",
                "ok.xsd inconsistency_addition_1 Warning o_Cash Abstract = @4",
            }, Findings(report, "INCONSISTENCY"));
            AssertCounts(report, 0, 3);

            // The broken EDGAR filing of Data/gaapvelix: abc_Cash is in its presentation link, abc_Other in none; a second
            // locator of DocumentType makes its three child arcs, none with a preferred label, use the same one.
            report = Validate("gaapvelix", "abc-20240331.xml", "-inconsistency", out output, out _, new[] { "usgaap", "usgaap-broken" }, "abc-20240331_pre.xml",
                text => text.Replace("xlink:label=\"Cash\"/>", "xlink:label=\"Cash\"/><link:loc xlink:type=\"locator\" xlink:href=\"http://xbrl.sec.gov/dei/2012/dei-2012-01-31.xsd#dei_DocumentType\" xlink:label=\"DocumentTypeAgain\"/>"));
            Assert.Equal(new[] { "abc_Other@11" }, Details(report, "INCONSISTENCY", "inconsistency_400-0001"));
            Assert.Equal(new[] { "@8", "@9" }, Details(report, "INCONSISTENCY", "inconsistency_20"));
        }

        [Fact]
        public void InconsistencyJobChecksEveryArcOfTheDefinitionLinks()
        {
            // The dimension-domain arc's cycle check reads the link's locators; when it failed, the arcs after it went unchecked.
            string output;
            XDocument report = Validate("frtadim", "dim.xml", "-inconsistency", out output, out _);
            Assert.DoesNotContain("Exception", output);
            Assert.Equal(new[]
            {
                "dim-def.xml inconsistency_100-0007 Warning d_AllRegions@13",
                "dim-def.xml inconsistency_100-0007 Warning d_North@14",
                "dim-def.xml inconsistency_600-0001 Warning RegionAxis@14",
                "dim-def.xml inconsistency_600-0001 Warning South@21",
                "dim-def.xml inconsistency_600-0003 Warning Sales@13",
                "dim-def.xml inconsistency_900-0034 Warning link:definitionArc Order : 1@21",
                "dim-def.xml inconsistency_900-0034 Warning link:definitionArc Order : 1@14",
                "dim-def.xml inconsistency_900-0034 Warning link:definitionArc Order : 1@13",
                "dim-def.xml inconsistency_900-0034 Warning link:definitionArc Order : 1@16",
                "dim-def.xml inconsistency_900-0034 Warning link:definitionArc Order : 1@15",
            }, Findings(report, "INCONSISTENCY").Where(f => f.StartsWith("dim-def.xml ")));
            AssertCounts(report, 0, 8);
        }
    }
}
