using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Validator.Tests.ValidatorStartTests;

namespace Validator.Tests
{
    /// <summary>
    /// The common checks, -xbrl, schema validation (-schemaDisable), the -instance and -import modifiers, -fris and -all,
    /// each run as 006 starts the validator on the instances of Data/core:
    /// test.xsd (+ test-lab.xml, test-pre.xml, test-cal.xml) is a valid taxonomy of three items with a role of its own;
    /// valid.xbrl (with a footnote) breaks no rule, nor does it without its xsi declaration, and without its schemaRef its facts
    /// are defined by no schema; common.xbrl repeats a unit and a fact; xbrl.xbrl has reversed period dates,
    /// an instant item in a duration context, an unknown currency and a footnote arc to no footnote; schema.xbrl has a fact
    /// value that is no decimal; fris.xml breaks FRIS rules only (a context after the unit among them);
    /// tax.xbrl uses tax.xsd, which has a roleType with a relative roleURI and a repeated usedOn and whose presentation linkbase
    /// is referenced as a label linkbase and has a roleRef to no roleType, a locator to no element and an arc from no label;
    /// ext.xbrl uses ext.xsd (balance on a string item) and a local copy of a registered taxonomy, us-gaap-2009-01-31.xsd,
    /// with the same fault.
    /// </summary>
    public class CoreCheckSetTests
    {
        [Fact]
        public void ValidInstancePassesSchemaCommonXbrlAndFrisChecks()
        {
            string output;
            XDocument report = Validate("core", "valid.xbrl", "-xbrl -fris", out output, out _);
            Assert.Contains("XBRL Validation end", output);
            Assert.Contains("FRIS Validation end", output);
            Assert.Equal(new[] { "ErrorCount", "WarningCount" }, report.Root.Elements().Select(e => e.Name.LocalName));
            AssertCounts(report, 0, 0);

            // a fact with decimals that says it is not nil is valid too
            report = Validate("core", "valid.xbrl", "-xbrl", out output, out _, null, "valid.xbrl",
                text => text.Replace("decimals=\"0\">50<", "decimals=\"0\" xsi:nil=\"false\">50<"));
            AssertCounts(report, 0, 0);
        }

        [Fact]
        public void ValidInstanceThatDeclaresNoXsiPassesFris()
        {
            // The xsi prefix check looks up a namespace the instance does not declare; the call on null throws and is caught.
            string output;
            XDocument report = Validate("core", "valid.xbrl", "-fris", out output, out _, null, "valid.xbrl",
                text => text.Replace(" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"", "").Replace(" xsi:schemaLocation=\"http://example.com/test test.xsd\"", ""));
            AssertCounts(report, 0, 0);
        }

        [Fact]
        public void InstanceWithoutSchemaRefReportsItAndTheFactsNoSchemaDefines()
        {
            string output;
            XDocument report = Validate("core", "valid.xbrl", "-xbrl", out output, out _, null, "valid.xbrl",
                text => text.Replace("<link:schemaRef xlink:type=\"simple\" xlink:href=\"test.xsd\"/>", ""));
            Assert.Equal(new[] { "valid.xbrl xbrl_fact_notdefine", "valid.xbrl xbrl_primary_1" }, Errors(report, "XBRL", false));
            Assert.Equal(new[] { "t:Assets@13", "t:Cash@14", "t:Revenue@15" }, Details(report, "XBRL", "xbrl_fact_notdefine").OrderBy(d => d, StringComparer.Ordinal));
            AssertCounts(report, 2, 0);
        }

        [Fact]
        public void CommonChecksReportTheRepeatedUnitAndFact()
        {
            string output;
            XDocument report = Validate("core", "common.xbrl", "-fris", out output, out _);
            Assert.Contains("Common Validation end", output);
            Assert.Equal(new[] { "common.xbrl fris_2.7.1 ", "common.xbrl fris_2.8.1 15,16" }, Errors(report, "FRIS"));
            Assert.Contains("[INR, Rupee]", report.Root.Element("FRIS").Value);
            AssertCounts(report, 2, 0);
        }

        [Fact]
        public void XbrlJobReportsPeriodUnitAndFootnoteFaults()
        {
            string output;
            XDocument report = Validate("core", "xbrl.xbrl", "-xbrl", out output, out _);
            Assert.Equal(new[] { "xbrl.xbrl XBRL_2.1_4.11.1.3b 20", "xbrl.xbrl xbrl_context_6 8", "xbrl.xbrl xbrl_fact_2 14", "xbrl.xbrl xbrl_measure1 15" }, Errors(report, "XBRL"));
            Assert.Equal(new[] { "XBRL" }, report.Root.Elements().Where(e => e.Name != "ErrorCount" && e.Name != "WarningCount").Select(e => e.Name.LocalName));
            AssertCounts(report, 4, 0);

            // The arc ends at a locator of this document's footnote, which is found by its id: no 4.11.1.3b.
            report = Validate("core", "xbrl.xbrl", "-xbrl", out output, out _, null, "xbrl.xbrl", text => text
                .Replace("<link:footnote ", "<link:loc xlink:type=\"locator\" xlink:href=\"xbrl.xbrl#fn1\" xlink:label=\"n2\"/><link:footnote id=\"fn1\" "));
            Assert.DoesNotContain("xbrl.xbrl XBRL_2.1_4.11.1.3b 20", Errors(report, "XBRL"));

            // The report names a file with an apostrophe and an accented letter as it is.
            report = Validate("core", "l'été.xbrl", "-xbrl", out output, out _, null, "l'été.xbrl",
                none => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "core", "xbrl.xbrl")));
            Assert.Contains("l'été.xbrl XBRL_2.1_4.11.1.3b 20", Errors(report, "XBRL"));
        }

        [Fact]
        public void XbrlJobReportsLinkbaseFaults()
        {
            string output;
            XDocument report = Validate("core", "tax.xbrl", "-xbrl", out output, out _);
            Assert.Equal(new[] { "tax-pre.xml xbrl_arc_5 8", "tax-pre.xml xbrl_locator_7 6", "tax-pre.xml xbrl_roleref_5 3", "tax.xsd xbrl_roletype_3 10", "tax.xsd xbrl_roletype_9 10", "tax.xsd xbrl_xsd_linkbaseref_6 14" },
                Errors(report, "XBRL").OrderBy(e => e, StringComparer.Ordinal));
            AssertCounts(report, 6, 0);

            // an element() fragment without its ')' cannot be read, and the locators after it are still checked
            report = Validate("core", "valid.xbrl", "-xbrl", out output, out _, null, "test-pre.xml",
                text => text.Replace("test.xsd#t_Cash", "test.xsd#element(t_Cash").Replace("test.xsd#t_Revenue", "test.xsd#t_Nothing"));
            Assert.Equal(new[] { "test-pre.xml xbrl_locator_7 8", "test-pre.xml xbrl_locator_8 6" }, Errors(report, "XBRL"));
        }

        [Fact]
        public void XbrlJobChecksThePeriodTypeOfItemsAndTuples()
        {
            // Loans has no periodType, Equity has "forever", the tuple Loan has one; the abstract instant item Heading is allowed.
            const string concepts =
                "  <xsd:element id=\"t_Loans\" name=\"Loans\" type=\"xbrli:monetaryItemType\" substitutionGroup=\"xbrli:item\" xbrli:balance=\"debit\" nillable=\"true\"/>\n" +
                "  <xsd:element id=\"t_Equity\" name=\"Equity\" type=\"xbrli:monetaryItemType\" substitutionGroup=\"xbrli:item\" xbrli:periodType=\"forever\" nillable=\"true\"/>\n" +
                "  <xsd:element id=\"t_Heading\" name=\"Heading\" type=\"xbrli:stringItemType\" substitutionGroup=\"xbrli:item\" xbrli:periodType=\"instant\" abstract=\"true\" nillable=\"true\"/>\n" +
                "  <xsd:element id=\"t_Loan\" name=\"Loan\" substitutionGroup=\"xbrli:tuple\" xbrli:periodType=\"instant\"><xsd:complexType><xsd:sequence><xsd:element ref=\"t:Loans\"/></xsd:sequence></xsd:complexType></xsd:element>\n";
            foreach (string options in new[] { "-xbrl", "-xbrl -schemaDisable" })
            {
                string output;
                XDocument report = Validate("core", "valid.xbrl", options, out output, out _, null, "test.xsd", text => text.Replace("</xsd:schema>", concepts + "</xsd:schema>"));
                Assert.Equal(new[] { "test.xsd xbrl_tuple_invalidPeriodType 22", "test.xsd xbrl_xsd_element_1 19", "test.xsd xbrl_xsd_element_2 20" }, Errors(report, "XBRL"));
                AssertCounts(report, 3, 0);
            }
        }

        [Fact]
        public void SchemaFileInputIsCheckedWithoutAnInstance()
        {
            string output;
            XDocument report = Validate("core", "tax.xsd", "-xbrl", out output, out _);
            Assert.Equal(new[] { "tax-pre.xml xbrl_arc_5 8", "tax-pre.xml xbrl_locator_7 6", "tax-pre.xml xbrl_roleref_5 3", "tax.xsd xbrl_roletype_3 10", "tax.xsd xbrl_roletype_9 10", "tax.xsd xbrl_xsd_linkbaseref_6 14" },
                Errors(report, "XBRL").OrderBy(e => e, StringComparer.Ordinal));
            AssertCounts(report, 6, 0);
        }

        [Fact]
        public void SchemaErrorIsReportedAndStopsTheChecks()
        {
            string output;
            XDocument report = Validate("core", "schema.xbrl", "-xbrl", out output, out _);
            Assert.DoesNotContain("XBRL Validation start", output);
            XElement error = ErrorsOf(report, "Schema", "schema.xbrl").Elements("Error").Single();
            Assert.StartsWith("cvc-", (string)error.Attribute("code"));
            Assert.Equal("15", (string)error.Descendants("ElementName").Single().Attribute("linenumber"));
            Assert.Contains("abc", error.Value);
            Assert.Null(report.Root.Element("XBRL"));
            AssertCounts(report, 1, 0);
        }

        [Fact]
        public void SchemaDisableSkipsSchemaValidationAndRunsTheChecks()
        {
            string output;
            XDocument report = Validate("core", "schema.xbrl", "-xbrl -schemaDisable", out output, out _);
            Assert.Null(report.Root.Element("Schema"));
            Assert.Equal(new[] { "schema.xbrl xbrl_reportvalue_format 15" }, Errors(report, "XBRL"));
            AssertCounts(report, 1, 0);
        }

        [Fact]
        public void FrisJobReportsFileNamePrefixOrderContextAndPrecisionFaults()
        {
            string output;
            XDocument report = Validate("core", "fris.xml", "-fris", out output, out _);
            Assert.Equal(new[] { "fris.xml fris_2.1.10 ", "fris.xml fris_2.1.3 ", "fris.xml fris_2.1.7 ", "fris.xml fris_2.4.2 13", "fris.xml fris_2.8.11a 18" }, Errors(report, "FRIS"));
            Assert.Contains("[unused]", report.Root.Element("FRIS").Value);
            AssertCounts(report, 5, 0);
        }

        [Fact]
        public void InstanceModifierLeavesOutTheTaxonomyChecks()
        {
            string output;
            XDocument full = Validate("core", "ext.xbrl", "-xbrl", out output, out _);
            Assert.Equal(new[] { "ext.xbrl xbrl_context_6 8", "ext.xsd xbrl_xsd_element_3 5" }, Errors(full, "XBRL").OrderBy(e => e, StringComparer.Ordinal));
            AssertCounts(full, 2, 0);
            XDocument instanceOnly = Validate("core", "ext.xbrl", "-xbrl -instance", out output, out _);
            Assert.Equal(new[] { "ext.xbrl xbrl_context_6 8" }, Errors(instanceOnly, "XBRL"));
            AssertCounts(instanceOnly, 1, 0);
        }

        [Fact]
        public void ImportModifierAlsoChecksRegisteredTaxonomies()
        {
            // Without -import the registered copy is skipped (see InstanceModifierLeavesOutTheTaxonomyChecks).
            string output;
            XDocument report = Validate("core", "ext.xbrl", "-xbrl -import", out output, out _);
            string[] errors = Errors(report, "XBRL");
            Assert.Contains("us-gaap-2009-01-31.xsd xbrl_xsd_element_3 6", errors);
            Assert.Contains("ext.xsd xbrl_xsd_element_3 5", errors);
            Assert.Contains("ext.xbrl xbrl_context_6 8", errors);
        }

        [Fact]
        public void AllRunsEveryJobWithTheSameXbrlFindings()
        {
            string output;
            XDocument report = Validate("core", "xbrl.xbrl", "-all", out output, out _);
            foreach (string job in new[] { "Common", "XBRL", "FRIS", "FRTA", "Dimension", "BestPractice", "InconsistencyValidator" })
            {
                Assert.Contains(job + " Valida", output);
            }
            Assert.Equal(new[] { "xbrl.xbrl XBRL_2.1_4.11.1.3b 20", "xbrl.xbrl xbrl_context_6 8", "xbrl.xbrl xbrl_fact_2 14", "xbrl.xbrl xbrl_measure1 15" }, Errors(report, "XBRL"));
            Assert.Empty(Errors(report, "FRIS"));
            Assert.Empty(Errors(report, "Schema"));
        }
    }
}
