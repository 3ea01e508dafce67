/*
 * Sets up returns through the site's own forms and AJAX calls, then checks both the HTML answered
 * and the XML files the site stores for each return under XmlDataBase/<id>/. PostReturn builds the
 * multipart form of the return's create and edit pages. DefineReturn chains four of those posts to
 * create a return, upload the test taxonomy, load its entry schema and tick the layouts, and
 * Stored reads back what was saved. Each test gives its return its own name, because the site
 * refuses a name already taken and the fixture is shared.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;
using static WebiDEAL.Tests.SiteHttp;

namespace WebiDEAL.Tests
{
    /// <summary>
    /// Setting up a return as a user does in the site: define it from the test taxonomy (Data/ReturnJobs/taxonomy.zip, a balance
    /// sheet with a Region dimension, and its table linkbase TLB.xml with labels TLBGL.xml), edit its layouts, build their content
    /// and map their cells.
    /// </summary>
    public class ReturnJobsTests : IClassFixture<WebSiteFixture>
    {
        /// <summary>
        /// This is the role URI of the balance sheet layout in the test taxonomy. DEFINITION mode
        /// names the layout with " Default" appended, and a split layout gets "~2" appended, as the
        /// assertions below expect.
        /// </summary>
        const string BalanceSheet = "http://example.com/xbrl/test/role/BalanceSheet";
        readonly WebSiteFixture site;
        /// <summary>
        /// Holds the folder with the test taxonomy and linkbase files; it is found once, at
        /// construction.
        /// </summary>
        readonly string data;

        public ReturnJobsTests(WebSiteFixture site)
        {
            this.site = site;
            data = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder one parent at a time until it reaches the
            // folder under which Data/ReturnJobs/taxonomy.zip exists, so the files are read from
            // the source tree. TrimEnd drops a trailing separator, because GetDirectoryName of a
            // path ending in one returns that same folder and the loop would never climb.
            while (!File.Exists(Path.Combine(data, "tests", "WebiDEAL.Tests", "Data", "ReturnJobs", "taxonomy.zip")))
                data = Path.GetDirectoryName(data.TrimEnd(Path.DirectorySeparatorChar));
            data = Path.Combine(data, "tests", "WebiDEAL.Tests", "Data", "ReturnJobs");
        }

        /// <summary>
        /// The multipart form of Return/Create and Return/Edit with the given button; files are (field, file in Data/ReturnJobs or
        /// null for a file input left empty).
        /// </summary>
        HttpResponseMessage PostReturn(HttpClient client, string action, int id, string name, string mode, string[] fields, params string[] files)
        {
            var form = new MultipartFormDataContent();
            // The values are flattened name/value pairs: first the fields every post of the return
            // form carries, ending with the button's mode, and then the caller's fields in the
            // same flat form.
            var values = new List<string> { "PropPubIntId", id.ToString(), "PropPubStrName", name, "PropPubStrInstanceNameSpace", "xmlns:xbrli='http://www.xbrl.org/2003/instance'",
                "PropPubStrTaxonomyNameSpace", "xmlns:core='http://example.com/xbrl/test/core'", "PropPubStrVersion", "1.0", "PropPubStrHref", "http://example.com/xbrl/test/entry.xsd",
                "PropPubIntPeriodId", "1", "PropPubBoolIsActive", "true", "BoolIsIncludeDomMem", "false", "PropPubStrPostBackMode", mode };
            values.AddRange(fields);
            // Steps by two, taking each even entry as a field name and the next entry as its
            // value, so fields must hold an even number of strings.
            for (int i = 0; i < values.Count; i += 2)
                form.Add(new StringContent(values[i + 1]), values[i]);
            for (int i = 0; i < files.Length; i += 2)
            {
                // A null file sends zero bytes, and its FileName becomes an empty quoted string,
                // since concatenating null gives empty text; this matches an untouched file input.
                var file = new ByteArrayContent(files[i + 1] == null ? new byte[0] : File.ReadAllBytes(Path.Combine(data, files[i + 1])));
                file.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                file.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = "\"" + files[i] + "\"", FileName = "\"" + files[i + 1] + "\"" };
                form.Add(file);
            }
            // Blocks on the task's Result and returns the raw response, so callers can read either
            // its status or its body.
            return client.PostAsync("Return/" + action, form).Result;
        }

        /// <summary>
        /// Loads one of the XML files the site keeps for the return with this id, reading it
        /// straight from the fixture's data folder rather than through the site.
        /// </summary>
        XDocument Stored(int id, string file)
        {
            return XDocument.Load(site.DataPath + "XmlDataBase/" + id + "/" + file);
        }

        /// <summary>
        /// Creates the return, uploads the taxonomy, loads its entry schema in the mode and ticks every layout it made.
        /// </summary>
        int DefineReturn(HttpClient client, string name, string mode)
        {
            // SAVE with id 0 creates the return; the answered page carries the new id in its
            // PropPubIntId field, which the regex extracts.
            string page = Body(PostReturn(client, "Create", 0, name, "SAVE", new string[0]));
            int id = int.Parse(Regex.Match(page, "name=\"PropPubIntId\" value=\"(\\d+)\"").Groups[1].Value);
            // The new id must lie above 1001, the number under which the home page lists the
            // existing DEMO1 return.
            Assert.True(id > 1001);

            // UPLOAD sends the zip; the answered page offers each schema found inside it as an
            // option, among them the entry schema and core/core.xsd.
            page = Body(PostReturn(client, "Edit", id, name, "UPLOAD", new string[0], "PropPubStrTaxonomyPath", "taxonomy.zip"));
            Assert.Contains("<option value=\"entry.xsd\">entry.xsd</option>", page);
            Assert.Contains("<option value=\"core/core.xsd\">core/core.xsd</option>", page);

            // Saving with the entry schema loads it in the given mode. Only TABLE mode also sends
            // the table linkbase and its label file; the other modes send both file inputs empty.
            page = Body(PostReturn(client, "Edit", id, name, "SAVE", new[] { "PropPubStrXSDPath", "entry.xsd", "PropPubStrPriDimDomLoadCriteria", mode },
                                   "StrTLBPath", mode == "TABLE" ? "TLB.xml" : null, "StrTLBGLPath", mode == "TABLE" ? "TLBGL.xml" : null));
            // The saved page now shows the table of layouts that the load produced.
            Assert.Contains("id=\"tblPreLnkBases\"", page);

            // The layouts are read back from PreLnkBases.xml, and each one's Id is posted with
            // IsSelected true, as if its box had been ticked, together with the schema and mode
            // again.
            var ticks = new List<string> { "PropPubStrXSDPath", "entry.xsd", "PropPubStrPriDimDomLoadCriteria", mode };
            foreach (XElement layout in Stored(id, "PreLnkBases.xml").Root.Elements("PreLnkBase"))
                ticks.AddRange(new[] { "PropPubLstPreLnkBase[" + ticks.Count / 8 + "].PropPubIntId", layout.Attribute("Id").Value,
                                       "PropPubLstPreLnkBase[" + ticks.Count / 8 + "].PropPubBoolIsSelected", "true" });
            // Both file inputs go empty on this save; the layouts are ticked from what is already
            // stored.
            Body(PostReturn(client, "Edit", id, name, "SAVE", ticks.ToArray(), "StrTLBPath", null, "StrTLBGLPath", null));
            return id;
        }

        /// <summary>
        /// There is one case per load mode, each with the layout role URIs and the line-item order
        /// the stored PreLnkBases.xml must hold. PRESENTATION and DEFINITION order the same five
        /// items differently, while TABLE keeps only Cash and Receivables under its table T1.
        /// </summary>
        [Theory]
        [InlineData("PRESENTATION", BalanceSheet, "core:BalanceSheetAbstract core:BalanceLineItems core:Cash core:Receivables core:Assets")]
        [InlineData("DEFINITION", BalanceSheet + " Default", "core:BalanceLineItems core:Cash core:Receivables core:Assets core:BalanceSheetAbstract")]
        [InlineData("TABLE", "T1", "core:Cash core:Receivables")]
        public void DefiningAReturnLoadsTheTaxonomyIntoLayouts(string mode, string layouts, string lineItems)
        {
            using (HttpClient client = site.LoggedIn())
            {
                // The mode is part of the name, so the three cases, which run against the same
                // fixture, create three distinct returns instead of being refused as a taken name.
                int id = DefineReturn(client, "BS-" + mode, mode);

                string index = Get(client, "Return/Index");
                Assert.Contains("<td>BS-" + mode + "</td>", index);
                Assert.Contains("<td>entry.xsd</td>", index);

                string edit = Get(client, "Return/Edit?PropPubIntId=" + id);
                XDocument stored = Stored(id, "PreLnkBases.xml");
                // Layouts are compared in stored order, joined by spaces, and each one must have
                // been saved as selected.
                Assert.Equal(layouts, string.Join(" ", stored.Root.Elements("PreLnkBase").Select(l => l.Attribute("RoleURI").Value)));
                Assert.All(stored.Root.Elements("PreLnkBase"), l => Assert.Equal("true", l.Attribute("IsSelected").Value));
                foreach (string role in layouts.Split(' '))
                    Assert.Contains("<td>" + role + "</td>", edit);
                // Line items are gathered across all layouts in document order, so the expected
                // order differs by mode.
                Assert.Equal(lineItems, string.Join(" ", stored.Descendants("PriEle").Select(p => p.Attribute("Pri").Value)));

                // the table's members are the Region dimension's, with the labels of the label linkbase
                XElement first = stored.Root.Element("PreLnkBase");
                // In every mode the first layout carries the members North and South of
                // core:RegionAxis, and Cash keeps the label taken from the label linkbase.
                Assert.Equal("North South", string.Join(" ", first.Descendants("DimDom").Select(d => d.Attribute("DomText").Value)));
                Assert.All(first.Descendants("DimDom"), d => Assert.Equal("core:RegionAxis", d.Attribute("Dim").Value));
                Assert.Equal("Cash", stored.Descendants("PriEle").Single(p => p.Attribute("Pri").Value == "core:Cash").Attribute("PriText").Value);
                if (mode == "TABLE")
                {
                    // the table linkbase lays out its rows and columns itself, with the texts of its label linkbase
                    XElement view = Stored(id, "ContentViewSet.xml").Root.Element("ContViewSet");
                    // In TABLE mode the load also writes ContentViewSet.xml, and its first view is
                    // the table T1.
                    Assert.Equal("T1", view.Attribute("Id").Value);
                    // Each row and column is joined as its id and alternate text. The first takes
                    // a text from TLBGL.xml; the second has none, so it ends in a bare colon.
                    Assert.Equal("1:Cash in hand |2:", string.Join("|", view.Descendants("PriComb").Select(p => p.Attribute("Pri").Value + ":" + p.Attribute("AltText").Value)));
                    Assert.Equal("1:Northern branches |2:", string.Join("|", view.Descendants("DomComb").Select(p => p.Attribute("Doms").Value + ":" + p.Attribute("AltText").Value)));
                }
            }
        }

        [Fact]
        public void DefiningAReturnRefusesATakenNameAndListsNoSchemaWithoutAFile()
        {
            using (HttpClient client = site.LoggedIn())
            {
                // DEMO1 exists already, so the create is refused, and Returns.xml still holds
                // exactly one return of that name.
                string page = Body(PostReturn(client, "Create", 0, "DEMO1", "SAVE", new string[0]));
                Assert.Contains("Already Exists", page);
                Assert.Single(XDocument.Load(site.DataPath + "XmlDataBase/Returns.xml").Root.Elements("Return"), r => r.Attribute("Name").Value == "DEMO1");

                page = Body(PostReturn(client, "Create", 0, "NoFile", "SAVE", new string[0]));
                int id = int.Parse(Regex.Match(page, "name=\"PropPubIntId\" value=\"(\\d+)\"").Groups[1].Value);
                // UPLOAD with an empty file input lists no schema.
                page = Body(PostReturn(client, "Edit", id, "NoFile", "UPLOAD", new string[0], "PropPubStrTaxonomyPath", null));
                Assert.DoesNotContain("PropPubStrXSDPath", page);
                // The assertion accepts either a missing Taxonomy folder or an empty one.
                Assert.False(Directory.Exists(site.DataPath + "XmlDataBase/" + id + "/Taxonomy") && Directory.GetFiles(site.DataPath + "XmlDataBase/" + id + "/Taxonomy").Length > 0);
            }
        }

        [Fact]
        public void ResettingTheTaxonomyOnTheCreatePageDropsItAndKeepsTheReturn()
        {
            using (HttpClient client = site.LoggedIn())
            {
                string page = Body(PostReturn(client, "Create", 0, "Reset", "SAVE", new string[0]));
                int id = int.Parse(Regex.Match(page, "name=\"PropPubIntId\" value=\"(\\d+)\"").Groups[1].Value);
                // The Create page accepts the upload too, given the id of the return it just
                // saved; the zip is unpacked into the return's Taxonomy folder.
                Body(PostReturn(client, "Create", id, "Reset", "UPLOAD", new string[0], "PropPubStrTaxonomyPath", "taxonomy.zip"));
                Assert.True(File.Exists(site.DataPath + "XmlDataBase/" + id + "/Taxonomy/entry.xsd"));

                // RESETTAX removes the return's whole folder but keeps its entry in Returns.xml.
                Body(PostReturn(client, "Create", id, "Reset", "RESETTAX", new string[0]));
                Assert.False(Directory.Exists(site.DataPath + "XmlDataBase/" + id));
                XElement stored = XDocument.Load(site.DataPath + "XmlDataBase/Returns.xml").Root.Elements("Return").Single(r => r.Attribute("Id").Value == id.ToString());
                // The three attributes are joined with bars: the version and href are still set,
                // and the XSD path is now empty.
                Assert.Equal("1.0|http://example.com/xbrl/test/entry.xsd|", stored.Attribute("Version").Value + "|" + stored.Attribute("Href").Value + "|" + stored.Attribute("XSDPath").Value);
                Assert.Contains("<td>Reset</td>", Get(client, "Return/Index"));
            }
        }

        [Fact]
        public void SplittingCopyingRenamingALayoutAndGivingItsMembersAlternateTexts()
        {
            using (HttpClient client = site.LoggedIn())
            {
                int id = DefineReturn(client, "BS-Split", "PRESENTATION");
                // This loads the split page of the balance sheet layout; the role URI is escaped
                // because it contains slashes and colons.
                string split = Get(client, "Return/Split?ReturnId=" + id + "&PreLinkBase=" + Uri.EscapeDataString(BalanceSheet));
                Assert.Contains("name=\"PropPubLstDimDoms[0].PropPubLstDoms[1].PropPubBoolIsSelected\"", split);

                // The split form leaves North unticked and ticks South, naming the new layout
                // South.
                string[] southOnly = { "VDReturnId", id.ToString(), "PropPubStrRoleURI", BalanceSheet, "PropPubStrSplitName", "South",
                    "PropPubLstDimDoms[0].PropPubDecDimOrder", "0", "PropPubLstDimDoms[0].PropPubStrDim", "core:RegionAxis", "PropPubLstDimDoms[0].PropPubStrDimText", "Region",
                    "PropPubLstDimDoms[0].PropPubBoolIsTypeDim", "False",
                    "PropPubLstDimDoms[0].PropPubLstDoms[0].PropPubIntId", "1", "PropPubLstDimDoms[0].PropPubLstDoms[0].PropPubStrDom", "core:North",
                    "PropPubLstDimDoms[0].PropPubLstDoms[0].PropPubStrDomText", "North", "PropPubLstDimDoms[0].PropPubLstDoms[0].PropPubBoolIsSelected", "false",
                    "PropPubLstDimDoms[0].PropPubLstDoms[1].PropPubIntId", "2", "PropPubLstDimDoms[0].PropPubLstDoms[1].PropPubStrDom", "core:South",
                    "PropPubLstDimDoms[0].PropPubLstDoms[1].PropPubStrDomText", "South", "PropPubLstDimDoms[0].PropPubLstDoms[1].PropPubBoolIsSelected", "true" };
                HttpResponseMessage done = Post(client, "Return/Split", southOnly);
                // A good split redirects to the return's edit page. Posting the same form again is
                // refused, because the name South is now taken.
                Assert.Equal(HttpStatusCode.Found, done.StatusCode);
                Assert.Equal("/Return/Edit?PropPubIntId=" + id, done.Headers.Location.OriginalString);
                Assert.Contains("Already exists", Body(Post(client, "Return/Split", southOnly)));

                // South moved to the new layout, which lists its members and line items and is listed itself
                XElement[] layouts = Stored(id, "PreLnkBases.xml").Root.Elements("PreLnkBase").ToArray();
                // North stays in the original layout, while South keeps its id 2 and moves to a
                // new layout whose role URI is the original with "~2" appended.
                Assert.Equal("core:North", string.Join(" ", layouts[0].Descendants("DimDom").Select(d => d.Attribute("Dom").Value)));
                Assert.Equal(BalanceSheet + "~2", layouts[1].Attribute("RoleURI").Value);
                Assert.Equal("2:core:South", string.Join(" ", layouts[1].Descendants("DimDom").Select(d => d.Attribute("Id").Value + ":" + d.Attribute("Dom").Value)));
                Assert.Contains("<td>South</td>", Get(client, "Return/Edit?PropPubIntId=" + id));
                Assert.Contains("Region (core:RegionAxis)", Get(client, "Return/Split?ReturnId=" + id + "&PreLinkBase=" + Uri.EscapeDataString(BalanceSheet + "~2")));

                // Renaming the original to the taken name South fails with a message. Renaming it
                // to North works, and copying the split layout adds a third layout named South
                // copy.
                Assert.Equal("[false,\"Presentation Link Base Name already exists\"]",
                             Get(client, "Return/FunPubRenamePreLnkBase?ReturnId=" + id + "&PreLinkBase=" + Uri.EscapeDataString(BalanceSheet) + "&NewPreLnkName=South"));
                Assert.Equal("[true,true]", Get(client, "Return/FunPubRenamePreLnkBase?ReturnId=" + id + "&PreLinkBase=" + Uri.EscapeDataString(BalanceSheet) + "&NewPreLnkName=North"));
                Assert.Equal("[true,true]", Get(client, "Return/FunPubCopyPreLnkBase?ReturnId=" + id + "&PreLinkBase=" + Uri.EscapeDataString(BalanceSheet + "~2") + "&NewPreLnkName=South%20copy"));
                // Layouts keep their stored order, with the copy added last.
                Assert.Equal("North South South copy", string.Join(" ", Stored(id, "PreLnkBases.xml").Root.Elements("PreLnkBase").Select(l => l.Attribute("Name").Value)));

                // Opens the alternate texts of layout 1; the page lists North, the member left in
                // it after the split.
                string texts = Get(client, "Return/AlternateText?IntReturnId=" + id + "&IntPreLnkBaseId=1");
                Assert.Contains("name=\"LstDoms[0].PropPubStrDom\" value=\"core:North\"", texts);
                texts = Body(Post(client, "Return/AlternateText", "PostBackMode", "SAVE", "IntReturnId", id.ToString(), "IntPreLnkBaseId", "1", "StrDimension", "core:RegionAxis",
                                  "LstDoms[0].PropPubStrDom", "core:North", "LstDoms[0].PropPubStrAltTxt", "Northern region"));
                // The SAVE post stores the alternate text on the member, and the answered page
                // shows it back.
                Assert.Contains("value=\"Northern region\"", texts);
                Assert.Equal("Northern region", Stored(id, "PreLnkBases.xml").Descendants("DimDom").First().Attribute("AltTxt").Value);

                // saving needs a session and the Edit right of returns
                string[] other = { "PostBackMode", "SAVE", "IntReturnId", id.ToString(), "IntPreLnkBaseId", "1", "StrDimension", "core:RegionAxis",
                                   "LstDoms[0].PropPubStrDom", "core:North", "LstDoms[0].PropPubStrAltTxt", "Other" };
                using (HttpClient guest = site.NewClient())
                    Assert.Equal("/", RedirectOf(Post(guest, "Return/AlternateText", other)));  // the login page is the default route
                // A user without the Edit right of returns is sent to the no-access page instead.
                using (HttpClient maker = site.LoggedIn("maker", "user123"))
                    Assert.Equal("/NoAccess/Index", RedirectOf(Post(maker, "Return/AlternateText", other)));
                // The text saved earlier is unchanged, so neither refused post wrote anything.
                Assert.Equal("Northern region", Stored(id, "PreLnkBases.xml").Descendants("DimDom").First().Attribute("AltTxt").Value);
            }
        }

        [Fact]
        public void BuildingTheContentOfALayout()
        {
            using (HttpClient client = site.LoggedIn())
            {
                int id = DefineReturn(client, "BS-Content", "PRESENTATION");
                // This query part is shared by every ContentBuilder call below: the return id and
                // the layout's escaped role URI.
                string key = "IntReturnId=" + id + "&StrPreLnkRoleURI=" + Uri.EscapeDataString(BalanceSheet);
                // SELPRELNK loads the layout into the builder. Its line items and members are
                // offered by number, Cash as 3 and North as 1, and those numbers are what the
                // calls below send.
                string page = Body(Post(client, "ContentBuilder/Index", "PropPubIntReturnId", id.ToString(), "PropPubStrPreLnkBaseRoleURI", BalanceSheet, "PropPubStrPostMode", "SELPRELNK"));
                Assert.Contains("<option value=\"3\">Cash (core:Cash)</option>", page);
                Assert.Contains("<option value=\"1\">North</option>", page);

                // line items Cash and Receivables across, the regions down, as the page's buttons send them
                Assert.Equal("[true,1]", Get(client, "ContentBuilder/FunPubAddPri?" + key + "&StrPriEle=3&StrDimDoms=&StrDim=&DecOrder=1&StrAltText="));
                Assert.Equal("[true,1]", Get(client, "ContentBuilder/FunPubAddPri?" + key + "&StrPriEle=4&StrDimDoms=&StrDim=&DecOrder=2&StrAltText="));
                Assert.Equal("[true,1]", Get(client, "ContentBuilder/FunPubAddDom?" + key + "&StrDimDoms=1&StrDim=&DecOrder=1&StrAltText="));
                Assert.Equal("[true,1]", Get(client, "ContentBuilder/FunPubAddDom?" + key + "&StrDimDoms=2&StrDim=&DecOrder=2&StrAltText="));
                // Adding member 2 a second time is refused with a message, and the view keeps a
                // single copy of it.
                Assert.Equal("[false,\"Domain Combination Already Exists!\"]", Get(client, "ContentBuilder/FunPubAddDom?" + key + "&StrDimDoms=2&StrDim=&DecOrder=2&StrAltText="));
                // Updating item 4 onto itself with StrAltText set to Debtors changes only its
                // alternate text.
                Assert.Equal("[true,1]", Get(client, "ContentBuilder/FunPubUpdatePri?" + key + "&StrPriEle=4&StrDimDoms=&StrDim=&DecOrder=2&StrNewPriEle=4&StrNewDimDoms=&StrNewDim=&DecNewOrder=2&StrAltText=Debtors"));
                // Item 5 is added and then deleted again, so it is absent from the stored view.
                Assert.Equal("[true,1]", Get(client, "ContentBuilder/FunPubAddPri?" + key + "&StrPriEle=5&StrDimDoms=&StrDim=&DecOrder=3&StrAltText="));
                Assert.Equal("[true]", Get(client, "ContentBuilder/FunPubDeletePri?" + key + "&StrPriEle=5&StrDimDoms=&StrDim=&DecOrder=3"));

                XElement view = Stored(id, "ContentViewSet.xml").Root.Element("ContViewSet");
                // Cash keeps an empty alternate text and item 4 has Debtors; the members are
                // stored as 1 then 2.
                Assert.Equal("3: 4:Debtors", string.Join(" ", view.Descendants("PriComb").Select(p => p.Attribute("Pri").Value + ":" + p.Attribute("AltText").Value)));
                Assert.Equal("1 2", string.Join(" ", view.Descendants("DomComb").Select(p => p.Attribute("Doms").Value)));

                // saving the layout with the line items down the rows keeps its members readable
                page = Body(Post(client, "ContentBuilder/Index", "PropPubIntReturnId", id.ToString(), "PropPubStrPreLnkBaseRoleURI", BalanceSheet,
                                 "PropPubStrPostMode", "SAVE", "PropPubIsPriEleVert", "true"));
                // PropPubIsPriEleVert posted as true is saved on the layout as its IsPriEleVert
                // attribute.
                Assert.Equal("true", Stored(id, "PreLnkBases.xml").Root.Element("PreLnkBase").Attribute("IsPriEleVert").Value);
                // Reloading the layout after that save still shows the alternate text Debtors and
                // the member label North.
                page = Body(Post(client, "ContentBuilder/Index", "PropPubIntReturnId", id.ToString(), "PropPubStrPreLnkBaseRoleURI", BalanceSheet, "PropPubStrPostMode", "SELPRELNK"));
                Assert.Contains(">Debtors</span>", page);
                Assert.Contains(">North</span>", page);
                Assert.Contains("<span id=\"HidCellId\">2~3</span>", page);
            }
        }

        [Fact]
        public void MappingCellsOfATableAndReadingThemBack()
        {
            using (HttpClient client = site.LoggedIn())
            {
                int id = DefineReturn(client, "BS-Map", "TABLE");
                // The mapping page of table T1 offers cell 1~2, and INR is among its units.
                string page = Body(Post(client, "Mapping/Index", "PropPubIntReturnId", id.ToString(), "PropPubStrPreLnkBaseRoleURI", "T1"));
                Assert.Contains("<span id=\"HidCellId\">1~2</span>", page);
                Assert.Contains("<option value=\"INR\">INR</option>", page);

                // This query part names the return, the table and cell 1~2 for the mapping calls
                // that follow.
                string cell = "PropPubIntReturnId=" + id + "&PropPubStrRoleURI=T1&PropPubStrCell=1~2";
                // Maps cell 1~2 to code C001 with line item 1, member 1, an instant period, a
                // monetary type, unit INR and multiplier 0.
                Assert.Equal("[true]", Get(client, "Mapping/FunPubApplyMapping?" + cell + "&PropPubStrCode=C001&PropPubPriEle=1&PropPubStrDimDoms=1&PropPubStrDim=" +
                                                   "&PropPubStrPeriodType=instant&PropPubStrDataType=monetaryItemType&PropPubStrUnitId=INR&PropPubIntMultiplier=0"));
                // Sets the cell's FN code to F01 alongside its code.
                Assert.Equal("[true]", Get(client, "Mapping/FunPubFNApplyMapping?" + cell + "&PropPubStrFNCode=F01"));
                // Saving the properties replaces the multiplier 0 with 1000, as the read-back
                // below shows.
                Assert.Equal("[true]", Get(client, "Mapping/FunPubSaveProperties?" + cell + "&PropPubPriEle=1&PropPubStrUnitId=INR&PropPubIntMultiplier=1000&PropPubChrFS=p&PropPubIntFM=-1&PropPubChrTS=p&PropPubStrFormula="));
                // Cell 2~3 is mapped and then cleared, so Mapping_1.xml ends up with only the row
                // of cell 1~2.
                Assert.Equal("[true]", Get(client, "Mapping/FunPubApplyMapping?PropPubIntReturnId=" + id + "&PropPubStrRoleURI=T1&PropPubStrCell=2~3&PropPubStrCode=C002&PropPubPriEle=2&PropPubStrDimDoms=2"));
                Assert.Equal("[true]", Get(client, "Mapping/FunPubClearMapping?PropPubIntReturnId=" + id + "&PropPubStrRoleURI=T1&PropPubStrCell=2~3"));

                // The cell reads back as true followed by its properties object; PropPubIntFY
                // comes back as 0 even though no call sent it.
                string read = Get(client, "Mapping/FunPubGetProperties?" + cell);
                Assert.StartsWith("[true,{", read);
                Assert.Contains("\"PropPubStrCode\":\"C001\",\"PropPubStrFNCode\":\"F01\",\"PropPubPriEle\":\"1\",\"PropPubLstDimDoms\":[\"1\"]", read);
                Assert.Contains("\"PropPubStrUnitId\":\"INR\"", read);
                Assert.Contains("\"PropPubIntMultiplier\":\"1000\",\"PropPubChrFS\":\"p\",\"PropPubIntFY\":0,\"PropPubIntFM\":-1", read);
                // Assert.Single checks that there is exactly one row and also returns it.
                XElement row = Assert.Single(Stored(id, "Mapping_1.xml").Root.Elements("Row"));
                Assert.Equal("1~2", row.Attribute("Cell").Value);

                page = Body(Post(client, "Mapping/Index", "PropPubIntReturnId", id.ToString(), "PropPubStrPreLnkBaseRoleURI", "T1"));
                // The reloaded page shows the cell's code and FN code.
                Assert.Contains("<span id='MapCode'>C001</span>", page);
                Assert.Contains("<span id='MapFNCode'>F01</span>", page);

                // the page's calls answer a lapsed session with a message and change nothing
                using (HttpClient stranger = site.NewClient())
                    Assert.Equal("[false,\"Session timeout! Please LogOut and LogIn\"]", Get(stranger, "Mapping/FunPubApplyMapping?" + cell + "&PropPubStrCode=C999"));
                // Read straight from the stored file, the row still carries C001, the code applied
                // before the call without a session.
                Assert.Equal("C001", Stored(id, "Mapping_1.xml").Root.Element("Row").Attribute("Code").Value);
            }
        }
    }
}
