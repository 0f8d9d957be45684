/*
 * Parses the raw text a .icu whois server returns into a WhoisMode. A not-found marker yields a
 * record holding only the unregistered status, and text without a "Domain Name:" label yields
 * null. Otherwise each field is looked up by its label through a GetStringData wrapper around the
 * normalized text.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    /// <summary>
    /// .icu域名whois服务器查询
    /// </summary>
    public class Whois_ICU : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            var item = new WhoisMode();

            // This check runs before the label check, so a not-found reply never returns null.
            if (WhoisFieldData.Contains("DOMAIN NOT FOUND"))
            {
                item.RegisStatus = "未注册";
                return item;
            }

            // Null signals to the caller that the reply matched neither known form.
            if (WhoisFieldData.Contains("Domain Name:") == false) { return null; }
            var whois = new GetStringData
            {
                StrData = WhoisFieldData
            };

            item.DnsNameServer = whois.StartGetData("Name Server:");
            item.DomainName = whois.StartGetData("Domain Name:");
            item.RegisStatus = "已经注册";
            item.DomainStatus = whois.StartGetData("Domain Status:");
            item.ExpirationTime = whois.StartGetData("Registry Expiry Date:");
            item.Registrant = whois.StartGetData("Registrant Organization:");
            item.RegistrantContactEmail = whois.StartGetData("Registrant Email:");
            item.RegistrantName = whois.StartGetData("Registrant Organization:");
            item.RegistrationTime = whois.StartGetData("Creation Date:");
            item.SponsoringRegistrar = whois.StartGetData("Sponsoring Registrar:");

            return item;
        }
    }
}
