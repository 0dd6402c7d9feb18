/*
 * Parses replies for the eleven suffixes that GetWhois sends to one shared host, the largest group
 * mapped to a single parser. The order matches the other parsers: "NOT FOUND" gives an
 * unregistered model, a missing "Domain Name:" gives null so the lookup is retried, and otherwise
 * the labeled fields are read.
 */
using System;

namespace ValdeNo
{
    /// <summary>
    /// whois.afilias data 模型
    /// </summary>
    class Whois_Black : WhoisServerMode
    {
        /// <summary>
        /// 开始解析whois数据
        /// </summary>
        /// <param name="WhoisFieldData"></param>
        /// <returns></returns>
        public WhoisMode Start(string WhoisFieldData)
        {
            //行分割
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            WhoisMode wf = new WhoisMode();

            //如果未注册则返回一空数据
            if (WhoisFieldData.Contains("NOT FOUND"))
            {
                // Line breaks above are normalised from CRLF pairs, not from bare LF as in the
                // other parsers. The marker test is ordinal and needs the exact upper case.
                wf.RegisStatus = "未注册";
                return wf;
            }
            //如果首字符不是Domain则直接返回null 防止label下的空数据
            if (!WhoisFieldData.Contains("Domain Name:"))
            {
                return null;
            }
            GetStringData gsd = new GetStringData();
            gsd.StrData = WhoisFieldData;
            wf.DomainName = gsd.StartGetData("Domain Name:");
            wf.RegisStatus = "已经注册";
            wf.DomainStatus = gsd.StartGetData("Domain Status:");
            wf.RegistrationTime = gsd.StartGetData("Creation Date:");
            // The expiry comes from the "Registry Expiry Date:" label and the creation from
            // "Creation Date:", both stored as read.
            wf.ExpirationTime = gsd.StartGetData("Registry Expiry Date:");
            wf.Registrant = gsd.StartGetData("Registrant Organization:");
            wf.RegistrantContactEmail = gsd.StartGetData("Registrant Email:");
            wf.RegistrantName = gsd.StartGetData("Registrant Name:");
            wf.SponsoringRegistrar = gsd.StartGetData("Sponsoring Registrar:");
            wf.DnsNameServer = gsd.StartGetData("Name Server:");
            return wf;
        }
    }
}
