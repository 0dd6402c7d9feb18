using System;

namespace ValdeNo
{
    /// <summary>
    /// Each field is one character made from a numeric code point.
    /// </summary>
    class ProxyFactory
    {
        public static char _5k = Convert.ToChar(57);//9
        public static char _90 = Convert.ToChar(106);//j
    }
}
