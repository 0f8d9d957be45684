/*
 * Static properties that give the current local time as text: a compact year-month-day form, and a
 * slash-separated date with 24-hour time.
 */
using System;


namespace ValdeNo
{
    public class TigerDateTime
    {
        /// <summary>
        /// 获取当前时间简化格式

        /// </summary>
        public static string NowShort
        {
            get
            {
                return DateTime.Now.ToString("yyyyMMdd");
            }
        }

        /// <summary>
        /// 获取当前时间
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
