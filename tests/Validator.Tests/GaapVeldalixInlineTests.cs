using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Validator.Tests
{
    /// <summary>
    /// -usgaap with best practice, -veldalix and inline XBRL (an .xhtml input, with and without -ixbrl), each run as 006 starts
    /// the validator on the data of Data/gaapvelix:
    /// usgaap/ is a small EDGAR filing (extension schema, presentation and label linkbases, the dei concepts it uses) that breaks
    /// no EFM rule; usgaap-broken/ holds an instance and schema that replace those of usgaap/ to break EFM and best-practice rules;
    /// veldalix/ has Form VIII and Form A returns of the RBI taxonomy; inline/ has an inline XBRL report and the UK schema it uses.
    /// </summary>
    public class GaapVeldalixInlineTests
    {
        static readonly string TaxPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "taxpath");

        // Copies the data folders into a fresh directory (Error.xml is written beside the input; later folders replace files of
        // earlier ones), applies the change to the named file, runs the validator with the shared data of -taxpath and reads the report.
        static XDocument Validate(string file, string options, string[] folders, out string dir, string changed = null, Func<string, string> change = null)
        {
            dir = ValidatorStartTests.NewDirectory();
            foreach (string folder in folders)
            {
                foreach (string data in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "gaapvelix", folder)))
                {
                    File.Copy(data, Path.Combine(dir, Path.GetFileName(data)), true);
                }
            }
            if (changed != null)
            {
                string path = Path.Combine(dir, changed);
                File.WriteAllText(path, change(File.Exists(path) ? File.ReadAllText(path) : null));
            }
            string output;
            ValidatorStartTests.Run(dir, "\"" + Path.Combine(dir, file) + "\" " + options + " -taxpath \"" + TaxPath + "\"", out output);
            return XDocument.Load(Path.Combine(dir, "Error.xml"));
        }

        // The errors of one report section as "file code", in report order.
        static string[] Codes(XDocument report, string type)
        {
            XElement section = report.Root.Element(type);
            return section == null ? new string[0]
                : section.Elements("filename").SelectMany(f => f.Elements("Error").Select(e => (string)f.Attribute("name") + " " + (string)e.Attribute("code"))).ToArray();
        }

        static string[] Details(XDocument report, string type, string code)
        {
            return report.Root.Element(type).Descendants("Error").Single(e => (string)e.Attribute("code") == code)
                .Descendants("ElementName").Select(n => n.Value + "@" + (string)n.Attribute("linenumber")).ToArray();
        }

        static void AssertCounts(XDocument report, int errors, int warnings)
        {
            Assert.Equal(errors.ToString(), report.Root.Element("ErrorCount").Value);
            Assert.Equal(warnings.ToString(), report.Root.Element("WarningCount").Value);
        }

        [Fact]
        public void UsGaapValidFilingGivesNoErrors()
        {
            string dir;
            XDocument report = Validate("abc-20240331.xml", "-usgaap", new[] { "usgaap" }, out dir);
            Assert.Equal(new[] { "ErrorCount", "WarningCount" }, report.Root.Elements().Select(e => e.Name.LocalName));
            AssertCounts(report, 0, 0);
        }

        [Fact]
        public void UsGaapReportsRepeatedUnusedContextMissingDeiFactAndUncoveredElement()
        {
            string dir;
            XDocument report = Validate("abc-20240331.xml", "-usgaap", new[] { "usgaap", "usgaap-broken" }, out dir);
            Assert.Equal(new[] { "abc-20240331.xml 60507", "abc-20240331.xml 60508", "abc-20240331.xml 60520" }, Codes(report, "USGAAP"));
            Assert.Equal(new[] { " equal context : [D2024, Copy]@" }, Details(report, "USGAAP", "60507"));
            Assert.Equal(new[] { "Copy@9" }, Details(report, "USGAAP", "60508"));
            Assert.Equal(new[] { "dei:AmendmentFlag@" }, Details(report, "USGAAP", "60520"));
            // Best practice: an extension element that no presentation link shows (a warning).
            Assert.Equal(new[] { "abc-20240331.xsd PresentationCoverage" }, Codes(report, "BestPractice"));
            Assert.Equal(new[] { "abc_Other@11" }, Details(report, "BestPractice", "PresentationCoverage"));
            AssertCounts(report, 3, 1);
        }

        [Fact]
        public void UsGaapSchemaMustDeclareTheNamespaceItImports()
        {
            string dir;
            XDocument report = Validate("abc-20240331.xml", "-usgaap", new[] { "usgaap" }, out dir,
                "abc-20240331.xsd", text => text.Replace(" xmlns:dei=\"http://xbrl.sec.gov/dei/2012-01-31\"", ""));
            Assert.Equal(new[] { "abc-20240331.xsd 62203" }, Codes(report, "USGAAP"));
            Assert.Equal(new[] { "http://xbrl.sec.gov/dei/2012-01-31@8" }, Details(report, "USGAAP", "62203"));
            AssertCounts(report, 1, 0);
        }

        [Fact]
        public void VeldalixFormEightTotalsMustMatchTheirComponents()
        {
            string dir;
            XDocument report = Validate("Form8_2011.xml", "-veldalix", new[] { "veldalix" }, out dir);
            AssertCounts(report, 0, 0);

            report = Validate("Form8_2011.xml", "-veldalix", new[] { "veldalix" }, out dir, "Form8_2011.xml", text => text.Replace(">300<", ">200<"));
            Assert.Equal(new[] { Path.Combine(dir, "Form8_2011.xml") + " FormVIII_5" }, Codes(report, "VELDALIX"));
            Assert.Equal(new[] { "in-veldalix-rep:InvestmentsApprovedSecurities ContextRef : C1 Value : 1000 Total of Childs : 900@10" },
                Details(report, "VELDALIX", "FormVIII_5"));
            AssertCounts(report, 1, 0);
        }

        [Fact]
        public void VeldalixFormAReportsMissingCrrItemAndZeroReserves()
        {
            string dir;
            XDocument report = Validate("FormA_2011.xml", "-veldalix", new[] { "veldalix" }, out dir);
            string file = Path.Combine(dir, "FormA_2011.xml") + " ";
            Assert.Equal(new[] { file + "FormA_11", file + "FormA_12", file + "FormA_14", file + "FormA_8" }, Codes(report, "VELDALIX"));
            // The query lists the CRR items as in-veldalix-rep elements it constructs: the prefix must be declared.
            Assert.Equal(new[] { "in-veldalix-rep_DepositsRequiredtobeMaintainedasperCurrentRateOfCRR ExtendedLink : @" }, Details(report, "VELDALIX", "FormA_11"));
            Assert.Equal(new[] { "in-veldalix-rep_CashReserveRatio contextRef : C1 Value : 0 ExtendedLink : @14" }, Details(report, "VELDALIX", "FormA_12"));
            Assert.Equal(new[] { "in-veldalix-rep_TotalCRRRequiredToBeMaintainedSection42 contextRef : C1 expected value : 0 reported value : 0 ExtendedLink : @11" },
                Details(report, "VELDALIX", "FormA_14"));
            AssertCounts(report, 4, 0);
        }

        [Fact]
        public void VeldalixRejectsAReturnNamedAfterNoForm()
        {
            string dir;
            XDocument report = Validate("Return_2011.xml", "-veldalix", new[] { "veldalix" }, out dir,
                "Return_2011.xml", none => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "gaapvelix", "veldalix", "Form8_2011.xml")));
            Assert.Equal(new[] { Path.Combine(dir, "Return_2011.xml") + " Invalid_ReportName" }, Codes(report, "VELDALIX"));
            AssertCounts(report, 1, 0);
        }

        [Fact]
        public void InlineReportIsTransformedAndPassesIxbrlChecks()
        {
            string dir;
            XDocument report = Validate("report.xhtml", "-ixbrl", new[] { "inline" }, out dir);
            AssertCounts(report, 0, 0);
            // processor/Main_xslt20.xsl wrote the instance the checks ran on beside the report.
            XDocument instance = XDocument.Load(Path.Combine(dir, "report.xml"));
            XNamespace bus = "http://www.xbrl.org/uk/cd/business/2009-09-01";
            Assert.Equal("100", (string)instance.Root.Element(bus + "Cash"));
            Assert.Equal("false", (string)instance.Root.Element(bus + "EntityDormant"));
        }

        [Fact]
        public void InlineReportWithoutHiddenSectionMissesTheUkFactsItHeld()
        {
            string dir;
            XDocument report = Validate("report.xhtml", "-ixbrl", new[] { "inline" }, out dir,
                "report.xhtml", text => text.Substring(0, text.IndexOf("<ix:hidden>")) + text.Substring(text.IndexOf("</ix:hidden>") + "</ix:hidden>".Length));
            Assert.Equal(new[] { "report.xml 3312", "report.xhtml IXBRL_7.1.1.2" }, Codes(report, "IXBRL"));
            Assert.Equal(new[] { "uk-bus:EntityDormant@", "uk-bus:EntityTrading@" }, Details(report, "IXBRL", "3312").OrderBy(d => d).ToArray());
            Assert.Equal(new[] { "ix:header@7" }, Details(report, "IXBRL", "IXBRL_7.1.1.2"));
            AssertCounts(report, 2, 0);
        }

        [Fact]
        public void InlineReportThatIsNoXhtmlStopsAtTheSchemaCheck()
        {
            string dir;
            XDocument report = Validate("report.xhtml", "-ixbrl", new[] { "inline" }, out dir, "report.xhtml", text => text.Replace("<html ", "<htm ").Replace("</html>", "</htm>"));
            Assert.Equal(new[] { "report.xhtml cvc-elt.1" }, Codes(report, "Schema"));
            AssertCounts(report, 1, 0);
            // Nothing was transformed.
            Assert.False(File.Exists(Path.Combine(dir, "report.xml")));
        }

        [Fact]
        public void XhtmlErrorsStopTheInlineRunBeforeTheOtherChecks()
        {
            // No -ixbrl: an .xhtml input takes the inline path by its extension. align is no XHTML strict attribute.
            string dir;
            XDocument report = Validate("report.xhtml", "", new[] { "inline" }, out dir, "report.xhtml", text => text.Replace("<p>Cash:", "<p align=\"left\">Cash:"));
            Assert.Equal(new[] { "report.xhtml xhtml_align" }, Codes(report, "XHTML"));
            Assert.Equal(new[] { "p@30" }, Details(report, "XHTML", "xhtml_align"));
            AssertCounts(report, 1, 0);
        }
    }
}
