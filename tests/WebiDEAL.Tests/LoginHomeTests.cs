/*
 * Drives the site's login, registration and home page over HTTP and checks the pages, redirects
 * and JSON it answers. Each test takes a fresh client from the shared fixture, so its cookies and
 * session start empty. Form posts and page bodies go through the statically imported Post and Get
 * helpers. A successful login shows as a 302 redirect, which the assertions read from the Location
 * header instead of following it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using Xunit;
using static WebiDEAL.Tests.SiteHttp;

namespace WebiDEAL.Tests
{
    /// <summary>
    /// The start of the site: the licence gate on the login page, registering, logging in and out, and the home page
    /// with its menu and filing calendar.
    /// </summary>
    public class LoginHomeTests : IClassFixture<WebSiteFixture>
    {
        /// <summary>
        /// xUnit builds one fixture for the whole class and hands the same instance to each test's
        /// constructor.
        /// </summary>
        readonly WebSiteFixture site;

        public LoginHomeTests(WebSiteFixture site)
        {
            this.site = site;
        }

        [Fact]
        public void AdminLogsInToHomeWithMenuAndCalendarAndLogsOut()
        {
            using (HttpClient client = site.NewClient())
            {
                HttpResponseMessage login = Post(client, "Login/Login", "LoginId", "admin", "Password", "admin123");
                // A right password answers 302 Found with the home page as its target; a wrong one
                // renders the login page again with 200 OK, as the next test checks.
                Assert.Equal(HttpStatusCode.Found, login.StatusCode);
                Assert.Equal("/Home/Index", login.Headers.Location.OriginalString);
                // a file of the data folder downloads by its name
                Assert.StartsWith("<?xml", client.GetAsync("Home/Get/XML_Option.xml").Result.Content.ReadAsStringAsync().Result);

                string home = Get(client, "Home/Index");
                Assert.Contains("id=\"menu\"", home);
                Assert.Contains("href=\"/Return/Index\"", home);
                Assert.Contains("id=\"tblCalender\"", home);
                // The current month is formatted with the en-US culture, so the expected month
                // name does not depend on the culture of the machine running the tests.
                Assert.Contains(DateTime.Now.ToString("MMMM yyyy", new System.Globalization.CultureInfo("en-US")), home);
                Assert.Contains("1001 - DEMO1", home);

                // the calendar pages by AJAX; February 2027 starts on a Monday
                string month = Get(client, "Home/AsyncUpdateCalender?month=2&year=2027", ajax: true);
                // The AJAX reply is JSON, so the month name is matched together with its quoted
                // property name.
                Assert.Contains("\"PropPubStrMonthName\":\"February 2027\"", month);
                Assert.Contains("[0,1,2,3,4,5,6]", month);

                // the monthly return DEMO1 is due on the last day of the month only
                Assert.Contains("\"PropPubStrFormName\":\"DEMO1\",\"PropPubBoolFilingStatus\":false",
                                Get(client, "Home/GetFilingFormByDate?dt=2027-01-31"));
                // On a date with no form due, the answer is true followed by an empty list, so the
                // middle of January lists nothing for DEMO1.
                Assert.Equal("[true,[]]", Get(client, "Home/GetFilingFormByDate?dt=2027-01-15"));

                HttpResponseMessage logout = client.GetAsync("Login/LogOut").Result;
                Assert.Equal(HttpStatusCode.Found, logout.StatusCode);
                // Once logged out, the session is gone: the home page redirects to the site root
                // instead of rendering.
                HttpResponseMessage after = client.GetAsync("Home/Index").Result;
                Assert.Equal(HttpStatusCode.Found, after.StatusCode);
                Assert.Equal("/", after.Headers.Location.OriginalString);
            }
        }

        [Fact]
        public void WrongPasswordShowsTheLoginErrorAndNoSession()
        {
            using (HttpClient client = site.NewClient())
            {
                HttpResponseMessage login = Post(client, "Login/Login", "LoginId", "admin", "Password", "admin124");
                // A refused login renders a page with 200 OK, not a redirect.
                Assert.Equal(HttpStatusCode.OK, login.StatusCode);
                Assert.Contains("Invalid Login-Id or password", login.Content.ReadAsStringAsync().Result);

                HttpResponseMessage home = client.GetAsync("Home/Index").Result;
                Assert.Equal(HttpStatusCode.Found, home.StatusCode);
                // Without a session, the data-file download answers with an empty body, unlike the
                // XML it returned after the good login in the first test.
                Assert.Empty(client.GetAsync("Home/Get/XML_Option.xml").Result.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void LoginPageGoesToRegisterWhichRefusesAKeyThatDoesNotDecrypt()
        {
            using (HttpClient client = site.NewClient())
            {
                HttpResponseMessage login = client.GetAsync("Login/Login").Result;
                // A plain GET of the login page redirects to registration here, and it still does
                // after the refused key below.
                Assert.Equal(HttpStatusCode.Found, login.StatusCode);
                Assert.Equal("/Register/Index", login.Headers.Location.OriginalString);

                HttpResponseMessage register = Post(client, "Register/Index", "PropPubStrRegisterVal", "QUJDREVGR0hJSktMTU5PUA==");
                Assert.Equal(HttpStatusCode.OK, register.StatusCode);
                Assert.Contains("Invalid Registration Key", register.Content.ReadAsStringAsync().Result);
                // A refused key writes no RegKey.xml into the fixture's data folder.
                Assert.False(File.Exists(site.DataPath + "RegKey.xml"));
                Assert.Equal("/Register/Index", client.GetAsync("Login/Login").Result.Headers.Location.OriginalString);
            }
        }
    }
}
