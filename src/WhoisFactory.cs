/*
 * Runs one domain's lookup. It picks the host and parser from the last label, queries the host
 * with the IDN-mapped ASCII form, and lets the parser decide whether the reply counts. A null
 * parse is retried up to ConnectNumber times, with a pause between attempts.
 */
using System;
using System.Globalization;

namespace ValdeNo
{
    public class WhoisFactory
    {
        public int ConnectNumber
        {
            get { return _Number; }
            set { _Number = value; }
        }
        public string Domain { get; set; }
        private int _Number = 5;
        private string GetSuffix(string Domain)
        {
            // Takes the text after the last dot, so a.example.com gives com; with no dot,
            // LastIndexOf is -1 and the whole string is returned.
            return Domain.Substring(Domain.LastIndexOf(".") + 1);
        }
        private string GetDomainIdnMapping(string Domain)
        {
            System.Globalization.IdnMapping IM = new IdnMapping();
            return IM.GetAscii(Domain);
        }
        public WhoisMode StartDo()
        {
            if (string.IsNullOrEmpty(Domain)) { return null; }
            WhoisMode WMD = new WhoisMode();
            GetWhois GW = new GetWhois();
            GetWhoisServer GWS = GW.GetDomainWhoisServer(GetSuffix(Domain));
            if (GWS.Mode == null)
            {
                WMD.RegisStatus = "暂不支持";
                return WMD;
            }
            string WhoisData="";
            // If every attempt parses to null, null is returned. If ConnectNumber is zero or less,
            // the loop never runs and the empty record is returned.
            for (int i = 0; i < _Number;i++)
            {
                if (Sys_Func.StopQueryDomain) { throw new Exception("Thread Exit!"); }
                WhoisConnect TQC = new WhoisConnect();
                WhoisData = TQC.ActionConnect(GWS.WhoisServer, GetDomainIdnMapping(Domain));
                WMD = GWS.Mode.Start(WhoisData);
                if (WMD != null) 
                { 
                    break; 
                }
                System.Threading.Thread.Sleep(Sys_Func.AddSearchTimeSecond);
            }
            return WMD;
        }
    }
}
