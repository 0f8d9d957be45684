/*
 * Sends one whois query to TCP port 43 and returns the reply as text. The domain plus CRLF goes
 * out, and the reply is read until the server closes, then decoded as UTF-8 and trimmed. Failures
 * come back as message text rather than exceptions, so the parser finds no expected label and
 * returns null.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Pipes;
using System.Net.Sockets;

namespace ValdeNo
{
    public class WhoisConnect
    {
        public string ActionConnect(string Server, string Domain)
        {
            return TcpWhoIs(Server, Domain + "\r\n");
        }
        private string TcpWhoIs(string Server,string Domain)
        {
            TcpClient tcpc = new TcpClient();
            // Each blocking step is capped at 1000 ms, so a silent host ends as an exception
            // message.
            tcpc.ReceiveTimeout = 1000;
            tcpc.SendTimeout = 1000;
            string whoisstr="String Error";
            try
            {
                tcpc.Connect(Server, 43);
            }
            catch (Exception ex)
            {
                whoisstr="Connect Error "+ex.Message.Trim(); 
            }
            try
            {
                byte[] outbytes = Encoding.ASCII.GetBytes(Domain.ToCharArray());
                Stream s = tcpc.GetStream();
                s.ReadTimeout = 1000;
                s.WriteTimeout = 1000;
                s.Write(outbytes, 0, Domain.Length);
                StreamReader sr = new StreamReader(s, Encoding.UTF8);
                whoisstr = sr.ReadToEnd().Trim();
                s.Close();
                s.Dispose();
                sr.Close();
                sr.Dispose();
            }
            catch (Exception ex)
            {
                whoisstr = ex.Message;
            }
            finally
            {
                tcpc.Close();
            }
            return whoisstr;
        }
    }
}
