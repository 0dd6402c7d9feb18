/*
 * Parses a .vip whois reply into a WhoisMode. "does not exist" gives a record with only
 * RegisStatus 未注册, and text lacking "Domain Name:" gives null. Otherwise each field comes from its
 * label through one GetStringData over the normalized text.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    internal class Whois_Vip : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();

            if (WhoisFieldData.Contains("does not exist"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }

            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status");
            mode.ExpirationTime = getdata.StartGetData("Registry Expiry Date:");
            // Registrant takes "Registrant Name:" and RegistrantName takes "Registrant
            // Organization:" in this parser.
            mode.Registrant = getdata.StartGetData("Registrant Name:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant Organization:");
            mode.RegistrationTime = getdata.StartGetData("Creation Date:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            return mode;
        }
    }
}
