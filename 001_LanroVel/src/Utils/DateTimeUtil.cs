/*
 * Converts between DateTime values and Unix-style timestamps in milliseconds or seconds, counted
 * in UTC ticks from TiksUtc1970, and formats a label for the local time zone's offset. Timestamps
 * are always computed from the UTC form of the input. Converting a timestamp back yields local
 * time unless localTime is false.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Management;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Timers;
using System.Windows.Forms;
using LanroVel.Models;

namespace LanroVel.Utils
{
    public static class DateTimeUtil
    {

        public const Int64 TiksUtc1970 = 621355968000000000;//世界时1970年开始的tiks
        /// <summary>
        /// 获取当前DateTime的时间戳
        /// </summary>
        /// <param name="dt">当前DateTime</param>
        /// <param name="millisecond">是否毫秒</param>
        /// <returns>时间戳</returns>
        public static Int64 ToTimestamp(this DateTime dt, bool millisecond = true)
        {
            // A tick is 100 ns, so 10,000 ticks make a millisecond and 10,000,000 a second;
            // 15,000,000 ticks past the origin give 1500 ms, or 1 s because integer division
            // truncates.
            int mp = millisecond ? 10000 : 10000000;  //是否毫秒
            Int64 tiks = dt.ToUniversalTime().Ticks;//世界时
            return (tiks - TiksUtc1970) / mp;
        }

        public static Int64 ToTimestampSec(this DateTime dt)
        {
            int mp = 10000000;
            Int64 tiks = dt.ToUniversalTime().Ticks;//世界时
            return (tiks - TiksUtc1970) / mp;
        }


        /// <summary>
        /// 把时间戳转换成DateTime
        /// </summary>
        /// <param name="timestamp">时间戳,可以是uint 或 Int64</param>
        /// <param name="millisecond">是否毫秒</param>
        /// <returns>当前DateTime</returns>
        public static DateTime? ToDateTime(this Int64 timestamp, bool millisecond = true, bool localTime = true)
        {
            try
            {
                int mp = millisecond ? 10000 : 10000000;  //是否毫秒
                // Ticks outside DateTime's range make the constructor throw, which the empty catch
                // turns into null.
                DateTime dt = new DateTime(TiksUtc1970 + timestamp * mp, DateTimeKind.Utc);
                if (localTime)
                    dt = dt.ToLocalTime();
                return dt;
            }
            catch { }
            return null;
        }

        public static DateTime? ToDateTime(this string timestamp, bool millisecond = true, bool localTime = true)
        {   
            Int64 ts;
            // Non-numeric text returns null without throwing.
            if (Int64.TryParse(timestamp, out ts))
            {
                return ToDateTime(ts, millisecond, localTime);
            }
            return null;
        }

        public static string GetCurrTimeZone()
        {
            try
            {
                // Clearing the cache makes TimeZoneInfo.Local reflect the current system setting.
                TimeZoneInfo.ClearCachedData();
                // A display name such as "(UTC+08:00) Beijing" gives "UTC+08:00" and then "UTC
                // +08:00"; a name shorter than ten characters makes Substring throw, and "" is
                // returned.
                string timezone = TimeZoneInfo.Local.DisplayName.Substring(1, 9).Insert(3, " "); ;
                return timezone;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
    }
}
