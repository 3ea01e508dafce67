// Stands in for the xsp4 command (Mono.WebServer.XSP.Server in xsp4.exe of Debian's mono-xsp4 4.2). That program cannot
// start on Mono 6.8: its Server, XSPWebSource and XSPWorker name Mono.Security.Protocol.Tls types, which Mono 6.8's
// Mono.Security no longer has. This host does what xsp4 does for plain HTTP and reuses xsp4's own parts from the GAC:
// Mono.WebServer2's ApplicationServer (sockets, application domains), xsp4's XSPApplicationHost and XSPWorkerRequest
// (the ASP.NET request and response) and XSPRequestBroker. Only the connection worker is written here, without TLS.
// Options as xsp4: --root DIR (default .; it becomes the working directory), --address IP (default 127.0.0.1),
// --port N (default 8080), --nonstop.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Mono.WebServer;

namespace Xsp4Host
{
    public class Server
    {
        public static int Main(string[] args)
        {
            string root = ".";
            string address = "127.0.0.1";
            int port = 8080;
            bool nonstop = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--root": root = args[++i]; break;
                    case "--address": address = args[++i]; break;
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--nonstop": nonstop = true; break;
                    default:
                        Console.Error.WriteLine("usage: Xsp4Host.exe [--root DIR] [--address IP] [--port N] [--nonstop]");
                        return 1;
                }
            }
            // The web root becomes the working directory, so the application "/:." is the root and the relative paths
            // of the application's settings are taken from it.
            root = Path.GetFullPath(root);
            Environment.CurrentDirectory = root;

            var server = new ApplicationServer(new PlainWebSource(new IPEndPoint(IPAddress.Parse(address), port)), root);
            server.AddApplicationsFromCommandLine("/:.");
            Console.WriteLine("Listening on address: {0}", address);
            Console.WriteLine("Root directory: {0}", root);
            if (!server.Start(!nonstop, 500))
                return 2;
            Console.WriteLine("Listening on port: {0}", server.Port);
            if (nonstop)
            {
                Thread.Sleep(Timeout.Infinite);
            }
            else
            {
                Console.WriteLine("Hit Return to stop the server.");
                Console.ReadLine();
                server.Stop();
            }
            return 0;
        }
    }

    /// <summary>
    /// XSPWebSource without TLS: a listening socket on the given address, xsp4's application host and request broker.
    /// </summary>
    class PlainWebSource : WebSource
    {
        readonly IPEndPoint bindAddress;

        public PlainWebSource(IPEndPoint bindAddress)
        {
            this.bindAddress = bindAddress;
        }

        public override Socket CreateSocket()
        {
            var listen = new Socket(bindAddress.AddressFamily, SocketType.Stream, ProtocolType.IP);
            listen.Bind(bindAddress);
            return listen;
        }

        public override Worker CreateWorker(Socket client, ApplicationServer server)
        {
            return new PlainWorker(client, server);
        }

        public override Type GetApplicationHostType()
        {
            return typeof(XSPApplicationHost);
        }

        public override IRequestBroker CreateRequestBroker()
        {
            return new XSPRequestBroker();
        }
    }

    /// <summary>
    /// Reads the request line and headers of one connection and hands the request to the application's host, as
    /// XSPWorker.RunInternal does. XSPRequestBroker only takes xsp4's own XSPWorker, so the connection is kept in one
    /// made without its constructor (the constructor names the TLS types); its fields are the plain-HTTP ones that
    /// constructor sets, and its Read, Write, Close and Flush are used as they are.
    /// </summary>
    class PlainWorker : Worker
    {
        static readonly Type XspWorkerType = typeof(XSPApplicationHost).Assembly.GetType("Mono.WebServer.XSP.XSPWorker");
        readonly Worker inner;
        readonly Socket sock;
        readonly Stream stream;
        readonly ApplicationServer server;

        public PlainWorker(Socket client, ApplicationServer server)
        {
            sock = client;
            this.server = server;
            var netStream = new LingeringNetworkStream(client, false);
            stream = netStream;
            inner = (Worker)FormatterServices.GetUninitializedObject(XspWorkerType);
            SetField("netStream", netStream);
            SetField("stream", netStream);
            SetField("sock", client);
            SetField("server", server);
            SetField("remoteEP", (IPEndPoint)client.RemoteEndPoint);
            SetField("localEP", (IPEndPoint)client.LocalEndPoint);
            SetField("requestId", -1);
        }

        void SetField(string name, object value)
        {
            XspWorkerType.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(inner, value);
        }

        public override bool IsAsync
        {
            get { return false; }
        }

        public override void SetReuseCount(int reuses)
        {
            inner.SetReuseCount(reuses);
        }

        public override int GetRemainingReuses()
        {
            return inner.GetRemainingReuses();
        }

        public override void Run(object state)
        {
            var initial = new InitialWorkerRequest(stream);
            try
            {
                initial.ReadRequestData();
            }
            catch (Exception)
            {
                try { Close(); } catch { }
                return;
            }
            RequestData rdata = initial.RequestData;
            initial.FreeBuffer();

            var localEP = (IPEndPoint)sock.LocalEndPoint;
            VPathToHost vapp;
            try
            {
                vapp = server.GetApplicationForPath(null, localEP.Port, rdata.Path, true);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return;
            }
            var host = vapp == null ? null : (XSPApplicationHost)vapp.AppHost;
            if (host == null)
            {
                byte[] notFound = HttpErrors.NotFound(rdata.Path);
                Write(notFound, 0, notFound.Length);
                Close();
                return;
            }

            var broker = (XSPRequestBroker)vapp.RequestBroker;
            int requestId = broker.RegisterRequest(inner);
            SetField("broker", broker);
            SetField("requestId", requestId);
            try
            {
                string redirect;
                vapp.Redirect(rdata.Path, out redirect);
                host.ProcessRequest(requestId, localEP, (IPEndPoint)sock.RemoteEndPoint, rdata.Verb, rdata.Path,
                                    rdata.QueryString, rdata.Protocol, rdata.InputBuffer, redirect, sock.Handle, null);
            }
            catch (IOException)
            {
                // the client went away
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
        }

        public override int Read(byte[] buffer, int position, int size)
        {
            return inner.Read(buffer, position, size);
        }

        public override void Write(byte[] buffer, int position, int size)
        {
            inner.Write(buffer, position, size);
        }

        public override void Close()
        {
            inner.Close();
        }

        public override void Flush()
        {
            inner.Flush();
        }

        public override bool IsConnected()
        {
            return inner.IsConnected();
        }
    }
}
