/*
 * Parses replies from the shared com/net whois host into a WhoisMode. It follows the same order as
 * the other parsers: unregistered first, then null so the lookup is retried, then filled fields.
 * Unlike those parsers, it passes the expiration and creation values through StrToDate, so a
 * parseable timestamp is shown as a bare yyyy-MM-dd date.
 */
using System;
namespace ValdeNo
{
    /// <summary>
    /// whois.com data 模型
    /// </summary>
    public class WhoisCOM : WhoisServerMode
    {
        /// <summary>
        /// 将字符串转化为日期Str 返回str
        /// </summary>
        /// <param name="str">日期str</param>
        /// <returns></returns>
        private string StrToDate(string str)
        {
            // Convert.ToDateTime uses the current culture. Any parse failure is caught and the
            // label text is returned as it was read, so a bad date never stops the parse.
            try
            {
                return Convert.ToDateTime(str).ToString("yyyy-MM-dd");
            }
            catch
            {
                return str;
            }
        }
        /// <summary>
        /// 开始解析whois数据
        /// </summary>
        /// <param name="WhoisFieldData"></param>
        /// <returns></returns>
        public WhoisMode Start(string WhoisFieldData)
        {
            //行分割
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode wf = new WhoisMode();
            
            //如果未注册则返回一空数据
            if (WhoisFieldData.Contains("No match"))
            {
                // "No match" is a substring test, ordinal and case-sensitive, and it runs before
                // the domain-label check.
                wf.RegisStatus = "未注册";
                return wf;
            }
            //如果首字符不是Domain则直接返回null 防止label下的空数据
            if (!WhoisFieldData.Contains("Domain Name:"))
			{
				return null;
			}
			GetStringData gsd = new GetStringData();
			gsd.StrData=WhoisFieldData;
            wf.DnsNameServer = gsd.StartGetData("Name Server:");
            wf.DomainName = gsd.StartGetData("Domain Name:"); 
            wf.RegisStatus="已经注册";
            wf.DomainStatus =gsd.StartGetData("Status:");
            wf.ExpirationTime = StrToDate(gsd.StartGetData("Expiration Date:"));
            wf.Registrant =gsd.StartGetData("Registrant Organization:");
            wf.RegistrantContactEmail =gsd.StartGetData("Registrant Email:");
            wf.RegistrantName =gsd.StartGetData("Registrant Name:");
            wf.RegistrationTime = StrToDate(gsd.StartGetData("Creation Date:"));
            wf.SponsoringRegistrar =gsd.StartGetData("Registrar:");
            return wf;
        }
    }
}
