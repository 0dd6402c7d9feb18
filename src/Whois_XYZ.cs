/*
 * Parses a .xyz whois reply into a WhoisMode. "DOMAIN NOT FOUND" gives 未注册 and "Query rate of"
 * gives 查询失败, each as a record with only RegisStatus set. Text lacking "Domain Name:" gives null,
 * and a registered reply is read label by label.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.xyz
    public class Whois_XYZ : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            if (WhoisFieldData.Contains("DOMAIN NOT FOUND"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            // A rate-limit notice becomes a failed-query status, not null, so a caller can retry
            // rather than treat the reply as unreadable.
            if (WhoisFieldData.Contains("Query rate of"))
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
