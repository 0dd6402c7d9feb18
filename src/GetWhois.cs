/*
 * Maps a domain suffix to the whois host to query and to the parser that reads that host's reply,
 * and returns both in a new GetWhoisServer. WhoisFactory passes in the text after the last dot of
 * the raw name, before IDN conversion, so the Chinese suffix cases match names typed in Unicode.
 * Matching is an exact, case-sensitive string switch: "com" is found, but "COM" falls to the
 * default. Several suffixes share one host or one parser. An unknown suffix comes back with Mode
 * null, which WhoisFactory reports as unsupported without opening a connection.
 */
using System.Net.Sockets;
using System.Xml.Serialization;

namespace ValdeNo
{
    /// <summary>
    /// 这里用来获取数据
    /// </summary>
    public class GetWhois
    {
        /// <summary>
        /// 获取域名后缀的whois服务器
        /// </summary>
        /// <returns>获取WhoisServer类</returns>
        public GetWhoisServer GetDomainWhoisServer(string Domain)
        {
            // A fresh result is built on every call, so two lookups never share one
            // GetWhoisServer.
            GetWhoisServer Gwoi = new GetWhoisServer();

            switch (Domain)
            {
                case "cx":
                    Gwoi.WhoisServer = "whois.nic.cx";
                    Gwoi.Mode = new Whois_CX(); break;
                case "vip":
                    Gwoi.WhoisServer = "whois-dub.mm-registry.com"; Gwoi.Mode = new Whois_Vip(); break;

                case "中国":
                    Gwoi.WhoisServer = "cwhois.cnnic.cn"; Gwoi.Mode = new Whois_ZhongGuo(); break;
                case "cn":
                    Gwoi.WhoisServer = "whois2.cnnic.cn"; Gwoi.Mode = new WhoisCN(); break;
                case "cc":
                    Gwoi.WhoisServer = "ccwhois.verisign-grs.com"; Gwoi.Mode = new Whois_CC(); break;
                case "com":
                case "net":
                    // Both com and net use the same host and the WhoisCOM parser, which also
                    // reduces its dates to yyyy-MM-dd.
                    Gwoi.WhoisServer = "whois.verisign-grs.com"; Gwoi.Mode = new WhoisCOM(); break;
                case "tv":
                    Gwoi.WhoisServer = "tvwhois.verisign-grs.com"; Gwoi.Mode = new Whois_TV(); break;
                case "hk":
                case "香港":
                    Gwoi.WhoisServer = "whois.hkirc.hk"; Gwoi.Mode = new Whois_HK(); break;
                case "xyz":
                    Gwoi.WhoisServer = "whois.nic.xyz"; Gwoi.Mode = new Whois_XYZ(); break;
                case "top":
                case "wang":
                case "ren":
                    // The host is built from the suffix itself, so "wang" gives whois.nic.wang,
                    // while all three suffixes share the Whois_Wang parser.
                    Gwoi.WhoisServer = "whois.nic." + Domain; Gwoi.Mode = new Whois_Wang(); break;
                case "in":
                    Gwoi.WhoisServer = "whois.inregistry.net"; Gwoi.Mode = new Whois_IN(); break;
                case "mobi":
                    Gwoi.WhoisServer = "whois.dotmobiregistry.net"; Gwoi.Mode = new Whois_Mobi(); break;
                case "biz":
                    Gwoi.WhoisServer = "whois.biz"; Gwoi.Mode = new Whois_Biz(); break;
                case "me":
                    Gwoi.WhoisServer = "whois.nic.me"; Gwoi.Mode = new Whois_ME(); break;
                case "club":
                    Gwoi.WhoisServer = "whois.nic.club"; Gwoi.Mode = new Whois_CLUB(); break;
                case "pro":
                    Gwoi.WhoisServer = "whois.registrypro.pro"; Gwoi.Mode = new Whois_PRO(); break;
                case "name":
                    Gwoi.WhoisServer = "whois.nic.name"; Gwoi.Mode = new Whois_NAME(); break;
                case "tm":
                case "商标":
                    Gwoi.WhoisServer = "whois.nic.tm"; Gwoi.Mode = new Whois_TM(); break;
                case "org":
                    Gwoi.WhoisServer = "whois.publicinterestregistry.net"; Gwoi.Mode = new Whois_ORG(); break;
                case "la":
                    Gwoi.WhoisServer = "whois.nic.la"; Gwoi.Mode = new Whois_LA(); break;
                case "site":
                case "ink":
                case "online":
                case "love":
                    // These four suffixes share one host and the Whois_love parser; the query
                    // still sends the full domain, so the host receives the complete name.
                    Gwoi.WhoisServer = "whois.centralnic.com"; Gwoi.Mode = new Whois_love(); break;
                case "cm":
                    Gwoi.WhoisServer = "whois.netcom.cm"; Gwoi.Mode = new Whois_CM(); break;
                case "gg":
                    Gwoi.WhoisServer = "whois.gg"; Gwoi.Mode = new Whois_GG(); break;
                case "host":
                case "press":
                case "space":
                case "website":
                case "pw":
                    Gwoi.WhoisServer = "whois.nic." + Domain; Gwoi.Mode = new Whois_PW(); break;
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
                    // Eleven suffixes go to one shared host, and all of them are parsed by
                    // Whois_Black.
                    Gwoi.WhoisServer = "whois.afilias.net"; Gwoi.Mode = new Whois_Black(); break;
                case "link":
                    Gwoi.WhoisServer = "whois.uniregistry.net"; Gwoi.Mode = new Whois_LINK(); break;
                case "fans":
                case "loan":
                case "bid":
                case "date":
                case "win":
                    Gwoi.WhoisServer = "whois.nic." + Domain; Gwoi.Mode = new Whois_WIN(); break;
                case "live":
                    Gwoi.WhoisServer = "whois.rightside.co"; Gwoi.Mode = new Whois_LIVE(); break;
                default:
                    // Mode stays null here. WhoisFactory tests Mode, not WhoisServer, to decide
                    // that a suffix is unsupported, and it returns before connecting.
                    Gwoi.WhoisServer = "whois.Server.Err"; Gwoi.Mode = null; break;
            }

            return Gwoi;
        }
    }
}
