// Stand-in start: runs the whois stand-in (TCP 127.0.0.1:43) and the HTTP stand-in
// (127.0.0.1:8089, used as the program's HTTP proxy) until the process is ended by stubs/stop.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ValdeNo.Stubs
{
    class Program
    {
        public const int HttpPort = 8089;

        static void Main(string[] args)
        {
            string dir = args.Length > 0 ? args[0] : AppDomain.CurrentDomain.BaseDirectory;
            Registered registered = new Registered(Path.Combine(dir, "registered.txt"));
            new WhoisStandIn(registered, Path.Combine(dir, "whois-hosts.txt")).Start(43);
            new HttpStandIn(registered, dir).Start(HttpPort);
            Console.WriteLine("listening");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Accepts connections on 127.0.0.1:port and serves each on the thread pool.
        /// </summary>
        public static void Listen(int port, Action<TcpClient> serve)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => serve(client));
                }
            }) { IsBackground = true }.Start();
        }
    }

    /// <summary>
    /// The small table of registered names, kept in registered.txt: name, registrar, created,
    /// expires and name servers, tab-separated.
    /// </summary>
    class Registered
    {
        private readonly System.Collections.Generic.Dictionary<string, string[]> rows = new System.Collections.Generic.Dictionary<string, string[]>();

        public Registered(string file)
        {
            foreach (string line in File.ReadAllLines(file))
            {
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                string[] cells = line.Split('\t');
                rows[cells[0].ToLower()] = cells;
            }
        }

        public string[] Find(string name)
        {
            string[] row;
            return rows.TryGetValue(name.ToLower(), out row) ? row : null;
        }
    }
}
