/*
 * Parses a .win whois reply into a WhoisMode. "No Domain exists for" gives a status-only 未注册
 * record, and a reply without "Domain Name:" gives null. Any other reply has its fields read by
 * label from a single GetStringData.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.win
    internal class Whois_WIN : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            // This not-found check comes before the label check, so an unregistered reply yields a
            // record rather than null.
            if (WhoisFieldData.Contains("No Domain exists for"))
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
            // Creation and expiry come from "Creation Date:" and "Registry Expiry Date:".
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
