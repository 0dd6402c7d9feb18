using System;

namespace ValdeNo
{
    /// <summary>
    /// Each field is one character made from a numeric code point.
    /// </summary>
    class Ad
    {
        public static char i = Convert.ToChar(51);//3
        public static char op = Convert.ToChar(120);//x
    }
}
