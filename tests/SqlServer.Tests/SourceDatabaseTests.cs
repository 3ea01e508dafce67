using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Xml.Linq;
using CommonClass;
using Xunit;

namespace SqlServer.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServerStandIn/start.sh) unless it already listens, and writes the
    /// XML_Providers.xml that 003 reads, with rows as 006's ClsProviderModel writes them.
    /// </summary>
    public class StandInFixture
    {
        /// <summary>
        /// Both providers and the direct connection checks use this string; the wrong-password case
        /// is made from it by replacing the password.
        /// </summary>
        public const string GoodConnection = "Data Source=127.0.0.1,1433;Initial Catalog=sourcedb;User ID=sourceuser;Password=sourcepass";

        public StandInFixture()
        {
            if (!Listens())
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "stubs/SqlServerStandIn/start.sh"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
                Process start = Process.Start(new ProcessStartInfo("bash", "stubs/SqlServerStandIn/start.sh") { WorkingDirectory = dir, UseShellExecute = false });
                // After the script exits, the port is probed again, and the fixture fails with
                // this message if still nothing answers.
                start.WaitForExit();
                Assert.True(Listens(), "the SQL Server stand-in did not start");
            }
            // The two settings are joined with no separator added, so the configured values must
            // bring their own trailing separators.
            string xmlDataBase = ConfigurationManager.AppSettings["RepositoryPath"] + ConfigurationManager.AppSettings["XmlDataBasePath"];
            Directory.CreateDirectory(xmlDataBase);
            // The file is rewritten each time the fixture is built, so the providers always start
            // from these two rows.
            new XDocument(new XElement("Document", Provider(1001, "Core banking", true), Provider(1002, "Old core banking", false)))
                .Save(xmlDataBase + "XML_Providers.xml");
        }

        private static XElement Provider(int id, string name, bool isActive)
        {
            // The connection string is stored encrypted with EncryptDecrypt.Encrypt; provider
            // 1002's IsActive false is what InactiveProviderIsRefused depends on.
            return new XElement("Row", new XAttribute("ProviderId", id), new XAttribute("ProviderName", name),
                new XElement("ConnectionString", EncryptDecrypt.Encrypt(GoodConnection, "YOUR_CONNECTION_STRING_KEY")),
                new XAttribute("ProviderType", "SQLServer"), new XAttribute("IsActive", isActive));
        }

        private static bool Listens()
        {
            try
            {
                // Only a TCP connect is tried and the client is disposed at once; a refused
                // connect throws SocketException, which counts as not listening.
                using (TcpClient client = new TcpClient("127.0.0.1", 1433)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    public class SourceDatabaseTests : IClassFixture<StandInFixture>
    {
        [Fact]
        public void CheckConnectionAcceptsTheSourceDatabaseAndRefusesAWrongPassword()
        {
            ClsSqlQuerys queries = new ClsSqlQuerys();
            Assert.True(queries.FunPubBoolCheckConnection(StandInFixture.GoodConnection, "SQLServer"));
            // A failed login comes back as a thrown Exception carrying the server's message, not
            // as false.
            Exception ex = Assert.Throws<Exception>(() => queries.FunPubBoolCheckConnection(StandInFixture.GoodConnection.Replace("sourcepass", "wrong"), "SQLServer"));
            Assert.Contains("Login failed for user 'sourceuser'", ex.Message);
            // each check gives its connection back, so a pool of one connection serves the next
            string onePooled = StandInFixture.GoodConnection + ";Max Pool Size=1;Connect Timeout=3";
            // With Max Pool Size=1 and Connect Timeout=3, the second check would time out after 3
            // seconds if the first had kept its pooled connection.
            Assert.True(queries.FunPubBoolCheckConnection(onePooled, "SQLServer"));
            Assert.True(queries.FunPubBoolCheckConnection(onePooled, "SQLServer"));
        }

        [Fact]
        public void ExtractQueryOfAProviderReadsTheSourceRows()
        {
            // As CreateInstanceController sends a query: upper-cased, with the reporting-date filter.
            DataTable rows = new ClsSqlQuerys().FunPubStaReturnDataSet(1001, "SELECT CODE, VALUE, REPORTINGDATE FROM [BALANCES] WHERE REPORTINGDATE='31-MAR-2024' AND BRANCHID IS NOT NULL ORDER BY CODE").Tables[0];
            // ORDER BY CODE gives A1 before A2; VALUE comes back as a decimal and REPORTINGDATE as
            // a DateTime, so the asserts compare typed values.
            Assert.Equal(new[] { "A1", "A2" }, rows.AsEnumerable().Select(r => r["CODE"].ToString()));
            Assert.Equal(12.345m, rows.Rows[1]["VALUE"]);
            Assert.Equal(new DateTime(2024, 3, 31), rows.Rows[0]["REPORTINGDATE"]);
        }

        [Fact]
        public void InactiveProviderIsRefused()
        {
            // The IsActive false flag read from XML_Providers.xml makes the call throw with
            // exactly this message.
            Exception ex = Assert.Throws<Exception>(() => new ClsSqlQuerys().FunPubStaReturnDataSet(1002, "SELECT * FROM BALANCES"));
            Assert.Equal("Provider is In-Active", ex.Message);
        }

        [Fact]
        public void TablesAndColumnsOfAProviderAreTheDatabaseOwn()
        {
            ClsSqlQuerys queries = new ClsSqlQuerys();
            // Names come back in lower case, even though the column lookup below passes "Branches"
            // with a capital letter.
            Assert.Equal(new[] { "balances", "branches" }, queries.FunPubReturnDataSetTableName(1001).Select(r => r["TABLE_NAME"].ToString()));
            Assert.Equal(new[] { "branchid", "branchname", "opened" }, queries.FunPubReturnDataSetAllColumn(1001, "Branches").Select(r => r["column_name"].ToString()));
            // 8 is every column of both tables: 5 in balances (code, codedescription,
            // reportingdate, value, branchid) plus 3 in branches.
            Assert.Equal(8, queries.FunPubReturnDataSetTableDetails(1001).Count());
        }

        [Fact]
        public void ConditionalRunSkipsAQueryWhoseConditionFindsRowsAndRunsTheOthers()
        {
            // The update sets a column to itself, so no data changes but one row is reported as
            // affected.
            string touch = "UPDATE branches SET opened = opened WHERE branchid = 2"; // the last row: the order of the rows stays
            List<ClsConditionalReturn> result = new ClsSqlQuerys().FunPubConditionalExecuteNonQuery(new List<ClsConditionalQuery>
            {
                new ClsConditionalQuery { PropPubStrQueryId = "blocked", PropPubStrCondQuery = "SELECT code FROM balances WHERE code = 'A1'", PropPubStrExeQuery = new List<string> { touch } },
                new ClsConditionalQuery { PropPubStrQueryId = "passes", PropPubStrCondQuery = "SELECT code FROM balances WHERE code = 'ZZ'", PropPubStrExeQuery = new List<string> { touch } },
                new ClsConditionalQuery { PropPubStrQueryId = "plain", PropPubStrExeQuery = new List<string> { touch, touch } },
            }, true);
            // Status -1 means the condition found a row (A1 exists) and its queries were skipped;
            // 1 means the queries ran, either because the condition found nothing (ZZ) or because
            // there was no condition.
            Assert.Equal(new[] { "blocked:-1", "passes:1", "plain:1" }, result.Select(r => r.PropPubStrQueryId + ":" + r.PropPubIntQueryStatus));
            // A skipped entry has null counts; an entry that ran lists one count per query, so
            // "plain" with two updates gives [1, 1].
            Assert.Null(result[0].PropPubIntNoOfRowsAffected);
            Assert.Equal(new[] { 1 }, result[1].PropPubIntNoOfRowsAffected);
            Assert.Equal(new[] { 1, 1 }, result[2].PropPubIntNoOfRowsAffected);

            // the form with one condition: a condition that finds rows runs nothing and gives the connection back
            for (int i = 0; i < 2; i++)
                Assert.Equal(new[] { -1 }, new ClsSqlQuerys().FunPubConditionalExecuteNonQuery("SELECT code FROM balances WHERE code = 'A1'", new List<string> { touch }).Keys);
        }

        [Fact]
        public void TableTreeOfAProviderHoldsEachTableWithItsColumns()
        {
            // The provider id is passed as a string; the columns keep the table's column order
            // (code, codedescription, reportingdate, value, branchid), not alphabetical order.
            List<ClsCollapsibleList> tree = new ClsCollapsibleList().FunAllT("1001");
            Assert.Equal(new[] { "balances", "branches" }, tree.Select(t => t.Id));
            Assert.Equal(new[] { "code", "codedescription", "reportingdate", "value", "branchid" }, tree[0].LstT.Select(c => c.Id));
        }
    }
}
