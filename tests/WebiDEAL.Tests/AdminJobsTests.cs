/*
 * Drives the site's administration screens over HTTP as a browser would, then reads back the XML
 * tables the site writes under the fixture's data path (XML_User, XML_Role, XML_Category,
 * XML_BankDetail) to confirm what was stored. Forms are posted as flat lists of alternating field
 * names and values, which CreateUser and SaveRole build for the user and role forms. The
 * WebSiteFixture is shared by every test of the class through IClassFixture, so stored data
 * carries over from one test to the next. For that reason each test works with its own login ids
 * and names and never relies on the order the tests run in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
using Xunit;
using static WebiDEAL.Tests.SiteHttp;

namespace WebiDEAL.Tests
{
    /// <summary>
    /// The administration jobs as the admin and the users they set up do them: users, passwords, roles and rights,
    /// categories, the bank detail and the audit and error logs. Each test makes its own users, roles and categories.
    /// </summary>
    public class AdminJobsTests : IClassFixture<WebSiteFixture>
    {
        /// <summary>
        /// The position of each option is the row index of the role form, so the order must match
        /// the form: 19 options give rows 0 to 18, and the role test checks that row 18 is offered.
        /// </summary>
        static readonly string[] Options = { "Home", "Masters", "Return", "ContentBuilder", "Mapping", "Provider", "Extract", "Category",
            "BankDetail", "Process", "CreateInstance", "Approval", "Renderer", "WebRender", "Render", "Security", "User", "SecurityMap", "Audit" };

        /// <summary>
        /// One fixture instance, shared by all tests of this class; its data path is where Data
        /// reads the XML tables.
        /// </summary>
        readonly WebSiteFixture site;

        public AdminJobsTests(WebSiteFixture site)
        {
            this.site = site;
        }

        /// <summary>
        /// Uses a fresh client with no session, so the answer depends only on the credentials. Only
        /// a 302 Found response counts as a successful login; any other status is a failure.
        /// </summary>
        bool CanLogIn(string loginId, string password)
        {
            using (HttpClient client = site.NewClient())
                return Post(client, "Login/Login", "LoginId", loginId, "Password", password).StatusCode == HttpStatusCode.Found;
        }

        static HttpResponseMessage CreateUser(HttpClient admin, string loginId, string password, string roleId)
        {
            return Post(admin, "User/Create", "PropPubStrLoginId", loginId, "PropPubStrName", "Name of " + loginId,
                        "PropPubStrEmail", loginId + "@example.invalid", "PropPubStrPassword", password, "PropPubStrConfirmPassword", password,
                        "PropPubIntRoleId", roleId, "PropPubIntCategoryId", "1", "PropPubBoolIsActive", "true", "PropPubBoolIsActive", "false");
        }

        /// <summary>
        /// The role form: one row of rights per option, as SecurityMap/Create and Edit show it.
        /// </summary>
        static HttpResponseMessage SaveRole(HttpClient admin, string url, string roleId, string name, params string[] rights)
        {
            // The role id is "0" when creating a role and the existing id when editing it.
            var fields = new List<string> { "PropPubIntRoleId", roleId, "PropPubStrRoleStrName", name, "PropPubBoolIsActive", "true" };
            // Every option row is posted with its option id, even when it gets no right, so the
            // saved role always holds all 19 rows.
            for (int i = 0; i < Options.Length; i++)
            {
                fields.AddRange(new[] { "PropPubEnRoleAccess[" + i + "].PropPubStrOptionId", Options[i] });
                // Rights are written as "Option.Right". For example, "Category.New" matches row 7
                // and adds PropPubEnRoleAccess[7].PropPubIntHasNew=true. The dot in the prefix
                // test keeps "Renderer.View" from also matching the Render row.
                foreach (string right in rights)
                    if (right.StartsWith(Options[i] + "."))
                        fields.AddRange(new[] { "PropPubEnRoleAccess[" + i + "].PropPubIntHas" + right.Substring(Options[i].Length + 1), "true" });
            }
            // The list alternates field names and values, the shape Post takes.
            return Post(admin, url, fields.ToArray());
        }

        /// <summary>
        /// Loads the file afresh on every call, so each assertion sees the latest write by the
        /// site.
        /// </summary>
        XDocument Data(string file)
        {
            return XDocument.Load(site.DataPath + "XmlDataBase/" + file);
        }

        [Fact]
        public void AdminCreatesAUserWhoLogsInAndATakenLoginIdIsRefused()
        {
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
            {
                // The create form must offer the role dropdown before a user can be posted.
                Assert.Contains("id=\"PropPubIntRoleId\"", Get(admin, "User/Create"));
                // A successful create redirects to the user list; a refused one renders the form
                // again instead.
                Assert.Equal("/User/Index", RedirectOf(CreateUser(admin, "clerk1", "pass111", "2")));
                Assert.Contains("<td>clerk1</td>", Get(admin, "User/Index"));
                Assert.True(CanLogIn("clerk1", "pass111"));

                // The endpoint answers "true" for a login id already taken (clerk1) and "false"
                // for an unused one (clerk9).
                Assert.Equal("true", Get(admin, "User/CheckLoginAvailability/-1?LoginId=clerk1"));
                Assert.Equal("false", Get(admin, "User/CheckLoginAvailability/-1?LoginId=clerk9"));
                // The same login id with a different password renders the form again with the
                // validation message. The check after it confirms that only one clerk1 row was
                // stored.
                string again = Body(CreateUser(admin, "clerk1", "other1", "2"));
                Assert.Contains("field-validation-error\">Already Exists", again);
                Assert.Single(Data("XML_User.xml").Root.Elements("Row"), r => r.Attribute("LoginId").Value == "clerk1");

                // The site assigns the user id, so it is read from the stored row before the edit
                // page can be opened.
                string userId = Data("XML_User.xml").Root.Elements("Row").Single(r => r.Attribute("LoginId").Value == "clerk1").Attribute("UserId").Value;
                Assert.Contains("value=\"Name of clerk1\"", Get(admin, "User/Edit/" + userId));
                // The edit form carries no password fields; the login check that follows shows the
                // password is unchanged by the edit.
                Assert.Equal("/User/Index", RedirectOf(Post(admin, "User/Edit/" + userId, "PropPubStrLoginId", "clerk1", "PropPubStrName", "Clerk Renamed",
                    "PropPubStrEmail", "c@example.invalid", "PropPubIntRoleId", "2", "PropPubIntCategoryId", "1", "PropPubBoolIsActive", "true")));
                Assert.Contains("<td>Clerk Renamed</td>", Get(admin, "User/Index"));
                Assert.True(CanLogIn("clerk1", "pass111"));
            }
        }

        [Fact]
        public void UserChangesThePasswordAndLogsInWithTheNewOne()
        {
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
                CreateUser(admin, "clerk2", "pass222", "2");
            using (HttpClient clerk = site.LoggedIn("clerk2", "pass222"))
            {
                // The page shows the security question the change form asks for together with the
                // new password.
                Assert.Contains("Favourite colour?", Get(clerk, "User/ChangePassword"));
                // The mismatch between the new password and its confirmation is reported before
                // the old password is checked.
                Assert.Contains("New Password and Confirm Password doesn&#39;t match.", Body(Post(clerk, "User/ChangePassword",
                    "Password", "pass222", "NewPassword", "new222", "ConfirmPassword", "new223", "PropPubIntQuestionId", "1", "PropPubStrAnswer", "red")));
                Assert.Contains("Old Password is not correct!", Body(Post(clerk, "User/ChangePassword",
                    "Password", "wrong", "NewPassword", "new222", "ConfirmPassword", "new222", "PropPubIntQuestionId", "1", "PropPubStrAnswer", "red")));
                // Neither refused attempt changed anything, so the original password still logs
                // in.
                Assert.True(CanLogIn("clerk2", "pass222"));

                // This successful change also stores question 1 with the answer "red".
                Assert.Contains("New Password Saved Successfully", Body(Post(clerk, "User/ChangePassword",
                    "Password", "pass222", "NewPassword", "new222", "ConfirmPassword", "new222", "PropPubIntQuestionId", "1", "PropPubStrAnswer", "red")));
            }
            // After the change only the new password works.
            Assert.False(CanLogIn("clerk2", "pass222"));
            Assert.True(CanLogIn("clerk2", "new222"));
        }

        [Fact]
        public void ForgottenPasswordIsResetByTheSecurityAnswerOrByTheAdmin()
        {
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
                CreateUser(admin, "clerk3", "pass333", "2");
            // Stores question 1 with the answer "red", which the ForgotPassword steps below check.
            using (HttpClient clerk = site.LoggedIn("clerk3", "pass333"))
                Post(clerk, "User/ChangePassword", "Password", "pass333", "NewPassword", "pass334", "ConfirmPassword", "pass334",
                     "PropPubIntQuestionId", "1", "PropPubStrAnswer", "red");

            using (HttpClient guest = site.NewClient())
            {
                // A wrong answer is refused on the same page, with no redirect.
                Assert.Contains("Invalid Requested Details.", Body(Post(guest, "User/ForgotPassword",
                    "loginId", "clerk3", "PropPubIntQuestionId", "1", "PropPubStrAnswer", "blue")));
                // The right answer redirects to UpdatePassword with the login id in the query
                // string.
                Assert.Equal("/User/UpdatePassword?LoginId=clerk3", RedirectOf(Post(guest, "User/ForgotPassword",
                    "loginId", "clerk3", "PropPubIntQuestionId", "1", "PropPubStrAnswer", "red")));
                // Posted from the same guest client that answered the question, with no login id
                // sent. A mismatched pair is refused and the matched pair is saved.
                Assert.Contains("doesn&#39;t match", Body(Post(guest, "User/UpdatePassword", "NewPassword", "fp333", "ConfirmPassword", "fp334")));
                Assert.Contains("New Password Saved Successfully", Body(Post(guest, "User/UpdatePassword", "NewPassword", "fp333", "ConfirmPassword", "fp333")));
            }
            Assert.True(CanLogIn("clerk3", "fp333"));

            // without the answer the user asks the admin, who resets the password to test123
            using (HttpClient guest = site.NewClient())
                Assert.Equal("true", Get(guest, "User/SetRequestToAdmin?loginId=clerk3"));
            // The admin's Home page links to the list of pending requests once a request exists.
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
            {
                Assert.Contains("User/ReqForPassword", Get(admin, "Home/Index"));
                Assert.Contains("<td>clerk3</td>", Get(admin, "User/ReqForPassword"));
                // Posting the request list resets the password of each listed user and redirects
                // Home, which empties the list.
                Assert.Equal("/Home/Index", RedirectOf(Post(admin, "User/ReqForPassword")));
                Assert.DoesNotContain("<td>clerk3</td>", Get(admin, "User/ReqForPassword"));
            }
            // The reset password is test123, as the earlier comment states.
            Assert.True(CanLogIn("clerk3", "test123"));
        }

        [Fact]
        public void AdminResetTouchesOnlyTheUsersWithAPendingRequest()
        {
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
            {
                // Both users exist, but only clerk4 asks for a reset at first.
                CreateUser(admin, "clerk4", "pass444", "2");
                CreateUser(admin, "clerk5", "pass555", "2");
                Get(admin, "User/SetRequestToAdmin?loginId=clerk4");
                // Serves clerk4's request, so clerk4 can log in with test123.
                Post(admin, "User/ReqForPassword");
                // clerk4 logs in with the reset password and chooses a personal one, own444.
                using (HttpClient clerk = site.LoggedIn("clerk4", "test123"))
                    Post(clerk, "User/ChangePassword", "Password", "test123", "NewPassword", "own444", "ConfirmPassword", "own444",
                         "PropPubIntQuestionId", "1", "PropPubStrAnswer", "red");

                // a later request of another user leaves the request already served alone
                Get(admin, "User/SetRequestToAdmin?loginId=clerk5");
                // Only clerk5's request is pending now; the checks below show that clerk4's own444
                // survives this second reset.
                Post(admin, "User/ReqForPassword");
            }
            Assert.True(CanLogIn("clerk5", "test123"));
            Assert.True(CanLogIn("clerk4", "own444"));
        }

        [Fact]
        public void ARoleWithoutARightMeetsNoAccessUntilTheAdminGrantsIt()
        {
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
            {
                // Row 18 is the last of the 19 options, so the create form offers a row for each
                // of them.
                Assert.Contains("PropPubEnRoleAccess[18].PropPubStrOptionId", Get(admin, "SecurityMap/Create"));
                // The Reader role gets only the view rights of Home and Category.
                Assert.Equal("/SecurityMap/Index", RedirectOf(SaveRole(admin, "SecurityMap/Create", "0", "Reader", "Home.View", "Category.View")));
                // A second role with the same name is refused, whatever rights it asks for.
                Assert.Contains("field-validation-error\">Already exists", Body(SaveRole(admin, "SecurityMap/Create", "0", "Reader", "Category.View")));
                // The role id is assigned by the site and is read from XML_Role.xml to assign the
                // role to a user.
                XElement role = Data("XML_Role.xml").Root.Elements("Row").Single(r => r.Attribute("Name").Value == "Reader");
                string roleId = role.Attribute("RoleId").Value;
                Assert.Contains("<td>Reader</td>", Get(admin, "SecurityMap/Index"));
                CreateUser(admin, "reader1", "read111", roleId);

                using (HttpClient reader = site.LoggedIn("reader1", "read111"))
                {
                    // The view right on Category is enough to open the category list.
                    Assert.Contains("id=\"tblCategories\"", Get(reader, "Category/Index"));
                    // GetAsync is used directly so the 302 response itself is seen. Every page
                    // needing a right the role lacks redirects to NoAccess.
                    Assert.Equal("/NoAccess/Index", RedirectOf(reader.GetAsync("Category/Create").Result));
                    Assert.Equal("/NoAccess/Index", RedirectOf(reader.GetAsync("User/Index").Result));
                    Assert.Equal("/NoAccess/Index", RedirectOf(reader.GetAsync("SecurityMap/Create").Result));
                    Assert.Contains("No Access", Get(reader, "NoAccess/Index"));
                    // posting the user forms asks for the same rights as opening them
                    Assert.Equal("/NoAccess/Index", RedirectOf(CreateUser(reader, "reader2", "read222", "1")));
                    // An edit posted by this role for user id 101 is turned away like the create.
                    // The checks after it show that neither post changed XML_User.xml.
                    Assert.Equal("/NoAccess/Index", RedirectOf(Post(reader, "User/Edit/101", "PropPubStrLoginId", "admin", "PropPubStrName", "Taken Over",
                        "PropPubStrEmail", "t@example.invalid", "PropPubIntRoleId", "2", "PropPubIntCategoryId", "1", "PropPubBoolIsActive", "true")));
                    Assert.DoesNotContain(Data("XML_User.xml").Root.Elements("Row"), r => r.Attribute("LoginId").Value == "reader2");
                    Assert.Equal("1", Data("XML_User.xml").Root.Elements("Row").Single(r => r.Attribute("LoginId").Value == "admin").Attribute("RoleId").Value);

                    // the role is in use, so it may not be made inactive
                    Assert.Equal("[true,false]", Get(admin, "SecurityMap/GetHasUserByRole?RoleId=" + roleId));
                    // The edit page shows the role's IsActive box ticked.
                    Assert.Contains("value=\"true\" checked=\"checked\"", Get(admin, "SecurityMap/Edit/" + roleId));
                    // The edit adds Category.New to the same two view rights.
                    Assert.Equal("/SecurityMap/Index", RedirectOf(SaveRole(admin, "SecurityMap/Edit/" + roleId, roleId, "Reader", "Home.View", "Category.View", "Category.New")));
                    // The reader's existing session opens Category/Create without logging in
                    // again, so the rights are checked per request.
                    Assert.Contains("id=\"tblForms\"", Get(reader, "Category/Create"));
                }
            }
        }

        [Fact]
        public void AdminCreatesAndEditsACategoryAndMistakesAreRefused()
        {
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
            {
                // The create form offers form 1001 as a checkbox named RequestedSelected.
                Assert.Contains("name=\"RequestedSelected\" value=\"1001\"", Get(admin, "Category/Create"));
                // A name of only a space counts as missing.
                Assert.Contains("* Required", Body(Post(admin, "Category/Create", "PropPubStrName", " ", "RequestedSelected", "1001")));
                // A name without any selected form is refused in the same way.
                Assert.Contains("* Required", Body(Post(admin, "Category/Create", "PropPubStrName", "Monthly")));
                // "Default" is the name of the row already stored, so the name is refused as
                // taken.
                Assert.Contains("* Already Exists", Body(Post(admin, "Category/Create", "PropPubStrName", "Default", "RequestedSelected", "1001")));
                // After three refused posts the table still holds only the one existing row.
                Assert.Single(Data("XML_Category.xml").Root.Elements("Row"));

                // IsActive is sent as true and false, the MVC pair for a ticked box.
                Assert.Equal("/Category/Index", RedirectOf(Post(admin, "Category/Create", "PropPubStrName", "Monthly", "RequestedSelected", "1001",
                                                                "PropPubBoolIsActive", "true", "PropPubBoolIsActive", "false")));
                XElement row = Data("XML_Category.xml").Root.Elements("Row").Single(r => r.Attribute("Name").Value == "Monthly");
                // The Forms attribute stores the id of the selected form.
                Assert.Equal("1001", row.Attribute("Forms").Value);
                string id = row.Attribute("Id").Value;
                // The query parameter is spelled CategroyId, which is the name this endpoint
                // reads.
                Assert.Contains("\"PropPubStrName\":\"DEMO1\"", Get(admin, "Category/GetFormList?CategroyId=" + id));

                Assert.Contains("value=\"Monthly\"", Get(admin, "Category/Edit/" + id));
                // Renaming onto a name another row already has is refused on edit too.
                Assert.Contains("* Already Exists", Body(Post(admin, "Category/Edit/" + id, "PropPubStrName", "Default", "RequestedSelected", "1001")));
                // Only the hidden false value is sent, as for an unticked box, so the category is
                // stored inactive.
                Assert.Equal("/Category/Index", RedirectOf(Post(admin, "Category/Edit/" + id, "PropPubStrName", "Monthly Returns", "RequestedSelected", "1001",
                                                                "PropPubBoolIsActive", "false")));
                row = Data("XML_Category.xml").Root.Elements("Row").Single(r => r.Attribute("Id").Value == id);
                Assert.Equal("Monthly Returns", row.Attribute("Name").Value);
                Assert.Equal("false", row.Attribute("IsActive").Value);
                Assert.Contains("<td>Monthly Returns</td>", Get(admin, "Category/Index"));
            }
        }

        [Fact]
        public void AdminSavesTheBankDetailButNotANonNumericCode()
        {
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
            {
                // The form opens with the stored bank code 1234.
                Assert.Contains("value=\"1234\"", Get(admin, "BankDetail/Index"));
                // "12A4" holds a letter, so the page reports the error and no success message.
                string refused = Body(Post(admin, "BankDetail/Index", "PropPubStrBankCode", "12A4", "PropPubStrBankName", "Other Bank"));
                Assert.Contains("Bank Code should be numeric", refused);
                Assert.DoesNotContain("Records updated successfully", refused);
                // The refused post left the stored code unchanged.
                Assert.Equal("1234", Data("XML_BankDetail.xml").Root.Element("Row").Attribute("BankCode").Value);

                // A code of digits only is saved, together with the new name.
                Assert.Contains("Records updated successfully", Body(Post(admin, "BankDetail/Index", "PropPubStrBankCode", "5678", "PropPubStrBankName", "Other Bank")));
                XElement row = Data("XML_BankDetail.xml").Root.Element("Row");
                Assert.Equal("5678", row.Attribute("BankCode").Value);
                Assert.Equal("Other Bank", row.Attribute("BankName").Value);
                Assert.Contains("value=\"Other Bank\"", Get(admin, "BankDetail/Index"));

                // the name is not required: left empty it is saved empty
                Assert.Contains("Records updated successfully", Body(Post(admin, "BankDetail/Index", "PropPubStrBankCode", "5678", "PropPubStrBankName", "")));
                // The empty name is stored as an empty attribute, not dropped.
                Assert.Equal("", Data("XML_BankDetail.xml").Root.Element("Row").Attribute("BankName").Value);
            }
        }

        [Fact]
        public void AuditGridsListTheActionsJustDoneAndTheErrors()
        {
            using (HttpClient admin = site.LoggedIn("admin", "admin123"))
            {
                // The Auditor role has only the view right on Audit, without the approve right.
                SaveRole(admin, "SecurityMap/Create", "0", "Auditor", "Audit.View");
                CreateUser(admin, "auditor1", "audit1", Data("XML_Role.xml").Root.Elements("Row").Single(r => r.Attribute("Name").Value == "Auditor").Attribute("RoleId").Value);
                // There is no user 999, so the edit page fails and redirects to the error page.
                // This logs the "Error While allowing edit" row that the error grid checks further
                // down.
                Assert.Equal("/Error/Index", RedirectOf(admin.GetAsync("User/Edit/999").Result));

                Assert.Contains("id=\"tblDML\"", Get(admin, "Audit/Index"));
                // The window runs from yesterday to tomorrow, so rows logged today fall inside it
                // at any time of day.
                string from = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"), to = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
                // Unfiltered DML rows include both the role creation and the user creation done
                // above.
                string dml = Get(admin, "Audit/BindDataGrid?PropPubAuditMode=DML&ProPubDTFromDate=" + from + "&ProPubDTToDate=" + to);
                Assert.StartsWith("[true,", dml);
                Assert.Contains("\"PropPubStrRemark\":\"Role Created\"", dml);
                Assert.Contains("\"PropPubOptionName\":\"Users\"", dml);
                // Filtering by option SecurityMap and type Insert keeps the role row and drops the
                // rows of the Users option.
                string roles = Get(admin, "Audit/BindDataGrid?PropPubAuditMode=DML&PropPubStrOptionId=SecurityMap&PropPubStrAuditType=Insert&ProPubDTFromDate=" + from + "&ProPubDTToDate=" + to);
                Assert.Contains("Role Created", roles);
                Assert.DoesNotContain("\"PropPubOptionName\":\"Users\"", roles);
                // This endpoint takes no filter and still lists the role row.
                Assert.Contains("Role Created", Get(admin, "Audit/BindDataGridForDML"));

                // an error logged with no option element id
                Assert.Equal("/Error/Index", RedirectOf(admin.GetAsync("Extract/Create?id1=999&id2=1").Result));
                string errors = Get(admin, "Audit/BindDataGrid?PropPubAuditMode=Error&ProPubDTFromDate=" + from + "&ProPubDTToDate=" + to);
                Assert.Contains("\"Remark\":\"Error While allowing create\"", errors);
                Assert.Contains("\"Remark\":\"Error While allowing edit\"", errors);
                Assert.Contains("Sequence contains no elements", errors);
                // No instance log rows exist yet for this grid.
                Assert.Equal("[true,[]]", Get(admin, "Audit/BindDataGridForInstance"));

                // the instance files of the log rows download by name and return
                Directory.CreateDirectory(site.DataPath + "Instances/1001");
                // Creates the file the download below asks for, inside the folder of return 1001.
                File.WriteAllText(site.DataPath + "Instances/1001/DEMO1_Instance.xml", "<xbrli:xbrl/>");
                // The file is found by the name in the path together with InstanceName N1001, and
                // is returned as application/xml with its content unchanged.
                HttpResponseMessage file = admin.GetAsync("Audit/Get/DEMO1_Instance.xml?InstanceName=N1001").Result;
                Assert.Equal("application/xml", file.Content.Headers.ContentType.MediaType);
                Assert.Equal("<xbrli:xbrl/>", Body(file));
            }

            // a user without the approve right on Audit sees only the own rows
            using (HttpClient auditor = site.LoggedIn("auditor1", "audit1"))
            {
                Assert.Contains("id=\"tblDML\"", Get(auditor, "Audit/Index"));
                // The auditor opens the page, but both grids come back empty because no row
                // belongs to this user.
                Assert.Equal("[true,[]]", Get(auditor, "Audit/BindDataGridForDML"));
                Assert.Equal("[true,[]]", Get(auditor, "Audit/BindDataGrid?PropPubAuditMode=Error"));
            }
        }
    }
}
