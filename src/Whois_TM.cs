using System;
using System.Linq;

namespace ValdeNo
{
    /// <summary>
    /// Parser for .tm and .商标 replies; null means the reply was not recognised and the lookup should be
    /// retried.
    /// </summary>
    internal class Whois_TM : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode WD = new WhoisMode();
            // The not-found check runs first, because that reply has no "Domain :" line.
            if (WhoisFieldData.Contains("is available for purchase"))
            {
                WD.RegisStatus = "未注册";
                return WD;
            }
            if (!WhoisFieldData.Contains("Domain :"))
            {
                return null;
            }
            GetStringData GM = new GetStringData();
            GM.StrData = WhoisFieldData;
            WD.DomainName = GM.StartGetData("Domain :");
            WD.RegisStatus = "已经注册";
            WD.DomainStatus = GM.StartGetData("Status :");
            WD.RegistrationTime = GM.StartGetData("Registered :");
            WD.ExpirationTime = GM.StartGetData("Expiry :");
            // The registry writes "Label :" with a space before the colon.
            WD.Registrant = GM.StartGetData("Owner OrgName :");
            WD.RegistrantContactEmail = GM.StartGetData("Owner Email :");
            WD.RegistrantName = GM.StartGetData("Owner Name :");
            WD.SponsoringRegistrar = GM.StartGetData("Registrar :");
            WD.DnsNameServer = GM.StartGetData("Name Server :");
            return WD;
        }
    }
}
