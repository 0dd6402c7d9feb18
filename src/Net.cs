using System;
using System.Net;

namespace ValdeNo
{
    public class Net
    {
        public static char a = Convert.ToChar(107);//k

        /// <summary>
        /// 更新文件地址
        /// </summary>
        public static string UpdateUrl = "http://www.domainscan.example/domainserch/mi/ValdeNoUpdate.exe";

        /// <summary>
        /// 更新文件保存名称，在程序目录下
        /// </summary>
        public static string UpdateFileName = "ValdeNoUpdate.exe";

        /// <summary>
        /// Saves url at path, trying up to tries times; says whether it did.
        /// </summary>
        public bool DownloadFile(string url, string path, int tries)
        {
            for (int i = 0; i < tries; i++)
            {
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        client.DownloadFile(url, path);
                    }
                    return true;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }
    }
}
