/*
 * Runs the whois lookup job against the whois server in stubs, and the per-ending parsers against
 * fixed reply text. Rows sets up the shared DataSource and Sys_Func state as Start_Click does.
 * Search then starts the job and waits by polling WhoisModeGetSerinfoProg, and the facts read back
 * the rows and counters.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Xunit;

namespace ValdeNo.Tests
{
    /// <summary>
    /// The lookup job runs against the stand-in whois server in stubs/ and its hosts lines.
    /// </summary>
    public class WhoisLookupTests
    {
        /// <summary>
        /// What the query tab's Start sets up, as DataSource.GetDataSource does for the name list.
        /// </summary>
        private static void Rows(params string[] names)
        {
            DataSource.items = new ObservableCollection<WhoisMode>(names.Select(n => new WhoisMode { DomainName = n }));
            // Maps each lower-cased name to its row index, e.g. 'Example.com' at index 0 gives
            // 'example.com' → 0.
            DataSource.DomainKeyID = names.Select((n, i) => new { n, i }).ToDictionary(p => p.n.ToLower(), p => p.i);
            Sys_Func.RegedDomain = Sys_Func.NoRegDomain = Sys_Func.SearchLose = Sys_Func.WhoisModeGetSerinfoProg = 0;
            Sys_Func.StopQueryDomain = false;
        }

        private static void Search(params string[] names)
        {
            // The target is the current progress plus the names sent, so a second Search waits
            // only for its own names; polling every 20 ms stops after 60 seconds, so a stuck job
            // fails the asserts rather than hanging.
            int done = Sys_Func.WhoisModeGetSerinfoProg + names.Length;
            new WhoisThreadsMain().ConnWhoisServerSerchThread(new HashSet<string>(names));
            Stopwatch clock = Stopwatch.StartNew();
            while (Sys_Func.WhoisModeGetSerinfoProg < done && clock.Elapsed.TotalSeconds < 60) Thread.Sleep(20);
        }

        private static WhoisMode Row(string name)
        {
            return DataSource.items.Single(w => w.DomainName == name);
        }

        [Fact]
        public void LookupFillsEachRowAndMovesTheCounters()
        {
            string[] names = { "example.com", "free-name.com", "例子.中国", "example.tm", "free-name.xyz", "example.zz", "a_b.com", "例子.com" };
            Rows(names);

            Search(names);

            // example.zz has no entry in GetWhois and gives 暂不支持; a_b.com is rejected by the
            // server's character check and gives 查询失败. The counts 4, 2 and 1 add to 7 while
            // progress reaches 8, so 暂不支持 adds to progress only.
            Assert.Equal(new[] { "已经注册", "未注册", "已经注册", "已经注册", "未注册", "暂不支持", "查询失败", "已经注册" }, names.Select(n => Row(n).RegisStatus));
            Assert.Equal(4, Sys_Func.RegedDomain);
            Assert.Equal(2, Sys_Func.NoRegDomain);
            Assert.Equal(1, Sys_Func.SearchLose);
            Assert.Equal(8, Sys_Func.WhoisModeGetSerinfoProg);
            WhoisMode com = Row("example.com");
            Assert.Equal(new[] { "clientTransferProhibited", "2015-03-02", "2027-03-02", "Example Registrar Inc.", "Example Holdings", "admin@example.com" },
                new[] { com.DomainStatus, com.RegistrationTime, com.ExpirationTime, com.SponsoringRegistrar, com.Registrant, com.RegistrantContactEmail });
            Assert.Equal("李四", Row("例子.中国").Registrant);
            Assert.Equal("Example TM Owner", Row("example.tm").Registrant);
        }

        [Fact]
        public void RecheckCountsARepeatedFailureOnceAndMovesALaterSuccessOutOfTheFailures()
        {
            Rows("a_b.com", "example.org");
            Search("a_b.com");
            // This marks a failure by hand, as a failed first pass would; the second pass moves
            // example.org out, and a_b.com failing again leaves SearchLose at 1, not 2.
            Row("example.org").RegisStatus = "查询失败";
            Sys_Func.SearchLose++;

            Search("a_b.com", "example.org");

            Assert.Equal("查询失败", Row("a_b.com").RegisStatus);
            Assert.Equal("已经注册", Row("example.org").RegisStatus);
            Assert.Equal(1, Sys_Func.SearchLose);
            Assert.Equal(1, Sys_Func.RegedDomain);
        }

        [Theory]
        [InlineData("cn", "No matching record.")]
        [InlineData("中国", "No matching record.")]
        [InlineData("com", "No match for \"X.COM\".")]
        [InlineData("cc", "No match for \"X.CC\".")]
        [InlineData("tv", "NO MATCH FOR x.tv")]
        [InlineData("hk", "The domain has not been registered.")]
        [InlineData("xyz", "DOMAIN NOT FOUND")]
        [InlineData("top", "No match for x.top")]
        [InlineData("in", "NOT FOUND")]
        [InlineData("mobi", "Not Found")]
        [InlineData("biz", "Not found: x.biz")]
        [InlineData("me", "NOT FOUND")]
        [InlineData("club", "No Domain exists for x.club")]
        [InlineData("pro", "NOT FOUND")]
        [InlineData("pro", "x.pro is available for registration")]
        [InlineData("name", "No match for x.name")]
        [InlineData("tm", "x.tm IS AVAILABLE FOR PURCHASE")]
        [InlineData("org", "NOT FOUND")]
        [InlineData("la", "DOMAIN NOT FOUND")]
        [InlineData("love", "NOT FOUND")]
        [InlineData("cm", "No Object Found")]
        [InlineData("gg", "NOT FOUND")]
        [InlineData("pw", "No match for x.pw")]
        [InlineData("black", "NOT FOUND")]
        [InlineData("link", "x.link is available for registration")]
        [InlineData("win", "No Domain exists for x.win")]
        [InlineData("live", "Domain not found")]
        [InlineData("cx", "No Object Found")]
        [InlineData("vip", "x.vip does not exist")]
        public void EachParserReadsItsNotRegisteredPhraseAndNothingFromAReplyThatDoesNotRead(string ending, string reply)
        {
            // The phrases differ in case and wording, such as tv's NO MATCH FOR and mobi's Not
            // Found, and pro is tried with two. Each must give 未注册, while a connection error,
            // which matches no phrase or label, must give null.
            WhoisServerMode parser = new GetWhois().GetDomainWhoisServer(ending).Mode;

            Assert.Equal("未注册", parser.Start(reply).RegisStatus);
            Assert.Null(parser.Start("Connect Error No such host is known"));
        }

        [Theory]
        [InlineData("hk", "x.hk is not available for registration", "保留")]
        [InlineData("中国", "x.中国 can not be registered", "保留")]
        [InlineData("mobi", "x.mobi can not be registered", "保留")]
        [InlineData("name", "Not available", "保留")]
        [InlineData("tm", "x.tm is reserved", "保留")]
        [InlineData("wang", "该域名禁止注册", "该域名禁止注册")]
        [InlineData("wang", "不能通过联机方式申请", "被保留")]
        [InlineData("xyz", "Query rate of 100 per minute exceeded", "查询失败")]
        [InlineData("org", "WHOIS LIMIT EXCEEDED", "查询失败")]
        public void ReservedAndRateLimitPhrasesGiveTheirOwnStatus(string ending, string reply, string status)
        {
            // Reserved phrases give 保留, except .wang's two texts, and rate-limit replies give 查询失败
            // rather than 未注册 or null.
            Assert.Equal(status, new GetWhois().GetDomainWhoisServer(ending).Mode.Start(reply).RegisStatus);
        }

        [Fact]
        public void ParsersReadTheirFieldsUnderTheirOwnLabels()
        {
            // COM reads Registrar, not Sponsoring Registrar, and keeps only the date of
            // 2015-03-02T10:00:00, while the non-date expiry 'soon' is kept as given.
            WhoisMode com = new GetWhois().GetDomainWhoisServer("com").Mode.Start(
                "Domain Name: X.COM\nRegistrar: R\nDomain Status: ok\nCreation Date: 2015-03-02T10:00:00\nExpiration Date: soon\n");
            Assert.Equal(new[] { "X.COM", "已经注册", "ok", "2015-03-02", "soon", "R" },
                new[] { com.DomainName, com.RegisStatus, com.DomainStatus, com.RegistrationTime, com.ExpirationTime, com.SponsoringRegistrar });

            Assert.Equal(": ok", new GetWhois().GetDomainWhoisServer("vip").Mode.Start("Domain Name: x.vip\r\nDomain Status: ok\r\n").DomainStatus);

            // tm labels are space-padded, as in 'NS 1   :', and NS 1 and NS 2 are joined into
            // 'a.ns b.ns'.
            WhoisMode tm = new GetWhois().GetDomainWhoisServer("tm").Mode.Start("Domain : x.tm\nNS 1   : a.ns\nNS 2   : b.ns\nOwner  : O\nAll rights reserved.\n");
            Assert.Equal(new[] { "x.tm", "a.ns b.ns", "O" }, new[] { tm.DomainName, tm.DnsNameServer, tm.Registrant });

            WhoisMode mobi = new GetWhois().GetDomainWhoisServer("mobi").Mode.Start("Domain Name: x.mobi\r\nSponsoring Registrar: R\r\nRegistrant Organization: Org\r\n");
            Assert.Equal("R", mobi.SponsoringRegistrar);

            // Lines ended by CR alone still parse; Registrant Organization goes to Registrant and
            // Registrant Name to RegistrantName.
            WhoisMode love = new GetWhois().GetDomainWhoisServer("love").Mode.Start("Domain Name: x.love\rRegistrant Organization: Org\rRegistrant Name: Person\r");
            Assert.Equal(new[] { "x.love", "Org", "Person" }, new[] { love.DomainName, love.Registrant, love.RegistrantName });
        }

        [Fact]
        public void GetStringDataTakesTheRestOfTheFirstLineWithTheLabel()
        {
            GetStringData data = new GetStringData { StrData = "Domain Status:  hold \r\nStatus: second\nName Server: ns1\rName Server: ns2" };

            // Labels match anywhere, so 'Status:' first hits the tail of 'Domain Status:' and
            // gives 'hold', and a leading '\n' is needed to reach the later line; a lone CR also
            // ends a value.
            Assert.Equal("hold", data.StartGetData("Status:"));
            Assert.Equal("second", data.StartGetData("\nStatus:"));
            Assert.Equal("ns1", data.StartGetData("Name Server:"));
            Assert.Equal(string.Empty, data.StartGetData("Registrar:"));
            Assert.Equal("ns2", new GetStringData { StrData = "Name Server: ns2" }.StartGetData("Name Server:"));
        }

        [Fact]
        public void GetWhoisMapsEachEndingToItsServerAndParser()
        {
            Func<string, string> served = ending =>
            {
                GetWhoisServer server = new GetWhois().GetDomainWhoisServer(ending);
                return server.WhoisServer + " " + (server.Mode == null ? "null" : server.Mode.GetType().Name);
            };
            Assert.Equal("whois2.cnnic.cn WhoisCN", served("cn"));
            Assert.Equal("cwhois.cnnic.cn Whois_ZhongGuo", served("中国"));
            Assert.Equal("whois.verisign-grs.com WhoisCOM", served("net"));
            Assert.Equal("whois.nic.ren Whois_Wang", served("ren"));
            Assert.Equal("whois.hkirc.hk Whois_HK", served("香港"));
            Assert.Equal("whois.centralnic.com Whois_love", served("site"));
            Assert.Equal("whois.nic.website Whois_PW", served("website"));
            // The ending lookup is case-sensitive: 'COM' finds no entry and gets whois.Server.Err
            // with no parser.
            Assert.Equal("whois.Server.Err null", served("COM"));
        }
    }
}
