namespace ValdeNo
{
    /// <summary>
    /// whois服务器解析模块: 每个后缀的解析器把whois回复变为WhoisMode
    /// </summary>
    public interface WhoisServerMode
    {
        /// <summary>
        /// 开始解析whois数据; 回复不可识别时返回null
        /// </summary>
        WhoisMode Start(string WhoisFieldData);
    }
}
