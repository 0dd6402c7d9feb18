/*
 * Parses a .la whois reply into a WhoisMode. "DOMAIN NOT FOUND" gives a record with only
 * RegisStatus 未注册, and a reply lacking "Domain Name:" gives null. Any other reply is read through
 * a single GetStringData, one label per field.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.la
    internal class Whois_LA : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            // The not-found check runs before the "Domain Name:" check, so a not-found reply never
            // reaches the null return.
            if (WhoisFieldData.Contains("DOMAIN NOT FOUND"))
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
            mode.RegistrationTime = getdata.StartGetData("Creation Date:");
            // Expiry is read from "Registry Expiry Date:" and creation from "Creation Date:" in
            // this reply layout.
            mode.ExpirationTime = getdata.StartGetData("Registry Expiry Date:");
            mode.Registrant = getdata.StartGetData("Registrant Organization:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant Name:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            return mode;
        }
    }

}
