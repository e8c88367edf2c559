/*
 * Answers VIP questions about the logged-in cloud user from the VipInfo stored on
 * Public.LoginUser. GetCloudServiceInfo refreshes that VipInfo from the server and restarts
 * Public.SwServerTime, and the expiry checks add the stopwatch's elapsed time to the user's
 * ServerTime to estimate the current server time. IsVIP and IsSeniorVIP refresh before answering;
 * the expiry and date methods read VipInfo as it is and need it to be non-null.
 */
using LanroVel.icold2.Jo;
using System;

namespace LanroVel.icold2.Utils
{
  /// <summary>
  /// VIP用户工具类
  /// </summary>
  class VIP
  {
    /// <summary>
    /// VIP用户的免费上传时长
    /// </summary>
    private const int uploadExpiredMonth = 3;

    /// <summary>
    /// 判断是否已经登录
    /// </summary>
    /// <returns></returns>
    public static bool IsCloudUserLogin()
    {
      return Public.LoginUser != null;
    }

    /// <summary>
    /// 判断是否是VIP用户
    /// </summary>
    /// <returns></returns>
    public static bool IsVIP()
    {

      try
      {
        // Refreshes first, so each call makes a server request when logged in; a non-success reply
        // leaves VipInfo null and the answer false.
        GetCloudServiceInfo();

        if (Public.LoginUser == null)
        {
          return false;
        }
        if (Public.LoginUser.VipInfo == null)
        {
          return false;
        }
        var levelId = Public.LoginUser.VipInfo.LevelId;
        // A LevelId of 0 counts as non-VIP; any other value counts as VIP.
        return levelId != 0;
      }
      catch (Exception ex)
      {
        return false;
      }
    }

    /// <summary>
    /// 高级版VIP
    /// </summary>
    /// <returns></returns>
    public static bool IsSeniorVIP()
    {
      if (IsVIP())
      {
        var levelId = Public.LoginUser.VipInfo.LevelId;
        return levelId == 3005;
      }
      return false;
    }

    /// <summary>
    /// 云端数据（免费用户包括：已过期VIP用户，非VIP用户）是否过期3个月
    /// </summary>
    /// <returns></returns>
    public static bool IsVIPExpiedMore3Months()
    {
      bool isExpied = false;
      var serviceExpiredDate = Public.LoginUser.VipInfo.ServiceExpiredDate;
      DateTime serverTime, serverSetTime;
      serverTime = Public.LoginUser.ServerTime.ToLocalTime();
      // Estimated server time: the user's ServerTime plus the milliseconds elapsed since
      // SwServerTime was last restarted by a successful refresh.
      serverTime = serverTime.AddMilliseconds(Public.SwServerTime.ElapsedMilliseconds);
      serverSetTime = serviceExpiredDate.ToLocalTime();
      // True only once the estimate passes expiry plus three months; AddMonths clamps to month
      // end, so a day-31 expiry moves to the last day of a shorter month.
      isExpied = serverTime > serverSetTime.AddMonths(uploadExpiredMonth);
      return isExpied;
    }

    /// <summary>
    /// VIP是否过期
    /// </summary>
    /// <returns></returns>
    public static bool IsVIPExpied()
    {
      bool isExpied = false;
      var serviceExpiredDate = Public.LoginUser.VipInfo.ServiceExpiredDate;
      DateTime serverTime, serverSetTime;
      serverTime = Public.LoginUser.ServerTime.ToLocalTime();
      serverTime = serverTime.AddMilliseconds(Public.SwServerTime.ElapsedMilliseconds);
      serverSetTime = serviceExpiredDate.ToLocalTime();
      isExpied = serverTime > serverSetTime;
      return isExpied;
    }

    /// <summary>
    /// 获取VIP到期时间
    /// </summary>
    /// <returns></returns>
    public static DateTime? GetVIPExpireTime()
    {
      var serviceExpiredDate = Public.LoginUser.VipInfo.ServiceExpiredDate;
      DateTime serverSetTime;
      serverSetTime = serviceExpiredDate.ToLocalTime();
      return serverSetTime;
    }

    /// <summary>
    /// 云端数据到期时间（非VIP，过期经销商）
    /// </summary>
    /// <returns></returns>
    public static DateTime? GetVIPExpireTimeMore3Months()
    {
      var serviceExpiredDate = Public.LoginUser.VipInfo.ServiceExpiredDate;
      DateTime serverSetTime;
      serverSetTime = serviceExpiredDate.ToLocalTime();
      return serverSetTime.AddMonths(uploadExpiredMonth);
    }

    /// <summary>
    /// 从云平台服务器获取VIP信息
    /// </summary>
    public static void GetCloudServiceInfo()
    {
      try
      {
        if (IsCloudUserLogin())
        {
          var result = API.GetCloudServiceInfo();
          if (result.IsSuccess)
          {
            Public.LoginUser.VipInfo = result.Data;
            Public.SwServerTime.Restart();
          }
          else
          {
            // Cleared on a non-success reply; if the call throws, the exception is swallowed and
            // VipInfo keeps its previous value.
            Public.LoginUser.VipInfo = null;
          }
        }
      }
      catch (Exception ex)
      {
      }
    }
  }
}
