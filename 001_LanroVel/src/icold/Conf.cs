/*
 * Holds the cloud connection settings in two static classes. Default keeps the built-in values;
 * Public holds the values used at run time, each initialized from Default when Public is first
 * used. Endpoint compares Public.RemoteServerPort with Default.RemoteServerPort to decide whether
 * to append the port.
 */
using LanroVel.Conf;
using LanroVel.icold.Models;
using System.Diagnostics;
using System.IO;

namespace LanroVel.icold
{
    public class Default
    {
        public static string RemoteServer = "http://203.0.113.10";
        public static int RemoteServerPort = 80;
        public static CloudSetting CloudSetting = Conf.CloudSetting.Default();
        /// <summary>
        /// 保留小数点位数
        /// </summary>
        public static string DecimalPlaces = "F1";

        /// <summary>
        /// 云端离线缓冲文件目录
        /// </summary>
        public static string CloudFileDir = "CloudFile";
        /// <summary>
        /// Computed once, when the type initializes, from the application's startup folder and
        /// CloudFileDir.
        /// </summary>
        public static string CloudFilePath = Path.Combine(System.Windows.Forms.Application.StartupPath, CloudFileDir);
    }

    public class Public
    {
        public static string RemoteServer = Default.RemoteServer;
        public static int RemoteServerPort = Default.RemoteServerPort;
        /// <summary>
        /// 保留小数点位数
        /// </summary>
        public static string DecimalPlaces = Default.DecimalPlaces;

        /// <summary>
        /// 服务器离开时间的计次器
        /// </summary>
        public static Stopwatch SwServerTime = new Stopwatch();

        /// <summary>
        /// 云端设置
        /// </summary>
        public static CloudSetting CloudSetting = Default.CloudSetting;

        /// <summary>
        /// 登录用户
        /// </summary>
        public static User LoginUser = null;
        /// <summary>
        /// 返回是否已经登录云端用户
        /// </summary>
        /// <returns></returns>
        public static bool IsCloudUserLogin() { return LoginUser != null; }

        /// <summary>
        /// 云端离线缓冲文件目录
        /// </summary>
        public static string CloudFileDir = Default.CloudFileDir;
        /// <summary>
        /// Copied from Default rather than recomputed, so assigning Public.CloudFileDir later
        /// leaves this path pointing at the old folder.
        /// </summary>
        public static string CloudFilePath = Default.CloudFilePath;
    }
}
