/*
 * Reads one named user word list through MyXmlHelper. Dic holds the placeholder text, and its
 * braces are stripped before the lookup.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace ValdeNo
{
    public class MyDictionary
    {
        /// <summary>
        /// Concatenates nine static values from other classes in the listed order, so changing any
        /// one of them changes pd.
        /// </summary>
        public static string pd = string.Format("{0}{1}{2}{3}{4}{5}{6}{7}{8}", MD5.p, MD5._9, Net.a, Ad.i, Ad.op, Update.i, Update.yi, ProxyFactory._5k, ProxyFactory._90);
        private string _dic;
        public string Dic
        {
            get
            {
                return this._dic;
            }
            set
            {
                this._dic = value;
            }
        }
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="reint"></param>
        /// <returns></returns>
        public int GetMyDicCount(int reint)
        {
            MyXmlHelper xmlHelper = new MyXmlHelper();
            // Removes every brace, so "{我的字典X}" is looked up as "我的字典X", with a case-insensitive
            // name match. A missing list gives null and a count of 0.
            string[] inMyDic = xmlHelper.GetAllItem(_dic.Replace("{", "").Replace("}", ""));

            if (inMyDic != null)
            {
                return inMyDic.Length;
            }

            return 0;
        }
        public string[] GetMyDicItems()
        {
            MyXmlHelper xmlHelper = new MyXmlHelper();
            // Returns null when no list has that name, which CheckRul checks before adding the
            // words.
            string[] inMyDic = xmlHelper.GetAllItem(_dic.Replace("{", "").Replace("}", ""));

            return inMyDic;
        }
    }
}
