/*
 * Parses a .pro whois reply into a WhoisMode. Two phrases, "NOT FOUND" and "is available for
 * registration", each give a status-only 未注册 record. A reply lacking "Domain Name:" gives null,
 * and any other reply is read through one GetStringData, one label per field.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    internal class Whois_PRO : WhoisServerMode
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

            // "is available for registration" means not registered, as in the LINK parser.
            if (WhoisFieldData.Contains("is available for registration"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }

            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            // This layout labels status, creation and expiry as "Status:", "Created On:" and
            // "Expiration Date:", and those are the keys used here.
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
