/*
 * Parses replies from the com and net host into a WhoisMode, in the same shape as the other
 * parsers. The not-found marker gives a not-registered record, a reply without the Domain Name
 * label gives null so WhoisFactory retries, and any other reply is read by label. Only the two
 * dates go through StrToDate, so every other field keeps the reply's text as given.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    public class WhoisCOM:WhoisServerMode
    {
        /// <summary>
        /// Reformats a date as yyyy-MM-dd, the day as the reply gives it in its own offset, and
        /// returns the input unchanged when it cannot be parsed.
        /// </summary>
        private string StrToDate(string str)
        {
            string ReData;
            try
            {
                ReData = DateTimeOffset.Parse(str).ToString(@"yyyy-MM-dd");
            }
            catch { ReData = str; }
            return ReData;
        }
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode WD = new WhoisMode();
            // Contains is case-sensitive, so only the exact text No match gives the not-registered
            // result.
            if (WhoisFieldData.Contains("No match"))
            {
                WD.RegisStatus = "未注册";
                return WD;
            }
            if (!WhoisFieldData.Contains("Domain Name:"))
            {
                return null; 
            }
            GetStringData GM = new GetStringData();
            GM.StrData = WhoisFieldData;
            WD.DnsNameServer = GM.StartGetData("Name Server:");
            WD.DomainName = GM.StartGetData("Domain Name:");
            WD.RegisStatus = "已经注册";
            WD.DomainStatus = GM.StartGetData("Domain Status:");
            WD.ExpirationTime = StrToDate(GM.StartGetData("Registry Expiry Date:"));
            WD.Registrant = GM.StartGetData("Registrant Name:");
            // The contact email is taken from the registrar's abuse contact line, not from a
            // registrant line.
            WD.RegistrantContactEmail = GM.StartGetData("Registrar Abuse Contact Email:");
            WD.RegistrantName = GM.StartGetData("Registrant Name:");
            WD.RegistrationTime = StrToDate(GM.StartGetData("Creation Date:"));
            WD.SponsoringRegistrar = GM.StartGetData("Registrar:");
            return WD;
        }
    }
}
