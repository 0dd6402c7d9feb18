/*
 * Holds process-wide static settings and counters for domain creation and whois lookup, plus
 * helpers for suffix matching, input checking, version reading, a machine hash and hex decoding.
 * The fields are public statics with no locking, so every caller reads and writes the same values.
 * InDomainSuffix depends on AllDomainSuffix being filled with full suffixes, leading dot included,
 * before it is called.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace ValdeNo
{
    public class Sys_Func
    {
        public static string NowDomain;

        public static int WhoisModeGetSerinfoProg = 0;

        public static bool StopCreateDomain = false;
        public static bool StopQueryDomain = false;

        public static int SearchWhoisThreads = 10;

        public static int NowSearchWhoisThreads = 0;

        public static int SearchWhoisLoseThreads = 3;

        private static int _AddSearchTimeSecond = 0;
        public static int AddSearchTimeSecond 
        {
            get { return Sys_Func._AddSearchTimeSecond; }
            set { Sys_Func._AddSearchTimeSecond = value; }
        }

        public static bool StopSearchWhoisThread = false; 

        public static int CreateOrSearchDomainMaxNumber = 300000;
        public static int CreateOrSearchDomainMaxNumberStep1 = 5000000;

        public static int RegedDomain = 0;
        public static int SearchLose = 0;
        public static int NoRegDomain = 0;
        public static System.DateTime ThisStartTime = System.DateTime.Now;

        /// <summary>
        /// Returns everything from the first dot on, so "abc.com.cn" gives ".com.cn"; a name with
        /// no dot makes IndexOf return -1 and Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetDomainFullSuffix(string Domain)
        {
            return Domain.Substring(Domain.IndexOf('.'));
        }

        public static List<string> AllDomainSuffix = new List<string>();

        public static bool InDomainSuffix(string Domain)
        {

            if (AllDomainSuffix == null) return false;

            // Matching is exact on the whole suffix: with ".cn" listed but not ".com.cn",
            // "abc.com.cn" gives false.
            if (AllDomainSuffix.Contains(GetDomainFullSuffix(Domain)))
                return true;
            else
                return false;

        }


        public static bool InputTextValidate(string Vstr)
        {
            if (string.IsNullOrEmpty(Vstr))
                return false;

            // Deletes every character the class accepts (the CJK range, Latin letters and digits);
            // input is valid only if nothing is left over, so "ab1" passes and "a.b" fails.
            string strValue = System.Text.RegularExpressions.Regex.Replace(Vstr, "[一-龥-a-z0-9A-Z]", "");

            return string.IsNullOrEmpty(strValue);
        }


 

        /// <summary>
        /// 获取程序版本号
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentApplicationVersion()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);
            return info.FileVersion;
        }

        /// <summary>
        /// 获取程序大版本号
        /// </summary>
        /// <returns></returns>
        public static int GetCurrentApplicationVersionM()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Diagnostics.FileVersionInfo info = System.Diagnostics.FileVersionInfo.GetVersionInfo(asm.Location);
            // ProductMajorPart comes from the product version, not from the FileVersion string
            // that GetCurrentApplicationVersion returns.
            return info.ProductMajorPart;
        }


        /// <summary>
        /// Builds a machine code as the MD5 of the UTF-16 text of page size, processor count and OS
        /// version joined with no separator, returned as 32 upper-case hex digits once the dashes
        /// are removed.
        /// </summary>
        public static string m()
        {
            var S1 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            //要散列的数据 
            var data = System.Text.Encoding.Unicode.GetBytes(
                System.Environment.SystemPageSize.ToString() +
                System.Environment.ProcessorCount.ToString() +
                System.Environment.OSVersion.ToString());
            var hdata = S1.ComputeHash(data);
            return System.BitConverter.ToString(hdata).Replace("-", "");
        }

        /// <summary>
        /// 查询模式: the machine code, sent beside the version in the update check.
        /// </summary>
        public static string GetMode()
        {
            return m();
        }

        /// <summary>
        /// Each comma-separated token is parsed as base-16 and becomes one code point, so "41,42"
        /// gives "AB"; empty tokens are skipped, and a token that is not hex or lies outside the
        /// Unicode range throws.
        /// </summary>
        public static string HexToString(string i)
        {
            string[] hexValuesSplit = i.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string a = "";
            foreach (string hex in hexValuesSplit)
            {
                // Convert the number expressed in base-16 to an integer.
                int value = System.Convert.ToInt32(hex, 16);
                // Get the character corresponding to the integral value.
                string stringValue = char.ConvertFromUtf32(value);
                a += stringValue;
            }
            return a;
        }


    }
}
