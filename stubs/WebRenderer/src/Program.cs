// Stands in for the external web renderer site (an ASP.NET WebForms site, not in this repository) that
// 006_WebiDEAL's WebRenderController.Render redirects to:
//   http://<WebRenderIPAddress>/Forms/McaIndex.aspx?ZF=<instance file>&COM=<company>&DATE=<dd-MMM-yyyy>&MAPKEY=MapFolder<id>&TORGEN=0
// It answers that page only: it reads the XBRL instance ZF from the folder <instances>/<id> (the instance folder of the
// return, InstancePath of the repository) and shows its facts with their periods, dimensions and units as an HTML table.
// Options: --address IP (default 127.0.0.1), --port N (default 8095), --instances DIR (default ./Instances).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace WebRenderer
{
    public class Program
    {
        static readonly XNamespace Xbrli = "http://www.xbrl.org/2003/instance";
        static readonly XNamespace Xbrldi = "http://xbrl.org/2006/xbrldi";

        public static int Main(string[] args)
        {
            string address = "127.0.0.1", instances = "Instances";
            int port = 8095;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--address") address = args[i + 1];
                else if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--instances") instances = args[i + 1];
                else { Console.Error.WriteLine("usage: WebRenderer.exe [--address IP] [--port N] [--instances DIR]"); return 1; }
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://" + address + ":" + port + "/");
            listener.Start();
            Console.WriteLine("WebRenderer listens on http://" + address + ":" + port + "/ for instances under " + Path.GetFullPath(instances));
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Answer(context, instances);
                }
                catch (Exception ex)
                {
                    Write(context.Response, 500, "<p>" + HttpUtility.HtmlEncode(ex.Message) + "</p>");
                }
            }
        }

        static void Answer(HttpListenerContext context, string instances)
        {
            HttpListenerRequest request = context.Request;
            if (!request.Url.AbsolutePath.Equals("/Forms/McaIndex.aspx", StringComparison.OrdinalIgnoreCase))
            {
                Write(context.Response, 404, "<p>Not found</p>");
                return;
            }
            string file = request.QueryString["ZF"] ?? "", mapKey = request.QueryString["MAPKEY"] ?? "";
            string folder = mapKey.StartsWith("MapFolder") ? mapKey.Substring("MapFolder".Length) : "";
            string path = Path.Combine(instances, folder, file);
            if (file == "" || folder == "" || Path.GetFileName(file) != file || Path.GetFileName(folder) != folder || !File.Exists(path))
            {
                Write(context.Response, 404, "<p>Instance '" + HttpUtility.HtmlEncode(file) + "' not found for " + HttpUtility.HtmlEncode(mapKey) + "</p>");
                return;
            }
            Write(context.Response, 200, Render(XDocument.Load(path), file, request.QueryString["COM"], request.QueryString["DATE"]));
        }

        /// <summary>One row per fact: concept, period and dimensions of its context, unit and value.</summary>
        static string Render(XDocument instance, string name, string company, string date)
        {
            var contexts = instance.Root.Elements(Xbrli + "context").ToDictionary(c => (string)c.Attribute("id"));
            StringBuilder html = new StringBuilder();
            html.Append("<h1>" + HttpUtility.HtmlEncode(company) + "</h1><p>Instance " + HttpUtility.HtmlEncode(name) + ", rendered " + HttpUtility.HtmlEncode(date) + "</p>");
            html.Append("<table id=\"tblFacts\" border=\"1\"><tr><th>Concept</th><th>Period</th><th>Dimensions</th><th>Unit</th><th>Value</th></tr>");
            foreach (XElement fact in instance.Root.Elements().Where(e => e.Attribute("contextRef") != null))
            {
                XElement context;
                contexts.TryGetValue((string)fact.Attribute("contextRef"), out context);
                string period = "", dims = "";
                if (context != null)
                {
                    XElement p = context.Element(Xbrli + "period");
                    period = p.Element(Xbrli + "instant") != null ? (string)p.Element(Xbrli + "instant")
                        : (string)p.Element(Xbrli + "startDate") + " - " + (string)p.Element(Xbrli + "endDate");
                    dims = string.Join(", ", context.Descendants().Where(d => d.Name == Xbrldi + "explicitMember" || d.Name == Xbrldi + "typedMember")
                        .Select(d => (string)d.Attribute("dimension") + "=" + (d.HasElements ? d.Elements().First().Value : d.Value)).ToArray());
                }
                html.Append("<tr><td>" + HttpUtility.HtmlEncode(fact.Name.LocalName) + "</td><td>" + HttpUtility.HtmlEncode(period) + "</td><td>" + HttpUtility.HtmlEncode(dims) +
                    "</td><td>" + HttpUtility.HtmlEncode((string)fact.Attribute("unitRef") ?? "") + "</td><td>" + HttpUtility.HtmlEncode(fact.Value) + "</td></tr>");
            }
            html.Append("</table>");
            return html.ToString();
        }

        static void Write(HttpListenerResponse response, int status, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes("<!DOCTYPE html><html><head><meta charset=\"utf-8\"/><title>Web Render</title></head><body>" + body + "</body></html>");
            response.StatusCode = status;
            response.ContentType = "text/html; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.OutputStream.Close();
        }
    }
}
