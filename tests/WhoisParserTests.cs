/*
 * Checks the whois parsing layer without any network. A table gives each ending with its expected
 * parser class and typical reply wording. One theory checks, for each row, that GetWhois maps the
 * ending to that parser and that the parser reads a not-found reply, a connection error and a
 * registered reply. Other tests cover an unmapped ending, merging name-server lines and keeping
 * UTC dates on their day.
 */
using System;
using Xunit;

// The tests share the program's statics (DataSource.items, DataSource.DomainKeyID, the Sys_Func
// counters), so none of them runs in parallel with another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValdeNo.Tests
{
    public class WhoisParserTests
    {
        // ending, the parser GetWhois must give it, the registry's not-found reply, the label of
        // the domain line and the label of the expiry line in its registered reply.
        public static readonly object[][] Registries =
        {
            new object[] { "cx", "Whois_CX", "No Object Found", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "cn", "WhoisCN", "No matching record.", "Domain Name:", "Expiration Time:" },
            new object[] { "cc", "Whois_CC", "No match for \"EXAMPLE.CC\".", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "com", "WhoisCOM", "No match for \"EXAMPLE.COM\".", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "hk", "Whois_HK", "The domain has not been registered.", "Domain Name:", "Expiry Date:" },
            new object[] { "biz", "Whois_Biz", "Not found: example.biz", "Domain Name:", "Domain Expiration Date:" },
            new object[] { "club", "Whois_CLUB", "No Domain exists for example.club", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "cm", "Whois_CM", "No Object Found", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "gg", "Whois_GG", "NOT FOUND", "Domain:", "Registry Expiry Date:" },
            new object[] { "red", "Whois_Black", "NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "icu", "Whois_ICU", "The queried object does not exist: DOMAIN NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "tw", "Whois_TW", "No Found", "Domain Name:", "Record expires on" },
            new object[] { "work", "Whois_WORK", "This domain has not been registered.", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "shop", "Whois_SHOP", "DOMAIN NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "vip", "Whois_Vip", "Domain not found.", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "中国", "Whois_ZhongGuo", "No matching record.", "Domain Name:", "Expiration Time:" },
            new object[] { "tv", "Whois_TV", "No match for \"EXAMPLE.TV\".", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "xyz", "Whois_XYZ", "DOMAIN NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "top", "Whois_Wang", "The queried object does not exist: DOMAIN NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "in", "Whois_IN", "NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "mobi", "Whois_Mobi", "NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "me", "Whois_ME", "NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "pro", "Whois_PRO", "NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "name", "Whois_NAME", "No match for \"EXAMPLE.NAME\".", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "tm", "Whois_TM", "Domain example.tm is available for purchase", "Domain :", "Expiry :" },
            new object[] { "org", "Whois_ORG", "NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "la", "Whois_LA", "DOMAIN NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "site", "Whois_love", "DOMAIN NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "pw", "Whois_PW", "DOMAIN NOT FOUND", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "link", "Whois_LINK", "No whois information found.", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "win", "Whois_WIN", "No Data Found", "Domain Name:", "Registry Expiry Date:" },
            new object[] { "live", "Whois_LIVE", "Domain not found.", "Domain Name:", "Registry Expiry Date:" },
        };

        [Theory]
        [MemberData(nameof(Registries))]
        public void EachEndingReachesAParserThatReadsItsRegistry(string ending, string parser, string notFound, string domainLabel, string expiryLabel)
        {
            GetWhoisServer server = new GetWhois().GetDomainWhoisServer(ending);
            Assert.Equal(parser, server.Mode.GetType().Name);

            // The not-found wording is followed by the footer line that real replies end with, and
            // it must still read as not registered.
            Assert.Equal("未注册", server.Mode.Start(notFound + "\r\n\r\n>>> Last update of WHOIS database <<<").RegisStatus);
            // Connection-error text is expected to give no result at all.
            Assert.Null(server.Mode.Start("Connect Error No such host is known"));

            // The .tw expiry line carries a format note after the date, for example "Record
            // expires on 2030-06-15 (YYYY-MM-DD)". Only "2030-06-15" is expected back.
            string expiry = expiryLabel == "Record expires on" ? "Record expires on 2030-06-15 (YYYY-MM-DD)" : expiryLabel + " 2030-06-15";
            // A minimal registered reply built with \r\n line breaks, using this registry's own
            // labels.
            string registered = string.Join("\r\n", domainLabel + " example." + ending, "Domain Status: ok", "Creation Date: 2001-02-03", expiry, "Name Server: ns1.example.net", "Name Server: ns2.example.net");
            WhoisMode result = server.Mode.Start(registered);
            Assert.Equal("已经注册", result.RegisStatus);
            Assert.Equal("example." + ending, result.DomainName);
            Assert.Equal("2030-06-15", result.ExpirationTime);
        }

        [Fact]
        public void AnUnmappedEndingIsReportedUnsupportedWithoutAConnection()
        {
            // An unmapped ending gets 暂不支持 from WhoisFactory without any server being contacted.
            WhoisMode result = new WhoisFactory { Domain = "example.zzz" }.StartDo();
            Assert.Equal("暂不支持", result.RegisStatus);
            // Ending lookup is case-sensitive: "COM" finds no parser, although "com" does.
            Assert.Null(new GetWhois().GetDomainWhoisServer("COM").Mode);
        }

        [Fact]
        public void SeveralNameServerLinesBecomeOneField()
        {
            // Uses \n-only line breaks. Repeated Name Server lines are joined with single spaces,
            // and the abuse email fills RegistrantContactEmail.
            WhoisMode result = new WhoisCOM().Start("Domain Name: EXAMPLE.COM\nRegistrar: Example Registrar, Inc.\nName Server: NS1.EXAMPLE.NET\nName Server: NS2.EXAMPLE.NET\nRegistrar Abuse Contact Email: abuse@example.net");
            Assert.Equal("NS1.EXAMPLE.NET NS2.EXAMPLE.NET", result.DnsNameServer);
            Assert.Equal("Example Registrar, Inc.", result.SponsoringRegistrar);
            Assert.Equal("abuse@example.net", result.RegistrantContactEmail);

            // .tw lists its servers on the lines under the label, up to a blank line.
            result = new Whois_TW().Start("Domain Name: example.tw\r\n   Domain servers in listed order:\r\n      ns1.example.tw\r\n      ns2.example.tw\r\n\r\nRegistration Service Provider: Example");
            Assert.Equal("ns1.example.tw ns2.example.tw", result.DnsNameServer);
        }

        [Fact]
        public void ADateGivenInUtcKeepsItsDayInAZoneBehindUtc()
        {
            // Saves TZ, switches to New York and clears TimeZoneInfo's cache so the local zone is
            // read again.
            string zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            TimeZoneInfo.ClearCachedData();
            try
            {
                // 1995-08-14T02:00:00Z is 22:00 on 13 August in New York (UTC−4 in summer). A
                // conversion to local time would show the 13th, but the test expects the 14th.
                WhoisMode result = new WhoisCOM().Start("Domain Name: EXAMPLE.COM\nCreation Date: 1995-08-14T02:00:00Z\nRegistry Expiry Date: 2031-08-13T02:00:00Z");
                Assert.Equal("1995-08-14", result.RegistrationTime);
                Assert.Equal("2031-08-13", result.ExpirationTime);
            }
            finally
            {
                // Restores TZ, which is removed again if it was unset, and clears the cache so
                // later tests use the original zone.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }
    }
}
