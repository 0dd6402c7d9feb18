using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace ValdeNo
{
    /// <summary>
    /// 云查询: one batch of names of one ending through the query API. The reply is YunReply: code
    /// 1 when the API answered the batch, and in lists each name with Status 1 registered, 0 not
    /// registered, anything else failed.
    /// </summary>
    class SelfFactory
    {
        /// <summary>
        /// 域名, comma-separated full names
        /// </summary>
        public string Domain { get; set; }
        /// <summary>
        /// 后缀, without the dot
        /// </summary>
        public string Suffix { get; set; }
        /// <summary>
        /// 失败重试次数
        /// </summary>
        public int ConnectNumber { get; set; }

        public List<WhoisMode> Start(bool yun)
        {
            string[] names = Domain.Split(',');
            string url = new UrlBuilder().BuildUrl(string.Join(",", names.Select(n => n.Substring(0, n.LastIndexOf(".")))), Suffix);
            YunReply reply = null;
            for (int i = 0; i < ConnectNumber && reply == null; i++)
            {
                string body = new HttpNet(url).Body();
                if (string.IsNullOrEmpty(body)) continue;
                try
                {
                    using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(body)))
                    {
                        reply = (YunReply)new DataContractJsonSerializer(typeof(YunReply)).ReadObject(ms);
                    }
                }
                catch (Exception)
                {
                    reply = null;
                }
            }

            YunDomain[] answered = reply != null && reply.code == 1 ? reply.lists : null;
            List<WhoisMode> result = new List<WhoisMode>();
            foreach (string name in names)
            {
                WhoisMode wm = new WhoisMode();
                wm.DomainName = name;
                wm.RegisStatus = "查询失败";
                YunDomain entry = answered == null ? null : answered.FirstOrDefault(d => string.Equals(d.Domain, name, StringComparison.OrdinalIgnoreCase));
                if (entry != null && entry.Status == 1) wm.RegisStatus = "已经注册";
                if (entry != null && entry.Status == 0) wm.RegisStatus = "未注册";
                result.Add(wm);
            }
            return result;
        }
    }
}
