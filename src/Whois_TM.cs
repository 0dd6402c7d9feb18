/*
 * Parses a .tm whois reply, whose labels are padded with spaces before the colon, into a
 * WhoisMode. Empty input gives null. "is available for purchase" gives 未注册 and a bare "reserved"
 * gives 保留. A reply lacking "Domain :" gives null, and the rest is read label by label through one
 * GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    internal class Whois_TM : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            if (WhoisFieldData.Length < 1) return null;
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            // Both sides are lowered, so the availability phrase matches in any letter case.
            if (WhoisFieldData.ToLower().Contains("is available for purchase".ToLower()))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            // A case-sensitive "reserved" marks the domain as reserved unless the reply is a
            // registration record, whose footer may hold "All rights reserved".
            if (WhoisFieldData.Contains("reserved") && !WhoisFieldData.Contains("Domain :"))
            {
                mode.RegisStatus = "保留";
                return mode;
            }

            // "Domain :" with its space is the record marker here, and the same key supplies
            // DomainName below.
            if (!WhoisFieldData.Contains("Domain :")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            // Both name servers are joined with a space between them.
            mode.DnsNameServer = getdata.StartGetData("NS 1   :"); mode.DnsNameServer = mode.DnsNameServer + " " + getdata.StartGetData("NS 2   :");
            mode.DomainName = getdata.StartGetData("Domain :");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Status :");
            mode.ExpirationTime = getdata.StartGetData("Expiry :");
            // The owner label keeps its two padding spaces, matching the reply's column layout.
            mode.Registrant = getdata.StartGetData("Owner  :");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant Name:");
            mode.RegistrationTime = getdata.StartGetData("Creation Date:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            return mode;
        }
    }
}
