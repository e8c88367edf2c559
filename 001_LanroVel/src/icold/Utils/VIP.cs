/*
 * Answers membership questions about the logged-in cloud user from Public.LoginUser and its
 * TLogUser record. It checks whether anyone is logged in, whether the service type marks a member,
 * and whether and when membership expired. Every method except IsCloudUserLogin reads
 * LoginUser.TLogUser without a null check, so IsCloudUserLogin must be true before the other
 * methods are called.
 */
using LanroVel.icold.Vo;
using System;

namespace LanroVel.icold.Utils
{
    class VIP
    {
        /// <summary>
        /// 云账号上传记录文件过期时间（月）
        /// </summary>
        private const int uploadExpiredMonth = 3;
        /// <summary>
        /// 是否登录云账号
        /// </summary>
        /// <returns></returns>
        public static Boolean IsCloudUserLogin()
        {
            return Public.LoginUser != null;
        }


        /// <summary>
        /// 是否为会员
        /// </summary>
        /// <returns></returns>
        public static Boolean IsVIP()
        {
            int tlogServiceType = Public.LoginUser.TLogUser.TLogServiceType;
            // Any non-zero service type counts as a member, and 0 means none.
            return tlogServiceType != 0;
        }

        /// <summary>
        /// 会员过期超过3个月
        /// </summary>
        /// <returns></returns>
        public static Boolean IsVIPExpiedMore3Months()
        {
            Boolean result = false;
            DateTimeVo valueLocal = Public.LoginUser.TLogUser.TLogServiceExpired;
            if (valueLocal == null)
                return true;

            // The current time is estimated as the server-reported ServeTime plus the elapsed
            // milliseconds of Public.SwServerTime, so the PC's own clock is not used. If ServeTime
            // converts to null, .Value throws InvalidOperationException.
            DateTime? serverTime = Public.LoginUser.TLogUser.ServeTime.ToLocalDateTime();
            serverTime = serverTime.Value.AddMilliseconds(Public.SwServerTime.ElapsedMilliseconds);

            DateTime? dttime = valueLocal.ToLocalDateTime();
            // With an expiry 10 days back, this stays false while IsVIPExpied is already true. It
            // becomes true only after three calendar months have passed.
            if (dttime != null)
                result = serverTime > dttime.Value.AddMonths(uploadExpiredMonth);
            return result;
        }
        /// <summary>
        /// 是否过期
        /// </summary>
        /// <returns></returns>
        public static Boolean IsVIPExpied()
        {
            Boolean result = false;
            DateTimeVo valueLocal = Public.LoginUser.TLogUser.TLogServiceExpired;
            // A missing expiry counts as expired. An expiry that is present but converts to null
            // leaves result false, so it counts as not expired.
            if (valueLocal == null)
                return true;

            DateTime? serverTime = Public.LoginUser.TLogUser.ServeTime.ToLocalDateTime();
            serverTime = serverTime.Value.AddMilliseconds(Public.SwServerTime.ElapsedMilliseconds);

            DateTime? dttime = valueLocal.ToLocalDateTime();
            if (dttime != null)
                result = serverTime > dttime;
            return result;
        }

        /// <summary>
        /// 获取过期时间
        /// </summary>
        /// <returns></returns>
        public static DateTime? GetVIPExpireTime()
        {
            DateTimeVo valueLocal = Public.LoginUser.TLogUser.TLogServiceExpired;
            if (valueLocal == null)
                return null;

            DateTime? dttime = valueLocal.ToLocalDateTime();
            return dttime;
        }

        /// <summary>
        /// 获取过期3个月后的时间
        /// </summary>
        /// <returns></returns>
        public static DateTime? GetVIPExpireTimeMore3Months()
        {
            DateTimeVo valueLocal = Public.LoginUser.TLogUser.TLogServiceExpired;
            if (valueLocal == null)
                return null;

            DateTime? dttime = valueLocal.ToLocalDateTime();
            // If the expiry converts to null, .Value throws InvalidOperationException instead of
            // returning null.
            return dttime.Value.AddMonths(uploadExpiredMonth);
        }
    }
}
