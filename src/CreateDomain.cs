/*
 * Expands a rule string into a list of candidate domain names. CheckRul cuts the rule at brace
 * placeholders and turns each part into an array of words. A placeholder containing "我的字典" is read
 * through MyDictionary, any other placeholder comes from the Words table, and plain text between
 * placeholders becomes a one-element array. The Domains array is added as the last position, and
 * Descartes builds every combination by recursion. ThreadPara only holds a rule string and an
 * array of strings.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using ValdeNo.ShowDialogForm;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Management;
using System.Management.Instrumentation;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Timers;
using Microsoft.Win32;
using ValdeNo;
using System.Collections;


namespace ValdeNo
{
    /// <summary>
    /// ThreadPara 的摘要说明
    /// </summary>
    public class ThreadPara
    {
        private string _domRul;
        private string[] _doms;
        public string DomRul
        {
            get => _domRul;
            set => _domRul = value;
        }
        public string[] Doms
        {
            get => _doms;
            set => _doms = value;
        }
    }
    /// <summary>
    /// CreateDomain 的摘要说明
    /// </summary>
    public class CreateDomain
    {
        private string[] _domains;
        /// <summary>
        /// The default rule "++" has no placeholders, so it yields a single literal segment.
        /// </summary>
        private string _rul = "++";

        /// <summary>
        /// 初始化新生成器
        /// </summary>
        public string[] Domains
        {
            get
            {
                return this._domains;
            }
            set
            {
                _domains = value;
            }
        }
        /// <summary>
        /// 构建生成规则
        /// </summary>
        public string Rul
        {
            get
            {
                return _rul;
            }
            set
            {

                _rul = value;

            }

        }

        /// <summary>
        /// Returns null only when the rule splits into no segments, for example an empty rule.
        /// Example: rule "a{X}b" with Domains {".com", ".cn"} gives positions [a], [words of {X}],
        /// [b], [.com, .cn], so the results are "a" + each word + "b" + each suffix.
        /// </summary>
        public List<string> CheckRul()
        {
            List<string> listCount = new List<string>();
            Regex regex = new Regex(@"\{(.*?)\}");
            MatchCollection matches = regex.Matches(this._rul);
            // Each array entry is a whole match, braces included, in rule order. The nth "#"
            // segment later uses the nth entry, so the order must match the split below.
            string[] arrmatches = new string[matches.Count];

            if (matches.Count > 0)
            {
                int i = 0;
                foreach (Match m in matches)
                {
                    arrmatches[i] = m.Groups[0].Value;
                    i++;
                }
            }
            // Each placeholder becomes ",#,", so splitting on commas leaves "#" markers between
            // literal pieces. "{A}{B}" gives ",#,,#,", and RemoveEmptyEntries turns that into
            // "#","#". A comma inside literal text also splits and vanishes from the output.
            string strChange = System.Text.RegularExpressions.Regex.Replace(this._rul, @"{.*?}", ",#,");
            string[] arrChange = strChange.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            List<string[]> origin = new List<string[]>();
            if (arrChange.Length > 0)
            {
                int j = 0;
                Words Word = new Words();
                IDictionary<string, string[]> WordSource = Word.DomainWords();
                foreach (string segment in arrChange)
                {

                    if (segment == "#")
                    {

                        string w = arrmatches[j];
                        if (w.Contains("我的字典"))
                        {
                            // If no user list has that name the result is null and nothing is
                            // added, so that position drops out of the product instead of emptying
                            // it.
                            string[] sMydicArr = new MyDictionary { Dic = w }.GetMyDicItems();

                            if (sMydicArr != null) origin.Add(sMydicArr);
                        }
                        else
                        {
                            // The lookup key keeps its braces, because the match value includes
                            // them. An unknown placeholder throws KeyNotFoundException.
                            origin.Add(WordSource[w]);
                        }

                        j++;
                    }
                    else
                    {
                        origin.Add(new string[1] { segment });
                    }
                }

                // Suffixes come last, so every name ends with one. When Domains is null an empty
                // array is used, and the product, and so the returned list, is empty.
                origin.Add(this._domains ?? new string[0]);
                List<string> domains = new List<string>();
                Descartes(origin, 0, domains, string.Empty);

                return domains;
            }
            return null;
        }

        /// <summary>
        /// Works depth first: each item of list[count] is appended to the prefix data, and the last
        /// level adds the full string to result. The first array varies slowest, and the result
        /// count is the product of the array lengths. The returned concatenation is ignored by
        /// CheckRul.
        /// </summary>
        private string Descartes(List<string[]> list, int count, List<string> result, string data)
        {
            String fullData = data;
            // 取出当前层的数据数组
            string[] array = list[count];

            // 遍历当前数据
            foreach (string item in array)
            {
                // 如果没到最后一层，继续递归
                if (count + 1 < list.Count)
                {
                    fullData += Descartes(list, count + 1, result, data + item);
                }
                // 如果到了最后一层，输出结果
                else
                {
                    result.Add(data + item);
                }
            }
            return fullData;
        }
    }
}
