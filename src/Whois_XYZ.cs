/*
 * Interprets a whois reply as a WhoisMode: a "DOMAIN NOT FOUND" reply becomes a record carrying
 * only the unregistered status, a reply without "Domain Name:" becomes null, and a matched reply
 * has each field taken by a label lookup.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    /// <summary>
    /// Parser for .xyz replies; null means the reply was not recognised and the lookup should be
    /// retried.
    /// </summary>
    internal class Whois_XYZ : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            // Line feeds are normalised before the phrase tests, so both the tests and the label
            // lookups work on the same text.
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode WD = new WhoisMode();
            if (WhoisFieldData.Contains("DOMAIN NOT FOUND"))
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
            WD.DomainName = GM.StartGetData("Domain Name:");
            WD.RegisStatus = "已经注册";
            WD.DomainStatus = GM.StartGetData("Domain Status:");
            WD.RegistrationTime = GM.StartGetData("Creation Date:");
            WD.ExpirationTime = GM.StartGetData("Registry Expiry Date:");
            WD.Registrant = GM.StartGetData("Registrant Organization:");
            WD.RegistrantContactEmail = GM.StartGetData("Registrant Email:");
            WD.RegistrantName = GM.StartGetData("Registrant Name:");
            WD.SponsoringRegistrar = GM.StartGetData("Registrar:");
            // DnsNameServer gets whatever one StartGetData call returns for "Name Server:", even
            // when the reply lists several name servers.
            WD.DnsNameServer = GM.StartGetData("Name Server:");
            return WD;
        }
    }
}
