/*
 * Converts between DateTime values and timestamps counted from the Unix epoch in UTC, in
 * milliseconds by default or in seconds.
 */
using System;

namespace LanroVel.icold.Utils
{
    public static class DateTimeUtil
    {
        /// <summary>
        /// 定义UTC的时间戳起始时间(1970-1-1)的Ticks
        /// </summary>
        public const long TiksUtc1970 = 621355968000000000;

        /// <summary>
        /// 从DateTime转换为时间戳
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="millisecond">表示是否精确到毫秒</param>
        /// <returns></returns>
        public static long ToTimestamp(this DateTime dt, bool millisecond = true)
        {
            //1毫秒等于10000Ticks
            int secondTicks = millisecond ? 10000 : 10000000;
            // ToUniversalTime treats Local and Unspecified kinds as local time and shifts them by
            // the machine's offset. The division truncates: 1500 ms past the epoch gives 1500, or
            // 1 in seconds mode.
            long utcTicks = dt.ToUniversalTime().Ticks;
            return (utcTicks - TiksUtc1970) / secondTicks;
        }

        /// <summary>
        /// 从时间戳转为DateTime
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="millisecond">表示时间戳是否精确到毫秒</param>
        /// <param name="localTime">是否转换为本地时间，如果timestamp为UTC时间，则需要转换为本地时间</param>
        /// <returns></returns>
        public static DateTime? ToDateTime(this long timestamp, bool millisecond = true, bool localTime = true)
        {
            try
            {
                //1毫秒等于10000Ticks
                int secondTicks = millisecond ? 10000 : 10000000;
                // If the resulting ticks fall outside the DateTime range the constructor throws,
                // and the catch returns null.
                DateTime dt = new DateTime(TiksUtc1970 + (timestamp * secondTicks), DateTimeKind.Utc);
                // With localTime false the result keeps Kind Utc.
                if (localTime)
                    return dt.ToLocalTime();
                else
                    return dt;
            }
            catch
            {
                return null;
            }
        }

        public static DateTime? ToDateTime(this string timestamp, bool millisecond = true, bool localTime = true)
        {
            // Text that is not a valid long, including null or empty, yields null instead of
            // throwing.
            if (long.TryParse(timestamp, out long ts))
            {
                return ToDateTime(ts, millisecond, localTime);
            }
            else
                return null;
        }
    }
}
