namespace ValdeNo
{
    /// <summary>
    /// 这里用来获取whois服务器
    /// </summary>
    public class GetWhoisServer
    {
        /// <summary>
        /// whois服务器解析模块
        /// </summary>
        public WhoisServerMode Mode;

        /// <summary>
        /// Stays null until GetDomainWhoisServer sets it; for unknown endings it holds a
        /// placeholder host and Mode is null.
        /// </summary>
        private string _WhoisServer;
        /// <summary>
        /// whois服务器
        /// </summary>
        public string WhoisServer
        {
            get { return _WhoisServer; }
            set { _WhoisServer = value; }
        }
    }
}
