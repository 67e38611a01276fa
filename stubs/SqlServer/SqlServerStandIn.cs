// Stand-in for SQL Server used for runs and tests: listens on 127.0.0.1 and serves each client on its own thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SelsaRen.Stubs.SqlServer
{
    /// <summary>
    /// A loopback TDS server answering the few statements the product sends, from a catalogue file
    /// (logins, databases, owners, collations, version). Start it with <see cref="Start"/>; port 0 picks a free port.
    /// </summary>
    public sealed class SqlServerStandIn : IDisposable
    {
        readonly TcpListener listener;
        readonly string cataloguePath;
        readonly List<TcpClient> clients = new List<TcpClient>();
        int nextSpid = 51;
        volatile bool stopped;

        SqlServerStandIn(TcpListener listener, string cataloguePath)
        {
            this.listener = listener;
            this.cataloguePath = cataloguePath;
        }

        /// <summary>The port it listens on (the real one when started with port 0).</summary>
        public int Port { get { return ((IPEndPoint)listener.LocalEndpoint).Port; } }

        /// <summary>"127.0.0.1,port", for a connection string's Data Source.</summary>
        public string DataSource { get { return "127.0.0.1," + Port; } }

        public string CataloguePath { get { return cataloguePath; } }

        /// <summary>Reads the catalogue (it is read again for each connection), listens and accepts in the background.</summary>
        public static SqlServerStandIn Start(int port, string cataloguePath)
        {
            var path = Path.GetFullPath(cataloguePath);
            Catalogue.Load(path);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var server = new SqlServerStandIn(listener, path);
            new Thread(server.Accept) { IsBackground = true, Name = "SQL Server stand-in" }.Start();
            return server;
        }

        void Accept()
        {
            while (!stopped)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                client.NoDelay = true;
                lock (clients) clients.Add(client);
                var session = new Session(client, cataloguePath, (ushort)Interlocked.Increment(ref nextSpid));
                new Thread(() =>
                {
                    session.Run();
                    lock (clients) clients.Remove(client);
                }) { IsBackground = true, Name = "SQL Server stand-in client" }.Start();
            }
        }

        /// <summary>Stops listening and closes every open connection.</summary>
        public void Stop()
        {
            stopped = true;
            listener.Stop();
            lock (clients)
            {
                foreach (var c in clients) c.Close();
                clients.Clear();
            }
        }

        public void Dispose() { Stop(); }
    }
}
