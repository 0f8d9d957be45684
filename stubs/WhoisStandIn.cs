// Stand-in for the registries' whois servers (port 43) that GetWhois names. stubs/start maps
// each of those hosts to 127.0.0.1. It answers a record for a name in registered.txt and, for
// any other name, the not-found wording of the registry that the name's ending maps to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ValdeNo.Stubs
{
    class WhoisStandIn
    {
        private readonly Registered registered;
        private readonly Dictionary<string, string> notFound = new Dictionary<string, string>();

        public WhoisStandIn(Registered registered, string hostsFile)
        {
            this.registered = registered;
            foreach (string line in File.ReadAllLines(hostsFile))
            {
                string[] cells = line.Split('\t');
                notFound[cells[0]] = cells[1];
            }
        }

        public void Start(int port)
        {
            Program.Listen(port, Answer);
        }

        private void Answer(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    string query = new StreamReader(stream, Encoding.ASCII).ReadLine() ?? "";
                    byte[] reply = Encoding.UTF8.GetBytes(Reply(query.Trim()));
                    stream.Write(reply, 0, reply.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("whois: " + ex.Message);
            }
        }

        public string Reply(string query)
        {
            // WhoisFactory sends names in their ASCII form, and a record names the domain so; the
            // table and GetWhois use the text.
            string name = new IdnMapping().GetUnicode(query).ToLower();
            string[] row = registered.Find(name);
            if (row != null)
            {
                string[] lines =
                {
                    "Domain Name: " + query.ToUpper(),
                    "Registrar: " + row[1],
                    "Sponsoring Registrar: " + row[1],
                    "Domain Status: clientTransferProhibited",
                    "Creation Date: " + row[2],
                    "Registry Expiry Date: " + row[3],
                    "Registrant Name: REDACTED FOR PRIVACY",
                    "Registrant Organization: " + row[1],
                    "Registrant Email: hostmaster@" + name,
                    "Registration Time: " + row[2],
                    "Expiration Time: " + row[3],
                    "Registrant: " + row[1],
                    "Registrant Contact Email: hostmaster@" + name,
                    "Name Server: " + row[4].Replace(" ", "\r\nName Server: "),
                    ">>> Last update of WHOIS database <<<",
                };
                return string.Join("\r\n", lines) + "\r\n";
            }
            string host = new GetWhois().GetDomainWhoisServer(name.Substring(name.LastIndexOf('.') + 1)).WhoisServer;
            string wording;
            if (!notFound.TryGetValue(host, out wording))
            {
                return "";
            }
            return wording.Replace("{0}", name.ToUpper()) + "\r\n";
        }
    }
}
