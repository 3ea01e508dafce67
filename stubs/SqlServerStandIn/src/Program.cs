// Stands in for Microsoft SQL Server, the bank's source database of a "SQLServer" provider (003 ClsDataFactory,
// System.Data.SqlClient). It listens on the address and port of App.config, speaks TDS 7.4 as far as Mono's SqlClient
// needs (prelogin without encryption, login7, SQL batches, result sets, errors) and runs each batch on PostgreSQL
// through Npgsql, with the login's user, password and database.
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServerStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string address = ConfigurationManager.AppSettings["ListenAddress"];
            int port = int.Parse(ConfigurationManager.AppSettings["Port"]);
            TcpListener listener = new TcpListener(IPAddress.Parse(address), port);
            listener.Start();
            Console.WriteLine("SqlServerStandIn listening on {0}:{1}", address, port);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread thread = new Thread(() => new TdsSession(client).Run());
                thread.IsBackground = true;
                thread.Start();
            }
        }
    }
}
