using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Xunit;

namespace WebiDEAL.Tests
{
    /// <summary>
    /// Serves a copy of the web root 006_WebiDEAL/src under the xsp4 host on a free loopback port. The copy has its own
    /// Web.config whose RepositoryPath points at a copy of the shipped data, so no test changes the repository.
    /// </summary>
    public class WebSiteFixture : IDisposable
    {
        readonly Process host;

        public string Root { get; private set; }
        public string DataPath { get; private set; }
        public Uri BaseUri { get; private set; }

        public WebSiteFixture()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "006_WebiDEAL", "src", "Web.config")))
                repo = Path.GetDirectoryName(repo.TrimEnd(Path.DirectorySeparatorChar));
            string webRoot = Path.Combine(repo, "006_WebiDEAL", "src");

            Root = Path.Combine(Path.GetTempPath(), "webideal-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            File.Copy(Path.Combine(webRoot, "Global.asax"), Path.Combine(Root, "Global.asax"));
            CopyDirectory(Path.Combine(webRoot, "Views"), Path.Combine(Root, "Views"));
            CopyDirectory(Path.Combine(webRoot, "bin"), Path.Combine(Root, "bin"));
            CopyDirectory(Path.Combine(webRoot, "App_Data", "Repository"), Path.Combine(Root, "App_Data", "Repository"));
            DataPath = Path.Combine(Root, "App_Data", "Repository") + "/";
            string config = File.ReadAllText(Path.Combine(webRoot, "Web.config"));
            File.WriteAllText(Path.Combine(Root, "Web.config"),
                config.Replace("value=\"App_Data/Repository/\"", "value=\"" + DataPath + "\""));

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            BaseUri = new Uri("http://127.0.0.1:" + port + "/");

            var start = new ProcessStartInfo("mono",
                "\"" + Path.Combine(repo, "stubs", "xsp4", "bin", "Xsp4Host.exe") + "\" --root \"" + Root +
                "\" --address 127.0.0.1 --port " + port + " --nonstop")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            // ASP.NET keeps its compiled pages under the temp folder, named after the web root: one of its own per host
            start.EnvironmentVariables["TMPDIR"] = Directory.CreateDirectory(Path.Combine(Root, "tmp")).FullName;
            host = Process.Start(start);
            host.OutputDataReceived += (s, e) => { };
            host.ErrorDataReceived += (s, e) => { };
            host.BeginOutputReadLine();
            host.BeginErrorReadLine();

            // the first request starts the application and compiles its pages
            DateTime until = DateTime.Now.AddMinutes(3);
            while (true)
            {
                try
                {
                    using (HttpClient client = NewClient())
                    {
                        client.GetAsync("Register/Index").Result.EnsureSuccessStatusCode();
                        break;
                    }
                }
                catch (Exception)
                {
                    if (host.HasExited || DateTime.Now > until)
                        throw new InvalidOperationException("the site did not start on " + BaseUri);
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// A client with its own session cookie; redirects are left to the test.
        /// </summary>
        public HttpClient NewClient()
        {
            var client = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false })
            {
                BaseAddress = BaseUri,
                Timeout = TimeSpan.FromMinutes(2)
            };
            client.DefaultRequestHeaders.ExpectContinue = false;
            return client;
        }

        /// <summary>
        /// A new client logged in (POST /Login/Login) and sent on to the home page.
        /// </summary>
        public HttpClient LoggedIn(string loginId = "admin", string password = "admin123")
        {
            HttpClient client = NewClient();
            Assert.Equal("/Home/Index", SiteHttp.RedirectOf(SiteHttp.Post(client, "Login/Login", "LoginId", loginId, "Password", password)));
            return client;
        }

        static void CopyDirectory(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            try
            {
                if (!host.HasExited)
                    host.Kill();
                host.WaitForExit(10000);
            }
            catch (InvalidOperationException)
            {
            }
            try
            {
                Directory.Delete(Root, true);
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// The requests the tests make of the site: forms posted as pairs of field and value, pages read that must answer 200.
    /// </summary>
    public static class SiteHttp
    {
        public static HttpResponseMessage Post(HttpClient client, string url, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2)
                form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result;
        }

        public static string Body(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        public static string Get(HttpClient client, string url, bool ajax = false)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, url);
            if (ajax)
                request.Headers.Add("X-Requested-With", "XMLHttpRequest");
            return Body(client.SendAsync(request).Result);
        }

        public static string RedirectOf(HttpResponseMessage response)
        {
            Assert.Equal(HttpStatusCode.Found, response.StatusCode);
            return response.Headers.Location.OriginalString;
        }

        /// <summary>The value of a name in the JSON the site answers (a string's without its quotes).</summary>
        public static string JsonValue(string json, string name)
        {
            int at = json.IndexOf("\"" + name + "\":");
            Assert.True(at >= 0, name + " not in " + json);
            string rest = json.Substring(at + name.Length + 3);
            return rest.StartsWith("\"") ? rest.Substring(1, rest.IndexOf('"', 1) - 1) : rest.Substring(0, rest.IndexOfAny(new[] { ',', '}' }));
        }
    }
}
