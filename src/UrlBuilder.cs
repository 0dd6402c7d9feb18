/*
 * Builds a query URL whose Q parameter holds the domain, the suffix and the current local time,
 * joined with strings from DomainWindow.delus. That text is followed by a fixed separator and
 * Hash.Md5 of the same text, then XORed with MyDictionary.pd and Base64-encoded.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace ValdeNo
{
    class UrlBuilder
    {
        /// <summary>
        /// Each character is XORed with the key character at index modulo key length, so a
        /// 3-character key repeats every 3 characters. UTF-8 encoding then turns XORed values of
        /// 128 or above into two bytes. An empty key makes the modulo throw.
        /// </summary>
        string XorEncode(string data, string key)
        {
            char[] ya = data.ToCharArray();
            char[] xa = key.ToCharArray();
            string res = null;
            for (int i = 0; i < ya.Length; i++)
            {
                var a = i % xa.Length;
                res += Convert.ToChar(ya[i] ^ xa[a]);
            }
            var result = Convert.ToBase64String(Encoding.UTF8.GetBytes(res));
            return result;
        }
        /// <summary>
        /// Data is read as ASCII, so non-ASCII characters become '?' before hashing; the result is
        /// 32 lowercase hex digits.
        /// </summary>
        string GetMD5(string data)
        {
            System.Security.Cryptography.MD5 m5 = System.Security.Cryptography.MD5.Create();
            byte[] buffer = Encoding.ASCII.GetBytes(data);
            byte[] temp = m5.ComputeHash(buffer);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < temp.Length; i++)
            {
                sb.Append(temp[i].ToString("X2"));
            }
            return sb.ToString().ToLower();
        }
        /// <summary>
        /// Returns the text after the last dot, so "example.com" gives "com"; with no dot the whole
        /// string comes back.
        /// </summary>
        string GetSuffix(string Domain)
        {
            return Domain.Substring(Domain.LastIndexOf(".") + 1);
        }
        /// <summary>
        /// With no dot, LastIndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
        /// </summary>
        string Getprefix(string Domain)
        {
            return Domain.Substring(0, Domain.LastIndexOf("."));
        }

        public string BuildUrl(string domain, string Suffix)
        {
            string key = MyDictionary.pd;
            // DateTime.Now.ToString() follows the current culture, so the text differs between
            // machines.
            string tydomain = string.Format("{0}{1}{2}{3}{4}{5}", DomainWindow.delus("78,6B,77,6F,47"), domain, DomainWindow.delus("30,6F,82,7E,47"), Suffix, DomainWindow.delus("30,7E,73,77,6F,47"), DateTime.Now.ToString());
            string Q = XorEncode(tydomain + "1A2s3a" + Hash.Md5(tydomain), key);
            string DoUrl = "http://whoisfast.registrar.example/queryapifast.php?Q=" + Q;
            return DoUrl;
        }
    }
}
