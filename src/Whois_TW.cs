/*
 * Parses a .tw whois reply into a WhoisMode. Start logs the input, normalizes line breaks, and
 * handles the unregistered and unrecognized cases first. It then reads single-line fields with
 * StartGetData and scans the lines itself to collect name servers and the creation and expiry
 * dates.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    /// <summary>
    /// .TW域名whois服务器查询
    /// </summary>
    public class Whois_TW : WhoisServerMode
    {
        /// <summary>
        /// Joins, with single spaces, the text after RulStr on every trimmed line that starts with
        /// it, and returns an empty string when no line matches.
        /// </summary>
        private string StartGetData(string data, string RulStr)
        {
            string rtnStr = "";
            string[] StrList = data.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var str in StrList)
            {
                if (str.Trim().StartsWith(RulStr))
                {
                    rtnStr += str.Trim().Replace(RulStr, "") + " ";
                }
            }
            return rtnStr.Trim();
        }

        private string StartGetDataLine1(string data, string RulStr)
        {
            string rtnStr = "";
            string[] StrList = data.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var str in StrList)
            {
                if (str.Trim().StartsWith(RulStr))
                {
                    rtnStr += str.Trim().Replace(RulStr, "") + " ";
                }
            }
            return rtnStr.Trim();
        }

        public WhoisMode Start(string WhoisFieldData)
        {
            WriteLog.WriteLogs("====" + WhoisFieldData);
            // Bare line feeds become Environment.NewLine so that the later splits on NewLine see
            // the line breaks.
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            var item = new WhoisMode();

            if (WhoisFieldData.Contains("No Found"))
            {
                item.RegisStatus = "未注册";
                return item;
            }

            if (WhoisFieldData.Contains("Domain Name:") == false) { return null; }


            // The servers are listed on the lines after the label, up to the next blank line.
            item.DnsNameServer = StartGetData(WhoisFieldData, "Domain servers in listed order:");
            bool InServers = false;
            // StringSplitOptions.None keeps blank lines, which this loop needs to find where the
            // server list ends.
            foreach (var str in WhoisFieldData.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
            {
                if (InServers && str.Trim() == "") { break; }
                if (InServers) { item.DnsNameServer = (item.DnsNameServer + " " + str.Trim()).Trim(); }
                // The flag is set after the append check, so the label line itself is not added as
                // a server.
                if (str.Trim().StartsWith("Domain servers in listed order:")) { InServers = true; }
            }
            item.DomainName = StartGetData(WhoisFieldData, "Domain Name:");
            item.RegisStatus = "已经注册";
            item.DomainStatus = StartGetData(WhoisFieldData, "Domain Status:");

            item.ExpirationTime = "";

            foreach (var str in WhoisFieldData.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The lowercase compare matches any capitalization of the label, and when several
                // lines match, the last one that splits into five words wins.
                if (str.Trim().ToLower().StartsWith("record expires on"))
                {
                    WriteLog.WriteLogs(str.Trim());
                    string[] StrA = str.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    WriteLog.WriteLogs(string.Join(",", StrA));
                    // Only a five-word line is used: for "Record expires on D X" the tokens are
                    // Record, expires, on, D, X, and StrA[3] is D. Any other word count leaves the
                    // field empty.
                    if (StrA.Length == 5)
                    {
                        item.ExpirationTime = StrA[3];
                    }
                }
            }



            item.RegistrationTime = "";

            foreach (var str in WhoisFieldData.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
            {

                if (str.Trim().ToLower().StartsWith("record created on"))
                {
                    string[] StrA = str.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (StrA.Length == 5)
                    {
                        item.RegistrationTime = StrA[3];
                    }

                }
            }

            return item;
        }

    }
}
