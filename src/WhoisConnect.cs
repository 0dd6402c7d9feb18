/*
 * Sends one whois query over TCP port 43 and returns the reply as text. ActionConnect adds the
 * CRLF line end that the protocol expects, and TcpWhoIs does the exchange with one-second
 * timeouts. A failure comes back as an error message string instead of an exception, and that
 * string reaches the parser like any other reply.
 */
using System;
using System.Text;
using System.Net.Sockets;

namespace ValdeNo
{
    /// <summary>
    /// whois 服务器连接
    /// </summary>
    public class WhoisConnect
    {
        /// <summary>
        /// 执行连接
        /// </summary>
        /// <param name="Server">whois服务器</param>
        /// <param name="Domain">域名</param>
        /// <returns></returns>
        public string ActionConnect(string Server, string Domain)
        {
            return TcpWhoIs(Server, Domain + "\r\n");
        }
        /// <summary>
        /// 执行连接
        /// </summary>
        /// <param name="Server">whois服务器</param>
        /// <param name="Domain">域名</param>
        /// <returns></returns>
        private string TcpWhoIs(String Server, String Domain)
        {
            TcpClient TcpClient = new TcpClient();
            //设置发送和读取时限
            TcpClient.ReceiveTimeout = 1000;
            TcpClient.SendTimeout = 1000;

            string ReturnStr = "String Error";


            try
            {
                TcpClient.Connect(Server, 43); //连接到服务器  服务器端口43
            }
            catch (Exception e)
            {
                ReturnStr = "Connect Error " + e.Message.Trim();
            }

            try
            {
                Byte[] data = System.Text.Encoding.ASCII.GetBytes(Domain);

                System.IO.Stream TcpStream = TcpClient.GetStream();//获取网络流  
                TcpStream.ReadTimeout = 1000; //指定流在1000毫秒内没有响应就超时
                TcpStream.WriteTimeout = 1000; //指定流在1000毫秒内没有响应就超时
                // The byte count is taken from the string length. This matches the ASCII bytes
                // because ASCII encodes each character as one byte.
                TcpStream.Write(data, 0, Domain.Length);//发送数据  

                System.IO.StreamReader sr = new System.IO.StreamReader(TcpStream, System.Text.Encoding.UTF8);//读取数据
                // ReadToEnd returns once the server closes the connection. A read timeout throws
                // and is handled by the catch below.
                ReturnStr = sr.ReadToEnd().Trim();  //输出数据
                TcpStream.Close();
                TcpStream.Dispose();
                sr.Close();
                sr.Dispose();
            }
            catch (Exception e)
            {
                ReturnStr = e.Message;
            }
            finally
            {
                TcpClient.Close();
            }
            return ReturnStr;
        }
    }
}
