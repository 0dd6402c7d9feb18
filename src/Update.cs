using System;

namespace ValdeNo
{
    public class Update
    {
        public static char i = Convert.ToChar(53);//5
        public static char yi = Convert.ToChar(113);//q

        /// <summary>
        /// 检查更新: the newest version that the update server names, trimmed; null when no reply
        /// came.
        /// </summary>
        public string CheckUpdate(string version, string mode)
        {
            HttpNet http = new HttpNet(string.Format("http://www.domainscan.example/domainserch/mi/update.php?ver={0}&mode={1}",
                Uri.EscapeDataString(version), Uri.EscapeDataString(mode)));
            string body = http.Body();
            return body == null ? null : body.Trim();
        }
    }
}
