/*
 * Builds the cloud platform's API URLs. Each URL property calls GetRemoteHost on every read, so
 * the host follows the cloud setting at that moment rather than a value fixed at startup.
 * GetRemoteHost uses the manually configured server first, then picks a platform by the Segment
 * checks, and otherwise falls back to Default.RemoteServer. GetCloudSetting supplies that
 * configuration and loads it from the database the first time it is missing.
 */
using LanroVel.Consts;

namespace LanroVel.icold2
{
  class Endpoint
  {
    public const string CnPlatform = "https://cn.cloud-platform.example";
    public const string EnPlatform = "https://en.cloud-platform.example";
    public const string TestPlatform = "http://api-beta.cloud-platform.example"; //测试服务器
    public const string CnPlatformTest = "http://test.cloud-platform.example:10023"; //国内云平台测试服务器
    public const string EnPlatformTest = "http://test.cloud-platform.example:10024"; //外贸云平台测试服务器

    /// <summary>
    /// 当前的云设置：系统设置保存的 Consts.Default.CloudSetting，未加载时从数据库读取
    /// </summary>
    public static Conf.CloudSetting GetCloudSetting()
    {
      // Loaded lazily; the loaded object is stored back into the shared setting, so later calls
      // skip the database.
      if (LanroVel.Consts.Default.CloudSetting == null)
      {
        LanroVel.Consts.Default.CloudSetting = Db.ReadCloudSettingConf();
      }
      return LanroVel.Consts.Default.CloudSetting;
    }

    public static string GetRemoteHost()
    {
      //手动设置的服务器
      Conf.CloudSetting conf = GetCloudSetting();
      if (conf.ManualSetServer == 1 && !string.IsNullOrEmpty(conf.Address))
      {
        string address = conf.Address.Contains("://") ? conf.Address : "http://" + conf.Address;
        return $"{address.TrimEnd('/')}:{conf.Port}";
      }
      // Checked only when no manual server is set; the IsPrivaRo check wins over IsBelsavia.
      if (Segment.IsPrivaRo())
      {
        return CnPlatform;
      }
      else if (Segment.IsBelsavia())
      {
        return EnPlatform;
      }
      else
      {
        return Default.RemoteServer;
      }
    }


    /// <summary>
    /// 用户登录
    /// </summary>
    public static string Signin => $"{GetRemoteHost()}/api/base/BaseAccount/login";

    /// <summary>
    /// 退出登录
    /// </summary>
    public static string Signout => $"{GetRemoteHost()}/api/base/BaseAccount/loginOut";

    /// <summary>
    /// 获取云服务器信息
    /// </summary>
    public static string GetCloudServiceInfo => $"{GetRemoteHost()}/api/device/DeviceCloudService/getCloudServiceInfo";

    /// <summary>
    /// 上传历史记录
    /// </summary>
    public static string UploadHistoryRecord => $"{GetRemoteHost()}/api/device/DeviceCloudRecord/addRecorderToCloud";

    /// <summary>
    /// 删除历史记录
    /// </summary>
    public static string DeleteHistoryRecord => $"{GetRemoteHost()}/apiTlogFileAction.do";

    /// <summary>
    /// 获取云端历史记录列表
    /// </summary>
    public static string ListHistoryRecord => $"{GetRemoteHost()}/api/device/DeviceCloudRecord/getFileList";

    /// <summary>
    /// 修改密码
    /// </summary>
    public static string ChangePassword => $"{GetRemoteHost()}/api/base/BaseAccount/couldDataModifyPassword";

    /// <summary>
    /// 获取广告数据
    /// </summary>
    public static string GetAdvertise => $"{GetRemoteHost()}/apiAdvertiseAction.do";

    /// <summary>
    /// 修改历史记录
    /// </summary>
    public static string UpdateHistoryRecord => $"{GetRemoteHost()}/api/device/DeviceCloudRecord/updateWithNotEmptyFiled";

  }
}
