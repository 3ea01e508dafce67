using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using static WebiDEAL.Tests.SiteHttp;

namespace WebiDEAL.Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in (stubs/SqlServerStandIn/start.sh) unless it already listens on 127.0.0.1:1433.
    /// </summary>
    public class SourceDatabaseFixture
    {
        /// <summary>
        /// Runs once for the test class. If the port already accepts connections, nothing is
        /// started.
        /// </summary>
        public SourceDatabaseFixture()
        {
            if (Listens(1433))
                return;
            // Runs the start script with bash from the repository root and waits for it to exit.
            Process start = Process.Start(new ProcessStartInfo("bash", "stubs/SqlServerStandIn/start.sh") { WorkingDirectory = InstanceJobsTests.RepoDir, UseShellExecute = false });
            start.WaitForExit();
            // The port is checked only once after the script exits, so the script must return only
            // after the server accepts connections.
            Assert.True(Listens(1433), "the SQL Server stand-in did not start");
        }

        /// <summary>
        /// Opens a TCP connection and closes it at once. A refused connection raises
        /// SocketException and yields false.
        /// </summary>
        public static bool Listens(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }

    /// <summary>
    /// The jobs from the bank's source database to an approved, rendered return: providers, extract queries, creating
    /// an instance, approval, and the rendered and web-rendered output. The test return 1001 (its layout, mapping and
    /// render template, tests/WebiDEAL.Tests/Data/InstanceJobs) is copied over the site's data; its figures come from the
    /// stand-in's database (stubs/SqlServerStandIn/sourcedb.sql).
    /// </summary>
    public class InstanceJobsTests : IClassFixture<WebSiteFixture>, IClassFixture<SourceDatabaseFixture>
    {
        /// <summary>
        /// The provider connection string that tests save and test. The wrong-password case is made
        /// by replacing sourcepass in it.
        /// </summary>
        const string Connection = "Data Source=127.0.0.1,1433;Initial Catalog=sourcedb;User ID=sourceuser;Password=sourcepass";
        /// <summary>
        /// Fills the staging rows; its reportingdate column is named as the query's reporting date
        /// column.
        /// </summary>
        const string BalancesQuery = "SELECT code, codedescription, value FROM dbo.balances";
        /// <summary>
        /// Returns a single row with code RD whose value is the latest reporting date as text; the
        /// staging check expects 2024-03-31 for it.
        /// </summary>
        const string ReportingDateQuery = "SELECT 'RD' AS code, 'Reporting date' AS codedescription, CAST(MAX(reportingdate) AS varchar(10)) AS value FROM dbo.balances";

        readonly WebSiteFixture site;
        /// <summary>
        /// The folder of the site's XML tables, with a trailing slash so file names can be appended
        /// directly.
        /// </summary>
        readonly string xmlDataBase;

        /// <summary>
        /// Walks up from the test binary folder until it finds the folder holding the SQL Server
        /// start script.
        /// </summary>
        public static string RepoDir
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "stubs", "SqlServerStandIn", "start.sh")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return dir;
            }
        }

        /// <summary>
        /// xUnit builds a new instance for every test, so the test return's files are copied again
        /// before each one. This restores files changed by earlier tests, such as Mapping_1.xml.
        /// </summary>
        public InstanceJobsTests(WebSiteFixture site)
        {
            this.site = site;
            xmlDataBase = site.DataPath + "XmlDataBase/";
            CopyDirectory(Path.Combine(RepoDir, "tests", "WebiDEAL.Tests", "Data", "InstanceJobs"), site.DataPath);
        }

        /// <summary>
        /// Copies a folder tree recursively and creates target folders as needed.
        /// </summary>
        static void CopyDirectory(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                string target = Path.Combine(to, Path.GetFileName(file));
                // Files whose text already matches the target are skipped.
                if (File.Exists(target) && File.ReadAllText(file) == File.ReadAllText(target))
                    continue;
                // the shipped files may be read-only
                File.Delete(target);
                // File.Delete does nothing when the target doesn't exist, so a new file is copied
                // the same way.
                File.Copy(file, target);
            }
            foreach (string dir in Directory.GetDirectories(from))
                CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        /// <summary>
        /// Returns null when no provider of that name is stored; SetUpSource uses this to decide
        /// whether to create one.
        /// </summary>
        string ProviderId(string name)
        {
            XElement row = XDocument.Load(xmlDataBase + "XML_Providers.xml").Root.Elements("Row").FirstOrDefault(r => (string)r.Attribute("ProviderName") == name);
            return row == null ? null : (string)row.Attribute("ProviderId");
        }

        /// <summary>
        /// Returns null when return 1001 has no query file yet, or when no query has that name.
        /// </summary>
        XElement Query(string name)
        {
            string file = xmlDataBase + "1001/XML_Query.xml";
            return File.Exists(file) ? XDocument.Load(file).Root.Elements("Row").FirstOrDefault(r => (string)r.Attribute("QueryName") == name) : null;
        }

        /// <summary>Creates a query of layout 1 of return 1001 as Extract/Create posts it: each staging column with the column it is mapped to.</summary>
        static HttpResponseMessage CreateQuery(HttpClient client, string name, string providerId, string sql, string reportingDateColumn, params string[] mapping)
        {
            // Template id 1 is layout 1. IsActive is sent as the MVC true/false pair of a ticked
            // box.
            var fields = new List<string> { "PropPubIntReturnId", "1001", "PropPubIntTemplateId", "1", "PropPubStrQueryName", name, "PropPubStrSourceProviderId", providerId,
                "PropPubStrQuery", sql, "PropPubStrRptDtClmnName", reportingDateColumn, "PropPubBoolIsActive", "true", "PropPubBoolIsActive", "false" };
            // The mapping arguments come in pairs of destination column and source column.
            for (int i = 0; i < mapping.Length; i += 2)
            {
                fields.AddRange(new[] { "DestColmnName", mapping[i], "MapColmnName", mapping[i + 1] });
                // A pair such as "ReportingDate","" stays unmapped and gets no TrChkSelect entry.
                // A mapped column such as code adds "code~false", which is stored in MappedGroups.
                if (mapping[i + 1] != "")
                    fields.AddRange(new[] { "TrChkSelect", mapping[i + 1] + "~false" });
            }
            // A saved query redirects to the query list of the form and template.
            return Post(client, "Extract/Create?id1=1001&id2=1", fields.ToArray());
        }

        /// <summary>The provider of the stand-in's database and the two queries of the test return, made through the site once.</summary>
        string SetUpSource(HttpClient client)
        {
            // The provider is created only once per data folder; later calls reuse the stored id.
            if (ProviderId("Source database") == null)
                Post(client, "Provider/Create", "PropPubStrProviderName", "Source database", "PropPubStrProviderType", "SQLServer",
                    "PropPubStrConnectionString", Connection, "PropPubBoolIsActive", "true", "PropPubBoolIsActive", "false");
            string provider = ProviderId("Source database");
            // Both queries map the same four staging columns; only Balances names a reporting date
            // column.
            if (Query("Balances") == null)
                CreateQuery(client, "Balances", provider, BalancesQuery, "reportingdate",
                    "Code", "code", "CodeDescription", "codedescription", "ReportingDate", "", "Value", "value");
            if (Query("Reporting date") == null)
                CreateQuery(client, "Reporting date", provider, ReportingDateQuery, "",
                    "Code", "code", "CodeDescription", "codedescription", "ReportingDate", "", "Value", "value");
            return provider;
        }

        /// <summary>Runs the whole pipeline for return 1001 and answers its log row as JSON.</summary>
        static string CreateInstance(HttpClient client, string reportingDate)
        {
            // the log's key is the creation time to the second
            Thread.Sleep(1100);
            // Asks for both extraction and instance creation for form 1001. The single parameter
            // Maker=admin is stored in the log row's Params.
            HttpResponseMessage response = Post(client, "CreateInstance/FunPubInsertInstanceLog", "DDLFormId", "1001", "ParamDTRptDate", reportingDate,
                "PropPubBoolIsExtract", "true", "PropPubBoolIsInstance", "true", "Param[0].PropPubStrKey", "Maker", "Param[0].PropPubStrValue", "admin");
            // A refused date still answers 200, with "[false]" as the body.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        XElement LogRow(string instanceFile)
        {
            // Single throws unless exactly one log row names that instance file, so two runs must
            // produce different file names.
            return XDocument.Load(xmlDataBase + "XML_InstanceLog.xml").Root.Elements("Row").Single(r => (string)r.Attribute("InstanceDocPath") == instanceFile);
        }

        [Fact]
        public void ProviderIsCreatedAfterItsConnectionIsTested()
        {
            using (HttpClient client = site.LoggedIn())
            {
                Assert.Contains("<option value=\"SQLServer\">SQLServer</option>", Get(client, "Provider/Create"));
                // The endpoint answers "true" when the connection opens.
                Assert.Equal("true", Get(client, "Provider/TestConnection?DBProvider=SQLServer&ConnStr=" + Uri.EscapeDataString(Connection)));
                // a wrong password
                Assert.Equal("\"Connection Failed\"", Get(client, "Provider/TestConnection?DBProvider=SQLServer&ConnStr=" + Uri.EscapeDataString(Connection.Replace("sourcepass", "wrong"))));

                HttpResponseMessage created = Post(client, "Provider/Create", "PropPubStrProviderName", "Core banking", "PropPubStrProviderType", "SQLServer",
                    "PropPubStrConnectionString", Connection, "PropPubBoolIsActive", "true", "PropPubBoolIsActive", "false");
                // The redirect response is read directly; a saved provider goes to the provider
                // list.
                Assert.Equal("/Provider/Index", created.Headers.Location.OriginalString);
                string id = ProviderId("Core banking");
                Assert.Contains("href=\"/Provider/Edit?ProviderId=" + id + "\"", Get(client, "Provider/Index"));
                // the connection string is kept encrypted and shown again for editing
                Assert.DoesNotContain("sourcepass", File.ReadAllText(xmlDataBase + "XML_Providers.xml"));
                // The edit page shows the connection string in plain form again.
                Assert.Contains("value=\"" + Connection + "\"", Get(client, "Provider/Edit?ProviderId=" + id));

                // the same name again is refused
                string again = Post(client, "Provider/Create", "PropPubStrProviderName", "core banking ", "PropPubStrProviderType", "SQLServer",
                    "PropPubStrConnectionString", Connection, "PropPubBoolIsActive", "true").Content.ReadAsStringAsync().Result;
                Assert.Contains("Already Exists", again);

                // Edits the provider to inactive, after which Extract/Create stops offering it as
                // a source.
                HttpResponseMessage edited = Post(client, "Provider/Edit?ProviderId=" + id, "PropPubIntProviderId", id, "PropPubStrProviderName", "Core banking",
                    "PropPubStrProviderType", "SQLServer", "PropPubStrConnectionString", Connection, "PropPubBoolIsActive", "false");
                Assert.Equal("/Provider/Index", edited.Headers.Location.OriginalString);
                Assert.DoesNotContain(">Core banking<", Get(client, "Extract/Create?id1=1001&id2=1"));
            }
        }

        [Fact]
        public void QueryIsDefinedFromTheTableTreeAndItsResult()
        {
            using (HttpClient client = site.LoggedIn())
            {
                string provider = SetUpSource(client);
                // Lists the templates of form 1001, where template 1 is the balance sheet.
                Assert.Contains("{\"Selected\":false,\"Text\":\"Balance sheet\",\"Value\":\"1\"}", Get(client, "Extract/GetTemplatesByForm?PropPubIntId=1001"));
                string create = Get(client, "Extract/Create?id1=1001&id2=1");
                // The destination columns of layout 1 include ReportingDate, which the queries
                // leave unmapped.
                Assert.Contains("name=\"DestColmnName\" id=\"DestColmnName\" value=\"ReportingDate\"", create);

                string tree = Get(client, "Extract/GetTbleClmnsByProvider?PropPubStrSourceProviderId=" + provider);
                // The provider's tree lists tables with their columns, with balances first.
                Assert.StartsWith("[true,[{\"Id\":\"balances\",\"LstT\":[{\"Id\":\"code\"", tree);

                // Query id 0 runs a query not yet saved. The answer holds column names, rows as
                // strings, and a group flag per column, followed by "1".
                string result = Get(client, "Extract/GetQueryResult?PropPubIntReturnId=1001&PropPubIntQueryId=0&PropPubStrSourceProviderId=" + provider +
                    "&PropPubStrQuery=" + Uri.EscapeDataString("SELECT branchid, branchname FROM dbo.branches ORDER BY branchid"));
                Assert.Equal("[{\"ObjPubLstStrClmnNames\":[\"branchid\",\"branchname\"],\"ObjPubLstLstStrData\":[[\"1\",\"Head Office\"],[\"2\",\"Fort Branch\"]]," +
                    "\"PropPubMapGroups\":[{\"MapColmnName\":\"branchid\",\"MapColumnIsGroup\":false},{\"MapColmnName\":\"branchname\",\"MapColumnIsGroup\":false}]},\"1\"]", result);
                // a table the database does not have
                string wrong = Get(client, "Extract/GetQueryResult?PropPubIntReturnId=1001&PropPubIntQueryId=0&PropPubStrSourceProviderId=" + provider +
                    "&PropPubStrQuery=" + Uri.EscapeDataString("SELECT * FROM dbo.nowhere"));
                // A missing table yields the database's error text instead of a result, without
                // the trailing "1".
                Assert.Contains("nowhere", wrong);
                Assert.DoesNotContain(",\"1\"]", wrong);

                HttpResponseMessage saved = CreateQuery(client, "Branches", provider, "SELECT branchid, branchname FROM dbo.branches", "",
                    "Code", "branchid", "CodeDescription", "branchname", "ReportingDate", "", "Value", "");
                // The redirect names the form and template the query belongs to.
                Assert.Equal("/Extract/Index?FormId=1001&TemplateId=1", saved.Headers.Location.OriginalString);
                XElement row = Query("Branches");
                // Each destination column is stored as destination~source and joined with "|";
                // unmapped columns keep an empty source.
                Assert.Equal("Code~branchid|CodeDescription~branchname|ReportingDate~|Value~", (string)row.Attribute("MappedFields"));
                Assert.Equal("branchid~false|branchname~false", (string)row.Attribute("MappedGroups"));
                string id = (string)row.Attribute("QueryId");
                Assert.Contains("option selected=\"selected\" value=\"1\">Balance sheet</option>", Get(client, "Extract/Index?FormId=1001&TemplateId=1"));
                Assert.Contains("\"PropPubStrQueryName\":\"Branches\"", Get(client, "Extract/GetQuerriesByTemplate?PropPubIntId=1001&PropPubIntPreLnkBaseId=1"));
                // The edit page carries the stored query id.
                Assert.Contains("value=\"" + id + "\"", Get(client, "Extract/Edit?ReturnId=1001&QueryId=" + id));

                // a second query of the same name is refused
                Assert.Contains("Already Exists", CreateQuery(client, "Branches", provider, "SELECT 1", "", "Code", "x").Content.ReadAsStringAsync().Result);

                // switched off, so that it takes no part in creating instances
                Assert.Equal("true", Get(client, "Extract/ChangeQueryStatus?PropPubIntReturnId=1001&PropPubBoolIsActive=false&PropPubIntQueryId=" + id));
                // The status change is written straight into the query file.
                Assert.Equal("false", (string)Query("Branches").Attribute("IsActive"));
            }
        }

        [Fact]
        public void InstanceIsCreatedFromTheSourceDatabaseWithItsStatusLog()
        {
            using (HttpClient client = site.LoggedIn())
            {
                SetUpSource(client);
                Assert.Contains("<option value=\"1001\">DEMO1</option>", Get(client, "CreateInstance/Index"));
                // The form's metadata carries the bank code 1234 that also appears in the instance
                // file name.
                Assert.Contains("{\"Version\":\"1.0\",\"BankCode\":\"1234\"}", Get(client, "CreateInstance/FunPubGetFormMetadata?IntFormId=1001"));

                string log = CreateInstance(client, "31-Mar-2024");
                Assert.StartsWith("[true,", log);
                // Status 11 is what a complete run records.
                Assert.Equal("11", JsonValue(log, "Status"));
                string instanceFile = JsonValue(log, "InstanceDocPath");
                // The file name is built from the form name, the bank code and the reporting date,
                // followed by a part that varies from run to run.
                Assert.Matches("^DEMO1_1234_31-Mar-2024_.*_Instance.xml$", instanceFile);

                // the staging file holds the rows of both queries, the reporting date among them
                XElement[] staged = XDocument.Load(xmlDataBase + "1001/Staging.xml").Root.Elements("Row").ToArray();
                // A1, A2 and L1 come from Balances and RD from the reporting date query, in that
                // order.
                Assert.Equal(new[] { "A1", "A2", "L1", "RD" }, staged.Select(r => (string)r.Attribute("Code")));
                Assert.Equal("2024-03-31", (string)staged[3].Attribute("Value"));

                XDocument instance = XDocument.Load(site.DataPath + "Instances/1001/" + instanceFile);
                XNamespace xbrli = "http://www.xbrl.org/2003/instance", xbrldi = "http://xbrl.org/2006/xbrldi", demo = "http://example.invalid/demo";
                // One context has no dimension and the other has the retail member, both as of the
                // reporting date.
                Assert.Equal(new[] { "asof_20240331", "asof_20240331_RetailMember" }, instance.Root.Elements(xbrli + "context").Select(c => (string)c.Attribute("id")));
                Assert.Equal("demo:RetailMember", instance.Root.Elements(xbrli + "context").Last().Descendants(xbrldi + "explicitMember").Single().Value);
                Assert.Equal("iso4217:INR", instance.Root.Element(xbrli + "unit").Value);
                // Each Assets fact is paired with its context; the member context gets 12345.
                Assert.Equal(new[] { "asof_20240331=100.5", "asof_20240331_RetailMember=12345" },
                    instance.Root.Elements(demo + "Assets").Select(f => (string)f.Attribute("contextRef") + "=" + f.Value));

                // the return asks for an encrypted copy
                string encrypted = JsonValue(log, "EncryptedDocPath");
                Assert.True(File.Exists(site.DataPath + "Instances/1001/" + encrypted), encrypted);

                // The log row is found by the instance file name taken from the JSON.
                XElement row = LogRow(instanceFile);
                Assert.Equal("11", (string)row.Attribute("Status"));
                Assert.Equal("admin", (string)row.Element("Params").Element("Param").Attribute("Value"));
                // The status lookup takes the creation time to the second, which is why runs sleep
                // over a second apart.
                string status = Get(client, "CreateInstance/FunPubGetInstanceStatus?ParamIntFormId=1001&InstDateTime=" +
                    Uri.EscapeDataString(DateTime.Parse((string)row.Attribute("DTC")).ToString("yyyy-MM-dd HH:mm:ss")));
                Assert.Equal(instanceFile, JsonValue(status, "InstanceDocPath"));

                // the books of 31 December 2023 carry the reporting date of 31 March 2024
                string mismatch = CreateInstance(client, "31-Dec-2023");
                // Status 3 and this comment mark a run whose books carry another reporting date.
                Assert.Equal("3", JsonValue(mismatch, "Status"));
                Assert.Equal("Selected Date and Reporting Date in Input file is not Matching.", JsonValue(mismatch, "Comment"));
                // the return is monthly: the 15th is no reporting date
                Assert.Equal("[false]", CreateInstance(client, "15-Mar-2024"));

                // a ratio unit is written as its numerator over its denominator
                string mapping = xmlDataBase + "1001/Mapping_1.xml";
                // Switches A2 to the INRPERSHARE unit. The file is restored from the test data by
                // the next test's constructor.
                File.WriteAllText(mapping, File.ReadAllText(mapping).Replace("Code=\"A2\" FNCode=\"\" PriEle=\"1\" DimDom=\"1\" Dim=\"\" UnitId=\"INR\"",
                                                                            "Code=\"A2\" FNCode=\"\" PriEle=\"1\" DimDom=\"1\" Dim=\"\" UnitId=\"INRPERSHARE\""));
                XDocument ratio = XDocument.Load(site.DataPath + "Instances/1001/" + JsonValue(CreateInstance(client, "31-Mar-2024"), "InstanceDocPath"));
                // The ratio unit is written as a divide element, with INR over shares as its
                // measures.
                XElement divide = ratio.Root.Elements(xbrli + "unit").Single(u => (string)u.Attribute("id") == "INRPERSHARE").Element(xbrli + "divide");
                Assert.Equal(new[] { "iso4217:INR", "xbrli:shares" }, divide.Descendants(xbrli + "measure").Select(m => m.Value));
            }
        }

        [Fact]
        public void InputExcelIsUploadedUnderTheReportingDate()
        {
            using (HttpClient client = site.LoggedIn())
            {
                var form = new MultipartFormDataContent();
                form.Add(new StringContent("1001"), "DDLFormId");
                form.Add(new StringContent("31-Mar-2024"), "ParamDTRptDate");
                // The template's own workbook serves as the uploaded file; its name books.xlsx is
                // replaced when saved.
                form.Add(new ByteArrayContent(File.ReadAllBytes(site.DataPath + "BaseRenderer/1001/InputRender.xlsx")), "uploadFile", "books.xlsx");
                Assert.Contains("Excel uploaded successfully", client.PostAsync("CreateInstance/Index", form).Result.Content.ReadAsStringAsync().Result);
                // saved under the name the return gives its input file
                Assert.True(File.Exists(xmlDataBase + "1001/Upload/31-Mar-2024/DEMO1.xlsx"));

                var csv = new MultipartFormDataContent();
                csv.Add(new StringContent("1001"), "DDLFormId");
                csv.Add(new StringContent("31-Mar-2024"), "ParamDTRptDate");
                // A .csv file is refused by its extension.
                csv.Add(new StringContent("A1,100"), "uploadFile", "books.csv");
                Assert.Contains("Please choose valid Excel with xlsx extension", client.PostAsync("CreateInstance/Index", csv).Result.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void OneInstanceIsApprovedAndAnotherRejected()
        {
            using (HttpClient client = site.LoggedIn())
            {
                SetUpSource(client);
                string first = JsonValue(CreateInstance(client, "31-Mar-2024"), "InstanceDocPath");
                // A second run of the same date gets its own log row because of the one-second
                // pause.
                string second = JsonValue(CreateInstance(client, "31-Mar-2024"), "InstanceDocPath");
                string waiting = Get(client, "Approval/Index");
                Assert.Contains("data-inst=\"" + first + "\"", waiting);
                Assert.Contains("data-inst=\"" + second + "\"", waiting);

                // Approval answers true with an empty message and sets status 12.
                Assert.Equal("[true,\"\"]", Get(client, "Approval/ChangeApprovalStatus?FormId=1001&InstName=" + Uri.EscapeDataString(first)));
                // Rejection stores the comment in the log row and sets status 9.
                Assert.Equal("[true,\"\"]", Get(client, "Approval/ChangeRejectionStatus?FormId=1001&InstName=" + Uri.EscapeDataString(second) + "&Comment=Figures+not+final"));
                Assert.Equal("12", (string)LogRow(first).Attribute("Status"));
                Assert.Equal("9", (string)LogRow(second).Attribute("Status"));
                Assert.Equal("Figures not final", (string)LogRow(second).Element("RejectComment"));

                waiting = Get(client, "Approval/Index");
                Assert.DoesNotContain("data-inst=\"" + first + "\"", waiting);
                // the rejected one stays in the list, marked
                Assert.Contains("<td>Rejected</td>", waiting);
                Assert.Contains("data-inst=\"" + second + "\"", waiting);
                // Both decisions are written to the audit table under the Approval option.
                string[] audit = XDocument.Load(xmlDataBase + "XML_Audit.xml").Root.Elements("Row")
                    .Where(r => (string)r.Attribute("OptionId") == "Approval").Select(r => (string)r.Attribute("Remark")).ToArray();
                Assert.Contains("Instance Approved", audit);
                Assert.Contains("Instance Rejected", audit);

                // an instance the log does not know
                Assert.StartsWith("[false,", Get(client, "Approval/ChangeApprovalStatus?FormId=1001&InstName=none.xml"));
            }
        }

        [Fact]
        public void RenderedOutputsAreDownloaded()
        {
            using (HttpClient client = site.LoggedIn())
            {
                SetUpSource(client);
                string log;
                // made by the maker, who sees it among the own instances on Home
                using (HttpClient maker = site.LoggedIn("maker", "user123"))
                {
                    log = CreateInstance(maker, "31-Mar-2024");
                    // Home lists the maker's own instance with status 11 and the maker's login.
                    Assert.Contains("<td>11</td><td>maker</td>", Get(maker, "Home/Index"));
                    // and downloads it by the link of the Create Instance list
                    Assert.StartsWith("<?xml", maker.GetAsync("Audit/Get/" + JsonValue(log, "InstanceDocPath") + "?InstanceName=N1001").Result.Content.ReadAsStringAsync().Result);
                }
                // The rendered workbook's name is taken from the log row JSON of the run.
                string excel = JsonValue(log, "RenderedExcelDocPath"), instanceFile = JsonValue(log, "InstanceDocPath");
                string link = "/Renderer/Get/1001?ExcelName=" + excel;
                Assert.Contains("href=\"" + link + "\"", Get(client, "Renderer/Index"));

                // The leading slash is dropped so the link resolves against the client's base
                // address rather than the host root.
                HttpResponseMessage download = client.GetAsync(link.Substring(1)).Result;
                // The download carries the workbook name in its Content-Disposition header.
                Assert.Equal(excel, download.Content.Headers.ContentDisposition.FileName);
                // the template's sheet with the instance's figures in the cells the render template maps
                using (var zip = new ZipArchive(new MemoryStream(download.Content.ReadAsByteArrayAsync().Result)))
                {
                    // The workbook is read as a zip archive; the mapped cells are in sheet2.
                    string sheet = new StreamReader(zip.GetEntry("xl/worksheets/sheet2.xml").Open()).ReadToEnd();
                    Assert.Matches("<c r=\"B4\"[^>]*><v>100.5</v>", sheet);
                    Assert.Matches("<c r=\"C4\"[^>]*><v>12345</v>", sheet);
                }
                // a name outside the render folder
                Assert.Empty(client.GetAsync("Renderer/Get/1001?ExcelName=..%2F..%2FXmlDataBase%2FXML_User.xml").Result.Content.ReadAsByteArrayAsync().Result);

                Assert.StartsWith("<?xml", client.GetAsync("Audit/Get/" + instanceFile + "?InstanceName=N1001").Result.Content.ReadAsStringAsync().Result);

                // the web render list links the instance to the page of the web renderer site
                string render = "WebRender/Render/" + instanceFile + "?id1=1001";
                Assert.Contains("href=\"/" + render + "\"", Get(client, "WebRender/Index"));
                HttpResponseMessage toRenderer = client.GetAsync(render).Result;
                // The web render link answers 302 to the renderer's page rather than rendering the
                // instance itself.
                Assert.Equal(HttpStatusCode.Found, toRenderer.StatusCode);
                Uri target = toRenderer.Headers.Location;
                Assert.Equal("/Forms/McaIndex.aspx", target.AbsolutePath);
                // The instance file is passed in the ZF query parameter.
                Assert.Contains("ZF=" + instanceFile + "&", target.Query);
                // Binding to port 0 lets the system choose a free port, which is read and released
                // for the renderer to use.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                // Runs the renderer under mono on that port and points it at the site's Instances
                // folder, capturing its output.
                Process renderer = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(RepoDir, "stubs", "WebRenderer", "bin", "WebRenderer.exe") +
                    "\" --port " + port + " --instances \"" + site.DataPath + "Instances\"") { UseShellExecute = false, RedirectStandardOutput = true });
                try
                {
                    // Waits for the renderer's first line of output before sending the request.
                    renderer.StandardOutput.ReadLine();
                    // Asks the renderer for the same path and query the site redirected to; the
                    // page shows the Assets fact of the retail member.
                    string page = new HttpClient().GetStringAsync("http://127.0.0.1:" + port + target.PathAndQuery).Result;
                    Assert.Contains("<td>Assets</td><td>2024-03-31</td><td>demo:BankSegmentAxis=demo:RetailMember</td><td>INR</td><td>12345</td>", page);
                }
                finally
                {
                    // The finally block kills the renderer even when an assertion fails, so the
                    // process never outlives the test.
                    renderer.Kill();
                }
            }
        }
    }
}
