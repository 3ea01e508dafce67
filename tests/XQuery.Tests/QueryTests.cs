using System;
using System.Collections.Generic;
using System.IO;
using javax.xml.xquery;
using net.sf.saxon.om;
using net.sf.saxon.xqj;
using synobex.xbrl.validator.connection;
using synobex.xbrl.validator.dao;
using synobex.xbrl.validator.ElementValidators;
using Xunit;

namespace XQuery.Tests
{
    /// <summary>
    /// The query forms 007 uses, run as its loaders and validators run them: a document item from
    /// XQueryFunctions, the shared XQueryConnection, and the query texts of the validator itself.
    /// </summary>
    public class QueryTests
    {
        static string Data(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        /// <summary>The messages the VELDALIX check recorded for one error code of the file.</summary>
        static List<string> Messages(java.util.HashMap files, string path, string code)
        {
            List<string> result = new List<string>();
            java.util.TreeMap errors = (java.util.TreeMap)files.get(path);
            java.util.HashSet lines = errors == null ? null : (java.util.HashSet)errors.get(code);
            if (lines != null)
            {
                for (java.util.Iterator i = lines.iterator(); i.hasNext();)
                {
                    result.Add((string)i.next());
                }
            }
            return result;
        }

        [Fact]
        public void LoaderLetWithPathReturnsTheSchemaRefNodeWithItsLine()
        {
            // DiscoverFiles.getSchemaList: the instance is the context item of a let ... return query.
            XQItem item = XQueryFunctions.getXQItem(Data("FormA_test.xml"));
            XQExpression expression = XQueryConnection.getConnection().createExpression();
            expression.bindItem(XQConstants.CONTEXT_ITEM, item);
            XQResultSequence result = expression.executeQuery("let $x := /xbrli:xbrl/link:schemaRef | /xbrli:xbrl/schemaRef return $x");

            Assert.True(result.next());
            NodeInfo node = (NodeInfo)((SaxonXQItem)result.getItem()).getSaxonItem();
            Assert.Equal("link:schemaRef", node.getDisplayName());
            Assert.Equal(3, node.getLineNumber());
            Assert.False(result.next());
        }

        [Fact]
        public void FormAChecksRunTheModuleFunctionsAndReportWithLineNumbers()
        {
            string path = Data("FormA_test.xml");
            java.util.HashMap files = new java.util.HashMap();
            VeldalixFormValidator.RunValidation(path, files, new LocalDao());

            // InvestmentQueries: validator:chkOutstanding / chkRevaluation inside if-then-else
            Assert.Contains("Investments In NonApproved Securities not reported for Revaluation value", Messages(files, path, "FormA_7"));
            // EntryPresenceQueries: an element constructor whose errmsg names the context without a fact
            Assert.Contains("Non Resident External Rupee Account not reported for : C_Outstanding", Messages(files, path, "FormA_8"));
            // ValidateOtherLiabilities: a source node returned with its line number
            string otherLiabilities = Assert.Single(Messages(files, path, "FormA_9"));
            Assert.Contains("contextRef : C1  expected value : 0 , reported Value : 5", otherLiabilities);
            Assert.EndsWith("!!15", otherLiabilities);
        }

        [Fact]
        public void FormAQueryWithADynamicErrorIsSkippedAndTheOtherChecksStillReport()
        {
            // xs:decimal('five') raises FORG0001: ValidateOtherLiabilities catches the XQException and reports nothing.
            string path = Path.Combine(Path.GetTempPath(), "FormA_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, File.ReadAllText(Data("FormA_test.xml")).Replace("decimals=\"0\">5<", "decimals=\"0\">five<"));
            java.util.HashMap files = new java.util.HashMap();
            VeldalixFormValidator.RunValidation(path, files, new LocalDao());
            File.Delete(path);

            Assert.Empty(Messages(files, path, "FormA_9"));
            Assert.Contains("Investments In NonApproved Securities not reported for Revaluation value", Messages(files, path, "FormA_7"));
        }

        [Fact]
        public void FormXForWithIfAndConstructorReportsExpectedTotal()
        {
            // ValidateMinimumAssetsAcquired: for $i ... return if (...) then () else (<r total='{$temp}'/>, $i)
            string path = Data("FormX_test.xml");
            java.util.HashMap files = new java.util.HashMap();
            VeldalixFormValidator.RunValidation(path, files, new LocalDao());

            string message = Assert.Single(Messages(files, path, "FormX_3"));
            Assert.Equal("in-veldalix-rep:MinimumAssetsAcquiredInIndiaUnderSection25OfBankingRegulationAct ContextRef : C1 Reported Value : 700 Expected Value : 750!!10", message);
        }
    }
}
