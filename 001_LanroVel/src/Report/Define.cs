namespace LanroVel.Report
{
    /// <summary>
    /// 报告的固定定义
    /// </summary>
    public class Define
    {
        /// <summary>
        /// 曲线图临时文件
        /// </summary>
        public static string GraphFileName
        {
            get { return System.IO.Path.Combine(Appliance.StartupPath, "tmp.bmp"); }
        }

        /// <summary>
        /// PDF 权限密码：报告只允许打印、复制，不允许修改（每次运行随机生成，任何人都不能解除限制）
        /// </summary>
        public static readonly byte[] PermPassword = System.Guid.NewGuid().ToByteArray();
    }
}
