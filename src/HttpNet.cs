/*
 * Wraps a single HttpWebRequest GET. The constructor configures the request, Body sends it and
 * reads the reply as UTF-8 text, and Abort cancels it. Each instance is built around one request
 * object.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using ValdeNo.ShowDialogForm;
using System.Text;
using System.Net;
using System.IO;
using System.Windows.Threading;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Management;
using System.Management.Instrumentation;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Timers;
using Microsoft.Win32;
using System.Threading;
using ValdeNo;

namespace ValdeNo
{
    class HttpNet
    {
        private HttpWebRequest request = null;
        /// <summary>
        /// http协议
        /// </summary>
        /// <param name="URL">请求URL</param>
        public HttpNet(string URL)
        {
            if (!URL.StartsWith("http://"))
            {
                URL = "http://" + URL;
            }
            // This is a process-wide setting, so it raises the connection limit for every later
            // request in the application.
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
            request = (HttpWebRequest)WebRequest.Create(URL);
            // Redirects are not followed, so a 3xx reply's own body is what Body returns.
            request.AllowAutoRedirect = false;
            //连接的超时时间最大20秒
            request.Timeout = 20000;
            request.ReadWriteTimeout = 20000;
            request.Method = "GET";
            request.UserAgent = "Mozilla/4.0(MSIE 11.0;" +
                "WindowS NT 10.1;" +
                ".NET CLR 4.0.;" +
                "YOUR_APP_ID " +//查询专用代码
                Sys_Func.GetCurrentApplicationVersion() + ")";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Referer = "http://www.domainscan.example/domainserch/mi/";
        }

        public void Abort()
        {
            request.Abort();
        }

        /// <summary>
        /// 获取Http
        /// </summary>
        /// <returns>数据流</returns>
        public string Body()
        {
            if (request == null) return null;
            HttpWebResponse response;
            int i = 0;
            // Tries up to three times with a 2 ms pause before each try. A WebException that
            // carries a response, such as an error status, uses that response, so its body is
            // returned. Exceptions of any other type are not caught here.
            do
            {
                System.Threading.Thread.Sleep(2);
                i++;
                try
                {
                    response = (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex)
                {
                    try
                    {
                        response = (HttpWebResponse)ex.Response;
                    }
                    catch { response = null; }
                }
                if (i >= 3) break;
            }
            while (response == null);

            // Null after three tries with no response.
            if (response == null) return null;
            string result = string.Empty;
            try
            {
                Stream stream = response.GetResponseStream();
                // The body is always decoded as UTF-8, regardless of any charset the server
                // declares.
                StreamReader sr = new StreamReader(stream, System.Text.Encoding.UTF8);
                result = sr.ReadToEnd();
                sr.Close();
                stream.Close();
                return result;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Runs on both the success path and the failure path, so the response is always
                // closed.
                response.Close();
            }
        }

    }
}
