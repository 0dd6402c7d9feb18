/*
 * Parses a .in whois reply into a WhoisMode. "NOT FOUND" gives a record holding only RegisStatus
 * 未注册 (not registered), and text without "Domain Name:" gives null. Otherwise one GetStringData
 * over the normalized text fills each field from its label.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.in
    internal class Whois_IN : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            // CRLF pairs become Environment.NewLine before searching, so the lookups below see one
            // line-break form.
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            if (WhoisFieldData.Contains("NOT FOUND"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DomainName = getdata.StartGetData("Domain Name:");
            // RegisStatus is fixed to 已经注册 (registered) once the label check passes, while
            // DomainStatus holds the reply's own "Status:" value.
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Status:");
            mode.RegistrationTime = getdata.StartGetData("Created On:");
            mode.ExpirationTime = getdata.StartGetData("Expiration Date:");
            mode.Registrant = getdata.StartGetData("Registrant Organization:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant Name:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            return mode;
        }
    }
}
