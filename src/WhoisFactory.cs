/*
 * Runs a whois lookup for one domain. It picks the host and parser from the suffix through
 * GetWhois, then connects through WhoisConnect and parses the reply. It retries up to
 * ConnectNumber times (5 by default) as long as the parser returns null. It returns null for an
 * empty domain or when every attempt parses to null. The shared stop flag aborts the loop with an
 * exception.
 */
using System;

namespace ValdeNo
{
    /// <summary>
    /// 工厂 Whois
    /// </summary>
    public class WhoisFactory
    {
        private int _Number = 5;
        /// <summary>
        /// 连接次数
        /// </summary>
        public int ConnectNumber { get { return _Number; } set { _Number = value; } }
        /// <summary>
        /// 域名
        /// </summary>
        private string _Domain;
        /// <summary>
        /// 域名
        /// </summary>
        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
    
        /// <summary>
        /// 获取域名后缀
        /// </summary>
        /// <param name="Domain">待解析域名</param>
        /// <returns>后缀</returns>
        private string GetSuffix(string Domain)
        {
            // Returns the text after the last dot, so "abc.com" gives "com". With no dot, -1 + 1
            // is 0 and the whole name is returned.
            return Domain.Substring(Domain.LastIndexOf(".") + 1);
        }
        /// <summary>
        /// 获取域名ascii,万国码
        /// </summary>
        /// <param name="Domain"></param>
        /// <returns></returns>
        private string GetDomainIdnMapping(string Domain)
        {
            System.Globalization.IdnMapping mp = new System.Globalization.IdnMapping();
            // Non-ASCII labels become xn-- punycode for the query. GetAscii throws on an invalid
            // name, and that exception leaves StartDo.
            return mp.GetAscii(Domain);
        }

        /// <summary>
        /// 开始执行
        /// </summary>
        public WhoisMode StartDo()
        {
            if (string.IsNullOrEmpty(Domain))
            {
		        return null;
	        }
            WhoisMode WMD = new WhoisMode();
            GetWhois GTW = new GetWhois();
            GetWhoisServer GetSrv = GTW.GetDomainWhoisServer(GetSuffix(Domain));
            if (GetSrv.Mode == null)
            {
                WMD.RegisStatus = "暂不支持";
                return WMD;
            }
            string GetData = "";
            // If ConnectNumber is zero or below, the loop never runs and the empty model created
            // above is returned with no status.
            for (int I = 0; I < _Number; I++)
            {
                if (Sys_Func.StopQueryDomain)
                    throw new Exception("Thread Exit!");           

                WhoisConnect WhConn = new WhoisConnect();
                GetData = WhConn.ActionConnect(GetSrv.WhoisServer, GetDomainIdnMapping(Domain));
                WMD = GetSrv.Mode.Start(GetData);
                if (WMD != null)
                {
                    break;
                }
                else
                {
                    System.Threading.Thread.Sleep(Sys_Func.AddSearchTimeSecond);
                }
            }

            //返回数据MODE
            return WMD;
        }
    }
}
