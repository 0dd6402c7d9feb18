/*
 * Formats the current local time as strings; in the long form "/" and ":" are replaced by the
 * current culture's date and time separators, and HH is the 24-hour clock.
 */
using System;

namespace ValdeNo
{
    public class TigerDateTime
    {
        /// <summary>
        /// 当前时间短格式字符串，如  20091220
        /// </summary>
        public static string NowShort
        {
            get
            {
                return DateTime.Now.ToString("yyyyMMdd");
            }
        }

        /// <summary>
        /// 当前字符长格式字符串，如 2009/12/20 10:11:12
        /// </summary>
        public static string Now
        {
            get
            {
                return DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            }
        }

    }
}
