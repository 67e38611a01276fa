// Stand-in for SQL Server used for runs and tests: `SqlServerStandIn.exe <port> <catalogue.xml>`.
using System;
using System.Threading;

namespace SelsaRen.Stubs.SqlServer
{
    internal static class Program
    {
        static int Main(string[] args)
        {
            int port;
            if (args.Length != 2 || !int.TryParse(args[0], out port) || port < 0 || port > 65535)
            {
                Console.Error.WriteLine("usage: SqlServerStandIn.exe <port> <catalogue.xml>   (port 0 picks a free port)");
                return 2;
            }
            SqlServerStandIn server;
            try { server = SqlServerStandIn.Start(port, args[1]); }
            catch (Exception e)
            {
                Console.Error.WriteLine("SQL Server stand-in: " + e.Message);
                return 1;
            }
            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            Console.WriteLine("listening on 127.0.0.1:" + server.Port);
            Console.Out.Flush();
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
