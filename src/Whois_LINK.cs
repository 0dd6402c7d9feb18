/*
 * Parses a .link whois reply into a WhoisMode. "is available for registration" means not
 * registered and gives a status-only record. A reply without "Domain Name:" gives null, and any
 * other reply has its fields read by label from one GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    internal class Whois_LINK : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            // Lone "\n" breaks are rewritten to Environment.NewLine before the text is searched or
            // handed to GetStringData.
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            if (WhoisFieldData.Contains("is available for registration"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }

            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DomainName = getdata.StartGetData("Domain Name:");
            // Reaching this point means a "Domain Name:" label exists, so the status is set to
            // 已经注册 without further checks.
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status:");
            mode.RegistrationTime = getdata.StartGetData("Creation Date:");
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
