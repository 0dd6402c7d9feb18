/*
 * Parses a .中国 whois reply into a WhoisMode. Empty input gives null. "No matching" gives 未注册 and
 * "can not be registered" gives 保留. Text lacking "Domain Name:" gives null, and a registered reply
 * is read label by label through one GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    public class Whois_ZhongGuo : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            if (WhoisFieldData.Length < 1) return null;
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            if (WhoisFieldData.Contains("No matching"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            if (WhoisFieldData.Contains("can not be registered"))
            {
                mode.RegisStatus = "保留";
                return mode;
            }

            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status:");
            // This layout labels its dates "Expiration Time:" and "Registration Time:".
            mode.ExpirationTime = getdata.StartGetData("Expiration Time:");
            // Registrant and RegistrantName both come from the "Registrant:" label, so they hold
            // the same value.
            mode.Registrant = getdata.StartGetData("Registrant:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Contact Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant:");
            mode.RegistrationTime = getdata.StartGetData("Registration Time:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            return mode;
        }
    }
}
