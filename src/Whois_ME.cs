/*
 * Parses a .me whois reply into a WhoisMode. "NOT FOUND" gives a status-only record, and text
 * lacking "Domain Name:" gives null. Otherwise the fields are pulled by label through one
 * GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.me
    internal class Whois_ME : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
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
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status:");
            mode.ExpirationTime = getdata.StartGetData("Domain Expiration Date:");
            // Registrant takes the "Registrant Name:" value and RegistrantName takes
            // "Registrant:", the reverse of most parsers here.
            mode.Registrant = getdata.StartGetData("Registrant Name:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant E-mail:");
            mode.RegistrantName = getdata.StartGetData("Registrant:");
            mode.RegistrationTime = getdata.StartGetData("Domain Create Date:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            // Name servers come from the "Nameservers:" label this layout uses, not "Name
            // Server:".
            mode.DnsNameServer = getdata.StartGetData("Nameservers:");
            return mode;
        }
    }
}
