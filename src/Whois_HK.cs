/*
 * Parses a hk or 香港 whois reply into a WhoisMode. Two markers are tested in turn: not been
 * registered gives the not-registered status, then not available for registration gives the
 * reserved status. A reply with neither marker and no Domain Name label gives null, so
 * WhoisFactory retries.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    internal class Whois_HK : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode WD = new WhoisMode();
            if (WhoisFieldData.Contains("not been registered"))
            {
                WD.RegisStatus = "未注册";
                return WD;
            }
            // This test runs after the not-registered marker, so a reply holding both phrases is
            // reported as not registered.
            if (WhoisFieldData.Contains("not available for registration"))
            {
                WD.RegisStatus = "保留";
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
            WD.ExpirationTime = GM.StartGetData("Expiry Date:");
            WD.Registrant = GM.StartGetData("Holder English Name (It should be the same as your legal name on your HKID card or other relevant documents):");
            WD.RegistrantContactEmail = GM.StartGetData("Registrant Contact Email:");
            // RegistrantName comes from the Given Name label, not from the holder line used for
            // Registrant.
            WD.RegistrantName=GM.StartGetData("Given Name:");
            WD.RegistrationTime = GM.StartGetData("Domain Name Commencement Date:");
            WD.SponsoringRegistrar = GM.StartGetData("Sponsoring Registrar:");
            return WD;
        }
    }
}
