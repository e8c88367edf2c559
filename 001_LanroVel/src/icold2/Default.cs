/*
 * Default cloud connection, display and file-storage settings that Public copies into its own
 * static fields.
 */
using System.IO;
using LanroVel.icold2.Models;

namespace LanroVel.icold2
{
  public class Default
  {
    /// <summary>
    /// 远程服务
    /// </summary>
    public static string RemoteServer = "http://203.0.113.10";
    public static int RemoteServerPort = 80;


    public static LanroVel.Conf.CloudSetting CloudSetting = LanroVel.Conf.CloudSetting.Default();

    /// <summary>
    /// 小数点位数
    /// </summary>
    public static string DecimalPlaces = "F1";

    public static string CloudFileDir = "CloudFile";
    /// <summary>
    /// Built once at type load from the startup path, so changing CloudFileDir afterwards leaves
    /// this path unchanged.
    /// </summary>
    public static string CloudFilePath = Path.Combine(Appliance.StartupPath, CloudFileDir);
  }
}
