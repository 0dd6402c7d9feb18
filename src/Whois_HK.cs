/*
 * Turns the raw text of a .hk whois reply into a WhoisMode. Phrases for unregistered or reserved
 * domains are checked first and give a record with only RegisStatus set. A reply with no "Domain
 * Name:" label gives null. Any other reply is read label by label through one GetStringData, so
 * callers must handle a status-only record, a filled record, or null.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.hk
    internal class Whois_HK : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            // Bare "\n" breaks become the platform newline before any search, so every phrase
            // check and label lookup runs over the same text.
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            if (WhoisFieldData.Contains("not been registered"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            if (WhoisFieldData.Contains("not available for registration"))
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
            mode.ExpirationTime = getdata.StartGetData("Expiry Date:");
            // The whole label, parenthetical included, is the lookup key for the holder, while
            // RegistrantName comes from "Given Name:".
            mode.Registrant = getdata.StartGetData("Holder English Name (It should be the same as your legal name on your HKID card or other relevant documents):");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Contact Email:");
            mode.RegistrantName = getdata.StartGetData("Given Name:");
            mode.RegistrationTime = getdata.StartGetData("Domain Name Commencement Date:");
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            return mode;
        }
    }
}
