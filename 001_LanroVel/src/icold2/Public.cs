/*
 * Shared static state for cloud use: the logged-in user, whose presence alone means logged in,
 * plus connection and display settings seeded from Default when the class initializes.
 */
using System.Diagnostics;
using System.Net;
using LanroVel.icold2.Models;

namespace LanroVel.icold2
{
  public class Public
  {
    public static User LoginUser;

    // 判断是否已经成功登录
    public static bool IsCloudUserLogin() => LoginUser != null;

    /// <summary>
    /// 远程服务
    /// </summary>
    public static string RemoteServer = Default.RemoteServer;
    public static int RemoteServerPort = Default.RemoteServerPort;

    /// <summary>
    /// 云平台登录的Cookie
    /// </summary>
    public static CookieContainer cookies = new CookieContainer();

    /// <summary>
    /// 小数点位数
    /// </summary>
    public static string DecimalPlaces = Default.DecimalPlaces;

    /// <summary>
    /// 计时器，记录和服务器同步时间后的时间
    /// </summary>
    public static Stopwatch SwServerTime = new Stopwatch();

    /// <summary>
    /// Refers to the same setting object as Default.CloudSetting at initialization, so edits to
    /// that object appear in both.
    /// </summary>
    public static LanroVel.Conf.CloudSetting CloudSetting = Default.CloudSetting;

    public static string CloudFileDir = Default.CloudFileDir;
    public static string CloudFilePath = Default.CloudFilePath;
  }
}
