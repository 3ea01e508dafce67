/*
 * Each test copies chosen Data/gaapvelix folders into a fresh directory through Validate, may
 * rewrite one file with a text change, runs the validator process and loads the Error.xml it
 * writes. Folders are copied in the order given, so usgaap-broken's instance and schema replace
 * those of usgaap. The text changes are plain string Replace or Substring edits, so they depend on
 * the exact text of the data files; a Replace that matches nothing leaves the file as it was.
 * Results are compared as "file code" lists (Errors with lines off), "detail@line" lists (Details)
 * and the ErrorCount and WarningCount totals.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Validator.Tests.ValidatorStartTests;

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
        [Fact]
        public void UsGaapValidFilingGivesNoErrors()
        {
            string dir;
            // Only the usgaap folder is copied, so the unbroken instance and schema are the ones
            // validated.
            XDocument report = Validate("gaapvelix", "abc-20240331.xml", "-usgaap", out _, out dir, new[] { "usgaap" });
            Assert.Equal(new[] { "ErrorCount", "WarningCount" }, report.Root.Elements().Select(e => e.Name.LocalName));
            AssertCounts(report, 0, 0);

            // A footnote whose first child is a span, a tag EFM forbids.
            report = Validate("gaapvelix", "abc-20240331.xml", "-usgaap", out _, out dir, new[] { "usgaap" }, "abc-20240331.xml", text => text.Replace("</xbrli:xbrl>",
                "<link:footnoteLink xlink:type=\"extended\" xlink:role=\"http://www.xbrl.org/2003/role/link\"><link:footnote xlink:type=\"resource\" xlink:label=\"n1\" " +
                "xlink:role=\"http://www.xbrl.org/2003/role/footnote\" xml:lang=\"en-US\" xmlns=\"http://www.w3.org/1999/xhtml\"><span>Cash</span><b>at bank.</b></link:footnote></link:footnoteLink>\n</xbrli:xbrl>"));
            // Contains rather than Equal: only the footnote's code is checked, not the other
            // errors this change may raise.
            Assert.Contains("abc-20240331.xml 60534", Errors(report, "USGAAP", false));
        }

        [Fact]
        public void UsGaapReportsRepeatedUnusedContextMissingDeiFactAndUncoveredElement()
        {
            string dir;
            // usgaap is copied first and usgaap-broken second, so the broken instance and schema
            // overwrite the valid ones.
            XDocument report = Validate("gaapvelix", "abc-20240331.xml", "-usgaap", out _, out dir, new[] { "usgaap", "usgaap-broken" });
            Assert.Equal(new[] { "abc-20240331.xml 60507", "abc-20240331.xml 60508", "abc-20240331.xml 60520" }, Errors(report, "USGAAP", false));
            // The detail begins with a space and ends in a bare "@": a missing linenumber
            // attribute casts to null and concatenates as an empty string.
            Assert.Equal(new[] { " equal context : [D2024, Copy]@" }, Details(report, "USGAAP", "60507"));
            Assert.Equal(new[] { "Copy@9" }, Details(report, "USGAAP", "60508"));
            Assert.Equal(new[] { "dei:AmendmentFlag@" }, Details(report, "USGAAP", "60520"));
            // Best practice: an extension element that no presentation link shows (a warning).
            Assert.Equal(new[] { "abc-20240331.xsd PresentationCoverage" }, Errors(report, "BestPractice", false));
            Assert.Equal(new[] { "abc_Other@11" }, Details(report, "BestPractice", "PresentationCoverage"));
            // Three errors are the three USGAAP codes above; the one warning is the best-practice
            // coverage finding.
            AssertCounts(report, 3, 1);

            // With a typed member in both segments, Copy repeats D2024 only while the member values are the same.
            Func<string, string, Func<string, string>> typedMembers = (first, second) => text =>
            {
                // Only parts 0 to 2 are joined again, so this relies on the instance having
                // exactly two closing identifier tags, those of D2024 and Copy.
                string[] parts = text.Split(new[] { "</xbrli:identifier>" }, StringSplitOptions.None);
                // The segment goes straight after the identifier, inside the entity, giving each
                // context a typed member of abc:IdAxis whose value is the given id.
                Func<string, string> segment = id => "</xbrli:identifier><xbrli:segment><xbrldi:typedMember xmlns:xbrldi=\"http://xbrl.org/2006/xbrldi\" dimension=\"abc:IdAxis\"><abc:Id>"
                    + id + "</abc:Id></xbrldi:typedMember></xbrli:segment>";
                return parts[0] + segment(first) + parts[1] + segment(second) + parts[2];
            };
            // Both contexts carry Id 1, so they still match and 60507 is still reported.
            report = Validate("gaapvelix", "abc-20240331.xml", "-usgaap", out _, out dir, new[] { "usgaap", "usgaap-broken" }, "abc-20240331.xml", typedMembers("1", "1"));
            Assert.Equal(new[] { "abc-20240331.xml 60507", "abc-20240331.xml 60508", "abc-20240331.xml 60520" }, Errors(report, "USGAAP", false));
            // Ids 1 and 2 make the contexts differ, so 60507 drops out and only the other two
            // errors remain.
            report = Validate("gaapvelix", "abc-20240331.xml", "-usgaap", out _, out dir, new[] { "usgaap", "usgaap-broken" }, "abc-20240331.xml", typedMembers("1", "2"));
            Assert.Equal(new[] { "abc-20240331.xml 60508", "abc-20240331.xml 60520" }, Errors(report, "USGAAP", false));
        }

        [Fact]
        public void UsGaapSchemaMustDeclareTheNamespaceItImports()
        {
            string dir;
            XDocument report = Validate("gaapvelix", "abc-20240331.xml", "-usgaap", out _, out dir, new[] { "usgaap" },
                "abc-20240331.xsd", text => text.Replace(" xmlns:dei=\"http://xbrl.sec.gov/dei/2012-01-31\"", ""));
            Assert.Equal(new[] { "abc-20240331.xsd 62203" }, Errors(report, "USGAAP", false));
            Assert.Equal(new[] { "http://xbrl.sec.gov/dei/2012-01-31@8" }, Details(report, "USGAAP", "62203"));
            AssertCounts(report, 1, 0);
        }

        [Fact]
        public void UsGaapSchemaNamespaceMustEndInARealDate()
        {
            string dir;
            // The schema is the input here, not the instance. Changing 20240331 to 20241332 gives
            // month 13 and day 32, which is no calendar date.
            XDocument report = Validate("gaapvelix", "abc-20240331.xsd", "-usgaap", out _, out dir, new[] { "usgaap" },
                "abc-20240331.xsd", text => text.Replace("http://example.com/20240331", "http://example.com/20241332"));
            Assert.Equal(new[] { "abc-20240331.xsd 60706" }, Errors(report, "USGAAP", false));
            Assert.Equal(new[] { "http://example.com/20241332@" }, Details(report, "USGAAP", "60706"));
        }

        [Fact]
        public void VeldalixFormNineBalanceWithoutInterestOrChargesMustEqualTheNetBalance()
        {
            // The facts are of no schema of the test, hence -schemaDisable.
            string dir;
            // The Form8 text is read from the build's Data folder, not from dir, because the
            // change lambda below ignores the text it is given.
            string form8 = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "gaapvelix", "veldalix", "Form8_2011.xml"));
            // The Substring keeps everything before the first fact (header, contexts, units) and
            // appends two facts, 1030 and 1000, so the rule sees a reported 1030 against an
            // expected 1000.
            XDocument report = Validate("gaapvelix", "Form IX_2011.xml", "-veldalix -schemaDisable", out _, out dir, new[] { "veldalix" }, "Form IX_2011.xml", none =>
                form8.Substring(0, form8.IndexOf("  <in-veldalix-rep:")) +
                "  <in-veldalix-rep:BalancesOutstandingInUnclaimedDepositAccounts contextRef=\"C1\" unitRef=\"INR\" decimals=\"0\">1030</in-veldalix-rep:BalancesOutstandingInUnclaimedDepositAccounts>\n" +
                "  <in-veldalix-rep:BalancesInUnclaimedDepositAccountsNet contextRef=\"C1\" unitRef=\"INR\" decimals=\"0\">1000</in-veldalix-rep:BalancesInUnclaimedDepositAccountsNet>\n</xbrli:xbrl>\n");
            Assert.Equal(new[] { "in-veldalix-rep:BalancesOutstandingInUnclaimedDepositAccounts ContextRef : C1 Reported Value : 1030 Expected Value : 1000@10" },
                Details(report, "VELDALIX", "FormIX_RuleSet2_3"));
        }

        [Fact]
        public void VeldalixFormEightTotalsMustMatchTheirComponents()
        {
            string dir;
            XDocument report = Validate("gaapvelix", "Form8_2011.xml", "-veldalix", out _, out dir, new[] { "veldalix" });
            AssertCounts(report, 0, 0);

            // Lowering one component from 300 to 200 makes the children sum to 900 while the total
            // stays 1000, so FormVIII_5 fires.
            report = Validate("gaapvelix", "Form8_2011.xml", "-veldalix", out _, out dir, new[] { "veldalix" }, "Form8_2011.xml", text => text.Replace(">300<", ">200<"));
            // For VELDALIX the filename attribute holds the full path, which is why dir is joined
            // to the name here and below.
            Assert.Equal(new[] { Path.Combine(dir, "Form8_2011.xml") + " FormVIII_5" }, Errors(report, "VELDALIX", false));
            Assert.Equal(new[] { "in-veldalix-rep:InvestmentsApprovedSecurities ContextRef : C1 Value : 1000 Total of Childs : 900@10" },
                Details(report, "VELDALIX", "FormVIII_5"));
            AssertCounts(report, 1, 0);
        }

        [Fact]
        public void VeldalixFormAReportsMissingCrrItemAndZeroReserves()
        {
            string dir;
            XDocument report = Validate("gaapvelix", "FormA_2011.xml", "-veldalix", out _, out dir, new[] { "veldalix" });
            string file = Path.Combine(dir, "FormA_2011.xml") + " ";
            // The four codes are listed in the order the report writes them.
            Assert.Equal(new[] { file + "FormA_11", file + "FormA_12", file + "FormA_14", file + "FormA_8" }, Errors(report, "VELDALIX", false));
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
            // The file name alone differs from a valid Form8 return: the lambda ignores its
            // argument (null when the file isn't among the copied ones) and writes Form8's text,
            // so Invalid_ReportName comes from the name.
            XDocument report = Validate("gaapvelix", "Return_2011.xml", "-veldalix", out _, out dir, new[] { "veldalix" },
                "Return_2011.xml", none => File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "gaapvelix", "veldalix", "Form8_2011.xml")));
            Assert.Equal(new[] { Path.Combine(dir, "Return_2011.xml") + " Invalid_ReportName" }, Errors(report, "VELDALIX", false));
            // The name check leaves exactly one error.
            AssertCounts(report, 1, 0);
        }

        [Fact]
        public void InlineReportIsTransformedAndPassesIxbrlChecks()
        {
            string dir;
            XDocument report = Validate("gaapvelix", "report.xhtml", "-ixbrl", out _, out dir, new[] { "inline" });
            AssertCounts(report, 0, 0);
            // processor/Main_xslt20.xsl wrote the instance the checks ran on beside the report.
            XDocument instance = XDocument.Load(Path.Combine(dir, "report.xml"));
            XNamespace bus = "http://www.xbrl.org/uk/cd/business/2009-09-01";
            // The string cast yields null when the element is absent, so a missing fact fails this
            // Equal instead of throwing.
            Assert.Equal("100", (string)instance.Root.Element(bus + "Cash"));
            Assert.Equal("false", (string)instance.Root.Element(bus + "EntityDormant"));

            // A footnoteRefs that lists two footnote ids, each that of an ix:footnote.
            report = Validate("gaapvelix", "report.xhtml", "-ixbrl", out _, out dir, new[] { "inline" }, "report.xhtml", text => text
                .Replace("contextRef=\"D\">ABC Limited", "contextRef=\"D\" footnoteRefs=\"fn1 fn2\">ABC Limited")
                .Replace("</body>", "<p><ix:footnote footnoteID=\"fn1\" xml:lang=\"en\">One.</ix:footnote> <ix:footnote footnoteID=\"fn2\" xml:lang=\"en\">Two.</ix:footnote></p></body>"));
            // Both ids in the space-separated footnoteRefs match an ix:footnote, so the totals
            // stay zero.
            AssertCounts(report, 0, 0);

            // A US long date written with a space after the comma fits ixt:datelongus.
            report = Validate("gaapvelix", "report.xhtml", "-ixbrl", out _, out dir, new[] { "inline" }, "report.xhtml", text => text
                .Replace("contextRef=\"D\">2024-03-31</ix:nonNumeric></p>", "contextRef=\"D\" format=\"ixt:datelongus\">March 31, 2024</ix:nonNumeric></p>"));
            // The long US date replaces the ISO date, so the transform must parse it through the
            // datelongus format for the run to stay free of errors.
            AssertCounts(report, 0, 0);
        }

        [Fact]
        public void InlineReportWithoutHiddenSectionMissesTheUkFactsItHeld()
        {
            string dir;
            // The cut runs from the opening ix:hidden tag through the end of its closing tag,
            // dropping the whole hidden section and the facts in it.
            XDocument report = Validate("gaapvelix", "report.xhtml", "-ixbrl", out _, out dir, new[] { "inline" },
                "report.xhtml", text => text.Substring(0, text.IndexOf("<ix:hidden>")) + text.Substring(text.IndexOf("</ix:hidden>") + "</ix:hidden>".Length));
            // One error is raised on the transformed report.xml (3312) and one on the xhtml
            // itself.
            Assert.Equal(new[] { "report.xml 3312", "report.xhtml IXBRL_7.1.1.2" }, Errors(report, "IXBRL", false));
            // The details are sorted here, so the test does not depend on the order in which the
            // two missing facts are listed.
            Assert.Equal(new[] { "uk-bus:EntityDormant@", "uk-bus:EntityTrading@" }, Details(report, "IXBRL", "3312").OrderBy(d => d).ToArray());
            Assert.Equal(new[] { "ix:header@7" }, Details(report, "IXBRL", "IXBRL_7.1.1.2"));
            AssertCounts(report, 2, 0);
        }

        [Fact]
        public void InlineReportThatIsNoXhtmlStopsAtTheSchemaCheck()
        {
            string dir;
            // Renaming the root element from html to htm keeps the document well-formed but no
            // longer valid against the XHTML schema.
            XDocument report = Validate("gaapvelix", "report.xhtml", "-ixbrl", out _, out dir, new[] { "inline" }, "report.xhtml", text => text.Replace("<html ", "<htm ").Replace("</html>", "</htm>"));
            Assert.Equal(new[] { "report.xhtml cvc-elt.1" }, Errors(report, "Schema", false));
            AssertCounts(report, 1, 0);
            // Nothing was transformed.
            Assert.False(File.Exists(Path.Combine(dir, "report.xml")));

            // The report names a file with an apostrophe and an accented letter as it is.
            string inline = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "gaapvelix", "inline", "report.xhtml"));
            // The name with an apostrophe and accented letters is passed inside double quotes by
            // Run, and the report is expected to show it unchanged.
            report = Validate("gaapvelix", "l'été.xhtml", "-ixbrl", out _, out dir, new[] { "inline" }, "l'été.xhtml", none => inline.Replace("<html ", "<htm ").Replace("</html>", "</htm>"));
            Assert.Equal(new[] { "l'été.xhtml cvc-elt.1" }, Errors(report, "Schema", false));

            // A report that is not well-formed gets its parser message as a Schema error.
            report = Validate("gaapvelix", "report.xhtml", "-ixbrl", out _, out dir, new[] { "inline" }, "report.xhtml", text => text.Replace("<p>Cash: ", "<p>Cash: <b>"));
            // An unclosed b tag makes the document not well-formed. Errors with lines gives "file
            // code lines", and the text after the last space is the line list, expected to be just
            // 30.
            Assert.Equal(new[] { "30" }, Errors(report, "Schema").Select(e => e.Substring(e.LastIndexOf(' ') + 1)));
        }

        [Fact]
        public void XhtmlErrorsStopTheInlineRunBeforeTheOtherChecks()
        {
            // No -ixbrl: an .xhtml input takes the inline path by its extension. align is no XHTML strict attribute.
            string dir;
            // The empty options leave only the input path and -taxpath on the command line.
            XDocument report = Validate("gaapvelix", "report.xhtml", "", out _, out dir, new[] { "inline" }, "report.xhtml", text => text.Replace("<p>Cash:", "<p align=\"left\">Cash:"));
            Assert.Equal(new[] { "report.xhtml xhtml_align" }, Errors(report, "XHTML", false));
            Assert.Equal(new[] { "p@30" }, Details(report, "XHTML", "xhtml_align"));
            AssertCounts(report, 1, 0);
        }
    }
}
