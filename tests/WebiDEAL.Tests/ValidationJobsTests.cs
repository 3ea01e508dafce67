using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using static WebiDEAL.Tests.SiteHttp;

namespace WebiDEAL.Tests
{
    /// <summary>
    /// Creating an instance of a return that asks for validation (IsValidated): the site starts the project's validator
    /// (setting XbrlValidatorExePath, 007's build under bin/validator/) on the new instance with the conf folder of the
    /// repository as its -taxpath, and reads the Error.xml it writes beside the instance. The return is the test return
    /// 1001 of InstanceJobs; Data/ValidationJobs asks for validation and puts its taxonomy demo.xsd in conf/.
    /// </summary>
    public class ValidationJobsTests : IClassFixture<WebSiteFixture>, IClassFixture<SourceDatabaseFixture>
    {
        readonly WebSiteFixture site;
        readonly string data;

        public ValidationJobsTests(WebSiteFixture site)
        {
            this.site = site;
            data = Path.Combine(InstanceJobsTests.RepoDir, "tests", "WebiDEAL.Tests", "Data");
            CopyDirectory(Path.Combine(data, "InstanceJobs"), site.DataPath);
            CopyDirectory(Path.Combine(data, "ValidationJobs"), site.DataPath);
        }

        static void CopyDirectory(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                string target = Path.Combine(to, Path.GetFileName(file));
                // the shipped files may be read-only
                File.Delete(target);
                File.Copy(file, target);
            }
            foreach (string dir in Directory.GetDirectories(from))
                CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        static void CreateQuery(HttpClient client, string provider, string name, string sql, string reportingDateColumn)
        {
            Post(client, "Extract/Create?id1=1001&id2=1", "PropPubIntReturnId", "1001", "PropPubIntTemplateId", "1", "PropPubStrQueryName", name,
                "PropPubStrSourceProviderId", provider, "PropPubStrQuery", sql, "PropPubStrRptDtClmnName", reportingDateColumn, "PropPubBoolIsActive", "true",
                "DestColmnName", "Code", "MapColmnName", "code", "TrChkSelect", "code~false", "DestColmnName", "CodeDescription", "MapColmnName", "codedescription",
                "TrChkSelect", "codedescription~false", "DestColmnName", "ReportingDate", "MapColmnName", "", "DestColmnName", "Value", "MapColmnName", "value",
                "TrChkSelect", "value~false");
        }

        /// <summary>Logs in, makes the provider of the stand-in's database and the queries of layout 1 once, and creates an instance of 31 March 2024.</summary>
        string CreateInstance()
        {
            using (HttpClient client = site.LoggedIn())
            {
                string xmlDataBase = site.DataPath + "XmlDataBase/";
                if (!File.Exists(xmlDataBase + "1001/XML_Query.xml"))
                {
                    Post(client, "Provider/Create", "PropPubStrProviderName", "Source database", "PropPubStrProviderType", "SQLServer", "PropPubStrConnectionString",
                        "Data Source=127.0.0.1,1433;Initial Catalog=sourcedb;User ID=sourceuser;Password=sourcepass", "PropPubBoolIsActive", "true");
                    string provider = (string)XDocument.Load(xmlDataBase + "XML_Providers.xml").Root.Elements("Row")
                        .Single(r => (string)r.Attribute("ProviderName") == "Source database").Attribute("ProviderId");
                    // the figures, and the reporting date the staging file must carry (code RD)
                    CreateQuery(client, provider, "Balances", "SELECT code, codedescription, value FROM dbo.balances", "reportingdate");
                    CreateQuery(client, provider, "Reporting date", "SELECT 'RD' AS code, 'Reporting date' AS codedescription, " +
                        "CAST(MAX(reportingdate) AS varchar(10)) AS value FROM dbo.balances", "");
                    Assert.True(File.Exists(xmlDataBase + "1001/XML_Query.xml"));
                }
                // the log's key is the creation time to the second
                Thread.Sleep(1100);
                HttpResponseMessage response = Post(client, "CreateInstance/FunPubInsertInstanceLog", "DDLFormId", "1001", "ParamDTRptDate", "31-Mar-2024",
                    "PropPubBoolIsExtract", "true", "PropPubBoolIsInstance", "true", "Param[0].PropPubStrKey", "Maker", "Param[0].PropPubStrValue", "admin");
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                return response.Content.ReadAsStringAsync().Result;
            }
        }

        [Fact]
        public void ValidInstanceGoesOnToRendering()
        {
            File.Copy(Path.Combine(data, "ValidationJobs", "conf", "demo.xsd"), site.DataPath + "conf/demo.xsd", true);
            string log = CreateInstance();
            // valid: status 6 with the instance file, then the render step makes it 11
            Assert.Equal("11", JsonValue(log, "Status"));
            Assert.Equal("", JsonValue(log, "ErrorDocPath"));
            string instanceFile = JsonValue(log, "InstanceDocPath");
            Assert.Matches("^DEMO1_1234_31-Mar-2024_.*_Instance.xml$", instanceFile);
            // the validator ran on it and found nothing
            XElement report = XDocument.Load(site.DataPath + "Instances/1001/Error.xml").Root;
            Assert.Equal(new[] { "ErrorCount", "WarningCount" }, report.Elements().Select(e => e.Name.LocalName));
            Assert.Equal("0", report.Element("ErrorCount").Value);
            Assert.False(File.Exists(site.DataPath + "Instances/1001/" + instanceFile.Replace("Instance.xml", "FLXBRLError.html")));
        }

        [Fact]
        public void InstanceWithAnErrorStopsWithTheValidatorsReport()
        {
            // the taxonomy lacks the member demo:RetailMember that the layout puts in a context
            File.WriteAllText(site.DataPath + "conf/demo.xsd",
                File.ReadAllText(Path.Combine(data, "ValidationJobs", "conf", "demo.xsd")).Replace("RetailMember", "CorporateMember"));
            string log = CreateInstance();
            Assert.Equal("8", JsonValue(log, "Status"));
            Assert.Equal("", JsonValue(log, "InstanceDocPath"));
            string errorFile = JsonValue(log, "ErrorDocPath");
            Assert.Matches("^DEMO1_1234_31-Mar-2024_.*_FLXBRLError.html$", errorFile);
            Assert.Equal("1", XDocument.Load(site.DataPath + "Instances/1001/Error.xml").Root.Element("ErrorCount").Value);

            // the report, as the instance log links it, names the check and the context
            using (HttpClient client = site.LoggedIn())
            {
                string html = client.GetAsync("Audit/Get/" + errorFile + "?InstanceName=T1001").Result.Content.ReadAsStringAsync().Result;
                Assert.Contains("<th colspan='2'>Dimension Error(s)</th>", html);
                Assert.Contains("<tr><td>14</td><td>asof_20240331_RetailMember</td></tr>", html);
            }
        }
    }
}
