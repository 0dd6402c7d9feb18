using System.Linq;

namespace ValdeNo
{
    public partial class Words
    {
        /// <summary>
        /// 内置字典: keyed by the placeholder as it stands in the rule, braces included.
        /// </summary>
        public System.Collections.Generic.IDictionary<string, string[]> DomainWords()
        {
            return new System.Collections.Generic.Dictionary<string, string[]>
            {
                { "{数字}", "0123456789".Select(c => c.ToString()).ToArray() },
                { "{字母}", "abcdefghijklmnopqrstuvwxyz".Select(c => c.ToString()).ToArray() }
            };
        }
    }
}
