/*
 * Parses a .love whois reply into a WhoisMode, searching the text as received without changing its
 * line breaks. "NOT FOUND" gives a record with only RegisStatus 未注册, and a reply lacking "Domain
 * Name:" gives null. Otherwise the fields are read by label through one GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.love
    internal class Whois_love : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisMode mode = new WhoisMode();
            // Contains is case-sensitive, so only the upper-case phrase counts as not found.
            if (WhoisFieldData.Contains("NOT FOUND"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status:");
            mode.ExpirationTime = getdata.StartGetData("Registry Expiry Date:");
            mode.RegistrationTime = getdata.StartGetData("Creation Date:"); ;
            mode.Registrant = getdata.StartGetData("Registrant Organization:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant Name:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            return mode;
        }
    }
}
