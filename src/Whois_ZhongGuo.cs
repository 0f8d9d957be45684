/*
 * Maps a whois reply written in the registry's own labels to a WhoisMode: "No matching" marks it
 * unregistered, a missing "Domain Name:" gives null, and otherwise fields are read from labels
 * such as "Registration Time:" and "Expiration Time:".
 */
using System;
using System.Linq;

namespace ValdeNo
{
    /// <summary>
    /// Parser for .中国 replies; null means the reply was not recognised and the lookup should be
    /// retried.
    /// </summary>
    public class Whois_ZhongGuo : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode WD = new WhoisMode();
            // This is a case-sensitive prefix of the not-found wording, so any text containing
            // these two words in this case counts as unregistered.
            if (WhoisFieldData.Contains("No matching"))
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
            WD.RegistrationTime = GM.StartGetData("Registration Time:");
            WD.ExpirationTime = GM.StartGetData("Expiration Time:");
            // Registrant and RegistrantName are both filled by the same lookup on "Registrant:".
            WD.Registrant = GM.StartGetData("Registrant:");
            WD.RegistrantContactEmail = GM.StartGetData("Registrant Contact Email:");
            WD.RegistrantName = GM.StartGetData("Registrant:");
            WD.SponsoringRegistrar = GM.StartGetData("Sponsoring Registrar:");
            WD.DnsNameServer = GM.StartGetData("Name Server:");
            return WD;
        }
    }
}
