/*
 * Reads a .name whois reply into a WhoisMode. "No match for" gives 未注册 and "Not available" gives
 * 保留. A reply without "Domain Name:" gives null, and a registered reply fills only DomainName,
 * DomainStatus and RegisStatus, leaving every other field as a new WhoisMode has it.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.name
    internal class Whois_NAME : WhoisServerMode
    {
        public WhoisMode Start(string WhoisFieldData)
        {
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            if (WhoisFieldData.Contains("No match for"))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            if (WhoisFieldData.Contains("Not available"))
            {
                mode.RegisStatus = "保留";
                return mode;
            }

            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status:");
            return mode;
        }
    }

}
