/*
 * Parses a .org whois reply into a WhoisMode without changing its line breaks. "NOT FOUND" gives
 * 未注册 and "LIMIT EXCEEDED" gives 查询失败 (query failed), each in a record with only RegisStatus set.
 * Text lacking "Domain Name:" gives null, and the rest is read label by label through one
 * GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.org
    public class Whois_ORG : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisMode mode = new WhoisMode();
            if (WhoisFieldData.Contains("NOT FOUND"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            // A rate-limit reply is reported as a failed query rather than as null, so callers can
            // tell it apart from an unrecognized reply.
            if (WhoisFieldData.Contains("LIMIT EXCEEDED"))
            {
                mode.RegisStatus = "查询失败";
                return mode;
            }
            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status:");
            mode.ExpirationTime = getdata.StartGetData("Registry Expiry Date:");
            mode.Registrant = getdata.StartGetData("Registrant Organization:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant Name:");
            mode.RegistrationTime = getdata.StartGetData("Creation Date:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            return mode;
        }
    }
}
