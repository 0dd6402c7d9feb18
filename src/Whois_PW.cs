/*
 * Parses a .pw whois reply into a WhoisMode. "No match" gives a record with only RegisStatus 未注册,
 * and text lacking "Domain Name:" gives null. Otherwise one GetStringData over the normalized text
 * fills the fields from their labels.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    public class Whois_PW : WhoisServerMode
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
            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status:");
            mode.ExpirationTime = getdata.StartGetData("Registry Expiry Date:");
            // Registrant and RegistrantName are both read from the same "Registrant:" label, so
            // they hold the same value.
            mode.Registrant = getdata.StartGetData("Registrant:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Contact Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant:");
            mode.RegistrationTime = getdata.StartGetData("Creation Date:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            return mode;
        }
    }
}
