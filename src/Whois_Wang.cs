/*
 * Parses a .wang whois reply into a WhoisMode. Three refusal phrases are tried in order, and each
 * returns a record with only RegisStatus set. A reply lacking "Domain Name:" gives null, and the
 * rest is read field by field through one GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    public class Whois_Wang : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            if (WhoisFieldData.Contains("No match"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            // This phrase, meaning registration of the domain is forbidden, is copied into
            // RegisStatus unchanged.
            if (WhoisFieldData.Contains("该域名禁止注册"))
            {
                mode.RegisStatus = "该域名禁止注册";
                return mode;
            }
            // This phrase, meaning the domain cannot be applied for online, is reported as 被保留
            // (reserved).
            if (WhoisFieldData.Contains("不能通过联机方式申请"))
            {
                mode.RegisStatus = "被保留";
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
