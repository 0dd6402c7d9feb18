using System;
using System.Text.RegularExpressions;

namespace ValdeNo
{
    public class ImportCreateDomain
    {
        /// <summary>
        /// Same conversion as Sys_Func.HexToString: comma-separated hex code points become one
        /// string.
        /// </summary>
        public static string HexToString(string i)
        {
            string[] hexValuesSplit = i.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            string a = "";
            foreach (String hex in hexValuesSplit)
            {
                // Convert the number expressed in base-16 to an integer.
                int value = System.Convert.ToInt32(hex, 16);
                // Get the character corresponding to the integral value.
                string stringValue = char.ConvertFromUtf32(value);
                a += stringValue;
            }
            return a;
        }

        public bool IsDomain(string Str)
        {
           // Only lowercase ASCII is accepted here, unlike InputTextValidate. The last label must
           // be 2 to 7 letters or CJK characters.
           return Regex.IsMatch(Str, @"^[一-龥-a-z0-9]+(\.[一-龥-a-z0-9]+)*(\.[a-z一-龥]{2,7})+$"); 
        }
    }
}
