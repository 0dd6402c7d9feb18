/*
 * Md5 hashes the ASCII bytes of a string into lowercase hex. The static fields hold values that
 * MyDictionary.pd reads as its first parts.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using ValdeNo.ShowDialogForm;
using System.Linq;
using System.Text;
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
using ValdeNo;

namespace ValdeNo
{
    class MD5
    {
        public string Md5(string str)
        {
            // A new hash object is created on every call, so concurrent callers share no state.
            System.Security.Cryptography.MD5 MD5 = System.Security.Cryptography.MD5.Create();
            byte[] s = Encoding.ASCII.GetBytes(str);
            byte[] t = MD5.ComputeHash(s);
            StringBuilder strb = new StringBuilder();
            for (int i = 0; i < t.Length; i++)
            {
                // Appends each byte as two hex digits. ASCII encoding turns non-ASCII characters
                // into '?' before hashing.
                strb.Append(t[i].ToString("x2"));
            }
            // The "x2" format already yields lowercase, so ToLower leaves the text unchanged.
            return strb.ToString().ToLower();
        }
        public static string m = "77,65,73,74,32,36,33,77,68,6F,69,73,65,70,70";
        /// <summary>
        /// p and _9 are characters built from character codes. They are the first two values
        /// formatted into MyDictionary.pd.
        /// </summary>
        public static char p = Convert.ToChar(119);//w
        public static char _9 = Convert.ToChar(101);//e
    }
}
