namespace ValdeNo
{
    /// <summary>
    /// 从whois回复中按标签取值
    /// </summary>
    public class GetStringData
    {
        /// <summary>
        /// whois回复
        /// </summary>
        public string StrData { get; set; }

        /// <summary>
        /// Returns what follows the first occurrence of Label up to the end of that line (CR or
        /// LF), trimmed; an empty string when the label is absent.
        /// </summary>
        public string StartGetData(string Label)
        {
            int start = StrData.IndexOf(Label, System.StringComparison.Ordinal);
            if (start < 0) return string.Empty;
            start += Label.Length;
            int end = StrData.IndexOfAny(new char[] { '\r', '\n' }, start);
            if (end < 0) end = StrData.Length;
            return StrData.Substring(start, end - start).Trim();
        }
    }
}
