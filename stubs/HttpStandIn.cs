// Stand-in for the program's HTTP servers, reached as its HTTP proxy on 127.0.0.1 (the request
// line carries the full address, so no address in src/ changes):
// - the WCF service at the address of Net.d (AL: ads.txt, U: version.txt);
// - the updater download at the address of Net.u (a placeholder file);
// - the batch lookup API queryapifast.php that buld.Burl addresses;
// - the feedback endpoint Frees.ashx (appends to feedback.log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Description;
using System.Text;
using System.Threading;
using System.Xml;

namespace ValdeNo.Stubs
{
    class HttpStandIn
    {
        private readonly Registered registered;
        private readonly string dir;
        private readonly Dictionary<string, int> feedbackToday = new Dictionary<string, int>();

        public HttpStandIn(Registered registered, string dir)
        {
            this.registered = registered;
            this.dir = dir;
        }

        public void Start(int port)
        {
            Program.Listen(port, Serve);
        }

        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream stream = client.GetStream();
                    string head = ReadHead(stream);
                    string[] lines = head.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    string target = lines[0].Split(' ')[1];
                    int length = 0;
                    foreach (string line in lines.Skip(1))
                    {
                        int colon = line.IndexOf(':');
                        string name = colon > 0 ? line.Substring(0, colon).Trim().ToLower() : "";
                        string value = colon > 0 ? line.Substring(colon + 1).Trim() : "";
                        if (name == "content-length")
                        {
                            length = int.Parse(value);
                        }
                        if (name == "expect" && value.ToLower() == "100-continue")
                        {
                            byte[] go = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                            stream.Write(go, 0, go.Length);
                        }
                    }
                    // Only Content-Length sizes the body here, so a chunked request body, which
                    // HTTP/1.1 servers must accept, is read as empty.
                    byte[] body = new byte[length];
                    for (int read = 0; read < length;)
                    {
                        int n = stream.Read(body, read, length - read);
                        if (n == 0)
                        {
                            break;
                        }
                        read += n;
                    }
                    string type;
                    byte[] answer = Route(target, Encoding.UTF8.GetString(body), out type);
                    string status = answer == null ? "404 Not Found" : "200 OK";
                    answer = answer ?? new byte[0];
                    byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(header, 0, header.Length);
                    stream.Write(answer, 0, answer.Length);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("http: " + ex.Message);
            }
        }

        private static string ReadHead(Stream stream)
        {
            List<byte> head = new List<byte>();
            while (head.Count < 4 || !(head[head.Count - 4] == '\r' && head[head.Count - 3] == '\n' && head[head.Count - 2] == '\r' && head[head.Count - 1] == '\n'))
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    break;
                }
                head.Add((byte)b);
            }
            return Encoding.ASCII.GetString(head.ToArray());
        }

        private byte[] Route(string target, string body, out string type)
        {
            type = "text/plain; charset=utf-8";
            Uri uri = new Uri(target);
            if (uri.AbsolutePath == new Uri(Net.d).AbsolutePath)
            {
                type = "text/xml; charset=utf-8";
                return Encoding.UTF8.GetBytes(Soap(body));
            }
            if (uri.AbsolutePath == new Uri(Net.u).AbsolutePath)
            {
                type = "application/octet-stream";
                return Encoding.UTF8.GetBytes("Updater placeholder served by the ValdeNo stand-in.\r\n");
            }
            if (uri.AbsolutePath == "/queryapifast.php")
            {
                type = "application/json";
                return Encoding.UTF8.GetBytes(QueryApi(target));
            }
            if (uri.AbsolutePath == "/feedback/Frees.ashx")
            {
                return Encoding.UTF8.GetBytes(Feedback(body));
            }
            return null;
        }

        /// <summary>
        /// Answers a SOAP 1.1 call of the contract Proxy is a client of, by calling DomainService.
        /// </summary>
        private string Soap(string body)
        {
            XmlDocument request = new XmlDocument();
            request.LoadXml(body);
            XmlElement call = (XmlElement)request.GetElementsByTagName("Body", "http://schemas.xmlsoap.org/soap/envelope/")[0].FirstChild;
            string ns = ContractDescription.GetContract(typeof(IDomainService)).Namespace;
            IDomainService service = new DomainService(dir);
            StringBuilder reply = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(reply, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                w.WriteStartElement("s", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement("s", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                w.WriteStartElement(call.LocalName + "Response", ns);
                if (call.LocalName == "AL")
                {
                    new DataContractSerializer(typeof(Admode[]), "ALResult", ns).WriteObject(w, service.AL());
                }
                else
                {
                    string v = call.GetElementsByTagName("v", ns)[0].InnerText;
                    string k = call.GetElementsByTagName("k", ns)[0].InnerText;
                    w.WriteElementString("UResult", ns, service.U(v, k));
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndElement();
            }
            return reply.ToString();
        }

        // The markers buld.Burl puts around the name list and the ending, which
        // DomainWindow.delus passes through unchanged.
        private static readonly string[] Markers = { "78,6B,77,6F,47", "30,6F,82,7E,47", "30,7E,73,77,6F,47" };

        /// <summary>
        /// Undoes buld.Burl (base64 of the text XORed with MyDictionary.pd, its last 32 characters
        /// kaa.m of the rest) and answers the Te JSON that SelfFactory.Start(true) reads.
        /// </summary>
        private string QueryApi(string target)
        {
            // Q is read as a form value, so an unescaped '+' would turn into a space.
            string q = WebUtility.UrlDecode(target.Substring(target.IndexOf("Q=") + 2));
            string xored = Encoding.UTF8.GetString(Convert.FromBase64String(q));
            string key = MyDictionary.pd;
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < xored.Length; i++)
            {
                text.Append((char)(xored[i] ^ key[i % key.Length]));
            }
            string all = text.ToString();
            Te te = new Te();
            if (all.Length < 32 || kaa.m(all.Substring(0, all.Length - 32)) != all.Substring(all.Length - 32))
            {
                te.code = 500;
                te.msg = "check failed";
            }
            else
            {
                int start = all.IndexOf(Markers[0]) + Markers[0].Length;
                int middle = all.IndexOf(Markers[1], start);
                int end = all.IndexOf(Markers[2], middle);
                string names = all.Substring(start, middle - start);
                string suffix = all.Substring(middle + Markers[1].Length, end - middle - Markers[1].Length);
                if (new GetWhois().GetDomainWhoisServer(suffix).Mode == null)
                {
                    te.code = 600;
                    te.msg = "not served";
                }
                else
                {
                    te.code = 200;
                    te.msg = "ok";
                    te.lists = names.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(n => new De { Domain = n, Status = registered.Find(n) != null ? 4 : 2 }).ToArray();
                }
            }
            MemoryStream json = new MemoryStream();
            new DataContractJsonSerializer(typeof(Te)).WriteObject(json, te);
            return Encoding.UTF8.GetString(json.ToArray());
        }

        /// <summary>
        /// Appends the feedback (o, m, t, s) to feedback.log; more than three a day from one s
        /// answer "limit".
        /// </summary>
        private string Feedback(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string> { { "o", "" }, { "m", "" }, { "t", "" }, { "s", "" } };
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    form[pair.Substring(0, eq)] = WebUtility.UrlDecode(pair.Substring(eq + 1));
                }
            }
            string today = form["s"] + "|" + DateTime.Now.ToString("yyyy-MM-dd");
            lock (feedbackToday)
            {
                int count;
                feedbackToday.TryGetValue(today, out count);
                if (count >= 3)
                {
                    return "limit";
                }
                feedbackToday[today] = count + 1;
                File.AppendAllText(Path.Combine(dir, "feedback.log"), string.Format("o={0}\tm={1}\tt={2}\ts={3}\r\n", form["o"], form["m"], form["t"], form["s"]));
            }
            return "success";
        }
    }

    /// <summary>
    /// The service behind the contract Proxy calls: ad lines from ads.txt, the newest version from
    /// version.txt.
    /// </summary>
    class DomainService : IDomainService
    {
        private readonly string dir;

        public DomainService(string dir)
        {
            this.dir = dir;
        }

        public Admode[] AL()
        {
            return File.ReadAllLines(Path.Combine(dir, "ads.txt"))
                .Where(l => l.Contains("\t"))
                .Select(l => new Admode { Text = l.Split('\t')[0], URL = l.Split('\t')[1] }).ToArray();
        }

        public string U(string v, string k)
        {
            return File.ReadAllText(Path.Combine(dir, "version.txt")).Trim();
        }
    }
}
