/*
 * Maps a domain suffix to the whois host that answers for it and to the parser object that reads
 * that host's reply, and returns both together in a GetWhoisServer. WhoisFactory passes in the
 * text after the last dot of the domain as typed, before any IDN conversion, so Unicode suffixes
 * such as 中国 and 香港 are matched here in their own script. Every supported suffix gets a new parser
 * instance on each call, so queries share no parser state. A suffix with no case gets a
 * placeholder host and a null Mode, which the caller treats as unsupported.
 */
using System.Security.Cryptography;

namespace ValdeNo
{
    public class GetWhois
    {
        public GetWhoisServer GetDomainWhoisServer(string Suffix)
        {
            GetWhoisServer GWS = new GetWhoisServer();
            // The switch uses exact, case-sensitive string equality, so "COM" or "Com" falls
            // through to the default branch; suffixes must arrive in lower-case ASCII or in the
            // exact Unicode forms listed.
            switch (Suffix)
            {
                case "shop":
                    GWS.WhoisServer = "whois.nic.shop";
                    GWS.Mode = new Whois_SHOP();
                    break;
                case "cx":
                    GWS.WhoisServer = "whois.nic.cx";
                    GWS.Mode = new Whois_CX();
                    break;
                case "vip":
                    GWS.WhoisServer = "whois.nic.vip";
                    GWS.Mode = new Whois_Vip();
                    break;
                // 中国 and cn are separate cases with different hosts and parsers, so each suffix is
                // looked up only against its own host.
                case "中国":
                    GWS.WhoisServer = "cwhois.cnnic.cn";
                    GWS.Mode = new Whois_ZhongGuo();
                    break;
                case "cn":
                    GWS.WhoisServer = "whois2.cnnic.cn";
                    GWS.Mode = new WhoisCN();
                    break;
                case "cc":
                    GWS.WhoisServer = "ccwhois.verisign-grs.com";
                    GWS.Mode = new Whois_CC();
                    break;
                // Stacked case labels share one branch: com and net query the same host and are
                // both read by the WhoisCOM parser.
                case "com":
                case "net":
                    GWS.WhoisServer = "whois.verisign-grs.com";
                    GWS.Mode = new WhoisCOM();
                    break;
                case "tv":
                    GWS.WhoisServer = "tvwhois.verisign-grs.com";
                    GWS.Mode = new Whois_TV();
                    break;
                case "hk":
                case "香港":
                    GWS.WhoisServer = "whois.hkirc.hk";
                    GWS.Mode = new Whois_HK();
                    break;
                case "xyz":
                    GWS.WhoisServer = "whois.nic.xyz";
                    GWS.Mode = new Whois_XYZ();
                    break;
                case "top":
                case "wang":
                case "ren":
                    // The host is built from the suffix itself, so top, wang and ren each query
                    // their own whois.nic host (top gives whois.nic.top) while sharing the
                    // Whois_Wang parser.
                    GWS.WhoisServer = "whois.nic."+Suffix;
                    GWS.Mode = new Whois_Wang();
                    break;
                case "in":
                    GWS.WhoisServer = "whois.inregistry.net";
                    GWS.Mode = new Whois_IN();
                    break;
                case "mobi":
                    GWS.WhoisServer = "whois.dotmobiregistry.net";
                    GWS.Mode = new Whois_Mobi();
                    break;

                case "biz":
                    GWS.WhoisServer = "whois.biz";
                    GWS.Mode = new Whois_Biz();
                    break;

                case "me":
                    GWS.WhoisServer = "whois.nic.me";
                    GWS.Mode = new Whois_ME();
                    break;

                case "club":
                    GWS.WhoisServer = "whois.nic.club";
                    GWS.Mode = new Whois_CLUB();
                    break;

                case "pro":
                    GWS.WhoisServer = "whois.registrypro.pro";
                    GWS.Mode = new Whois_PRO();
                    break;

                case "name":
                    GWS.WhoisServer = "whois.nic.name";
                    GWS.Mode = new Whois_NAME();
                    break;

                case "tm":
                // The Unicode suffix 商标 shares the tm host and parser, and WhoisFactory sends that
                // host the ASCII form of the full name.
                case "商标":
                    GWS.WhoisServer = "whois.nic.tm";
                    GWS.Mode = new Whois_TM();
                    break;

                case "org":
                    GWS.WhoisServer = "whois.publicinterestregistry.net";
                    GWS.Mode = new Whois_ORG();
                    break;

                case "la":
                    GWS.WhoisServer = "whois.nic.la";
                    GWS.Mode = new Whois_LA();
                    break;

                // These four suffixes share one fixed host rather than a host built from the
                // suffix.
                case "site":
                case "ink":
                case "online":
                case "love":
                    GWS.WhoisServer = "whois.centralnic.com";
                    GWS.Mode = new Whois_love();
                    break;

                case "cm":
                    GWS.WhoisServer = "whois.netcom.cm";
                    GWS.Mode = new Whois_CM();
                    break;

                case "gg":
                    GWS.WhoisServer = "whois.gg";
                    GWS.Mode = new Whois_GG();
                    break;

                case "host":
                case "press":
                case "space":
                case "website":
                case "pw":
                    // This uses the same per-suffix pattern as above: space gives whois.nic.space,
                    // and Whois_PW reads all five suffixes.
                    GWS.WhoisServer = "whois.nic."+Suffix;
                    GWS.Mode = new Whois_PW();
                    break;

                // These eleven suffixes share one fixed host and the Whois_Black parser.
                case "black":
                case "blue":
                case "pink":
                case "red":
                case "kim":
                case "green":
                case "lgbt":
                case "lotto":
                case "meet":
                case "organic":
                case "shiksha":
                    GWS.WhoisServer = "whois.afilias.net";
                    GWS.Mode = new Whois_Black();
                    break;

                case "link":
                    GWS.WhoisServer = "whois.uniregistry.net";
                    GWS.Mode = new Whois_LINK();
                    break;
                case "fans":
                case "loan":
                case "bid":
                case "date":
                case "win":
                    // The suffix is appended again, so loan gives whois.nic.loan, and Whois_WIN
                    // reads all five suffixes.
                    GWS.WhoisServer = "whois.nic."+Suffix;
                    GWS.Mode = new Whois_WIN();
                    break;
                case "live":
                    GWS.WhoisServer = "whois.rightside.co";
                    GWS.Mode = new Whois_LIVE();
                    break;
                case "icu":
                    GWS.WhoisServer = "whois.nic.icu";
                    GWS.Mode = new Whois_ICU();
                    break;
                case "tw":
                    GWS.WhoisServer = "whois.twnic.net.tw";
                    GWS.Mode = new Whois_TW();
                    break;
                case "work":
                    GWS.WhoisServer = "whois.nic.work";
                    GWS.Mode = new Whois_WORK();
                    break;
                default:
                    // WhoisFactory checks Mode for null and returns an unsupported status before
                    // opening any connection, so this host name is not contacted there.
                    GWS.WhoisServer = "whois.Server.Err";
                    GWS.Mode = null;
                    break;
            }
            return GWS;
        }

    }
}
