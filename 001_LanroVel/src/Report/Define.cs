using System;

namespace LanroVel.Report
{
    public static class Define
    {
        /// <summary>
        /// 报告曲线图的默认文件（drawMarkToJPG 也写在这里）
        /// </summary>
        public static string GraphFileName => Appliance.StartupPath + "\\tmp.bmp";

        /// <summary>
        /// PDF 权限密码：报告只允许打印、复制，不允许修改（每次运行随机生成，任何人都不能解除限制）
        /// </summary>
        public static readonly byte[] PermPassword = Guid.NewGuid().ToByteArray();
    }
}
