/*
 * Parses a .work whois reply into a WhoisMode. A "not been registered" reply gives a record marked
 * unregistered, and a reply lacking "Domain Name:" gives null. Otherwise each field is read by its
 * label through GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    /// <summary>
    /// .WORK域名whois服务器查询
    /// </summary>
    class Whois_WORK : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            // Each \r\n is rewritten to Environment.NewLine before the label lookups run.
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            var item = new WhoisMode();

            if (WhoisFieldData.Contains("not been registered"))
            {
                item.RegisStatus = "未注册";
                return item;
            }

            if (WhoisFieldData.Contains("Domain Name:") == false) { return null; }
            var whois = new GetStringData
            {
                StrData = WhoisFieldData
            };

            item.DnsNameServer = whois.StartGetData("Name Server:");
            item.DomainName = whois.StartGetData("Domain Name:");
            // This is set only after the two early returns, so any record reaching this point is
            // marked registered.
            item.RegisStatus = "已经注册";
            item.DomainStatus = whois.StartGetData("Domain Status:");
            item.ExpirationTime = whois.StartGetData("Registry Expiry Date:");
            item.Registrant = whois.StartGetData("Registrant Name:");
            item.RegistrantContactEmail = whois.StartGetData("Registrant Email:");
            item.RegistrantName = whois.StartGetData("Registrant Organization:");
            item.RegistrationTime = whois.StartGetData("Creation Date:");
            item.SponsoringRegistrar = whois.StartGetData("Sponsoring Registrar:");

            return item;
        }


    }
}
