/*
 * Parses a gg whois reply into a WhoisMode. NOT FOUND gives a not-registered record. A reply
 * counts only if it carries the shorter Domain: label, which this parser uses in place of Domain
 * Name:, and without that label null is returned so WhoisFactory retries.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    internal class Whois_GG : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode WD = new WhoisMode();
            if (WhoisFieldData.Contains("NOT FOUND"))
            {
                WD.RegisStatus = "未注册";
                return WD;
            }
            if (!WhoisFieldData.Contains("Domain:"))
            {
                return null;
            }
            GetStringData GM = new GetStringData();
            GM.StrData = WhoisFieldData;
            WD.DomainName = GM.StartGetData("Domain:");
            WD.RegisStatus = "已经注册";
            WD.DomainStatus = GM.StartGetData("Status:");
            WD.RegistrationTime = GM.StartGetData("Creation Date:");
            WD.ExpirationTime = GM.StartGetData("Registry Expiry Date:");
            WD.Registrant = GM.StartGetData("Registrant:");
            WD.RegistrantContactEmail = GM.StartGetData("Registrant Email:");
            WD.RegistrantName = GM.StartGetData("Admin Name:");
            // The sponsoring registrar is read from the plain Registrar label.
            WD.SponsoringRegistrar = GM.StartGetData("Registrar:");
            WD.DnsNameServer = GM.StartGetData("Name Server:");
            return WD;
        }
    }
}
