using System;
using System.IO;
using System.Reflection;
using Xunit;

// 程序的数据库、语言和登录用户是静态的：测试依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanroVel.Tests
{
    /// <summary>
    /// 每个测试使用新的临时数据库
    /// </summary>
    public static class TestSetup
    {
        public static string NewDatabase()
        {
            // A new directory per call, so no test sees the database of an earlier test.
            string dir = Path.Combine(Path.GetTempPath(), "dl-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // Close before moving DBFilePath so the next connection opens the new file.
            Db.Close();
            Consts.Public.DBFilePath = Path.Combine(dir, "data.db3");
            Conf.SysConf.LoadSysConfig();
            Db.Upgrade();
            return dir;
        }

        /// <summary>
        /// 审计日志写入当前的测试数据库（logger 只在第一次 GetLogger 时设置连接）
        /// </summary>
        public static void NewLogger()
        {
            typeof(logger).GetField("nlogger", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            logger.GetLogger("");
        }
    }
}
